/*
 * Provides the shared dialog for revving up drawings, which derived forms fill by passing an
 * IRevUpManager to BindUIAsync. OnLoad hooks the operators control and the CurrentItemChanged
 * handler to bindRevUpManager. BindUIAsync then fills the lookup lists and sets the project's role
 * labels before binding the manager itself, and every later manager change re-evaluates whether OK
 * is enabled. OnShown hides panels according to configuration and collapses empty placeholder
 * panels. OKAsync lets the user cancel on warnings, then saves operator codes before closing.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Softbiz.Base;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using RalnoVel.TelriRex.AutoCAD.Properties;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;

namespace RalnoVel.TelriRex.AutoCAD {

	public partial class FormRevUpBase : FormBaseDialog {
		// ReSharper disable once InconsistentNaming
		protected Project m_project;
		// ReSharper disable once InconsistentNaming
		protected Job m_job;
		// ReSharper disable once InconsistentNaming
		protected IRevUpManager m_revUpManager;

		protected FormRevUpBase() {
			InitializeComponent();
		}

		protected FormRevUpBase(Project project, Job job): this() {
			m_project = project;
			m_job = job;
		}

		#region Form overrides

		public override string HelpKeyword => "rev-up";

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// Until BindUIAsync assigns a manager, IsValid treats the form as valid, so this
			// handler is safe to fire before binding.
			ctlDrawingOperatorsEdit.SetBindingSource(bindRevUpManager, ewiProvider, readOnly: false, loadingOff: false);
			bindRevUpManager.CurrentItemChanged += OnCurrentItemChanged;
		}

		/// <summary>
		/// Returns false only when loading the operator list, the lookups or the project aliases
		/// throws. The common-strings load after the try is not covered by it.
		/// </summary>
		protected async Task<bool> BindUIAsync(IRevUpManager revUpManager) {
			// Return true if bound successfully.
			m_revUpManager = revUpManager;
			try {
				var operatorList = await ctlDrawingOperatorsEdit.LoadOperatorListAsync();
				bindRevUpType.DataSource = m_revUpManager.RevUpTypeList; // List of display values.
			    // Each operator combo gets its own clone of the loaded list rather than sharing
			    // one instance.
			    bindCheckedBy.DataSource = operatorList.Clone();
				bindIssueDrawnBy.DataSource = operatorList.Clone();
				bindIssueCheckedBy.DataSource = operatorList.Clone();
				bindIssueApprovedBy.DataSource = operatorList.Clone();
				bindIssueVerifiedBy.DataSource = operatorList.Clone();
				bindPlotSettings.DataSource = PlotSettingList.GetList(useFullPagePlotDevice: true);

				var projectForRevUp = revUpManager.Project;
				ctlDrawingOperatorsEdit.SetOperatorAliases(projectForRevUp);
				lblIssueDrawnBy.Text = projectForRevUp.DrawnByAlias;
				lblIssueCheckedBy.Text = projectForRevUp.CheckedByAlias;
				lblIssueApprovedBy.Text = projectForRevUp.ApprovedByAlias;
				lblIssueVerifiedBy.Text = projectForRevUp.VerifiedByAlias;
			}
			catch (Exception ex) {
				UIHelper.ShowLoadFailedMessage(StringsCtb.RevUpManager, ex);
				return false;
			}

			await CtUIHelper.TryLoadDrawingRevisionCommonStringsAsync(m_revUpManager.Project.Id, cboStatus, cboDescription);

			// Assigned last, after every lookup list and label is in place, so the manager's
			// values are pushed into controls whose lists are already filled.
			bindRevUpManager.DataSource = m_revUpManager;
			return true; // Bound successfully.
		}

		protected override void OnShown(EventArgs e) {
			base.OnShown(e);
			if (DesignMode) return; // Avoid problems in designer.
			try {
				pnlPlotDwf.Visible = Configuration.Instance.EnableDwfOptions;
				pnlSteelDetailer.Visible = Configuration.Instance.EnableSteelDetailerOptions;
				// Grows the minimum height by the shown panel's height, for example 700 + 100 =
				// 800.
				if (pnlSteelDetailer.Visible) MinimumSize = new System.Drawing.Size(MinimumSize.Width, MinimumSize.Height + pnlSteelDetailer.Height);
			} catch (Exception ex) {
				ex.Dump();
			}
			// These placeholder panels are left for derived forms to fill. When one stays empty it
			// is hidden so its 29 or 41 pixel gap disappears.
			if (pnlAboveRevUpTo.Controls.Count == 0) pnlAboveRevUpTo.Visible = false;
			if (pnlBelowRevUpTo.Controls.Count == 0) pnlBelowRevUpTo.Visible = false;
			if (pnlBelowPublicIssue.Controls.Count == 0) pnlBelowPublicIssue.Visible = false;
			if (pnlBelowPlot.Controls.Count == 0) pnlBelowPlot.Visible = false;
		}

		#endregion

		#region Control events: common UI

		private void UseDefaultStatus(object sender, EventArgs e) {
			m_revUpManager.UseDefaultStatus();
		}

		private void UseDefaultDescription(object sender, EventArgs e) {
			m_revUpManager.UseDefaultIssueDescription();
		}

		public bool PurgeItems => chkPurgeItems.Checked;

		public bool ReprocessAll => chkReprocessAll.Checked;

		protected void HideChkReprocessAll() {
			chkReprocessAll.Visible = false;
		}

		/// <summary>
		/// Choosing Cancel in the warnings dialog resets DialogResult to None, so the form stays
		/// open and nothing is saved.
		/// </summary>
		protected override Task OKAsync() {
			var warnings = m_revUpManager.GetWarnings();
			if (warnings != null && warnings.Count>0) {
				var formWarnings = new FormRevUpTypeWarnings(m_revUpManager.NewRevisionType, warnings);
				if (formWarnings.ShowDialog(this)==DialogResult.Cancel) {
					DialogResult = DialogResult.None;
					return Task.FromResult(false);
				}
			}
			try {
				m_revUpManager.SaveOperatorCodes();
			} catch (Exception ex) {
				// A failure to save operator codes is shown, but the dialog still closes through
				// the base OK.
				FormMessage.ShowError(ex);
			}

			return base.OKAsync();
		}

		private void OnCustomCheckedChanged(object sender, EventArgs e) {
			bool customIsChecked = chkCustom.Checked;
			txtCustomPlotSettings.Enabled = customIsChecked;
			btnEditCustomPlotSettings.Enabled = customIsChecked;
			// Checking the box opens the selection dialog at once, and unchecking it clears every
			// custom selection.
			if (customIsChecked) EditCustomPlotSettings(); else m_revUpManager.CustomPlotSettingList.UnselectAll();
			SetCustomPlotSettingsText();
		}

		private void EditCustomPlotSettings(object sender, EventArgs e) {
			EditCustomPlotSettings();
		}

		private void EditCustomPlotSettings() {
			var plotSettingsEdit = new FormPlotSettingsSelect(m_revUpManager.CustomPlotSettingList);
			plotSettingsEdit.SetAsCentredSmallerDialog(this);
			// The text is refreshed here only on OK, but OnCustomCheckedChanged refreshes it after
			// this call whatever the result.
			if (plotSettingsEdit.ShowDialog()==DialogResult.OK) SetCustomPlotSettingsText();
		}

		private void SetCustomPlotSettingsText() {
			txtCustomPlotSettings.Text = m_revUpManager.CustomPlotSettingList.ToStringSelected(true);
		}

		#endregion

		#region ToolTips

		protected void OnCurrentItemChanged(object sender, EventArgs e) => OnCurrentItemChanged();

		protected void OnCurrentItemChanged() {
				// Runs on each change to the bound manager, so OK tracks the manager's validity as
				// the user edits.
				base.OKEnabled = IsValid;
		}

		protected virtual bool IsValid => m_revUpManager==null || m_revUpManager.IsValid;

		#endregion

		public bool DeleteExistingMaterialLists => chkDeleteExistingMaterialLists.Checked;

		public bool ScanForMaterialLists => chkScanForMaterialLists.Checked;
	}
}

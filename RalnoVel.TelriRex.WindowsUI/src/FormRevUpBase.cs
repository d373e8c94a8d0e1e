/*
 * Runs a dialog that edits one rev-up through an IRevUpManager bound to bindRevUpManager: the new
 * revision type, status, public-issue operators, plot outputs and notes, plus purge, material-list
 * and reprocess options that callers read from the checkboxes. Derived forms construct it and must
 * await BindUIAsync before showing it; BindUIAsync fills the lookup lists and binds the manager
 * last. OnLoad wires the operators control and the current-item handler, which keeps OK enabled
 * only while IsValid holds. OKAsync lets the user review the manager's warnings, saves operator
 * codes, then defers to the base dialog.
 */
using System;
using System.Configuration;
using System.Drawing;

using Dravidor.Windows.Csla;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using Dravidor.Business;


namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Shared base for rev-up dialogs. Derived forms supply the project, job and manager, and may
	/// add controls to the protected placeholder panels.
	/// </summary>
	public class FormRevUpBase : Dravidor.Windows.Base.FormBaseDialog
	{
		#region members

		/// <summary>
		/// Set only by the two-argument constructor; they stay null when a derived form uses the
		/// parameterless one.
		/// </summary>
		protected RalnoVel.TelriRex.Business.Project		m_project;
		protected RalnoVel.TelriRex.Business.Job			m_job;
		/// <summary>
		/// Null until BindUIAsync runs. The button and checkbox handlers below call it without a
		/// null check, so they rely on BindUIAsync having run first.
		/// </summary>
		protected RalnoVel.TelriRex.Business.IRevUpManager m_revUpManager;

		/// <summary>
		/// The designer points this at bindRevUpManager, and OnLoad passes it to the operators
		/// control so both show the manager's validation results.
		/// </summary>
		protected ErrorWarningInformationProvider ewiProvider;
		private System.Windows.Forms.BindingSource bindIssueApprovedBy;
		private System.Windows.Forms.BindingSource bindIssueCheckedBy;
		private System.Windows.Forms.BindingSource bindIssueDrawnBy;
		private System.Windows.Forms.BindingSource bindCheckedBy;
		private System.Windows.Forms.BindingSource bindPlotSettings;
		private System.Windows.Forms.BindingSource bindRevUpType;
		private System.Windows.Forms.TabPage tabOptions;
		private System.Windows.Forms.Panel pnlSteelDetailer;
		private System.Windows.Forms.LblHeadingSml lblSteelDetailer;
		private System.Windows.Forms.ChkCheckBox chkScanForMaterialLists;
		private System.Windows.Forms.ChkCheckBox chkDeleteExistingMaterialLists;
		private System.Windows.Forms.Panel pnlPlotBottom;
		private System.Windows.Forms.ChkCheckBox chkCustom;
		private System.Windows.Forms.ChkCheckBox chkPurgeItems;
		private System.Windows.Forms.TxtTextBox txtCustomPlotSettings;
		private System.Windows.Forms.BtnLightweight btnEditCustomPlotSettings;
		private System.Windows.Forms.Panel pnlPlotDwf;
		private System.Windows.Forms.ChkCheckBox chkDwf;
		private System.Windows.Forms.Panel pnlPlotTop;
		private System.Windows.Forms.LblHeadingSml lblPlot;
		private System.Windows.Forms.ChkCheckBox chkDefault;
		private System.Windows.Forms.ChkCheckBox chkPdf;
		private System.Windows.Forms.Panel pnlPublicIssue;
		private System.Windows.Forms.CboComboBox cboDescription;
		private System.Windows.Forms.LblHeadingSml lblPublicIssue;
		private System.Windows.Forms.CboComboBox cboIssueCheckedBy;
		private System.Windows.Forms.BtnLightweight btnUseDefaultDescription;
		private System.Windows.Forms.CboComboBox cboIssueDrawnBy;
		private System.Windows.Forms.CboComboBox cboIssueApprovedBy;
		private System.Windows.Forms.TxtTextBox txtIssueDrawnBy;
		private System.Windows.Forms.TxtTextBox txtIssueApprovedBy;
		private System.Windows.Forms.LblLabel lblIssueApprovedBy;
		private System.Windows.Forms.LblLabel lblDescription;
		private System.Windows.Forms.LblLabel lblIssueDrawnBy;
		private System.Windows.Forms.LblLabel lblIssueCheckedBy;
		private System.Windows.Forms.TxtTextBox txtIssueCheckedBy;
		private System.Windows.Forms.Panel pnlRevUpTo;
		private System.Windows.Forms.CboComboBox cboRevUpType;
		private System.Windows.Forms.Panel pnlPurgeItems;
		protected System.Windows.Forms.TabControlWithoutTabs tabs;
		protected System.Windows.Forms.Panel pnlBelowPlot;
		protected System.Windows.Forms.Panel pnlBelowRevUpTo;
		protected System.Windows.Forms.Panel pnlAboveRevUpTo;
		protected System.Windows.Forms.Panel pnlBelowPublicIssue;
		/// <summary>
		/// Every bound control uses OnPropertyChanged, so manager properties change as the user
		/// edits. The designer gives it the interface type, and BindUIAsync replaces that with the
		/// real manager.
		/// </summary>
		protected System.Windows.Forms.BindingSource bindRevUpManager;
		protected System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ChkCheckBox chkReprocessAll;
        private System.Windows.Forms.TabPage tabOperators;
        private CtlDrawingOperatorsEdit ctlDrawingOperatorsEdit;
        private System.Windows.Forms.CboComboBox cboStatus;
        private System.Windows.Forms.BtnLightweight btnUseDefaultStatus;
        private System.Windows.Forms.LblLabel lblStatus;
        private System.Windows.Forms.CboComboBox cboVerifiedBy;
        private System.Windows.Forms.BindingSource bindIssueVerifiedBy;
        private System.Windows.Forms.TxtTextBox txtVerifiedBy;
        private System.Windows.Forms.LblLabel lblIssueVerifiedBy;
        private System.Windows.Forms.TxtTextBox txtNotes;
        protected System.Windows.Forms.TabPage tabRevisionNotes;
        private System.Windows.Forms.Panel pnlOptions;
        private System.Windows.Forms.Panel pnlTabs;
        private System.Windows.Forms.Panel pnlLeft;
        private TabControlPageSelector tabControlPageSelector;
        private System.Windows.Forms.Panel pnlRevisionNotes;
        private System.ComponentModel.IContainer components = null;

		#endregion

		#region ctor

		protected FormRevUpBase()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Chains to the parameterless constructor so the layout exists before the project and job
		/// are stored.
		/// </summary>
		protected FormRevUpBase(RalnoVel.TelriRex.Business.Project project, RalnoVel.TelriRex.Business.Job job) : this()
		{
			m_project = project;
			m_job = job;

		}

		#endregion

		#region properties

		public override string HelpKeyword
		{
			get	{return "rev-up";}
		}
		#endregion

		#region overrides

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// In the designer the method stops here, so none of the runtime wiring below runs
			// there.
			if (IsDesignMode) return;

			BackColor = Properties.UISettings.TryGetThemeColour();
			// Give the operators control the manager's binding source before the form listens for
			// item changes, so its edits go through the same source that drives OK enablement.
			ctlDrawingOperatorsEdit.SetBindingSource(bindRevUpManager, ewiProvider, false, false);
			bindRevUpManager.CurrentItemChanged += new EventHandler(OnCurrentItemChanged);
			// Example: with DWF disabled, pnlOptions shrinks from 632 to 607, the 25-pixel height
			// of pnlPlotDwf. With both sections disabled it shrinks by a further 100, to 507.
			try
			{
				// The options panel is docked Top with a fixed height. Removing a section without
				// also subtracting its height would leave an empty gap at the bottom.
				if(!RalnoVel.TelriRex.Business.Configuration.Instance.EnableDwfOptions)
				{
					pnlOptions.Controls.Remove(pnlPlotDwf);
					pnlOptions.Height -= pnlPlotDwf.Height;
				}
				if(!RalnoVel.TelriRex.Business.Configuration.Instance.EnableSteelDetailerOptions)
				{
					pnlOptions.Controls.Remove(pnlSteelDetailer);
					pnlOptions.Height -= pnlSteelDetailer.Height;
				}
			}
			catch(Exception x)
			{
				// The exception is passed to Dump and swallowed. The form still loads, and any
				// section not yet removed stays visible.
				x.Dump();
			}
		}

		/// <summary>
		/// Must be awaited before the dialog is shown, because it fills every lookup list and then
		/// binds the manager.
		/// </summary>
		protected async System.Threading.Tasks.Task<bool> BindUIAsync(RalnoVel.TelriRex.Business.IRevUpManager revUpManager)
		{
			// Stored before the try, so the manager is set even when loading fails. IsValid then
			// reads it.
			m_revUpManager = revUpManager;

			try
			{
				// Awaited first, because each operator binding source below is filled from this
				// list. A failure here or in any later step of the try returns false.
				var list = await ctlDrawingOperatorsEdit.LoadOperatorListAsync();
				// Feeds cboRevUpType. Its Value member is bound through SelectedValue to the
				// manager's NewRevisionType.
				bindRevUpType.DataSource = m_revUpManager.RevUpTypeList;
				// Each operator combo gets its own clone of the list, so each has a separate list
				// behind it and one combo's list changes do not affect another's.
				bindCheckedBy.DataSource = list.Clone();
				bindIssueDrawnBy.DataSource = list.Clone();
				bindIssueCheckedBy.DataSource = list.Clone();
				bindIssueApprovedBy.DataSource = list.Clone();
				bindIssueVerifiedBy.DataSource = list.Clone();
				bindPlotSettings.DataSource = Business.PlotSettingList.GetList(true, true, true);

				var project = revUpManager.Project;
				// Gives the operators control the same project aliases that the public-issue
				// labels use below.
				ctlDrawingOperatorsEdit.SetOperatorAliases(project);
				// Field captions come from the project's aliases, replacing the designer's default
				// labels.
				lblIssueDrawnBy.Text = project.DrawnByAlias;
				lblIssueCheckedBy.Text = project.CheckedByAlias;
				lblIssueApprovedBy.Text = project.ApprovedByAlias;
				lblIssueVerifiedBy.Text = project.VerifiedByAlias;
			}
			catch(Exception ex)
			{
				Dravidor.Windows.UIHelper.ShowLoadFailedMessage(RalnoVel.TelriRex.Business.StringsCtb.RevUpManager, ex);
				// If loading fails, the manager is never bound, and the caller should not show the
				// dialog when this returns false.
				return false;
			}

			// This runs outside the try block, so a failure here is not reported as a load
			// failure.
			await CtUIHelper.TryLoadDrawingRevisionCommonStringsAsync(m_revUpManager.Project.Id, cboStatus, cboDescription);

			// The manager is bound last, after every lookup list is filled. This lets the
			// SelectedValue bindings on the combos resolve against populated lists.
			bindRevUpManager.DataSource = m_revUpManager;
			// True only after every lookup list was filled and the manager was bound.
			return true;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (IsDesignMode) return;

			Dravidor.Windows.ThemeHelper.DarkenBackColor(pnlLeft, 3);
			// Applied on every show, and larger than the designer's 964×681 client size.
			MinimumSize = new Size(980, 720);

			// These panels are empty slots for derived forms. They are hidden in OnShown, not
			// OnLoad, so controls a subclass adds during load still count.
			if(pnlAboveRevUpTo.Controls.Count == 0) pnlAboveRevUpTo.Visible = false;
			if(pnlBelowRevUpTo.Controls.Count == 0) pnlBelowRevUpTo.Visible = false;
			if(pnlBelowPublicIssue.Controls.Count == 0) pnlBelowPublicIssue.Visible = false;
			if(pnlBelowPlot.Controls.Count == 0) pnlBelowPlot.Visible = false;
		}

		/// <summary>
		/// The button's Enabled property is bound to the manager's IsCustomStatus, so this can run
		/// only while that property is true.
		/// </summary>
		private void UseDefaultStatus(object sender, System.EventArgs e)
		{
			m_revUpManager.UseDefaultStatus();
		}

		/// <summary>
		/// The button sits inside pnlPublicIssue, whose Enabled property follows
		/// IsNewRevisionTypePublicIssue.
		/// </summary>
		private void UseDefaultDescription(object sender, System.EventArgs e)
		{
			m_revUpManager.UseDefaultIssueDescription();
		}

		/// <summary>
		/// This option and the three below are not bound to the manager. Callers read the checkbox
		/// state directly.
		/// </summary>
		public bool PurgeItems
		{
			get	{return chkPurgeItems.Checked;}
		}

		public bool ReprocessAll
		{
			get	{return chkReprocessAll.Checked;}
		}

		/// <summary>
		/// Lets a derived form hide the reprocess option. The ReprocessAll property still returns
		/// the checkbox state.
		/// </summary>
		protected void HideChkReprocessAll()
		{
			chkReprocessAll.Visible = false;
		}

		/// <summary>
		/// Runs in three steps: review warnings, save operator codes, then close through the base
		/// dialog.
		/// </summary>
		protected override System.Threading.Tasks.Task OKAsync()
		{
			var warnings = m_revUpManager.GetWarnings();
			// A null or empty warning list skips the warnings dialog.
			if(warnings != null && warnings.Count > 0)
			{
				var form = new FormRevUpTypeWarnings(m_revUpManager.NewRevisionType, warnings);
				if(form.ShowDialog(this) == DialogResult.Cancel)
				{
					// If the user cancels the warnings, DialogResult is reset so the dialog stays
					// open. Operator codes are not saved in that case.
					DialogResult = DialogResult.None;
					// base.OKAsync is not reached, so the dialog neither closes nor saves.
					return System.Threading.Tasks.Task.FromResult(false);
				}
			}
			// A save failure is shown to the user, but execution still continues to base.OKAsync.
			try
			{
				m_revUpManager.SaveOperatorCodes();
			}
			catch(Exception x)
			{
				Dravidor.Windows.FormMessage.ShowError(x);
			}
			return base.OKAsync();
		}

		/// <summary>
		/// Example: ticking Custom enables the text box and edit button and opens the selector. If
		/// the selector is cancelled, Custom stays ticked with the previous selection.
		/// </summary>
		private void OnCustomCheckedChanged(object sender, System.EventArgs e)
		{
			var custom = chkCustom.Checked;
			txtCustomPlotSettings.Enabled = custom;
			btnEditCustomPlotSettings.Enabled = custom;

			// Ticking Custom opens the selector straight away. Unticking it clears every selection
			// so no hidden custom settings are kept.
			if(custom) EditCustomPlotSettings();
			else m_revUpManager.CustomPlotSettingList.UnselectAll();

			// This runs in both branches. After UnselectAll it shows the summary of an empty
			// selection.
			SetCustomPlotSettingsText();
		}

		private void EditCustomPlotSettings(object sender, System.EventArgs e)
		{
			EditCustomPlotSettings();
		}

		private void EditCustomPlotSettings()
		{
			// The selector is given the manager's CustomPlotSettingList itself, so it edits the
			// list that the manager holds.
			var form = new FormPlotSettingsSelect(m_revUpManager.CustomPlotSettingList);
			form.SetAsCentredSmallerDialog(this);
			// The summary text is refreshed only when the selector is confirmed with OK.
			if(form.ShowDialog() == DialogResult.OK) SetCustomPlotSettingsText();
		}

		private void SetCustomPlotSettingsText()
		{
			// Fills the read-only text box from the list's current selection.
			txtCustomPlotSettings.Text = m_revUpManager.CustomPlotSettingList.ToStringSelected(true);
		}

		protected void OnCurrentItemChanged(object sender, System.EventArgs e)
		{
			OnCurrentItemChanged();
		}

		/// <summary>
		/// Derived forms can call this directly to recompute OK when validity depends on state that
		/// does not raise CurrentItemChanged.
		/// </summary>
		protected void OnCurrentItemChanged()
		{
			// Runs on every current-item change, so OK follows the manager's validation rules as
			// the user edits.
			OKEnabled = IsValid;
		}

		/// <summary>
		/// Overrides can add their own checks. OKEnabled is recomputed only through
		/// OnCurrentItemChanged.
		/// </summary>
		protected virtual bool IsValid
		{
			// Until BindUIAsync has assigned a manager, the form counts as valid.
			get	{ return m_revUpManager != null ? m_revUpManager.IsValid : true; }
		}

		/// <summary>
		/// When OnLoad removes the steel-detailer panel, this checkbox and the two other options in
		/// it keep their designer default of unchecked, so they read false.
		/// </summary>
		public bool DeleteExistingMaterialLists
		{
			get {return chkDeleteExistingMaterialLists.Checked;}
		}

		public bool ScanForMaterialLists
		{
			get {return chkScanForMaterialLists.Checked;}
		}
		#endregion

		#region dispose

		/// <summary>
		/// components owns the binding sources, tooltip and ewiProvider, so disposing it releases
		/// them together with the form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region - Windows Form Designer generated code -

		/// <summary>
		/// Each operator appears twice. A DropDownList combo binds SelectedValue to the manager
		/// property through the operator's Initials, and a text box beside it binds Text to the
		/// same property. The Options page stacks Top-docked panels added in reverse order, so
		/// pnlAboveRevUpTo ends up at the top.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ewiProvider = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
			this.bindRevUpManager = new System.Windows.Forms.BindingSource(this.components);
			this.cboVerifiedBy = new System.Windows.Forms.CboComboBox();
			this.bindIssueVerifiedBy = new System.Windows.Forms.BindingSource(this.components);
			this.cboDescription = new System.Windows.Forms.CboComboBox();
			this.cboIssueCheckedBy = new System.Windows.Forms.CboComboBox();
			this.bindIssueCheckedBy = new System.Windows.Forms.BindingSource(this.components);
			this.cboIssueDrawnBy = new System.Windows.Forms.CboComboBox();
			this.bindIssueDrawnBy = new System.Windows.Forms.BindingSource(this.components);
			this.cboIssueApprovedBy = new System.Windows.Forms.CboComboBox();
			this.bindIssueApprovedBy = new System.Windows.Forms.BindingSource(this.components);
			this.cboStatus = new System.Windows.Forms.CboComboBox();
			this.bindCheckedBy = new System.Windows.Forms.BindingSource(this.components);
			this.bindPlotSettings = new System.Windows.Forms.BindingSource(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnEditCustomPlotSettings = new System.Windows.Forms.BtnLightweight();
			this.btnUseDefaultDescription = new System.Windows.Forms.BtnLightweight();
			this.btnUseDefaultStatus = new System.Windows.Forms.BtnLightweight();
			this.bindRevUpType = new System.Windows.Forms.BindingSource(this.components);
			this.tabs = new System.Windows.Forms.TabControlWithoutTabs();
			this.tabOptions = new System.Windows.Forms.TabPage();
			this.pnlOptions = new System.Windows.Forms.Panel();
			this.pnlSteelDetailer = new System.Windows.Forms.Panel();
			this.chkReprocessAll = new System.Windows.Forms.ChkCheckBox();
			this.lblSteelDetailer = new System.Windows.Forms.LblHeadingSml();
			this.chkScanForMaterialLists = new System.Windows.Forms.ChkCheckBox();
			this.chkDeleteExistingMaterialLists = new System.Windows.Forms.ChkCheckBox();
			this.pnlPurgeItems = new System.Windows.Forms.Panel();
			this.chkPurgeItems = new System.Windows.Forms.ChkCheckBox();
			this.pnlBelowPlot = new System.Windows.Forms.Panel();
			this.pnlPlotBottom = new System.Windows.Forms.Panel();
			this.chkCustom = new System.Windows.Forms.ChkCheckBox();
			this.txtCustomPlotSettings = new System.Windows.Forms.TxtTextBox();
			this.pnlPlotDwf = new System.Windows.Forms.Panel();
			this.chkDwf = new System.Windows.Forms.ChkCheckBox();
			this.pnlPlotTop = new System.Windows.Forms.Panel();
			this.lblPlot = new System.Windows.Forms.LblHeadingSml();
			this.chkDefault = new System.Windows.Forms.ChkCheckBox();
			this.chkPdf = new System.Windows.Forms.ChkCheckBox();
			this.pnlBelowPublicIssue = new System.Windows.Forms.Panel();
			this.pnlPublicIssue = new System.Windows.Forms.Panel();
			this.txtVerifiedBy = new System.Windows.Forms.TxtTextBox();
			this.lblIssueVerifiedBy = new System.Windows.Forms.LblLabel();
			this.lblPublicIssue = new System.Windows.Forms.LblHeadingSml();
			this.txtIssueDrawnBy = new System.Windows.Forms.TxtTextBox();
			this.txtIssueApprovedBy = new System.Windows.Forms.TxtTextBox();
			this.lblIssueApprovedBy = new System.Windows.Forms.LblLabel();
			this.lblDescription = new System.Windows.Forms.LblLabel();
			this.lblIssueDrawnBy = new System.Windows.Forms.LblLabel();
			this.lblIssueCheckedBy = new System.Windows.Forms.LblLabel();
			this.txtIssueCheckedBy = new System.Windows.Forms.TxtTextBox();
			this.pnlBelowRevUpTo = new System.Windows.Forms.Panel();
			this.pnlRevUpTo = new System.Windows.Forms.Panel();
			this.lblStatus = new System.Windows.Forms.LblLabel();
			this.cboRevUpType = new System.Windows.Forms.CboComboBox();
			this.pnlAboveRevUpTo = new System.Windows.Forms.Panel();
			this.tabOperators = new System.Windows.Forms.TabPage();
			this.ctlDrawingOperatorsEdit = new RalnoVel.TelriRex.WindowsUI.CtlDrawingOperatorsEdit();
			this.tabRevisionNotes = new System.Windows.Forms.TabPage();
			this.pnlRevisionNotes = new System.Windows.Forms.Panel();
			this.txtNotes = new System.Windows.Forms.TxtTextBox();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.tabControlPageSelector = new System.Windows.Forms.TabControlPageSelector();
			this.pnlTabs = new System.Windows.Forms.Panel();
			System.Windows.Forms.LblLabel lblRevUpTo = new System.Windows.Forms.LblLabel();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindRevUpManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueVerifiedBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueCheckedBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueDrawnBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueApprovedBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindCheckedBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindPlotSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindRevUpType)).BeginInit();
			this.tabs.SuspendLayout();
			this.tabOptions.SuspendLayout();
			this.pnlOptions.SuspendLayout();
			this.pnlSteelDetailer.SuspendLayout();
			this.pnlPurgeItems.SuspendLayout();
			this.pnlPlotBottom.SuspendLayout();
			this.pnlPlotDwf.SuspendLayout();
			this.pnlPlotTop.SuspendLayout();
			this.pnlPublicIssue.SuspendLayout();
			this.pnlRevUpTo.SuspendLayout();
			this.tabOperators.SuspendLayout();
			this.tabRevisionNotes.SuspendLayout();
			this.pnlRevisionNotes.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlTabs.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlTabs);
			this.pnlMain.Controls.Add(this.pnlLeft);
			this.pnlMain.Size = new System.Drawing.Size(964, 646);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
			// 
			// lblRevUpTo
			// 
			lblRevUpTo.AutoSize = true;
			lblRevUpTo.Location = new System.Drawing.Point(3, 6);
			lblRevUpTo.Name = "lblRevUpTo";
			lblRevUpTo.Size = new System.Drawing.Size(60, 15);
			lblRevUpTo.TabIndex = 0;
			lblRevUpTo.Text = "Rev up to:";
			// 
			// ewiProvider
			// 
			this.ewiProvider.ContainerControl = this;
			this.ewiProvider.DataSource = this.bindRevUpManager;
			// 
			// bindRevUpManager
			// 
			this.bindRevUpManager.DataSource = typeof(RalnoVel.TelriRex.Business.IRevUpManager);
			// 
			// cboVerifiedBy
			// 
			this.cboVerifiedBy.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindRevUpManager, "IssueVerifiedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboVerifiedBy.DataSource = this.bindIssueVerifiedBy;
			this.cboVerifiedBy.DisplayMember = "SurnameFirstName";
			this.cboVerifiedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboVerifiedBy.FormattingEnabled = true;
			this.ewiProvider.SetIconPadding(this.cboVerifiedBy, 170);
			this.cboVerifiedBy.Location = new System.Drawing.Point(150, 145);
			this.cboVerifiedBy.Name = "cboVerifiedBy";
			this.cboVerifiedBy.Size = new System.Drawing.Size(230, 23);
			this.cboVerifiedBy.TabIndex = 14;
			this.cboVerifiedBy.ValueMember = "Initials";
			// 
			// bindIssueVerifiedBy
			// 
			this.bindIssueVerifiedBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorInfo);
			// 
			// cboDescription
			// 
			this.cboDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevUpManager, "IssueDescription", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboDescription.FormattingEnabled = true;
			this.ewiProvider.SetIconPadding(this.cboDescription, 23);
			this.cboDescription.Location = new System.Drawing.Point(150, 29);
			this.cboDescription.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.cboDescription.Name = "cboDescription";
			this.cboDescription.Size = new System.Drawing.Size(400, 23);
			this.cboDescription.TabIndex = 2;
			// 
			// cboIssueCheckedBy
			// 
			this.cboIssueCheckedBy.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindRevUpManager, "IssueCheckedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboIssueCheckedBy.DataSource = this.bindIssueCheckedBy;
			this.cboIssueCheckedBy.DisplayMember = "SurnameFirstName";
			this.cboIssueCheckedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIssueCheckedBy.FormattingEnabled = true;
			this.ewiProvider.SetIconPadding(this.cboIssueCheckedBy, 170);
			this.cboIssueCheckedBy.Location = new System.Drawing.Point(150, 87);
			this.cboIssueCheckedBy.Name = "cboIssueCheckedBy";
			this.cboIssueCheckedBy.Size = new System.Drawing.Size(230, 23);
			this.cboIssueCheckedBy.TabIndex = 8;
			this.cboIssueCheckedBy.ValueMember = "Initials";
			// 
			// bindIssueCheckedBy
			// 
			this.bindIssueCheckedBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorInfo);
			// 
			// cboIssueDrawnBy
			// 
			this.cboIssueDrawnBy.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindRevUpManager, "IssueDrawnBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboIssueDrawnBy.DataSource = this.bindIssueDrawnBy;
			this.cboIssueDrawnBy.DisplayMember = "SurnameFirstName";
			this.cboIssueDrawnBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIssueDrawnBy.FormattingEnabled = true;
			this.ewiProvider.SetIconPadding(this.cboIssueDrawnBy, 170);
			this.cboIssueDrawnBy.Location = new System.Drawing.Point(150, 58);
			this.cboIssueDrawnBy.Name = "cboIssueDrawnBy";
			this.cboIssueDrawnBy.Size = new System.Drawing.Size(230, 23);
			this.cboIssueDrawnBy.TabIndex = 5;
			this.cboIssueDrawnBy.ValueMember = "Initials";
			// 
			// bindIssueDrawnBy
			// 
			this.bindIssueDrawnBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorInfo);
			// 
			// cboIssueApprovedBy
			// 
			this.cboIssueApprovedBy.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindRevUpManager, "IssueApprovedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboIssueApprovedBy.DataSource = this.bindIssueApprovedBy;
			this.cboIssueApprovedBy.DisplayMember = "SurnameFirstName";
			this.cboIssueApprovedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIssueApprovedBy.FormattingEnabled = true;
			this.ewiProvider.SetIconPadding(this.cboIssueApprovedBy, 170);
			this.cboIssueApprovedBy.Location = new System.Drawing.Point(150, 116);
			this.cboIssueApprovedBy.Name = "cboIssueApprovedBy";
			this.cboIssueApprovedBy.Size = new System.Drawing.Size(230, 23);
			this.cboIssueApprovedBy.TabIndex = 11;
			this.cboIssueApprovedBy.ValueMember = "Initials";
			// 
			// bindIssueApprovedBy
			// 
			this.bindIssueApprovedBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorInfo);
			// 
			// cboStatus
			// 
			this.cboStatus.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevUpManager, "Status", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboStatus.FormattingEnabled = true;
			this.ewiProvider.SetIconPadding(this.cboStatus, 23);
			this.cboStatus.Location = new System.Drawing.Point(150, 32);
			this.cboStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.cboStatus.Name = "cboStatus";
			this.cboStatus.Size = new System.Drawing.Size(400, 23);
			this.cboStatus.TabIndex = 5;
			// 
			// bindCheckedBy
			// 
			this.bindCheckedBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorInfo);
			// 
			// bindPlotSettings
			// 
			this.bindPlotSettings.DataSource = typeof(RalnoVel.TelriRex.Business.PlotSettingInfo);
			// 
			// btnEditCustomPlotSettings
			// 
			this.btnEditCustomPlotSettings.Enabled = false;
			this.btnEditCustomPlotSettings.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
			this.btnEditCustomPlotSettings.IsLightweight = true;
			this.btnEditCustomPlotSettings.Location = new System.Drawing.Point(550, 1);
			this.btnEditCustomPlotSettings.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnEditCustomPlotSettings.Name = "btnEditCustomPlotSettings";
			this.btnEditCustomPlotSettings.Size = new System.Drawing.Size(23, 23);
			this.btnEditCustomPlotSettings.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnEditCustomPlotSettings, "Edit custom plot settings");
			this.btnEditCustomPlotSettings.Click += new System.EventHandler(this.EditCustomPlotSettings);
			// 
			// btnUseDefaultDescription
			// 
			this.btnUseDefaultDescription.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
			this.btnUseDefaultDescription.IsLightweight = true;
			this.btnUseDefaultDescription.Location = new System.Drawing.Point(550, 29);
			this.btnUseDefaultDescription.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnUseDefaultDescription.Name = "btnUseDefaultDescription";
			this.btnUseDefaultDescription.Size = new System.Drawing.Size(23, 23);
			this.btnUseDefaultDescription.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnUseDefaultDescription, "Use default description");
			this.btnUseDefaultDescription.Click += new System.EventHandler(this.UseDefaultDescription);
			// 
			// btnUseDefaultStatus
			// 
			this.btnUseDefaultStatus.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindRevUpManager, "IsCustomStatus", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.btnUseDefaultStatus.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
			this.btnUseDefaultStatus.IsLightweight = true;
			this.btnUseDefaultStatus.Location = new System.Drawing.Point(550, 32);
			this.btnUseDefaultStatus.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnUseDefaultStatus.Name = "btnUseDefaultStatus";
			this.btnUseDefaultStatus.Size = new System.Drawing.Size(23, 23);
			this.btnUseDefaultStatus.TabIndex = 6;
			this.toolTip.SetToolTip(this.btnUseDefaultStatus, "Use default status");
			this.btnUseDefaultStatus.Click += new System.EventHandler(this.UseDefaultStatus);
			// 
			// bindRevUpType
			// 
			this.bindRevUpType.DataSource = typeof(Dravidor.Business.DisplayValueItem);
			// 
			// tabs
			// 
			this.tabs.Controls.Add(this.tabOptions);
			this.tabs.Controls.Add(this.tabOperators);
			this.tabs.Controls.Add(this.tabRevisionNotes);
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.Location = new System.Drawing.Point(6, 0);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(778, 640);
			this.tabs.TabIndex = 2;
			// 
			// tabOptions
			// 
			this.tabOptions.AutoScroll = true;
			this.tabOptions.Controls.Add(this.pnlOptions);
			this.tabOptions.Location = new System.Drawing.Point(4, 24);
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.Padding = new System.Windows.Forms.Padding(0, 9, 6, 0);
			this.tabOptions.Size = new System.Drawing.Size(770, 612);
			this.tabOptions.TabIndex = 0;
			this.tabOptions.Text = "Options";
			// 
			// pnlOptions
			// 
			this.pnlOptions.Controls.Add(this.pnlSteelDetailer);
			this.pnlOptions.Controls.Add(this.pnlPurgeItems);
			this.pnlOptions.Controls.Add(this.pnlBelowPlot);
			this.pnlOptions.Controls.Add(this.pnlPlotBottom);
			this.pnlOptions.Controls.Add(this.pnlPlotDwf);
			this.pnlOptions.Controls.Add(this.pnlPlotTop);
			this.pnlOptions.Controls.Add(this.pnlBelowPublicIssue);
			this.pnlOptions.Controls.Add(this.pnlPublicIssue);
			this.pnlOptions.Controls.Add(this.pnlBelowRevUpTo);
			this.pnlOptions.Controls.Add(this.pnlRevUpTo);
			this.pnlOptions.Controls.Add(this.pnlAboveRevUpTo);
			this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlOptions.Location = new System.Drawing.Point(0, 9);
			this.pnlOptions.Name = "pnlOptions";
			this.pnlOptions.Size = new System.Drawing.Size(747, 632);
			this.pnlOptions.TabIndex = 0;
			// 
			// pnlSteelDetailer
			// 
			this.pnlSteelDetailer.Controls.Add(this.chkReprocessAll);
			this.pnlSteelDetailer.Controls.Add(this.lblSteelDetailer);
			this.pnlSteelDetailer.Controls.Add(this.chkScanForMaterialLists);
			this.pnlSteelDetailer.Controls.Add(this.chkDeleteExistingMaterialLists);
			this.pnlSteelDetailer.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSteelDetailer.Location = new System.Drawing.Point(0, 532);
			this.pnlSteelDetailer.Name = "pnlSteelDetailer";
			this.pnlSteelDetailer.Size = new System.Drawing.Size(747, 100);
			this.pnlSteelDetailer.TabIndex = 11;
			// 
			// chkReprocessAll
			// 
			this.chkReprocessAll.AutoSize = true;
			this.chkReprocessAll.Location = new System.Drawing.Point(6, 77);
			this.chkReprocessAll.Name = "chkReprocessAll";
			this.chkReprocessAll.Size = new System.Drawing.Size(94, 19);
			this.chkReprocessAll.TabIndex = 3;
			this.chkReprocessAll.Text = "&Reprocess all";
			this.chkReprocessAll.UseVisualStyleBackColor = true;
			// 
			// lblSteelDetailer
			// 
			this.lblSteelDetailer.AutoSize = true;
			this.lblSteelDetailer.Location = new System.Drawing.Point(3, 9);
			this.lblSteelDetailer.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
			this.lblSteelDetailer.Name = "lblSteelDetailer";
			this.lblSteelDetailer.Size = new System.Drawing.Size(118, 15);
			this.lblSteelDetailer.TabIndex = 0;
			this.lblSteelDetailer.Text = "Steel Detailer options";
			// 
			// chkScanForMaterialLists
			// 
			this.chkScanForMaterialLists.AutoSize = true;
			this.chkScanForMaterialLists.Location = new System.Drawing.Point(6, 52);
			this.chkScanForMaterialLists.Name = "chkScanForMaterialLists";
			this.chkScanForMaterialLists.Size = new System.Drawing.Size(232, 19);
			this.chkScanForMaterialLists.TabIndex = 2;
			this.chkScanForMaterialLists.Text = "&Scan for manually created material lists";
			this.chkScanForMaterialLists.UseVisualStyleBackColor = true;
			// 
			// chkDeleteExistingMaterialLists
			// 
			this.chkDeleteExistingMaterialLists.AutoSize = true;
			this.chkDeleteExistingMaterialLists.Location = new System.Drawing.Point(6, 27);
			this.chkDeleteExistingMaterialLists.Name = "chkDeleteExistingMaterialLists";
			this.chkDeleteExistingMaterialLists.Size = new System.Drawing.Size(171, 19);
			this.chkDeleteExistingMaterialLists.TabIndex = 1;
			this.chkDeleteExistingMaterialLists.Text = "&Delete existing material lists";
			this.chkDeleteExistingMaterialLists.UseVisualStyleBackColor = true;
			// 
			// pnlPurgeItems
			// 
			this.pnlPurgeItems.Controls.Add(this.chkPurgeItems);
			this.pnlPurgeItems.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPurgeItems.Location = new System.Drawing.Point(0, 495);
			this.pnlPurgeItems.Name = "pnlPurgeItems";
			this.pnlPurgeItems.Size = new System.Drawing.Size(747, 37);
			this.pnlPurgeItems.TabIndex = 10;
			// 
			// chkPurgeItems
			// 
			this.chkPurgeItems.AutoSize = true;
			this.chkPurgeItems.Location = new System.Drawing.Point(6, 9);
			this.chkPurgeItems.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
			this.chkPurgeItems.Name = "chkPurgeItems";
			this.chkPurgeItems.Size = new System.Drawing.Size(217, 19);
			this.chkPurgeItems.TabIndex = 0;
			this.chkPurgeItems.Text = "Purge &items not used in the drawing";
			this.chkPurgeItems.UseVisualStyleBackColor = true;
			// 
			// pnlBelowPlot
			// 
			this.pnlBelowPlot.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlBelowPlot.Location = new System.Drawing.Point(0, 454);
			this.pnlBelowPlot.Name = "pnlBelowPlot";
			this.pnlBelowPlot.Size = new System.Drawing.Size(747, 41);
			this.pnlBelowPlot.TabIndex = 9;
			// 
			// pnlPlotBottom
			// 
			this.pnlPlotBottom.Controls.Add(this.chkCustom);
			this.pnlPlotBottom.Controls.Add(this.txtCustomPlotSettings);
			this.pnlPlotBottom.Controls.Add(this.btnEditCustomPlotSettings);
			this.pnlPlotBottom.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPlotBottom.Location = new System.Drawing.Point(0, 425);
			this.pnlPlotBottom.Name = "pnlPlotBottom";
			this.pnlPlotBottom.Size = new System.Drawing.Size(747, 29);
			this.pnlPlotBottom.TabIndex = 8;
			// 
			// chkCustom
			// 
			this.chkCustom.AutoSize = true;
			this.chkCustom.Location = new System.Drawing.Point(6, 3);
			this.chkCustom.Name = "chkCustom";
			this.chkCustom.Size = new System.Drawing.Size(71, 19);
			this.chkCustom.TabIndex = 0;
			this.chkCustom.Text = "C&ustom:";
			this.chkCustom.UseVisualStyleBackColor = true;
			this.chkCustom.CheckedChanged += new System.EventHandler(this.OnCustomCheckedChanged);
			// 
			// txtCustomPlotSettings
			// 
			this.txtCustomPlotSettings.Location = new System.Drawing.Point(150, 1);
			this.txtCustomPlotSettings.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtCustomPlotSettings.Name = "txtCustomPlotSettings";
			this.txtCustomPlotSettings.ReadOnly = true;
			this.txtCustomPlotSettings.Size = new System.Drawing.Size(400, 23);
			this.txtCustomPlotSettings.TabIndex = 1;
			this.txtCustomPlotSettings.Text = "(None)";
			// 
			// pnlPlotDwf
			// 
			this.pnlPlotDwf.Controls.Add(this.chkDwf);
			this.pnlPlotDwf.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPlotDwf.Location = new System.Drawing.Point(0, 400);
			this.pnlPlotDwf.Name = "pnlPlotDwf";
			this.pnlPlotDwf.Size = new System.Drawing.Size(747, 25);
			this.pnlPlotDwf.TabIndex = 7;
			// 
			// chkDwf
			// 
			this.chkDwf.AutoSize = true;
			this.chkDwf.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindRevUpManager, "PlotDwf", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkDwf.Location = new System.Drawing.Point(6, 3);
			this.chkDwf.Name = "chkDwf";
			this.chkDwf.Size = new System.Drawing.Size(51, 19);
			this.chkDwf.TabIndex = 0;
			this.chkDwf.Text = "&DWF";
			this.chkDwf.UseVisualStyleBackColor = true;
			// 
			// pnlPlotTop
			// 
			this.pnlPlotTop.Controls.Add(this.lblPlot);
			this.pnlPlotTop.Controls.Add(this.chkDefault);
			this.pnlPlotTop.Controls.Add(this.chkPdf);
			this.pnlPlotTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPlotTop.Location = new System.Drawing.Point(0, 322);
			this.pnlPlotTop.Name = "pnlPlotTop";
			this.pnlPlotTop.Size = new System.Drawing.Size(747, 78);
			this.pnlPlotTop.TabIndex = 6;
			// 
			// lblPlot
			// 
			this.lblPlot.AutoSize = true;
			this.lblPlot.Location = new System.Drawing.Point(3, 9);
			this.lblPlot.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
			this.lblPlot.Name = "lblPlot";
			this.lblPlot.Size = new System.Drawing.Size(28, 15);
			this.lblPlot.TabIndex = 0;
			this.lblPlot.Text = "Plot";
			// 
			// chkDefault
			// 
			this.chkDefault.AutoSize = true;
			this.chkDefault.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindRevUpManager, "PlotDefault", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkDefault.Location = new System.Drawing.Point(6, 29);
			this.chkDefault.Name = "chkDefault";
			this.chkDefault.Size = new System.Drawing.Size(129, 19);
			this.chkDefault.TabIndex = 1;
			this.chkDefault.Text = "&Site physical plotter";
			this.chkDefault.UseVisualStyleBackColor = true;
			// 
			// chkPdf
			// 
			this.chkPdf.AutoSize = true;
			this.chkPdf.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindRevUpManager, "PlotPdf", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkPdf.Location = new System.Drawing.Point(6, 54);
			this.chkPdf.Name = "chkPdf";
			this.chkPdf.Size = new System.Drawing.Size(47, 19);
			this.chkPdf.TabIndex = 2;
			this.chkPdf.Text = "&PDF";
			this.chkPdf.UseVisualStyleBackColor = true;
			// 
			// pnlBelowPublicIssue
			// 
			this.pnlBelowPublicIssue.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlBelowPublicIssue.Location = new System.Drawing.Point(0, 293);
			this.pnlBelowPublicIssue.Name = "pnlBelowPublicIssue";
			this.pnlBelowPublicIssue.Size = new System.Drawing.Size(747, 29);
			this.pnlBelowPublicIssue.TabIndex = 5;
			// 
			// pnlPublicIssue
			// 
			this.pnlPublicIssue.Controls.Add(this.cboVerifiedBy);
			this.pnlPublicIssue.Controls.Add(this.txtVerifiedBy);
			this.pnlPublicIssue.Controls.Add(this.lblIssueVerifiedBy);
			this.pnlPublicIssue.Controls.Add(this.cboDescription);
			this.pnlPublicIssue.Controls.Add(this.lblPublicIssue);
			this.pnlPublicIssue.Controls.Add(this.cboIssueCheckedBy);
			this.pnlPublicIssue.Controls.Add(this.btnUseDefaultDescription);
			this.pnlPublicIssue.Controls.Add(this.cboIssueDrawnBy);
			this.pnlPublicIssue.Controls.Add(this.cboIssueApprovedBy);
			this.pnlPublicIssue.Controls.Add(this.txtIssueDrawnBy);
			this.pnlPublicIssue.Controls.Add(this.txtIssueApprovedBy);
			this.pnlPublicIssue.Controls.Add(this.lblIssueApprovedBy);
			this.pnlPublicIssue.Controls.Add(this.lblDescription);
			this.pnlPublicIssue.Controls.Add(this.lblIssueDrawnBy);
			this.pnlPublicIssue.Controls.Add(this.lblIssueCheckedBy);
			this.pnlPublicIssue.Controls.Add(this.txtIssueCheckedBy);
			this.pnlPublicIssue.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindRevUpManager, "IsNewRevisionTypePublicIssue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.pnlPublicIssue.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPublicIssue.Location = new System.Drawing.Point(0, 119);
			this.pnlPublicIssue.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.pnlPublicIssue.Name = "pnlPublicIssue";
			this.pnlPublicIssue.Size = new System.Drawing.Size(747, 174);
			this.pnlPublicIssue.TabIndex = 4;
			// 
			// txtVerifiedBy
			// 
			this.txtVerifiedBy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevUpManager, "IssueVerifiedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtVerifiedBy.Location = new System.Drawing.Point(386, 145);
			this.txtVerifiedBy.MaxLength = 20;
			this.txtVerifiedBy.Name = "txtVerifiedBy";
			this.txtVerifiedBy.Size = new System.Drawing.Size(164, 23);
			this.txtVerifiedBy.TabIndex = 15;
			this.txtVerifiedBy.TabStop = false;
			// 
			// lblIssueVerifiedBy
			// 
			this.lblIssueVerifiedBy.AutoSize = true;
			this.lblIssueVerifiedBy.Location = new System.Drawing.Point(3, 148);
			this.lblIssueVerifiedBy.Name = "lblIssueVerifiedBy";
			this.lblIssueVerifiedBy.Size = new System.Drawing.Size(65, 15);
			this.lblIssueVerifiedBy.TabIndex = 13;
			this.lblIssueVerifiedBy.Text = "Verified by:";
			// 
			// lblPublicIssue
			// 
			this.lblPublicIssue.AutoSize = true;
			this.lblPublicIssue.Location = new System.Drawing.Point(3, 9);
			this.lblPublicIssue.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
			this.lblPublicIssue.Name = "lblPublicIssue";
			this.lblPublicIssue.Size = new System.Drawing.Size(69, 15);
			this.lblPublicIssue.TabIndex = 0;
			this.lblPublicIssue.Text = "Public issue";
			// 
			// txtIssueDrawnBy
			// 
			this.txtIssueDrawnBy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevUpManager, "IssueDrawnBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtIssueDrawnBy.Location = new System.Drawing.Point(386, 58);
			this.txtIssueDrawnBy.MaxLength = 20;
			this.txtIssueDrawnBy.Name = "txtIssueDrawnBy";
			this.txtIssueDrawnBy.Size = new System.Drawing.Size(164, 23);
			this.txtIssueDrawnBy.TabIndex = 6;
			this.txtIssueDrawnBy.TabStop = false;
			// 
			// txtIssueApprovedBy
			// 
			this.txtIssueApprovedBy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevUpManager, "IssueApprovedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtIssueApprovedBy.Location = new System.Drawing.Point(386, 116);
			this.txtIssueApprovedBy.MaxLength = 20;
			this.txtIssueApprovedBy.Name = "txtIssueApprovedBy";
			this.txtIssueApprovedBy.Size = new System.Drawing.Size(164, 23);
			this.txtIssueApprovedBy.TabIndex = 12;
			this.txtIssueApprovedBy.TabStop = false;
			// 
			// lblIssueApprovedBy
			// 
			this.lblIssueApprovedBy.AutoSize = true;
			this.lblIssueApprovedBy.Location = new System.Drawing.Point(3, 119);
			this.lblIssueApprovedBy.Name = "lblIssueApprovedBy";
			this.lblIssueApprovedBy.Size = new System.Drawing.Size(78, 15);
			this.lblIssueApprovedBy.TabIndex = 10;
			this.lblIssueApprovedBy.Text = "Approved by:";
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new System.Drawing.Point(3, 32);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(70, 15);
			this.lblDescription.TabIndex = 1;
			this.lblDescription.Text = "Description:";
			// 
			// lblIssueDrawnBy
			// 
			this.lblIssueDrawnBy.AutoSize = true;
			this.lblIssueDrawnBy.Location = new System.Drawing.Point(3, 61);
			this.lblIssueDrawnBy.Name = "lblIssueDrawnBy";
			this.lblIssueDrawnBy.Size = new System.Drawing.Size(60, 15);
			this.lblIssueDrawnBy.TabIndex = 4;
			this.lblIssueDrawnBy.Text = "Drawn by:";
			// 
			// lblIssueCheckedBy
			// 
			this.lblIssueCheckedBy.AutoSize = true;
			this.lblIssueCheckedBy.Location = new System.Drawing.Point(3, 90);
			this.lblIssueCheckedBy.Name = "lblIssueCheckedBy";
			this.lblIssueCheckedBy.Size = new System.Drawing.Size(72, 15);
			this.lblIssueCheckedBy.TabIndex = 7;
			this.lblIssueCheckedBy.Text = "Checked by:";
			// 
			// txtIssueCheckedBy
			// 
			this.txtIssueCheckedBy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevUpManager, "IssueCheckedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtIssueCheckedBy.Location = new System.Drawing.Point(386, 87);
			this.txtIssueCheckedBy.MaxLength = 20;
			this.txtIssueCheckedBy.Name = "txtIssueCheckedBy";
			this.txtIssueCheckedBy.Size = new System.Drawing.Size(164, 23);
			this.txtIssueCheckedBy.TabIndex = 9;
			this.txtIssueCheckedBy.TabStop = false;
			// 
			// pnlBelowRevUpTo
			// 
			this.pnlBelowRevUpTo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlBelowRevUpTo.Location = new System.Drawing.Point(0, 90);
			this.pnlBelowRevUpTo.Name = "pnlBelowRevUpTo";
			this.pnlBelowRevUpTo.Size = new System.Drawing.Size(747, 29);
			this.pnlBelowRevUpTo.TabIndex = 2;
			// 
			// pnlRevUpTo
			// 
			this.pnlRevUpTo.Controls.Add(this.cboStatus);
			this.pnlRevUpTo.Controls.Add(this.btnUseDefaultStatus);
			this.pnlRevUpTo.Controls.Add(this.lblStatus);
			this.pnlRevUpTo.Controls.Add(this.cboRevUpType);
			this.pnlRevUpTo.Controls.Add(lblRevUpTo);
			this.pnlRevUpTo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlRevUpTo.Location = new System.Drawing.Point(0, 29);
			this.pnlRevUpTo.Name = "pnlRevUpTo";
			this.pnlRevUpTo.Size = new System.Drawing.Size(747, 61);
			this.pnlRevUpTo.TabIndex = 1;
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new System.Drawing.Point(3, 35);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(42, 15);
			this.lblStatus.TabIndex = 4;
			this.lblStatus.Text = "Status:";
			// 
			// cboRevUpType
			// 
			this.cboRevUpType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindRevUpManager, "NewRevisionType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboRevUpType.DataSource = this.bindRevUpType;
			this.cboRevUpType.DisplayMember = "Display";
			this.cboRevUpType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRevUpType.FormattingEnabled = true;
			this.cboRevUpType.Location = new System.Drawing.Point(150, 3);
			this.cboRevUpType.MaxLength = 20;
			this.cboRevUpType.Name = "cboRevUpType";
			this.cboRevUpType.Size = new System.Drawing.Size(230, 23);
			this.cboRevUpType.TabIndex = 1;
			this.cboRevUpType.ValueMember = "Value";
			// 
			// pnlAboveRevUpTo
			// 
			this.pnlAboveRevUpTo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlAboveRevUpTo.Location = new System.Drawing.Point(0, 0);
			this.pnlAboveRevUpTo.Name = "pnlAboveRevUpTo";
			this.pnlAboveRevUpTo.Size = new System.Drawing.Size(747, 29);
			this.pnlAboveRevUpTo.TabIndex = 0;
			// 
			// tabOperators
			// 
			this.tabOperators.AutoScroll = true;
			this.tabOperators.Controls.Add(this.ctlDrawingOperatorsEdit);
			this.tabOperators.Location = new System.Drawing.Point(4, 24);
			this.tabOperators.Name = "tabOperators";
			this.tabOperators.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
			this.tabOperators.Size = new System.Drawing.Size(430, 372);
			this.tabOperators.TabIndex = 1;
			this.tabOperators.Text = "Operators";
			// 
			// ctlDrawingOperatorsEdit
			// 
			this.ctlDrawingOperatorsEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.ctlDrawingOperatorsEdit.Location = new System.Drawing.Point(0, 6);
			this.ctlDrawingOperatorsEdit.MinimumSize = new System.Drawing.Size(592, 873);
			this.ctlDrawingOperatorsEdit.Name = "ctlDrawingOperatorsEdit";
			this.ctlDrawingOperatorsEdit.Size = new System.Drawing.Size(592, 873);
			this.ctlDrawingOperatorsEdit.TabIndex = 0;
			// 
			// tabRevisionNotes
			// 
			this.tabRevisionNotes.Controls.Add(this.pnlRevisionNotes);
			this.tabRevisionNotes.Location = new System.Drawing.Point(4, 24);
			this.tabRevisionNotes.Name = "tabRevisionNotes";
			this.tabRevisionNotes.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
			this.tabRevisionNotes.Size = new System.Drawing.Size(770, 612);
			this.tabRevisionNotes.TabIndex = 2;
			this.tabRevisionNotes.Text = "Revision notes";
			// 
			// pnlRevisionNotes
			// 
			this.pnlRevisionNotes.Controls.Add(this.txtNotes);
			this.pnlRevisionNotes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRevisionNotes.Location = new System.Drawing.Point(0, 6);
			this.pnlRevisionNotes.Name = "pnlRevisionNotes";
			this.pnlRevisionNotes.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
			this.pnlRevisionNotes.Size = new System.Drawing.Size(764, 606);
			this.pnlRevisionNotes.TabIndex = 0;
			// 
			// txtNotes
			// 
			this.txtNotes.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevUpManager, "Notes", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtNotes.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
			this.txtNotes.ForeColor = System.Drawing.SystemColors.GrayText;
			this.txtNotes.Location = new System.Drawing.Point(6, 6);
			this.txtNotes.Multiline = true;
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtNotes.Size = new System.Drawing.Size(752, 600);
			this.txtNotes.TabIndex = 1;
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this.tabControlPageSelector);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Padding = new System.Windows.Forms.Padding(0, 12, 0, 6);
			this.pnlLeft.Size = new System.Drawing.Size(180, 646);
			this.pnlLeft.TabIndex = 3;
			// 
			// tabControlPageSelector
			// 
			this.tabControlPageSelector.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPageSelector.Location = new System.Drawing.Point(0, 12);
			this.tabControlPageSelector.Name = "tabControlPageSelector";
			this.tabControlPageSelector.RadioButtonPaddingLeft = 9;
			this.tabControlPageSelector.Size = new System.Drawing.Size(180, 628);
			this.tabControlPageSelector.TabControl = this.tabs;
			this.tabControlPageSelector.TabIndex = 0;
			// 
			// pnlTabs
			// 
			this.pnlTabs.Controls.Add(this.tabs);
			this.pnlTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTabs.Location = new System.Drawing.Point(180, 0);
			this.pnlTabs.Name = "pnlTabs";
			this.pnlTabs.Padding = new System.Windows.Forms.Padding(6, 0, 0, 6);
			this.pnlTabs.Size = new System.Drawing.Size(784, 646);
			this.pnlTabs.TabIndex = 1;
			// 
			// FormRevUpBase
			// 
			this.AcceptButton = null;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = null;
			this.ClientSize = new System.Drawing.Size(964, 681);
			this.Name = "FormRevUpBase";
			this.Text = "FormRevUpBase";
			this.pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindRevUpManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueVerifiedBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueCheckedBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueDrawnBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueApprovedBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindCheckedBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindPlotSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindRevUpType)).EndInit();
			this.tabs.ResumeLayout(false);
			this.tabOptions.ResumeLayout(false);
			this.pnlOptions.ResumeLayout(false);
			this.pnlSteelDetailer.ResumeLayout(false);
			this.pnlSteelDetailer.PerformLayout();
			this.pnlPurgeItems.ResumeLayout(false);
			this.pnlPurgeItems.PerformLayout();
			this.pnlPlotBottom.ResumeLayout(false);
			this.pnlPlotBottom.PerformLayout();
			this.pnlPlotDwf.ResumeLayout(false);
			this.pnlPlotDwf.PerformLayout();
			this.pnlPlotTop.ResumeLayout(false);
			this.pnlPlotTop.PerformLayout();
			this.pnlPublicIssue.ResumeLayout(false);
			this.pnlPublicIssue.PerformLayout();
			this.pnlRevUpTo.ResumeLayout(false);
			this.pnlRevUpTo.PerformLayout();
			this.tabOperators.ResumeLayout(false);
			this.tabRevisionNotes.ResumeLayout(false);
			this.pnlRevisionNotes.ResumeLayout(false);
			this.pnlRevisionNotes.PerformLayout();
			this.pnlLeft.ResumeLayout(false);
			this.pnlTabs.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

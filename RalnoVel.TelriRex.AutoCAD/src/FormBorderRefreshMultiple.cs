using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using Dravidor.Business;
using RalnoVel.TelriRex.Business;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.WindowsUI;
using RalnoVel.TelriRex.AutoCAD.Properties;

namespace RalnoVel.TelriRex.AutoCAD
{
	public partial class FormBorderRefreshMultiple : FormBaseDialogSelect
	{
		#region Members

		private Job m_job;
		private PlotSettingList m_customPlotSettingList;

		#endregion

		#region Controls

		private SearchBox searchBox;
		private GridSelectable grid;
		private FilterableBindingList<DrawingInfo> m_filterIsRedundant;
		private Panel pnlSteelDetailer;
		private Panel pnlMiddle;
		private Panel pnlPurgeItems;
		private ChkCheckBox chkPurgeItems;
		private ChkCheckBox chkScanForMaterialLists;
		private ChkCheckBox chkDeleteExistingMaterialLists;
		private BindingSource bindPlotSettings;
		private LblHeadingSml lblSteelDetailer;
		private ToolTip toolTip;
		private BtnLightweight btnEditCustomPlotSettings;
		private TxtTextBox txtCustomPlotSettings;
		private ChkCheckBox chkPdf;
		private ChkCheckBox chkDwf;
		private ChkCheckBox chkCustom;
		private ChkCheckBox chkDefault;
		private LblHeadingSml lblPlot;
		private ChkCheckBox chkReprocessAll;
		private CtlDrawingsGridSelectable ctlDrawingsGridSelectable;

		#endregion

		#region Construction

		protected FormBorderRefreshMultiple()
		{
			InitializeComponent();

			searchBox = ctlDrawingsGridSelectable.searchBox;
			grid = ctlDrawingsGridSelectable.grid;
			
			// Subscribed before OnLoad restores the saved state, so that restore goes through the
			// same handler as a user click.
			ctlDrawingsGridSelectable.chkShowRedundant.CheckedChanged += ApplyRedundantFilter;

			GridDrawing.AddColumnsAndSetDataSource(grid, bindList);

			// must call this after ctlDrawingsGridSelectable has been bound to the grid or else the DrawingList property does not exist on the form yet! resulting it SearchBox failing to bind.
			SetGrid(grid);
		}

		public FormBorderRefreshMultiple(Job job) : this()
		{
			m_job = job;
			// must not bind to the DataSource = CustomPlotSettingList until the form has been shown. See OnShown

			try
			{
				this.pnlSteelDetailer.Visible = Configuration.Instance.EnableSteelDetailerOptions;
			}
			catch
			{
				// ignore, must be a unit test 
			}
		}

		#endregion

		#region Properties

		// do not make this readonly as the base class getter is special in order to support the help designer 
		public override string HelpKeyword
		{
			get { return "refresh-border"; }
		}

		public DrawingList DrawingList { get; private set; }

		#endregion

		#region Events

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Restoring the saved checkbox state raises CheckedChanged, which is why
			// ApplyIsRedundantFilter must tolerate a null filter.
			SettingsCheckBox.TryLoadIsChecked(ctlDrawingsGridSelectable.chkShowRedundant);
		}

		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);
			
			try
			{
				// Setting this DataSource as soon as the form is opened results in a very slow raygun and also any exceptions are reported. 
				// So only do this when the form has been shown 
				m_customPlotSettingList = await PlotSettingList.GetListAsync(false, true, true);
				bindPlotSettings.DataSource = m_customPlotSettingList;
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}

			// Runs after the plot settings load even if that load failed, so the drawing grid
			// still appears when plot settings are unavailable.
			await BindUIAsync();
		}

		private async Task BindUIAsync()
		{
			try
			{
				grid.IsLoading = true;

				DrawingList = await DrawingList.GetListAsync(m_job, false, false, false);

				ctlDrawingsGridSelectable.SetJobId(m_job.Id);
				ctlDrawingsGridSelectable.SetDrawingList(DrawingList);

				// The redundant filter wraps the loaded list and sits beneath the grid's selection
				// filter and auto-filter columns, so toggling "show redundant" changes what every
				// outer filter sees without rebuilding the chain.
				m_filterIsRedundant = new FilterableBindingList<DrawingInfo>(DrawingList);
				ApplyIsRedundantFilter();

				var filterSelected = grid.CreateFilter(m_filterIsRedundant);
				var filterAuto = GridDrawing.BindAutoFilterColumns(grid, filterSelected);
				CtUIHelper.BindDrawings(filterAuto, bindList, grid, searchBox);

				// Not awaited, so issue numbers and secondary data fill in after the grid is
				// already visible and IsLoading has been cleared. Failures are reported inside the
				// method, never here.
				TryLoadSecondaryDataAsync();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			finally
			{
				grid.IsLoading = false;
			}
		}

		

		private async Task TryLoadSecondaryDataAsync()
		{
			if (DrawingList == null)
				return;

			try
			{
				await DrawingList.LoadOutIssueNumbersAsync();
				await DrawingList.LoadDrawingSecondaryDataAsync();
				bindList.ResetBindings(false);

				grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCellsIncreaseOnly();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		private void ApplyIsRedundantFilter()
		{
			// The checkbox event can fire from the settings restore in OnLoad, before BindUIAsync
			// has created the filter. Returning here is safe because BindUIAsync applies the
			// filter itself once the list exists.
			if (m_filterIsRedundant == null)
				return;

			if (ctlDrawingsGridSelectable.chkShowRedundant.Checked)
				m_filterIsRedundant.RemoveFilter();
			else
				m_filterIsRedundant.ApplyFilter(DrawingInfo.IsRedundantProperty.Name, false);
		}

		private void ApplyRedundantFilter(object sender, EventArgs e)
		{
			ApplyIsRedundantFilter();
		}


		#endregion

		#region Properties

		protected override Csla.Core.IPropertyInfo DefaultSortAndFilterProperty
		{
			get { return DrawingInfo.CategoryOrNoneProperty; }
		}

		public bool PurgeItemsVisible
		{
			get { return pnlPurgeItems.Visible; }
			set { pnlPurgeItems.Visible = value; }
		}

		public bool PurgeItems => chkPurgeItems.Checked;

		public bool DeleteExistingMaterialLists => chkDeleteExistingMaterialLists.Checked;

		public bool ScanForMaterialLists => chkScanForMaterialLists.Checked;

		public bool ReprocessAll => chkReprocessAll.Checked;

		public bool PlotDefault => chkDefault.Checked;

		public bool PlotPdf => chkPdf.Checked;

		public bool PlotDwf => chkDwf.Checked;

		public bool PlotCustom => chkCustom.Checked;

		public PlotSettingList CustomPlotSettingList
		{
			get
			{
				// Returns null whenever the Custom box is unchecked, even if settings are still
				// selected, so callers must treat null as "no custom plotting" rather than an
				// empty list.
				if (!PlotCustom) return null;

				return m_customPlotSettingList;
			}
		}
		#endregion

		#region Events

		private void chkCustom_CheckedChanged(object sender, EventArgs e)
		{
			bool b = chkCustom.Checked;
			txtCustomPlotSettings.Enabled = b;
			btnEditCustomPlotSettings.Enabled = b;

			// Checking opens the plot-settings picker straight away, while unchecking clears every
			// selection so unchecked custom settings don't carry over. Both branches dereference
			// the list loaded in OnShown, so both are skipped before that load completes, or after it
			// failed.
			if (m_customPlotSettingList == null) return;

			if (b) EditCustomPlotSettings();
			else m_customPlotSettingList.UnselectAll();
			
			SetCustomPlotSettingsText();
		}

		private void EditCustomPlotSettings()
		{
			var f = new FormPlotSettingsSelect(m_customPlotSettingList);
			f.SetAsCentredSmallerDialog(this);
			if (f.ShowDialog() == DialogResult.OK)
				SetCustomPlotSettingsText();
		}

		private void SetCustomPlotSettingsText()
		{
			// ToStringSelected(true) is shown as given; the designer seeds the box with "(None)"
			// until the first call here.
			txtCustomPlotSettings.Text = m_customPlotSettingList.ToStringSelected(true);
		}

		#endregion

		private void EditCustomPlotSettings(object sender, EventArgs e)
		{
			if (m_customPlotSettingList == null) return;
			EditCustomPlotSettings();
		}
	}
}

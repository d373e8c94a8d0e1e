/*
 * Shows a job's drawings in a selectable grid and lets the user choose which plot outputs to
 * produce: site plotter, PDF, DWF and a custom set of plot settings. The constructor wires the
 * embedded grid and its show-redundant checkbox. When the form is shown, it loads the custom
 * plot-setting list, then loads the drawings asynchronously and binds them through a chain of
 * filters. Secondary drawing data loads afterwards and triggers a rebind. The public properties
 * expose the checkbox states, the loaded drawings and, only while Custom is ticked, the custom
 * setting list.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.WindowsUI;
using RalnoVel.TelriRex.Business;
using Csla;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using Dravidor.Business;

namespace RalnoVel.TelriRex.AutoCAD
{
	public partial class FormPlotMultiple : FormBaseDialogSelect
	{
		// OBJECTS **************************************************

		Job m_job;
		PlotSettingList m_customPlotSettingList;

		SearchBox searchBox;
		GridSelectable grid;

		// FIELDS ****************************************************

		FilterableBindingList<DrawingInfo> m_filterIsRedundant;

		// CONSTRUCT / LOAD ******************************************

		protected FormPlotMultiple()
		{
			InitializeComponent();

			searchBox = ctlDrawingsGridSelectable.searchBox;
			grid = ctlDrawingsGridSelectable.grid;
			ctlDrawingsGridSelectable.chkShowRedundant.CheckedChanged += ApplyRedundantFilter;

			GridDrawing.AddColumnsAndSetDataSource(grid, bindList);
			GridDrawing.AddColDwgFileName(grid);

			SetGrid(grid);
		}

		/// <summary>
		/// The job must be set before the form is shown, because BindUIAsync passes it to the
		/// drawing load and reads its Id.
		/// </summary>
		public FormPlotMultiple(Job job)
			: this()
		{
			m_job = job;
		}

		public override string HelpKeyword { get { return "plot"; } }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Restoring the checkbox may raise CheckedChanged before any drawings exist.
			// ApplyIsRedundantFilter returns early then, and the restored state takes effect when
			// BindUIAsync builds the filter.
			SettingsCheckBox.TryLoadIsChecked(ctlDrawingsGridSelectable.chkShowRedundant);
		}

		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);

			try
			{
				// If this fails, m_customPlotSettingList stays null and later custom-plot handlers
				// that use it do nothing.
				m_customPlotSettingList = PlotSettingList.GetList(false, true, true);
				bindPlotSettings.DataSource = m_customPlotSettingList;
			}
			catch(Exception ex)
			{
				FormMessage.ShowError(ex);
			}

			await BindUIAsync();
		}

		async Task BindUIAsync()
		{
			try
			{
				// The finally block clears IsLoading on both success and failure.
				grid.IsLoading = true;

				DrawingList = await DrawingList.GetListAsync(m_job, false, false, false);

				ctlDrawingsGridSelectable.SetJobId(m_job.Id);
				ctlDrawingsGridSelectable.SetDrawingList(DrawingList);
			
				// The redundancy filter wraps the raw list. The grid's selection filter wraps it,
				// the auto-filter columns wrap that, and bindList gets the outermost result.
				m_filterIsRedundant = new FilterableBindingList<DrawingInfo>(DrawingList);
				ApplyIsRedundantFilter();
				var filterSelected = grid.CreateFilter(m_filterIsRedundant);
				var filterAuto = GridDrawing.BindAutoFilterColumns(grid, filterSelected);
				CtUIHelper.BindDrawings(filterAuto, bindList, grid, searchBox);

				// This call is not awaited, so IsLoading is cleared before issue numbers and
				// secondary data arrive. The method reports its own errors.
				TryLoadSecondaryDataAsync();
			}
			catch(Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			finally
			{
				grid.IsLoading = false;
			}
		}

		async Task TryLoadSecondaryDataAsync()
		{
			// DrawingList is still null when the main load failed before it was assigned.
			if(DrawingList == null) return;

			try
			{
				await DrawingList.LoadOutIssueNumbersAsync();
				await DrawingList.LoadDrawingSecondaryDataAsync();

				// GenREVSummary is updated for the next swap. Rebind. Expensive but need to drop subscriptions
				bindList.ResetBindings(false);

				// set width only for rows that have been reset. Resolves performance issues. https://blogs.msdn.microsoft.com/jaylee/2010/12/13/datagridview-tip-performance-when-changing-the-default-autosizemode/
				grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCellsIncreaseOnly();
			}
			catch(Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		// UI **********************************************

		void ApplyIsRedundantFilter()
		{
			if(m_filterIsRedundant == null) return;
			// Checked shows all drawings, and unchecked keeps only those whose IsRedundant is
			// false.
			if(ctlDrawingsGridSelectable.chkShowRedundant.Checked) m_filterIsRedundant.RemoveFilter();
			else m_filterIsRedundant.ApplyFilter(DrawingInfo.IsRedundantProperty.Name, false);
		}

		void ApplyRedundantFilter(object sender, EventArgs e)
		{
			ApplyIsRedundantFilter();
		}

		// RETURN ************************************

		public DrawingList DrawingList { get; private set; }

		public bool PlotDefault
		{
			get { return chkDefault.Checked; }
		}

		public bool PlotPdf
		{
			get { return chkPdf.Checked; }
		}

		public bool PlotDwf
		{
			get { return chkDwf.Checked; }
		}

		public bool PlotCustom
		{
			get { return chkCustom.Checked; }
		}

		public PlotSettingList CustomPlotSettingList
		{
			get
			{
				// Returns null while Custom is unticked, even if settings were chosen earlier.
				if(!PlotCustom) return null;
				return m_customPlotSettingList;
			}
		}

		// EVENTS *****************************************

		void OnCustomCheckedChanged(object sender, EventArgs e)
		{
			bool isChecked = chkCustom.Checked;
			txtCustomPlotSettings.Enabled = isChecked;
			btnEditCustomPlotSettings.Enabled = isChecked;

			// Ticking Custom opens the selection dialog at once, and unticking unselects every
			// custom setting. The text box is refreshed in both cases.
			if(m_customPlotSettingList == null) return;
			if(isChecked) EditCustomPlotSettings();
			else m_customPlotSettingList.UnselectAll();

			SetCustomPlotSettingsText();
		}

		private void EditCustomPlotSettings()
		{
			var frm = new FormPlotSettingsSelect(m_customPlotSettingList);
			frm.SetAsCentredSmallerDialog(this);
			// The text is refreshed here only on OK.
			if(frm.ShowDialog() == DialogResult.OK) SetCustomPlotSettingsText();
		}

		private void SetCustomPlotSettingsText()
		{
			txtCustomPlotSettings.Text = m_customPlotSettingList.ToStringSelected(true);
		}

		/// <summary>
		/// Runs from the edit button, which is enabled only while Custom is ticked.
		/// </summary>
		private void EditCustomPlotSettings(object sender, EventArgs e)
		{
			if(m_customPlotSettingList == null) return;
			EditCustomPlotSettings();
		}
	}
}

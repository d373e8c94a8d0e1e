/*
 * A user control that shows the jobs of one project in a filterable, searchable grid and sends the
 * toolbar and context-menu actions (new, edit, delete, reload, set current job) to the main form.
 * BindUIAsync is the single load path: it records the project, fetches the list, binds the filter
 * columns and search box, and is called again by Delete, Reload and the save notifications. The
 * project id and the loaded JobList are shared by every handler, so actions use whichever project
 * was bound last. OnObjectSaved keeps the grid current by patching a saved job in place or
 * reloading.
 */
using Csla.Core;
using Csla.Data;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Lists the jobs of one project, keeps the grid in step with saved projects and jobs, and
	/// supplies the report context.
	/// </summary>
	public class CtlJobList : UserControlBaseOnObjectXyz, IHasReportContext
	{
		/// <summary>
		/// Written only by BindUIAsync; read by every action and by OnObjectSaved.
		/// </summary>
		private Guid m_projectId;
		private ReportHelper m_reportHelper;

		public CtlJobList()
		{
			// Must run first: it creates the grid, binding source, buttons and tooltip that the
			// next calls use.
			InitializeComponent();
			SetUpGridColumns();
			SetUpContextMenu();
			SetGrid(grid);
			// The report button and tooltip exist only after InitializeComponent.
			m_reportHelper = new ReportHelper(btnCreateReport, toolTip);
		}

		public override string HelpKeyword
		{
			get { return "job"; }
		}

		/// <summary>
		/// Null until the first successful load, which is why OnObjectSaved checks it.
		/// </summary>
		public JobList JobList { get; private set; }

		/// <summary>
		/// Null when the binding source has no current row.
		/// </summary>
		private JobInfo CurrentInfo
		{
			get { return bindList.Current as JobInfo; }
		}

		public async Task BindUIAsync(Guid projectId)
		{
			// Stored first so Reload, New and the save notifications all use the project last
			// bound.
			m_projectId = projectId;
			// The toolbar is disabled while loading so no action runs against a list being
			// replaced.
			pnlTop.Enabled = false;
			grid.IsLoading = true;
			try
			{
				JobList = await JobList.GetListAsync(m_projectId);
				// The footer total is the full count of loaded jobs, not the filtered count.
				gridFooter.Total = JobList.Count;
				// Number, name, internal name and folder path are the filterable columns.
				var filterAuto = grid.BindAutoFilterColumns(JobList, JobInfo.NumberProperty, JobInfo.NameProperty, JobInfo.InternalNameProperty, JobInfo.FolderPathProperty);
				bindList.BindUI(filterAuto, JobInfo.NumberProperty, grid, searchBox);
				m_reportHelper.SetUpMenuAndClickEvent(grid);
				// Runs after binding so column sizing sees the loaded rows.
				grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
			}
			catch (Exception e)
			{
				FormMessage.ShowError(e);
			}
			// Reached after success or a shown error, so the toolbar and grid never stay locked.
			grid.IsLoading = false;
			pnlTop.Enabled = true;
		}

		private void New(object sender, EventArgs e)
		{
			// Not awaited, so the click handler returns at once.
			Task ignored = FormMain.Instance.NewJobAsync(m_projectId);
		}

		private void Edit()
		{
			var info = CurrentInfo;
			// Edit with no current row does nothing.
			if (info == null)
				return;
			FormMain.Instance.EditJob(info.Id);
		}

		private void Edit(object sender, EventArgs e)
		{
			Edit();
		}

		private async void Delete(object sender, EventArgs e)
		{
			// Items are collected before the confirmation so the prompt and the deletion act on
			// the same selection.
			var items = grid.GetSelectedDataBoundItems<JobInfo>(true);
			// Declining the confirmation returns before anything is deleted or reloaded.
			if (!UIHelper.ShowConfirmDeleteMessageBox(items))
				return;
			try
			{
				foreach (var item in items)
				{
					// Deleted one at a time; on the first failure the remaining items are kept and
					// jobs already deleted stay deleted.
					await Job.DeleteJobAsync(item.Id);
					// Other views are told of each deletion and any open form for the job is
					// closed.
					ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(RalnoVel.TelriRex.Business.Job), item.Id);
					FormMain.Close(item.Id);
				}
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			// Reloads even after a failure so the grid shows what actually remains.
			Task ignored = BindUIAsync(m_projectId);
		}

		private async void Reload(object sender, EventArgs e)
		{
			// Awaited so the handler ends only when the reload has finished.
			await BindUIAsync(m_projectId);
		}

		private void SetCurrentJob(object sender, EventArgs e)
		{
			var info = CurrentInfo;
			if (info == null)
				return;
			// Passes both the bound project and the selected job.
			Task ignored = FormMain.Instance.SetCurrentProject(m_projectId, info.Id);
		}

		private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Only a left-button double-click on a data row opens the editor.
			if (e.IsMouseButtonLeftAndRowIndexData())
				Edit();
		}

		private void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// A negative row index is the header row.
			if (e.RowIndex < 0)
				return;
			// Clicks in every other column are ignored.
			if (e.ColumnIndex == colFolderPath.Index)
			{
				var value = grid[e.ColumnIndex, e.RowIndex].Value;
				// A null or empty folder path is ignored, so nothing is opened.
				if (value == null)
					return;
				var path = value.ToString();
				if (string.IsNullOrEmpty(path))
					return;
				ProcessHelper.TryOpenFileLocation(path);
			}
		}

		#region IHasReportContext

		/// <summary>
		/// Hidden from the designer property grid and from IntelliSense.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ReportContext ReportContext
		{
			// Built fresh on each read so it reflects the current list and selection.
			get { return new ReportContext(this.JobList, grid.GetSelectedDataBoundItems<JobInfo>(true)); }
		}

		#endregion
		#region IObjectXyz Membres

		public override void OnObjectSaved(Object obj)
		{
			// Saves belonging to other projects are ignored.
			if (obj is Project)
			{
				if (((Project)obj).Id != m_projectId)
					return;
				// A save of the bound project reloads the whole list.
				Task ignored = BindUIAsync(m_projectId);
			}
			else if (obj is Job)
			{
				var job = (Job)obj;
				if (job.ProjectId != m_projectId)
					return;
				if (JobList != null)
				{
					// A job already in the list is updated in place; an unknown job or an unloaded
					// list forces a full reload.
					var item = JobList.GetItem(job.Id);
					if (item != null)
					{
						// The existing row copies its values from the saved job.
						item.OnObjectSaved(job);
						// False because only values changed, not the schema.
						bindList.ResetBindings(false);
						return;
					}
				}
				Task ignored = BindUIAsync(m_projectId);
			}
		}

		#endregion
		#region Colonnes de la grille

		private void SetUpGridColumns()
		{
			// BeginInit and EndInit group the column setup into one layout pass.
			grid.BeginInit();
			colJobNumber = grid.AddAutoFilterSortValueItemColumn(JobInfo.NumberProperty);
			colJobName = grid.AddAutoFilterStringColumn(JobInfo.NameProperty);
			colJobInternalName = grid.AddAutoFilterStringColumn(JobInfo.InternalNameProperty);
			colFolderPath = grid.AddAutoFilterLinkColumn(JobInfo.FolderPathProperty);
			// The blank column takes the leftover width after the data columns.
			grid.AddBlankFillColumn();
			// Turned off so only the columns added above are shown.
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			grid.EndInit();
		}
		#endregion
		#region Menu contextuelle

		private void SetUpContextMenu()
		{
			// Each button is paired with its handler so the menu offers the same actions as the
			// toolbar.
			grid.SetUpContextMenu(
				toolTip,
				btnNew, New,
				btnEdit, Edit,
				btnDelete, Delete,
				btnReload, Reload);
			// Separates the standard list actions from setting the current job.
			grid.ContextMenuStrip.Items.Add("-");
			// Added outside the standard set, after the separator.
			grid.ContextMenuStrip.Items.Add(btnSetCurrentJob, toolTip, SetCurrentJob);
		}

		#endregion
		#region Code du Designer Windows Forms

		protected override void Dispose(bool disposing)
		{
			// The components container owns the binding source and tooltip, which were created
			// with it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private IContainer components = null;

		/// <summary>
		/// The top panel holds the buttons and a search panel docked right, the footer is docked
		/// bottom, and the grid fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			pnlMain = new Panel();
			pnlGrid = new Panel();
			grid = new Grid();
			gridFooter = new GridFooter();
			bindList = new BindingSource(components);
			pnlTop = new Panel();
			btnCreateReport = new BtnDropDown();
			btnSetCurrentJob = new BtnLightweight();
			btnReload = new BtnLightweight();
			btnDelete = new BtnLightweight();
			btnEdit = new BtnLightweight();
			btnNew = new BtnLightweight();
			pnlSearch = new Panel();
			searchBox = new SearchBox();
			toolTip = new ToolTip(components);
			pnlMain.SuspendLayout();
			pnlGrid.SuspendLayout();
			((ISupportInitialize)(grid)).BeginInit();
			((ISupportInitialize)(bindList)).BeginInit();
			pnlTop.SuspendLayout();
			pnlSearch.SuspendLayout();
			SuspendLayout();
			// 
			// pnlMain
			// 
			pnlMain.Controls.Add(pnlGrid);
			pnlMain.Controls.Add(gridFooter);
			pnlMain.Controls.Add(pnlTop);
			pnlMain.Dock = DockStyle.Fill;
			pnlMain.Location = new Point(0, 0);
			pnlMain.Name = "pnlMain";
			pnlMain.Size = new Size(450, 450);
			pnlMain.TabIndex = 1;
			// 
			// pnlGrid
			// 
			pnlGrid.Controls.Add(grid);
			pnlGrid.Dock = DockStyle.Fill;
			pnlGrid.Location = new Point(0, 32);
			pnlGrid.Name = "pnlGrid";
			pnlGrid.Padding = new Padding(6, 0, 6, 0);
			pnlGrid.Size = new Size(450, 395);
			pnlGrid.TabIndex = 0;
			// 
			// grid
			// 
			grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			grid.Dock = DockStyle.Fill;
			grid.Location = new Point(6, 0);
			grid.MultiSelect = true;
			grid.Name = "grid";
			grid.Size = new Size(438, 395);
			grid.TabIndex = 0;
			grid.CellContentClick += OnGridCellContentClick;
			grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
			// 
			// gridFooter
			// 
			gridFooter.BindingSource = bindList;
			gridFooter.DataGridView = grid;
			gridFooter.Dock = DockStyle.Bottom;
			gridFooter.Font = new Font("Segoe UI", 9F);
			gridFooter.Location = new Point(0, 427);
			gridFooter.Name = "gridFooter";
			gridFooter.Size = new Size(450, 23);
			gridFooter.TabIndex = 100;
			gridFooter.Total = 0;
			// 
			// bindList
			// 
			bindList.DataSource = typeof(Dravidor.Cooperative.Business.JobInfo);
			// 
			// pnlTop
			// 
			pnlTop.Controls.Add(btnCreateReport);
			pnlTop.Controls.Add(btnSetCurrentJob);
			pnlTop.Controls.Add(btnReload);
			pnlTop.Controls.Add(btnDelete);
			pnlTop.Controls.Add(btnEdit);
			pnlTop.Controls.Add(btnNew);
			pnlTop.Controls.Add(pnlSearch);
			pnlTop.Dock = DockStyle.Top;
			pnlTop.Location = new Point(0, 0);
			pnlTop.Name = "pnlTop";
			pnlTop.Padding = new Padding(6, 6, 0, 3);
			pnlTop.Size = new Size(450, 32);
			pnlTop.TabIndex = 1;
			// 
			// btnCreateReport
			// 
			btnCreateReport.Image = (Image)Properties.Resources.Report16;
			btnCreateReport.IsLightweight = true;
			btnCreateReport.Location = new Point(139, 6);
			btnCreateReport.Name = "btnCreateReport";
			btnCreateReport.Size = new Size(23, 23);
			btnCreateReport.TabIndex = 14;
			toolTip.SetToolTip(btnCreateReport, "Create report...");
			// 
			// btnSetCurrentJob
			// 
			btnSetCurrentJob.Image = (Image)Properties.Resources.Success16;
			btnSetCurrentJob.IsLightweight = true;
			btnSetCurrentJob.Location = new Point(110, 6);
			btnSetCurrentJob.Margin = new Padding(3, 3, 3, 0);
			btnSetCurrentJob.Name = "btnSetCurrentJob";
			btnSetCurrentJob.Size = new Size(23, 23);
			btnSetCurrentJob.TabIndex = 4;
			toolTip.SetToolTip(btnSetCurrentJob, "Set current job");
			btnSetCurrentJob.Click += SetCurrentJob;
			// 
			// btnReload
			// 
			btnReload.Image = (Image)Properties.Resources.Refresh16;
			btnReload.IsLightweight = true;
			btnReload.Location = new Point(81, 6);
			btnReload.Margin = new Padding(3, 3, 3, 0);
			btnReload.Name = "btnReload";
			btnReload.Size = new Size(23, 23);
			btnReload.TabIndex = 3;
			toolTip.SetToolTip(btnReload, "Reload from database");
			btnReload.Click += Reload;
			// 
			// btnDelete
			// 
			btnDelete.Image = (Image)Properties.Resources.Delete16;
			btnDelete.IsLightweight = true;
			btnDelete.Location = new Point(52, 6);
			btnDelete.Margin = new Padding(0, 3, 3, 0);
			btnDelete.Name = "btnDelete";
			btnDelete.Size = new Size(23, 23);
			btnDelete.TabIndex = 2;
			toolTip.SetToolTip(btnDelete, "Delete");
			btnDelete.Click += Delete;
			// 
			// btnEdit
			// 
			btnEdit.Image = (Image)Properties.Resources.Edit16;
			btnEdit.IsLightweight = true;
			btnEdit.Location = new Point(29, 6);
			btnEdit.Margin = new Padding(0, 3, 0, 0);
			btnEdit.Name = "btnEdit";
			btnEdit.Size = new Size(23, 23);
			btnEdit.TabIndex = 1;
			toolTip.SetToolTip(btnEdit, "Edit");
			btnEdit.Click += Edit;
			// 
			// btnNew
			// 
			btnNew.Image = (Image)Properties.Resources.New16;
			btnNew.IsLightweight = true;
			btnNew.Location = new Point(6, 6);
			btnNew.Margin = new Padding(0, 3, 0, 0);
			btnNew.Name = "btnNew";
			btnNew.Size = new Size(23, 23);
			btnNew.TabIndex = 0;
			toolTip.SetToolTip(btnNew, "New");
			btnNew.Click += New;
			// 
			// pnlSearch
			// 
			pnlSearch.Controls.Add(searchBox);
			pnlSearch.Dock = DockStyle.Right;
			pnlSearch.Location = new Point(214, 6);
			pnlSearch.Name = "pnlSearch";
			pnlSearch.Size = new Size(236, 23);
			pnlSearch.TabIndex = 10;
			// 
			// searchBox
			// 
			searchBox.BackColor = Color.Transparent;
			searchBox.Font = new Font("Segoe UI", 9F);
			searchBox.Location = new Point(0, 0);
			searchBox.MinimumSize = new Size(100, 23);
			searchBox.Name = "searchBox";
			searchBox.Size = new Size(230, 23);
			searchBox.TabIndex = 10;
			// 
			// CtlJobList
			// 
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(pnlMain);
			Name = "CtlJobList";
			Size = new Size(450, 450);
			pnlMain.ResumeLayout(false);
			pnlGrid.ResumeLayout(false);
			((ISupportInitialize)(grid)).EndInit();
			((ISupportInitialize)(bindList)).EndInit();
			pnlTop.ResumeLayout(false);
			pnlSearch.ResumeLayout(false);
			ResumeLayout(false);
		}

		private Panel pnlMain;
		private Panel pnlGrid;
		private Grid grid;
		private Panel pnlTop;
		private DataGridViewAutoFilterSortValueItemColumn colJobNumber;
		private DataGridViewAutoFilterStringColumn colJobName;
		private DataGridViewAutoFilterStringColumn colJobInternalName;
		private DataGridViewAutoFilterLinkColumn colFolderPath;
		private BtnLightweight btnReload;
		private BtnLightweight btnDelete;
		private BtnLightweight btnEdit;
		private BtnLightweight btnNew;
		private Panel pnlSearch;
		private SearchBox searchBox;
		private ToolTip toolTip;
		public BindingSource bindList;
		private BtnLightweight btnSetCurrentJob;
		private BtnDropDown btnCreateReport;
		private GridFooter gridFooter;
		#endregion
	}
}

/*
 * Shows a dialog where the user picks a project from a filterable grid and then a job of that
 * project. OnLoad restores the three toggle boxes, and OnShown starts TryLoadAsync. TryLoadAsync
 * fetches projects and jobs, builds a chain of filter lists under the project grid, binds both
 * grids, selects any ids passed to the constructor, and then applies the toggles. Each change of
 * current project narrows the job list to that project's id. A double-click confirms through
 * OKAsync, and the caller then reads ProjectInfo and JobInfo.
 */
using Csla;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormProjectAndJobSelect : FormBaseDialog
    {
        /// <summary>
        /// Set only at the end of a load that completes without throwing. If loading fails
        /// part-way, it keeps its previous value, so checking the archived box later still triggers
        /// a fresh fetch.
        /// </summary>
        private bool m_isArchivedLoaded = false;
        void OnGridProjectsCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row index -1 is the header row, so double-clicks on column headers (used for sorting
            // and auto-filter) never confirm.
            if (e.RowIndex == -1 || e.Button != MouseButtons.Left) return;
            // When the chosen project has more than one job, a double-click on the project does
            // not confirm, because the user still has to pick the job; with zero or one job it
            // confirms at once.
            if (bindJobs.Count > 1) return;
            OKAsync();
        }
        /// <summary>
        /// A double-click on a job row confirms however many jobs are listed, because a job row
        /// already names both the project and the job.
        /// </summary>
        void OnGridJobsCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // As in the projects grid, index -1 is the header row and right-button double-clicks
            // are ignored.
            if (e.RowIndex == -1 || e.Button != MouseButtons.Left) return;
            OKAsync();
        }
        /// <summary>
        /// Guid.Empty means nothing is preselected; the IsNotEmpty checks in TryLoadAsync then skip
        /// the lookup.
        /// </summary>
        private Guid m_projectIdToSelect = Guid.Empty;
        private Guid m_jobIdToSelect = Guid.Empty;
        /// <summary>
        /// The four filter lists stay null until the first load builds them. The Apply methods and
        /// OnBindProjectsCurrentChanged treat null as not loaded yet and return early.
        /// </summary>
        private FilterableBindingList<ProjectInfo> m_filterIsArchived = null;
        private FilterableBindingList<ProjectInfo> m_filterIsRecent = null;
        private FilterableBindingList<ProjectInfo> m_filterIsCurrentSite = null;
        private FilterableBindingList<JobInfo> m_filterJobs = null;

        public FormProjectAndJobSelect()
        {
            InitializeComponent();
            SetUpGridColumns();
        }
        /// <summary>
        /// Chains to the parameterless constructor so the grids and columns exist first. The ids
        /// are only read later, when TryLoadAsync runs.
        /// </summary>
        public FormProjectAndJobSelect(Guid projectIdToSelect, Guid jobIdToSelect) : this()
        {
            m_projectIdToSelect = projectIdToSelect;
            m_jobIdToSelect = jobIdToSelect;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The three toggles restore their saved state here, before OnShown starts loading, so
            // the first load already honours the archived setting and the filters applied at its
            // end match the boxes.
            SettingsCheckBox.TryLoadIsChecked(chkShowArchived);
            SettingsCheckBox.TryLoadIsChecked(chkShowRecentOnly);
            SettingsCheckBox.TryLoadIsChecked(chkShowCurrentSiteOnly);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // BeforeLoading and AfterLoading are paired through finally, so AfterLoading is called
            // even if starting the load throws.
            this.BeforeLoading();
            try
            {
                // The load is started without awaiting, so AfterLoading runs as soon as the first
                // await yields, not when loading has finished; errors are shown and the form
                // closed inside TryLoadAsync itself.
                _ = TryLoadAsync();
            }
            finally
            {
                this.AfterLoading();
            }
        }

        public override bool UseFormTextSuffix
        {
            get { return false; }
        }

        protected override void SetIcon()
        {
            SetIcon(Dravidor.Cooperative.WindowsUI.Properties.Resources.Job16);
        }
        /// <summary>
        /// May run more than once, because ApplyIsArchivedFilter calls it again. Each run builds
        /// new filter lists and rebinds both grids over the previous ones.
        /// </summary>
        private async Task TryLoadAsync()
        {
            try
            {
                ProjectList projectList = await ProjectList.GetListAsync(chkShowArchived.Checked);
                // A synchronous call, made only after the project list has been awaited.
                JobList jobList = JobList.GetList();

                m_filterIsArchived = new FilterableBindingList<ProjectInfo>(projectList);
                m_filterIsRecent = new FilterableBindingList<ProjectInfo>(m_filterIsArchived);
                // The three project filters are chained: archived wraps the raw list, recent wraps
                // archived, current-site wraps recent, and the grid's column auto-filter wraps
                // current-site, so each toggle narrows what the next stage sees and can be
                // switched independently.
                m_filterIsCurrentSite = new FilterableBindingList<ProjectInfo>(m_filterIsRecent);
                // The grid wraps the current-site list in its own column filter over number, name,
                // internal name and sites. The list it returns is the one bindProjects shows, with
                // the search box searching it.
                IList<ProjectInfo> filterAuto = gridProjects.BindAutoFilterColumns(m_filterIsCurrentSite,
                    ProjectInfo.NumberProperty, ProjectInfo.NameProperty, ProjectInfo.InternalNameProperty, ProjectInfo.SitesProperty);
                bindProjects.BindUI(filterAuto, ProjectInfo.NumberProperty, gridProjects, searchBox);

                // The sort wrapper sits below the job filter, so the one sort applies to all jobs
                // and each project's subset keeps that order.
                SortableBindingList<JobInfo> sortedJobs = new SortableBindingList<JobInfo>(jobList);
                m_filterJobs = new FilterableBindingList<JobInfo>(sortedJobs);
                bindJobs.DataSource = m_filterJobs;
                // The job filter matches by prefix; it is set after binding but before any project
                // is current, so the first filter applied on a project change uses it.
                m_filterJobs.FilterMethod = StartsWithFilter.Filter;
                // Jobs are sorted by number once here; later project filters keep that order.
                sortedJobs.ApplySort(colJoNumber.DataPropertyName, ListSortDirection.Ascending);

                if (m_projectIdToSelect.IsNotEmpty())
                {
                    // The preselected project and job are looked up in the full lists; if an id is
                    // not found, the default position is kept.
                    ProjectInfo projectInfo = projectList.GetProjectInfo(m_projectIdToSelect);
                    if (projectInfo != null)
                    {
                        // Setting the position makes the project current, which filters the jobs
                        // to that project before the preselected job is looked up below.
                        bindProjects.Position = bindProjects.IndexOf(projectInfo);
                        // Rows are compared by reference with the bound item. If no row holds it,
                        // the scroll position is left as it is.
                        foreach (DataGridViewRow row in gridProjects.Rows)
                            if (row.DataBoundItem == projectInfo)
                            {
                                gridProjects.FirstDisplayedScrollingRowIndex = row.Index;
                                break;
                            }
                    }
                }
                if (m_jobIdToSelect.IsNotEmpty())
                {
                    // Looked up in the full job list, but positioned within bindJobs, which at
                    // this point holds only the current project's jobs.
                    JobInfo jobInfo = jobList.GetJobInfo(m_jobIdToSelect);
                    if (jobInfo != null)
                    {
                        bindJobs.Position = bindJobs.IndexOf(jobInfo);
                        foreach (DataGridViewRow row in gridJobs.Rows)
                            if (row.DataBoundItem == jobInfo)
                            {
                                gridJobs.FirstDisplayedScrollingRowIndex = row.Index;
                                break;
                            }
                    }
                }
                // Records whether this load included archived projects, so unchecking and
                // rechecking the box later can just remove the filter instead of fetching again.
                m_isArchivedLoaded = chkShowArchived.Checked;
                // The toggle filters are applied after preselection, so a preselected project may
                // be hidden again if the remembered toggles exclude it.
                ApplyIsArchivedFilter();
                ApplyIsRecentFilter();
                ApplyIsCurrentSiteFilter();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
                Close();
            }
        }
        /// <summary>
        /// Unchecked hides rows whose IsArchived is true by keeping only those equal to false.
        /// Checked removes the filter so archived rows show.
        /// </summary>
        private void ApplyIsArchivedFilter()
        {
            // Checkbox events can fire while settings are restored in OnLoad, before any list is
            // loaded; those calls do nothing and the load applies the filters itself.
            if (m_filterIsArchived == null) return;
            if (chkShowArchived.Checked)
            {
                // The archived rows are only fetched when the list was loaded with the box
                // checked; otherwise the whole load runs again with archived included, and that
                // reload reapplies all three filters at its end.
                if (!m_isArchivedLoaded)
                {
                    // Not awaited; TryLoadAsync shows its own errors and closes the form if the
                    // reload fails.
                    _ = TryLoadAsync();
                }
                else m_filterIsArchived.RemoveFilter();
            }
            else m_filterIsArchived.ApplyFilter(ProjectInfo.IsArchivedProperty.Name, false);
        }
        /// <summary>
        /// The event-handler overloads are the ones wired to CheckedChanged in InitializeComponent.
        /// They only forward to the parameterless versions, which TryLoadAsync also calls.
        /// </summary>
        private void ApplyIsArchivedFilter(object sender, EventArgs e)
        {
            ApplyIsArchivedFilter();
        }
        /// <summary>
        /// Checked keeps only rows with IsRecent true; unchecked lets everything from the archived
        /// stage through.
        /// </summary>
        private void ApplyIsRecentFilter()
        {
            if (m_filterIsRecent == null) return;
            if (chkShowRecentOnly.Checked) m_filterIsRecent.ApplyFilter(ProjectInfo.IsRecentProperty.Name, true);
            else m_filterIsRecent.RemoveFilter();
        }
        private void ApplyIsRecentFilter(object sender, EventArgs e)
        {
            ApplyIsRecentFilter();
        }
        /// <summary>
        /// Checked keeps only rows with IsCurrentSite true. This is the last stage before the
        /// grid's own column filter.
        /// </summary>
        private void ApplyIsCurrentSiteFilter()
        {
            if (m_filterIsCurrentSite == null) return;
            if (chkShowCurrentSiteOnly.Checked) m_filterIsCurrentSite.ApplyFilter(ProjectInfo.IsCurrentSiteProperty.Name, true);
            else m_filterIsCurrentSite.RemoveFilter();
        }
        private void ApplyIsCurrentSiteFilter(object sender, EventArgs e)
        {
            ApplyIsCurrentSiteFilter();
        }

        public ProjectInfo ProjectInfo
        {
            // Null when no project row is current, for example when the filters leave the grid
            // empty.
            get { return bindProjects.Current as ProjectInfo; }
        }
        public JobInfo JobInfo
        {
            // Null when the current project has no jobs or none is current.
            get { return bindJobs.Current as JobInfo; }
        }
        /// <summary>
        /// Runs on every change of current project, including ones caused by filtering or by the
        /// search box. For example, a project with three jobs leaves bindJobs.Count at 3, and
        /// position 0 is selected; with no jobs, JobInfo returns null.
        /// </summary>
        private void OnBindProjectsCurrentChanged(object sender, EventArgs e)
        {
            // CurrentChanged fires while the grid is being bound, before the job list exists;
            // those early calls are ignored.
            if (m_filterJobs == null) return;
            var projectInfo = ProjectInfo;
            // With no current project the job filter is left as the last project set it.
            if (projectInfo == null) return;
            m_filterJobs.ApplyFilter(JobInfo.ProjectIdProperty.Name, projectInfo.Id);
            // With several jobs the first one is made current, so JobInfo is never left pointing
            // at a job of the previously selected project.
            if (bindJobs.Count > 1) bindJobs.Position = 0;
        }
        /// <summary>
        /// The columns are kept as fields; colJoNumber's DataPropertyName is the key for the job
        /// sort in TryLoadAsync.
        /// </summary>
        DataGridViewAutoFilterSortValueItemColumn colPrNumber;
        DataGridViewAutoFilterStringColumn colPrName;
        DataGridViewAutoFilterStringColumn colPrInternalName;
        DataGridViewAutoFilterTagsValueItemColumn colPrSites;
        DataGridViewTextBoxColumn colJoNumber;
        DataGridViewTextBoxColumn colJoName;
        DataGridViewTextBoxColumn colJoInternalName;
        /// <summary>
        /// Called from the constructor right after InitializeComponent, so both grids and binding
        /// sources already exist.
        /// </summary>
        private void SetUpGridColumns()
        {
            SetUpGridProjectsColumns();
            SetUpGridJobsColumns();
        }
        private void SetUpGridProjectsColumns()
        {
            Grid grid = gridProjects;
            // BeginInit and EndInit bracket the column setup and DataSource assignment, so the
            // grid applies them together.
            grid.BeginInit();
            colPrNumber = grid.AddAutoFilterSortValueItemColumn(ProjectInfo.NumberProperty);
            colPrName = grid.AddAutoFilterStringColumn(ProjectInfo.NameProperty);
            colPrInternalName = grid.AddAutoFilterStringColumn(ProjectInfo.InternalNameProperty);
            // The sites column gets no fixed width, unlike the three columns set below.
            colPrSites = grid.AddAutoFilterTagsValueItemColumn(ProjectInfo.SitesProperty);

            colPrNumber.Width = 120;
            colPrName.Width = 200;
            colPrInternalName.Width = 200;
            // The blank fill column takes the remaining width, so the fixed widths above are kept
            // when the form is resized.
            grid.AddBlankFillColumn();

            // Turned off before DataSource is set, so only the columns added above appear rather
            // than one per property.
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindProjects;
            grid.EndInit();
        }
        private void SetUpGridJobsColumns()
        {
            Grid grid = gridJobs;
            grid.BeginInit();
            colJoNumber = grid.AddTextBoxColumn(JobInfo.NumberProperty);
            colJoName = grid.AddTextBoxColumn(JobInfo.NameProperty);
            colJoInternalName = grid.AddTextBoxColumn(JobInfo.InternalNameProperty);

            colJoNumber.Width = 120;
            colJoName.Width = 200;
            colJoInternalName.Width = 200;
            grid.AddBlankFillColumn();

            grid.AutoGenerateColumns = false;
            grid.DataSource = bindJobs;
            grid.EndInit();
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// components holds both binding sources and the tooltip, so disposing it releases them
        /// with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer
        protected System.Windows.Forms.BindingSource bindProjects;
        private System.Windows.Forms.Panel pnlProjectTop;
        private System.Windows.Forms.Panel pnlSearch;
        private SearchBox searchBox;
        private System.Windows.Forms.SpltContainer splitContainer;
        private Grid gridProjects;
        /// <summary>
        /// bindJobs.Count decides whether a double-click on a project confirms, and its Current is
        /// what JobInfo returns.
        /// </summary>
        protected System.Windows.Forms.BindingSource bindJobs;
        private System.Windows.Forms.LblHeadingMed lblSelectProject;
        private System.Windows.Forms.Panel pnlJobGrid;
        private Grid gridJobs;
        private System.Windows.Forms.Panel pnlJobTop;
        private System.Windows.Forms.LblHeadingMed lblJob;
        private ChkLightweight chkShowCurrentSiteOnly;
        private ChkLightweight chkShowRecentOnly;
        private System.Windows.Forms.ChkLightweight chkShowArchived;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel pnlProjectGrid;

        /// <summary>
        /// Builds the layout: the toggles and search box sit in a top panel above a split between
        /// the project grid and the job grid. It wires the three toggles' CheckedChanged to the
        /// Apply handlers, bindProjects.CurrentChanged to job filtering, and both grids'
        /// double-click handlers. It also sets OKOnEnterKeyUp on the form while both grids set
        /// SuppressEnterKey.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindProjects = new System.Windows.Forms.BindingSource(this.components);
            this.pnlProjectTop = new System.Windows.Forms.Panel();
            this.chkShowCurrentSiteOnly = new ChkLightweight();
            this.chkShowRecentOnly = new ChkLightweight();
            this.chkShowArchived = new ChkLightweight();
            this.lblSelectProject = new LblHeadingMed();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.splitContainer = new System.Windows.Forms.SpltContainer();
            this.gridProjects = new Dravidor.Windows.Grid();
            this.pnlJobGrid = new System.Windows.Forms.Panel();
            this.gridJobs = new Dravidor.Windows.Grid();
            this.pnlJobTop = new System.Windows.Forms.Panel();
            this.lblJob = new LblHeadingMed();
            this.bindJobs = new System.Windows.Forms.BindingSource(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlProjectGrid = new System.Windows.Forms.Panel();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindProjects)).BeginInit();
            this.pnlProjectTop.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProjects)).BeginInit();
            this.pnlJobGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridJobs)).BeginInit();
            this.pnlJobTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindJobs)).BeginInit();
            this.pnlProjectGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.splitContainer);
            this.pnlMain.Controls.Add(this.pnlProjectTop);
            this.pnlMain.Size = new System.Drawing.Size(784, 526);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            // 
            // bindProjects
            // 
            this.bindProjects.DataSource = typeof(Dravidor.Cooperative.Business.CoProjectInfo);
            this.bindProjects.CurrentChanged += new System.EventHandler(this.OnBindProjectsCurrentChanged);
            // 
            // pnlProjectTop
            // 
            this.pnlProjectTop.Controls.Add(this.chkShowCurrentSiteOnly);
            this.pnlProjectTop.Controls.Add(this.chkShowRecentOnly);
            this.pnlProjectTop.Controls.Add(this.chkShowArchived);
            this.pnlProjectTop.Controls.Add(this.lblSelectProject);
            this.pnlProjectTop.Controls.Add(this.pnlSearch);
            this.pnlProjectTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProjectTop.Location = new System.Drawing.Point(0, 0);
            this.pnlProjectTop.Name = "pnlProjectTop";
            this.pnlProjectTop.Size = new System.Drawing.Size(784, 59);
            this.pnlProjectTop.TabIndex = 0;
            // 
            // chkShowCurrentSiteOnly
            // 
            this.chkShowCurrentSiteOnly.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowCurrentSiteOnly.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Location16;
            this.chkShowCurrentSiteOnly.Location = new System.Drawing.Point(58, 33);
            this.chkShowCurrentSiteOnly.Margin = new System.Windows.Forms.Padding(0);
            this.chkShowCurrentSiteOnly.Name = "chkShowCurrentSiteOnly";
            this.chkShowCurrentSiteOnly.Size = new System.Drawing.Size(23, 23);
            this.chkShowCurrentSiteOnly.TabIndex = 3;
            this.toolTip.SetToolTip(this.chkShowCurrentSiteOnly, "Show current site’s projects only");
            this.chkShowCurrentSiteOnly.CheckedChanged += new System.EventHandler(this.ApplyIsCurrentSiteFilter);
            // 
            // chkShowRecentOnly
            // 
            this.chkShowRecentOnly.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowRecentOnly.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Clock16;
            this.chkShowRecentOnly.Location = new System.Drawing.Point(35, 33);
            this.chkShowRecentOnly.Margin = new System.Windows.Forms.Padding(0);
            this.chkShowRecentOnly.Name = "chkShowRecentOnly";
            this.chkShowRecentOnly.Size = new System.Drawing.Size(23, 23);
            this.chkShowRecentOnly.TabIndex = 2;
            this.toolTip.SetToolTip(this.chkShowRecentOnly, "Show recent projects only");
            this.chkShowRecentOnly.CheckedChanged += new System.EventHandler(this.ApplyIsRecentFilter);
            // 
            // chkShowArchived
            // 
            this.chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowArchived.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Archive16;
            this.chkShowArchived.Location = new System.Drawing.Point(12, 33);
            this.chkShowArchived.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
            this.chkShowArchived.TabIndex = 1;
            this.toolTip.SetToolTip(this.chkShowArchived, "Show archived projects");
            this.chkShowArchived.CheckedChanged += new System.EventHandler(this.ApplyIsArchivedFilter);
            // 
            // lblSelectProject
            // 
            this.lblSelectProject.AutoSize = true;
            this.lblSelectProject.Location = new System.Drawing.Point(8, 9);
            this.lblSelectProject.Name = "lblSelectProject";
            this.lblSelectProject.Size = new System.Drawing.Size(103, 21);
            this.lblSelectProject.TabIndex = 0;
            this.lblSelectProject.Text = "Select project";
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.searchBox);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSearch.Location = new System.Drawing.Point(542, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(242, 59);
            this.pnlSearch.TabIndex = 1;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Location = new System.Drawing.Point(0, 33);
            this.searchBox.MinimumSize = new System.Drawing.Size(230, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 0;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 59);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.pnlProjectGrid);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.pnlJobGrid);
            this.splitContainer.Panel2.Controls.Add(this.pnlJobTop);
            this.splitContainer.Size = new System.Drawing.Size(784, 467);
            this.splitContainer.SplitterDistance = 277;
            this.splitContainer.TabIndex = 0;
            // 
            // gridProjects
            // 
            this.gridProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridProjects.Location = new System.Drawing.Point(12, 0);
            this.gridProjects.Name = "gridProjects";
            this.gridProjects.Size = new System.Drawing.Size(760, 277);
            this.gridProjects.SuppressEnterKey = true;
            this.gridProjects.TabIndex = 0;
            this.gridProjects.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridProjectsCellMouseDoubleClick);
            // 
            // pnlJobGrid
            // 
            this.pnlJobGrid.Controls.Add(this.gridJobs);
            this.pnlJobGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlJobGrid.Location = new System.Drawing.Point(0, 38);
            this.pnlJobGrid.Name = "pnlJobGrid";
            this.pnlJobGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
            this.pnlJobGrid.Size = new System.Drawing.Size(784, 148);
            this.pnlJobGrid.TabIndex = 2;
            // 
            // gridJobs
            // 
            this.gridJobs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridJobs.Location = new System.Drawing.Point(12, 0);
            this.gridJobs.Name = "gridJobs";
            this.gridJobs.Size = new System.Drawing.Size(760, 142);
            this.gridJobs.SuppressEnterKey = true;
            this.gridJobs.TabIndex = 1;
            this.gridJobs.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridJobsCellMouseDoubleClick);
            // 
            // pnlJobTop
            // 
            this.pnlJobTop.Controls.Add(this.lblJob);
            this.pnlJobTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlJobTop.Location = new System.Drawing.Point(0, 0);
            this.pnlJobTop.Name = "pnlJobTop";
            this.pnlJobTop.Size = new System.Drawing.Size(784, 38);
            this.pnlJobTop.TabIndex = 1;
            // 
            // lblJob
            // 
            this.lblJob.AutoSize = true;
            this.lblJob.Location = new System.Drawing.Point(8, 9);
            this.lblJob.Name = "lblJob";
            this.lblJob.Size = new System.Drawing.Size(77, 21);
            this.lblJob.TabIndex = 0;
            this.lblJob.Text = "Select job";
            // 
            // bindJobs
            // 
            this.bindJobs.DataSource = typeof(Dravidor.Cooperative.Business.JobInfo);
            // 
            // pnlProjectGrid
            // 
            this.pnlProjectGrid.Controls.Add(this.gridProjects);
            this.pnlProjectGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProjectGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlProjectGrid.Name = "pnlProjectGrid";
            this.pnlProjectGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.pnlProjectGrid.Size = new System.Drawing.Size(784, 277);
            this.pnlProjectGrid.TabIndex = 1;
            // 
            // FormProjectAndJobSelect
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FormProjectAndJobSelect";
            this.OKOnEnterKeyUp = true;
            this.Text = "Select Project and Job";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindProjects)).EndInit();
            this.pnlProjectTop.ResumeLayout(false);
            this.pnlProjectTop.PerformLayout();
            this.pnlSearch.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridProjects)).EndInit();
            this.pnlJobGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridJobs)).EndInit();
            this.pnlJobTop.ResumeLayout(false);
            this.pnlJobTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindJobs)).EndInit();
            this.pnlProjectGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

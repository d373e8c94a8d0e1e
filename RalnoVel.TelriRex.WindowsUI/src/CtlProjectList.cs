/*
 * Shows a read-only grid of one company's projects and lets the user open, create, edit, delete
 * and reload them through the toolbar, a context menu or a double click. BindUIAsync loads the
 * list and feeds it through a chain of three filter lists: archived, then recent, then current
 * site. The last of these goes through the grid's auto-filter columns into a BindingSource that
 * the search box also filters. Each checkbox toggles only its own stage of the chain, and the
 * handlers do nothing until the first BindUIAsync has built it. OnObjectSaved keeps rows in step
 * with projects saved elsewhere: it updates a matching row in place, or reloads the list when no
 * row matches.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Csla;
using Dravidor.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class CtlProjectList : Dravidor.Windows.Base.UserControlBaseOnObjectXyz
    {
        // This is a list-detail control.
        // This control provides a list of projects in "read only" mode.
        // To get project details we (use the form which hosts this control to) open the project in a project UI control.

        #region Business Objects

        public ProjectList ProjectList { get; private set; }

        #endregion

        #region Business Methods

        /// <summary>
        /// Each filter wraps the one above it, so a row reaches the grid only if it passes all
        /// three. All three are null until BindUIAsync runs and are rebuilt on every call.
        /// </summary>
        private FilterableBindingList<ProjectInfo> m_filterIsArchived = null;
        private FilterableBindingList<ProjectInfo> m_filterIsRecent = null;
        private FilterableBindingList<ProjectInfo> m_filterIsCurrentSite = null;
        /// <summary>
        /// Records whether the last load fetched archived projects. When it is false, ProjectList
        /// holds no archived rows, so showing them needs a reload rather than just removing a
        /// filter.
        /// </summary>
        private bool m_isArchivedLoaded = false;
        /// <summary>
        /// Guid.Empty when the parameterless BindUIAsync is used. OnObjectSaved compares saved
        /// projects against this value and ignores projects from other companies.
        /// </summary>
        private Guid m_companyId;

        #endregion

        #region Constructor

        /// <summary>
        /// Columns and the grid's DataSource are set up before SetGrid hands the grid to the base
        /// class.
        /// </summary>
        public CtlProjectList()
        {
            InitializeComponent();

            SetUpGridColumns();

            SetGrid(grid);
        }

        /// <summary>
        /// Lets a host turn on double-click opening when AddSelectedColumn is true. OnLoad already
        /// subscribes the same handler when it is false.
        /// </summary>
        public void SubscribeGridCellMouseDoubleClick()
        {
            grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
        }

        #endregion

        #region OnLoad

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Without selection checkboxes, the checkbox column added in SetUpGridColumns is
            // removed, and a double click opens the project's start page.
            if (!AddSelectedColumn)
            {
                // Start double click edit as a back up if we don't have selection checkboxes
                grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
                grid.RemoveSelectedColumn();
            }

            // We may have disabled some buttons and therefore have no controls on this context menu,
            // in which case a context menu shouldn't show.
            SetUpContextMenu();

            // If restoring a saved state changes Checked, the CheckedChanged handlers run. Before
            // the first bind they return at once because the filter fields are still null.
            SettingsCheckBox.TryLoadIsChecked(chkShowArchived);
            SettingsCheckBox.TryLoadIsChecked(chkShowRecentOnly);
            SettingsCheckBox.TryLoadIsChecked(chkShowCurrentSiteOnly);
        }

        #endregion

        #region Overrides

        public override string HelpKeyword => "project";

        #endregion

        #region Properties

        /// <summary>
        /// Read only in OnLoad, so it must be set before the control loads.
        /// </summary>
        [DefaultValue(false)]
        public bool AddSelectedColumn { get; set; }

        /// <summary>
        /// This and the other button visibility properties also decide which items SetUpContextMenu
        /// builds. That happens once in OnLoad, so later changes do not alter the menu.
        /// </summary>
        [DefaultValue(true)]
        public bool IsBtnStartPageVisible
        {
            get => btnStartPage.Visible;
            set => btnStartPage.Visible = value;
        }

        [DefaultValue(true)]
        public bool IsBtnNewVisible
        {
            get => btnNew.Visible;
            set => btnNew.Visible = value;
        }

        [DefaultValue(true)]
        public bool IsBtnEditVisible
        {
            get => btnEdit.Visible;
            set => btnEdit.Visible = value;
        }

        [DefaultValue(true)]
        public bool IsBtnDeleteVisible
        {
            get => btnDelete.Visible;
            set => btnDelete.Visible = value;
        }

        [DefaultValue(true)]
        public bool IsLblSpacerRefreshVisible
        {
            get => lblSpacerReloadList.Visible;
            set => lblSpacerReloadList.Visible = value;
        }

        [DefaultValue(true)]
        public bool IsBtnReloadListVisible
        {
            get => btnReloadList.Visible;
            set => btnReloadList.Visible = value;
        }

        [DefaultValue(true)]
        public bool IsLblSpacerShowArchivedVisible
        {
            get => lblSpacerShowArchived.Visible;
            set => lblSpacerShowArchived.Visible = value;
        }

        [DefaultValue(true)]
        public bool IsGridFooterVisible
        {
            get => gridFooter.Visible;
            set => gridFooter.Visible = value;
        }

        /// <summary>
        /// Null when the binding source has no current row.
        /// </summary>
        public ProjectInfo SelectedProject => bindList.Current as ProjectInfo;

        public async Task BindUIAsync()
        {
            await BindUIAsync(Guid.Empty);
        }

        /// <summary>
        /// The top panel is disabled while loading so that no filter or button acts on a half-built
        /// chain. Errors are shown in a message box and the panel is re-enabled either way.
        /// </summary>
        public async Task BindUIAsync(Guid companyId)
        {
            m_companyId = companyId;
            pnlTop.Enabled = false;
            grid.IsLoading = true;

            try
            {
                // Archived projects are fetched only when the checkbox is checked. For example,
                // with it unchecked, only non-archived projects come back and m_isArchivedLoaded
                // ends up false.
                ProjectList = await ProjectList.GetListAsync(chkShowArchived.Checked, m_companyId);
                // The footer total is the unfiltered count of fetched rows.
                gridFooter.Total = ProjectList.Count;

                m_filterIsArchived = new FilterableBindingList<ProjectInfo>(ProjectList);
                m_filterIsRecent = new FilterableBindingList<ProjectInfo>(m_filterIsArchived);
                m_filterIsCurrentSite = new FilterableBindingList<ProjectInfo>(m_filterIsRecent);

                var filterAuto = grid.BindAutoFilterColumns(
                    m_filterIsCurrentSite,
                    ProjectInfo.NumberProperty,
                    ProjectInfo.NameProperty,
                    ProjectInfo.InternalNameProperty,
                    ProjectInfo.SitesProperty
                    );

                bindList.BindUI(
                    filterAuto,
                    ProjectInfo.NumberProperty,
                    grid,
                    searchBox
                    );

                // Must be set before ApplyIsArchivedFilter runs. Otherwise a checked box would
                // look not-yet-loaded and start another reload.
                m_isArchivedLoaded = chkShowArchived.Checked;

                ApplyIsArchivedFilter();
                ApplyIsRecentFilter();
                ApplyIsCurrentSiteFilter();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            grid.IsLoading = false;
            pnlTop.Enabled = true;
        }

        private void ApplyIsArchivedFilter()
        {
            if (m_filterIsArchived == null)
                return;

            // When checked and already loaded, the filter is simply removed. When checked but not
            // loaded, the list is refetched with archived rows. That reload ends by calling this
            // method again, which then takes the RemoveFilter branch. When unchecked, archived
            // rows stay in memory but are filtered out, so unchecking needs no fetch.
            if (chkShowArchived.Checked)
            {
                if (!m_isArchivedLoaded)
                {
                    // The task is discarded; BindUIAsync shows its own errors.
                    _ = BindUIAsync(m_companyId);
                }
                else
                {
                    m_filterIsArchived.RemoveFilter();
                }
            }
            else
            {
                m_filterIsArchived.ApplyFilter(ProjectInfo.IsArchivedProperty.Name, false);
            }
        }

        private void ApplyIsArchivedFilter(object sender, EventArgs e)
        {
            ApplyIsArchivedFilter();
        }

        private void ApplyIsRecentFilter()
        {
            if (m_filterIsRecent == null)
                return;

            // Filters on the row's IsRecent flag; unchecking removes only this stage, so the
            // archived and site stages keep their effect.
            if (chkShowRecentOnly.Checked)
            {
                m_filterIsRecent.ApplyFilter(ProjectInfo.IsRecentProperty.Name, true);
            }
            else
            {
                m_filterIsRecent.RemoveFilter();
            }
        }

        private void ApplyIsRecentFilter(object sender, EventArgs e)
        {
            ApplyIsRecentFilter();
        }

        private void ApplyIsCurrentSiteFilter()
        {
            if (m_filterIsCurrentSite == null)
                return;

            // Filters on the row's IsCurrentSite flag; as the last stage, it sees only rows that
            // passed both earlier filters.
            if (chkShowCurrentSiteOnly.Checked)
            {
                m_filterIsCurrentSite.ApplyFilter(ProjectInfo.IsCurrentSiteProperty.Name, true);
            }
            else
            {
                m_filterIsCurrentSite.RemoveFilter();
            }
        }

        private void ApplyIsCurrentSiteFilter(object sender, EventArgs e)
        {
            ApplyIsCurrentSiteFilter();
        }

        // ToolStrip events

        private void ShowProjectStartPage(object sender, EventArgs e)
        {
            // The only handler here that checks that the main form exists before using it.
            if (FormMain.InstanceExists)
                FormMain.Instance.ShowProjectStartPage(SelectedProject);
        }

        private void New(object sender, EventArgs e)
        {
            FormMain.Instance.NewProject();
        }

        private void Edit(object sender, EventArgs e)
        {
            Edit();
        }

        private void Edit()
        {
            var pi = SelectedProject;

            if (pi == null)
                return;

            FormMain.Instance.EditProject(pi.Id);
        }

        /// <summary>
        /// Deletes every selected project in turn. After each one, it raises the deleted-object
        /// event and closes any window open for that id. An exception stops the remaining
        /// deletions. The list is still reloaded afterwards, so the grid shows what actually
        /// remains.
        /// </summary>
        private async void Delete(object sender, EventArgs e)
        {
            var items = grid.GetSelectedDataBoundItems<ProjectInfo>(true);

            if (!UIHelper.ShowConfirmDeleteMessageBox(items))
                return;

            try
            {
                foreach (var item in items)
                {
                    await Project.DeleteProjectAsync(item.Id);
                    ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(Project), item.Id);
                    FormMain.Close(item.Id);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            await BindUIAsync(m_companyId);
        }

        private async void ReloadList(object sender, EventArgs e)
        {
            await ReloadListAsync();
        }

        /// <summary>
        /// The search text is cleared only after the rebind completes.
        /// </summary>
        public async Task ReloadListAsync()
        {
            await BindUIAsync(m_companyId);
            searchBox.Text = string.Empty;
        }

        #endregion

        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignores other mouse buttons and clicks on header rows.
            if (e.IsMouseButtonLeftAndRowIndexData())
                FormMain.Instance.ShowProjectStartPage(SelectedProject);
        }

        #region Obj Events

        /// <summary>
        /// Projects from other companies are ignored. A matching row is updated in place, and
        /// ResetBindings(false) refreshes values without reloading column metadata. A saved project
        /// with no row, such as a new one, triggers a full reload.
        /// </summary>
        public override void OnObjectSaved(object obj)
        {
            if (obj is Project project)
            {
                if (project.CompanyId != m_companyId)
                    return;

                var pi = ProjectList.GetItem(project.Id);

                if (pi != null)
                {
                    pi.OnObjectSaved(project);

                    bindList.ResetBindings(false);
                }
                else
                {
                    _ = BindUIAsync(m_companyId);
                }
            }
        }

        #endregion

        #region Grid

        /// <summary>
        /// Columns appear left to right as number, name, internal name and sites. The blank fill
        /// column takes up any leftover width.
        /// </summary>
        private void SetUpGridColumns()
        {
            grid.BeginInit();

            colSelected = grid.AddSelectedColumn(ProjectInfo.SelectedProperty);
            colNumber = grid.AddAutoFilterSortValueItemColumn(ProjectInfo.NumberProperty, true);
            colName = grid.AddAutoFilterStringColumn(ProjectInfo.NameProperty, true, true);
            colInternalName = grid.AddAutoFilterStringColumn(ProjectInfo.InternalNameProperty, true, true);
            colSites = grid.AddAutoFilterTagsValueItemColumn(ProjectInfo.SitesProperty, true);

            grid.AddBlankFillColumn();

            // You need these two lines (and no datasource set in the grid designer) to allow the grid to render
            // AND avoid design time errors reported by Csla
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindList;

            grid.EndInit();
        }

        #endregion

        #region Context Menu

        /// <summary>
        /// A separator is added only when items already precede it, so the menu never starts with
        /// one. For example, with the start page button hidden, New becomes the first item and has
        /// no separator above it.
        /// </summary>
        private void SetUpContextMenu()
        {
            var contextMenu = new ContextMenuStrip();
            var menuItems = contextMenu.Items;

            if (IsBtnStartPageVisible)
                menuItems.Add(btnStartPage, toolTip, ShowProjectStartPage);

            if (IsBtnNewVisible)
            {
                if (menuItems.Count > 0) menuItems.Add("-");
                menuItems.Add(btnNew, toolTip, New);
            }

            if (IsBtnEditVisible)
                menuItems.Add(btnEdit, toolTip, Edit);

            if (IsBtnDeleteVisible)
                menuItems.Add(btnDelete, toolTip, Delete);

            if (IsBtnReloadListVisible)
            {
                if (menuItems.Count > 0) menuItems.Add("-");
                menuItems.Add(btnReloadList, toolTip, ReloadList);
            }

            grid.ContextMenuStrip = contextMenu;
        }

        #endregion

        #region Win Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.chkShowCurrentSiteOnly = new System.Windows.Forms.ChkLightweight();
            this.chkShowRecentOnly = new System.Windows.Forms.ChkLightweight();
            this.chkShowArchived = new System.Windows.Forms.ChkLightweight();
            this.lblSpacerShowArchived = new System.Windows.Forms.LblLabel();
            this.btnReloadList = new System.Windows.Forms.BtnLightweight();
            this.lblSpacerReloadList = new System.Windows.Forms.LblLabel();
            this.btnDelete = new System.Windows.Forms.BtnLightweight();
            this.btnEdit = new System.Windows.Forms.BtnLightweight();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.btnNew = new System.Windows.Forms.BtnLightweight();
            this.btnStartPage = new System.Windows.Forms.BtnLightweight();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.GridSelectable();
            this.gridFooter = new Dravidor.Windows.GridFooter();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlTop.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.chkShowCurrentSiteOnly);
            this.pnlTop.Controls.Add(this.chkShowRecentOnly);
            this.pnlTop.Controls.Add(this.chkShowArchived);
            this.pnlTop.Controls.Add(this.lblSpacerShowArchived);
            this.pnlTop.Controls.Add(this.btnReloadList);
            this.pnlTop.Controls.Add(this.lblSpacerReloadList);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Controls.Add(this.btnEdit);
            this.pnlTop.Controls.Add(this.searchBox);
            this.pnlTop.Controls.Add(this.btnNew);
            this.pnlTop.Controls.Add(this.btnStartPage);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.pnlTop.Size = new System.Drawing.Size(480, 23);
            this.pnlTop.TabIndex = 0;
            // 
            // chkShowCurrentSiteOnly
            // 
            this.chkShowCurrentSiteOnly.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowCurrentSiteOnly.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowCurrentSiteOnly.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Location16;
            this.chkShowCurrentSiteOnly.Location = new System.Drawing.Point(179, 0);
            this.chkShowCurrentSiteOnly.Margin = new System.Windows.Forms.Padding(0);
            this.chkShowCurrentSiteOnly.Name = "chkShowCurrentSiteOnly";
            this.chkShowCurrentSiteOnly.Size = new System.Drawing.Size(23, 23);
            this.chkShowCurrentSiteOnly.TabIndex = 9;
            this.toolTip.SetToolTip(this.chkShowCurrentSiteOnly, "Show current site’s projects only");
            this.chkShowCurrentSiteOnly.CheckedChanged += new System.EventHandler(this.ApplyIsCurrentSiteFilter);
            // 
            // chkShowRecentOnly
            // 
            this.chkShowRecentOnly.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowRecentOnly.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowRecentOnly.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Clock16;
            this.chkShowRecentOnly.Location = new System.Drawing.Point(156, 0);
            this.chkShowRecentOnly.Margin = new System.Windows.Forms.Padding(0);
            this.chkShowRecentOnly.Name = "chkShowRecentOnly";
            this.chkShowRecentOnly.Size = new System.Drawing.Size(23, 23);
            this.chkShowRecentOnly.TabIndex = 8;
            this.toolTip.SetToolTip(this.chkShowRecentOnly, "Show recent projects only");
            this.chkShowRecentOnly.CheckedChanged += new System.EventHandler(this.ApplyIsRecentFilter);
            // 
            // chkShowArchived
            // 
            this.chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowArchived.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowArchived.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Archive16;
            this.chkShowArchived.Location = new System.Drawing.Point(133, 0);
            this.chkShowArchived.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
            this.chkShowArchived.TabIndex = 7;
            this.toolTip.SetToolTip(this.chkShowArchived, "Show archived projects");
            this.chkShowArchived.CheckedChanged += new System.EventHandler(this.ApplyIsArchivedFilter);
            // 
            // lblSpacerShowArchived
            // 
            this.lblSpacerShowArchived.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacerShowArchived.Location = new System.Drawing.Point(127, 0);
            this.lblSpacerShowArchived.Name = "lblSpacerShowArchived";
            this.lblSpacerShowArchived.Size = new System.Drawing.Size(6, 23);
            this.lblSpacerShowArchived.TabIndex = 6;
            // 
            // btnReloadList
            // 
            this.btnReloadList.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnReloadList.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
            this.btnReloadList.IsLightweight = true;
            this.btnReloadList.Location = new System.Drawing.Point(104, 0);
            this.btnReloadList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnReloadList.Name = "btnReloadList";
            this.btnReloadList.Size = new System.Drawing.Size(23, 23);
            this.btnReloadList.TabIndex = 5;
            this.toolTip.SetToolTip(this.btnReloadList, "Reload from database");
            this.btnReloadList.UseVisualStyleBackColor = false;
            this.btnReloadList.Click += new System.EventHandler(this.ReloadList);
            // 
            // lblSpacerReloadList
            // 
            this.lblSpacerReloadList.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacerReloadList.Location = new System.Drawing.Point(98, 0);
            this.lblSpacerReloadList.Name = "lblSpacerReloadList";
            this.lblSpacerReloadList.Size = new System.Drawing.Size(6, 23);
            this.lblSpacerReloadList.TabIndex = 4;
            // 
            // btnDelete
            // 
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDelete.IsLightweight = true;
            this.btnDelete.Location = new System.Drawing.Point(75, 0);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 23);
            this.btnDelete.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnDelete, "Delete");
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.Delete);
            // 
            // btnEdit
            // 
            this.btnEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnEdit.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
            this.btnEdit.IsLightweight = true;
            this.btnEdit.Location = new System.Drawing.Point(52, 0);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(23, 23);
            this.btnEdit.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnEdit, "Edit");
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.Edit);
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(244, 0);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 10;
            // 
            // btnNew
            // 
            this.btnNew.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
            this.btnNew.IsLightweight = true;
            this.btnNew.Location = new System.Drawing.Point(29, 0);
            this.btnNew.Margin = new System.Windows.Forms.Padding(0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 23);
            this.btnNew.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnNew, "New");
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.New);
            // 
            // btnStartPage
            // 
            this.btnStartPage.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnStartPage.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Hub16;
            this.btnStartPage.IsLightweight = true;
            this.btnStartPage.Location = new System.Drawing.Point(6, 0);
            this.btnStartPage.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnStartPage.Name = "btnStartPage";
            this.btnStartPage.Size = new System.Drawing.Size(23, 23);
            this.btnStartPage.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnStartPage, "Project start page");
            this.btnStartPage.UseVisualStyleBackColor = false;
            this.btnStartPage.Click += new System.EventHandler(this.ShowProjectStartPage);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 23);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(6, 3, 6, 0);
            this.pnlGrid.Size = new System.Drawing.Size(480, 274);
            this.pnlGrid.TabIndex = 1;
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(6, 3);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(468, 271);
            this.grid.TabIndex = 1;
            // 
            // gridFooter
            // 
            this.gridFooter.BindingSource = this.bindList;
            this.gridFooter.DataGridView = this.grid;
            this.gridFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridFooter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridFooter.Location = new System.Drawing.Point(0, 297);
            this.gridFooter.Name = "gridFooter";
            this.gridFooter.Size = new System.Drawing.Size(480, 23);
            this.gridFooter.TabIndex = 100;
            this.gridFooter.Total = 0;
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(global::RalnoVel.TelriRex.Business.ContactList);
            // 
            // CtlProjectList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.gridFooter);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlProjectList";
            this.Size = new System.Drawing.Size(480, 320);
            this.pnlTop.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private ToolTip toolTip;
        public BindingSource bindList;
        private Panel pnlGrid;
        private ChkLightweight chkShowArchived;
        private GridFooter gridFooter;
        public GridSelectable grid;
        private DataGridViewCheckBoxColumn colSelected;
        private LblLabel lblSpacerShowArchived;
        private DataGridViewAutoFilterSortValueItemColumn colNumber;
        private DataGridViewAutoFilterStringColumn colName;
        private DataGridViewAutoFilterStringColumn colInternalName;
        private DataGridViewAutoFilterTagsValueItemColumn colSites;
        private Panel pnlTop;
        private BtnLightweight btnDelete;
        private BtnLightweight btnEdit;
        private BtnLightweight btnReloadList;
        private SearchBox searchBox;
        private BtnLightweight btnStartPage;
        private BtnLightweight btnNew;
        private LblLabel lblSpacerReloadList;
        private ChkLightweight chkShowRecentOnly;
        private ChkLightweight chkShowCurrentSiteOnly;
    }
}

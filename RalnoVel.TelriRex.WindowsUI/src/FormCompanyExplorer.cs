/*
 * Shows companies in a dockable explorer window, with a category tree beside a filtered grid, a
 * search box and a footer total. Once the form is shown, BindUIAsync fetches the list and builds a
 * chain of filters over it, and the toolbar and context menu act on the current or selected rows.
 * m_filterIsArchived and m_isArchivedLoaded are shared between binding and the archived check box.
 * Unchecking the box only hides archived rows, but checking it forces a fresh fetch if they were
 * never loaded. Deletes, reloads and company saves all rebind the window, except a save that keeps
 * the company's category, which updates the row in place.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla.Core;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Explorer window that lists companies in a grid beside a category tree. It can hide archived
    /// companies, and it rebinds when a company is saved or deleted.
    /// </summary>
    public class FormCompanyExplorer : FormDockBaseOnObjectXyz
    {
        #region Properties

        /// <summary>
        /// Replaced on every bind with a newly fetched list. It stays null until the first fetch
        /// completes, which OnObjectSaved checks before searching it.
        /// </summary>
        public CompanyList CompanyList { get; private set; }

        #endregion

        #region Fields

        private DataGridViewAutoFilterCategorySortColumn colCategorySort;
        private DataGridViewAutoFilterStringColumn colName;
        private DataGridViewAutoFilterStringColumn colABN;
        private DataGridViewAutoFilterLinkColumn colWebsite;
        private DataGridViewAutoFilterLinkColumn colEmailAddress;
        private DataGridViewAutoFilterStringColumn colPhoneNumber;
        private DataGridViewAutoFilterLinkColumn colFolderPath;
        private DataGridViewAutoFilterTagsValueItemColumn colTags;
        private DataGridViewAutoFilterStringColumn colNotes;
        private System.Windows.Forms.BindingSource bindList;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// First filter stage, wrapping CompanyList. It is null until the first bind, and
        /// ApplyIsArchivedFilterAsync returns early while it is.
        /// </summary>
        private Dravidor.Business.FilterableBindingList<CompanyInfo> m_filterIsArchived = null;
        /// <summary>
        /// Filter stage returned by the category tree, built over m_filterIsArchived and fed into
        /// the grid's column filters.
        /// </summary>
        private Dravidor.Business.FilterableBindingList<CompanyInfo> m_filterTree = null;
        private ExplorerLayoutHelper m_explorerLayoutHelper = null;
        /// <summary>
        /// True when the current CompanyList was fetched with archived companies included. It is
        /// synced only in BindUIAsync, just before the archived filter is applied.
        /// </summary>
        private bool m_isArchivedLoaded = false;

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first, because the layout helper, the column setup and the
        /// context menu all use the controls it creates.
        /// </summary>
        public FormCompanyExplorer()
        {
            InitializeComponent();

            m_explorerLayoutHelper = new ExplorerLayoutHelper(this, pnlTop, pnlButtonsLeft, pnlMainSplit, grid, searchBox, pnlButtonsRight, null, gridFooter);
            SetUpGridColumns();
            SetUpContextMenu();
            SetGrid(grid);
            // Header row height is matched to the data row height.
            grid.ColumnHeadersHeight = grid.RowTemplate.Height;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Restoring chkShowArchived here fixes whether the first fetch in OnShown includes
        /// archived companies.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // load check box settings
            SettingsCheckBox.TryLoadIsChecked(chkShowArchived);
            // Restoring chkShowTree raises CheckedChanged, which collapses or shows the tree
            // panel.
            SettingsCheckBox.TryLoadIsChecked(chkShowTree);
        }


        /// <summary>
        /// Binding is started only once the window is visible. The list then loads asynchronously
        /// while the form is already on screen.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            BindUIAsync();
        }

        protected override void SetIcon() => SetIcon(Properties.Resources.Company16);

        public override string HelpKeyword => "company";

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds everything from scratch on each call: a new fetch, new filter stages and a new
        /// tree. Called on first show, reload, delete, a company save and checking the archived
        /// box. BeforeLoading and AfterLoading bracket the whole operation.
        /// </summary>
        async Task BindUIAsync()
        {
            this.BeforeLoading(true);

            try
            {
                ctlCategoryTree.BeforeBindUI(bindList, grid);

                // Archived companies are fetched only while the box is checked; m_isArchivedLoaded
                // records which kind of list is held.
                CompanyList = await CompanyList.GetListAsync(chkShowArchived.Checked);
                m_filterIsArchived = new Dravidor.Business.FilterableBindingList<CompanyInfo>(CompanyList);
                // The tree is built from the archived-filtered list, so it sees the same companies
                // the archived filter leaves.
                m_filterTree = ctlCategoryTree.LoadTree<CompanyInfo>(bindList, m_filterIsArchived);

                // Filters are chained in this order: archived filter, then the tree's category
                // filter, then the grid's column filters, then the search box through bindList.
                // Each stage wraps the one before it.
                var filterAuto = grid.BindAutoFilterColumns(m_filterTree,
                    CompanyInfo.CategorySortProperty,
                    CompanyInfo.NameProperty,
                    CompanyInfo.ABNDisplayProperty,
                    CompanyInfo.WebsiteProperty,
                    CompanyInfo.EmailAddressProperty,
                    CompanyInfo.PhoneNumberProperty,
                    CompanyInfo.FolderPathProperty,
                    CompanyInfo.TagsProperty,
                    CompanyInfo.NotesProperty);

                // bindList's data source is the last filter stage. Search runs on the Name
                // property and drives both the grid and the search box.
                bindList.BindUI(filterAuto,
                    CompanyInfo.NameProperty,
                    grid, searchBox);

                // Must be set before the call below. Otherwise a checked "show archived" box with
                // a stale false flag would make ApplyIsArchivedFilterAsync call BindUIAsync again.
                m_isArchivedLoaded = chkShowArchived.Checked;

                // The tree was already built from m_filterIsArchived above, so it is not rebuilt
                // here. With the flag just synced, this call only adds or removes the archived
                // filter and never reloads.
                await ApplyIsArchivedFilterAsync(false);
                // The footer total counts companies left after the archived filter, before the
                // tree, column and search filters.
                gridFooter.Total = m_filterIsArchived.Count;
                grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();

                ctlCategoryTree.AfterBindUI(bindList, grid);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            // Runs after a caught error too, so the loading state is always ended.
            this.AfterLoading(true);
        }

        /// <summary>
        /// loadTree is false only from BindUIAsync, where the tree was just built. The check box
        /// handler and OnObjectSaved use the default true, so the tree and footer total follow the
        /// changed filter.
        /// </summary>
        async Task ApplyIsArchivedFilterAsync(bool loadTree = true)
        {
            // CheckedChanged can fire from TryLoadIsChecked in OnLoad, before the first bind in
            // OnShown. Nothing is filtered until the list exists.
            if (m_filterIsArchived == null) return;

            // Example: the list was fetched unchecked (flag false), then the user checks the box.
            // This calls BindUIAsync, which refetches with archived companies, sets the flag true
            // and calls back here with loadTree false, so only RemoveFilter runs. Unchecking later
            // keeps the fetched rows and simply filters the archived ones out.
            if (chkShowArchived.Checked)
            {
                // The list was fetched without archived companies, so they can only appear after a
                // fresh fetch from the database. Removing the filter alone would show nothing new.
                if (!m_isArchivedLoaded)
                    await BindUIAsync(); // not loaded, RELOAD
                else
                {
                    m_filterIsArchived.RemoveFilter();
                    if (loadTree) LoadTree();
                }
            }
            else
            {
                // Keeps only companies whose IsArchived property equals false.
                m_filterIsArchived.ApplyFilter(CompanyInfo.IsArchivedProperty.Name, false);
                if (loadTree) LoadTree();
            }
        }

        /// <summary>
        /// CheckedChanged handler for chkShowArchived. It starts the async work without waiting for
        /// it.
        /// </summary>
        private void ApplyIsArchivedFilter(object sender, EventArgs e) => ApplyIsArchivedFilterAsync();

        /// <summary>
        /// Refreshes the footer total and the tree after the archived filter changes, both from the
        /// archived-filtered list.
        /// </summary>
        void LoadTree()
        {
            gridFooter.Total = m_filterIsArchived.Count;
            ctlCategoryTree.LoadTree(m_filterIsArchived);
        }

        /// <summary>
        /// Null when bindList has no current item, for example when every row is filtered out.
        /// </summary>
        CompanyInfo CurrentCompany => bindList.Current as CompanyInfo;

        private void ShowCompanyStartPage(object sender, EventArgs e) => FormMain.Instance.ShowCompanyStartPage(CurrentCompany);

        private void New(object sender, EventArgs e) => FormMain.Instance.NewCompany();

        private void Edit(object sender, EventArgs e) => Edit();

        /// <summary>
        /// Does nothing without a current company. Only the Id is passed on, so the editor gets the
        /// company from its Id rather than from this list's row.
        /// </summary>
        private void Edit()
        {
            var item = CurrentCompany;
            if (item == null) return;

            FormMain.Instance.EditCompany(item.Id);
        }

        private async void Delete(object sender, EventArgs e)
        {
            // Selection is captured before deleting, because rebinding afterwards replaces the
            // rows. If one delete fails, the remaining items are skipped, but the list is still
            // reloaded.
            var items = grid.GetSelectedDataBoundItems<CompanyInfo>(true);
            // Cancelling the confirmation returns before any delete and without a reload.
            if (!UIHelper.ShowConfirmDeleteMessageBox(items)) return;

            try
            {
                foreach (var item in items)
                {
                    // Each item is deleted by Id. OnObjectDeleted then announces the deletion with
                    // the Company type and Id.
                    Company.DeleteCompany(item.Id);
                    ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(Company), item.Id);
                    // Closes any open windows for the deleted company.
                    FormMain.Close(item.Id);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            await BindUIAsync();
        }

        async void ReloadList(object sender, EventArgs e) => await ReloadListAsync();

        /// <summary>
        /// Public entry point to reload from the database. The toolbar and the context menu reach
        /// it through ReloadList.
        /// </summary>
        public async Task ReloadListAsync()
        {
            await BindUIAsync();
            // Cleared after rebinding so the fresh list is not left filtered by an old search.
            searchBox.Text = string.Empty;
        }

        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.IsMouseButtonLeftAndRowIndexData()) FormMain.Instance.ShowCompanyStartPage(CurrentCompany);
        }

        private void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row.
            if (e.RowIndex < 0) return;

            // Only the website, email and folder link columns react to a click. Each takes the
            // cell's text and hands it to the matching ProcessHelper call.
            if (e.ColumnIndex == colWebsite.Index)
            {
                string url = grid[e.ColumnIndex, e.RowIndex].Value.ToString();
                ProcessHelper.TryOpenWebsite(url);
            }
            else if (e.ColumnIndex == colEmailAddress.Index)
            {
                string email = grid[e.ColumnIndex, e.RowIndex].Value.ToString();
                ProcessHelper.TryMailTo(email);
            }
            else if (e.ColumnIndex == colFolderPath.Index)
            {
                string path = grid[e.ColumnIndex, e.RowIndex].Value.ToString();
                ProcessHelper.TryOpenFileLocation(path);
            }
        }

        private void OnShowTreeCheckedChanged(object sender, EventArgs e)
        {
            splitTree.Panel1Collapsed = !chkShowTree.Checked;
        }

        public override async void OnObjectSaved(object obj)
        {
            // Saves of anything other than a Company are ignored.
            if (!(obj is Company savedObj)) return;

            // Before the first bind there is no list to update, so control falls through to a full
            // bind.
            if (this.CompanyList != null)
            {
                // Null when the saved company is not in the loaded list, for example a new
                // company. That case falls through to a full rebind.
                var info = System.Linq.Enumerable.FirstOrDefault(m_filterIsArchived, i => i.Id == savedObj.Id);

                if (info != null)
                {
                    // category changed just rebind the UI
                    bool bindUI = savedObj.Category != info.Category;
                    // The category comparison above reads info before this call receives the saved
                    // object.
                    info.OnObjectSaved(savedObj);

                    if (bindUI) BindUIAsync();
                    else
                    {
                        // Re-applied so that a company whose archived flag changed is shown or
                        // hidden. This also refreshes the tree and the total.
                        await ApplyIsArchivedFilterAsync();

                        // reset the binding list so that grid updated totals too
                        bindList.ResetBindings(false);
                    }
                    return;
                }
            }

            // category changed or this company type is added for first time just rebind it all
            BindUIAsync();
        }

        /// <summary>
        /// Columns are added in display order. Their fields are kept so that OnGridCellContentClick
        /// can compare column indexes.
        /// </summary>
        void SetUpGridColumns()
        {
            grid.BeginInit();

            colCategorySort = grid.AddAutoFilterCategorySortColumn(CompanyInfo.CategorySortProperty, true);
            colName = grid.AddAutoFilterStringColumn(CompanyInfo.NameProperty, true, true);
            colABN = grid.AddAutoFilterStringColumn(CompanyInfo.ABNDisplayProperty, true, true);
            colWebsite = grid.AddAutoFilterLinkColumn(CompanyInfo.WebsiteProperty);
            colEmailAddress = grid.AddAutoFilterLinkColumn(CompanyInfo.EmailAddressProperty);
            colPhoneNumber = grid.AddAutoFilterStringColumn(CompanyInfo.PhoneNumberProperty, true, true);
            colFolderPath = grid.AddAutoFilterLinkColumn(CompanyInfo.FolderPathProperty);
            colTags = grid.AddAutoFilterTagsValueItemColumn(CompanyInfo.TagsProperty, true);
            colNotes = grid.AddAutoFilterStringColumn(CompanyInfo.NotesProperty, true, true);

            // Set before DataSource. Otherwise binding would generate a column for every property
            // alongside the ones added above.
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindList;

            grid.EndInit();
        }

        /// <summary>
        /// Saves the grid's settings through Grid.Manager; another class in this program calls it.
        /// </summary>
        internal void SaveGridSettings() => Grid.Manager.SaveSettings(grid);

        /// <summary>
        /// Mirrors the toolbar in the grid's right-click menu, reusing the same buttons, tooltip
        /// and handlers, with "-" entries as separators.
        /// </summary>
        private void SetUpContextMenu()
        {
            var mnu = new ContextMenuStrip();
            var mi = mnu.Items;
            mi.Add(btnStartPage, toolTip, ShowCompanyStartPage);
            mi.Add("-");
            mi.Add(btnNew, toolTip, New);
            mi.Add(btnEdit, toolTip, Edit);
            mi.Add(btnDelete, toolTip, Delete);
            mi.Add("-");
            mi.Add(btnReloadList, toolTip, ReloadList);
            grid.ContextMenuStrip = mnu;
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Its CheckedChanged is wired to ApplyIsArchivedFilter in InitializeComponent.
        /// </summary>
        private ChkLightweight chkShowArchived;
        private BtnLightweight btnStartPage;
        private BtnLightweight btnReloadList;
        private BtnLightweight btnEdit;
        private BtnLightweight btnDelete;
        private BtnLightweight btnNew;
        private SearchBox searchBox;
        private Panel pnlTop;
        private Panel pnlMainSplit;
        private Grid grid;
        /// <summary>
        /// Starts checked in the designer. The restored setting in OnLoad can then collapse the
        /// tree panel through OnShowTreeCheckedChanged.
        /// </summary>
        private ChkLightweight chkShowTree;
        private Panel pnlButtonsRight;
        private Panel pnlButtonsLeft;
        private SpltContainer splitTree;
        /// <summary>
        /// Public, unlike the other designer controls, so code outside this form can reach the
        /// tree.
        /// </summary>
        public CtlCategoryTree ctlCategoryTree;
        private GridFooter gridFooter;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.chkShowArchived = new System.Windows.Forms.ChkLightweight();
            this.btnStartPage = new System.Windows.Forms.BtnLightweight();
            this.btnReloadList = new System.Windows.Forms.BtnLightweight();
            this.btnEdit = new System.Windows.Forms.BtnLightweight();
            this.btnDelete = new System.Windows.Forms.BtnLightweight();
            this.btnNew = new System.Windows.Forms.BtnLightweight();
            this.chkShowTree = new System.Windows.Forms.ChkLightweight();
            this.pnlMainSplit = new System.Windows.Forms.Panel();
            this.splitTree = new System.Windows.Forms.SpltContainer();
            this.ctlCategoryTree = new Dravidor.Windows.Csla.CtlCategoryTree();
            this.grid = new Dravidor.Windows.Grid();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlButtonsRight = new System.Windows.Forms.Panel();
            this.pnlButtonsLeft = new System.Windows.Forms.Panel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.gridFooter = new Dravidor.Windows.GridFooter();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlMainSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitTree)).BeginInit();
            this.splitTree.Panel1.SuspendLayout();
            this.splitTree.Panel2.SuspendLayout();
            this.splitTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlButtonsRight.SuspendLayout();
            this.pnlButtonsLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.CompanyInfo);
            // 
            // chkShowArchived
            // 
            this.chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowArchived.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Archive16;
            this.chkShowArchived.Location = new System.Drawing.Point(127, 0);
            this.chkShowArchived.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
            this.chkShowArchived.TabIndex = 5;
            this.toolTip.SetToolTip(this.chkShowArchived, "Show archived companies");
            this.chkShowArchived.UseVisualStyleBackColor = false;
            this.chkShowArchived.CheckedChanged += new System.EventHandler(this.ApplyIsArchivedFilter);
            // 
            // btnStartPage
            // 
            this.btnStartPage.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Hub16;
            this.btnStartPage.IsLightweight = true;
            this.btnStartPage.Location = new System.Drawing.Point(0, 0);
            this.btnStartPage.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btnStartPage.Name = "btnStartPage";
            this.btnStartPage.Size = new System.Drawing.Size(23, 23);
            this.btnStartPage.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnStartPage, "Company start page");
            this.btnStartPage.UseVisualStyleBackColor = false;
            this.btnStartPage.Click += new System.EventHandler(this.ShowCompanyStartPage);
            // 
            // btnReloadList
            // 
            this.btnReloadList.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
            this.btnReloadList.IsLightweight = true;
            this.btnReloadList.Location = new System.Drawing.Point(98, 0);
            this.btnReloadList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnReloadList.Name = "btnReloadList";
            this.btnReloadList.Size = new System.Drawing.Size(23, 23);
            this.btnReloadList.TabIndex = 4;
            this.toolTip.SetToolTip(this.btnReloadList, "Reload from database");
            this.btnReloadList.UseVisualStyleBackColor = false;
            this.btnReloadList.Click += new System.EventHandler(this.ReloadList);
            // 
            // btnEdit
            // 
            this.btnEdit.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
            this.btnEdit.IsLightweight = true;
            this.btnEdit.Location = new System.Drawing.Point(46, 0);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(23, 23);
            this.btnEdit.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnEdit, "Edit company");
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.Edit);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDelete.IsLightweight = true;
            this.btnDelete.Location = new System.Drawing.Point(69, 0);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 23);
            this.btnDelete.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnDelete, "Delete company");
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.Delete);
            // 
            // btnNew
            // 
            this.btnNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
            this.btnNew.IsLightweight = true;
            this.btnNew.Location = new System.Drawing.Point(23, 0);
            this.btnNew.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 23);
            this.btnNew.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnNew, "New company");
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.New);
            // 
            // chkShowTree
            // 
            this.chkShowTree.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowTree.Checked = true;
            this.chkShowTree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowTree.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.TreeView16;
            this.chkShowTree.Location = new System.Drawing.Point(0, 0);
            this.chkShowTree.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowTree.Name = "chkShowTree";
            this.chkShowTree.Size = new System.Drawing.Size(23, 23);
            this.chkShowTree.TabIndex = 10;
            this.toolTip.SetToolTip(this.chkShowTree, "Show tree view");
            this.chkShowTree.UseVisualStyleBackColor = false;
            this.chkShowTree.CheckedChanged += new System.EventHandler(this.OnShowTreeCheckedChanged);
            // 
            // pnlMainSplit
            // 
            this.pnlMainSplit.Controls.Add(this.splitTree);
            this.pnlMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainSplit.Location = new System.Drawing.Point(0, 35);
            this.pnlMainSplit.Name = "pnlMainSplit";
            this.pnlMainSplit.Padding = new System.Windows.Forms.Padding(12, 3, 12, 0);
            this.pnlMainSplit.Size = new System.Drawing.Size(784, 503);
            this.pnlMainSplit.TabIndex = 1;
            // 
            // splitTree
            // 
            this.splitTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTree.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitTree.Location = new System.Drawing.Point(12, 3);
            this.splitTree.Name = "splitTree";
            // 
            // splitTree.Panel1
            // 
            this.splitTree.Panel1.Controls.Add(this.ctlCategoryTree);
            // 
            // splitTree.Panel2
            // 
            this.splitTree.Panel2.Controls.Add(this.grid);
            this.splitTree.Size = new System.Drawing.Size(760, 500);
            this.splitTree.SplitterDistance = 230;
            this.splitTree.TabIndex = 2;
            this.splitTree.UseSettingsSplitContainer = true;
            // 
            // ctlCategoryTree
            // 
            this.ctlCategoryTree.CtlBreadcrumb = null;
            this.ctlCategoryTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlCategoryTree.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ctlCategoryTree.Location = new System.Drawing.Point(0, 0);
            this.ctlCategoryTree.Name = "ctlCategoryTree";
            this.ctlCategoryTree.Size = new System.Drawing.Size(230, 500);
            this.ctlCategoryTree.TabIndex = 2;
            // 
            // grid
            // 
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(526, 500);
            this.grid.TabIndex = 0;
            this.grid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellContentClick);
            this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pnlButtonsRight);
            this.pnlTop.Controls.Add(this.pnlButtonsLeft);
            this.pnlTop.Controls.Add(this.searchBox);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(12, 12, 12, 0);
            this.pnlTop.Size = new System.Drawing.Size(784, 35);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlButtonsRight
            // 
            this.pnlButtonsRight.Controls.Add(this.chkShowTree);
            this.pnlButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButtonsRight.Location = new System.Drawing.Point(519, 12);
            this.pnlButtonsRight.Name = "pnlButtonsRight";
            this.pnlButtonsRight.Size = new System.Drawing.Size(23, 23);
            this.pnlButtonsRight.TabIndex = 1;
            // 
            // pnlButtonsLeft
            // 
            this.pnlButtonsLeft.Controls.Add(this.btnStartPage);
            this.pnlButtonsLeft.Controls.Add(this.btnReloadList);
            this.pnlButtonsLeft.Controls.Add(this.btnEdit);
            this.pnlButtonsLeft.Controls.Add(this.chkShowArchived);
            this.pnlButtonsLeft.Controls.Add(this.btnDelete);
            this.pnlButtonsLeft.Controls.Add(this.btnNew);
            this.pnlButtonsLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlButtonsLeft.Location = new System.Drawing.Point(12, 12);
            this.pnlButtonsLeft.Name = "pnlButtonsLeft";
            this.pnlButtonsLeft.Size = new System.Drawing.Size(150, 23);
            this.pnlButtonsLeft.TabIndex = 0;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.searchBox.Location = new System.Drawing.Point(542, 12);
            this.searchBox.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 10;
            // 
            // gridFooter
            // 
            this.gridFooter.BindingSource = this.bindList;
            this.gridFooter.DataGridView = this.grid;
            this.gridFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridFooter.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.gridFooter.Location = new System.Drawing.Point(0, 538);
            this.gridFooter.Name = "gridFooter";
            this.gridFooter.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.gridFooter.Size = new System.Drawing.Size(784, 23);
            this.gridFooter.TabIndex = 101;
            this.gridFooter.Total = 0;
            // 
            // FormCompanyExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.pnlMainSplit);
            this.Controls.Add(this.gridFooter);
            this.Controls.Add(this.pnlTop);
            this.DockHandler.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
            this.MinimumSize = new System.Drawing.Size(180, 180);
            this.Name = "FormCompanyExplorer";
            this.Text = "Company Explorer";
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlMainSplit.ResumeLayout(false);
            this.splitTree.Panel1.ResumeLayout(false);
            this.splitTree.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitTree)).EndInit();
            this.splitTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlButtonsRight.ResumeLayout(false);
            this.pnlButtonsLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

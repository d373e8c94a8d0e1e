/*
 * Shows a dialog that lists contacts in a grid, for picking one. The grid can be narrowed by an
 * archive toggle, a category tree, per-column auto-filters and a search box. Once the form is
 * shown, contacts are fetched asynchronously and wrapped in an archive filter. The category tree
 * layers its own filter on that list, and the grid's auto-filter columns wrap the tree's result.
 * That final list feeds bindList, which the grid displays and Selected reads. Ticking the archive
 * toggle triggers a full reload only when archived contacts were not fetched before; otherwise it
 * just adjusts the existing filter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormContactSelect : FormBaseDialog
    {
        DataGridViewAutoFilterCategorySortColumn colCategorySort;
        DataGridViewAutoFilterMultiValueSortItemColumn colSurnameSort;
        DataGridViewAutoFilterStringColumn colFirstName;
        DataGridViewAutoFilterLinkColumn colEmailAddress;
        DataGridViewAutoFilterStringColumn colPhoneNumber;
        DataGridViewAutoFilterStringColumn colPhoneNumber2;
        DataGridViewAutoFilterStringColumn colDepartment;
        DataGridViewAutoFilterStringColumn colJobTitle;
        DataGridViewLinkColumn colFolderPath;
        DataGridViewAutoFilterTagsValueItemColumn colTags;
        DataGridViewAutoFilterStringColumn colNotes;
        DataGridViewAutoFilterTagsValueItemColumn colCompanies;
        DataGridViewAutoFilterCheckBoxColumn colIsOperator;

        protected BindingSource bindList;

        Panel pnlTop;
        SearchBox searchBox;
        Panel pnlMainSplit;
        Grid grid;
        ChkLightweight chkShowArchived;
        SpltContainer splitTree;
        public CtlCategoryTree ctlCategoryTree;
        ChkLightweight chkShowTree;
        ToolTip toolTip;

        public ContactList ContactList { get; private set; }

        /// <summary>
        /// Passed to GetListAsync on every load. It stays Guid.Empty unless the company constructor
        /// sets it.
        /// </summary>
        Guid m_companyId = Guid.Empty;
        /// <summary>
        /// First stage of the filter chain. It is null until the first successful bind, and
        /// ApplyIsArchivedFilterAsync does nothing while it is null.
        /// </summary>
        FilterableBindingList<ContactInfo> m_filterIsArchived = null;
        FilterableBindingList<ContactInfo> m_filterTree = null;
        /// <summary>
        /// Records the show-archived state that the current list was fetched with. It decides
        /// whether ticking the toggle needs a refetch.
        /// </summary>
        Boolean m_isArchivedLoaded = false;

        IContainer components = null;

        #region Constructors

        public FormContactSelect()
        {
            InitializeComponent();

            SetUpGridColumns();

            // Called only after SetUpGridColumns has added the columns and set the data source.
            SetGrid(grid);

            // Fix Header Height
            grid.ColumnHeadersHeight = grid.RowTemplate.Height;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="companyId">Only load contacts for this company</param>
        public FormContactSelect(Guid companyId) : this()
        {
            m_companyId = companyId;
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Restores the saved toggle states before OnShown binds, so the first fetch uses the
            // saved archive setting. Any CheckedChanged raised here reaches
            // ApplyIsArchivedFilterAsync while m_filterIsArchived is still null, so it returns
            // without loading.
            SettingsCheckBox.TryLoadIsChecked(chkShowArchived);
            SettingsCheckBox.TryLoadIsChecked(chkShowTree);
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Binding starts only after the form is visible, so loading runs with the dialog
            // already on screen.
            await BindUIAsync();

            grid.Focus();
        }

        #region Code

        /// <summary>
        /// Returns the currently selected info object, if any.
        /// </summary>
        public ContactInfo Selected
        {
            get
            {
                // Null when nothing is current or the current item is not a ContactInfo.
                return bindList.Current as ContactInfo;
            }
        }

        /// <summary>
        /// Also re-entered from ApplyIsArchivedFilterAsync when archived contacts must be fetched.
        /// Each call replaces ContactList and the whole filter chain.
        /// </summary>
        private async Task BindUIAsync()
        {
            this.BeforeLoading();

            try
            {
                ctlCategoryTree.BeforeBindUI(bindList, grid);

                //Load the list
                ContactList = await ContactList.GetListAsync(chkShowArchived.Checked, m_companyId);

                // Wraps the unfiltered list, so archived rows can later be hidden or shown without
                // a refetch.
                m_filterIsArchived = new FilterableBindingList<ContactInfo>(ContactList);

                // The tree's returned list filters by the selected category on top of the
                // archive-filtered list.
                m_filterTree = ctlCategoryTree.LoadTree(bindList, m_filterIsArchived);

                var filterAuto = grid.BindAutoFilterColumns(m_filterTree,
                        SelectableCategoryReadOnlyBase<ContactInfo>.CategorySortProperty,
                        ContactInfoBase<ContactInfo>.SurnameSortProperty,
                        ContactInfoBase<ContactInfo>.FirstNameProperty,
                        ContactInfoBase<ContactInfo>.EmailAddressProperty,
                        ContactInfoBase<ContactInfo>.PhoneNumberProperty,
                        ContactInfoBase<ContactInfo>.PhoneNumber2Property,
                        ContactInfoBase<ContactInfo>.DepartmentProperty,
                        ContactInfoBase<ContactInfo>.JobTitleProperty,
                        ContactInfoBase<ContactInfo>.FolderPathProperty,
                        ContactInfoBase<ContactInfo>.TagsProperty,
                        ContactInfoBase<ContactInfo>.NotesProperty,
                        ContactInfoBase<ContactInfo>.CompaniesProperty,
                        ContactInfoBase<ContactInfo>.IsOperatorProperty);

                //Bind List Controls last
                bindList.BindUI(filterAuto,
                    SelectableCategoryReadOnlyBase<ContactInfo>.CategorySortProperty,
                    grid,
                    searchBox);

                // Set before the call below, so a checked toggle takes the RemoveFilter branch
                // rather than calling BindUIAsync again.
                m_isArchivedLoaded = chkShowArchived.Checked;

                //Set up filter after UI so that we don't reload async if checkbox unchecked by default
                await ApplyIsArchivedFilterAsync(false); //Do not load tree as we dont want to lose the filter

                grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();

                ctlCategoryTree.AfterBindUI(bindList, grid);
            }
            catch (Exception ex)
            {
                // On any failure the error is shown and the dialog closes, and AfterLoading is
                // skipped.
                FormMessage.ShowError(ex);
                this.Close();
                return;
            }

            this.AfterLoading();

        }

        #region Filter

        /// <summary>
        /// Example: the form loads unchecked, so m_isArchivedLoaded is false. Ticking the toggle
        /// then rebinds, fetching with the flag set. Unticking filters IsArchived to false and
        /// reloads the tree. Ticking again finds the list already loaded and only removes the
        /// filter.
        /// </summary>
        private async Task ApplyIsArchivedFilterAsync(Boolean loadTree = true)
        {
            if (m_filterIsArchived == null)
                return;

            if (chkShowArchived.Checked)
            {
                if (!m_isArchivedLoaded)
                    await BindUIAsync();
                else
                {
                    m_filterIsArchived.RemoveFilter();

                    if (loadTree)
                        LoadTree();
                }
            }
            else
            {
                m_filterIsArchived.ApplyFilter(ContactInfo.IsArchivedProperty.Name, false);

                if (loadTree)
                    LoadTree();
            }
        }

        private void ApplyIsArchivedFilter(object sender, EventArgs e)
        {
            // Discards the task so the event handler returns immediately.
            _ = ApplyIsArchivedFilterAsync();
        }

        private void LoadTree()
        {
            // Rebuilds the tree from the archive-filtered list.
            ctlCategoryTree.LoadTree(m_filterIsArchived);
        }

        #endregion

        #region Events

        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A row index of -1 is the column header. Only left-button double-clicks on data rows
            // confirm the dialog.
            if (e.RowIndex == -1 || e.Button != MouseButtons.Left)
                return;

            _ = OKAsync();
        }

        private void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // Link cells act on the clicked value: the email column starts a mail-to, and the
            // folder column opens a file location.
            if (e.ColumnIndex == colEmailAddress.Index)
            {
                var email = grid[e.ColumnIndex, e.RowIndex].Value.ToString();

                ProcessHelper.TryMailTo(email);
            }
            else if (e.ColumnIndex == colFolderPath.Index)
            {
                var value = grid[e.ColumnIndex, e.RowIndex].Value;

                // Folder path cells can be null or empty, so nothing is opened in either case.
                if (value == null)
                    return;

                var path = value.ToString();

                if (string.IsNullOrEmpty(path))
                    return;

                ProcessHelper.TryOpenFileLocation(path);
            }
        }

        private void OnShowTreeCheckedChanged(object sender, EventArgs e)
        {
            // Hides the tree's panel when the toggle is unchecked, leaving the grid to fill the
            // split container.
            splitTree.Panel1Collapsed = !chkShowTree.Checked;
        }

        #endregion

        #region Setup

        /// <summary>
        /// Adds and configures all the grid columns.
        /// </summary>
        private void SetUpGridColumns()
        {
            ((ISupportInitialize)grid).BeginInit();

            // Columns appear in the order they are added here.
            colCategorySort = grid.AddAutoFilterCategorySortColumn(SelectableCategoryReadOnlyBase<ContactInfo>.CategorySortProperty);
            colSurnameSort = grid.AddAutoFilterMultiValueSortItemColumn(ContactInfo.SurnameSortProperty);
            colFirstName = grid.AddAutoFilterStringColumn(ContactInfo.FirstNameProperty, true, true);
            colEmailAddress = grid.AddAutoFilterLinkColumn(ContactInfo.EmailAddressProperty);
            colPhoneNumber = grid.AddAutoFilterStringColumn(ContactInfo.PhoneNumberProperty, true, true);
            colPhoneNumber2 = grid.AddAutoFilterStringColumn(ContactInfo.PhoneNumber2Property, true, true);
            colDepartment = grid.AddAutoFilterStringColumn(ContactInfo.DepartmentProperty, true, true);
            colJobTitle = grid.AddAutoFilterStringColumn(ContactInfo.JobTitleProperty, true, true);
            colFolderPath = grid.AddAutoFilterLinkColumn(ContactInfo.FolderPathProperty);
            colTags = grid.AddAutoFilterTagsValueItemColumn(ContactInfo.TagsProperty);
            colNotes = grid.AddAutoFilterStringColumn(ContactInfo.NotesProperty, true, true);
            colCompanies = grid.AddAutoFilterTagsValueItemColumn(ContactInfo.CompaniesProperty);
            colIsOperator = grid.AddAutoFilterCheckBoxColumn(ContactInfo.IsOperatorProperty);

            // Added after the data columns so it takes up any leftover width.
            grid.AddBlankFillColumn();

            // Keeps the grid to the columns added above instead of generating one per ContactInfo
            // property.
            grid.AutoGenerateColumns = false;

            // The grid binds to bindList, whose data source BindUIAsync later sets to the
            // auto-filtered list.
            grid.DataSource = bindList;

            ((ISupportInitialize)grid).EndInit();
        }

        #endregion

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // Frees bindList and toolTip, which were created with the components container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. It places the archive toggle, tree toggle and search box in the top
        /// panel, and the tree and grid in the split container. It also wires the grid click
        /// handlers and both toggle handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.bindList = new BindingSource(this.components);
            this.pnlTop = new Panel();
            this.searchBox = new SearchBox();
            this.pnlMainSplit = new Panel();
            this.grid = new Grid();
            this.chkShowArchived = new ChkLightweight();
            this.splitTree = new SpltContainer();
            this.ctlCategoryTree = new CtlCategoryTree();
            this.chkShowTree = new ChkLightweight();
            this.toolTip = new ToolTip(this.components);
            this.pnlMain.SuspendLayout();
            ((ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlMainSplit.SuspendLayout();
            ((ISupportInitialize)(this.grid)).BeginInit();
            ((ISupportInitialize)(this.splitTree)).BeginInit();
            this.splitTree.Panel1.SuspendLayout();
            this.splitTree.Panel2.SuspendLayout();
            this.splitTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlMainSplit);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Size = new Size(964, 646);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new Point(0, 646);
            this.pnlBottomBaseDialog.Size = new Size(964, 35);
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.ContactInfo);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.chkShowTree);
            this.pnlTop.Controls.Add(this.searchBox);
            this.pnlTop.Controls.Add(this.chkShowArchived);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new Padding(12, 12, 12, 3);
            this.pnlTop.Size = new Size(964, 38);
            this.pnlTop.TabIndex = 1;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = Color.Transparent;
            this.searchBox.Dock = DockStyle.Right;
            this.searchBox.Font = new Font("Segoe UI", 9F);
            this.searchBox.Location = new Point(722, 12);
            this.searchBox.MinimumSize = new Size(230, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new Size(230, 23);
            this.searchBox.TabIndex = 100;
            // 
            // pnlMainSplit
            // 
            this.pnlMainSplit.Controls.Add(this.splitTree);
            this.pnlMainSplit.Dock = DockStyle.Fill;
            this.pnlMainSplit.Location = new Point(0, 38);
            this.pnlMainSplit.Name = "pnlMainSplit";
            this.pnlMainSplit.Padding = new Padding(12, 0, 12, 6);
            this.pnlMainSplit.Size = new Size(964, 608);
            this.pnlMainSplit.TabIndex = 2;
            // 
            // grid
            // 
            this.grid.Dock = DockStyle.Fill;
            this.grid.Location = new Point(0, 0);
            this.grid.Name = "grid";
            this.grid.Size = new Size(706, 602);
            this.grid.SuppressEnterKey = true;
            this.grid.TabIndex = 0;
            this.grid.CellContentClick += new DataGridViewCellEventHandler(this.OnGridCellContentClick);
            this.grid.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
            // 
            // chkShowArchived
            // 
            this.chkShowArchived.Appearance = Appearance.Button;
            this.chkShowArchived.Dock = DockStyle.Left;
            this.chkShowArchived.Image = Properties.Resources.Archive16;
            this.chkShowArchived.Location = new Point(12, 12);
            this.chkShowArchived.Margin = new Padding(3, 3, 0, 0);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new Size(23, 23);
            this.chkShowArchived.TabIndex = 0;
            this.toolTip.SetToolTip(this.chkShowArchived, "Show archived contacts");
            this.chkShowArchived.UseVisualStyleBackColor = false;
            this.chkShowArchived.CheckedChanged += new EventHandler(this.ApplyIsArchivedFilter);
            // 
            // splitTree
            // 
            this.splitTree.Dock = DockStyle.Fill;
            this.splitTree.FixedPanel = FixedPanel.Panel1;
            this.splitTree.Location = new Point(12, 0);
            this.splitTree.Name = "splitTree";
            // 
            // splitTree.Panel1
            // 
            this.splitTree.Panel1.Controls.Add(this.ctlCategoryTree);
            // 
            // splitTree.Panel2
            // 
            this.splitTree.Panel2.Controls.Add(this.grid);
            this.splitTree.Size = new Size(940, 602);
            this.splitTree.SplitterDistance = 230;
            this.splitTree.TabIndex = 0;
            // 
            // ctlCategoryTree
            // 
            this.ctlCategoryTree.CtlBreadcrumb = null;
            this.ctlCategoryTree.Dock = DockStyle.Fill;
            this.ctlCategoryTree.Font = new Font("Segoe UI", 9F);
            this.ctlCategoryTree.Location = new Point(0, 0);
            this.ctlCategoryTree.Name = "ctlCategoryTree";
            this.ctlCategoryTree.Size = new Size(230, 602);
            this.ctlCategoryTree.TabIndex = 0;
            // 
            // chkShowTree
            // 
            this.chkShowTree.Appearance = Appearance.Button;
            this.chkShowTree.Checked = true;
            this.chkShowTree.CheckState = CheckState.Checked;
            this.chkShowTree.Dock = DockStyle.Right;
            this.chkShowTree.Image = Properties.Resources.TreeView16;
            this.chkShowTree.Location = new Point(699, 12);
            this.chkShowTree.Margin = new Padding(3, 0, 0, 0);
            this.chkShowTree.Name = "chkShowTree";
            this.chkShowTree.Size = new Size(23, 23);
            this.chkShowTree.TabIndex = 99;
            this.toolTip.SetToolTip(this.chkShowTree, "Show tree view");
            this.chkShowTree.UseVisualStyleBackColor = false;
            this.chkShowTree.CheckedChanged += new EventHandler(this.OnShowTreeCheckedChanged);
            // 
            // FormContactSelect
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(964, 681);
            this.MinimumSize = new Size(640, 480);
            this.Name = "FormContactSelect";
            this.OKOnEnterKeyUp = true;
            this.Text = "Select Contact";
            this.pnlMain.ResumeLayout(false);
            ((ISupportInitialize)(this.bindList)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlMainSplit.ResumeLayout(false);
            ((ISupportInitialize)(this.grid)).EndInit();
            this.splitTree.Panel1.ResumeLayout(false);
            this.splitTree.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitTree)).EndInit();
            this.splitTree.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}

/*
 * Loads one project's incoming issues into a filterable grid beside a preview pane, and runs new,
 * edit, delete, reload and advice-file commands from toolbar buttons and a matching context menu.
 * BindUIAsync is the load path used by Reload, Delete and OnObjectSaved. It fetches the list for
 * the stored project id, wraps it in auto-filter columns and binds it through bindList, which the
 * grid, footer, search box and preview read. The constructor builds the columns, menu and report
 * helper that binding relies on, so it must finish before any load.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;
using Dravidor.Windows.Base;

#endregion

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Lists a project's incoming issues in a grid with a preview pane, toolbar and context-menu
    /// commands, and report building from the selected rows.
    /// </summary>
    public class CtlInIssueList : UserControlBaseOnObjectXyz, IHasPreviewHandler, IHasReportContext
    {
        #region Fields

        // Fields
        Guid m_projectId;
        /// <summary>
        /// Created once in the constructor from the report drop-down button and tooltip.
        /// BindUIAsync calls SetUpMenuAndClickEvent on it after each successful load.
        /// </summary>
        ReportHelper m_reportHelper;

        #endregion

        #region Properties

        // Properties
        public InIssueList InIssueList { get; private set; }

        #endregion

        #region Constructors

        // Constructors
        public CtlInIssueList()
        {
            // Order matters. The designer must create the grid and buttons before columns, the
            // context menu and the report helper use them.
            InitializeComponent();
            SetUpGridColumns();
            SetUpContextMenu();

            SetGrid(grid);
            m_reportHelper = new ReportHelper(btnCreateReport, toolTip);

            // From here on, each change of bindList's current item refreshes the preview pane
            // through OnCurrentChanged, whether the user moved the row or a reload did.
            bindList.CurrentChanged += OnCurrentChanged;
        }

        #endregion

        #region Override Properties

        // Override Properties
        public override string HelpKeyword
        {
            get
            {
                return "issue-in";
            }
        }
 
        #endregion

        #region Private Properties

        // Private Properties
        InIssueInfo CurrentInfo
        {
            get
            {
                // The "as" cast gives null instead of throwing when nothing is current. Edit and
                // GetFileNames both test for that null.
                return bindList.Current as InIssueInfo;
            }
        }

        #endregion

        #region Public Methods

        // Public Methods
        public async Task BindUIAsync(Guid projectId)
        {
            // Stored before the fetch, so commands, OnObjectSaved and later reloads use this
            // project even if the fetch below fails.
            m_projectId = projectId;

            // Toolbar and grid stay disabled while loading, so commands cannot act on a list that
            // is being replaced.
            pnlTop.Enabled = false;
            split.Enabled = false;
            grid.IsLoading = true;

            try
            {
                // If the fetch throws, the assignment never happens. InIssueList then keeps the
                // previous list, or null before the first load, and OnObjectSaved and
                // ReportContext see that value.
                InIssueList = await InIssueList.GetListAsync(m_projectId);
                // The footer total is the full count before filtering.
                gridFooter.Total = InIssueList.Count;

                // These six properties are the ones whose columns SetUpGridColumns creates, listed
                // in the same order.
                var filterAuto = grid.BindAutoFilterColumns(InIssueList,
                    InIssueInfo.FromProperty,
                    InIssueInfo.NumberProperty,
                    InIssueInfo.DateCreatedProperty,
                    InIssueInfo.DateReceivedProperty,
                    InIssueInfo.SubjectProperty,
                    InIssueInfo.AdviceMemoProperty);

                // The binding source gets the filterable view, not the raw list, so column filters
                // and the search box act on the same rows.
                bindList.BindUI(filterAuto, InIssueInfo.FromProperty, grid, searchBox);

                // This runs only after binding succeeds, so the report wiring is skipped when the
                // load throws.
                m_reportHelper.SetUpMenuAndClickEvent(grid);

                grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
            }
            catch (Exception ex)
            {
                // Errors are shown and not rethrown. Callers that discard the returned task, such
                // as Delete and OnObjectSaved, therefore lose no exception.
                FormMessage.ShowError(ex);
            }

            // This runs after both success and a caught failure, so the control never stays
            // disabled.
            grid.IsLoading = false;
            split.Enabled = true;
            pnlTop.Enabled = true;
        }

        #endregion

        #region Private Commands

        // Private Commands
        void New(object sender, EventArgs e)
        {
            // The list is not reloaded here. A new issue appears once OnObjectSaved sees a save
            // for this project that is not yet listed.
            FormMain.Instance.NewInIssue(m_projectId);
        }

        /// <summary>
        /// Opens only the current row, even when several are selected, unlike Delete and the advice
        /// commands.
        /// </summary>
        void Edit()
        {
            var info = CurrentInfo;
            // Nothing is opened when no row is current, for example when the list is empty.
            if (info == null)
                return;

            FormMain.Instance.EditInIssue(info.Id);
        }
        /// <summary>
        /// This event-handler form is used by the toolbar button and the context menu. The
        /// parameterless form also serves the double-click path.
        /// </summary>
        void Edit(object sender, EventArgs e)
        {

            Edit();
        }
        /// <summary>
        /// This is async void because it is an event handler. Errors from deletion are caught
        /// below, and the closing reload is not awaited.
        /// </summary>
        async void Delete(object sender, EventArgs e)
        {
            // All selected rows are taken, so one command can delete several issues. The same
            // array goes to the confirmation box.
            InIssueInfo[] items = grid.GetSelectedDataBoundItems<InIssueInfo>();

            if (!Dravidor.Windows.UIHelper.ShowConfirmDeleteMessageBox(items))
                return;

            try
            {
                // Items are deleted one at a time, and each is announced and has its open editor
                // closed right away. If one fails, the rest are not attempted.
                foreach (var item in items)
                {
                    // Awaited before the notification and close, so other parts hear of a deletion
                    // only after it has finished.
                    await InIssue.DeleteInIssueAsync(item.Id);
                    ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(InIssue), item.Id);
                    FormMain.Close(item.Id);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            // The list is reloaded even after a failure, because issues deleted before the
            // exception are already gone and must leave the grid.
            _ = BindUIAsync(m_projectId);
        }
        /// <summary>
        /// Awaited here, while the reload in Delete is not. Both rely on BindUIAsync catching its
        /// own errors.
        /// </summary>
        async void Reload(object sender, EventArgs e)
        {
            await BindUIAsync(m_projectId);
        }
        void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left double-click on a data row opens the editor. Header clicks are ignored.
            if (e.IsMouseButtonLeftAndRowIndexData()) 
                Edit();
        }

        void OpenAdvice(object sender, EventArgs e)
        {
            var rows = grid.GetSelectedDataBoundItems<InIssueInfo>();

            foreach (var row in rows)
            {
                // Rows with an empty advice path are skipped. The other selected rows are still
                // opened.
                if (row.AdviceFilePath != string.Empty)
                {
                    // TryOpen is called per row, so three selected rows with paths open three
                    // files.
                    ProcessHelper.TryOpen(row.AdviceFilePath);
                }
            }
        }

        void PrintAdvice(object sender, EventArgs e)
        {
            var rows = grid.GetSelectedDataBoundItems<InIssueInfo>();

            foreach (var row in rows)
            {
                if (row.AdviceFilePath != string.Empty)
                {
                    // Each selected row with an advice path is printed, one after another.
                    ProcessHelper.TryPrint(row.AdviceFilePath);
                }

            }

        }

        void OpenFileLocation(object sender, EventArgs e)
        {
            var rows = grid.GetSelectedDataBoundItems<InIssueInfo>();

            // Unlike OpenAdvice and PrintAdvice, no row is skipped for an empty advice path. Each
            // selected row's path goes to TryOpenFileLocation as it is.
            foreach (var row in rows)
                    ProcessHelper.TryOpenFileLocation(row.AdviceFilePath);

        } 

        #endregion

        #region Public Event Handlers

        // Public Event Handlers
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ReportContext ReportContext
        {
            get
            {
                // The selection is read on each access, so a report sees the rows selected at the
                // moment it is built.
                var items = grid.GetSelectedDataBoundItems<InIssueInfo>();
                // Reports get the whole loaded list together with the current selection.
                return new ReportContext(InIssueList, items);
            }
        }

        /// <summary>
        /// An explicit interface member, reachable only through IHasPreviewHandler.
        /// </summary>
        string[] IHasPreviewHandler.GetFileNames(CtlPreviewHandler ctlPreviewHandler)
        {
            var info = CurrentInfo;
            // With no current row, null is returned for the preview instead of a file list.
            if (info == null)
                return null;

            // Only the current row's advice file is previewed, even when several rows are
            // selected.
            return new[] { info.AdviceFilePath };
        }

        #endregion

        #region Private Event Handlers

        // Private Event Handlers
        void OnCurrentChanged(object sender, EventArgs e)
        {
            // The preview follows the current row.
            ctlPreviewHandlerMenu.HandlePreview();
        }

        #endregion

        #region Public Overridden Methods

        // Public Overridden Methods
        public override void OnObjectSaved(object obj)
        {
            var issue = obj as InIssue;
            // Any object that is not an InIssue, including null, is ignored.
            if (issue == null)
                return;

            // Saves from other projects are ignored, so a list open for one project never reloads
            // because of another.
            if (issue.ProjectId != m_projectId)
                return;

            // InIssueList is null before the first successful load. The row lookup is then
            // skipped, and the reload below runs.
            if (InIssueList != null)
            {
                // The issue is looked up by Id in the loaded list. A null result means it is not
                // listed.
                var selected = InIssueList.GetItem(issue.Id);

                if (selected != null)
                {
                    // The issue is already listed, so its row is updated in place.
                    // ResetBindings(false) redraws values only, because the list's structure did
                    // not change, and the full reload is skipped.
                    selected.OnObjectSaved(issue);
                    bindList.ResetBindings(false);
                    return;
                }
            }

            // The saved issue is not in the loaded list (for example a newly created one), or
            // nothing is loaded yet, so the list is reloaded from the database. The call is not
            // awaited because BindUIAsync reports its own errors.
            _ = BindUIAsync(m_projectId);
        }

        #endregion

        #region Private Methods

        // Private Methods
        void SetUpGridColumns()
        {
            
            ((System.ComponentModel.ISupportInitialize)(grid)).BeginInit();

            
            // Each Add call returns its column so the designer fields keep a reference. The grid
            // shows the columns left to right in this order.
            colFrom = grid.AddAutoFilterMultiValueSortItemColumn(InIssueInfo.FromProperty);
            colNumber = grid.AddAutoFilterSortValueItemColumn(InIssueInfo.NumberProperty);
            colDateCreated = grid.AddAutoFilterDateTimeColumn(InIssueInfo.DateCreatedProperty);
            colDateReceived = grid.AddAutoFilterDateTimeColumn(InIssueInfo.DateReceivedProperty);
            colSubject = grid.AddAutoFilterStringColumn(InIssueInfo.SubjectProperty);
            colAdviceMemo = grid.AddAutoFilterStringColumn(InIssueInfo.AdviceMemoProperty);
           
            
            // This trailing column takes up leftover width so the data columns keep their own
            // sizes.
            grid.AddBlankFillColumn();

            
            // Turned off so that the DataSource below does not make the grid add a column for
            // every InIssueInfo property next to the ones above.
            grid.AutoGenerateColumns = false;
            // The grid reads through bindList, not the list itself. The filtered view that
            // BindUIAsync sets later therefore reaches the grid without rebinding it.
            grid.DataSource = bindList;
            
            ((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
        }
        void SetUpContextMenu()
        {
            var cms = new ContextMenuStrip();
            var items = cms.Items;

            // Menu items reuse each toolbar button's image, tooltip and handler, so both entry
            // points behave the same.
            items.Add(btnNew, toolTip, New);
            items.Add(btnEdit, toolTip, Edit);
            items.Add(btnDelete, toolTip, Delete);
            // Separators divide the item commands, reload, and the advice-file commands.
            items.Add("-");
            items.Add(btnReload, toolTip, Reload);
            items.Add("-");

            items.Add(btnOpenAdvice, toolTip, OpenAdvice);
            items.Add(btnPrintAdvice, toolTip, PrintAdvice);
            items.Add(btnOpenFileLocation, toolTip, OpenFileLocation);
            // The report drop-down and the preview menu have no entry in this menu.
            grid.ContextMenuStrip = cms;
        } 

        #endregion

        #region Protected Methods

        // Protected Methods
        protected override void Dispose(bool disposing)
        {
            // components is null until InitializeComponent runs. Disposing it also releases
            // bindList and toolTip, which were created with it as their container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        // Fields
        System.ComponentModel.IContainer components = null;

        DataGridViewAutoFilterMultiValueSortItemColumn colFrom;
        DataGridViewAutoFilterSortValueItemColumn colNumber;
        DataGridViewAutoFilterDateTimeColumn colDateCreated;
        DataGridViewAutoFilterDateTimeColumn colDateReceived;
        DataGridViewAutoFilterStringColumn colSubject;
        DataGridViewAutoFilterStringColumn colAdviceMemo;
        /// <summary>
        /// The only public designer field, so code outside this control can reach the binding
        /// source.
        /// </summary>
        public BindingSource bindList;
        ToolTip toolTip;
        Panel pnlMain;
        Panel pnlSplit;
        SpltContainer split;
        Grid grid;
        CtlPreviewHandler ctlPreviewHandler;
        Panel pnlTop;
        BtnLightweight btnOpenAdvice;
        BtnLightweight btnOpenFileLocation;
        CtlPreviewHandlerMenu ctlPreviewHandlerMenu;
        BtnLightweight btnDelete;
        BtnLightweight btnEdit;
        BtnLightweight btnReload;
        Panel pnlSearch;
        SearchBox searchBox;
        BtnLightweight btnPrintAdvice;
        BtnLightweight btnNew;
        BtnDropDown btnCreateReport;
        GridFooter gridFooter;

        /// <summary>
        /// Lays out a toolbar panel on top holding the buttons, the preview menu and the search
        /// box, a footer at the bottom, and a split that fills the rest with the grid and the
        /// preview. The Click hookups below route each button to the same command method that the
        /// context menu reuses. bindList starts with the InIssueInfo type as its data source, which
        /// gives it the item shape before any list is bound.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            bindList = new BindingSource(components);
            toolTip = new ToolTip(components);
            btnOpenAdvice = new BtnLightweight();
            btnOpenFileLocation = new BtnLightweight();
            btnDelete = new BtnLightweight();
            btnEdit = new BtnLightweight();
            btnReload = new BtnLightweight();
            btnPrintAdvice = new BtnLightweight();
            btnNew = new BtnLightweight();
            btnCreateReport = new BtnDropDown();
            pnlMain = new Panel();
            pnlSplit = new Panel();
            split = new SpltContainer();
            grid = new Grid();
            ctlPreviewHandler = new CtlPreviewHandler();
            gridFooter = new GridFooter();
            pnlTop = new Panel();
            ctlPreviewHandlerMenu = new CtlPreviewHandlerMenu();
            pnlSearch = new Panel();
            searchBox = new SearchBox();
            ((System.ComponentModel.ISupportInitialize)(bindList)).BeginInit();
            pnlMain.SuspendLayout();
            pnlSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(split)).BeginInit();
            split.Panel1.SuspendLayout();
            split.Panel2.SuspendLayout();
            split.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grid)).BeginInit();
            pnlTop.SuspendLayout();
            pnlSearch.SuspendLayout();
            SuspendLayout();
            // 
            // bindList
            // 
            bindList.DataSource = typeof(RalnoVel.TelriRex.Business.InIssueInfo);
            // 
            // btnOpenAdvice
            // 
            btnOpenAdvice.Image = Resources.Open16;
            btnOpenAdvice.IsLightweight = true;
            btnOpenAdvice.Location = new Point(110, 6);
            btnOpenAdvice.Margin = new Padding(3, 3, 0, 3);
            btnOpenAdvice.Name = "btnOpenAdvice";
            btnOpenAdvice.Size = new Size(23, 23);
            btnOpenAdvice.TabIndex = 4;
            toolTip.SetToolTip(btnOpenAdvice, "Open advice");
            btnOpenAdvice.UseVisualStyleBackColor = false;
            btnOpenAdvice.Click += OpenAdvice;
            // 
            // btnOpenFileLocation
            // 
            btnOpenFileLocation.Image = Resources.OpenFileLocation16;
            btnOpenFileLocation.IsLightweight = true;
            btnOpenFileLocation.Location = new Point(156, 6);
            btnOpenFileLocation.Margin = new Padding(0, 3, 3, 3);
            btnOpenFileLocation.Name = "btnOpenFileLocation";
            btnOpenFileLocation.Size = new Size(23, 23);
            btnOpenFileLocation.TabIndex = 6;
            toolTip.SetToolTip(btnOpenFileLocation, "Open file location");
            btnOpenFileLocation.UseVisualStyleBackColor = false;
            btnOpenFileLocation.Click += OpenFileLocation;
            // 
            // btnDelete
            // 
            btnDelete.Image = Resources.Delete16;
            btnDelete.IsLightweight = true;
            btnDelete.Location = new Point(52, 6);
            btnDelete.Margin = new Padding(0, 3, 3, 0);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(23, 23);
            btnDelete.TabIndex = 2;
            toolTip.SetToolTip(btnDelete, "Delete");
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += Delete;
            // 
            // btnEdit
            // 
            btnEdit.Image = Resources.Edit16;
            btnEdit.IsLightweight = true;
            btnEdit.Location = new Point(29, 6);
            btnEdit.Margin = new Padding(0, 3, 0, 0);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(23, 23);
            btnEdit.TabIndex = 1;
            toolTip.SetToolTip(btnEdit, "Edit");
            btnEdit.UseVisualStyleBackColor = false;
            btnEdit.Click += Edit;
            // 
            // btnReload
            // 
            btnReload.Image = Resources.Refresh16;
            btnReload.IsLightweight = true;
            btnReload.Location = new Point(81, 6);
            btnReload.Margin = new Padding(3, 3, 3, 0);
            btnReload.Name = "btnReload";
            btnReload.Size = new Size(23, 23);
            btnReload.TabIndex = 3;
            toolTip.SetToolTip(btnReload, "Reload from database");
            btnReload.UseVisualStyleBackColor = false;
            btnReload.Click += Reload;
            // 
            // btnPrintAdvice
            // 
            btnPrintAdvice.Image = Resources.Print16;
            btnPrintAdvice.IsLightweight = true;
            btnPrintAdvice.Location = new Point(133, 6);
            btnPrintAdvice.Margin = new Padding(0, 3, 0, 3);
            btnPrintAdvice.Name = "btnPrintAdvice";
            btnPrintAdvice.Size = new Size(23, 23);
            btnPrintAdvice.TabIndex = 5;
            toolTip.SetToolTip(btnPrintAdvice, "Print advice");
            btnPrintAdvice.UseVisualStyleBackColor = false;
            btnPrintAdvice.Click += PrintAdvice;
            // 
            // btnNew
            // 
            btnNew.Image = Resources.New16;
            btnNew.IsLightweight = true;
            btnNew.Location = new Point(6, 6);
            btnNew.Margin = new Padding(0, 3, 0, 0);
            btnNew.Name = "btnNew";
            btnNew.Size = new Size(23, 23);
            btnNew.TabIndex = 0;
            toolTip.SetToolTip(btnNew, "New");
            btnNew.UseVisualStyleBackColor = false;
            btnNew.Click += New;
            // 
            // btnCreateReport
            // 
            btnCreateReport.Image = Resources.Report16;
            btnCreateReport.IsLightweight = true;
            btnCreateReport.Location = new Point(185, 6);
            btnCreateReport.Name = "btnCreateReport";
            btnCreateReport.Size = new Size(23, 23);
            btnCreateReport.TabIndex = 7;
            toolTip.SetToolTip(btnCreateReport, "Create report...");
            btnCreateReport.UseVisualStyleBackColor = false;
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(pnlSplit);
            pnlMain.Controls.Add(gridFooter);
            pnlMain.Controls.Add(pnlTop);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(0, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new Size(800, 600);
            pnlMain.TabIndex = 3;
            // 
            // pnlSplit
            // 
            pnlSplit.Controls.Add(split);
            pnlSplit.Dock = DockStyle.Fill;
            pnlSplit.Location = new Point(0, 32);
            pnlSplit.Name = "pnlSplit";
            pnlSplit.Padding = new Padding(6, 0, 6, 0);
            pnlSplit.Size = new Size(800, 545);
            pnlSplit.TabIndex = 1;
            // 
            // split
            // 
            split.Dock = DockStyle.Fill;
            split.Location = new Point(6, 0);
            split.Name = "split";
            split.Panel1.Controls.Add(grid);
            split.Panel2.Controls.Add(ctlPreviewHandler);
            split.Size = new Size(788, 545);
            split.SplitterDistance = 525;
            split.TabIndex = 0;
            // 
            // grid
            // 
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.Dock = DockStyle.Fill;
            grid.Location = new Point(0, 0);
            grid.MultiSelect = true;
            grid.Name = "grid";
            grid.Size = new Size(525, 545);
            grid.TabIndex = 0;
            grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
            // 
            // ctlPreviewHandler
            // 
            ctlPreviewHandler.Dock = DockStyle.Fill;
            ctlPreviewHandler.Location = new Point(0, 0);
            ctlPreviewHandler.Name = "ctlPreviewHandler";
            ctlPreviewHandler.Size = new Size(259, 545);
            ctlPreviewHandler.TabIndex = 1;
            // 
            // gridFooter
            // 
            gridFooter.BindingSource = bindList;
            gridFooter.DataGridView = grid;
            gridFooter.Dock = DockStyle.Bottom;
            gridFooter.Font = new Font("Segoe UI", 9F);
            gridFooter.Location = new Point(0, 577);
            gridFooter.Name = "gridFooter";
            gridFooter.Size = new Size(800, 23);
            gridFooter.TabIndex = 100;
            gridFooter.Total = 0;
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(btnCreateReport);
            pnlTop.Controls.Add(btnNew);
            pnlTop.Controls.Add(btnPrintAdvice);
            pnlTop.Controls.Add(btnOpenAdvice);
            pnlTop.Controls.Add(btnOpenFileLocation);
            pnlTop.Controls.Add(ctlPreviewHandlerMenu);
            pnlTop.Controls.Add(btnDelete);
            pnlTop.Controls.Add(btnEdit);
            pnlTop.Controls.Add(btnReload);
            pnlTop.Controls.Add(pnlSearch);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new Size(800, 32);
            pnlTop.TabIndex = 0;
            // 
            // ctlPreviewHandlerMenu
            // 
            ctlPreviewHandlerMenu.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ctlPreviewHandlerMenu.CtlPreviewHandler = ctlPreviewHandler;
            ctlPreviewHandlerMenu.Font = new Font("Segoe UI", 9F);
            ctlPreviewHandlerMenu.Location = new Point(541, 6);
            ctlPreviewHandlerMenu.Name = "ctlPreviewHandlerMenu";
            ctlPreviewHandlerMenu.Size = new Size(23, 23);
            ctlPreviewHandlerMenu.SplitContainer = split;
            ctlPreviewHandlerMenu.TabIndex = 20;
            // 
            // pnlSearch
            // 
            pnlSearch.Controls.Add(searchBox);
            pnlSearch.Dock = DockStyle.Right;
            pnlSearch.Location = new Point(564, 0);
            pnlSearch.Name = "pnlSearch";
            pnlSearch.Size = new Size(236, 32);
            pnlSearch.TabIndex = 1;
            // 
            // searchBox
            // 
            searchBox.BackColor = Color.Transparent;
            searchBox.Font = new Font("Segoe UI", 9F);
            searchBox.Location = new Point(0, 6);
            searchBox.MinimumSize = new Size(100, 23);
            searchBox.Name = "searchBox";
            searchBox.Size = new Size(230, 23);
            searchBox.TabIndex = 10;
            // 
            // CtlInIssueList
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlMain);
            Name = "CtlInIssueList";
            Size = new Size(800, 600);
            ((System.ComponentModel.ISupportInitialize)(bindList)).EndInit();
            pnlMain.ResumeLayout(false);
            pnlSplit.ResumeLayout(false);
            split.Panel1.ResumeLayout(false);
            split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(split)).EndInit();
            split.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
            pnlTop.ResumeLayout(false);
            pnlSearch.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}

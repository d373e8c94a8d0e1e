/*
 * Shows the outgoing issues of one project in a filterable grid, with a category tree beside it
 * and a file preview pane. BindUIAsync loads the list for a project id and stores that id in
 * m_projectId, which New, Delete, Reload and the save notifications all reuse, so it must run
 * before those actions make sense. Each change of the current row in the binding source refreshes
 * the preview, which asks this control for the advice file paths of that row. Toolbar buttons and
 * a context menu built from them share the handlers for creating, editing, deleting, reloading,
 * opening and printing. OnObjectSaved either refreshes rows in place or rebinds the whole list,
 * depending on what changed.
 */
using Csla;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business.Csla;
using System.IO;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class CtlOutIssueList : UserControlBaseOnObjectXyz, IHasPreviewHandler
    {
        #region Ctor

        /// <summary>
        /// InitializeComponent must come first, because the column, context menu and grid setup all
        /// use controls it creates. CurrentChanged is hooked last, so setup work raises no preview
        /// refresh.
        /// </summary>
        public CtlOutIssueList()
        {
            InitializeComponent();

            SetUpGridColumns();

            SetUpContextMenu();

            SetGrid(grid);

            bindList.CurrentChanged += OnCurrentChanged;
        }

        #endregion

        #region Public

        public override string HelpKeyword
        {
            get
            {
                return "issue-out";
            }
        }

        /// <summary>
        /// Nullable.
        /// </summary>
        public OutIssueList OutIssueList { get; private set; }

        #endregion

        #region Private

        /// <summary>
        /// Guid.Empty until the first BindUIAsync call; every later reload and save check compares
        /// against it.
        /// </summary>
        Guid m_projectId;

        /// <summary>
        /// List produced by the category tree from the loaded issues; the auto-filter columns are
        /// layered on top of it.
        /// </summary>
        FilterableBindingList<OutIssueInfo> m_filterTree;

        #endregion

        #region Private Properties

        /// <summary>
        /// Null when there is no current row or the current item is not an OutIssueInfo.
        /// </summary>
        private OutIssueInfo CurrentInfo
        {
            get
            {
                return bindList.Current as OutIssueInfo;
            }
        }

        #endregion

        #region BindUIAsync

        /// <summary>
        /// Reload the grid list from the Data Source.
        /// </summary>
        /// <param name="projectId">The new project.</param>
        public async Task BindUIAsync(Guid projectId)
        {
            try
            {
                // Paired with AfterBindUI at the end of the try block, so the two calls bracket
                // the rebind.
                ctlCategoryTree.BeforeBindUI(bindList, grid);

                m_projectId = projectId;

                // Disabling the toolbar and preview split while loading keeps the user from
                // starting another action on a half-bound list; the finally block re-enables them
                // even when loading fails.
                pnlTop.Enabled = false;
                spltPreview.Enabled = false;
                grid.IsLoading = true;

                // Assigned only after the await completes, so a failed load leaves the previous
                // list in place.
                OutIssueList = await OutIssueList.GetListAsync(m_projectId);

                gridFooter.Total = OutIssueList.Count;

                // Data flows from the full list, through the category tree filter, through the
                // column auto-filters, into the binding source, and the search box searches by
                // issue number.
                m_filterTree = ctlCategoryTree.LoadTree(bindList, OutIssueList);

                var filterAuto = grid.BindAutoFilterColumns(m_filterTree,
                    CategoryReadOnlyBase<OutIssueInfo>.CategorySortProperty,
                    OutIssueInfo.NumberProperty,
                    OutIssueInfo.DateProperty,
                    OutIssueInfo.SubjectProperty,
                    OutIssueInfo.AdviceMemoProperty,
                    OutIssueInfo.IsCancelledProperty,
                    OutIssueInfo.ReceiptsConfirmedProperty);

                bindList.BindUI<OutIssueInfo>(filterAuto,
                    OutIssueInfo.NumberProperty,
                    grid,
                    searchBox);

                grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();

                ctlCategoryTree.AfterBindUI(bindList, grid);
            }
            catch (Exception exc)
            {
                // Errors are shown here and not rethrown, so callers that discard the returned
                // task still get a message.
                FormMessage.ShowError(exc);
            }
            finally
            {
                grid.IsLoading = false;
                spltPreview.Enabled = true;
                pnlTop.Enabled = true;
            }
        }

        #endregion

        #region New

        private void New(object sender, EventArgs e)
        {
            // Uses the project id stored by the last BindUIAsync.
            FormMain.Instance.NewOutIssueAsync(m_projectId);
        }

        #endregion

        #region Edit

        /// <summary>
        /// Acts only on the current row, even when several rows are selected.
        /// </summary>
        private void Edit()
        {
            var info = CurrentInfo;

            if (info == null)
                return;

            FormMain.Instance.EditOutIssue(info.Id);
        }

        private void Edit(object sender, EventArgs e)
        {
            Edit();
        }

        #endregion

        #region Delete

        /// <summary>
        /// Deletes every selected issue after a confirmation, then asks separately whether the
        /// advice folders should be removed too, then reloads the list.
        /// </summary>
        private void Delete(object sender, EventArgs e)
        {
            var infos = grid.GetSelectedDataBoundItems<OutIssueInfo>();

            if (!UIHelper.ShowConfirmDeleteMessageBox(infos))
                return;

            bool deleteFolder = false;

            string caption = StringsCtw.DeleteFolderAndFilesCaption;
            string instructionText = StringsCtw.IssueDeleteFolderAndFilesInstructionOne;

            // The plural caption and text are used for any count other than one.
            if (infos.Length != 1)
            {
                instructionText = StringsCtw.IssueDeleteFolderAndFilesInstructionMany;
                caption = StringsCtw.DeleteFoldersAndFilesCaption;
            }

            using (var frm = new FormMessage())
            {
                frm.Caption = caption;
                frm.InstructionText = instructionText;
                frm.IsYesVisible = true;
                frm.IsNoVisible = true;
                // No is the accept button, so pressing Enter keeps the files; any answer other
                // than Yes, Cancel included, still deletes the records but leaves the folders.
                frm.SetAcceptButton(FormMessageStandardButton.No);
                frm.SetCancelButton(FormMessageStandardButton.Cancel);
                frm.SetIconWarning();

                deleteFolder = frm.ShowDialog() == DialogResult.Yes;
            }

            // One try block covers the whole loop, so the first failure stops the remaining items.
            // For example, with three rows selected and the second failing, the first is deleted,
            // an error is shown, the third is untouched, and the list is still reloaded.
            try
            {
                foreach (var info in infos)
                {
                    OutIssue.DeleteOutIssue(info.Id);

                    // Other listeners are notified of each deletion before any open window for
                    // that issue is closed.
                    ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(OutIssue), info.Id);

                    FormMain.Close(info.Id);

                    if (deleteFolder)
                    {
                        // The folder removed is the directory that holds the PDF path, and it is
                        // removed with everything in it.
                        var f = info.AdviceFileNamePdf;
                        var folder = Path.GetDirectoryName(f);
                        if (Directory.Exists(folder))
                            Directory.Delete(folder, true);
                    }
                }
            }
            catch (Exception exc)
            {
                FormMessage.ShowError(exc);
            }

            // Not awaited; BindUIAsync reports its own errors.
            var t = BindUIAsync(m_projectId);
        }

        #endregion

        #region Reload

        /// <summary>
        /// Async void, because an event handler cannot return a task.
        /// </summary>
        private async void Reload(object sender, EventArgs e)
        {
            await BindUIAsync(m_projectId);
        }

        #endregion

        /// <summary>
        /// Opens the editor only for a left-button double click on a data row.
        /// </summary>
        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.IsMouseButtonLeftAndRowIndexData())
                Edit();
        }

        /// <summary>
        /// Opens each selected advice, preferring the PDF and falling back to the DOCX when no PDF
        /// file exists. Errors are dumped per item, so one bad file does not stop the rest.
        /// </summary>
        private void OpenAdvice(object sender, EventArgs e)
        {
            var infos = grid.GetSelectedDataBoundItems<OutIssueInfo>();

            foreach (var info in infos)
            {
                try
                {
                    var fileName = info.AdviceFileNamePdf;
                    if (!File.Exists(fileName))
                        fileName = info.AdviceFileNameDocx;

                    ProcessHelper.TryOpen(fileName);
                }
                catch (Exception exc)
                {
                    exc.Dump();
                }
            }
        }

        /// <summary>
        /// Same PDF-then-DOCX choice and per-item error handling as OpenAdvice, but the file is
        /// printed.
        /// </summary>
        private void PrintAdvice(object sender, EventArgs e)
        {
            var infos = grid.GetSelectedDataBoundItems<OutIssueInfo>();

            foreach (var info in infos)
            {
                try
                {
                    var fileName = info.AdviceFileNamePdf;
                    if (!File.Exists(fileName))
                        fileName = info.AdviceFileNameDocx;

                    ProcessHelper.TryPrint(fileName);
                }
                catch (Exception exc)
                {
                    exc.Dump();
                }
            }
        }

        /// <summary>
        /// Uses the DOCX path for every selected row, without a per-item error handler.
        /// </summary>
        private void OpenFileLocation(object sender, EventArgs e)
        {
            var infos = grid.GetSelectedDataBoundItems<OutIssueInfo>();

            foreach (var info in infos)
                ProcessHelper.TryOpenFileLocation(info.AdviceFileNameDocx);
        }

        /// <summary>
        /// Unchecking the toggle collapses the tree panel, and checking it shows the panel again.
        /// </summary>
        private void OnShowTreeCheckedChanged(object sender, EventArgs e)
        {
            splitTree.Panel1Collapsed = !chkShowTree.Checked;
        }

        #region IHasPreviewHandler Members

        /// <summary>
        /// Gives the preview the PDF path, then the DOCX path, of the current row; with no current
        /// row it returns null.
        /// </summary>
        string[] IHasPreviewHandler.GetFileNames(CtlPreviewHandler ctlPreviewHandler)
        {
            var info = CurrentInfo;
            if (info == null)
                return null;

            return new string[] { info.AdviceFileNamePdf, info.AdviceFileNameDocx };
        }

        #endregion

        private void OnCurrentChanged(object sender, EventArgs e)
        {
            ctlPreviewHandlerMenu.HandlePreview();
        }

        #region OnObjectSaved

        /// <summary>
        /// Ignores everything until a list has been loaded, and ignores objects of other projects
        /// or other types. A known OutIssue is copied into its row. A category change needs a full
        /// rebind, because the tree and the hidden category sort column are built from categories.
        /// Otherwise resetting the bindings redraws the values. An unknown id, such as a new issue,
        /// also triggers a rebind.
        /// </summary>
        public override void OnObjectSaved(Object obj)
        {
            if (OutIssueList == null)
                return;

            var m = obj as OutIssue;
            if (m != null)
            {
                if (m.ProjectId != m_projectId)
                    return;

                if (OutIssueList != null)
                {
                    var info = OutIssueList.GetItem(m.Id);
                    if (info != null)
                    {
                        bool changed = m.Category != info.Category;

                        info.OnObjectSaved(m);

                        if (changed)
                            InvokeBindUI();
                        else
                            bindList.ResetBindings(false);

                        return;
                    }
                }

                InvokeBindUI();
                return;
            }

            // Any OutIssueMinis for this project forces a full reload.
            var obj2 = obj as OutIssueMinis;
            if (obj2 != null)
            {
                if (obj2.ProjectId != m_projectId)
                    return;

                InvokeBindUI();
                return;
            }
        }

        #endregion

        #region InvokeBindUI

        /// <summary>
        /// Runs the reload on the control's UI thread through Invoke, so save notifications can
        /// safely call it. The reload task is discarded, because BindUIAsync handles its own
        /// errors.
        /// </summary>
        private void InvokeBindUI()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                var t = BindUIAsync(m_projectId);
            }));
        }

        #endregion

        #region SetUpGridColumns

        /// <summary>
        /// The columns are added between BeginInit and EndInit and bound to bindList.
        /// </summary>
        private void SetUpGridColumns()
        {
            grid.BeginInit();

            // The category sort column is hidden, yet it still takes part in filtering because
            // BindUIAsync passes its property.
            colCategorySort = grid.AddAutoFilterCategorySortColumn(
                CategoryReadOnlyBase<OutIssueInfo>.CategorySortProperty, true);

            colNumber = grid.AddAutoFilterSortValueItemColumn(
                OutIssueInfo.NumberProperty, true);

            colDate = grid.AddAutoFilterDateTimeColumn(
                OutIssueInfo.DateProperty, true, true, "d");

            colSubject = grid.AddAutoFilterStringColumn(
                OutIssueInfo.SubjectProperty, true, true);

            colAdviceMemo = grid.AddAutoFilterStringColumn(
                OutIssueInfo.AdviceMemoProperty, true, true);

            colIsCancelled = grid.AddAutoFilterCheckBoxColumn(
                OutIssueInfo.IsCancelledProperty, true, true);

            colReceiptsConfirmed = grid.AddAutoFilterStringColumn(
                OutIssueInfo.ReceiptsConfirmedProperty, true, true);

            colCategorySort.Visible = false;

            // The blank fill column takes up leftover width after the data columns.
            grid.AddBlankFillColumn();
            
            // Turning off auto-generation keeps the grid to the columns added above.
            grid.AutoGenerateColumns = false;

            grid.DataSource = bindList;

            grid.EndInit();
        }

        #endregion

        #region SetUpContextMenu

        /// <summary>
        /// The context menu repeats the toolbar buttons and reuses their tooltips and handlers; "-"
        /// entries are separators.
        /// </summary>
        private void SetUpContextMenu()
        {
            var ctx = new ContextMenuStrip();

            var items = ctx.Items;

            items.Add(btnNew, toolTip, New);
            items.Add(btnEdit, toolTip, Edit);
            items.Add(btnDelete, toolTip, Delete);
            items.Add("-");
            items.Add(btnReload, toolTip, Reload);
            items.Add("-");
            items.Add(btnOpenAdvice, toolTip, OpenAdvice);
            items.Add(btnPrintAdvice, toolTip, PrintAdvice);
            items.Add(btnOpenFileLocation, toolTip, OpenFileLocation);

            grid.ContextMenuStrip = ctx;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer container, which owns the tooltip and the binding source.
        /// </summary>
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
        /// These column fields are assigned in SetUpGridColumns, not by the designer.
        /// </summary>
        private DataGridViewAutoFilterCategorySortColumn colCategorySort;
        private DataGridViewAutoFilterSortValueItemColumn colNumber;
        private DataGridViewAutoFilterDateTimeColumn colDate;
        private DataGridViewAutoFilterStringColumn colSubject;
        private DataGridViewAutoFilterStringColumn colAdviceMemo;
        private DataGridViewAutoFilterCheckBoxColumn colIsCancelled;
        private DataGridViewAutoFilterStringColumn colReceiptsConfirmed;

        /// <summary>
        /// Public, and holds OutIssueInfo items; its CurrentChanged event drives the preview.
        /// </summary>
        public System.Windows.Forms.BindingSource bindList;
        private ToolTip toolTip;
        private Panel pnlMain;
        private Panel pnlSplit;
        private SpltContainer spltPreview;
        private Grid grid;
        private CtlPreviewHandler ctlPreviewHandler;
        private Panel pnlTop;
        private CtlPreviewHandlerMenu ctlPreviewHandlerMenu;
        private Panel pnlSearch;
        private SearchBox searchBox;
        private BtnLightweight btnNew;
        private BtnLightweight btnPrintAdvice;
        private BtnLightweight btnOpenAdvice;
        private BtnLightweight btnOpenFileLocation;
        private BtnLightweight btnDelete;
        private BtnLightweight btnEdit;
        private BtnLightweight btnReload;
        private GridFooter gridFooter;
        private SpltContainer splitTree;
        public CtlCategoryTree ctlCategoryTree;
        private Panel pnlTopRight;
        private ChkLightweight chkShowTree;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnNew = new System.Windows.Forms.BtnLightweight();
            this.btnPrintAdvice = new System.Windows.Forms.BtnLightweight();
            this.btnOpenAdvice = new System.Windows.Forms.BtnLightweight();
            this.btnOpenFileLocation = new System.Windows.Forms.BtnLightweight();
            this.btnDelete = new System.Windows.Forms.BtnLightweight();
            this.btnEdit = new System.Windows.Forms.BtnLightweight();
            this.btnReload = new System.Windows.Forms.BtnLightweight();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlSplit = new System.Windows.Forms.Panel();
            this.spltPreview = new System.Windows.Forms.SpltContainer();
            this.grid = new Dravidor.Windows.Grid();
            this.ctlPreviewHandler = new Dravidor.Windows.CtlPreviewHandler();
            this.gridFooter = new Dravidor.Windows.GridFooter();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.ctlPreviewHandlerMenu = new Dravidor.Windows.CtlPreviewHandlerMenu();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.splitTree = new System.Windows.Forms.SpltContainer();
            this.ctlCategoryTree = new Dravidor.Windows.Csla.CtlCategoryTree();
            this.chkShowTree = new System.Windows.Forms.ChkLightweight();
            this.pnlTopRight = new System.Windows.Forms.Panel();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spltPreview)).BeginInit();
            this.spltPreview.Panel1.SuspendLayout();
            this.spltPreview.Panel2.SuspendLayout();
            this.spltPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitTree)).BeginInit();
            this.splitTree.Panel1.SuspendLayout();
            this.splitTree.Panel2.SuspendLayout();
            this.splitTree.SuspendLayout();
            this.pnlTopRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNew
            // 
            this.btnNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
            this.btnNew.IsLightweight = true;
            this.btnNew.Location = new System.Drawing.Point(6, 6);
            this.btnNew.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 23);
            this.btnNew.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnNew, "Create issue...");
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += this.New;
            // 
            // btnPrintAdvice
            // 
            this.btnPrintAdvice.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Print16;
            this.btnPrintAdvice.IsLightweight = true;
            this.btnPrintAdvice.Location = new System.Drawing.Point(133, 6);
            this.btnPrintAdvice.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnPrintAdvice.Name = "btnPrintAdvice";
            this.btnPrintAdvice.Size = new System.Drawing.Size(23, 23);
            this.btnPrintAdvice.TabIndex = 5;
            this.toolTip.SetToolTip(this.btnPrintAdvice, "Print advice");
            this.btnPrintAdvice.UseVisualStyleBackColor = false;
            this.btnPrintAdvice.Click += this.PrintAdvice;
            // 
            // btnOpenAdvice
            // 
            this.btnOpenAdvice.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Open16;
            this.btnOpenAdvice.IsLightweight = true;
            this.btnOpenAdvice.Location = new System.Drawing.Point(110, 6);
            this.btnOpenAdvice.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnOpenAdvice.Name = "btnOpenAdvice";
            this.btnOpenAdvice.Size = new System.Drawing.Size(23, 23);
            this.btnOpenAdvice.TabIndex = 4;
            this.toolTip.SetToolTip(this.btnOpenAdvice, "Open advice");
            this.btnOpenAdvice.UseVisualStyleBackColor = false;
            this.btnOpenAdvice.Click += this.OpenAdvice;
            // 
            // btnOpenFileLocation
            // 
            this.btnOpenFileLocation.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.OpenFileLocation16;
            this.btnOpenFileLocation.IsLightweight = true;
            this.btnOpenFileLocation.Location = new System.Drawing.Point(156, 6);
            this.btnOpenFileLocation.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnOpenFileLocation.Name = "btnOpenFileLocation";
            this.btnOpenFileLocation.Size = new System.Drawing.Size(23, 23);
            this.btnOpenFileLocation.TabIndex = 6;
            this.toolTip.SetToolTip(this.btnOpenFileLocation, "Open file location");
            this.btnOpenFileLocation.UseVisualStyleBackColor = false;
            this.btnOpenFileLocation.Click += this.OpenFileLocation;
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDelete.IsLightweight = true;
            this.btnDelete.Location = new System.Drawing.Point(52, 6);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 23);
            this.btnDelete.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnDelete, "Delete");
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += this.Delete;
            // 
            // btnEdit
            // 
            this.btnEdit.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
            this.btnEdit.IsLightweight = true;
            this.btnEdit.Location = new System.Drawing.Point(29, 6);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(23, 23);
            this.btnEdit.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnEdit, "Edit");
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += this.Edit;
            // 
            // btnReload
            // 
            this.btnReload.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
            this.btnReload.IsLightweight = true;
            this.btnReload.Location = new System.Drawing.Point(81, 6);
            this.btnReload.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(23, 23);
            this.btnReload.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnReload, "Reload from database");
            this.btnReload.UseVisualStyleBackColor = false;
            this.btnReload.Click += this.Reload;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlSplit);
            this.pnlMain.Controls.Add(this.gridFooter);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(800, 600);
            this.pnlMain.TabIndex = 4;
            // 
            // pnlSplit
            // 
            this.pnlSplit.Controls.Add(this.splitTree);
            this.pnlSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit.Location = new System.Drawing.Point(0, 32);
            this.pnlSplit.Name = "pnlSplit";
            this.pnlSplit.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.pnlSplit.Size = new System.Drawing.Size(800, 545);
            this.pnlSplit.TabIndex = 1;
            // 
            // spltPreview
            // 
            this.spltPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltPreview.Location = new System.Drawing.Point(0, 0);
            this.spltPreview.Name = "spltPreview";
            // 
            // spltPreview.Panel1
            // 
            this.spltPreview.Panel1.Controls.Add(this.grid);
            // 
            // spltPreview.Panel2
            // 
            this.spltPreview.Panel2.Controls.Add(this.ctlPreviewHandler);
            this.spltPreview.Size = new System.Drawing.Size(554, 545);
            this.spltPreview.SplitterDistance = 369;
            this.spltPreview.TabIndex = 0;
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(369, 545);
            this.grid.TabIndex = 0;
            this.grid.CellMouseDoubleClick += this.OnGridCellMouseDoubleClick;
            // 
            // ctlPreviewHandler
            // 
            this.ctlPreviewHandler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlPreviewHandler.Location = new System.Drawing.Point(0, 0);
            this.ctlPreviewHandler.Name = "ctlPreviewHandler";
            this.ctlPreviewHandler.Size = new System.Drawing.Size(181, 545);
            this.ctlPreviewHandler.TabIndex = 0;
            // 
            // gridFooter
            // 
            this.gridFooter.BindingSource = this.bindList;
            this.gridFooter.DataGridView = this.grid;
            this.gridFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridFooter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridFooter.Location = new System.Drawing.Point(0, 577);
            this.gridFooter.Name = "gridFooter";
            this.gridFooter.Size = new System.Drawing.Size(800, 23);
            this.gridFooter.TabIndex = 100;
            this.gridFooter.Total = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pnlTopRight);
            this.pnlTop.Controls.Add(this.btnNew);
            this.pnlTop.Controls.Add(this.btnPrintAdvice);
            this.pnlTop.Controls.Add(this.btnOpenAdvice);
            this.pnlTop.Controls.Add(this.btnOpenFileLocation);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Controls.Add(this.btnEdit);
            this.pnlTop.Controls.Add(this.btnReload);
            this.pnlTop.Controls.Add(this.pnlSearch);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(800, 32);
            this.pnlTop.TabIndex = 0;
            // 
            // ctlPreviewHandlerMenu
            // 
            this.ctlPreviewHandlerMenu.CtlPreviewHandler = this.ctlPreviewHandler;
            this.ctlPreviewHandlerMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlPreviewHandlerMenu.Location = new System.Drawing.Point(23, 6);
            this.ctlPreviewHandlerMenu.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.ctlPreviewHandlerMenu.Name = "ctlPreviewHandlerMenu";
            this.ctlPreviewHandlerMenu.Size = new System.Drawing.Size(23, 23);
            this.ctlPreviewHandlerMenu.SplitContainer = this.spltPreview;
            this.ctlPreviewHandlerMenu.TabIndex = 1;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.searchBox);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSearch.Location = new System.Drawing.Point(564, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(236, 32);
            this.pnlSearch.TabIndex = 100;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(0, 6);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 10;
            // 
            // splitTree
            // 
            this.splitTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTree.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitTree.Location = new System.Drawing.Point(6, 0);
            this.splitTree.Name = "splitTree";
            // 
            // splitTree.Panel1
            // 
            this.splitTree.Panel1.Controls.Add(this.ctlCategoryTree);
            // 
            // splitTree.Panel2
            // 
            this.splitTree.Panel2.Controls.Add(this.spltPreview);
            this.splitTree.Size = new System.Drawing.Size(788, 545);
            this.splitTree.SplitterDistance = 230;
            this.splitTree.TabIndex = 0;
            this.splitTree.UseSettingsSplitContainer = true;
            // 
            // ctlCategoryTree
            // 
            this.ctlCategoryTree.CtlBreadcrumb = null;
            this.ctlCategoryTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlCategoryTree.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlCategoryTree.Location = new System.Drawing.Point(0, 0);
            this.ctlCategoryTree.Name = "ctlCategoryTree";
            this.ctlCategoryTree.Size = new System.Drawing.Size(230, 545);
            this.ctlCategoryTree.TabIndex = 0;
            // 
            // chkShowTree
            // 
            this.chkShowTree.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowTree.Checked = true;
            this.chkShowTree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowTree.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.TreeView16;
            this.chkShowTree.Location = new System.Drawing.Point(0, 6);
            this.chkShowTree.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowTree.Name = "chkShowTree";
            this.chkShowTree.Size = new System.Drawing.Size(23, 23);
            this.chkShowTree.TabIndex = 0;
            this.toolTip.SetToolTip(this.chkShowTree, "Show tree view");
            this.chkShowTree.CheckedChanged += this.OnShowTreeCheckedChanged;
            // 
            // pnlTopRight
            // 
            this.pnlTopRight.Controls.Add(this.chkShowTree);
            this.pnlTopRight.Controls.Add(this.ctlPreviewHandlerMenu);
            this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTopRight.Location = new System.Drawing.Point(518, 0);
            this.pnlTopRight.Name = "pnlTopRight";
            this.pnlTopRight.Size = new System.Drawing.Size(46, 32);
            this.pnlTopRight.TabIndex = 50;
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.OutIssueInfo);
            // 
            // CtlOutIssueList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "CtlOutIssueList";
            this.Size = new System.Drawing.Size(800, 600);
            this.pnlMain.ResumeLayout(false);
            this.pnlSplit.ResumeLayout(false);
            this.spltPreview.Panel1.ResumeLayout(false);
            this.spltPreview.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spltPreview)).EndInit();
            this.spltPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.splitTree.Panel1.ResumeLayout(false);
            this.splitTree.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitTree)).EndInit();
            this.splitTree.ResumeLayout(false);
            this.pnlTopRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Displays a list of all documents in a project or folder.
    /// </summary>
    public partial class CtlDocumentRevisionList : UserControlBaseOnObjectXyz, IHasPreviewHandler
    {
        #region Member Variables

        static readonly string ROOT_NODE_TEXT = StringsBiz.All;

        FilterableBindingList<DocumentRevisionInfo> m_filterIsArchived;
        FilterableBindingList<DocumentRevisionInfo> m_filterCurrentRev;
        FilterableBindingList<DocumentRevisionInfo> m_filterTree;
        FilterableBindingList<DocumentRevisionInfo> m_filterSearchBox;
        FilterableBindingList<DocumentRevisionInfo>[] m_filters;

        bool m_hasSetUpContextMenus = false;
        bool m_isDetailsPaneInitialised = false;
        bool m_isGridColumnsSetUp = false;

        #endregion Member Variables

        #region Properties

        /// <summary>
        /// Gets the collection associated with the current list.
        /// </summary>
        /// <value>The collection.</value>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public IDocumentCollection DocumentCollection { get; private set; }

        /// <summary>
        /// Returns the document revision list for all documents in this collection.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DocumentRevisionList DocumentRevisionList { get; private set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CtlDocumentRevisionList"/> class.
        /// </summary>
        public CtlDocumentRevisionList()
        {
            InitializeComponent();

            SetUpBindings();
            // The column header height is set to match the row height, so the header is the same
            // height as one row.
            this.grid.ColumnHeadersHeight = this.grid.RowTemplate.Height;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CtlDocumentRevisionList"/>
        /// class for the specified list of documents.
        /// </summary>
        /// <param name="documentCollection">The list of documents.</param>
        public CtlDocumentRevisionList(IDocumentCollection documentCollection)
            : this()
        {
            SetDocumentCollection(documentCollection);
        }

        void SetUpBindings()
        {
            txtNumber.BindText(bindList, DocumentRevisionInfo.NumberProperty);
            txtCategory.BindText(bindList, DocumentRevisionInfo.CategoryTreeProperty);

            bindList.CurrentChanged += OnCurrentChanged;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Called when the control is loaded.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Restoring saved check states here fires their CheckedChanged handlers. The archived
            // handler does nothing until a list has been loaded.
            SettingsCheckBox.TryLoadIsChecked(chkShowArchived);
            SettingsCheckBox.TryLoadIsChecked(chkShowTree);
        }

        /// <summary>
        /// Returns the help keyword for this control.
        /// </summary>
        public override string HelpKeyword => "document";

        /// <summary>
        /// Gets a GUID which identifies the current collection.
        /// </summary>
        public Guid DocumentCollectionId
        {
            get
            {
                // The collection's own id is used first. If there is no collection, the id comes
                // from the loaded list, and if neither gives one, the result is Guid.Empty.
                if (DocumentCollection != null) return DocumentCollection.Id;
                else if (DocumentRevisionList?.DocumentCollectionId != null)
                    return DocumentRevisionList.DocumentCollectionId.Value;

                return Guid.Empty;
            }
        }

        DocumentRevisionInfo CurrentInfo
            => bindList.Current as DocumentRevisionInfo;

        internal void SetDocumentCollection(IDocumentCollection documentCollection)
        {
            DocumentCollection = documentCollection;

            var id = Guid.Empty;
            if (documentCollection != null) id = documentCollection.Id;
            // The grid name includes the collection id. Grids for different collections then get
            // different names, for example when settings are stored per grid.
            this.grid.Name = "grid" + id;

            // Context menus are built only once, even if the collection is set again. Building
            // them twice would add duplicate menu items to the grid.
            if (!m_hasSetUpContextMenus)
            {
                SetUpContextMenus();
                m_hasSetUpContextMenus = true;
            }
        }

        /// <summary>
        /// Gets if the control is being loaded, in which case it is
        /// best not to load the list again.
        /// </summary>
        public bool IsLoading { get; private set; }

        /// <summary>
        /// When the user clicks reload, or on startup, this method 
        /// loads all details into the grid.
        /// </summary>
        public async Task TryLoadAsync()
        {
            await BindUIAsync();
        }

        /// <summary>
        /// Binds the UI to the data source.
        /// </summary>
        async Task BindUIAsync()
        {
            // A second call made while a load is still awaiting is dropped rather than queued, so
            // two overlapping loads never rebuild the filter chain at the same time.
            if (IsLoading) return;

            var pnlDetailsTopHeight = this.pnlDetailsTop.Height;
            try
            {
                // This runs before IsLoading is set, so if it throws, the finally block still
                // re-enables the panels and clears IsLoading.
                this.ctlCategoryTree.BeforeBindUI(bindList, grid);
                IsLoading = true;
                pnlTop.Enabled = false;
                this.splitPreview.Enabled = false;
                grid.IsLoading = true;

                // Reduce the height of the details top to 0 so 
                // that we don't waste time re-sizing it as the 
                // grid columns are sized.
                this.pnlDetailsTop.Height = 0;
                this.pnlDetailsBottom.Visible = false;
                ctlPreviewHandler.UnloadPreviewHandler();
                using (new EllipsisAnimator(this.Parent))
                {
                    // Get the list
                    DocumentRevisionList = await RalnoVel.TelriRex.Business.DocumentRevisionList.GetListAsync(
                        DocumentCollection.OwnerId, DocumentCollection.Id);
                }
                this.gridFooter.Total = this.DocumentRevisionList.Count;
                DocumentCollectionType documentCollectionType = null;
                if (DocumentCollection != null)
                {
                    var documentCollectionTypeId = DocumentCollection.DocumentCollectionTypeId;
                    documentCollectionType = await DocumentCollectionType.GetCachedDocumentCollectionTypeAsync(documentCollectionTypeId);
                }
                var usedDocumentPropertyTypes = await CtUIHelper.TryGetUsedDocumentPropertyTypesOrDefaultAsync();
                SetUpGridColumns(documentCollectionType, usedDocumentPropertyTypes);
                SetUpDetailsPane();
                SetGrid(grid);

                // The archived filter wraps the raw list directly, so it is the first stage of the
                // chain. Rebuilding it here on each load replaces every filter stage, which is why
                // the filters are reapplied below.
                m_filterIsArchived = new FilterableBindingList<DocumentRevisionInfo>(DocumentRevisionList);
                m_filterCurrentRev = new FilterableBindingList<DocumentRevisionInfo>(m_filterIsArchived);
                // The tree filter is built on the current-revision filter, so the archived and
                // current-revision checkboxes narrow what the tree and every later filter see. The
                // chain runs archived, current revision, tree, selected, auto-filter columns, then
                // search box, and each stage wraps the one before it.
                m_filterTree = ctlCategoryTree.LoadTree(bindList, m_filterCurrentRev);

                var filterSelected = grid.CreateFilter(m_filterTree);
                var filterAuto = grid.BindAutoFilterColumns(filterSelected, out m_filters,
                    DocumentRevisionInfo.FileExtensionNoDotProperty,
                    DocumentRevisionInfo.CategorySortProperty,
                    DocumentRevisionInfo.NumberProperty,
                    DocumentRevisionInfo.RevisionCodeProperty,
                    DocumentRevisionInfo.TagsProperty,
                    DocumentRevisionInfo.AlternativeNumberProperty,
                    DocumentRevisionInfo.OutIssueNumbersProperty,
                    DocumentRevisionInfo.Title1Property,
                    DocumentRevisionInfo.Title2Property,
                    DocumentRevisionInfo.Title3Property,
                    DocumentRevisionInfo.Title4Property,
                    DocumentRevisionInfo.DateArchivedOrNullProperty,
                    DocumentRevisionInfo.RevisionDescriptionProperty,
                    DocumentRevisionInfo.RevisionDateProperty,
                    DocumentRevisionInfo.RevisionStatusProperty,
                    DocumentRevisionInfo.RevisionFileNameProperty,
                    DocumentRevisionInfo.FolderPathProperty);

                m_filterSearchBox = bindList.BindUI(filterAuto,
                    DocumentRevisionInfo.CategorySortProperty, grid, searchBox);

                // The archived filter is applied without reloading the tree. The current-revision
                // filter then reloads it once, so the tree built above matches the filtered
                // revisions.
                ApplyIsArchivedFilter(false);
                ApplyCurrentRevFilter();

                // The footer total is set a second time here. The first total, set right after
                // fetching, counts every revision, while this one counts only those left after the
                // archived and current-revision filters.
                this.gridFooter.Total = m_filterCurrentRev.Count;

                grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
                this.ctlCategoryTree.AfterBindUI(bindList, grid);

            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            finally
            {
                // The finally block always restores the details pane and re-enables the controls,
                // even when loading fails. Without it, the toolbar and preview would stay disabled
                // after an error.
                this.pnlDetailsBottom.Visible = true;
                this.pnlDetailsTop.Height = pnlDetailsTopHeight;
                grid.IsLoading = false;
                this.splitPreview.Enabled = true;
                pnlTop.Enabled = true;
                IsLoading = false;

                // This resizes the top of the details pane to fit the category label. It runs
                // after the saved height is restored, because the label may now have a different
                // height.
                AutoSizePnlDetailsTop();
            }
        }

        void ApplyIsArchivedFilter(bool loadTree = true)
        {
            // Checkbox events can fire from OnLoad, when saved settings are restored before any
            // list is loaded. This guard skips those early calls; BindUIAsync applies the filters
            // later.
            if (m_filterIsArchived == null) return;

            if (chkShowArchived.Checked)
                m_filterIsArchived.RemoveFilter();
            else
                m_filterIsArchived.ApplyFilter(DocumentRevisionInfo.IsArchivedProperty.Name, false);
            // When the archived filter changes, the tree is reloaded so its folders and counts
            // match the revisions still visible.
            if (loadTree) LoadTree();
        }

        void ApplyArchivedFilter(object sender, EventArgs e)
            => ApplyIsArchivedFilter();

        void ApplyCurrentRevFilter(bool loadTree = true)
        {
            // Like the archived filter, this does nothing until the first load has built the
            // filter chain.
            if (m_filterCurrentRev == null) return;

            // Set the filter
            if (chkShowCurrentRevsOnly.Checked)
                m_filterCurrentRev.ApplyFilter(DocumentRevisionInfo.IsCurrentRevisionProperty.Name, true);
            else
                m_filterCurrentRev.RemoveFilter();

            if (loadTree) LoadTree();
        }

        void ApplyCurrentRevFilter(object sender, EventArgs e)
            => ApplyCurrentRevFilter();

        void LoadTree()
        {
            // The footer total comes from the current-revision stage, so it counts rows after the
            // archived and current-revision filters but before the tree, auto-filter and search
            // filters.
            this.gridFooter.Total = m_filterCurrentRev.Count;
            this.ctlCategoryTree.LoadTree(m_filterCurrentRev);
        }

        /// <summary>
        /// Gets the indexes of the selected documents.
        /// </summary>
        public DocumentRevisionInfo[] GetSelectedItems()
        {
            // Before the first load there is no bound data, so an empty array is returned. Callers
            // can then loop over the result without a null check.
            if (DocumentRevisionList == null)
                return new DocumentRevisionInfo[0];

            return grid.GetSelectedDataBoundItems<DocumentRevisionInfo>(true);
        }

        /// <summary>
        /// Gets the verb for the action to be done.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns></returns>
        private string GetVerb(ActionToDo action)
        {
            switch (action)
            {
                case ActionToDo.OpenDocument:
                case ActionToDo.OpenPdf:
                case ActionToDo.Open:
                    return StringsBiz.Open;

                case ActionToDo.Print:
                    return StringsBiz.Print;

                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Runs the specified action on files.
        /// </summary>
        /// <param name="action">The action.</param>
        private void DoAction(ActionToDo action)
        {
            var selectedItems = GetSelectedItems();
            var currentInfo = CurrentInfo;
            var verb = GetVerb(action);

            var dr = UIHelper.ShowConfirmMultipleItems(
                verb, selectedItems.Length, StringsBiz.Documents, currentInfo);

            // Yes runs the action on every selected item. No runs it only on the current row. Any
            // other result, such as Cancel, does nothing.
            switch (dr)
            {
                case DialogResult.Yes:
                    break;

                case DialogResult.No:
                    // If there is no current row, currentInfo is null and this array holds a null
                    // entry. The action methods then read its properties directly.
                    selectedItems = new[] { currentInfo };
                    break;

                default:
                    return;
            }

            switch (action)
            {
                case ActionToDo.OpenDocument:
                    OpenDocuments(selectedItems);
                    break;

                case ActionToDo.OpenPdf:
                    OpenPdfs(selectedItems);
                    break;

                case ActionToDo.Open:
                    Open(selectedItems);
                    break;

                case ActionToDo.Print:
                    Print(selectedItems);
                    break;
            }
        }

        enum ActionToDo
        {
            OpenDocument,
            OpenPdf,
            Open,
            Print
        }
        #region Actions

        void OnMenuOpenOpening(object sender, CancelEventArgs e)
            => SetUpMenuOpenPdf();

        void SetUpMenuOpenPdf()
        {
            var visible = false;

            if (CurrentInfo is DocumentRevisionInfo info)
            {
                var docPdf = info.RevisionPdfFilePath;
                if (!String.IsNullOrEmpty(docPdf))
                {
                    // The PDF menu item is shown only when a PDF path exists and it differs from
                    // the document path, ignoring case. If the document already is the PDF, a
                    // separate PDF item would open the same file twice.
                    if (!docPdf.Equals(info.RevisionFilePath, StringComparison.CurrentCultureIgnoreCase))
                        visible = true;
                }
            }

            menuOpenPdf.Visible = visible;
            // The toolbar menu and the grid menu each have their own PDF item, so both must be
            // kept in step on every opening.
            menuGridOpenPdf.Visible = visible;
        }

        /// <summary>
        /// Events to handle the opening, printing, emailing, etc.
        /// of a saved document.
        /// </summary>
        private void OpenDocument(object sender, EventArgs e) => DoAction(ActionToDo.OpenDocument);

        /// <summary>
        /// Open file with its parent application.
        /// </summary>
        private void OpenDocuments(DocumentRevisionInfo[] revisions)
        {
            foreach (var di in revisions)
                ProcessHelper.TryOpen(di.RevisionFilePath);
        }

        private void OpenPdf(object sender, EventArgs e) => DoAction(ActionToDo.OpenPdf);

        /// <summary>
        /// Opens the associated PDF file Process.
        /// </summary>
        private void OpenPdfs(DocumentRevisionInfo[] revisions)
        {
            foreach (var di in revisions)
                ProcessHelper.TryOpen(di.RevisionPdfFilePath);
        }

        /// <summary>
        /// Open PDF file (if one exists) otherwise associated file.
        /// </summary>
        private void Open(DocumentRevisionInfo[] revisions)
        {
            foreach (var di in revisions)
            {
                // Each item has its own try block, so one failed file reports an error and the
                // loop moves on to the remaining items.
                try
                {
                    var pdf = di.RevisionPdfFilePath;

                    // The PDF path is checked on disk. If the PDF file is missing, the document
                    // opens by its own file association instead.
                    if (!String.IsNullOrEmpty(pdf) && System.IO.File.Exists(pdf))
                        CtUIHelper.OpenDocumentOrPdf(di.Number.Value, di.RevisionFilePath, di.RevisionPdfFilePath);
                    else
                        ProcessHelper.TryOpen(di.RevisionFilePath);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }
        }

        /// <summary>
        /// Prints the selected file(s).
        /// </summary>
        private void PrintFile(object sender, EventArgs e) => DoAction(ActionToDo.Print);

        /// <summary>
        /// Print the specified files.
        /// </summary>
        private void Print(DocumentRevisionInfo[] revisions)
        {
            foreach (var di in revisions)
                ProcessHelper.TryPrint(di.RevisionFilePath);
        }

        /// <summary>
        /// Creates a PDF binder and prints it.
        /// </summary>
        /// <remarks>
        /// This calls helper functions to create a PDF binder file
        /// using the selected files as input. Then it prints it.
        /// </remarks>
        private void CreatePdfBinderAndPrint(object sender, EventArgs e)
        {
            var revisions = GetSelectedItems();
            // The document file paths of the selected items are passed, not their PDF paths. The
            // selection is used directly, without the confirmation step that DoAction uses.
            var files = revisions.Select(d => d.RevisionFilePath);

            CtUIHelper.TryCombinePdfsAndPrint(files, true);
        }

        /// <summary>
        /// For the selected documents, opens explorer, at the
        /// location of the original file.
        /// </summary>
        private void OpenFileLocation(object sender, EventArgs e)
        {
            var items = GetSelectedItems();

            foreach (var di in items)
                ProcessHelper.TryOpenFileLocation(di.RevisionFilePath);
        }

        #endregion Actions

        #region Category

        /// <summary>
        /// Gets the category path of the current selection.
        /// </summary>
        public string Category => ctlCategoryTree.Category;

        #endregion Category

        #region Details Pane

        void OnShowTreeCheckedChanged(object sender, EventArgs e)
        {
            this.splitTree.Panel1Collapsed = !chkShowTree.Checked;
            // While the tree is shown, the grid panel gets a 1-pixel left padding. It is set back
            // to 0 when the tree is collapsed, and the other padding sides are kept.
            int left = chkShowTree.Checked ? 1 : 0;
            var padding = this.splitDetails.Panel1.Padding;
            this.splitDetails.Panel1.Padding = new Padding(left,
                padding.Top, padding.Right, padding.Bottom);
        }

        void SetUpDetailsPane()
        {
            // The detail rows are added only once. A repeat call on reload would add a duplicate
            // set of bound rows.
            if (m_isDetailsPaneInitialised) return;

            pnlDetailsBottom.SuspendLayout();
            // Layout and drawing are both suspended while the rows are added, so the panel is laid
            // out and painted once, not once per row.
            pnlDetailsBottom.SuspendDrawing();

            var helper = new DetailsPaneHelper();
            helper.Add(pnlDetailsBottom, bindList, DocumentRevisionInfo.RevisionFilePathProperty, StringsBiz.FilePath, LinkType.OpenRevisionFolder, 0);
            helper.Add(pnlDetailsBottom, bindList, DocumentRevisionInfo.RevisionCodeProperty, StringsBiz.Revision, 0);
            helper.Add(pnlDetailsBottom, bindList, DocumentRevisionInfo.AlternativeNumberProperty, false, 0);
            helper.Add(pnlDetailsBottom, bindList, DocumentRevisionInfo.OutIssueNumbersProperty, StringsCtb.OutIssues, 0);
            helper.Add(pnlDetailsBottom, bindList, DocumentRevisionInfo.TagsProperty, false , 0);
            helper.Add(pnlDetailsBottom, bindList, DocumentRevisionInfo.Title1Property, false, 0);
            helper.Add(pnlDetailsBottom, bindList, DocumentRevisionInfo.Title2Property, false, 0);
            helper.Add(pnlDetailsBottom, bindList, DocumentRevisionInfo.Title3Property, false, 0);
            helper.Add(pnlDetailsBottom, bindList, DocumentRevisionInfo.Title4Property, false, 0);
            helper.Add(pnlDetailsBottom, bindList, DocumentRevisionInfo.DateArchivedOrNullProperty, false, 0);
            helper.Add(pnlDetailsBottom, bindList, DocumentRevisionInfo.RevisionDescriptionProperty, StringsBiz.Description, 0);
            helper.Add(pnlDetailsBottom, bindList, DocumentRevisionInfo.RevisionDateProperty, false, 0);
            helper.Add(pnlDetailsBottom, bindList, DocumentRevisionInfo.RevisionStatusProperty, false, 0);
            helper.Add(pnlDetailsBottom, bindList, DocumentRevisionInfo.NotesProperty, true, 0);

            pnlDetailsBottom.ResumeDrawing();
            pnlDetailsBottom.ResumeLayout();

            m_isDetailsPaneInitialised = true;
        }

        void OnTxtCategorySizeChanged(object sender, EventArgs e)
            => AutoSizePnlDetailsTop();

        /// <summary>
        /// Sizes the height of the details pane with the number of controls.
        /// </summary>
        void AutoSizePnlDetailsTop()
        {
            // The height reaches the bottom of the category label, including its bottom margin.
            // For example, a label at Y 32 with height 15 and margin 0 gives a height of 47.
            pnlDetailsTop.Height = this.txtCategory.Location.Y
                + txtCategory.Height + txtCategory.Margin.Bottom;
        }
        #endregion Details Pane

        #region IHasPreviewHandler

        /// <summary>
        /// Gets file names for the preview handler, PDF , then the file revision.
        /// </summary>
        /// <returns></returns>
        string[] IHasPreviewHandler.GetFileNames(CtlPreviewHandler ctlPreviewHandler)
        {
            var info = CurrentInfo;
            // A null return means there is no file to preview. When there is a current row, the
            // PDF path is listed first and the revision file second.
            if (info == null) return null;
            return new[] { info.RevisionPdfFilePath, info.RevisionFilePath };
        }

        void OnCurrentChanged(object sender, EventArgs e)
            => ctlPreviewHandlerMenu.HandlePreview();

        #endregion IHasPreviewHandler

        #region Setup Grid

        void SetUpGridColumns(DocumentCollectionType documentCollectionType, DocumentPropertyTypeEnum[] usedDocumentPropertyTypes)
        {
            // Columns are built only on the first load. Later reloads keep the existing columns
            // and the document type passed in the first call.
            if (m_isGridColumnsSetUp) return;

            ((ISupportInitialize)this.grid).BeginInit();
            this.grid.AutoGenerateColumns = false;

            // Synchronous columns that don't require back end processing
            this.colSelected = GridDocument.AddColSelected(grid);
            grid.AddImageFileTypeColumn(DocumentRevisionInfo.FileExtensionProperty.Name);
            GridDocument.AddColFileExtensionNoDot(grid);
            GridDocument.AddColCategorySort(grid, true);
            GridDocument.AddColNumber(grid, true);
            GridDocument.AddColRev(grid);
            GridDocument.AddColTags(grid);
            GridDocument.AddColOutIssueNumbers(grid, true);
            GridDocument.AddGridColumn(grid, DocumentPropertyTypeEnum.AlternativeNumber, true);
            GridDocument.AddGridColumn(grid, DocumentPropertyTypeEnum.Title1, true);
            GridDocument.AddGridColumn(grid, DocumentPropertyTypeEnum.Title2, true);
            GridDocument.AddGridColumn(grid, DocumentPropertyTypeEnum.Title3, true);
            GridDocument.AddGridColumn(grid, DocumentPropertyTypeEnum.Title4, true);
            GridDocument.AddColRevisionDescription(grid);
            GridDocument.AddColRevisionDate(grid);
            GridDocument.AddColRevisionStatus(grid);
            GridDocument.AddColRevisionFileName(grid);
            GridDocument.AddColFolderPath(grid);

            // Make sure there is at least one fill column so the colSelected column displays 
            // with the correct width
            if (!grid.HasAnyFillColumn()) grid.AddBlankFillColumn();

            // Bind the list
            this.grid.DataSource = this.bindList;

            ((ISupportInitialize)this.grid).EndInit();

            m_isGridColumnsSetUp = true;
        }

        #endregion Setup Grid

        #region Context Menus

        /// <summary>
        /// Sets up the context menus for the grid and toolbar buttons
        /// </summary>
        void SetUpContextMenus()
        {
            //////////////////////////////////////////////
            // Master context menu for Grid And Button //
            ////////////////////////////////////////////

            var menu = new ContextMenuStrip();
            var items = menu.Items;
            var menuOpenParent = items.Add(btnOpen, toolTip, null, true);
            // The grid gets clones of the toolbar's Open items, because a menu item can belong to
            // only one menu at a time. The clones are kept in fields so the PDF item's visibility
            // can be switched.
            menuGridOpenDocument = menuOpenDocument.Clone();
            menuGridOpenPdf = menuOpenPdf.Clone();
            menuOpenParent.DropDownItems.Add(menuGridOpenDocument);
            menuOpenParent.DropDownItems.Add(menuGridOpenPdf);
            var menuPrintParent = items.Add(btnPrint, toolTip, null, true);
            menuPrintParent.DropDownItems.AddRangeClone(menuPrint.Items);
            items.Add(btnOpenFileLocation, toolTip, OpenFileLocation);
            
            items.Add("-");
            // The menu items are moved into the grid's own context menu. This is why the Opening
            // handler below is attached to grid.ContextMenuStrip, not to the local menu.
            grid.MoveMenuItemsFrom(menu);

            //////////////////////////////////////////////////
            // Tweak for document revision list grid. To set 
            // menuOpenPdf on and off depeneding on a check.
            ////////////////////////////////////////////////
            menu = grid.ContextMenuStrip;
            menu.Opening += OnGridMenuOpening;
        }

        void OnGridMenuOpening(object sender, CancelEventArgs e)
            => SetUpMenuOpenPdf();

        #endregion Context Menu

        #endregion Methods
    }
}

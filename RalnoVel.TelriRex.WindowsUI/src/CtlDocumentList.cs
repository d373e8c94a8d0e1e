/*
 * Shows the documents of one collection, or the result of a search, in a grid that a category tree
 * and an archived toggle both filter, with a details pane and a file preview beside it.
 * SetDocumentCollection stores the collection and builds the grid and tree context menus once.
 * TryLoadAsync then runs BindUIAsync, which fetches a DocumentList and chains the archived filter,
 * the tree filter, the grid's selection filter and the auto-filter columns into bindList. The
 * grid-menu fields that SetUpMenuOpenPdf and SetUpMenuSaveAsPdf write to are created by
 * SetUpContextMenus, so SetDocumentCollection is expected to run before the menus open. Toolbar
 * and menu commands act on GetSelectedItems or CurrentInfo, most of them through the DoAction
 * confirmation. OnObjectSaved and OnObjectDeleted keep the list in step with changes made
 * elsewhere, either by updating entries in place or by reloading with the stored m_searchOption.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using RalnoVel.TelriRex.Reports;
using RalnoVel.TelriRex.Office;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Csla;
using Csla.Core;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Office;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.CslaExtensions;
using Dravidor.Windows.Csla;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlDocumentList : UserControlBaseOnObjectXyz, IHasPreviewHandler, IHasReportContext
    {
        /// <summary>
        /// Search used by the last load; null means the list is loaded from DocumentCollection
        /// instead. Reload, Delete and the save and delete notifications reuse it, so a reload
        /// repeats the same query.
        /// </summary>
        private DocumentSearchOption m_searchOption = null;

        /// <summary>
        /// Owns the report button's drop-down; BindUIAsync rewires its menu and click event to the
        /// grid on every load.
        /// </summary>
        private ReportHelper m_reportHelper;

        /// <summary>
        /// Builds the controls, binds the header labels and wires the events that do not depend on
        /// a collection; everything that does depend on one is done in SetDocumentCollection.
        /// </summary>
        public CtlDocumentList()
        {
            InitializeComponent();

            SetUpBindings();

            m_reportHelper = new ReportHelper(btnCreateReport, toolTip);

            // If reading the setting throws, the error is dumped and the grid keeps its own
            // double-click handling.
            try
            {
                if (UISettings.Instance.OpenDocumentFileOnDoubleClick)
                {
                    // Switches off the grid's built-in double-click handling so that a
                    // double-click goes only to OnGridCellMouseDoubleClick, which opens the file
                    // through DoAction.
                    grid.HandleCellMouseDoubleClick = false;
                    grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
                }
            }
            catch (Exception ex)
            {
                ex.Dump();
            }

            // Makes the header row the same height as a data row.
            grid.ColumnHeadersHeight = grid.RowTemplate.Height;

            // A middle-click on a tree node opens that node's category in a new window; see
            // OnTreeMouseUp.
            ctlCategoryTree.tree.MouseUp += OnTreeMouseUp;

            // Files or folders dropped on the toolbar target become new documents in this
            // collection.
            ctlFilesDropTarget.FilesDropped += OnCtlFilesDropTargetFilesDropped;
            ctlFilesDropTarget.MemoryStreamsDropped += OnCtlFilesDropTargetMemoryStreamsDropped;
        }

        /// <summary>
        /// Convenience constructor that runs the parameterless setup and then attaches the
        /// collection, which also builds the context menus.
        /// </summary>
        public CtlDocumentList(IDocumentCollection documentCollection)
            : this()
        {
            SetDocumentCollection(documentCollection);
        }

        /// <summary>
        /// The number and category labels follow bindList's current item, and each change of
        /// current item refreshes the preview.
        /// </summary>
        private void SetUpBindings()
        {
            txtNumber.BindText(bindList, DocumentInfo.NumberProperty);
            txtCategory.BindText(bindList, SelectableCategoryReadOnlyBase<DocumentInfo>.CategoryTreeProperty);

            bindList.CurrentChanged += OnCurrentChanged;
        }


        /// <summary>
        /// Restores the saved states of the archived and tree toggles. If a restore changes
        /// Checked, that toggle's CheckedChanged handler runs; ApplyIsArchivedFilter returns early
        /// while no list has been loaded yet.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SettingsCheckBox.TryLoadIsChecked(chkShowArchived);
            SettingsCheckBox.TryLoadIsChecked(chkShowTree);
        }

        public override string HelpKeyword { get { return "document"; } }

        /// <summary>
        /// Resolved in order: the attached collection's Id, then the list's DocumentCollectionId,
        /// then Guid.Empty. A search view with no collection, whose list has no collection id, gets
        /// Guid.Empty.
        /// </summary>
        public Guid DocumentCollectionId
        {
            get
            {
                if (DocumentCollection != null)
                    return DocumentCollection.Id;
                else
                {
                    if (DocumentList != null)
                    {
                        if (DocumentList.DocumentCollectionId.HasValue)
                            return DocumentList.DocumentCollectionId.Value;
                    }

                    return Guid.Empty;
                }
            }
        }

        /// <summary>
        /// Set only through SetDocumentCollection and replaced with a clone when the same
        /// collection is saved elsewhere.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public IDocumentCollection DocumentCollection { get; private set; }

        /// <summary>
        /// Replaced on every load; the archived filter wraps it, so the filters are rebuilt
        /// whenever it changes.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public DocumentList DocumentList { get; private set; }

        /// <summary>
        /// Null when bindList is empty or its current item is not a DocumentInfo; callers check for
        /// this before use.
        /// </summary>
        private DocumentInfo CurrentInfo
        {
            get => bindList.Current as DocumentInfo;
        }

        /// <summary>
        /// One panel per document property type, filled once by SetUpDetailsPane.
        /// SetUpDetailsPanelsForDocumentClass shows only the panels whose type belongs to the
        /// current document's class.
        /// </summary>
        private Dictionary<DocumentPropertyTypeEnum, Panel> m_detailsPanels = new Dictionary<DocumentPropertyTypeEnum, Panel>();

        /// <summary>
        /// Keeps the menus from being built twice when SetDocumentCollection is called again.
        /// </summary>
        private bool m_hasSetUpContextMenus = false;

        /// <summary>
        /// Attaches the collection (which may be null), adjusts which commands are visible, and on
        /// the first call builds the grid and tree context menus.
        /// </summary>
        internal void SetDocumentCollection(IDocumentCollection documentCollection)
        {
            DocumentCollection = documentCollection;

            var guid = Guid.Empty;

            if (documentCollection != null)
                guid = documentCollection.Id;

            // Gives each collection's grid its own Name; every instance without a collection uses
            // the Guid.Empty form of the name.
            grid.Name = "grid" + guid.ToString();

            // Without a collection, the commands that need one are hidden. btnNew must be disabled
            // before SetUpContextMenus runs, because that method adds the New entries only while
            // btnNew is enabled.
            if (documentCollection == null)
            {
                btnNew.Enabled = false;
                ctlFilesDropTarget.Visible = false;

                menuDuplicateViewInNewWindow.Visible = false;
                menuMore_0.Visible = false;
                menuCopyDocumentsFromAnotherProject.Visible = false;
                menuMore_2.Visible = false;
                menuImportDocumentFilesFromFolder.Visible = false;
                menuMoveDocumentRevisionFiles.Visible = false;
                menuMore_4.Visible = false;
                menuReviewRelatedFiles.Visible = false;

            }
            else
            {
                // The revision-file mover is hidden in the designer and appears only when a
                // collection is attached.
                menuMoveDocumentRevisionFiles.Visible = true;
            }

            // The menus are built on the first call only. The New entries and the tree menu's New
            // item therefore reflect whether the first collection passed in was null.
            if (!m_hasSetUpContextMenus)
            {
                SetUpContextMenus();
                SetUpTreeContextMenu();
                m_hasSetUpContextMenus = true;
            }
        }

        /// <summary>
        /// True while BindUIAsync is running, from before the fetch until its finally block.
        /// </summary>
        public bool IsLoading { get; private set; } = false;

        /// <summary>
        /// Fetches a fresh list. A null search option loads every document of the attached
        /// collection.
        /// </summary>
        public async Task TryLoadAsync(DocumentSearchOption searchOption = null)
        {
            await BindUIAsync(null, searchOption);
        }

        /// <summary>
        /// Binds a list that was already loaded elsewhere instead of fetching one. The tree node is
        /// selected only after binding, because BindUIAsync rebuilds the tree.
        /// </summary>
        public async Task TryLoadAsync(DocumentList clonedDocumentList, string treeNodeFullPathToSelect)
        {
            await BindUIAsync(clonedDocumentList, null);

            if (!string.IsNullOrEmpty(treeNodeFullPathToSelect))
                ctlCategoryTree.tree.SelectNode(treeNodeFullPathToSelect);
        }

        /// <summary>
        /// Loads or takes a list and rebinds the whole view. Reload passes awaitSecondaryData as
        /// true, so secondary data arrives before the UI is re-enabled; every other caller binds
        /// first and then loads that data in the background.
        /// </summary>
        private async Task BindUIAsync(DocumentList clonedDocumentList, DocumentSearchOption searchOption, bool awaitSecondaryData = false)
        {
            // Stored before the try block, so a later reload repeats this query even if this load
            // fails.
            m_searchOption = searchOption;

            // The header block is collapsed to zero height while loading, and this height is put
            // back in the finally block.
            int pnlDetailsTopHeight = pnlDetailsTop.Height;

            try
            {
                // Lets the tree prepare before the list is replaced; AfterBindUI below closes the
                // bracket.
                ctlCategoryTree.BeforeBindUI(bindList, grid);

                IsLoading = true;

                // Remembers the current document so the same Id can be selected again after the
                // rebind.
                var selectedInfo = CurrentInfo;

                var tree = ctlCategoryTree.tree;

                // Disables the toolbar and the grid/preview area so that no command runs against a
                // half-bound list.
                pnlTop.Enabled = false;
                splitPreview.Enabled = false;

                grid.IsLoading = true;

                pnlDetailsTop.Height = 0;

                // The preview is released before the list changes; the next current-item change
                // loads a preview again.
                ctlPreviewHandler.UnloadPreviewHandler();

                // A supplied list is bound as it is, with no fetch and no carrying over of the
                // earlier selection.
                if (clonedDocumentList != null)
                {
                    DocumentList = clonedDocumentList;
                }
                else
                {
                    // Kept so that the new list can take over the selection of the one it
                    // replaces.
                    var oldDocumentList = DocumentList;

                    // Shows an ellipsis animation on the parent while the fetch runs; it ends when
                    // the using block is left.
                    using (new EllipsisAnimator(this.Parent))
                    {
                        // A search option takes precedence over the attached collection.
                        if (searchOption != null)
                            DocumentList = await DocumentList.GetListAsync(searchOption);
                        else
                            DocumentList = await DocumentList.GetListAsync(DocumentCollection);

                        if (awaitSecondaryData)
                            await TryLoadSecondaryDataAsync();
                    }

                    // Passes the previous list to the new one so that its selected items can be
                    // marked there too.
                    DocumentList.SelectItems(oldDocumentList);
                }

                // Stays null when no collection is attached and is handed on that way to the
                // column and property-type setup.
                DocumentCollectionType documentCollectionType = null;

                if (DocumentCollection != null)
                {
                    var documentCollectionTypeId = DocumentCollection.DocumentCollectionTypeId;
                    documentCollectionType = await DocumentCollectionType.GetCachedDocumentCollectionTypeAsync(documentCollectionTypeId);
                }

                // Both property-type lists are fetched on every load, even though the columns are
                // built only on the first one.
                var usedDocumentPropertyTypes = await CtUIHelper.TryGetUsedDocumentPropertyTypesOrDefaultAsync();
                var allowableDocumentPropertyTypes = await CtUIHelper.TryGetAllowableDocumentPropertyTypesAsync(documentCollectionType);

                // Has no effect after the first load; see m_isGridColumnsSetUp.
                SetUpGridColumns(documentCollectionType, usedDocumentPropertyTypes, allowableDocumentPropertyTypes);

                // Has no effect after the first load; see m_isDetailsPaneInitialised.
                await SetUpDetailsPaneAsync();

                this.SetGrid(grid);

                // Filter chain, innermost first: archived filter over DocumentList, then the tree
                // filter, then the grid's selection filter, then the auto-filter columns, with
                // bindList bound to the outermost. Placing the archived filter first means the
                // tree and the footer count only documents that are not hidden as archived.
                m_filterIsArchived = new FilterableBindingList<DocumentInfo>(DocumentList);

                m_filterTree = ctlCategoryTree.LoadTree(bindList, m_filterIsArchived);

                var filterSelected = grid.CreateFilter(m_filterTree);
                var filterAuto = GridDocument.BindAutoFilterColumns(grid, filterSelected);

                // Sorts by the category sort key and connects the search box to the bound list.
                bindList.BindUI(filterAuto, SelectableCategoryReadOnlyBase<DocumentInfo>.CategorySortProperty, grid, searchBox);

                // Passes false so the tree is not loaded a second time, since it was just loaded
                // from this same archived filter.
                ApplyIsArchivedFilter(false);

                // Counts the documents that pass the archived filter; for example, 40 documents
                // with 5 archived and the toggle unchecked give 35.
                gridFooter.Total = m_filterIsArchived.Count;

                m_reportHelper.SetUpMenuAndClickEvent(grid);

                grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();

                // for embedded grid within FormOpenDocument etc.
                if (DocumentCollection == null)
                    ShowColOwner();

                ctlCategoryTree.AfterBindUI(bindList, grid);

                // Moves back to the document that was current before the reload, found by Id in
                // the new list.
                if (selectedInfo != null)
                    bindList.SetPosition(selectedInfo.Id);

                // Records the collection among the main window's recent collections, but only when
                // a main window exists.
                if (DocumentList.DocumentCollectionId.HasValue)
                {
                    if (FormMain.InstanceExists) 
                        FormMain.Instance.AddRecentDocumentCollection(DocumentList.DocumentCollectionId.Value);
                }

                // Started without awaiting. Its own try/catch reports any failure, and it
                // refreshes the bindings once it completes.
                if (!awaitSecondaryData)
                    TryLoadSecondaryDataAsync();

            }
            catch (Exception ex)
            {
                // Load errors are reported, and the finally block still re-enables the UI and
                // clears the loading flags.
                FormMessage.ShowError(ex);
            }
            finally
            {
                pnlDetailsTop.Height = pnlDetailsTopHeight;

                grid.IsLoading = false;

                splitPreview.Enabled = true;
                pnlTop.Enabled = true;

                IsLoading = false;

                // Recomputes the header height from the category label, which replaces the height
                // restored above with one that fits the current label.
                AutoSizePnlDetailsTop();
            }
        }

        /// <summary>
        /// Loads outgoing issue numbers and then the other secondary data into the current list.
        /// ResetBindings(false) refreshes the shown values without treating it as a change to the
        /// list's structure.
        /// </summary>
        private async Task TryLoadSecondaryDataAsync()
        {
            if (DocumentList == null)
                return;

            try
            {
                await DocumentList.LoadOutIssueNumbersAsync();
                await DocumentList.LoadDocumentSecondaryDataAsync();
                bindList.ResetBindings(false);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            
        }

        /// <summary>
        /// Innermost filter, created on each load over DocumentList; null until the first load.
        /// </summary>
        private FilterableBindingList<DocumentInfo> m_filterIsArchived;
        /// <summary>
        /// The filtered list the tree produced on the last load; the by-category editor uses its
        /// ids.
        /// </summary>
        private FilterableBindingList<DocumentInfo> m_filterTree;

        /// <summary>
        /// When the toggle is checked the filter is removed and every document shows; when it is
        /// unchecked, only documents whose IsArchived is false remain. By default the tree and the
        /// footer total are then recomputed.
        /// </summary>
        private void ApplyIsArchivedFilter(bool loadTree = true)
        {
            // Null before the first load, for example when OnLoad restores the toggle.
            if (m_filterIsArchived == null)
                return;

            if (chkShowArchived.Checked)
                m_filterIsArchived.RemoveFilter();
            else
                m_filterIsArchived.ApplyFilter(DocumentInfo.IsArchivedProperty.Name, false);

            if (loadTree)
                LoadTree();
        }

        /// <summary>
        /// Handler for the archived toggle; it reloads the tree so the category counts follow the
        /// filter.
        /// </summary>
        private void ApplyArchivedFilter(object sender, EventArgs e)
        {
            ApplyIsArchivedFilter();
        }

        /// <summary>
        /// Loads the tree from the archived filter only, without the bindList argument that
        /// BindUIAsync passes.
        /// </summary>
        private void LoadTree()
        {
            gridFooter.Total = m_filterIsArchived.Count;
            ctlCategoryTree.LoadTree(m_filterIsArchived);
        }

        /// <summary>
        /// Documents selected in the grid; callers check Length for the case where nothing is
        /// selected.
        /// </summary>
        private DocumentInfo[] GetSelectedItems()
        {
            return grid.GetSelectedDataBoundItems<DocumentInfo>();
        }

        /// <summary>
        /// Word shown in the confirmation dialog for each action; any action without an entry gets
        /// an empty string.
        /// </summary>
        private string GetVerb(ActionToDo action)
        {
            switch (action)
            {
                case ActionToDo.Edit:
                    return StringsBiz.Edit;

                case ActionToDo.OpenDocument:
                case ActionToDo.OpenPdf:
                case ActionToDo.Open:
                    return StringsBiz.Open;

                case ActionToDo.Print:
                    return StringsBiz.Print;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Asks once whether to apply the action to every selected document or only to the current
        /// one. Yes keeps the selection, No narrows it to the current document, and any other
        /// answer cancels. For example, with three rows selected, No opens only the current row.
        /// </summary>
        private void DoAction(ActionToDo action)
        {
            var documents = GetSelectedItems();
            var document = CurrentInfo;

            var verb = GetVerb(action);

            var result = UIHelper.ShowConfirmMultipleItems(verb, documents.Length, StringsBiz.Documents, document);

            switch (result)
            {
                case DialogResult.Yes:
                    // do action for selected
                    break;
                case DialogResult.No:
                    documents = new DocumentInfo[] { document };
                    break;
                default:
                    return;
            }

            switch (action)
            {
                case ActionToDo.Edit:
                    Edit(documents);
                    break;

                case ActionToDo.OpenDocument:
                    OpenDocuments(documents);
                    break;

                case ActionToDo.OpenPdf:
                    OpenPdfs(documents);
                    break;

                case ActionToDo.Open:
                    Open(documents);
                    break;

                case ActionToDo.Print:
                    Print(documents);
                    break;
            }

        }

        /// <summary>
        /// Starts a new document, prefilled with the top-level category of the selected tree node.
        /// </summary>
        private void New(object sender, EventArgs e)
        {
            var category = GetSelectedCategory();
            FormMain.Instance.NewDocument(DocumentCollection, category);
        }

        /// <summary>
        /// Opens the multiple-document add window, prefilled with the same top-level category.
        /// </summary>
        private void AddDocuments(object sender, EventArgs e)
        {
            var category = GetSelectedCategory();
            FormMain.Instance.AddDocuments(DocumentCollection, category);
        }

        /// <summary>
        /// Takes the first backslash-separated segment of the selected node's Tag, trimmed. A Tag
        /// of "Drawings\Civil" gives "Drawings"; the root node gives an empty string.
        /// </summary>
        private string GetSelectedCategory()
        {
            var category = string.Empty;
            var tree = ctlCategoryTree.tree;

            var node = tree.SelectedNode;

            if (node == tree.Nodes[0])
                return category;

            var path = node.Tag.ToString();
            var split = path.Split(new char[] { '\\' });

            if (split.Length != 0)
                category = split[0].Trim();

            return category;
        }

        /// <summary>
        /// Opens a separate editor for each document id.
        /// </summary>
        private void Edit(DocumentInfo[] documents)
        {
            if (documents.Length == 0)
                return;

            foreach (var info in documents)
                FormMain.Instance.EditDocument(info.Id);
        }

        private void Edit(object sender, EventArgs e)
        {
            DoAction(ActionToDo.Edit);
        }

        /// <summary>
        /// Opens one multiple-document editor for the documents selected in the grid.
        /// </summary>
        private void EditWithMultipleDocumentsEditor(object sender, EventArgs e)
        {
            var docs = GetSelectedItems();
            var docIds = docs.GetIds();

            FormMain.Instance.EditDocumentsAsync(DocumentCollection, docIds);
        }

        /// <summary>
        /// Uses the documents the tree filter lets through rather than the grid selection, so the
        /// editor shows the selected category's documents.
        /// </summary>
        private void EditByCategoryWithMultipleDocumentsEditor(object sender, EventArgs e)
        {
            var documentIds = m_filterTree.GetIds();
            FormMain.Instance.EditDocumentsAsync(DocumentCollection, documentIds);
        }

        /// <summary>
        /// The confirmation splits the selection into documents that can and cannot be deleted, and
        /// only the first group is processed. Each record is deleted in turn, then announced, any
        /// open window for it is closed, and the user is offered to delete its files. Both
        /// file-deletion modes are passed by ref, so a "do this for all" choice carries on to the
        /// documents that follow.
        /// </summary>
        private async void Delete(object sender, EventArgs e)
        {
            DocumentInfo[] canDelete;
            DocumentInfo[] cannotDelete;

            if (!AuthorisationHelperUI.ShowConfirmDeleteMessageBox(grid, out canDelete, out cannotDelete))
                return;

            try
            {
                // Counts down for each document; with three documents the file dialogs see 3, 2
                // and 1, and the "for all" box appears only while more than one remains.
                int numberRemaining = canDelete.Length;

                var deleteFileMode = DeleteDocumentFilesMode.Prompt;
                var deleteFilesMode = DeleteDocumentFilesMode.Prompt;

                foreach (var document in canDelete)
                {
                    // Awaited one at a time. An exception stops the loop at that document, so the
                    // ones after it are not deleted, and the reload below still runs.
                    await Document.DeleteDocumentAsync(document.Id);

                    // Sending this control as the sender makes this instance's own OnObjectDeleted
                    // ignore the event.
                    ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(Document), document.Id);
                    FormMain.Close(document.Id);

                    DeleteDocumentFiles(document, numberRemaining, ref deleteFileMode, ref deleteFilesMode);

                    numberRemaining--;
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            // The reload is started but not awaited.
            Task ignored = TryLoadAsync(m_searchOption);
        }

        /// <summary>
        /// Offers to delete the revision file, plus the PDF if there is one. When a separate PDF
        /// exists, a four-way dialog is shown and allDeleteFilesMode is used; otherwise a yes/no
        /// dialog for the source file is shown and allDeleteFileMode is used. Errors are reported
        /// here, so the Delete loop carries on.
        /// </summary>
        private void DeleteDocumentFiles(DocumentInfo document, int numberRemaining, ref DeleteDocumentFilesMode allDeleteFileMode, ref DeleteDocumentFilesMode allDeleteFilesMode)
        {
            try
            {
                var docFilePath = document.RevisionFilePath;
                var pdfFilePath = document.RevisionPdfFilePath;

                var docExtension = Path.GetExtension(docFilePath);
                var pdfExtension = Path.GetExtension(pdfFilePath);

                bool docFileExists = File.Exists(docFilePath);

                // If the revision file is missing, nothing is offered, not even an existing PDF.
                if (!docFileExists)
                    return;

                bool pdfFileExists = File.Exists(pdfFilePath);

                // Compared case-insensitively, so a document whose revision file is itself the PDF
                // takes the single-file branch.
                if (pdfFileExists && !docFilePath.Equals(pdfFilePath, StringComparison.CurrentCultureIgnoreCase))
                {
                    // A remembered "for all" choice skips the dialog; Prompt means the user still
                    // has to be asked.
                    var deleteMode = allDeleteFilesMode;

                    if (deleteMode == DeleteDocumentFilesMode.Prompt)
                    {
                        var msg = new FormMessage();
                        msg.Caption = StringsCtw.DeleteDocumentFilesCaption;
                        msg.InstructionText = string.Format(StringsCtw.DeleteDocumentFilesInstruction, document.Number);
                        msg.MessageText = docFilePath + Environment.NewLine + Environment.NewLine + pdfFilePath;

                        msg.IsOKVisible = true;
                        msg.IsYesVisible = true;
                        msg.IsRetryVisible = true;
                        msg.IsCancelVisible = true;

                        if (numberRemaining > 1)
                            msg.FooterCheckBoxText = StringsWin.DoThisForAllItems + " (" + numberRemaining.ToString() + ")";

                        // Button mapping: OK deletes the source file only, Yes the PDF only, Retry
                        // both, and Cancel, labelled No, keeps both. Cancel is the accept button,
                        // so pressing Enter keeps the files.
                        msg.SetButtonText(FormMessageStandardButton.OK, string.Format(StringsCtw.Delete0Only, docExtension));
                        msg.SetButtonText(FormMessageStandardButton.Yes, string.Format(StringsCtw.Delete0Only, pdfExtension));
                        msg.SetButtonText(FormMessageStandardButton.Retry, string.Format(StringsCtw.Delete0And1, docExtension, pdfExtension));
                        msg.SetButtonText(FormMessageStandardButton.Cancel, StringsBiz.No);

                        msg.SetAcceptButton(FormMessageStandardButton.Cancel);
                        msg.SetIconWarning();

                        // Any result not listed leaves deleteMode at Prompt, which matches no case
                        // in the switch below, so nothing is deleted.
                        switch (msg.ShowDialog())
                        {
                            case DialogResult.OK:
                                deleteMode = DeleteDocumentFilesMode.DeleteDocOnly;
                                break;
                            case DialogResult.Yes:
                                deleteMode = DeleteDocumentFilesMode.DeletePdfOnly;
                                break;
                            case DialogResult.Retry:
                                deleteMode = DeleteDocumentFilesMode.DeleteDocAndPdf;
                                break;
                            case DialogResult.Cancel:
                                deleteMode = DeleteDocumentFilesMode.No;
                                break;
                        }

                        // With the footer box checked, this choice becomes the mode for the
                        // remaining documents that have a separate PDF.
                        if (msg.IsFooterCheckBoxChecked)
                            allDeleteFilesMode = deleteMode;
                    }

                    switch (deleteMode)
                    {
                        case DeleteDocumentFilesMode.DeleteDocOnly:
                            File.Delete(docFilePath);
                            break;
                        case DeleteDocumentFilesMode.DeletePdfOnly:
                            File.Delete(pdfFilePath);
                            break;
                        case DeleteDocumentFilesMode.DeleteDocAndPdf:
                            File.Delete(docFilePath);
                            File.Delete(pdfFilePath);
                            break;
                    }

                }
                else
                {
                    // If the single-file choice is still Prompt but the two-file choice remembered
                    // for all included deleting the source file, single-file documents now delete
                    // their source file without asking. If DeletePdfOnly or No was remembered, the
                    // single-file dialog still appears.
                    if (allDeleteFileMode == DeleteDocumentFilesMode.Prompt)
                    {
                        if (allDeleteFilesMode == DeleteDocumentFilesMode.DeleteDocOnly || allDeleteFilesMode == DeleteDocumentFilesMode.DeleteDocAndPdf)
                            allDeleteFileMode = DeleteDocumentFilesMode.DeleteDocOnly;
                    }

                    var deleteMode = allDeleteFileMode;

                    if (deleteMode == DeleteDocumentFilesMode.Prompt)
                    {
                        var msg = new FormMessage();
                        msg.Caption = StringsCtw.DeleteDocumentFileCaption;
                        msg.InstructionText = string.Format(StringsCtw.DeleteDocumentFileInstruction, document.Number);
                        msg.MessageText = docFilePath;

                        msg.IsYesVisible = true;
                        msg.IsNoVisible = true;

                        if (numberRemaining > 1)
                            msg.FooterCheckBoxText = StringsWin.DoThisForAllItems + " (" + numberRemaining.ToString() + ")";

                        // No is the accept button, so pressing Enter keeps the file.
                        msg.SetAcceptButton(FormMessageStandardButton.No);
                        msg.SetIconWarning();

                        // Any other result leaves deleteMode at Prompt and nothing is deleted.
                        switch (msg.ShowDialog())
                        {
                            case DialogResult.Yes:
                                deleteMode = DeleteDocumentFilesMode.DeleteDocOnly;
                                break;
                            case DialogResult.No:
                                deleteMode = DeleteDocumentFilesMode.No;
                                break;
                        }

                        // With the footer box checked, the yes/no answer is reused for the
                        // remaining single-file documents.
                        if (msg.IsFooterCheckBoxChecked)
                            allDeleteFileMode = deleteMode;
                    }

                    if (deleteMode == DeleteDocumentFilesMode.DeleteDocOnly)
                        File.Delete(docFilePath);
                }


            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        

        /// <summary>
        /// Reloads with the last query and waits for the secondary data before the UI is
        /// re-enabled.
        /// </summary>
        private async void Reload(object sender, EventArgs e)
        {
            await BindUIAsync(null, m_searchOption, true);
        }

        /// <summary>
        /// A middle-click edits. OnGridCellMouseDown has already made the clicked cell current, so
        /// DoAction uses that row.
        /// </summary>
        private void OnGridCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
                DoAction(ActionToDo.Edit);
        }

        /// <summary>
        /// Registered only when the open-on-double-click setting is on. Only a left double-click on
        /// a data row opens the document.
        /// </summary>
        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.IsMouseButtonLeftAndRowIndexData())
                DoAction(ActionToDo.Open);
        }

        /// <summary>
        /// The PDF entry's visibility is decided each time the menu opens, based on the current
        /// document.
        /// </summary>
        private void OnMenuOpenOpening(object sender, CancelEventArgs e)
        {
            SetUpMenuOpenPdf();
        }

        /// <summary>
        /// The PDF entry appears when the current document has a PDF path that differs, ignoring
        /// case, from its revision file path. Whether the file exists is not checked. The toolbar
        /// item and the grid-menu item are updated together.
        /// </summary>
        private void SetUpMenuOpenPdf()
        {
            bool visible = false;

            var info = CurrentInfo;

            if (info != null)
            {
                var pdf = info.RevisionPdfFilePath;

                if (!string.IsNullOrEmpty(pdf))
                {
                    if (!pdf.Equals(info.RevisionFilePath, StringComparison.CurrentCultureIgnoreCase))
                        visible = true;
                }
            }
            

            menuOpenPdf.Visible = visible;
            menuGridOpenPdf.Visible = visible;
        }

        private void OpenDocument(object sender, EventArgs e)
        {
            DoAction(ActionToDo.OpenDocument);
        }

        /// <summary>
        /// Opens each revision file with its associated program.
        /// </summary>
        private void OpenDocuments(DocumentInfo[] documents)
        {
            foreach (var doc in documents)
                ProcessHelper.TryOpen(doc.RevisionFilePath);
        }

        private void OpenPdf(object sender, EventArgs e)
        {
            DoAction(ActionToDo.OpenPdf);
        }

        /// <summary>
        /// Opens each PDF path as it is; documents without a PDF path are passed through unchanged.
        /// </summary>
        private void OpenPdfs(DocumentInfo[] documents)
        {
            foreach (var doc in documents)
                ProcessHelper.TryOpen(doc.RevisionPdfFilePath);
        }

        /// <summary>
        /// When an existing PDF is present, CtUIHelper chooses between the PDF and the source file;
        /// otherwise the revision file is opened. Errors are caught per document, so one failure
        /// does not stop the others.
        /// </summary>
        private void Open(DocumentInfo[] documents)
        {
            foreach (var doc in documents)
            {
                try
                {
                    var pdf = doc.RevisionPdfFilePath;

                    if (!string.IsNullOrEmpty(pdf) && File.Exists(pdf))
                        CtUIHelper.OpenDocumentOrPdf(doc.Number.Value, doc.RevisionFilePath, doc.RevisionPdfFilePath);
                    else
                        ProcessHelper.TryOpen(doc.RevisionFilePath);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }
        }

        private void PrintFile(object sender, EventArgs e)
        {
            DoAction(ActionToDo.Print);
        }

        /// <summary>
        /// Sends each revision file to the default print handler.
        /// </summary>
        private void Print(DocumentInfo[] documents)
        {
            foreach (var doc in documents)
                ProcessHelper.TryPrint(doc.RevisionFilePath);
        }

        /// <summary>
        /// Passes the revision file paths in selection order; CreatePdfBinder sorts by number
        /// first.
        /// </summary>
        private void CreatePdfBinderAndPrint(object sender, EventArgs e)
        {
            var documents = GetSelectedItems();
            var files = documents.Select(d => d.RevisionFilePath);

            CtUIHelper.TryCombinePdfsAndPrint(files);
        }

        /// <summary>
        /// Opens one file-location window for each selected document.
        /// </summary>
        private void OpenFileLocation(object sender, EventArgs e)
        {
            var documents = GetSelectedItems();

            foreach (var doc in documents)
                ProcessHelper.TryOpenFileLocation(doc.RevisionFilePath);
        }

        /// <summary>
        /// Asks which files to attach, then puts all of them into a single mail message. Yes, which
        /// attaches PDFs only, is the accept button. Files that do not exist are skipped without a
        /// message.
        /// </summary>
        private void EmailFile(object sender, EventArgs e)
        {
            var documents = GetSelectedItems();

            if (documents.Length == 0)
                return;

            bool addDocAttachment = false;
            bool addPdfAttachment = false;

            var msg = new FormMessage();
            msg.Caption = StringsCtw.EmailDocumentsCaption;
            msg.InstructionText = StringsCtw.EmailDocumentsInstruction;
            msg.IsOKVisible = true;
            msg.IsYesVisible = true;
            msg.IsRetryVisible = true;
            msg.IsCancelVisible = true;
            msg.SetButtonText(FormMessageStandardButton.OK, StringsCtw.DocumentOnly);
            msg.SetButtonText(FormMessageStandardButton.Yes, StringsCtw.PdfOnly);
            msg.SetButtonText(FormMessageStandardButton.Retry, StringsCtw.DocumentAndPdf);
            msg.SetAcceptButton(FormMessageStandardButton.Yes);

            switch (msg.ShowDialog())
            {
                case DialogResult.OK:
                    addDocAttachment = true;
                    break;
                case DialogResult.Yes:
                    addPdfAttachment = true;
                    break;
                case DialogResult.Retry:
                    addDocAttachment = true;
                    addPdfAttachment = true;
                    break;
                case DialogResult.Cancel:
                    return;
            }

            // Collects the attachments, and SendMailPopup then shows one message containing all of
            // them.
            var mapi = new MapiHelper();

            try
            {
                foreach (var doc in documents)
                {
                    if (addDocAttachment)
                    {
                        if (File.Exists(doc.RevisionFilePath))
                            mapi.AddAttachment(doc.RevisionFilePath);
                    }
                        

                    if (addPdfAttachment)
                    {
                        if (File.Exists(doc.RevisionPdfFilePath))
                            mapi.AddAttachment(doc.RevisionPdfFilePath);
                    }

                }

                mapi.SendMailPopup();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        private void OnMenuPdfOpening(object sender, CancelEventArgs e)
        {
            SetUpMenuSaveAsPdf();
        }

        /// <summary>
        /// Visibility depends on the current document only; SaveAsPdf then acts on the whole
        /// selection and skips documents that cannot be converted.
        /// </summary>
        private void SetUpMenuSaveAsPdf()
        {
            var info = CurrentInfo;

            bool visible = info != null && info.CanSaveAsPdf;

            menuSaveAsPdf.Visible = visible;
            menuGridSaveAsPdf.Visible = visible;
        }

        /// <summary>
        /// Runs the conversion on the thread pool without awaiting it, so the UI stays usable. The
        /// selection is captured before the task starts.
        /// </summary>
        private void SaveAsPdf(object sender, EventArgs e)
        {
            var documents = GetSelectedItems();
            var ignored = Task.Run(() => SaveAsPdfAsync(documents));
        }

        /// <summary>
        /// Runs synchronously on its calling thread. It converts each revision file and then opens
        /// the file whose name only changes its extension to .pdf, so "A-100.docx" opens
        /// "A-100.pdf".
        /// </summary>
        private static void SaveAsPdfAsync(DocumentInfo[] documents)
        {
            foreach (var doc in documents)
            {
                if (!doc.CanSaveAsPdf)
                    continue;

            // Errors are caught per document, so the loop goes on to the next one.
            try
            {
                    var path = doc.RevisionFilePath;

                    DocxConverter.SaveAsPdf(path);

                    path = Path.ChangeExtension(path, ".pdf");

                    ProcessHelper.TryOpen(path);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }
        }

        /// <summary>
        /// Orders the selection by document number and passes the revision file paths to the
        /// binder, which asks where to save.
        /// </summary>
        private void CreatePdfBinder(object sender, EventArgs e)
        {
            var documents = GetSelectedItems();

            var files = documents.OrderBy(d => d.Number).Select(d => d.RevisionFilePath);

            CtUIHelper.TryCombinePdfsAndOpenWithSaveDialog(files);
        }

        #region IHasReportContext Members

        /// <summary>
        /// Rebuilt on each read from the current list, with the selected documents as parameters.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public ReportContext ReportContext
        {
            get
            {
                var documents = GetSelectedItems();
                var documentList = DocumentList;

                var parameters = documents;

                return new ReportContext(documentList, parameters);
            }
        }

        #endregion

        private void DuplicateViewInNewWindow(object sender, EventArgs e)
        {
            DuplicateViewInNewWindow();
        }

        /// <summary>
        /// A null node means the selected tree node. The root node, or no node at all, gives an
        /// empty category, meaning the whole list. The current DocumentList goes to the new window
        /// together with the node's FullPath, not the first segment of the Tag that
        /// GetSelectedCategory uses.
        /// </summary>
        private void DuplicateViewInNewWindow(TreeNode node = null)
        {
            if (node == null)
                node = ctlCategoryTree.tree.SelectedNode;

            var cat = string.Empty;

            if (node != null && node != ctlCategoryTree.tree.Nodes[0])
                cat = node.FullPath;

            FormMain.Instance.ShowDocumentList(DocumentCollection, DocumentList, cat);
        }

        /// <summary>
        /// Does nothing when nothing is selected; otherwise audits the selected ids within the
        /// attached collection.
        /// </summary>
        private void AuditDocumentFiles(object sender, EventArgs e)
        {
            var docs = GetSelectedItems();

            if (docs.Length == 0)
                return;

            var ids = docs.GetIds();

            DocumentHelper.AuditDocumentFiles(ids, DocumentCollection);
        }

        /// <summary>
        /// Does nothing when nothing is selected.
        /// </summary>
        private void CopyDocumentFiles(object sender, EventArgs e)
        {
            var docs = GetSelectedItems();

            if (docs.Length == 0)
                return;

            var ids = docs.GetIds();

            DocumentHelper.CopyDocumentFiles(ids);
        }

        /// <summary>
        /// Reads DocumentCollection.Id; SetDocumentCollection hides this item when no collection is
        /// attached.
        /// </summary>
        private void CopyDocumentsFromAnotherProject(object sender, EventArgs e)
        {
            DocumentHelper.CopyDocumentsFromAnotherCollection(DocumentCollection.Id);
        }

        private void ImportDocumentFilesFromFolder(object sender, EventArgs e)
        {
            DocumentHelper.ImportDocumentFilesFromFolder(DocumentCollection, true);
        }

        /// <summary>
        /// Does nothing when nothing is selected; the helper receives the documents themselves
        /// rather than their ids.
        /// </summary>
        private void MoveDocumentsToAnotherCollection(object sender, EventArgs e)
        {
            var docs = GetSelectedItems();

            if (docs.Length == 0)
                return;

            DocumentHelper.MoveDocumentsToAnotherCollection(docs);
        }

        /// <summary>
        /// Opens the mover as a modal dialog for the attached collection; with no collection,
        /// nothing happens.
        /// </summary>
        private void MoveDocumentRevisionFiles(object sender, EventArgs e)
        {
            if (DocumentCollection == null)
                return;

            var form = new FormDocumentRevisionFilesMover(DocumentCollection);
            form.ShowDialog();
        }

        /// <summary>
        /// After the modal review dialog closes, the list reloads without being awaited.
        /// </summary>
        private void ReviewRelatedFiles(object sender, EventArgs e)
        {
            FormDocumentRelatedFileReviews.ShowDialog(DocumentCollection.Id);
            TryLoadAsync(m_searchOption);
        }

        #region IHasPreviewHandler Members

        public string Category
        {
            get { return ctlCategoryTree.Category; }
        }

        private static readonly string ROOT_NODE_TEXT = StringsBiz.All;

        /// <summary>
        /// Moves the tree menu's existing items aside, puts the New submenu (when a collection is
        /// attached), the by-category editor and a separator at the top, and then adds the original
        /// items back below them.
        /// </summary>
        private void SetUpTreeContextMenu()
        {
            var menu = ctlCategoryTree.menu;
            var items = menu.Items;

            var newItems = new ToolStripItem[items.Count];
            items.CopyTo(newItems, 0);
            items.Clear();

            if (DocumentCollection != null)
            {
                var menuNew = items.Add(btnNew, toolTip);
                // Clones this.menuNew, which SetUpContextMenus has just filled;
                // SetDocumentCollection calls it before this method so that the clone is not
                // empty.
                menuNew.DropDownItems.AddRangeClone(this.menuNew.Items);
            }

            var menuOpenMultipleDocumentsEditor = items.Add(StringsCtw.OpenMultipleDocumentsEditor, btnEdit.Image, EditByCategoryWithMultipleDocumentsEditor);
            var sep = items.Add("-");

            items.AddRange(newItems);
        }

        #endregion

        /// <summary>
        /// Hides or shows the tree pane and gives the grid panel a one-pixel left padding while the
        /// tree is visible, and none while it is hidden.
        /// </summary>
        private void OnShowTreeCheckedChanged(object sender, EventArgs e)
        {
            splitTree.Panel1Collapsed = !chkShowTree.Checked;

            int left = chkShowTree.Checked ? 1 : 0;
            var padding = splitDetails.Panel1.Padding;

            splitDetails.Panel1.Padding = new Padding(left, padding.Top, padding.Right, padding.Bottom);
        }

        /// <summary>
        /// A middle-click opens the node under the pointer in a new window; a click off any node
        /// does nothing.
        /// </summary>
        private void OnTreeMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                var node = ctlCategoryTree.tree.GetNodeAt(e.X, e.Y);

                if (node != null)
                    DuplicateViewInNewWindow(node);
            }
        }

        #region Drag & Drop

        /// <summary>
        /// A middle-button press makes the clicked cell current before CellMouseClick runs, so the
        /// edit acts on that row. A right-button press on a row records a box of size
        /// SystemInformation.DragSize centred on the pointer: a 4x4 size at (100, 50) gives a box
        /// at (98, 48). Any other press clears the box.
        /// </summary>
        private void OnGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }
            else if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                var dragSize = SystemInformation.DragSize;

                m_dragBoxFromMouseDown = new Rectangle(
                new Point(e.X - (dragSize.Width / 2),
                    e.Y - (dragSize.Height / 2)), dragSize);

            }
            else
                m_dragBoxFromMouseDown = Rectangle.Empty;
        }

        /// <summary>
        /// Rectangle.Empty means no right-button drag is pending.
        /// </summary>
        Rectangle m_dragBoxFromMouseDown;

        /// <summary>
        /// Once the pointer moves out of the recorded box with the right button held, a file drag
        /// starts. It carries the selected documents, or only the current one when that one is not
        /// part of the selection, and adds each PDF path that is set and differs from the source
        /// path. File existence is not checked.
        /// </summary>
        private void OnGridMouseMove(object sender, MouseEventArgs e)
        {
           
            if (e.Button == MouseButtons.Right)
            {
                if (m_dragBoxFromMouseDown != Rectangle.Empty && !m_dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    var selectedInfos = GetSelectedItems();
                    var currentInfo = CurrentInfo;

                    if (!selectedInfos.Contains(currentInfo))
                        selectedInfos = new DocumentInfo[] { currentInfo };

                    var filePaths = new List<string>();
                    foreach (var info in selectedInfos)
                    {
                        var path = info.RevisionFilePath;
                        var pdfPath = info.RevisionPdfFilePath;

                        filePaths.Add(path);

                        if (!string.IsNullOrEmpty(pdfPath))
                        {
                            if (!pdfPath.Equals(path, StringComparison.CurrentCultureIgnoreCase))
                                filePaths.Add(pdfPath);
                        }
                    }

                    var dataObj = new DataObject(DataFormats.FileDrop, filePaths.ToArray());
                    grid.DoDragDrop(dataObj, DragDropEffects.Copy);
                }
            }

            

        }

        /// <summary>
        /// Releasing any button ends the pending drag.
        /// </summary>
        private void OnGridMouseUp(object sender, MouseEventArgs e)
        {
            m_dragBoxFromMouseDown = Rectangle.Empty;
        }

        /// <summary>
        /// Accepts the drop as a link only when a file path can be read from the data; otherwise
        /// the effect is left unchanged.
        /// </summary>
        private void OnGridDragEnter(object sender, DragEventArgs e)
        {
            var filePath = e.GetFilePath();

            if (filePath == null)
                return;

            e.Effect = DragDropEffects.Link;
        }

        /// <summary>
        /// A dropped file becomes a new revision of the document under the pointer. The drop point
        /// is converted from screen to grid coordinates and must hit a cell in an existing row that
        /// is bound to a DocumentInfo; otherwise the drop is ignored.
        /// </summary>
        private void OnGridDragDrop(object sender, DragEventArgs e)
        {
            var filePath = e.GetFilePath();

            if (filePath == null)
                return;

            var location = new Point(e.X, e.Y);
            var clientLocation = grid.PointToClient(location);
            var hit = grid.HitTest(clientLocation.X, clientLocation.Y);

            if (hit.Type != DataGridViewHitTestType.Cell)
                return;

            if (!(hit.RowIndex < grid.Rows.Count))
                return;

            var row = grid.Rows[hit.RowIndex];
            var info = row.DataBoundItem as DocumentInfo;

            if (info == null)
                return;

            FormMain.Instance.AddNewDocumentRevision(info.Id, filePath);
        }

        #endregion

        /// <summary>
        /// Adds dropped files directly. Dropped folders are searched through every level of
        /// subfolder using the configured include patterns and excluded folder names, leaving out
        /// hidden folders. Paths that are neither a file nor a folder are ignored. Everything goes
        /// into one add call with an empty category.
        /// </summary>
        private void OnCtlFilesDropTargetFilesDropped(object sender, FilesDroppedEventArgs e)
        {
            var items = e.FilePaths;

            if (items == null)
                return;

            if (items.Length == 0)
                return;

            var filesPaths = new List<string>();

            try
            {
                var exts = RalnoVel.TelriRex.Business.Configuration.Instance.ImportDocumentIncludeFileTypes.ToSearchPatterns();
                var excludedFolders = RalnoVel.TelriRex.Business.Configuration.Instance.ImportDocumentExcludeFolders.GetSortedFolderNames();

                foreach (var item in items)
                {
                    if (File.Exists(item))
                        filesPaths.Add(item);
                    else if (Directory.Exists(item))
                    {
                        var dir = new DirectoryInfo(item);

                        var subDirFilesPaths = PathHelper.GetFilesExcludingHiddenDirectories(item, exts, excludedFolders, SearchOption.AllDirectories);
                        filesPaths.AddRange(subDirFilesPaths);
                    }
                }

                FormMain.Instance.AddDocuments(DocumentCollection, string.Empty, false, filesPaths.ToArray());
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Passes in-memory files to the same add call, with null in place of file paths; a null or
        /// empty array does nothing.
        /// </summary>
        private void OnCtlFilesDropTargetMemoryStreamsDropped(object sender, MemoryStreamsDroppedEventArgs e)
        {
            var streams = e.FileNameMemoryStreams;

            if (streams == null)
                return;

            if (streams.Length == 0)
                return;

            try
            {
                FormMain.Instance.AddDocuments(DocumentCollection, string.Empty, false, null, streams);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        private void CopyDocFileToClipboard(object sender, EventArgs e)
        {
            CopyFileToClipboard(true, false);
        }

        private void CopyPdfFileToClipboard(object sender, EventArgs e)
        {
            CopyFileToClipboard(false, true);
        }

        private void CopyDocAndPdfFileToClipboard(object sender, EventArgs e)
        {
            CopyFileToClipboard(true, true);
        }

        /// <summary>
        /// Builds a file-drop list: a source file is added if it exists, and a PDF if it is set,
        /// differs from the source path and exists. SetFileDropList throws on an empty list, so a
        /// selection with no matching files ends in the catch below.
        /// </summary>
        private void CopyFileToClipboard(bool copySource, bool copyPdf)
        {
            var documents = GetSelectedItems();

            var collection = new StringCollection();

            try
            {
                foreach (var doc in documents)
                {
                    var sourcePath = doc.RevisionFilePath;
                    var pdfPath = doc.RevisionPdfFilePath;

                    if (copySource)
                    {
                        if (File.Exists(sourcePath))
                            collection.Add(sourcePath);
                    }

                    if (copyPdf)
                    {
                        if (!string.IsNullOrEmpty(pdfPath))
                        {
                            if (!pdfPath.Equals(sourcePath, StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (File.Exists(pdfPath))
                                    collection.Add(pdfPath);
                            }
                        }
                    }
                }

                Clipboard.SetFileDropList(collection);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }


        /// <summary>
        /// The open shortcut runs DoAction(Open), and returning true stops the key from reaching
        /// other handlers; every other key goes to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ControlExtensions.IsOpenShortcut(keyData))
            {
                DoAction(ActionToDo.Open);
                return true;
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Set once the pane is built, even if the property types failed to load, so the property
        /// panels are not retried.
        /// </summary>
        private bool m_isDetailsPaneInitialised = false;

        /// <summary>
        /// Builds the detail panels once: first the fixed fields, then one panel per property type
        /// sorted by display name, then the trailing fields. The pane is hidden, and layout and
        /// drawing are suspended, while the panels are added.
        /// </summary>
        private async Task SetUpDetailsPaneAsync()
        {
            if (m_isDetailsPaneInitialised)
                return;

            pnlDetailsBottom.Visible = false;

            pnlDetailsBottom.SuspendLayout();
            pnlDetailsBottom.SuspendDrawing();

            var helper = new DetailsPaneHelper();

            var pnlFilePath = helper.Add(pnlDetailsBottom, bindList, DocumentInfo.RevisionFilePathProperty, StringsBiz.FilePath, LinkType.FilePath);
            var pnlRevision = helper.Add(pnlDetailsBottom, bindList, DocumentInfo.RevisionCodeProperty, StringsBiz.Revision);
            var pnlOwner = helper.Add(pnlDetailsBottom, bindList, DocumentInfo.OwnerProperty, StringsBiz.Owner);
            var pnlDocumentCollection = helper.Add(pnlDetailsBottom, bindList, DocumentInfo.DocumentCollectionNameProperty, StringsCtb.DocumentCollection);
            var pnlDocumentClass = helper.Add(pnlDetailsBottom, bindList, DocumentInfo.DocumentClassNameProperty, StringsCtb.DocumentClass);

            // A failure here is reported, but the fixed panels before and after it are still
            // added.
            try
            {
                var types = await DocumentPropertyTypeList.GetCachedListAsync();
                var sorted = types.OrderBy(d => d.DisplayName).ToArray();
                SetUpDetailsPane(sorted);
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsCtb.DocumentPropertyTypes, ex);
            }

            var pnlOutgoingDocs = helper.Add(pnlDetailsBottom, bindList, DocumentInfo.OutIssueNumbersProperty, StringsCtb.OutIssues);
            var pnlTags = helper.Add(pnlDetailsBottom, bindList, DocumentInfo.TagsProperty, false);
            var pnlDesc = helper.Add(pnlDetailsBottom, bindList, DocumentInfo.RevisionDescriptionProperty, StringsBiz.Description);
            var pnlRevDate = helper.Add(pnlDetailsBottom, bindList, DocumentInfo.RevisionDateProperty, false);
            var pnlRevStatus = helper.Add(pnlDetailsBottom, bindList, DocumentInfo.RevisionStatusProperty, false);

            var pnlNotes = helper.Add(pnlDetailsBottom, bindList, DocumentInfo.NotesProperty, true);

            // Subscribed once, guarded by m_isDetailsPaneInitialised; each change of current
            // document decides which property panels to show.
            bindList.CurrentChanged += SetUpDetailsPanelsForDocumentClass;

            pnlDetailsBottom.ResumeDrawing();
            pnlDetailsBottom.ResumeLayout();

            m_isDetailsPaneInitialised = true;
        }

        /// <summary>
        /// Adds a panel for each usable property type. Date types bind through the nullable-date
        /// property info, and types without property info are skipped. Each panel is stored under
        /// its type, so a repeated type leaves only the last panel in the map.
        /// </summary>
        private void SetUpDetailsPane(DocumentPropertyTypeInfo[] properties)
        {
            foreach (var propType in properties)
            {
                var type = propType.Type;

                if (type.IsNoneOrDeprecated())
                    continue;

                switch (type)
                {
                    // Number and the title (Title1) are included in DocumentList
                    case DocumentPropertyTypeEnum.Number:
                    case DocumentPropertyTypeEnum.Title1:
                        continue;
                }

                IPropertyInfo pi;

                switch (propType.DataType)
                {
                    case DataTypeEnum.Date:
                        pi = propType.Type.GetNullableDatePropertyInfo();
                        break;
                    default:
                        pi = propType.Type.GetPropertyInfo();
                        break;
                }

                if (pi == null)
                    continue;

                var helper = new DetailsPaneHelper();

                Panel pnl;

                // DocumentPropertyTypeEnum has no PDF member, so every property type gets a
                // plain panel (the revision file path above is the file link).
                pnl = helper.Add(pnlDetailsBottom, bindList, pi, propType.DisplayName);

                m_detailsPanels[type] = pnl;

            }
        }

        /// <summary>
        /// Hides the pane, loads the current document's class from the cache and shows only the
        /// panels whose types the class contains. The finally block shows the pane again, including
        /// after the early return for no current document.
        /// </summary>
        private async void SetUpDetailsPanelsForDocumentClass(object sender, EventArgs e)
        {
            // https://github.com/WindowsAPICodePack/WindowsAPICodePack-Shell/issues/151
            pnlDetailsBottom.Visible = false;

            try
            {
                var documentInfo = CurrentInfo;

                    if (documentInfo == null)
                        return;

                var documentClass = await DocumentClass.GetCachedDocumentClassAsync(documentInfo.DocumentClassId);

                var properties = documentClass.ToPropertyDictionary();

                foreach (var pair in m_detailsPanels)
                    pair.Value.Visible = properties.ContainsKey(pair.Key);                
            }
            catch (Exception ex)
            {
                // A failed class lookup is dumped, and the panels keep their previous visibility.
                ex.Dump();
            }
            finally
            {
                pnlDetailsBottom.Visible = true;
            }
        }

        private void OnTxtCategorySizeChanged(object sender, EventArgs e)
        {
            AutoSizePnlDetailsTop();
        }

        /// <summary>
        /// Height is the label's top plus its height plus its bottom margin; with the designer
        /// values that is 32 + 15 + 0 = 47.
        /// </summary>
        private void AutoSizePnlDetailsTop()
        {
            pnlDetailsTop.Height = txtCategory.Location.Y + txtCategory.Height + txtCategory.Margin.Bottom;
        }

        /// <summary>
        /// The columns come from the first load's collection type and property lists and are not
        /// rebuilt on later loads.
        /// </summary>
        private bool m_isGridColumnsSetUp = false;

        /// <summary>
        /// Adds the document columns and binds them to bindList, then adds a blank column that
        /// fills the remaining width.
        /// </summary>
        private void SetUpGridColumns(DocumentCollectionType documentCollectionType, DocumentPropertyTypeEnum[] usedDocumentPropertyTypes, DocumentPropertyTypeEnum[] allowableDocumentPropertyTypes)
        {
            if (m_isGridColumnsSetUp)
                return;

            GridDocument.AddColumnsAndSetDataSource(grid, bindList, usedDocumentPropertyTypes, documentCollectionType, allowableDocumentPropertyTypes);
            grid.AddBlankFillColumn();

            m_isGridColumnsSetUp = true;
        }

        /// <summary>
        /// Makes the first column bound to the owner property visible and stops there.
        /// </summary>
        public void ShowColOwner()
        {
            foreach (DataGridViewColumn col in grid.Columns)
            {
                if (col.DataPropertyName == DocumentInfo.OwnerProperty.Name)
                {
                    col.Visible = true;
                    return;
                }
            }
        }

        #region Context ContextMenus

        /// <summary>
        /// Grid-menu counterparts of toolbar items, created in SetUpContextMenus. SetUpMenuOpenPdf
        /// and SetUpMenuSaveAsPdf change their visibility.
        /// </summary>
        private ToolStripMenuItem menuGridOpenDocument;
        private ToolStripMenuItem menuGridOpenPdf;
        private ToolStripMenuItem menuGridSaveAsPdf;
        private ToolStripMenuItem menuGridCreatePdfBinder;

        /// <summary>
        /// Builds a temporary menu that mirrors the toolbar and then moves its items into the
        /// grid's context menu. The New and Edit submenus are created here and cloned into the
        /// toolbar's menuNew and menuEdit, which the designer leaves empty.
        /// </summary>
        private void SetUpContextMenus()
        {
            var menu = new ContextMenuStrip();
            var items = menu.Items;

            if (btnNew.Enabled)
            {
                var menuNew = items.Add(btnNew, toolTip);
                var menuCreateNewDoc = menuNew.DropDownItems.Add(StringsCtw.SingleDocument, New);
                var menuDragAndDropDocs = menuNew.DropDownItems.Add(StringsCtw.OpenMultipleDocumentsEditor, AddDocuments);

                menuCreateNewDoc.ToolTipText = StringsCtw.NewSingleDocumentToolTipText;
                menuDragAndDropDocs.ToolTipText = StringsCtw.NewMultipleDocumentsToolTipText;

                this.menuNew.Items.Clear();
                this.menuNew.Items.AddRangeClone(menuNew.DropDownItems);
            }

            var menuEdit = items.Add(btnEdit, toolTip);


            var menuSelectedDocuments = menuEdit.DropDownItems.Add(StringsCtw.SelectedDocuments, Edit);
            var menuOpenMultipleDocsEditor = menuEdit.DropDownItems.Add(StringsCtw.OpenMultipleDocumentsEditor, EditWithMultipleDocumentsEditor);


            menuSelectedDocuments.ToolTipText = StringsCtw.EditSelectedDocumentsInPropertyWindows;
            menuOpenMultipleDocsEditor.ToolTipText = StringsCtw.MultipleDocumentsEditorToolTipText;

            this.menuEdit.Items.Clear();
            this.menuEdit.Items.AddRangeClone(menuEdit.DropDownItems);

            items.Add("-");

            items.Add(btnReload, toolTip, Reload);

            items.Add("-");


            var menuOpen = items.Add(btnOpen, toolTip);

            // Clones are stored so that the PDF entry of the grid menu can be shown or hidden
            // along with the toolbar's.
            menuGridOpenDocument = menuOpenDocument.Clone();
            menuGridOpenPdf = menuOpenPdf.Clone();

            menuOpen.DropDownItems.Add(menuGridOpenDocument);
            menuOpen.DropDownItems.Add(menuGridOpenPdf);

            var menuPrint2 = items.Add(btnPrint, toolTip);

            menuPrint2.DropDownItems.AddRangeClone(this.menuPrint.Items);

            items.Add(btnOpenFileLocation, toolTip, OpenFileLocation);


            items.Add("-");

            items.Add(btnEmailFile, toolTip, EmailFile);

            items.Add("-");

            menuGridSaveAsPdf = items.Add(menuSaveAsPdf.Text, SaveAsPdf);
            menuGridCreatePdfBinder = items.Add(menuCreatePdfBinder.Text, CreatePdfBinder);

            items.Add("-");

            // Clones the More menu after SetDocumentCollection has changed its items' visibility.
            items.AddRangeClone(menuMore.Items);

            items.Add("-");

            items.Add(btnDelete, toolTip, Delete);

            items.Add("-");

            // Hands the built items over to the grid's own context menu, which is then hooked to
            // update the PDF entries when it opens.
            grid.MoveMenuItemsFrom(menu);

            var menuGrid = grid.ContextMenuStrip;

            menuGrid.Opening += OnGridMenuOpening;
        }

        /// <summary>
        /// Updates the Open PDF and Save as PDF entries for the current document each time the grid
        /// menu opens.
        /// </summary>
        private void OnGridMenuOpening(object sender, CancelEventArgs e)
        {
            SetUpMenuOpenPdf();
            SetUpMenuSaveAsPdf();
        }

        #endregion

        #region Secondary data

        /// <summary>
        /// Handlers are tried in order, and the first one that claims the object stops the chain.
        /// The owner handler claims an object only if it changed some document, so a saved Document
        /// that is also an IHasId still reaches OnDocumentSaved when no document matched it as an
        /// owner.
        /// </summary>
        public override void OnObjectSaved(object obj)
        {
            if (OnOwnerSaved(obj))
                return;

            if (OnDocumentCollectionSaved(obj))
                return;

            if (OnDocumentSaved(obj))
                return;

            OnDocumentsSaved(obj);
        }

        /// <summary>
        /// Lets each listed document update itself from the saved owner. The bindings are refreshed
        /// and true is returned only if some document changed.
        /// </summary>
        private bool OnOwnerSaved(object obj)
        {
            var owner = obj as IHasId;

            if (owner == null)
                return false;

            bool isUpdated = false;

            if (DocumentList != null)
            {
                foreach (var document in DocumentList)
                {
                    if (document.OnOwnerSaved(owner))
                        isUpdated = true;
                }
            }

            if (isUpdated)
                bindList.ResetBindings(false);

            return isUpdated;
        }

        /// <summary>
        /// Replaces the attached collection with a clone of the saved one when the ids match, and
        /// updates the listed documents from it. It claims every DocumentCollection, even when
        /// nothing matched.
        /// </summary>
        private bool OnDocumentCollectionSaved(object obj)
        {
            var documentCollection = obj as DocumentCollection;

            if (documentCollection == null)
                return false;

            if (DocumentCollection != null)
            {
                if (DocumentCollection.Id == documentCollection.Id)
                    DocumentCollection = documentCollection.Clone();
            }


            if (DocumentList != null)
            {
                bool isUpdated = false;

                foreach (var document in DocumentList)
                {
                    if (document.OnDocumentCollectionSaved(documentCollection, false))
                        isUpdated = true;
                }

                if (isUpdated)
                    bindList.ResetBindings(false);
            }

            return true;
        }

        private bool OnDocumentSaved(object obj)
        {
            var document = obj as Document;

            if (document == null)
                return false;

            return OnDocumentSaved(document);
        }

        /// <summary>
        /// A listed document whose category or collection changed triggers a reload, because its
        /// tree placement or membership moved. Otherwise the document is updated in place, the
        /// archived filter is reapplied in case IsArchived changed, and the bindings are refreshed.
        /// A document not in the list triggers a reload only if it belongs to the attached
        /// collection.
        /// </summary>
        private bool OnDocumentSaved(Document document)
        {
            if (DocumentList != null)
            {
                var info = DocumentList.GetDocumentInfo(document.Id);

                if (info != null)
                {
                    bool reLoadRequired = info.Category != document.Category || info.DocumentCollectionId != document.DocumentCollectionId;

                    info.OnObjectSaved(document);

                    if (reLoadRequired)
                        TryLoadAsync(m_searchOption);
                    else
                    {
                        ApplyIsArchivedFilter();
                        bindList.ResetBindings(false);
                    }
                }
                else
                {
                    if (DocumentCollection != null)
                    {
                        if (document.DocumentCollectionId == DocumentCollection.Id)
                            TryLoadAsync(m_searchOption);
                    }
                    

                }
            }

            return true;
        }

        /// <summary>
        /// Updates the listed documents by Id. A changed category, or any saved document belonging
        /// to the attached collection, triggers a reload; otherwise any update reapplies the
        /// archived filter and refreshes the bindings. In a search view without a collection, only
        /// a category change leads to a reload.
        /// </summary>
        private bool OnDocumentsSaved(object obj)
        {
            var documents = obj as Documents;

            if (documents == null)
                return false;

            if (DocumentList != null)
            {
                var map = new Dictionary<Guid, DocumentInfo>();

                foreach (var info in DocumentList)
                    map[info.Id] = info;

                bool reLoadRequired = false;
                bool isUpdated = false;

                foreach (var document in documents)
                {
                    DocumentInfo info;
                    if (map.TryGetValue(document.Id, out info))
                    {
                        if (document.Category != info.Category)
                            reLoadRequired = true;

                        info.OnObjectSaved(document);

                        isUpdated = true;
                    }
                }

                if (!reLoadRequired)
                {
                    if (DocumentCollection != null)
                    {
                        foreach (var document in documents)
                        {
                            if (document.DocumentCollectionId == DocumentCollection.Id)
                            {
                                reLoadRequired = true;
                                break;
                            }
                        }
                    }    
                }

                if (reLoadRequired)
                    TryLoadAsync(m_searchOption);
                else if (isUpdated)
                {
                    ApplyIsArchivedFilter();
                    bindList.ResetBindings(false);
                }
                    

            }

            return true;
        }

        /// <summary>
        /// Ignores deletions this control announced itself, and reloads when a deleted document is
        /// in the current list.
        /// </summary>
        public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
            if (sender == this)
                return;

            if (DocumentList == null)
                return;

            if (type == typeof(Document))
            {
                var info = DocumentList.GetItem(id);

                if (info != null)
                    TryLoadAsync(m_searchOption);
            }
        }

        #endregion

        #region IPreviewHandler Members

        /// <summary>
        /// Offers the PDF path first and the revision file second for the current document, and
        /// null when there is none.
        /// </summary>
        string[] IHasPreviewHandler.GetFileNames(CtlPreviewHandler ctlPreviewHandler)
        {
            var documentInfo = CurrentInfo;

            if (documentInfo == null)
                return null;

            return  new string[]{ documentInfo.RevisionPdfFilePath, documentInfo.RevisionFilePath };
        }

        #endregion

        /// <summary>
        /// Refreshes the preview each time the current document changes.
        /// </summary>
        private void OnCurrentChanged(object sender, EventArgs e)
        {
            ctlPreviewHandlerMenu.HandlePreview();
        }

        /// <summary>
        /// Open lets the open helper choose between the PDF and the source file; OpenDocument and
        /// OpenPdf force one of them.
        /// </summary>
        private enum ActionToDo
        {
            Edit,
            OpenDocument,
            OpenPdf,
            Open,
            Print,
        }

        /// <summary>
        /// Prompt means ask the user; the other values are remembered answers, and No keeps the
        /// files.
        /// </summary>
        private enum DeleteDocumentFilesMode
        {
            Prompt,
            DeleteDocOnly,
            DeletePdfOnly,
            DeleteDocAndPdf,
            No,
        }
    }
}

/*
 * Shows the document revisions of one document collection of an out-issue in a grid, where the
 * user can mark each revision's source file or its PDF and preview the current row.
 * BindUIDocumentsAsync loads the revision list through TryLoadDocumentsAsync and then stacks
 * filter lists on it: selected-only, then current-revision, then archived, then the grid's
 * per-column auto-filters, and the search box last. The toolbar checkboxes switch the first three
 * layers on and off. Space, double-click, the context menu and the grid's own checkbox cells set
 * Selected and PdfSelected on the bound items. Edits to the current item restart a timer that
 * later refreshes the selected count and page status, while moving to another row refreshes the
 * preview.
 */
using Csla;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlOutIssueDocumentList : UserControlBase, IHasPreviewHandler
    {
        ///<summary>Requires BindUIDocumentsAsync to be called to bind <paramref name="documentCollection"/></summary>
        public CtlOutIssueDocumentList(RalnoVel.TelriRex.Business.IDocumentCollection documentCollection, Page1Items pageItems) : this()
        {
            // OutIssue is read through PageItems, so every member that touches OutIssue depends on
            // the value set here; with only the protected constructor PageItems stays null.
            DocumentCollection = documentCollection;
            PageItems = pageItems;
            // Each collection type gets its own grid name, e.g. type id 3 gives "grid3". The name
            // is set before SetGrid receives the grid.
            grid.Name = "grid" + documentCollection.DocumentCollectionTypeId.ToString();
            SetGrid(grid);
        }

        protected CtlOutIssueDocumentList()
        {
            // Must run first, because SetUpGridColumns and the event hookups below use the grid
            // and bindDocuments that it creates.
            InitializeComponent();

            // Assigns colSelected, colPdfExists and colPdfSelected, which the cell-enter and key
            // handlers later compare column indexes against.
            SetUpGridColumns();

            // BindingSource raises CurrentItemChanged also when a property of the current item
            // changes, so checkbox edits reach the debounce timer. CurrentChanged fires only on a
            // move to another item and drives the preview.
            bindDocuments.CurrentItemChanged += OnBindDocumentsCurrentItemChanged;
            bindDocuments.CurrentChanged += OnBindDocumentsCurrentChanged;
        }

        public RalnoVel.TelriRex.Business.IDocumentCollection DocumentCollection { get; private set; }
        public Page1Items PageItems { get; private set; }

        RalnoVel.TelriRex.Business.OutIssue OutIssue { get { return PageItems.OutIssue; } }

        /// <summary>
        /// Filter layers built in BindUIDocumentsAsync, each wrapping the previous one: selected
        /// over the raw list, current-revision over selected, archived over current-revision. They
        /// stay null until a list is bound, and the Apply methods do nothing while they are null.
        /// </summary>
        FilterableBindingList<RalnoVel.TelriRex.Business.DocumentRevisionInfo> m_filterDocumentsSelected = null;
        FilterableBindingList<RalnoVel.TelriRex.Business.DocumentRevisionInfo> m_filterDocumentsCurrentRev = null;
        FilterableBindingList<RalnoVel.TelriRex.Business.DocumentRevisionInfo> m_filterDocumentsIsArchived = null;
        FilterableBindingList<RalnoVel.TelriRex.Business.DocumentRevisionInfo> m_filterDocumentsSearchBox = null;
        /// <summary>
        /// Receives the per-column filter lists produced by BindAutoFilterColumns.
        /// </summary>
        FilterableBindingList<RalnoVel.TelriRex.Business.DocumentRevisionInfo>[] m_filtersDocuments = null;

        /// <summary>
        /// Null when there is no current row or the current item is not a DocumentRevisionInfo.
        /// </summary>
        RalnoVel.TelriRex.Business.DocumentRevisionInfo Current { get { return bindDocuments.Current as RalnoVel.TelriRex.Business.DocumentRevisionInfo; } }
        /// <summary>
        /// False while DataSource is null or IsDataSourceSystemType reports true; the designer
        /// leaves DataSource set to the DocumentRevisionInfo type until binding replaces it.
        /// </summary>
        public bool IsDocumentsBound { get { if (bindDocuments.DataSource == null) return false; else return !bindDocuments.IsDataSourceSystemType(); } }
        /// <summary>
        /// Only the Top, Right and Bottom docks count as visible; every other dock value returns
        /// false.
        /// </summary>
        public bool IsPreviewVisible { get { switch (ctlPreviewHandlerMenuDocuments.GetDock()) { case PreviewHandlerDock.Top: case PreviewHandlerDock.Right: case PreviewHandlerDock.Bottom: return true; default: return false; } } }

        /// <summary>
        /// One-shot flag, set only after the grid call has actually run, so calls made while
        /// loading or before binding can succeed later.
        /// </summary>
        bool m_isSetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded = false;
        internal void SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded()
        {
            if (m_isSetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded) return;
            if (IsLoading) return;
            if (!IsDocumentsBound) return;
            grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
            m_isSetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded = true;
        }

        public bool IsLoading { get; private set; }

        /// <summary>
        /// Without reload, an already bound control returns at once. The top panel, grid loading
        /// state and preview pane are restored in finally even when binding fails, and errors are
        /// shown to the user rather than rethrown.
        /// </summary>
        public async Task BindUIDocumentsAsync(bool reload = false)
        {
            if (!reload && IsDocumentsBound) return;
            IsLoading = true;
            pnlDocumentsTop.Enabled = false;
            grid.IsLoading = true;
            splitDocuments.Panel2Collapsed = true;
            try
            {
                // TryLoadDocumentsAsync catches its own errors, so after a failed load this
                // continues. GetDocumentRevisionList may then return null, and nothing is bound.
                await TryLoadDocumentsAsync(reload);
                var documentRevisionList = OutIssue.GetDocumentRevisionList(DocumentCollection.Id);
                if (documentRevisionList != null)
                {
                    // Order matters: each new list reads from the one before it, so a row must
                    // pass selected, then current-revision, then archived before reaching the
                    // column filters.
                    m_filterDocumentsSelected = new FilterableBindingList<RalnoVel.TelriRex.Business.DocumentRevisionInfo>(documentRevisionList);
                    m_filterDocumentsCurrentRev = new FilterableBindingList<RalnoVel.TelriRex.Business.DocumentRevisionInfo>(m_filterDocumentsSelected);
                    m_filterDocumentsIsArchived = new FilterableBindingList<RalnoVel.TelriRex.Business.DocumentRevisionInfo>(m_filterDocumentsCurrentRev);
                    var filterGrid = grid.BindAutoFilterColumns(m_filterDocumentsIsArchived, out m_filtersDocuments,
                        RalnoVel.TelriRex.Business.DocumentRevisionInfo.FileExtensionNoDotProperty,
                        Dravidor.Business.Csla.SelectableCategoryReadOnlyBase<RalnoVel.TelriRex.Business.DocumentRevisionInfo>.CategorySortProperty,
                        RalnoVel.TelriRex.Business.DocumentRevisionInfo.NumberProperty,
                        RalnoVel.TelriRex.Business.DocumentRevisionInfo.RevisionCodeProperty,
                        RalnoVel.TelriRex.Business.DocumentRevisionInfo.TagsProperty,
                        RalnoVel.TelriRex.Business.DocumentRevisionInfo.AlternativeNumberProperty,
                        RalnoVel.TelriRex.Business.DocumentRevisionInfo.OutIssueNumbersProperty,
                        RalnoVel.TelriRex.Business.DocumentRevisionInfo.Title1Property,
                        RalnoVel.TelriRex.Business.DocumentRevisionInfo.Title2Property,
                        RalnoVel.TelriRex.Business.DocumentRevisionInfo.Title3Property,
                        RalnoVel.TelriRex.Business.DocumentRevisionInfo.Title4Property,
                        RalnoVel.TelriRex.Business.DocumentRevisionInfo.DateArchivedOrNullProperty,
                        RalnoVel.TelriRex.Business.DocumentRevisionInfo.RevisionDescriptionProperty,
                        RalnoVel.TelriRex.Business.DocumentRevisionInfo.RevisionDateProperty,
                        RalnoVel.TelriRex.Business.DocumentRevisionInfo.RevisionStatusProperty,
                        RalnoVel.TelriRex.Business.DocumentRevisionInfo.RevisionFileNameProperty);

                    // BindUI connects bindDocuments, the grid and the search box to the
                    // column-filter list and returns the search-box layer, the outermost one.
                    m_filterDocumentsSearchBox = bindDocuments.BindUI(filterGrid, Dravidor.Business.Csla.SelectableCategoryReadOnlyBase<RalnoVel.TelriRex.Business.DocumentRevisionInfo>.CategorySortProperty, grid, searchBoxDocuments);

                    // The freshly built layers get the checkbox states here. With the designer
                    // defaults (current revisions only checked, show archived unchecked), only
                    // current, non-archived revisions appear.
                    ApplyDocumentsCurrentRevFilter();
                    ApplyDocumentsIsArchivedFilter();
                    SetChkShowSelectedDocumentsOnlyText();
                    // Called on the grid directly, because IsLoading is still true here and the
                    // one-shot wrapper would return early.
                    grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
                }
            }
            catch (Exception ex) { Dravidor.Windows.FormMessage.ShowError(ex); }
            finally
            {
                pnlDocumentsTop.Enabled = true;
                grid.IsLoading = false;
                splitDocuments.Panel2Collapsed = false;
                IsLoading = false;
                // Runs on every outcome, so the page is notified even when loading failed.
                PageItems.OnTabsSelectedIndexChanged();
            }
        }

        /// <summary>
        /// Skips the load when the list is already loaded, unless reload is set. Concurrent callers
        /// share m_taskLoadDocuments, so a reload requested while a plain load is pending awaits
        /// that load instead of starting a new one.
        /// </summary>
        public async Task TryLoadDocumentsAsync(bool reload = false)
        {
            if (!reload && OutIssue.IsDocumentRevisionListLoaded(DocumentCollection.Id)) return;
            try
            {
                if (m_taskLoadDocuments == null)
                {
                    if (reload)
                        m_taskLoadDocuments = OutIssue.ReloadDocumentRevisionListAsync(DocumentCollection.Id);
                    else
                        m_taskLoadDocuments = OutIssue.LoadDocumentRevisionListAsync(DocumentCollection.Id);
                }
                await m_taskLoadDocuments;
                // Cleared after completion, and in the catch after a fault, so the next call
                // starts a new task.
                m_taskLoadDocuments = null;
            }
            catch (Exception ex) { m_taskLoadDocuments = null; Dravidor.Windows.FormMessage.ShowError(ex); }
        }

        Task m_taskLoadDocuments = null;

        /// <summary>
        /// Not awaited; BindUIDocumentsAsync shows its own errors.
        /// </summary>
        void ReloadDocuments(object sender, EventArgs e) { BindUIDocumentsAsync(true); }

        /// <summary>
        /// When checked, only rows with IsCurrentRevision true remain; when unchecked, the layer
        /// passes every row.
        /// </summary>
        void ApplyDocumentsCurrentRevFilter()
        {
            if (m_filterDocumentsCurrentRev == null) return;
            if (chkDocumentsShowCurrentRevsOnly.Checked) m_filterDocumentsCurrentRev.ApplyFilter(RalnoVel.TelriRex.Business.DocumentRevisionInfo.IsCurrentRevisionProperty.Name, true);
            else m_filterDocumentsCurrentRev.RemoveFilter();
        }
        void ApplyDocumentsCurrentRevFilter(object sender, EventArgs e) { ApplyDocumentsCurrentRevFilter(); }

        /// <summary>
        /// The logic is inverted: checking "show archived" removes the filter, and unchecking keeps
        /// only rows with IsArchived false.
        /// </summary>
        void ApplyDocumentsIsArchivedFilter()
        {
            if (m_filterDocumentsIsArchived == null) return;
            if (chkShowArchived.Checked) m_filterDocumentsIsArchived.RemoveFilter();
            else m_filterDocumentsIsArchived.ApplyFilter(RalnoVel.TelriRex.Business.DocumentRevisionInfo.IsArchivedProperty.Name, false);
        }
        void ApplyDocumentsIsArchivedFilter(object sender, EventArgs e) { ApplyDocumentsIsArchivedFilter(); }

        System.Windows.Forms.Timer m_timerDocuments = new System.Windows.Forms.Timer();
        /// <summary>
        /// Debounce: each change stops the timer and restarts it at 475 ms, so a burst of changes
        /// gives one refresh 475 ms after the last. Removing the handler before adding it keeps
        /// exactly one subscription however often this runs.
        /// </summary>
        void OnBindDocumentsCurrentItemChanged(object sender, EventArgs e)
        {
            m_timerDocuments.Stop();
            m_timerDocuments.Tick -= OnDelayedBindDocumentsCurrentItemChanged;
            m_timerDocuments.Tick += OnDelayedBindDocumentsCurrentItemChanged;
            m_timerDocuments.Interval = 475;
            m_timerDocuments.Start();
        }

        void OnDelayedBindDocumentsCurrentItemChanged(object sender, EventArgs e)
        {
            // Stopped first so the refresh runs once per burst rather than every 475 ms.
            m_timerDocuments.Stop();
            SetChkShowSelectedDocumentsOnlyText();
            PageItems.SetStatus();
        }

        void OnBindDocumentsCurrentChanged(object sender, EventArgs e)
        {
            HandlePreview();
        }

        /// <summary>
        /// The count covers the whole revision list, not just the rows left after filtering.
        /// Nothing changes when the list is not loaded.
        /// </summary>
        void SetChkShowSelectedDocumentsOnlyText()
        {
            var documentRevisionList = OutIssue.GetDocumentRevisionList(DocumentCollection.Id);
            if (documentRevisionList == null) return;
            chkShowSelectedItemsOnly.Text = documentRevisionList.SelectedOrPdfSelectedCount.ToString();
        }

        /// <summary>
        /// The outermost layer keeps only rows whose SelectedOrPdfSelected is true.
        /// </summary>
        void ApplySelectedDocumentsFilter()
        {
            if (m_filterDocumentsSelected == null) return;
            if (chkShowSelectedItemsOnly.Checked) m_filterDocumentsSelected.ApplyFilter(RalnoVel.TelriRex.Business.DocumentRevisionInfo.SelectedOrPdfSelectedProperty.Name, true);
            else m_filterDocumentsSelected.RemoveFilter();
        }
        void ApplySelectedDocumentsFilter(object sender, EventArgs e) { ApplySelectedDocumentsFilter(); }
        /// <summary>
        /// Changing Checked raises CheckedChanged, which applies or removes the filter.
        /// </summary>
        public void ToggleShowSelectedItemsOnly() { chkShowSelectedItemsOnly.Checked = !chkShowSelectedItemsOnly.Checked; }

        void OnGridCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering the PDF-selected cell of a row whose PdfExists value is false makes that
            // cell read-only. The cast expects a bool in the PdfExists cell.
            if (e.ColumnIndex == colPdfSelected.Index)
            {
                if (!(bool)grid[colPdfExists.Index, e.RowIndex].Value) grid[e.ColumnIndex, e.RowIndex].ReadOnly = true;
            }
        }

        void OnGridKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Space) return;
            var selected = grid.SelectedRows;
            if (selected.Count == 0) return;
            else if (selected.Count == 1)
            {
                var columnIndex = grid.CurrentCell.ColumnIndex;
                if (columnIndex == colSelected.Index) return;
                if (columnIndex == colPdfSelected.Index) return;
                ToggleCurrent();
            }
            else
            {
                int countSelected = 0;
                int countPdfSelected = 0;
                var documents = grid.GetSelectedDataBoundItems<RalnoVel.TelriRex.Business.DocumentRevisionInfo>(true);
                foreach (var document in documents)
                {
                    if (document.Selected) countSelected++;
                    if (document.PdfSelected) countPdfSelected++;
                }
                // When no highlighted row has either flag set, each row gets its PDF if one
                // exists, otherwise its source file.
                if (countSelected == 0 && countPdfSelected == 0)
                    foreach (var document in documents)
                        SelectDocumentOrPdf(document);
                else
                {
                    // Compares the larger count with half the row count, using integer division.
                    // With 5 rows and 1 source selected, 1 < 2 selects every row; with 3 selected,
                    // 3 < 2 fails and all are cleared. Equal nonzero counts leave value false, so
                    // everything is cleared.
                    bool value = false;
                    if (countSelected > countPdfSelected) value = countSelected < documents.Length / 2;
                    else if (countPdfSelected > countSelected) value = countPdfSelected < documents.Length / 2;
                    foreach (var document in documents) SelectDocumentOrPdf(document, value);
                }
            }
        }

        void OnGridCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits at once, so a checkbox click reaches the bound item immediately and not only
            // when the cell is left.
            if (!grid.IsCurrentCellDirty) return;
            grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignores header double-clicks (row index -1) and buttons other than the left one.
            if (e.RowIndex == -1 || e.Button != MouseButtons.Left) return;
            ToggleCurrent();
        }

        void ToggleCurrent()
        {
            var document = Current;
            if (document == null) return;
            // If either flag is set, both are cleared; otherwise the PDF is preferred when it
            // exists.
            if (document.SelectedOrPdfSelected)
            {
                document.Selected = false;
                document.PdfSelected = false;
            }
            else
                SelectDocumentOrPdf(document);
        }

        /// <summary>
        /// True sets only one flag, PdfSelected if a PDF exists and Selected otherwise, leaving the
        /// other flag as it was; false clears both.
        /// </summary>
        static void SelectDocumentOrPdf(RalnoVel.TelriRex.Business.DocumentRevisionInfo document, bool value = true)
        {
            if (value)
            {
                if (document.PdfExists) document.PdfSelected = true;
                else document.Selected = true;
            }
            else
            {
                document.Selected = false;
                document.PdfSelected = false;
            }
        }

        void OnMenuGridOpening(object sender, CancelEventArgs e)
        {
            // Only the highlighted-row submenus depend on the selection; the select-all and
            // clear-all entries stay enabled.
            var val = grid.SelectedRows.Count > 0;
            menuSelectHighlighted.Enabled = val;
            menuClearHighlighted.Enabled = val;
        }

        void SetAll(bool value, bool document, bool pdf)
        {
            // Walks grid.Rows, the rows the filters leave visible, so items filtered out keep
            // their flags. Selected is set through the SelectableReadOnlyBase cast and PdfSelected
            // through DocumentRevisionInfo.
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (document) ((Dravidor.Business.Csla.SelectableReadOnlyBase<RalnoVel.TelriRex.Business.DocumentRevisionInfo>)row.DataBoundItem).Selected = value;
                if (pdf) ((RalnoVel.TelriRex.Business.DocumentRevisionInfo)row.DataBoundItem).PdfSelected = value;
            }
        }

        void SetSelected(bool value, bool document, bool pdf)
        {
            // Same as SetAll, but only for the highlighted rows.
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                if (document) ((Dravidor.Business.Csla.SelectableReadOnlyBase<RalnoVel.TelriRex.Business.DocumentRevisionInfo>)row.DataBoundItem).Selected = value;
                if (pdf) ((RalnoVel.TelriRex.Business.DocumentRevisionInfo)row.DataBoundItem).PdfSelected = value;
            }
        }

        void CheckSelected(object sender, EventArgs e)
        {
            // One handler serves three menu items, told apart by sender; any other sender does
            // nothing.
            if (sender == menuSelectHighlightedDocument) SetSelected(true, true, false);
            else if (sender == menuSelectHighlightedPdf) SetSelected(true, false, true);
            else if (sender == menuSelectHighlightedDocumentAndPdf) SetSelected(true, true, true);
        }
        void UncheckSelected(object sender, EventArgs e)
        {
            if (sender == menuClearHighlightedDocument) SetSelected(false, true, false);
            else if (sender == menuClearHighlightedPdf) SetSelected(false, false, true);
            else if (sender == menuClearHighlightedDocumentAndPdf) SetSelected(false, true, true);
        }

        void CheckAll(object sender, EventArgs e)
        {
            if (sender == menuSelectAllDocuments) SetAll(true, true, false);
            else if (sender == menuSelectAllPdf) SetAll(true, false, true);
            else if (sender == menuSelectAllDocumentsAndPdfs) SetAll(true, true, true);
        }
        void UncheckAll(object sender, EventArgs e)
        {
            if (sender == menuClearAllDocuments) SetAll(false, true, false);
            else if (sender == menuClearAllPdfs) SetAll(false, false, true);
            else if (sender == menuClearAllDocumentsAndPdfs) SetAll(false, true, true);
        }

        public void HandlePreview() { ctlPreviewHandlerMenuDocuments.HandlePreview(); }
        string[] IHasPreviewHandler.GetFileNames(CtlPreviewHandler ctlPreviewHandler)
        {
            // Returns the PDF path first and the source file path second, or null when there is no
            // current row.
            var document = Current;
            if (document == null) return null;
            return new string[] { document.RevisionPdfFilePath, document.RevisionFilePath };
        }

        void SetUpGridColumns()
        {
            ((ISupportInitialize)grid).BeginInit();

            // Stops the grid from generating columns, so only the columns added below are shown.
            grid.AutoGenerateColumns = false;

            colSelected = GridDocument.AddColSelected(grid);
            colPdfExists = grid.AddCheckBoxColumn(RalnoVel.TelriRex.Business.DocumentRevisionInfo.PdfExistsProperty, visible: true, readOnly: true);
            // The PDF-selected column is added hidden and read-only.
            colPdfSelected = grid.AddCheckBoxColumn(RalnoVel.TelriRex.Business.DocumentRevisionInfo.PdfSelectedProperty, visible: false, readOnly: true);
            colSelected.HeaderText = Dravidor.Business.StringsBiz.File;
            colSelected.ToolTipText = RalnoVel.TelriRex.Business.StringsCtb.SourceFile;
            // Copies the header text into the tooltip before the header is changed to "PDF";
            // swapping these two lines would lose the original text.
            colPdfSelected.ToolTipText = colPdfSelected.HeaderText;
            colPdfSelected.HeaderText = "PDF";

            grid.AddImageFileTypeColumn(RalnoVel.TelriRex.Business.DocumentRevisionInfo.FileExtensionProperty.Name);
            GridDocument.AddColFileExtensionNoDot(grid);
            GridDocument.AddColCategorySort(grid, true);
            GridDocument.AddColNumber(grid, true);
            GridDocument.AddColRev(grid);
            GridDocument.AddColTags(grid);
            GridDocument.AddColOutIssueNumbers(grid, true);
            GridDocument.AddGridColumn(grid, RalnoVel.TelriRex.Business.DocumentPropertyTypeEnum.AlternativeNumber, true);
            GridDocument.AddGridColumn(grid, RalnoVel.TelriRex.Business.DocumentPropertyTypeEnum.Title1, true);
            GridDocument.AddGridColumn(grid, RalnoVel.TelriRex.Business.DocumentPropertyTypeEnum.Title2, true);
            GridDocument.AddGridColumn(grid, RalnoVel.TelriRex.Business.DocumentPropertyTypeEnum.Title3, true);
            GridDocument.AddGridColumn(grid, RalnoVel.TelriRex.Business.DocumentPropertyTypeEnum.Title4, true);
            GridDocument.AddColRevisionDescription(grid);
            GridDocument.AddColRevisionDate(grid);
            GridDocument.AddColRevisionStatus(grid);
            GridDocument.AddColRevisionFileName(grid);

            // Adds a blank column to take up the spare width when none of the added columns fills
            // it.
            if (!grid.HasAnyFillColumn())
                grid.AddBlankFillColumn();

            // Bound only after every column exists, between BeginInit and EndInit.
            grid.DataSource = bindDocuments;

            ((ISupportInitialize)grid).EndInit();
        }
    }
}

/*
 * Shows the revision audit items in a grid whose column filters feed a search box, with every row
 * selected at first. Select folder, from the button or the grid's context menu, runs SelectFolder.
 * It picks a folder, may ask about subfolders, starts a spinner and hands off to SetFolder.
 * SetFolder builds a file-name-to-path dictionary on a worker thread and lets each selected item
 * look itself up. OK then runs TryUpdateDocumentsAsync, which copies each non-empty NewFileName
 * onto its revision in m_documents and saves them together. m_auditItems is the shared state: the
 * search writes to it and the save reads from it.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Csla.Core;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Lists revisions whose files could not be found, lets the user find them by name in a chosen
    /// folder, and saves the new paths when OK is pressed.
    /// </summary>
    public class FormDocumentRevisionAuditItems : FormBaseDialog
    {
        private Panel pnlGrid;
        private Panel pnlTop;
        private BtnButton btnSelectFolder;
        private Grid grid;
        private SearchBox searchBox;
        private BindingSource bindObject;
        private LblHeadingMed lblDescription;
        private LblLabel lblWouldYouLike;

        /// <summary>
        /// Revisions are looked up here on OK, and the field is replaced by the instance that
        /// SaveAsync returns.
        /// </summary>
        Documents m_documents = null;
        /// <summary>
        /// The grid rows; the folder search edits these items in place, and TryUpdateDocumentsAsync
        /// reads them back.
        /// </summary>
        DocumentRevisionAuditItems m_auditItems = null;
        /// <summary>
        /// Read only in SelectFolder, for its FolderPath.
        /// </summary>
        IDocumentCollection m_documentCollection = null;
        FilterableBindingList<DocumentRevisionAuditItem> m_filterSearchBox = null;
        /// <summary>
        /// Filled through the out parameter of BindAutoFilterColumns in BindUI.
        /// </summary>
        FilterableBindingList<DocumentRevisionAuditItem>[] m_filters = null;
        /// <summary>
        /// Starting folder for the folder picker; in this class it is assigned only from the
        /// collection's FolderPath in SelectFolder.
        /// </summary>
        string m_folder = null;
        private System.ComponentModel.IContainer components = null;

        protected FormDocumentRevisionAuditItems()
        {
            InitializeComponent();

            // Hides the base dialog's Apply button, so saving happens through OKAsync.
            ApplyVisible = false;
            // This must run after InitializeComponent, because the menu item is built from
            // btnSelectFolder, which is null before then.
            SetUpContextMenu();
        }

        /// <summary>
        /// When no collection is passed, the one owned by the documents is used as the starting
        /// folder source.
        /// </summary>
        public FormDocumentRevisionAuditItems(Documents documents, DocumentRevisionAuditItems auditItems, IDocumentCollection documentCollection = null) : this()
        {
            m_documents = documents;
            m_auditItems = auditItems;
            m_documentCollection = documentCollection;

            // When no collection is passed, documents must be non-null here, because its
            // DocumentCollection is read.
            if (m_documentCollection == null)
                m_documentCollection = m_documents.DocumentCollection;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Binding runs on load, after the public constructor has set m_auditItems, which
            // BindUI wraps.
            BindUI();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Column sizing runs once the form is shown, after OnLoad has bound the rows.
            grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
        }

        private void BindUI()
        {
            // Columns are added by hand in this order, so only these appear: the current path
            // first, then the proposed new path.
            grid.AutoGenerateColumns = false;
            GridDocument.AddColRevisionFilePath(grid);
            AddColRevisionFilePath();
            GridDocument.AddColCategorySort(grid, true);
            GridDocument.AddColNumber(grid, true);
            GridDocument.AddColRev(grid);
            GridDocument.AddGridColumn(grid, DocumentPropertyTypeEnum.Title1, true);
            GridDocument.AddGridColumn(grid, DocumentPropertyTypeEnum.Title2, true);
            GridDocument.AddGridColumn(grid, DocumentPropertyTypeEnum.Title3, true);
            GridDocument.AddGridColumn(grid, DocumentPropertyTypeEnum.Title4, true);
            GridDocument.AddColNotes(grid);
            GridDocument.AddColRevisionDescription(grid);
            GridDocument.AddColRevisionDate(grid);
            GridDocument.AddColRevisionDateReceived(grid);
            GridDocument.AddColRevisionStatus(grid);
            GridDocument.AddColRevisionNotes(grid);
            grid.DataSource = bindObject;

            // A blank column is added only when none of the added columns fills the remaining
            // width.
            if(!grid.HasAnyFillColumn())
                grid.AddBlankFillColumn();

            // The auto-filter columns and the search box are chained, so the search box filters
            // the list that the column filters have already narrowed.
            SortableBindingList<DocumentRevisionAuditItem> filterColumns = new SortableBindingList<DocumentRevisionAuditItem>(m_auditItems);

            // Each property listed here gets an auto-filter column. The returned list is the
            // filtered view passed to the search box binding below.
            IList<DocumentRevisionAuditItem> sourceCslaFilter = grid.BindAutoFilterColumns(filterColumns,
                out m_filters,
                DocumentRevisionAuditItem.RevisionFilePathProperty,
                DocumentRevisionAuditItem.NewFileNameProperty,
                DocumentRevisionAuditItem.CategorySortProperty,
                DocumentRevisionAuditItem.NumberProperty,
                DocumentRevisionAuditItem.RevisionCodeProperty,
                DocumentRevisionAuditItem.AlternativeNumberProperty,
                DocumentRevisionAuditItem.Title1Property,
                DocumentRevisionAuditItem.Title2Property,
                DocumentRevisionAuditItem.Title3Property,
                DocumentRevisionAuditItem.Title4Property,
                DocumentRevisionAuditItem.NotesProperty,
                DocumentRevisionAuditItem.RevisionDescriptionProperty,
                DocumentRevisionAuditItem.RevisionDateProperty,
                DocumentRevisionAuditItem.RevisionStatusProperty,
                DocumentRevisionAuditItem.RevisionNotesProperty);

            m_filterSearchBox = bindObject.BindUI(sourceCslaFilter,
                DocumentRevisionAuditItem.RevisionFilePathProperty,
                grid,
                searchBox);

            // All rows start selected so that one folder search covers every missing file unless
            // the user narrows the selection.
            grid.SelectAll();
        }

        /// <summary>
        /// Returns the column, though BindUI does not use the return value.
        /// </summary>
        private DataGridViewAutoFilterStringColumn AddColRevisionFilePath()
        {
            DataGridViewAutoFilterStringColumn col = new DataGridViewAutoFilterStringColumn();
            // This column shows the proposed new path, placed next to the current path column
            // added just before it.
            col.DataPropertyName = DocumentRevisionAuditItem.NewFileNameProperty.Name;
            col.HeaderText = DocumentRevisionAuditItem.NewFileNameProperty.FriendlyName;
            col.Name = "colNewFileName";
            col.ReadOnly = true;

            grid.Columns.Add(col);

            return col;
        }

        /// <summary>
        /// Set to true only after SaveAsync succeeds. It stays false when no row had a new name, so
        /// callers can check afterwards whether anything was written.
        /// </summary>
        public bool IsDocumentsSaved { get; private set; }

        protected override async Task OKAsync()
        {
            // Clearing DialogResult keeps the dialog open if the save fails; base.OKAsync closes
            // it only on success.
            DialogResult = DialogResult.None;

            // False means the save threw and the error was already shown; returning keeps the
            // dialog open for another try.
            if (!await TryUpdateDocumentsAsync())
                return;

            await base.OKAsync();
        }

        /// <summary>
        /// Returns true when the save succeeded and also when there was nothing to save; only a
        /// failed SaveAsync gives false.
        /// </summary>
        private async Task<bool> TryUpdateDocumentsAsync()
        {
            bool hasNewFileName = false;

            // Every audit item is checked, not only the selected or filtered rows.
            foreach (DocumentRevisionAuditItem auditItem in m_auditItems)
            {
                // An empty NewFileName means no match was found, so that revision keeps its old
                // path.
                if (auditItem.NewFileName != string.Empty)
                {
                    Document document = m_documents.GetDocument(auditItem.DocumentId);

                    // Documents or revisions that are no longer present are skipped instead of
                    // failing the whole save.
                    if (document == null)
                        continue;

                    DocumentRevision revision = document.Revisions.GetDocumentRevision(auditItem.Id);

                    if (revision == null)
                        continue;

                    // Revisions are changed in memory before the save. If SaveAsync throws, these
                    // edits stay on the objects in m_documents.
                    revision.FileName = auditItem.NewFileName;
                    hasNewFileName = true;
                }
            }

            // The save is skipped when no revision changed, so pressing OK with no matches writes
            // nothing.
            if (hasNewFileName)
            {
                try
                {
                    // The documents are saved together, and the instance returned by the save
                    // replaces the held one.
                    m_documents = await m_documents.SaveAsync();
                    // Raised with the new instance that SaveAsync returned, not the one held
                    // before the save.
                    ObjectEventHelper.Instance.OnObjectSaved(this, m_documents);
                    IsDocumentsSaved = true;
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Shared handler for the button's Click and the context menu item.
        /// </summary>
        private void SelectFolder(object sender, EventArgs e)
        {
            // The collection folder is used only as the first starting point; after that the last
            // chosen folder is reused.
            if (string.IsNullOrEmpty(m_folder))
            {
                try
                {
                    // The empty catch below means any error while reading FolderPath just leaves
                    // m_folder unset.
                    if (m_documentCollection != null)
                        m_folder = m_documentCollection.FolderPath;

                }
                catch { }
            }

            // A copy is passed by ref so that m_folder stays the dialog's starting folder even if
            // the user cancels.
            string folder = m_folder;

            // When this returns false, nothing is searched and no status is shown.
            if (!UIHelper.SelectFolder(m_folder, Handle, ref folder))
                return;

            // Stays false when the folder has no subfolders, or when listing them throws.
            bool searchSubfolders = false;

            try
            {
                // The subfolder question appears only when subfolders exist, and Cancel abandons
                // the search entirely.
                string[] subFolders = Directory.GetDirectories(folder);

                if (subFolders.Length > 0)
                {
                    FormMessage fMessage = new FormMessage();
                    fMessage.Caption = StringsCtw.SearchSubfoldersCaption;
                    fMessage.InstructionText = StringsCtw.SearchSubfoldersText;
                    fMessage.IsYesVisible = true;
                    fMessage.IsNoVisible = true;
                    fMessage.IsCancelVisible = true;
                    fMessage.SetIconInformation();
                    DialogResult result = fMessage.ShowDialog();

                    if (result == DialogResult.Cancel)
                        return;

                    searchSubfolders = (result == DialogResult.Yes);
                }
            }
            catch (Exception fe)
            {
                // After this error the search still runs, on the top folder only.
                FormMessage.ShowError(fe);
            }

            // The spinner starts here but is cleared in SetFolder's finally, because SetFolder
            // hands control back to this handler at its first await.
            CtlStatus.SetStatusAndShowProgressSpinner(StringsCtw.SearchingForFiles, true);

            // This is async void and is not awaited, so this handler returns while the scan runs.
            SetFolder(folder, searchSubfolders);
        }

        /// <summary>
        /// Because this is async void, errors are caught here; the finally clears the spinner
        /// started by the caller and always reports the number of files found.
        /// </summary>
        private async void SetFolder(string folder, bool searchSubfolders)
        {
            // Only the selected rows are matched, so rows the user left out keep their current
            // values.
            DocumentRevisionAuditItem[] selected = grid.GetSelectedDataBoundItems<DocumentRevisionAuditItem>(true);
            // Counts items whose SearchForNewFileName returned true. For example, 5 selected rows
            // with 3 matches report 3.
            int found = 0;

            try
            {
                SearchOption searchOption = searchSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
                // This can be null if the background scan failed, in which case the loop throws
                // and the catch reports it.
                Dictionary<string, string> fileNameFileNameDictionary = await GetNameFileNameDictionaryAsync(folder, searchOption);

                foreach (DocumentRevisionAuditItem item in selected)
                {
                    // Each selected item looks itself up in the name-to-path dictionary, and a
                    // true return counts as found.
                    if (item.SearchForNewFileName(fileNameFileNameDictionary))
                        found++;
                }

                // Columns are resized only when at least one match was made.
                if (found > 0)
                    grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCells(DataGridViewAutoSizeOption.DisplayedCells);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            finally
            {
                CtlStatus.ClearStatusAndHideProgressSpinner();

                // This runs even after an error, so a scan that fails before any match reports 0
                // files found.
                string message = string.Format(StringsCtw.FilesFound0, found);
                CtlStatus.SetStatusAndTimeOut(message);
            }
        }

        /// <summary>
        /// The dictionary is built inside the Task.Run lambda and returned through the captured
        /// local, which stays null if that work throws.
        /// </summary>
        private async Task<Dictionary<string, string>> GetNameFileNameDictionaryAsync(string folder, SearchOption searchOption)
        {
            Dictionary<string, string> fileNameFileNameDictionary = null;

            // Could potentially be many many files.
            await Task.Run(() =>
            {
                try
                {
                    // The *.* pattern takes every file; searchOption decides whether subfolders
                    // are included.
                    List<string> fileNames = PathHelper.GetFilesExcludingHiddenDirectories(folder, "*.*", searchOption);
                    fileNameFileNameDictionary = GetNameFileNameDictionary(fileNames);
                }
                catch (Exception ex)
                {
                    // This runs on a worker thread, so the error dialog is shown from outside the
                    // UI thread.
                    FormMessage.ShowError(ex);
                }
            });

            return fileNameFileNameDictionary;
        }

        /// <summary>
        /// For example, C:\A\Plan.PDF and C:\B\plan.pdf both give the key plan.pdf, and only
        /// C:\A\Plan.PDF is kept as its value.
        /// </summary>
        private Dictionary<string, string> GetNameFileNameDictionary(List<string> fileNames)
        {
            Dictionary<string, string> fileNameFileNameDictionary = new Dictionary<string, string>();

            foreach (string fileName in fileNames)
            {
                // Keys are lower-case file names without folders, so matching ignores case and
                // location.
                string value = Path.GetFileName(fileName).ToLower();

                // When the same name appears in several folders, the first path listed wins and
                // later ones are ignored.
                if (!fileNameFileNameDictionary.ContainsKey(value))
                    fileNameFileNameDictionary.Add(value, fileName);
            }

            return fileNameFileNameDictionary;
        }

        private void SetUpContextMenu()
        {
            ContextMenuStrip contextMenu = new ContextMenuStrip();
            ToolStripItemCollection items = contextMenu.Items;

            // The context menu reuses the button's item and its SelectFolder handler, so
            // right-clicking the grid offers the same action.
            items.Add(btnSelectFolder, SelectFolder);
            // The menu belongs to the whole grid, whichever row is right-clicked; the search still
            // uses the selected rows.
            grid.ContextMenuStrip = contextMenu;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: a 125-pixel top panel holds both labels, the folder button and the search box,
        /// and the grid fills the rest. The button's Click is wired to SelectFolder here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindObject = new System.Windows.Forms.BindingSource(this.components);
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblWouldYouLike = new System.Windows.Forms.LblLabel();
            this.lblDescription = new System.Windows.Forms.LblHeadingMed();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.btnSelectFolder = new System.Windows.Forms.BtnButton();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.Grid();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Size = new System.Drawing.Size(964, 646);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentRevisionAuditItem);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblWouldYouLike);
            this.pnlTop.Controls.Add(this.lblDescription);
            this.pnlTop.Controls.Add(this.searchBox);
            this.pnlTop.Controls.Add(this.btnSelectFolder);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(964, 125);
            this.pnlTop.TabIndex = 0;
            // 
            // lblWouldYouLike
            // 
            this.lblWouldYouLike.AutoSize = true;
            this.lblWouldYouLike.Location = new System.Drawing.Point(9, 48);
            this.lblWouldYouLike.Margin = new System.Windows.Forms.Padding(3, 18, 3, 0);
            this.lblWouldYouLike.MaximumSize = new System.Drawing.Size(760, 0);
            this.lblWouldYouLike.Name = "lblWouldYouLike";
            this.lblWouldYouLike.Size = new System.Drawing.Size(475, 30);
            this.lblWouldYouLike.TabIndex = 1;
            this.lblWouldYouLike.Text = "You may select the correct folder for one or more files.\r\nIf the folder contains " +
    "subfolders, you may optionally include the subfolders in the search.";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(8, 9);
            this.lblDescription.MaximumSize = new System.Drawing.Size(524, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(345, 21);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "The following document files could not be found";
            // 
            // searchBox
            // 
            this.searchBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(722, 99);
            this.searchBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.searchBox.MinimumSize = new System.Drawing.Size(230, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 3;
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectFolder.Location = new System.Drawing.Point(12, 99);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(150, 23);
            this.btnSelectFolder.TabIndex = 2;
            this.btnSelectFolder.Text = "&Select folder...";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.SelectFolder);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 125);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
            this.pnlGrid.Size = new System.Drawing.Size(964, 521);
            this.pnlGrid.TabIndex = 1;
            // 
            // grid
            // 
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(12, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(940, 515);
            this.grid.TabIndex = 0;
            // 
            // FormDocumentRevisionAuditItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormDocumentRevisionAuditItems";
            this.Text = "Audit Document Files";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

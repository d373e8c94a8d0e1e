/*
 * Shows a filterable, sortable grid of emails, either those of one email box or the results of a
 * search, beside a category tree and a file preview pane. BindUIAsync fetches an EmailList and
 * chains filters over it: the archived filter, then the category tree filter, then the grid's
 * column auto-filters, then the search box and a newest-first sort on bindList. EmailBoxId,
 * m_searchOption and chkShowArchived drive every reload, and the parameterless BindUIAsync repeats
 * the last mode. Toolbar buttons, the cloned grid context menu and file drops act on the selected
 * rows or on the list's email box. Save and delete notifications from elsewhere update or rebuild
 * the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading.Tasks;
using System.IO;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// List of emails.
    /// </summary>
    public partial class CtlEmailList : UserControlBaseOnObjectXyz, IHasPreviewHandler
    {
        /// <summary>
        /// The last destination picked in the move or copy dialog, handed to the next
        /// FormEmailBoxSelect. It stays Guid.Empty until the first pick and is shared by moving and
        /// copying.
        /// </summary>
        Guid m_lastEmailBoxId; // for "Move to..." or "Copy to..." menu

        /// <summary>
        /// Gets or sets EmailBoxId. When Guid.Empty, list is not associated with a specific email box.
        /// Use BindUI to initialize this property.
        /// </summary>
        public Guid EmailBoxId { get; private set; }

        /// <summary>
        /// Gets EmailList containing the emails.
        /// </summary>
        public EmailList EmailList { get; private set; }

        /// <summary>
        /// Non-null puts the control in search-result mode, which shows the owner columns and
        /// fetches by search rather than by email box.
        /// </summary>
        EmailSearchOption m_searchOption = null; // only set when showing search results

        /// <summary>
        /// First filter over EmailList; it hides archived emails when chkShowArchived is unchecked.
        /// Null until the first bind completes, and ApplyIsArchivedFilterAsync relies on that null
        /// to do nothing before then.
        /// </summary>
        FilterableBindingList<EmailInfo> m_filterIsArchived = null;
        /// <summary>
        /// The tree's filter layered on m_filterIsArchived; its ids are what the tree's "multiple
        /// emails editor" entry opens.
        /// </summary>
        FilterableBindingList<EmailInfo> m_filterTree = null;

        /// <summary>
        /// Makes SetUpForEmailBox run once, so the menus are built and the import controls hidden
        /// according to the EmailBoxId of the first bind only.
        /// </summary>
        bool m_hasSetUpForEmailBox = false;
        /// <summary>
        /// Records whether the last fetch included archived emails, so ticking the checkbox reloads
        /// from the database only when they are missing.
        /// </summary>
        bool m_isArchivedLoaded = false;

        /// <summary>
        /// Initializes a new instance of the CtlEmailList class.
        /// General-purpose constructor for when EmailBoxId is not known.
        /// </summary>
        public CtlEmailList()
        {
            // Must run first, because SetUpGridColumns and the event wiring below use controls it
            // creates.
            InitializeComponent();
            SetUpGridColumns();
            SetGrid(grid);
            // Makes the header row as tall as a data row.
            grid.ColumnHeadersHeight = grid.RowTemplate.Height;
            ctlFilesDropTarget.FilesDropped += OnCtlFilesDropTargetFilesDropped;
            ctlFilesDropTarget.MemoryStreamsDropped += OnCtlFilesDropTargetMemoryStreamsDropped;

            // Each change of the current row refreshes the preview pane.
            bindList.CurrentChanged += OnCurrentChanged;
        }

        /// <summary>
        /// Initializes a new instance of the CtlEmailList class.
        /// Use this constructor when the email box ID is already known.
        /// </summary>
        /// <param name="emailBoxId">Sets EmailBoxId.</param>
        public CtlEmailList(Guid emailBoxId)
            : this()
        {
            // Set after this() so the value is in place before any bind; the BindUIAsync overloads
            // that take an id replace it.
            EmailBoxId = emailBoxId;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // If restoring a saved state changes Checked, the CheckedChanged handlers run here;
            // ApplyIsArchivedFilterAsync returns at once while nothing has been bound yet.
            SettingsCheckBox.TryLoadIsChecked(chkShowArchived);
            SettingsCheckBox.TryLoadIsChecked(chkShowTree);
        }

        public override void OnShown()
        {
            base.OnShown();

            // To display the Owner column when showing search results.
            // Done in OnShown because DataGridView must be visible before
            // the Owner column can be played with!
            if (m_searchOption != null)
                ShowOwnerColumns();
        }

        /// <summary>
        /// This value is used to determine which help topic is shown when user presses F1.
        /// </summary>
        public override string HelpKeyword
        {
            get { return "email"; }
        }

        #region Get info objects

        /// <summary>
        /// The row under the grid's current-cell marker, or null when the list is empty or the
        /// current item is not an EmailInfo.
        /// </summary>
        EmailInfo CurrentInfo
        {
            get { return bindList.Current as EmailInfo; }
        }

        #endregion Get info objects

        #region Grid columns

        /// <summary>
        /// Adds one typed auto-filter column per EmailInfo property, all inside a single
        /// BeginInit/EndInit pair. The owner columns are always created here and later either shown
        /// or removed, depending on the bind mode.
        /// </summary>
        void SetUpGridColumns()
        {
            ((ISupportInitialize)grid).BeginInit();

            colNumberOfAttachments = grid.AddAutoFilterSortValueItemColumn(EmailInfo.NumberOfAttachmentsProperty, true);
            colOwnerType = grid.AddAutoFilterMultiValueSortItemColumn(EmailInfo.OwnerTypeSortProperty, false);
            colOwner = grid.AddAutoFilterStringColumn(EmailInfo.OwnerProperty, true, false);
            colEmailBoxName = grid.AddAutoFilterSortValueItemColumn(EmailInfo.EmailBoxNameProperty, false);
            colCategorySort = grid.AddAutoFilterCategorySortColumn(EmailInfo.CategorySortProperty, false);
            colFromNameOrAddress = grid.AddAutoFilterStringColumn(EmailInfo.FromNameOrAddressProperty, true, true);
            colFromAddress = grid.AddAutoFilterStringColumn(EmailInfo.FromAddressProperty, true, false);
            colFromName = grid.AddAutoFilterStringColumn(EmailInfo.FromNameProperty, true, false);
            colSubject = grid.AddAutoFilterSortValueItemColumn(EmailInfo.SubjectProperty, true);
            colReceivedDate = grid.AddAutoFilterDateTimeColumn(EmailInfo.DateReceivedProperty, true, true, "d", null);
            colTo = grid.AddAutoFilterTagsValueItemColumn(EmailInfo.ToOneLineProperty, true);
            colBody = grid.AddAutoFilterStringColumn(EmailInfo.BodyProperty, true, false);
            colFileName = grid.AddAutoFilterStringColumn(EmailInfo.FileNameProperty, true, false);
            colFilePath = grid.AddAutoFilterStringColumn(EmailInfo.FilePathProperty, true, false);
            colFileExists = grid.AddAutoFilterCheckBoxColumn(EmailInfo.FileExistsProperty, true, false);
            colTags = grid.AddAutoFilterTagsValueItemColumn(EmailInfo.TagsProperty, true);
            colNotes = grid.AddAutoFilterStringColumn(EmailInfo.NotesProperty, true, true);
            colAttachments = grid.AddAutoFilterTagsValueItemColumn(EmailInfo.AttachmentsOneLineProperty, true);

            // The header of the attachments column shows a paperclip instead of text.
            colNumberOfAttachments.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Header text is cleared because OnGridCellPainting draws an image there; the tooltip
            // keeps the column's name reachable.
            colNumberOfAttachments.HeaderText = string.Empty;
            colNumberOfAttachments.ToolTipText = EmailInfo.NumberOfAttachmentsProperty.FriendlyName;

            colReceivedDate.SetUpCellFormatter();

            // Without AutoGenerateColumns off, binding bindList would add a column for every other
            // public property of EmailInfo.
            grid.AddBlankFillColumn();
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindList;

            ((ISupportInitialize)grid).EndInit();
        }

        /// <summary>
        /// Shows the three owner columns and moves them to positions 1 to 3. Exceptions from the
        /// DisplayIndex assignments are swallowed, so the columns stay visible even if reordering
        /// fails.
        /// </summary>
        void ShowOwnerColumns()
        {
            colOwnerType.Visible = true;
            colOwner.Visible = true;
            colEmailBoxName.Visible = true;

            try
            {
                colOwnerType.DisplayIndex = 1;
                colOwner.DisplayIndex = 2;
                colEmailBoxName.DisplayIndex = 3;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Takes the owner columns out of the grid entirely when listing a single email box, where
        /// they would hold the same box for every row.
        /// </summary>
        void RemoveOwnerColumns()
        {
            var columns = grid.Columns;
            columns.RemoveIfContains(colOwnerType);
            columns.RemoveIfContains(colOwner);
            columns.RemoveIfContains(colEmailBoxName);
        }

        void OnGridCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Acts only on the header cell (row -1) of the attachments column; all other cells
            // paint normally.
            if (e.ColumnIndex != colNumberOfAttachments.Index || e.RowIndex != -1)
                return;

            // Paints the header background first, since setting Handled below skips the default
            // painting.
            e.PaintBackground(e.ClipBounds, false);

            var bounds = e.CellBounds;
            var location = bounds.Location;
            var image = Properties.Resources.Paperclip16;
            // Centres the image. For example, a 30-pixel-wide header and a 16-pixel image give
            // extraWidth 14, so the image moves 7 pixels right; a leftover of 1 pixel or less is
            // ignored.
            int extraWidth = bounds.Width - image.Width;
            int extraHeight = bounds.Height - image.Height;
            if (extraWidth > 1)
                location.X += extraWidth / 2;
            if (extraHeight > 1)
                location.Y += extraHeight / 2;

            e.Graphics.DrawImage(image, location);
            e.Handled = true;
        }

        void OnGridCellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // Only data rows of the attachments column get a tooltip; the header keeps the
            // column's ToolTipText.
            if (e.ColumnIndex != colNumberOfAttachments.Index || e.RowIndex < 0)
                return;

            var info = grid.Rows[e.RowIndex].DataBoundItem as EmailInfo;
            if (info == null)
                return;

            // Lists the attachments one per line; an empty string leaves no tooltip for emails
            // without attachments.
            if (info.Attachments.Length != 0)
                e.ToolTipText = string.Join(Environment.NewLine, info.Attachments);
            else
                e.ToolTipText = string.Empty;
        }

        #endregion Grid columns

        #region Context menu

        /// <summary>
        /// Builds the grid's right-click menu from the toolbar buttons so both offer the same
        /// commands. The Edit submenu is cloned afterwards into btnEdit's drop-down menu.
        /// </summary>
        void SetUpContextMenu()
        {
            var menu = new ContextMenuStrip();
            var items = menu.Items;

            var menuItemEdit = items.Add(btnEdit, toolTip, null, true);
            var menuItemSelectedEmails = menuItemEdit.DropDownItems.Add(StringsCtw.SelectedEmails, Edit);
            var menuItemMultipleEmailsEditor = menuItemEdit.DropDownItems.Add(StringsCtw.OpenMultipleEmailsEditor, EditWithMultipleEmailsEditor);
            menuItemSelectedEmails.ToolTipText = StringsCtw.EditSelectedEmailsInPropertyWindows;
            menuItemMultipleEmailsEditor.ToolTipText = StringsCtw.MultipleEmailsEditorToolTipText;
            items.Add("-");
            items.Add(btnReload, toolTip, Reload);
            items.Add("-");
            items.Add(btnOpenFile, toolTip, OpenFile);
            items.Add(btnOpenFileLocation, toolTip, OpenFileLocation);
            items.Add("-");
            // Clones the "more" menu's items instead of moving them, so btnMenuMore keeps its own.
            items.AddRangeClone(menuMore.Items);
            items.Add("-");
            items.Add(btnDelete, toolTip, Delete);

            grid.ContextMenuStrip = menu;

            // Cleared first so only clones of the Edit submenu appear in btnEdit's drop-down.
            menuEdit.Items.Clear();
            menuEdit.Items.AddRangeClone(menuItemEdit.DropDownItems);
        }

        #endregion Context menu

        #region BindUI

        /// <summary>
        /// Runs on the first bind only; the import controls are hidden before SetUpContextMenu
        /// clones menuMore's items.
        /// </summary>
        void SetUpForEmailBox()
        {
            if (m_hasSetUpForEmailBox)
                return;

            // Hide Import button if emailBoxId is not specified.
            if (EmailBoxId.IsEmpty())
            {
                ctlFilesDropTarget.Visible = false;
                menuImportEmailFiles.Visible = false;
            }

            SetUpContextMenu();
            SetUpTreeContextMenu();
            m_hasSetUpForEmailBox = true;
        }

        /// <summary>
        /// Gets whether this control is currently loading data.
        /// </summary>
        public bool IsLoading
        {
            // True from the start of a bind until its finally block, including failed binds.
            get;
            private set;
        }

        /// <summary>
        /// Reloads emails belonging to the EmailBoxId. Also reloads owner tags.
        /// </summary>
        public async Task BindUIAsync()
        {
            // Reuses the stored box id and search option, so a reload repeats whichever mode was
            // last shown.
            await BindUIAsync(EmailBoxId, m_searchOption);
        }

        /// <summary>
        /// Loads emails for the specified EmailBoxId.
        /// </summary>
        /// <param name="emailBoxId">EmailBoxId to show emails for.</param>
        public async Task BindUIAsync(Guid emailBoxId)
        {
            await BindUIAsync(emailBoxId, null);
        }

        /// <summary>
        /// Shows results of the specified EmailSearchOption.
        /// </summary>
        public async Task BindUIAsync(EmailSearchOption searchOption)
        {
            await BindUIAsync(Guid.Empty, searchOption);
        }

        /// <summary>
        /// Both public modes end here. A non-null searchOption means search results, otherwise the
        /// emails of emailBoxId with or without archived ones.
        /// </summary>
        async Task BindUIAsync(Guid emailBoxId, EmailSearchOption searchOption)
        {
            EmailBoxId = emailBoxId;
            m_searchOption = searchOption;
            // Must come after EmailBoxId is stored, because the one-time setup reads it.
            SetUpForEmailBox();

            try
            {
                ctlCategoryTree.BeforeBindUI(this.bindList, grid);
                IsLoading = true;
                pnlTop.Enabled = false;  // so user can't delete row while grid is still being filled
                grid.IsLoading = true;   // shows progress spinner
                using (new EllipsisAnimator(this.Parent))
                {
                    if (searchOption != null)
                    {
                        // Show search results.
                        EmailList = await EmailList.GetListAsync(searchOption);
                        ShowOwnerColumns();
                    }
                    else
                    {
                        // Show normally.
                        EmailList = await EmailList.GetListAsync(EmailBoxId, chkShowArchived.Checked);
                        RemoveOwnerColumns();
                    }
                }
                // The archived filter wraps the freshly fetched list; the tree filter, column
                // auto-filters and search filter are each built on top of the previous one.
                m_filterIsArchived = new FilterableBindingList<EmailInfo>(EmailList);
                m_filterTree = ctlCategoryTree.LoadTree(bindList, m_filterIsArchived);

                var filterAuto = grid.BindAutoFilterColumns(m_filterTree, EmailInfo.NumberOfAttachmentsProperty, EmailInfo.OwnerTypeSortProperty, EmailInfo.OwnerProperty, EmailInfo.EmailBoxNameProperty, EmailInfo.CategorySortProperty, EmailInfo.SubjectProperty, EmailInfo.FromNameOrAddressProperty, EmailInfo.FromAddressProperty, EmailInfo.FromNameProperty, EmailInfo.DateReceivedProperty, EmailInfo.ToOneLineProperty, EmailInfo.BodyProperty, EmailInfo.FileNameProperty, EmailInfo.FilePathProperty, EmailInfo.FileExistsProperty, EmailInfo.TagsProperty, EmailInfo.NotesProperty, EmailInfo.AttachmentsOneLineProperty);
                var filter = bindList.BindUI(filterAuto, grid, searchBox);
                // Newest emails first after every bind.
                filter.ApplySort(EmailInfo.DateReceivedProperty.Name, ListSortDirection.Descending);
                // Set before the nested call so that, with the checkbox ticked,
                // ApplyIsArchivedFilterAsync removes the filter instead of calling BindUIAsync
                // again.
                m_isArchivedLoaded = chkShowArchived.Checked;
                // The tree built above is loaded again, so its folders and counts match the emails
                // the archived filter leaves (search results hold archived emails too).
                await ApplyIsArchivedFilterAsync();
                // The footer total counts the emails left by the archived filter, before the tree,
                // column and search filters.
                gridFooter.Total = m_filterIsArchived.Count;

                grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCellsIncreaseOnly();
                ctlCategoryTree.AfterBindUI(bindList, grid);

                // Not awaited, so the spinner stops and the grid is usable before owner data
                // arrives.
                TryLoadOwnerDataAsync();
            }
            catch (Exception ex)
            {
                // Any failure in fetching or binding is shown, and the finally block still
                // re-enables the toolbar.
                FormMessage.ShowError(ex);
            }
            finally
            {
                grid.IsLoading = false;
                pnlTop.Enabled = true;
                IsLoading = false;
            }
        }

        /// <summary>
        /// Loads owner data from the database and updates the Owner column.
        /// Done separately and asynchronously so the UI shows up faster.
        /// </summary>
        async Task TryLoadOwnerDataAsync()
        {
            // Nothing to fill in if no bind has produced a list yet.
            if (EmailList == null)
                return;

            try
            {
                await EmailList.LoadOwnerDataAsync();
                // Repaints the rows so owner cells show the newly loaded values.
                bindList.ResetBindings(false);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Shows or hides archived emails. Ticking the box after a fetch without archived emails
        /// calls BindUIAsync; otherwise the in-memory filter is changed and the tree and footer are
        /// refreshed.
        /// </summary>
        async Task ApplyIsArchivedFilterAsync(bool loadTree = true)
        {
            if (m_filterIsArchived == null)
                return;

            if (chkShowArchived.Checked)
            {
                // Load from database if checkbox was not checked the last time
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
                // Keeps only rows whose IsArchived is false.
                m_filterIsArchived.ApplyFilter(EmailInfo.IsArchivedProperty.Name, false);
                if (loadTree)
                    LoadTree();
            }
        }

        /// <summary>
        /// CheckedChanged handler; the task is discarded, so exceptions are left to the handling
        /// inside BindUIAsync.
        /// </summary>
        void ApplyIsArchivedFilter(object sender, EventArgs e)
        {
            // ReSharper disable once UnusedVariable
            var ignored = ApplyIsArchivedFilterAsync();
        }

        /// <summary>
        /// Refreshes the footer count and rebuilds the tree from the emails that pass the archived
        /// filter.
        /// </summary>
        void LoadTree()
        {
            gridFooter.Total = m_filterIsArchived.Count;
            ctlCategoryTree.LoadTree(m_filterIsArchived);
        }

        #endregion BindUI

        #region Commands

        /// <summary>
        /// Opens one editor per selected email.
        /// </summary>
        void Edit()
        {
            var infoObjects = GetSelectedItems();
            foreach (var info in infoObjects)
                FormMain.Instance.EditEmail(info.Id);
        }

        void Edit(object sender, EventArgs e)
        {
            Edit();
        }

        void EditWithMultipleEmailsEditor(object sender, EventArgs e)
        {
            var emails = GetSelectedItems();
            var ids = emails.GetIds();
            var ignored = EditWithMultipleEmailsEditor(ids);
        }

        void EditByCategoryWithMultipleEmailsEditor(object sender, EventArgs e)
        {
            // Takes the ids of every email that passes the category tree filter, not only the
            // selected rows.
            var ids = m_filterTree.GetIds();
            var ignored = EditWithMultipleEmailsEditor(ids);
        }

        /// <summary>
        /// Fetches the email box only when the list belongs to one; in search mode null is passed
        /// with the ids.
        /// </summary>
        async Task EditWithMultipleEmailsEditor(Guid[] ids)
        {
            EmailBox emailBox = null;
            try
            {
                if (EmailBoxId.IsNotEmpty())
                    emailBox = await EmailBox.GetEmailBoxAsync(EmailBoxId);
                var ignored = FormMain.Instance.EditEmailsAsync(emailBox, ids);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Asks once for all selected emails, and the dialog may clear deleteMsgFile. Each email is
        /// removed from the database, then optionally its file, then other views are notified and
        /// its open editor is closed. An exception stops the loop at that email, and the list is
        /// reloaded afterwards whether or not one was thrown.
        /// </summary>
        async void Delete(object sender, EventArgs e)
        {
            var items = GetSelectedItems();

            var deleteMsgFile = true;
            if (!UIHelper.ShowConfirmDeleteMessageBox(items, StringsCtw.DeleteEmailFilePrompt, ref deleteMsgFile))
                return;

            try
            {
                foreach (var item in items)
                {
                    await Email.DeleteEmailAsync(item.Id);

                    // ReSharper disable once InvertIf
                    if (deleteMsgFile)
                    {
                        var filePath = item.FilePath;
                        File.Delete(filePath);
                    }

                    // Passes this as sender, so this control's own OnObjectDeleted skips it and
                    // only the reload below runs.
                    ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(Email), item.Id);
                    FormMain.Close(item.Id);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            // ReSharper disable once UnusedVariable
            var ignored = BindUIAsync();
        }

        async void Reload(object sender, EventArgs e)
        {
            await BindUIAsync();
        }

        #endregion Commands

        void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignores double-clicks that are not left-button clicks on a data row, such as on the
            // header.
            if (!e.IsMouseButtonLeftAndRowIndexData())
                return;

            OpenFile();
        }

        #region GetSelectedItems

        EmailInfo[] GetSelectedItems()
        {
            // ReSharper disable once UseImplicitlyTypedVariableEvident
            var items = grid.GetSelectedDataBoundItems<EmailInfo>(true);
            return items;
        }

        #endregion GetSelectedItems

        #region Update EmailBoxId, copy or move to another email box

        /// <summary>
        /// Moves the selected emails after the user picks a destination box; cancelling, an empty
        /// selection or no selected box does nothing.
        /// </summary>
        void UpdateEmailBoxId(object sender, EventArgs e)
        {
            var items = GetSelectedItems();
            if (items.Length == 0)
                return;

            var formEmailBoxSelect = new FormEmailBoxSelect(m_lastEmailBoxId, true);
            if (formEmailBoxSelect.ShowDialog() != DialogResult.OK)
                return;

            var emailBoxInfo = formEmailBoxSelect.SelectedEmailBoxInfo;
            if (emailBoxInfo == null)
                return;

            m_lastEmailBoxId = emailBoxInfo.Id;
            TryMoveEmailsToEmailBox(emailBoxInfo, items);
        }

        /// <summary>
        /// Same flow as the move command, but copies the emails and leaves the originals in place.
        /// </summary>
        void CopyToEmailBox(object sender, EventArgs e)
        {
            var items = GetSelectedItems();
            if (items.Length == 0)
                return;

            var formEmailBoxSelect = new FormEmailBoxSelect(m_lastEmailBoxId, true);
            if (formEmailBoxSelect.ShowDialog() != DialogResult.OK)
                return;

            var emailBoxInfo = formEmailBoxSelect.SelectedEmailBoxInfo;
            if (emailBoxInfo == null)
                return;

            m_lastEmailBoxId = emailBoxInfo.Id;
            TryCopyEmailsToEmailBox(emailBoxInfo, items);
        }

        #endregion Update EmailBoxId, copy or move to another email box

        #region Import Email Files

        private async void ImportEmailFilesSelectFolder(object sender, EventArgs e)
        {
            try
            {
                // If no email box is found for EmailBoxId, nothing is imported.
                var emailBox = await EmailBox.GetEmailBoxAsync(EmailBoxId);
                if (emailBox != null)
                    EmailImporter.AddEmailFiles(emailBox);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        private async void ImportEmailFilesFromEmailBoxFolder(object sender, EventArgs e)
        {
            try
            {
                var emailBox = await EmailBox.GetEmailBoxAsync(EmailBoxId);
                // Recursively collects .msg files under the box's folder, skipping hidden
                // directories.
                var filesInDir = PathHelper.GetFilesExcludingHiddenDirectories(emailBox.FolderPath, "*.msg", SearchOption.AllDirectories);
                if (filesInDir.Count == 0)
                {
                    // Passing zero files and one folder selects the "folder contains no .msg"
                    // text.
                    ShowNoEmailMessage(0, 1);
                    return;
                }

                EmailImporter.AddEmailFilesFromFolder(emailBox, filesInDir.ToArray());
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        #endregion Import Email Files

        #region OpenFile

        void OpenFile(object sender, EventArgs e)
        {
            OpenFile();
        }

        void OpenFile()
        {
            var infoObjects = GetSelectedItems();
            foreach (var info in infoObjects)
                ProcessHelper.TryOpen(info.FilePath);
        }

        void OpenFileLocation(object sender, EventArgs e)
        {
            OpenFileLocation();
        }

        void OpenFileLocation()
        {
            var infoObjects = GetSelectedItems();
            foreach (var info in infoObjects)
                ProcessHelper.TryOpenFileLocation(info.FilePath);
        }

        #endregion OpenFile

        #region Drop files

        /// <summary>
        /// Dropped files count toward fileCount and are kept only if they end in .msg; dropped
        /// folders count toward folderCount and are searched recursively for .msg files. For
        /// example, dropping a single .txt file gives fileCount 1 and folderCount 0, so the
        /// not-a-.msg message is shown.
        /// </summary>
        async void OnCtlFilesDropTargetFilesDropped(object sender, FilesDroppedEventArgs e)
        {
            string[] filePaths = e.FilePaths;
            if (filePaths == null)
                return;
            // An empty drop shows nothing.
            if (filePaths.Length == 0)
                return;

            const string extension = ".msg";
            var msgFilePaths = new List<string>();

            try
            {
                int fileCount = 0;
                int folderCount = 0;

                foreach (var path in filePaths)
                {
                    if (File.Exists(path))
                    {
                        fileCount++;

                        // So user doesn't accidentally put other types of file in emails folder.
                        var fileExtension = Path.GetExtension(path).ToLower();
                        // ToLower makes ".MSG" match too.
                        if (fileExtension != extension)
                            continue;

                        msgFilePaths.Add(path);
                    }
                    else if (Directory.Exists(path))
                    {
                        folderCount++;

                        var msgFiles = PathHelper.GetFilesExcludingHiddenDirectories(path, "*" + extension, SearchOption.AllDirectories);
                        msgFilePaths.AddRange(msgFiles);
                    }
                }

                // The counts describe what was dropped, not what matched, so the message can name
                // a single file, a single folder, or a mix.
                if (msgFilePaths.Count == 0)
                {
                    ShowNoEmailMessage(fileCount, folderCount);
                    return;
                }

                // fetch email box
                var emailBox = await EmailBox.GetEmailBoxAsync(EmailBoxId);
                if (emailBox != null)
                    EmailImporter.AddEmailFiles(emailBox, msgFilePaths.ToArray());
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Keeps only streams whose file name has a .msg extension. The pre-filter count decides
        /// the message: one unmatched stream gives the single-file text, while three give the
        /// general text.
        /// </summary>
        async void OnCtlFilesDropTargetMemoryStreamsDropped(object sender, MemoryStreamsDroppedEventArgs e)
        {
            FileNameMemoryStream[] fileNameMemoryStreams = e.FileNameMemoryStreams;
            if (fileNameMemoryStreams == null)
                return;

            var count = fileNameMemoryStreams.Length;
            fileNameMemoryStreams = fileNameMemoryStreams.FilterByExtension(new[] { ".msg" });

            if (fileNameMemoryStreams.Length == 0)
            {
                ShowNoEmailMessage(count, 0);
                return;
            }

            try
            {
                // fetch email box
                var emailBox = await EmailBox.GetEmailBoxAsync(EmailBoxId);
                if (emailBox != null)
                    EmailImporter.AddEmailFiles(emailBox, fileNameMemoryStreams);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Picks the message text: exactly one file and no folder, exactly one folder and no file,
        /// or anything else, including zero of both.
        /// </summary>
        void ShowNoEmailMessage(int fileCount, int folderCount)
        {
            string instructionText;
            if (fileCount == 1 && folderCount == 0)
                instructionText = StringsCtw.EmailFileIsNotMsg;
            else if (fileCount == 0 && folderCount == 1)
                instructionText = StringsCtw.EmailFolderDoesNotContainAnyMsg;
            else
                instructionText = StringsCtw.EmailItemsDoNotContainAnyMsg;

            var form = new FormMessage
                           {
                               Caption = StringsCtw.NoEmailFoundCaption,
                               InstructionText = instructionText,
                               IsOKVisible = true
                           };

            form.SetAcceptButton(FormMessageStandardButton.OK);
            form.SetIconInformation();
            form.ShowDialog();
        }
        #endregion Drop files

        #region Category Tree

        /// <summary>
        /// The category currently chosen in the tree.
        /// </summary>
        public string Category
        {
            get { return ctlCategoryTree.Category; }
        }

        /// <summary>
        /// Puts the "multiple emails editor" entry and a separator at the top of the tree's menu.
        /// The existing items are copied out before Clear, because Clear empties the collection
        /// they would be read from.
        /// </summary>
        void SetUpTreeContextMenu()
        {
            var menu = ctlCategoryTree.menu;

            var firstItems = menu.Items;
            var toBeMoved = new ToolStripItem[firstItems.Count];
            firstItems.CopyTo(toBeMoved, 0);
            firstItems.Clear();

            firstItems.Add(StringsCtw.OpenMultipleEmailsEditor, btnEdit.Image, EditByCategoryWithMultipleEmailsEditor);
            firstItems.Add("-");
            firstItems.AddRange(toBeMoved);
        }

        void OnShowTreeCheckedChanged(object sender, EventArgs e)
        {
            // Unticking collapses the tree's panel; the splitter keeps its distance for when it is
            // shown again.
            splitTree.Panel1Collapsed = !chkShowTree.Checked;
        }

        #endregion Category Tree

        #region Helpers

        void TryMoveEmailsToEmailBox(EmailBoxInfo destinationEmailBox, EmailInfo[] emailInfos)
        {
            var emailMover = new EmailMover(destinationEmailBox, emailInfos);
            emailMover.TryMoveEmailsToEmailBox();
        }

        void TryCopyEmailsToEmailBox(EmailBoxInfo destinationEmailBox, EmailInfo[] emailInfos)
        {
            try
            {
                int count = emailInfos.Length;
                if (count == 0)
                    return;

                // Collects just the ids; the copier receives ids rather than the info objects.
                Guid[] ids = new Guid[count];
                for (int i = 0; i < count; i++)
                    ids[i] = emailInfos[i].Id;

                EmailCopier.CopyEmails(destinationEmailBox, ids);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        #endregion Helpers

        #region IHasPreviewHandler Members

        /// <summary>
        /// Preview supplies the current row's message file, or null when no row is current.
        /// </summary>
        string[] IHasPreviewHandler.GetFileNames(CtlPreviewHandler ctlPreviewHandler)
        {
            var currentInfo = CurrentInfo;
            if (currentInfo == null)
                return null;
            return new[] { currentInfo.FilePath };
        }

        #endregion IHasPreviewHandler Members

        #region Refresh outlook message

        void OnCurrentChanged(object sender, EventArgs e)
        {
            ctlPreviewHandlerMenu.HandlePreview();
        }

        #endregion Refresh outlook message

        #region Event handling

        /// <summary>
        /// An Email saved into another box is ignored when this list belongs to a box; in search
        /// mode every box counts. A known email is updated in place and repainted, while an unknown
        /// one (e.g. a new email) triggers a full reload.
        /// </summary>
        public override void OnObjectSaved(object obj)
        {
            var email = obj as Email;
            if (email != null)
            {
                if (EmailBoxId.IsNotEmpty() && email.EmailBoxId != EmailBoxId)
                    return;

                if (EmailList != null)
                {
                    var info = EmailList.GetItem(email.Id);
                    if (info != null)
                    {
                        info.OnObjectSaved(email);
                        bindList.ResetBindings(false);
                    }
                    else
                    {
                        // ReSharper disable once UnusedVariable
                        var ignored = BindUIAsync();
                    }
                }
            }
            else
            {
                var emails = obj as Emails;
                if (emails != null)
                {
                    // Reloads once on the first email in the batch whose EmailBoxId matches this
                    // list, then returns so the same batch cannot start several reloads.
                    foreach (Email email2 in emails)
                    {
                        if (email2.EmailBoxId == EmailBoxId)
                        {
                            // ReSharper disable once UnusedVariable
                            var ignored = BindUIAsync();
                            return;
                        }
                    }
                }
            }
        }

        public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
            // Deletes started here are skipped, since Delete already reloads afterwards.
            if (sender == this)
                return;

            if (EmailList == null)
                return;

            if (type == typeof(Email))
            {
                // Reloads only when the deleted email is in this list.
                var info = EmailList.GetItem(id);
                if (info != null)
                {
                    var ignored = BindUIAsync();
                }
            }
        }

        #endregion Event handling
    }
}

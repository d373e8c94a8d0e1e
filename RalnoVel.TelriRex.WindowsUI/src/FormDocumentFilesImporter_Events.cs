/*
 * Gathers files for import into a document collection, lets the user adjust each file's parsed
 * number, revision, titles, destination and revision details, and keeps only the selected files
 * when the dialog closes with OK. SetUpBindings ties each editor to a property of the file that is
 * current in bindFiles, so moving between grid rows swaps every editor's values at once. OnLoad
 * creates the collection folder, then OnShown runs BindUI, which builds a fresh importer from the
 * supplied paths and memory streams and binds it to the grid. Files can be added later through the
 * open dialog or by dropping them. Every addition goes through Files.AddNew with the collection
 * folder path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Csla;
using Csla.Core;
using Csla.Data;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormDocumentFilesImporter : FormBaseDialog, IHasPreviewHandler
    {
        
        /// <summary>
        /// ... Set up object bindings ...
        /// </summary>
        private void SetUpBindings()
        { 
            // Parse values
            ctlParseValues.Bind(bindFiles, DocumentFileToImport.IsValuesReadOnlyProperty);
            // The parse and edit choices are bound to two separate properties of the current file.
            // The panel and copy-settings buttons below follow IsValuesReadOnly, while the value
            // text boxes follow IsValuesEditable.
            ctlEditValues.Bind(bindFiles, DocumentFileToImport.IsValuesEditableProperty);

            // Options (leave, copy, move; selecting destination folder)
            ctlLeaveFileInCurrentFolder.BindEnabled(bindFiles, DocumentFileToImport.IsNotTempFileProperty);
            ctlLeaveFileInCurrentFolder.Bind(bindFiles, DocumentFileToImport.IsLeaveFileInCurrentFolderProperty);
            txtCurrentFolder.Bind(bindFiles, DocumentFileToImport.CurrentFolderProperty);
            ctlCopyToDestinationFolder.Bind(bindFiles, DocumentFileToImport.IsCopyToDestinationFolderProperty);
            ctlMoveToDestinationFolder.Bind(bindFiles, DocumentFileToImport.IsMoveToDestinationFolderProperty);
            ctlDestinationFolder.Bind(bindFiles, DocumentFileToImport.DestinationFolderProperty);
            // The destination folder picker is enabled only while copy or move is chosen, so it is
            // greyed out for the leave-in-place option.
            ctlDestinationFolder.BindEnabled(bindFiles, DocumentFileToImport.IsCopyOrMoveToDestinationFolderProperty);

            // Auto-numbering
            pnlParseValues.BindEnabled(bindFiles, DocumentFileToImport.IsValuesReadOnlyProperty);
            btnCopyNumberSettings.BindEnabled(bindFiles, DocumentFileToImport.IsValuesReadOnlyProperty);
            btnCopyRevisionCodeSettings.BindEnabled(bindFiles, DocumentFileToImport.IsValuesReadOnlyProperty);
            ctlUseNumberFormat.Bind(bindFiles, DocumentFileToImport.UseNumberFormatProperty);
            // The same UseNumberFormat flag enables the format editor and shows its hint label, so
            // both appear or vanish together. The revision format below works the same way with
            // UseRevisionFormat.
            ctlNumberFormat.BindEnabled(bindFiles, DocumentFileToImport.UseNumberFormatProperty);
            lblClickNumberFormat.BindVisible(bindFiles, DocumentFileToImport.UseNumberFormatProperty);
            ctlIsNoRevisionCode.Bind(bindFiles, DocumentFileToImport.IsNoRevisionCodeProperty);
            ctlUsePrefixSuffix.Bind(bindFiles, DocumentFileToImport.UsePrefixSuffixProperty);
            ctlUseRevisionFormat.Bind(bindFiles, DocumentFileToImport.UseRevisionFormatProperty);
            ctlRevisionFormat.BindEnabled(bindFiles, DocumentFileToImport.UseRevisionFormatProperty);
            lblClickRevisionCodeFormat.BindVisible(bindFiles, DocumentFileToImport.UseRevisionFormatProperty);
            txtPrefix1.Bind(bindFiles, DocumentFileToImport.Prefix1Property);
            txtSuffix1.Bind(bindFiles, DocumentFileToImport.Suffix1Property);
            txtPrefix2.Bind(bindFiles, DocumentFileToImport.Prefix2Property);
            txtSuffix2.Bind(bindFiles, DocumentFileToImport.Suffix2Property);
            txtPrefix3.Bind(bindFiles, DocumentFileToImport.Prefix3Property);
            txtSuffix3.Bind(bindFiles, DocumentFileToImport.Suffix3Property);
            txtPrefix4.Bind(bindFiles, DocumentFileToImport.Prefix4Property);
            txtSuffix4.Bind(bindFiles, DocumentFileToImport.Suffix4Property);
            chkRequirePrecedingDigit.Bind(bindFiles, DocumentFileToImport.RequirePrecedingDigitProperty);
            // Every prefix and suffix box, and the preceding-digit check box, is enabled by the
            // single UsePrefixSuffix flag.
            txtPrefix1.BindEnabled(bindFiles, DocumentFileToImport.UsePrefixSuffixProperty);
            txtSuffix1.BindEnabled(bindFiles, DocumentFileToImport.UsePrefixSuffixProperty);
            txtPrefix2.BindEnabled(bindFiles, DocumentFileToImport.UsePrefixSuffixProperty);
            txtSuffix2.BindEnabled(bindFiles, DocumentFileToImport.UsePrefixSuffixProperty);
            txtPrefix3.BindEnabled(bindFiles, DocumentFileToImport.UsePrefixSuffixProperty);
            txtSuffix3.BindEnabled(bindFiles, DocumentFileToImport.UsePrefixSuffixProperty);
            txtPrefix4.BindEnabled(bindFiles, DocumentFileToImport.UsePrefixSuffixProperty);
            txtSuffix4.BindEnabled(bindFiles, DocumentFileToImport.UsePrefixSuffixProperty);
            chkRequirePrecedingDigit.BindEnabled(bindFiles, DocumentFileToImport.UsePrefixSuffixProperty);

            // Title parsing settings are bound here: the parse mode, the split text, and one check
            // box for each of the four title slots.
            cboParseTitles.Bind(bindFiles, DocumentFileToImport.ParseTitlesProperty);
            txtSplitTitlesBy.Bind(bindFiles, DocumentFileToImport.SplitTitlesByProperty);
            chkParseTitle1.Bind(bindFiles, DocumentFileToImport.ParseTitle1Property);
            chkParseTitle2.Bind(bindFiles, DocumentFileToImport.ParseTitle2Property);
            chkParseTitle3.Bind(bindFiles, DocumentFileToImport.ParseTitle3Property);
            chkParseTitle4.Bind(bindFiles, DocumentFileToImport.ParseTitle4Property);

            // Values
            txtNumber.Bind(bindFiles, DocumentFileToImport.NumberProperty);
            txtRevisionCode.Bind(bindFiles, DocumentFileToImport.RevisionCodeProperty);
            txtTitle1.Bind(bindFiles, DocumentFileToImport.Title1Property);
            txtTitle2.Bind(bindFiles, DocumentFileToImport.Title2Property);
            txtTitle3.Bind(bindFiles, DocumentFileToImport.Title3Property);
            txtTitle4.Bind(bindFiles, DocumentFileToImport.Title4Property);

            // The value boxes stay bound for display at all times. Only their editability follows
            // IsValuesEditable.
            txtNumber.BindEditable(bindFiles, DocumentFileToImport.IsValuesEditableProperty);
            txtRevisionCode.BindEditable(bindFiles, DocumentFileToImport.IsValuesEditableProperty);
            txtTitle1.BindEditable(bindFiles, DocumentFileToImport.IsValuesEditableProperty);
            txtTitle2.BindEditable(bindFiles, DocumentFileToImport.IsValuesEditableProperty);
            txtTitle3.BindEditable(bindFiles, DocumentFileToImport.IsValuesEditableProperty);
            txtTitle4.BindEditable(bindFiles, DocumentFileToImport.IsValuesEditableProperty);

            // The title copy buttons are enabled by the same flag that makes the title boxes
            // editable.
            btnCopyTitle1.BindEnabled(bindFiles, DocumentFileToImport.IsValuesEditableProperty);
            btnCopyTitle2.BindEnabled(bindFiles, DocumentFileToImport.IsValuesEditableProperty);
            btnCopyTitle3.BindEnabled(bindFiles, DocumentFileToImport.IsValuesEditableProperty);
            btnCopyTitle4.BindEnabled(bindFiles, DocumentFileToImport.IsValuesEditableProperty);

            // Revision
            txtRevisionAlternativeCode.Bind(bindFiles, DocumentFileToImport.AlternativeCodeProperty);
            txtRevisionDescription.Bind(bindFiles, DocumentFileToImport.DescriptionProperty);

            ctlRevisionDate.Bind(bindFiles, DocumentFileToImport.DateProperty);

            // Received date.
            chkRevisionDateReceived.Bind(bindFiles, DocumentFileToImport.HasDateReceivedProperty);
            // This control is bound to both HasDateReceived and DateReceived, so it follows the
            // check box bound just above as well as the date value.
            ctlRevisionDateReceived.Bind(bindFiles,
                    DocumentFileToImport.HasDateReceivedProperty,
                    DocumentFileToImport.DateReceivedProperty);

            txtRevisionTransmittalNumber.Bind(bindFiles, DocumentFileToImport.TransmittalNumberProperty);
            cboRevisionStatus.Bind(bindFiles, DocumentFileToImport.StatusProperty);
            txtRevisionComment.Bind(bindFiles, DocumentFileToImport.CommentProperty);

            txtRevisionNotes.Bind(bindFiles, DocumentFileToImport.NotesProperty);
            // The two format editors are given the binding source itself rather than a single
            // property.
            ctlNumberFormat.SetBindingSource(bindFiles);
            ctlRevisionFormat.SetBindingSource(bindFiles);

            // Item changes on the importer object and on the file list feed the same handler.
            // Moving to a different row is handled separately through CurrentChanged.
            bindObject.CurrentItemChanged += OnCurrentItemChanged;
            bindFiles.CurrentItemChanged += OnCurrentItemChanged;
            bindFiles.CurrentChanged += OnBindFilesCurrentChanged;
        }

        #region ... Current ...

        private DocumentFileToImport Current
        {
            // The cast yields null when there is no current row or the row is not a
            // DocumentFileToImport, so callers must check for null.
            get { return bindFiles.Current as DocumentFileToImport; }
        }

        #endregion

        #region ... Events ...

        #region ... Form events ...
        
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This runs before OnShown, so the collection folder exists before BindUI passes
            // DocumentCollectionFolderPath to AddNew.
            TryCreateDocumentCollectionFolder();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Binding is deferred until the form is shown. Every BindUI call replaces the importer
            // entirely.
            BindUI();

            // Wait a little, then bring it to the top.
            var ignore = this.EnsureTopMostAsync(100);
        }

        /// <summary>
        /// .net has no flag to keep these groupboxes the same width as the stack panel.
        /// </summary>
        private void OnSizeChanged(object sender, EventArgs e)
        {
            // The designer host raises size changes too; skipping them keeps the layout the
            // designer saved.
            if (DesignMode) return;

            var w = pnlEditFill.Width;

            pnlParseValues.Width = w;
            pnlNumberFormat.Width = w;
            pnlRevisionCode.Width = w;

            // Each format editor stretches to the panel's right edge. For example, w = 500 and
            // Location.X = 12 gives a width of 488.
            ctlNumberFormat.Width = w - ctlNumberFormat.Location.X;
            ctlRevisionFormat.Width = w - ctlRevisionFormat.Location.X;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The format editors are notified before base.OnClosing, so they run even if a Closing
            // handler then sets e.Cancel.
            ctlNumberFormat.OnClosing();
            ctlRevisionFormat.OnClosing();            
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Remove any files that have not been selected (for importing),
            // before returning the DialogResult (OK) and closing this form.
            if (DialogResult == DialogResult.OK)
            {
                // The pruning happens only on OK with an existing importer. A cancelled dialog
                // leaves the file list untouched.
                if (DocumentFilesImporter != null)
                {
                    var files = DocumentFilesImporter.Files;
                    // Walking backwards keeps RemoveAt from shifting unvisited items. With three
                    // files and index 1 unselected, removing it leaves index 0 still to be
                    // checked.
                    for (int i = files.Count - 1; i >= 0; i--)
                    {
                        var file = files[i];
                        if (!file.Selected)
                            files.RemoveAt(i);
                    }
                }
            }
            base.OnClosed(e);
        }

        #endregion
        #region ... Name, Notes, Comment button events ...

        private string DocumentCollectionFolderPath
        {
            get
            {
                // With no collection this is an empty string, and that empty string is what AddNew
                // and the open dialog receive.
                if (DocumentCollection != null)
                    return DocumentCollection.FolderPath;
                return string.Empty;
            }
        }

        #endregion

        #endregion

        #region ... UI ...

        private void BindUI()
        {
            // A new importer is created from DocumentCollection on each call, so any files
            // previously held by the property are dropped.
            DocumentFilesImporter
                = DocumentFilesImporter.NewDocumentFilesImporter(DocumentCollection);
            bool createNewRevisionRegardless = false;
            // BeginEdit is called on the importer before any file is added, so the additions below
            // happen inside that edit.
            DocumentFilesImporter.BeginEdit();
            if (m_filePaths != null)
            {
                foreach (var filePath in m_filePaths)
                {
                    // Files added here never force a new revision. The received date is copied
                    // onto each item after AddNew returns.
                    var item = DocumentFilesImporter.Files.AddNew(filePath, createNewRevisionRegardless, DocumentCollectionFolderPath);
                    item.DateReceivedOrNull = DateReceivedOrNull; // Set after creating the w/f.                    
                }
            }

            // Memory-stream files are written through the importer with the same received date the
            // path-based files get.
            if (m_fileNameMemoryStreams != null)
                DocumentFilesImporter.WriteMemoryStreams(m_fileNameMemoryStreams, DateReceivedOrNull);

            bindObject.DataSource = DocumentFilesImporter;
            // The grid filters over the Files collection. Each property listed becomes a
            // filterable column, in this order.
            var filter = grid.CreateFilter(DocumentFilesImporter.Files);
            // Note no need to call this if grid is BindAllItemsCurrentRevision
            var columns = grid.BindAutoFilterColumns(filter
                , DocumentFileToImport.FileExtensionNoDotProperty
                , DocumentFileToImport.NameProperty
                , DocumentFileToImport.NumberProperty
                , DocumentFileToImport.RevisionCodeProperty
                , DocumentFileToImport.Title1Property
                , DocumentFileToImport.Title2Property
                , DocumentFileToImport.Title3Property
                , DocumentFileToImport.Title4Property
                , DocumentFileToImport.DestinationFolderDisplayProperty
                , DocumentFileToImport.AlternativeCodeProperty
                , DocumentFileToImport.DescriptionProperty
                , DocumentFileToImport.DateProperty
                , DocumentFileToImport.DateReceivedOrNullProperty
                , DocumentFileToImport.TransmittalNumberProperty
                , DocumentFileToImport.StatusProperty
                , DocumentFileToImport.CommentProperty
                , DocumentFileToImport.TagsValueItemProperty
                , DocumentFileToImport.NotesProperty
                );
            // Name is passed alongside the columns. OnFilterOrSortChanging is given for both the
            // filter and the sort callback, so pending edits are committed before either one
            // reorders rows.
            bindFiles.BindUI(columns, DocumentFileToImport.NameProperty
                , grid, searchBox, null, OnFilterOrSortChanging, OnFilterOrSortChanging);

            // Every row starts selected, and OnClosed keeps only selected files on OK. With no
            // further action from the user, all files are imported.
            grid.SelectAll();
        }

        private void OnFilterOrSortChanging(object sender, EventArgs e)
        {
            // EndEdit commits the current file's pending edits, so a half-typed value is not lost
            // when the row moves or is filtered out.
            bindFiles.EndEdit();
        }

        private void AddFiles(object sender, EventArgs e)
        {
            var current = Current;
            if (current != null)
            {
                // The open dialog starts in the folder of the current file. Without a current file
                // it falls back to the collection folder.
                var dir = Path.GetDirectoryName(current.FileName);
                dlgOpen.InitialDirectory = dir;
            }
            else
            {
                // This branch reads DocumentCollectionFolderPath, which is empty when there is no
                // collection.
                dlgOpen.InitialDirectory = DocumentCollectionFolderPath;
            }
            dlgOpen.Filter = UISettings.DocumentFileFilter;
            // FilterIndex is 1-based, so this picks the first entry of DocumentFileFilter.
            dlgOpen.FilterIndex = 1;
            dlgOpen.Title = StringsCtw.SelectDocumentFilesTitle;
            if (dlgOpen.ShowDialog(this) != DialogResult.OK)
                return;

            // The new items are collected so their rows can be marked selected once all of them
            // are added. They are not given the form's DateReceivedOrNull here.
            var newItems = new List<DocumentFileToImport>();
            foreach (string fileName in dlgOpen.FileNames)
            {
                var newItem
                    = DocumentFilesImporter.Files.AddNew(fileName, false, DocumentCollectionFolderPath);
                newItems.Add(newItem);
            }
            grid.SetRowsSelected(newItems.ToArray(), true);
        }

        /// <summary>
        /// Allow user to drop files/folders on the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCtlFilesDropTargetFilesDropped(object sender, FilesDroppedEventArgs e)
        {
            var filesAndFolders = e.FilePaths;
            // A drop with no paths, whether null or an empty array, does nothing.
            if (filesAndFolders == null) return;
            if (filesAndFolders.Length == 0) return;
            var files = new List<string>();
            try
            {
                foreach (var fileOrFolder in filesAndFolders)
                {
                    // Paths that are neither an existing file nor an existing folder are skipped
                    // without a message.
                    if (File.Exists(fileOrFolder))
                        files.Add(fileOrFolder);
                    else if (Directory.Exists(fileOrFolder))
                    {
                        // A dropped folder is expanded recursively with the *.* pattern through
                        // PathHelper, and every file found is queued.
                        var filesInFolder = PathHelper.GetFilesExcludingHiddenDirectories(fileOrFolder, "*.*", SearchOption.AllDirectories);
                        files.AddRange(filesInFolder);
                    }
                }

                var newItems = new List<DocumentFileToImport>();
                bool createNewRevisionRegardless = false;
                foreach (var filePath in files)
                {
                    var item = DocumentFilesImporter.Files.AddNew(filePath, createNewRevisionRegardless, DocumentCollectionFolderPath);
                    item.DateReceivedOrNull = DateReceivedOrNull; // Set after creating the w/f.                    
                    newItems.Add(item);
                }

                // When something was added, the current row moves to the first new file and all
                // new rows are marked selected. A drop that yields no files leaves the position
                // unchanged.
                if (newItems.Count > 0)
                {
                    bindFiles.SetPosition(newItems[0]);
                    grid.SetRowsSelected(newItems.ToArray(), true);
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user. Files already added before the exception stay
                // in the list, because no rollback is done.
                FormMessage.ShowError(ex);
            }
        }
        #endregion
    }
}

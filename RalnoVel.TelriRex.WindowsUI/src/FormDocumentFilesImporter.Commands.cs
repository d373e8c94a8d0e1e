using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormDocumentFilesImporter : FormBaseDialog, IHasPreviewHandler
    {
        #region Event handlers

        /// <summary>
        /// Handles MemoryStreamsDropped event for <see cref="ctlFilesDropTarget"/>.
        /// </summary>
        /// <param name="sender">The source of the event; the control <see cref="ctlFilesDropTarget"/>.</param>
        /// <param name="e">A <see cref="MemoryStreamsDroppedEventArgs"/> that contains the event data.</param>
        void OnCtlFilesDropTargetMemoryStreamsDropped(object sender, MemoryStreamsDroppedEventArgs e)
        {
            Dravidor.Business.FileNameMemoryStream[] files = e.FileNameMemoryStreams;
            if (files == null) return;
            if (files.Length == 0) return;

            try
            {
                // The dropped streams are written out as files with the dialog's received date.
                // The new items are then made current and selected, so the user sees what was
                // added. A null or empty result leaves the selection alone.
                var doc = DocumentFilesImporter.WriteMemoryStreams(files, DateReceivedOrNull);
                if (doc == null || doc.Length == 0) return;

                bindFiles.SetPosition(doc[0]);
                grid.SetRowsSelected(doc);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Handles Click event for <see cref="mnuFilesDelete"/> and <see cref="tbnFilesDelete"/>.
        /// </summary>
        /// <param name="sender">The source of the event; the control <see cref="mnuFilesDelete"/> or <see cref="tbnFilesDelete"/>.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        void Delete(object sender, EventArgs e)
        {
            DocumentManagement.DocumentFileToImport[] docs = GetSelectedItems();
            if (docs.Length == 0) return;

            // Temp file names are collected before the rows are removed, because the items leave
            // the list when their rows go. Only files flagged as temp are deleted from disk. The
            // user's own source files are never touched.
            string[] tempFiles = docs.Where(f => f.IsTempFile).Select(f => f.FileName).ToArray();

            bindFiles.RemoveSelectedRows(grid);

            foreach (string fileName in tempFiles)
            {
                // A file that cannot be deleted is logged and skipped, so the other temp files
                // still get deleted.
                try { File.Delete(fileName); }
                catch (Exception ex) { ex.Dump(); }
            }
        }

        /// <summary>
        /// Handles Click event for <see cref="mnuFilesOpenFile"/>.
        /// </summary>
        /// <param name="sender">The source of the event; the control <see cref="mnuFilesOpenFile"/>.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        void OpenFile(object sender, EventArgs e)
        {
            DocumentManagement.DocumentFileToImport[] docs = GetSelectedItems();
            foreach (var doc in docs)
                ProcessHelper.TryOpen(doc.FileName);
        }

        /// <summary>
        /// Handles CellMouseDoubleClick event for <see cref="grid"/>.
        /// </summary>
        /// <param name="sender">The source of the event; the control <see cref="grid"/>.</param>
        /// <param name="e">A <see cref="DataGridViewCellMouseEventArgs"/> that contains the event data.</param>
        void OnCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!e.IsMouseButtonLeftAndRowIndexData()) return;
            var doc = Current;
            if (doc != null) ProcessHelper.TryOpen(doc.FileName);
        }

        /// <summary>
        /// Handles Click event for <see cref="mnuFilesOpenFileLocation"/>.
        /// </summary>
        /// <param name="sender">The source of the event; the control <see cref="mnuFilesOpenFileLocation"/>.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        void OpenFileLocation(object sender, EventArgs e)
        {
            DocumentManagement.DocumentFileToImport[] docs = GetSelectedItems();
            foreach (var doc in docs)
                ProcessHelper.TryOpenFileLocation(doc.FileName);
        }

        /// <summary>
        /// Handles Click event for <see cref="mnuFilesRenameFile"/>.
        /// </summary>
        /// <param name="sender">The source of the event; the control <see cref="mnuFilesRenameFile"/>.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        void RenameFile(object sender, EventArgs e)
        {
            RenameFile();
        }

        /// <summary>
        /// Renames the file of the current item.
        /// </summary>
        void RenameFile()
        {
            var doc = Current;
            if (doc == null) return;

            string fullFileName = doc.FileName;
            string oldFileName = Path.GetFileName(fullFileName);
            // 255 is passed to the rename dialog as its length limit.
            var dlg = new FormFileNameEdit(oldFileName, 255);
            if (dlg.ShowDialog() != DialogResult.OK) return;
            string newFileName = dlg.FileName;
            // If the name is unchanged, nothing is done. The exact string compare means a change
            // of letter case alone still counts as a rename.
            if (oldFileName == newFileName) return;

            try
            {
                string destDir = Path.GetDirectoryName(fullFileName);
                string fullDestFileName = Path.Combine(destDir, newFileName);

                // An existing file with the target name is never overwritten. The user is told and
                // the rename is dropped.
                if (File.Exists(fullDestFileName))
                {
                    string name = Path.GetFileName(newFileName);

                    var dlgFix = new FormMessage();
                    dlgFix.Caption = StringsCtw.FileExistsCaption;
                    dlgFix.InstructionText = String.Format(StringsCtw.DocumentFileReplaceInstruction, name);
                    dlgFix.IsCloseVisible = true;
                    dlgFix.SetAcceptButton(FormMessageStandardButton.Close);
                    dlgFix.ShowDialog();
                    return;
                }

                doc.RenameFile(fullDestFileName);
                // After a rename, the number and revision format tiles are rebuilt because they
                // come from the file name.
                ctlNumberFormat.SetUpTiles();
                ctlRevisionFormat.SetUpTiles();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Handles Click event for <see cref="mnuFilesImportDataFromCsv"/>.
        /// </summary>
        /// <param name="sender">The source of the event; the control <see cref="mnuFilesImportDataFromCsv"/>.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        void ImportDataFromCsv(object sender, EventArgs e)
        {
            DocumentManagement.DocumentFileToImport[] docs = GetSelectedItems();
            if (docs.Length == 0) return;

            // The first selected file's name is passed as the starting point. The current
            // DocumentDatas are passed too, so a cancelled prompt, which returns null, leaves them
            // unchanged.
            var documentDatas = DocumentHelper.PromptForDocumentCsvDataFiles(docs[0].FileName, true, DocumentFilesImporter.DocumentDatas);
            if (documentDatas == null)
                return;

            DocumentFilesImporter.DocumentDatas = documentDatas;
        }

        /// <summary>
        /// Handles Click event for <see cref="mnuFilesSearchAndReplaceNumber"/>.
        /// </summary>
        /// <param name="sender">The source of the event; the control <see cref="mnuFilesSearchAndReplaceNumber"/>.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        void SearchAndReplaceNumber(object sender, EventArgs e)
        {
            DocumentManagement.DocumentFileToImport[] docs = GetSelectedItems();
            if (docs.Length == 0) return;

            if (!DocumentHelper.PromptToSearchAndReplaceNumber(out string search, out string replacement, out StringComparison comparisonType))
                return;

            try
            {
                foreach (var doc in docs)
                {
                    string result = DocumentUtilities.SearchAndReplaceNumber(doc.Number, search, replacement, comparisonType);
                    // Only items whose number really changed are touched. IsValuesEditable is set
                    // before Number, presumably so the new number is taken as a manual value.
                    if (doc.Number != result)
                    {
                        doc.IsValuesEditable = true;
                        doc.Number = result;
                    }
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Handles Click event for <see cref="mnuFilesTrimFromEndOfNumber"/>.
        /// </summary>
        /// <param name="sender">The source of the event; the control <see cref="mnuFilesTrimFromEndOfNumber"/>.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        void TrimFromEndOfNumber(object sender, EventArgs e)
        {
            DocumentManagement.DocumentFileToImport[] docs = GetSelectedItems();
            if (docs.Length == 0) return;

            var trimFrom = DocumentHelper.PromptToTrimFromEndOfNumber();
            // A null or empty answer means the prompt was cancelled or left blank, so nothing is
            // trimmed.
            if (string.IsNullOrEmpty(trimFrom)) return;

            try
            {
                foreach (var doc in docs)
                {
                    string result = DocumentUtilities.TrimFromEndOfNumber(doc.Number, trimFrom);
                    if (doc.Number != result)
                    {
                        doc.IsValuesEditable = true;
                        doc.Number = result;
                    }
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Returns the currently selected items.
        /// </summary>
        /// <returns>The currently selected items.</returns>
        public DocumentManagement.DocumentFileToImport[] GetSelectedItems()
        {
            // Once the form is disposed, an empty array is returned instead of touching the grid.
            // Callers can then test Length without checking for null.
            return IsDisposed
                ? new DocumentManagement.DocumentFileToImport[0]
                : grid.GetSelectedDataBoundItems<DocumentManagement.DocumentFileToImport>(false);
        }

        /// <summary>
        /// Tries to create folder for <see cref="DocumentCollection"/> if it's not existing, since no document files found.
        /// </summary>
        void TryCreateDocumentCollectionFolder()
        {
            // Any failure is only logged. Creating the folder is a best effort and must not
            // interrupt the dialog.
            try { Directory.CreateDirectory(DocumentCollection.FolderPath); }
            catch (Exception ex) { ex.Dump(); }
        }

        /// <summary>
        /// Handles Click event for <see cref="mnuFilesSelectAll"/>.
        /// </summary>
        /// <param name="sender">The source of the event; the control <see cref="mnuFilesSelectAll"/>.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        void SelectAll(object sender, EventArgs e)
        {
            grid.SelectAll();
        }

        /// <summary>
        /// Handles LinkClicked event for <see cref="lnlShowAdvancedOptions"/>.
        /// </summary>
        /// <param name="sender">The source of the event; the control <see cref="lnlShowAdvancedOptions"/>.</param>
        /// <param name="e">A <see cref="LinkLabelLinkClickedEventArgs"/> that contains the event data.</param>
        void ShowAdvancedOptions(object sender, LinkLabelLinkClickedEventArgs e)
        {
            pnlParse.Visible = true;
            pnlShowAdvancedOptions.Visible = false;
        }

        /// <summary>
        /// Handles LinkClicked event for <see cref="lnlShowRevisionProperties"/>.
        /// </summary>
        /// <param name="sender">The source of the event; the control <see cref="lnlShowRevisionProperties"/>.</param>
        /// <param name="e">A <see cref="LinkLabelLinkClickedEventArgs"/> that contains the event data.</param>
        void ShowRevisionProperties(object sender, LinkLabelLinkClickedEventArgs e)
        {
            pnlRevisionProperties.Visible = true;
            pnlShowRevisionProperties.Visible = false;
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Raises the <see cref="Control.KeyDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="KeyEventArgs"/> that contains the event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // F2 renames the current item's file, as Explorer does. The base handler runs first so
            // other KeyDown subscribers still see the key.
            base.OnKeyDown(e);

            if (e.KeyData == Keys.F2)
                RenameFile();
        }

        #endregion

        #region Contextual menu command event handlers

        /// <summary>
        /// Handles Click event for <see cref="mnuFilesExtractArchive"/> and <see cref="tbnFilesExtractArchive"/>.
        /// </summary>
        /// <param name="sender">The source of the event; the control <see cref="mnuFilesExtractArchive"/> or <see cref="tbnFilesExtractArchive"/>.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        void ExtractArchive(object sender, EventArgs e)
        {
            var doc = Current;
            if (doc == null) return;
            // Extraction is offered only for items flagged as archives. For anything else the
            // command does nothing.
            if (!doc.IsArchive) return;

            var f = Path.GetFileName(doc.FileName);

            var dlg = new FormMessage();
            dlg.Caption = StringsCtw.ExtractArchiveCaption;
            dlg.InstructionText = StringsCtw.ExtractArchiveInstruction;
            dlg.MessageText = String.Format(StringsCtw.DocumentExtractArchiveMessage, f);
            dlg.IsOKVisible = true;
            dlg.IsCancelVisible = true;
            dlg.SetAcceptButton(FormMessageStandardButton.OK);
            if (dlg.ShowDialog() != DialogResult.OK) return;

            try
            {
                var doca = DocumentFilesImporter.ExtractArchive(doc);
                if (doca == null || doca.Length == 0) return;

                // Items taken from an archive get the dialog's received date here. The PDF page
                // path below does not set this date.
                foreach (var item in doca)
                    item.DateReceivedOrNull = DateReceivedOrNull;

                bindFiles.SetPosition(doca[0]);
                grid.SetRowsSelected(doca);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Handles Click event for <see cref="mnuFilesExtractPdfPages"/> and <see cref="tbnFilesExtractPdfPages"/>.
        /// </summary>
        /// <param name="sender">The source of the event; the control <see cref="mnuFilesExtractPdfPages"/> or <see cref="tbnFilesExtractPdfPages"/>.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        void ExtractPdfPages(object sender, EventArgs e)
        {
            var doc = Current;
            if (doc == null) return;

            var f = Path.GetFileName(doc.FileName);

            var dlg = new FormMessage();
            dlg.Caption = StringsCtw.ExtractPdfPagesCaption;
            dlg.InstructionText = StringsCtw.ExtractPdfPagesInstruction;
            dlg.MessageText = String.Format(StringsCtw.DocumentExtractPdfPagesMessage, f);
            dlg.IsOKVisible = true;
            dlg.IsCancelVisible = true;
            dlg.SetAcceptButton(FormMessageStandardButton.OK);
            if (dlg.ShowDialog() != DialogResult.OK) return;

            try
            {
                var doca = DocumentFilesImporter.ExtractPdfPages(doc);
                if (doca == null || doca.Length == 0) return;

                bindFiles.SetPosition(doca[0]);
                grid.SetRowsSelected(doca);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        #endregion

        #region Auto apply

        void CopyFileLocationSettings(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.FileLocation); }

        void CopyNumberSettings(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.ParseNumber); }
        void CopyRevisionCodeSettings(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.ParseRevisionCode); }

        void CopyParseTitles(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.ParseTitles); }
        void CopySplitTitlesBy(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.SplitTitlesBy); }
        void CopyTitle1(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Title1); }
        void CopyTitle2(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Title2); }
        void CopyTitle3(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Title3); }
        void CopyTitle4(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Title4); }

        void CopyRevisionAlternativeCode(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevisionAlternativeCode); }
        void CopyRevisionDescription(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevisionDescription); }
        void CopyRevisionDate(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevisionDate); }
        void CopyRevisionDateReceived(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevisionDateReceived); }
        void CopyRevisionTransmittalNumber(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevisionTransmittalNumber); }
        void CopyRevisionStatus(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevisionStatus); }
        void CopyRevisionComment(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevisionComment); }
        void CopyRevisionStatusValue(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevisionStatusValue); }
        void CopyRevisionTags(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevisionTags); }
        void CopyRevisionNotes(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevisionNotes); }

        /// <summary>
        /// Starts a debounced copy: each call first cancels any copy still pending, so a burst of
        /// edits ends in one copy about 475 ms after the last call. With fewer than two selected
        /// rows there is nothing to copy to, and the pending value stays None.
        /// </summary>
        void CopyValueToSelectedItems(ValueToCopy valueToCopy)
        {
            // The pending copy is cleared before the row-count check. A later selection of one row
            // then also cancels a copy that was queued earlier.
            m_valueToCopy = ValueToCopy.None;
            m_timerCopyValue.Stop();

            if (grid.SelectedRows.Count < 2)
                return;

            m_valueToCopy = valueToCopy;
            // The handler is removed before it is added so repeated calls never attach it twice.
            // Attaching it twice would run the copy more than once on each tick.
            m_timerCopyValue.Tick -= OnDelayedCopyValueToSelectedItems;
            m_timerCopyValue.Tick += OnDelayedCopyValueToSelectedItems;
            m_timerCopyValue.Interval = 475; // After 475 msec
            m_timerCopyValue.Start();
        }

        /// <summary>
        /// The timer is stopped first so the copy happens once per debounce and does not repeat
        /// every 475 ms.
        /// </summary>
        void OnDelayedCopyValueToSelectedItems(object sender, EventArgs e)
        {
            m_timerCopyValue.Stop();
            CopyValueToSelectedItemsNow();
        }

        /// <summary>
        /// Runs the copy at once for the given field, with no debounce. The Copy... handlers above
        /// use this path.
        /// </summary>
        void CopyValueToSelectedItemsNow(ValueToCopy valueToCopy)
        {
            m_valueToCopy = valueToCopy;
            CopyValueToSelectedItemsNow();
        }

        /// <summary>
        /// Copies the field chosen by m_valueToCopy from the editors, which show the current item,
        /// onto every other selected item. The current item is skipped because it already holds
        /// these values. Afterwards the grid is repainted and the OK state is checked again, since
        /// copied values may change which rows are valid.
        /// </summary>
        void CopyValueToSelectedItemsNow()
        {
            DocumentManagement.DocumentFileToImport[] docs = GetSelectedItems();
            if (docs == null) return;

            var currentDoc = Current;

            foreach (var doc in docs)
            {
                // Assigning the same values back to the current item would run its validation
                // again for nothing, which the existing note says matters once the text gets long.
                if (doc == currentDoc)
                {

                    // When text exceeds a certain length, validation is executed again and unnecessarily.
                    continue;
                }

                switch (m_valueToCopy)
                {
                    // Each destination flag is only ever set to true here and never cleared. A
                    // target that already had another option switched on keeps it alongside the
                    // copied one.
                    case ValueToCopy.FileLocation:
                        if (ctlLeaveFileInCurrentFolder.Checked)
                            doc.IsLeaveFileInCurrentFolder = true;
                        if (ctlCopyToDestinationFolder.Checked)
                            doc.IsCopyToDestinationFolder = true;
                        if (ctlMoveToDestinationFolder.Checked)
                            doc.IsMoveToDestinationFolder = true;
                        // The destination folder is copied only when copying or moving is chosen.
                        // With "leave in current folder", each target keeps its own folder.
                        if (ctlCopyToDestinationFolder.Checked || ctlMoveToDestinationFolder.Checked)
                            doc.DestinationFolder = ctlDestinationFolder.linkValue.Text;
                        break;

                    case ValueToCopy.IsValuesEditable: doc.IsValuesEditable = ctlEditValues.Checked; break;

                    // UseNumberFormat is always copied, true or false. The format text goes along
                    // only when it is on, so turning it off leaves each target's old format text
                    // in place.
                    case ValueToCopy.ParseNumber:
                        doc.UseNumberFormat = ctlUseNumberFormat.Checked;
                        if (ctlUseNumberFormat.Checked)
                            doc.NumberFormat = ctlNumberFormat.txtFormat.Text;
                        break;

                    // The three branches are tested in order and the first checked option wins.
                    // Each one only sets its own flag to true, so a target's other revision-code
                    // flags are left as they were.
                    case ValueToCopy.ParseRevisionCode:
                        if (ctlIsNoRevisionCode.Checked)
                            doc.IsNoRevisionCode = true;
                        else if (ctlUsePrefixSuffix.Checked)
                        {
                            doc.UsePrefixSuffix = true;
                            doc.Prefix1 = txtPrefix1.Text;
                            doc.Suffix1 = txtSuffix1.Text;
                            doc.Prefix2 = txtPrefix2.Text;
                            doc.Suffix2 = txtSuffix2.Text;
                            doc.Prefix3 = txtPrefix3.Text;
                            doc.Suffix3 = txtSuffix3.Text;
                            doc.Prefix4 = txtPrefix4.Text;
                            doc.Suffix4 = txtSuffix4.Text;
                            doc.RequirePrecedingDigit = chkRequirePrecedingDigit.Checked;
                        }
                        else if (ctlUseRevisionFormat.Checked)
                        {
                            doc.UseRevisionFormat = true;
                            doc.RevisionFormat = ctlRevisionFormat.txtFormat.Text;
                        }
                        break;

                    case ValueToCopy.Prefix1: doc.Prefix1 = txtPrefix1.Text; break;
                    case ValueToCopy.Suffix1: doc.Suffix1 = txtSuffix1.Text; break;
                    case ValueToCopy.Prefix2: doc.Prefix2 = txtPrefix2.Text; break;
                    case ValueToCopy.Suffix2: doc.Suffix2 = txtSuffix2.Text; break;
                    case ValueToCopy.Prefix3: doc.Prefix3 = txtPrefix3.Text; break;
                    case ValueToCopy.Suffix3: doc.Suffix3 = txtSuffix3.Text; break;
                    case ValueToCopy.Prefix4: doc.Prefix4 = txtPrefix4.Text; break;
                    case ValueToCopy.Suffix4: doc.Suffix4 = txtSuffix4.Text; break;

                    case ValueToCopy.ParseTitles: doc.ParseTitles = (DocumentManagement.DocumentTitleParseType)cboParseTitles.SelectedValue; break;
                    case ValueToCopy.SplitTitlesBy: doc.SplitTitlesBy = txtSplitTitlesBy.Text; break;
                    case ValueToCopy.ParseTitle1: doc.ParseTitle1 = chkParseTitle1.Checked; break;
                    case ValueToCopy.ParseTitle2: doc.ParseTitle2 = chkParseTitle2.Checked; break;
                    case ValueToCopy.ParseTitle3: doc.ParseTitle3 = chkParseTitle3.Checked; break;
                    case ValueToCopy.ParseTitle4: doc.ParseTitle4 = chkParseTitle4.Checked; break;

                    case ValueToCopy.Title1: doc.Title1 = txtTitle1.Text; break;
                    case ValueToCopy.Title2: doc.Title2 = txtTitle2.Text; break;
                    case ValueToCopy.Title3: doc.Title3 = txtTitle3.Text; break;
                    case ValueToCopy.Title4: doc.Title4 = txtTitle4.Text; break;

                    case ValueToCopy.RevisionAlternativeCode: doc.AlternativeCode = txtRevisionAlternativeCode.Text; break;
                    case ValueToCopy.RevisionDescription: doc.Description = txtRevisionDescription.Text; break;
                    case ValueToCopy.RevisionDate: doc.Date = ctlRevisionDate.Value; break;
                    case ValueToCopy.RevisionTransmittalNumber: doc.TransmittalNumber = txtRevisionTransmittalNumber.Text; break;
                    // RevisionStatus takes the combo box's display text, while RevisionStatusValue
                    // below takes its underlying value. Both write the same Status property, so
                    // whichever runs last wins.
                    case ValueToCopy.RevisionStatus: doc.Status = cboRevisionStatus.Text; break;
                    case ValueToCopy.RevisionStatusValue: doc.Status = cboRevisionStatus.StringValue(); break;
                    case ValueToCopy.RevisionComment: doc.Comment = txtRevisionComment.Text; break;
                    // Tags are read from the current item and not from an editor control, so every
                    // target gets the same Tags value as the current item.
                    case ValueToCopy.RevisionTags: doc.Tags = currentDoc.Tags; break;
                    case ValueToCopy.RevisionNotes: doc.Notes = txtRevisionNotes.Text; break;

                    // HasDateReceived is always copied. The date itself goes along only when the
                    // box is checked, so unchecking keeps each target's stored date.
                    case ValueToCopy.RevisionDateReceived:
                        doc.HasDateReceived = chkRevisionDateReceived.Checked;
                        if (chkRevisionDateReceived.Checked)
                            doc.DateReceived = ctlRevisionDateReceived.Value;
                        break;

                    default: break;
                }
            }

            grid.Refresh();
            SetOKEnabled();
        }

        #endregion
    }
}

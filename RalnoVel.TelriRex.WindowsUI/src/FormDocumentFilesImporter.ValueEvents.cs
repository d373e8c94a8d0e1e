/*
 * Keeps the import dialog's selected files in step with the detail editor and sets up the file
 * grid. SubscribeCopyValueEvents attaches one handler to each editor control. Most handlers just
 * pass a ValueToCopy selector to CopyValueToSelectedItems, or to CopyValueToSelectedItemsNow after
 * a date is validated. Tag-editor events are instead replayed directly on every selected file
 * except Current, because the tag editor is bound to Current through OnBindFilesCurrentChanged.
 * The remaining members update OK enablement, supply the preview file name and build the grid
 * columns over bindFiles.
 */
using System;
using System.Windows.Forms;
using Csla.Core;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Windows;
using Dravidor.Business;
using Dravidor.Windows.Base;
using Dravidor.CslaExtensions;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormDocumentFilesImporter : FormBaseDialog, IHasPreviewHandler
    {
        /// <summary>
        /// Attaches every copy handler, so it must run once after the controls exist. Each further
        /// call adds another subscription, and each copy would then run once more per event.
        /// </summary>
        private void SubscribeCopyValueEvents()
        {
            ctlLeaveFileInCurrentFolder.CheckedChanged         += OnLeaveFileInCurrentFolderCheckedChanged;
            ctlCopyToDestinationFolder.CheckedChanged          += OnCopyToDestinationFolderCheckedChanged;
            ctlMoveToDestinationFolder.CheckedChanged          += OnMoveToDestinationFolderCheckedChanged;
            ctlDestinationFolder.ValueChanged                  += OnDestinationFolderChanged;
            ctlEditValues.CheckedChanged                       += OnEditValuesCheckedChanged;
            ctlUseNumberFormat.CheckedChanged                  += OnUseNumberFormatCheckedChanged;
            ctlNumberFormat.FormatChanged                      += OnNumberFormatChanged;
            // The number-format control is wired both through FormatChanged and through its inner
            // text box's KeyUp, and both lead to the same ParseNumber copy.
            ctlNumberFormat.txtFormat.KeyUp                    += OnNumberFormatKeyUp;
            // The three revision-parsing radio buttons share one handler, which filters on the
            // sender's Checked state.
            ctlIsNoRevisionCode.CheckedChanged                 += OnParseRevisionCheckedChanged;
            ctlUsePrefixSuffix.CheckedChanged                  += OnParseRevisionCheckedChanged;
            ctlUseRevisionFormat.CheckedChanged                += OnParseRevisionCheckedChanged;
            txtPrefix1.KeyUp                                   += OnPrefix1KeyUp;
            txtSuffix1.KeyUp                                   += OnSuffix1KeyUp;
            txtPrefix2.KeyUp                                   += OnPrefix2KeyUp;
            txtSuffix2.KeyUp                                   += OnSuffix2KeyUp;
            txtPrefix3.KeyUp                                   += OnPrefix3KeyUp;
            txtSuffix3.KeyUp                                   += OnSuffix3KeyUp;
            txtPrefix4.KeyUp                                   += OnPrefix4KeyUp;
            txtSuffix4.KeyUp                                   += OnSuffix4KeyUp;
            chkRequirePrecedingDigit.CheckedChanged            += OnRequirePrecedingDigitCheckedChanged;
            ctlRevisionFormat.FormatChanged                    += OnRevisionFormatChanged;
            ctlRevisionFormat.txtFormat.KeyUp                  += OnRevisionFormatKeyUp;
            // SelectionChangeCommitted is raised only when the user picks an item, not when code
            // sets the selection, so binding a new Current does not trigger a copy.
            cboParseTitles.SelectionChangeCommitted            += OnParseTitleSelectionChangeCommitted;
            txtSplitTitlesBy.KeyUp                             += OnSplitTitlesByKeyUp;
            chkParseTitle1.CheckedChanged                      += OnParseTitle1CheckedChanged;
            chkParseTitle2.CheckedChanged                      += OnParseTitle2CheckedChanged;
            chkParseTitle3.CheckedChanged                      += OnParseTitle3CheckedChanged;
            chkParseTitle4.CheckedChanged                      += OnParseTitle4CheckedChanged;
            txtTitle1.KeyUp                                    += OnTitle1KeyUp;
            txtTitle2.KeyUp                                    += OnTitle2KeyUp;
            txtTitle3.KeyUp                                    += OnTitle3KeyUp;
            txtTitle4.KeyUp                                    += OnTitle4KeyUp;
            txtRevisionAlternativeCode.KeyUp                   += OnRevisionAlternativeCodeKeyUp;
            txtRevisionDescription.KeyUp                       += OnRevisionDescriptionKeyUp;
            // CloseUp covers picking a date from the drop-down, and Validated covers typing a date
            // and then leaving the control.
            ctlRevisionDate.CloseUp                            += OnRevisionDateCloseUp;
            ctlRevisionDate.Validated                          += OnRevisionDateValidated;
            // Clicking the received-date check box reuses the CloseUp handler, so toggling it
            // copies RevisionDateReceived just as picking a date does.
            chkRevisionDateReceived.Click                      += OnRevisionDateReceivedCloseUp;
            ctlRevisionDateReceived.CloseUp                    += OnRevisionDateReceivedCloseUp;
            ctlRevisionDateReceived.Validated                  += OnRevisionDateReceivedValidated;
            txtRevisionTransmittalNumber.KeyUp                 += OnRevisionTransmittalNumberKeyUp;
            // Typing in the status combo copies RevisionStatus, while committing a list selection
            // copies RevisionStatusValue, which is a different selector.
            cboRevisionStatus.KeyUp                            += OnRevisionStatusKeyUp;
            cboRevisionStatus.SelectionChangeCommitted         += OnRevisionStatusSelectionChangeCommitted;
            txtRevisionComment.KeyUp                           += OnRevisionCommentKeyUp;
            txtRevisionNotes.KeyUp                             += OnRevisionNotesKeyUp;
            ctlRevisionTagsEdit.TagAdded                       += OnRevisionTagAdded;
            ctlRevisionTagsEdit.TagEdited                      += OnRevisionTagEdited;
            ctlRevisionTagsEdit.TagRemoved                     += OnRevisionTagRemoved;
            ctlRevisionTagsEdit.TagMovedUp                     += OnRevisionTagMovedUp;
            ctlRevisionTagsEdit.TagMovedDown                   += OnRevisionTagMovedDown;
            btnCopyRevisionAlternativeCode.Click               += CopyRevisionAlternativeCode;
            btnCopyRevisionDescription.Click                   += CopyRevisionDescription;
            btnCopyRevisionDate.Click                          += CopyRevisionDate;
            btnCopyRevisionDateReceived.Click                  += CopyRevisionDateReceived;
            btnCopyRevisionTransmittalNumber.Click             += CopyRevisionTransmittalNumber;
            btnCopyRevisionStatus.Click                        += CopyRevisionStatus;
            btnCopyRevisionComment.Click                       += CopyRevisionComment;
            // This is a second handler on btnCopyRevisionStatus.Click, so one click runs
            // CopyRevisionStatus and then CopyRevisionStatusValue, in subscription order.
            btnCopyRevisionStatus.Click                        += CopyRevisionStatusValue;
            btnCopyRevisionTags.Click                          += CopyRevisionTags;
            btnCopyRevisionNotes.Click                         += CopyRevisionNotes;
        }




        private void OnLeaveFileInCurrentFolderCheckedChanged(object sender, EventArgs e)
        {
            // Acts only when this option becomes checked, so turning it off alone copies nothing.
            if (!ctlLeaveFileInCurrentFolder.Checked)
                return;
            CopyValueToSelectedItems(ValueToCopy.FileLocation);
        }




        /// <summary>
        /// Same rule as the other folder options: only the option being checked triggers the
        /// FileLocation copy.
        /// </summary>
        private void OnCopyToDestinationFolderCheckedChanged(object sender, EventArgs e)
        {
            if (!ctlCopyToDestinationFolder.Checked)
                return;
            CopyValueToSelectedItems(ValueToCopy.FileLocation);
        }




        private void OnMoveToDestinationFolderCheckedChanged(object sender, EventArgs e)
        {
            if (!ctlMoveToDestinationFolder.Checked)
                return;
            CopyValueToSelectedItems(ValueToCopy.FileLocation);
        }




        /// <summary>
        /// A folder change copies FileLocation whichever folder option is active.
        /// </summary>
        private void OnDestinationFolderChanged(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.FileLocation);
        }




        /// <summary>
        /// Runs on both checking and unchecking, unlike the folder options, so either state is
        /// copied.
        /// </summary>
        private void OnEditValuesCheckedChanged(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.IsValuesEditable);
        }




        /// <summary>
        /// Toggling number parsing on or off copies the same ParseNumber group as editing the
        /// format itself.
        /// </summary>
        private void OnUseNumberFormatCheckedChanged(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.ParseNumber);
        }




        private void OnNumberFormatChanged(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.ParseNumber);
        }




        /// <summary>
        /// KeyUp fires for every key, including arrows and Shift, so a copy runs even when the text
        /// did not change.
        /// </summary>
        private void OnNumberFormatKeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.ParseNumber);
        }




        /// <summary>
        /// Switching from radio A to radio B raises CheckedChanged on both, A going false and B
        /// going true. Only B passes the Checked test, so ParseRevisionCode is copied once per
        /// switch.
        /// </summary>
        private void OnParseRevisionCheckedChanged(object sender, EventArgs e)
        {
            // Returns without copying if the sender is not a RadioButton.
            RadioButton rdo = sender as RadioButton;
            if (rdo == null)
                return;
            if (!rdo.Checked)
                return;
            CopyValueToSelectedItems(ValueToCopy.ParseRevisionCode);
        }




        /// <summary>
        /// Each prefix and suffix box has its own selector, so a keystroke in one box copies only
        /// that box's value, not the whole set.
        /// </summary>
        private void OnPrefix1KeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Prefix1);
        }




        private void OnSuffix1KeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Suffix1);
        }




        private void OnPrefix2KeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Prefix2);
        }




        private void OnSuffix2KeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Suffix2);
        }




        private void OnPrefix3KeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Prefix3);
        }




        private void OnSuffix3KeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Suffix3);
        }




        private void OnPrefix4KeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Prefix4);
        }




        private void OnSuffix4KeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Suffix4);
        }




        /// <summary>
        /// The preceding-digit option belongs to the ParseRevisionCode group, the same group as the
        /// radio buttons and the revision format.
        /// </summary>
        private void OnRequirePrecedingDigitCheckedChanged(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.ParseRevisionCode);
        }




        private void OnRevisionFormatChanged(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.ParseRevisionCode);
        }




        /// <summary>
        /// Like the number format, the revision format copies on both FormatChanged and raw
        /// keystrokes.
        /// </summary>
        private void OnRevisionFormatKeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.ParseRevisionCode);
        }




        /// <summary>
        /// Changing the title-parsing choice copies ParseTitles; the split text and each title
        /// check box have their own selectors.
        /// </summary>
        private void OnParseTitleSelectionChangeCommitted(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.ParseTitles);
        }




        private void OnSplitTitlesByKeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.SplitTitlesBy);
        }




        /// <summary>
        /// Each numbered title check box and text box copies only its own slot, for example
        /// ParseTitle1 or Title1.
        /// </summary>
        private void OnParseTitle1CheckedChanged(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.ParseTitle1);
        }




        private void OnParseTitle2CheckedChanged(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.ParseTitle2);
        }




        private void OnParseTitle3CheckedChanged(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.ParseTitle3);
        }




        private void OnParseTitle4CheckedChanged(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.ParseTitle4);
        }




        private void OnTitle1KeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Title1);
        }




        private void OnTitle2KeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Title2);
        }




        private void OnTitle3KeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Title3);
        }




        private void OnTitle4KeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Title4);
        }




        /// <summary>
        /// The revision text fields copy on every KeyUp, so the selected files follow the text as
        /// it is typed.
        /// </summary>
        private void OnRevisionAlternativeCodeKeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionAlternativeCode);
        }




        private void OnRevisionDescriptionKeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionDescription);
        }




        /// <summary>
        /// Uses the ordinary copy, while the Validated path below uses the Now variant.
        /// </summary>
        private void OnRevisionDateCloseUp(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionDate);
        }




        private void OnRevisionDateValidated(object sender, EventArgs e)
        {
            ctlRevisionDate.Visible = false; // Force date selection to be committed.
            ctlRevisionDate.Visible = true;
            // Copies through CopyValueToSelectedItemsNow once the visibility toggle above has
            // committed the date.
            CopyValueToSelectedItemsNow(ValueToCopy.RevisionDate);
        }




        /// <summary>
        /// Reached both from the drop-down closing and from clicking the received-date check box.
        /// </summary>
        private void OnRevisionDateReceivedCloseUp(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionDateReceived);
        }




        private void OnRevisionDateReceivedValidated(object sender, EventArgs e)
        {
            ctlRevisionDateReceived.Visible = false; // Force date selection to be committed.
            ctlRevisionDateReceived.Visible = true;
            // Mirrors OnRevisionDateValidated for the received date.
            CopyValueToSelectedItemsNow(ValueToCopy.RevisionDateReceived);
        }




        private void OnRevisionTransmittalNumberKeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionTransmittalNumber);
        }




        /// <summary>
        /// Keystrokes copy the typed status text; OnRevisionStatusSelectionChangeCommitted handles
        /// list picks separately.
        /// </summary>
        private void OnRevisionStatusKeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionStatus);
        }




        private void OnRevisionStatusSelectionChangeCommitted(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionStatusValue);
        }




        private void OnRevisionCommentKeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionComment);
        }




        /// <summary>
        /// Tags are replayed as individual operations rather than copied as a whole value, so each
        /// other selected file gets the same single change applied to its own tag list.
        /// </summary>
        private void OnRevisionTagAdded(object sender, TagEventArgs e)
        {
            DocumentFileToImport[] files = GetSelectedItems();
            // No selection means nothing to replay.
            if (files == null)
                return;
            DocumentFileToImport current = Current;
            foreach (DocumentFileToImport file in files)
            {
                // Current is skipped because the tag editor is bound to it through BindUI, and
                // this loop only replays the edit on the other selected files.
                if (file == current)
                    continue;
                file.AddTag(e.Tag);
            }
        }




        /// <summary>
        /// Passes both the old and new tag, so each other selected file edits its own matching tag.
        /// </summary>
        private void OnRevisionTagEdited(object sender, TagEditedEventArgs e)
        {
            DocumentFileToImport[] files = GetSelectedItems();
            if (files == null)
                return;
            DocumentFileToImport current = Current;
            foreach (DocumentFileToImport file in files)
            {
                if (file == current)
                    continue;
                file.EditTag(e.OldTag, e.NewTag);
            }
        }




        /// <summary>
        /// Removes the same tag from each other selected file, following the same skip-Current
        /// pattern as the add handler.
        /// </summary>
        private void OnRevisionTagRemoved(object sender, TagEventArgs e)
        {
            DocumentFileToImport[] files = GetSelectedItems();
            if (files == null)
                return;
            DocumentFileToImport current = Current;
            foreach (DocumentFileToImport file in files)
            {
                if (file == current)
                    continue;
                file.RemoveTag(e.Tag);
            }
        }




        /// <summary>
        /// Each other selected file moves the tag up within its own list; the result depends on
        /// that file's own tag order.
        /// </summary>
        private void OnRevisionTagMovedUp(object sender, TagEventArgs e)
        {
            DocumentFileToImport[] files = GetSelectedItems();
            if (files == null)
                return;
            DocumentFileToImport current = Current;
            foreach (DocumentFileToImport file in files)
            {
                if (file == current)
                    continue;
                file.MoveTagUp(e.Tag);
            }
        }




        /// <summary>
        /// Counterpart of OnRevisionTagMovedUp, moving the tag down in each other selected file.
        /// </summary>
        private void OnRevisionTagMovedDown(object sender, TagEventArgs e)
        {
            DocumentFileToImport[] files = GetSelectedItems();
            if (files == null)
                return;
            DocumentFileToImport current = Current;
            foreach (DocumentFileToImport file in files)
            {
                if (file == current)
                    continue;
                file.MoveTagDown(e.Tag);
            }
        }




        /// <summary>
        /// Notes copy on every keystroke, like the other revision text fields.
        /// </summary>
        private void OnRevisionNotesKeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionNotes);
        }




        /// <summary>
        /// Recomputes OK whenever the current item changes.
        /// </summary>
        private void OnCurrentItemChanged(object sender, EventArgs e)
        {
            SetOKEnabled();
        }




        /// <summary>
        /// OK is enabled when the importer can be saved, or when nothing has changed. For example,
        /// dirty and savable gives true, dirty and not savable gives false, and clean gives true
        /// whatever IsSavable returns.
        /// </summary>
        protected void SetOKEnabled()
        {
            Boolean isSavable = DocumentFilesImporter.IsSavable;
            OKEnabled         = isSavable || !DocumentFilesImporter.IsDirty;
        }




        /// <summary>
        /// On a row change the preview is refreshed and the tag editor is rebound, so later tag
        /// events apply to the new Current.
        /// </summary>
        private void OnBindFilesCurrentChanged(object sender, EventArgs e)
        {
            ctlPreviewHandlerMenu.HandlePreview();
            ctlRevisionTagsEdit.BindUI(Current);
        }




        /// <summary>
        /// Gives the preview handler a one-element array holding the current file's name, or null
        /// when there is no current row.
        /// </summary>
        String[] IHasPreviewHandler.GetFileNames(CtlPreviewHandler ctlPreviewHandler)
        {
            DocumentFileToImport file = Current;
            return file == null ? null : new[] { file.FileName };
        }




        /// <summary>
        /// Adds each column explicitly between BeginInit and EndInit and keeps a reference to each
        /// in a field. Binding happens last, after all columns exist.
        /// </summary>
        private void SetUpGridColumns()
        {
            grid.BeginInit();

            colSelected          = grid.AddSelectedColumn("Selected");
            colFileType          = grid.AddImageFileTypeColumn(DocumentFileToImport.FileExtensionProperty.Name);
            colFileExtension     = grid.AddAutoFilterStringColumn(DocumentFileToImport.FileExtensionNoDotProperty, true, true);
            colName              = grid.AddAutoFilterStringColumn(DocumentFileToImport.NameProperty, true, true);
            colNumber            = grid.AddAutoFilterStringColumn(DocumentFileToImport.NumberProperty, true, true);
            colRevisionCode      = grid.AddAutoFilterStringColumn(DocumentFileToImport.RevisionCodeProperty, true, true);
            colTitle1            = grid.AddAutoFilterStringColumn(DocumentFileToImport.Title1Property, true, true);
            colTitle2            = grid.AddAutoFilterStringColumn(DocumentFileToImport.Title2Property, true, true);
            colTitle3            = grid.AddAutoFilterStringColumn(DocumentFileToImport.Title3Property, true, true);
            colTitle4            = grid.AddAutoFilterStringColumn(DocumentFileToImport.Title4Property, true, true);
            colDestinationFolder = grid.AddAutoFilterStringColumn(DocumentFileToImport.DestinationFolderDisplayProperty, true, true);
            colAltRev            = grid.AddAutoFilterStringColumn(DocumentFileToImport.AlternativeCodeProperty, true, true);
            colDescription       = grid.AddAutoFilterStringColumn(DocumentFileToImport.DescriptionProperty, true, true);
            // Both date columns use the "d" short-date format. The received date uses a nullable
            // column over DateReceivedOrNullProperty, so a file without a received date can show
            // no date.
            colDate              = grid.AddAutoFilterDateTimeColumn(DocumentFileToImport.DateProperty, true, true, "d");
            colDateReceived      = grid.AddAutoFilterNullableDateTimeColumn(DocumentFileToImport.DateReceivedOrNullProperty, true, true, "d");
            colTransmittalNumber = grid.AddAutoFilterStringColumn(DocumentFileToImport.TransmittalNumberProperty, true, true);
            colStatus            = grid.AddAutoFilterStringColumn(DocumentFileToImport.StatusProperty, true, true);
            colComment           = grid.AddAutoFilterStringColumn(DocumentFileToImport.CommentProperty, true, true);
            // Tags use a dedicated tags column instead of a string column.
            colTags              = grid.AddAutoFilterTagsValueItemColumn(DocumentFileToImport.TagsValueItemProperty);
            colNotes             = grid.AddAutoFilterStringColumn(DocumentFileToImport.NotesProperty, true, true);

            // The extension column shows a resource header, with the property's friendly name as
            // its tooltip.
            colFileExtension.HeaderText = StringsBiz.ExtDot;
            colFileExtension.ToolTipText = DocumentFileToImport.FileExtensionNoDotProperty.FriendlyName;

            // These three headers take the configured display names from Configuration.Instance
            // instead of the property names.
            Configuration config = Configuration.Instance;
            colAltRev.HeaderText           = config.DocumentRevisionAlternativeCodeDisplayNameValue;
            colTransmittalNumber.HeaderText = config.DocumentRevisionTransmittalNumberDisplayNameValue;
            colComment.HeaderText          = config.DocumentRevisionCommentDisplayNameValue;
            
            // Adds a blank fill column after all the data columns.
            grid.AddBlankFillColumn();
            // Auto generation is turned off before DataSource is set, so the grid shows only the
            // columns added above and not one per bound property.
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindFiles;
            grid.EndInit();
        }
    }
}

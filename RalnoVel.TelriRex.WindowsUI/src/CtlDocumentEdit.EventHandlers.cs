/*
 * Pushes edits made in the document editor onto every other selected document in the grid, and
 * rebinds the editor when the current document changes. Each field handler names a ValueToCopy;
 * that choice is stored in m_valueToCopy, and DoActionToSelectedItems then runs CopyValue, which
 * runs CopyRevisionCodeScheme, on each selected document except the current one. Most copied
 * values come from the editor controls, and some come from the current document or its revision or
 * scheme. Tag edits and category folder edits follow the same skip-the-current-document rule but
 * apply the operation itself rather than copying a value. The m_raiseCurrentItemChangedEvents flag
 * is shared with OnCurrentItemChanged, so a batch update raises CurrentItemChanged once at the end
 * instead of during the loop.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlDocumentEdit
        : UserControlBaseOnObjectXyz
        , IHasPreviewHandler
        , IOpenShortcut, ICtlDocumentEdit
    {
        /// <summary>
        /// Stores the chosen value in m_valueToCopy before running the copy, because CopyValue and
        /// CopyRevisionCodeScheme read the field instead of taking a parameter.
        /// </summary>
        private void CopyValueToSelectedItemsNow(ValueToCopy valueToCopy)
        {
            m_valueToCopy = valueToCopy;
            CopyValueToSelectedItemsNow();
        }

        /// <summary>
        /// Uses whatever m_valueToCopy already holds, so a caller must set the field first, or the
        /// last stored choice is copied again.
        /// </summary>
        private void CopyValueToSelectedItemsNow()
        {
            DoActionToSelectedItems(ActionType.CopyValue);
        }

        /// <summary>
        /// Applies one action to each selected document. folderIndex and folderName are used only
        /// by the category folder actions and keep their defaults of -1 and null for CopyValue.
        /// </summary>
        private void DoActionToSelectedItems(
            ActionType action
            , int folderIndex = -1
            , string? folderName = null)
        {
            // In list mode this is the grid selection; with no document list it is a one-item
            // array holding the current document.
            var items = GetSelectedItems();
            if (items == null)
                return;
            // Read once and used both as the copy source and to recognise the item that must not
            // be overwritten.
            var doc = Document;

            try
            {
                // While false, OnCurrentItemChanged still validates tabs and updates the count
                // label but does not raise CurrentItemChanged, so edits to several items do not
                // raise one event per change.
                m_raiseCurrentItemChangedEvents = false;
                foreach (var i in items)
                {
                    if (i == doc)
                    {
                        //ignore current to preserve path changes
                        continue;
                    }
                    switch (action)
                    {
                        case ActionType.CopyValue:
                            // The current document is the source; the null-forgiving operator
                            // assumes a current document exists whenever there is a selection.
                            CopyValue(doc!, i);
                            break;

                        case ActionType.CategoryFolderInsert:
                            // Each item's own Category is passed through the helper, so the folder
                            // at folderIndex is changed in that item's path rather than the
                            // current document's full category being copied over it.
                            i.Category = CtlVirtualFolderEdit.InsertFolder(i.Category, folderIndex, folderName!);
                            break;

                        case ActionType.CategoryFolderDelete:
                            // Delete is called without a name from OnCategoryFolderDeleted, so
                            // folderName arrives here as null, which DeleteFolder accepts without
                            // the null-forgiving operator.
                            i.Category = CtlVirtualFolderEdit.DeleteFolder(i.Category, folderIndex, folderName);
                            break;

                        case ActionType.CategoryFolderRename:
                            i.Category = CtlVirtualFolderEdit.RenameFolder(i.Category, folderIndex, folderName!);
                            break;
                    }
                }
            }
            finally
            {
                // The finally block restores the flag even if an action throws, and then raises
                // CurrentItemChanged exactly once for the whole batch, also when the selection
                // held only the current document.
                m_raiseCurrentItemChangedEvents = true;
                CurrentItemChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Copies the one field chosen by m_valueToCopy. Free-text fields take the value from the
        /// editor control, while DocumentClassId, tags, title space mode, the prefix-and-suffix
        /// pair and the numeric scheme settings are read from the source document, its revision or
        /// its scheme.
        /// </summary>
        private void CopyValue(DocumentManagement.Document from, DocumentManagement.Document to)
        {
            // Both revisions are fetched up front, even when the chosen value does not belong to a
            // revision.
            var rFrom = from.Revision;
            var rTo = to.Revision;
            switch (m_valueToCopy)
            {
                case ValueToCopy.DocumentClassId:
                    to.DocumentClassId = from.DocumentClassId;
                    break;

                case ValueToCopy.Category:
                    // Uses the category control's value, not from.Category, so a value still held
                    // in the control is what gets copied.
                    to.Category = ctlCategory.Value;
                    break;

                case ValueToCopy.Number:
                    // Text boxes are read on each KeyUp, so the target receives whatever the box
                    // holds at that moment, including partial input.
                    to.Number = txtNumber.Text;
                    break;

                case ValueToCopy.Title1:
                    // The Title cases take the typed text and are used by the KeyUp handlers.
                    to.Title1 = cboTitle1.Text;
                    break;

                case ValueToCopy.Title1Value:
                    // The TitleValue cases take StringValue() of the combo and are used by
                    // SelectionChangeCommitted, so picking an item from the list copies that
                    // item's value, while typing copies the raw text.
                    to.Title1 = cboTitle1.StringValue();
                    break;

                case ValueToCopy.Title2:
                    to.Title2 = cboTitle2.Text;
                    break;

                case ValueToCopy.Title2Value:
                    to.Title2 = cboTitle2.StringValue();
                    break;

                case ValueToCopy.Title3:
                    to.Title3 = cboTitle3.Text;
                    break;

                case ValueToCopy.Title3Value:
                    to.Title3 = cboTitle3.StringValue();
                    break;

                case ValueToCopy.Title4:
                    to.Title4 = cboTitle4.Text;
                    break;

                case ValueToCopy.Title4Value:
                    to.Title4 = cboTitle4.StringValue();
                    break;

                case ValueToCopy.Tags:
                    // The tag collection is taken from the source document, not from a control,
                    // and is assigned as one value rather than merged.
                    to.Tags = from.Tags;
                    break;

                case ValueToCopy.Notes:
                    to.Notes = txtNotes.Text;
                    break;

                case ValueToCopy.RevisionCode:
                    rTo.Code = txtRevisionCode.Text;
                    break;

                case ValueToCopy.RevisionAlternativeCode:
                    rTo.AlternativeCode = txtRevisionAlternativeCode.Text;
                    break;

                case ValueToCopy.RevisionDescription:
                    rTo.Description = txtRevisionDescription.Text;
                    break;

                case ValueToCopy.RevisionDate:
                    // The null-forgiving operator assumes the date control holds a value when this
                    // case runs.
                    rTo.Date = ctlRevisionDate.Value!;
                    break;

                case ValueToCopy.RevisionTransmittalNumber:
                    rTo.TransmittalNumber = txtRevisionTransmittalNumber.Text;
                    break;

                case ValueToCopy.RevisionStatus:
                    rTo.Status = cboRevisionStatus.Text;
                    break;

                case ValueToCopy.RevisionStatusValue:
                    rTo.Status = cboRevisionStatus.StringValue();
                    break;

                case ValueToCopy.RevisionComment:
                    rTo.Comment = txtRevisionComment.Text;
                    break;

                case ValueToCopy.RevisionTags:
                    rTo.Tags = rFrom.Tags;
                    break;

                case ValueToCopy.RevisionNotes:
                    rTo.Notes = txtRevisionNotes.Text;
                    break;

                case ValueToCopy.RevisionDateReceived:
                    // The received flag is always copied, but the date only when the box is
                    // checked, so unchecking keeps the target's earlier DateReceived while setting
                    // HasDateReceived to false.
                    rTo.HasDateReceived = chkRevisionDateReceived.Checked;
                    if (chkRevisionDateReceived.Checked)
                        rTo.DateReceived = ctlRevisionDateReceived.Value;
                    break;
            }
            // Runs for every value type. A scheme value matches no case above and is handled here;
            // a non-scheme value matches no case there, so each call changes one field at most.
            CopyRevisionCodeScheme(from, to);
        }

        private void CopyRevisionCodeScheme(DocumentManagement.Document from, DocumentManagement.Document to)
        {
            // Targets without an application type never receive scheme values, even when the
            // chosen value is a scheme setting.
            if (!to.HasApplicationType)
                return;
            // Scheme objects for both documents are read here, after the application type check.
            var sFrom = from.RevisionCodeScheme;
            var sTo = to.RevisionCodeScheme;
            switch (m_valueToCopy)
            {
                case ValueToCopy.RevisionCodeSchemeFileNameFormat:
                    // Name formats are read from the text box nested inside the scheme editor
                    // control, so a value typed there is copied before it reaches the source
                    // scheme.
                    sTo.FileNameFormat = ctlRevisionCodeScheme.ctlFileNameFormat.txtValue.Text;
                    break;

                case ValueToCopy.RevisionCodeSchemePdfNameFormat:
                    sTo.PdfNameFormat = ctlRevisionCodeScheme.ctlPdfNameFormat.txtValue.Text;
                    break;

                case ValueToCopy.RevisionCodeSchemeTitleSpace:
                    sTo.TitleSpaceMode = sFrom.TitleSpaceMode;
                    break;

                case ValueToCopy.RevisionCodeSchemePrefix:
                    // Prefix and suffix alone come from the combo text. The combined case below
                    // copies both fields from the source scheme together.
                    sTo.RevisionCodePrefix = ctlRevisionCodeScheme.cboRevisionCodePrefix.Text;
                    break;

                case ValueToCopy.RevisionCodeSchemeSuffix:
                    sTo.RevisionCodeSuffix = ctlRevisionCodeScheme.cboRevisionCodeSuffix.Text;
                    break;

                case ValueToCopy.RevisionCodeSchemePrefixSuffix:
                    // Prefix and suffix are copied as a pair, so the target gets the same pair as
                    // the current document.
                    sTo.RevisionCodePrefix = sFrom.RevisionCodePrefix;
                    sTo.RevisionCodeSuffix = sFrom.RevisionCodeSuffix;
                    break;

                case ValueToCopy.RevisionCodeSchemeRevisionScheme:
                    sTo.Scheme = sFrom.Scheme;
                    break;

                case ValueToCopy.RevisionCodeSchemeMajorStartAt:
                    // These start-at, digit, separator and letter-case settings are chosen by
                    // radio buttons or check boxes, so they are copied from the source scheme
                    // object instead of from a control.
                    sTo.IsMajorStartAt1 = sFrom.IsMajorStartAt1;
                    break;

                case ValueToCopy.RevisionCodeSchemeMajorMinDigits:
                    sTo.MajorMinDigits = sFrom.MajorMinDigits;
                    break;

                case ValueToCopy.RevisionCodeSchemeMinorStartAt:
                    sTo.IsMinorStartAt1 = sFrom.IsMinorStartAt1;
                    break;

                case ValueToCopy.RevisionCodeSchemeMinorMinDigits:
                    sTo.MinorMinDigits = sFrom.MinorMinDigits;
                    break;

                case ValueToCopy.RevisionCodeSchemeUseDotSeparator:
                    sTo.UseDotSeparator = sFrom.UseDotSeparator;
                    break;

                case ValueToCopy.RevisionCodeSchemeLetterCase:
                    sTo.UseUpperCaseLetters = sFrom.UseUpperCaseLetters;
                    break;

                case ValueToCopy.RevisionCodeSchemeSkipLetters:
                    // All 26 skip flags are copied together, so one click on any letter box copies
                    // the whole skip set from the current scheme.
                    sTo.SkipLetterA = sFrom.SkipLetterA;
                    sTo.SkipLetterB = sFrom.SkipLetterB;
                    sTo.SkipLetterC = sFrom.SkipLetterC;
                    sTo.SkipLetterD = sFrom.SkipLetterD;
                    sTo.SkipLetterE = sFrom.SkipLetterE;
                    sTo.SkipLetterF = sFrom.SkipLetterF;
                    sTo.SkipLetterG = sFrom.SkipLetterG;
                    sTo.SkipLetterH = sFrom.SkipLetterH;
                    sTo.SkipLetterI = sFrom.SkipLetterI;
                    sTo.SkipLetterJ = sFrom.SkipLetterJ;
                    sTo.SkipLetterK = sFrom.SkipLetterK;
                    sTo.SkipLetterL = sFrom.SkipLetterL;
                    sTo.SkipLetterM = sFrom.SkipLetterM;
                    sTo.SkipLetterN = sFrom.SkipLetterN;
                    sTo.SkipLetterO = sFrom.SkipLetterO;
                    sTo.SkipLetterP = sFrom.SkipLetterP;
                    sTo.SkipLetterQ = sFrom.SkipLetterQ;
                    sTo.SkipLetterR = sFrom.SkipLetterR;
                    sTo.SkipLetterS = sFrom.SkipLetterS;
                    sTo.SkipLetterT = sFrom.SkipLetterT;
                    sTo.SkipLetterU = sFrom.SkipLetterU;
                    sTo.SkipLetterV = sFrom.SkipLetterV;
                    sTo.SkipLetterW = sFrom.SkipLetterW;
                    sTo.SkipLetterX = sFrom.SkipLetterX;
                    sTo.SkipLetterY = sFrom.SkipLetterY;
                    sTo.SkipLetterZ = sFrom.SkipLetterZ;
                    break;
            }
        }

        /// <summary>
        /// Never returns null on the paths shown. A disposed control, or any exception while
        /// reading the grid selection, gives an empty array, so callers do nothing.
        /// </summary>
        public DocumentManagement.Document[] GetSelectedItems()
        {
            if (IsDisposed)
                return new DocumentManagement.Document[0];
            // A non-null document list means list mode, where the grid selection applies.
            // Otherwise the editor shows a single document and that document is the whole
            // selection.
            if (m_documents != null)
            {
                try
                {
                    // Any exception from reading the grid selection is swallowed by the catch
                    // below, and the caller then sees an empty selection.
                    return grid.GetSelectedDataBoundItems<DocumentManagement.Document>(true);
                }
                catch
                {
                    return new DocumentManagement.Document[0];
                }
            }
            else
                return new DocumentManagement.Document[] { Document! };
        }

        /// <summary>
        /// Returns the revision file paths of the selected documents sorted by Number with the
        /// default string comparer; for Numbers "B-2" and "A-1" the path of A-1 comes first.
        /// </summary>
        private string[] GetSelectedRevisionFilePaths()
        {
            var documents = GetSelectedItems();
            return documents.OrderBy(d => d.Number).Select(d => d.RevisionFilePath).ToArray();
        }

        #region Event Handlers
        #region OnCategory
        /// <summary>
        /// Copies the category only when the category control commits its value, not on every
        /// keystroke.
        /// </summary>
        private void OnCategoryValueCommitted(object? sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Category);
        }

        /// <summary>
        /// Folder edits are replayed on each selected item's own category path instead of copying
        /// the whole category.
        /// </summary>
        private void OnCategoryFolderInserted(object? sender, VirtualFolderEventArgs e)
        {
            DoActionToSelectedItems(ActionType.CategoryFolderInsert, e.FolderIndex, e.FolderName);
        }

        private void OnCategoryFolderDeleted(object? sender, VirtualFolderEventArgs e)
        {
            // No folder name is passed for a delete, so DeleteFolder gets null.
            DoActionToSelectedItems(ActionType.CategoryFolderDelete, e.FolderIndex);
        }

        private void OnCategoryFolderRenamed(object? sender, VirtualFolderEventArgs e)
        {
            DoActionToSelectedItems(ActionType.CategoryFolderRename, e.FolderIndex, e.FolderName);
        }
        #endregion OnCategory

        #region OnTitle
        /// <summary>
        /// KeyUp copies the typed text; SelectionChangeCommitted below copies the selected item's
        /// value via the Value variant.
        /// </summary>
        private void OnTitle1KeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Title1);
        }

        private void OnTitle1SelectionChangeCommitted(object? sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Title1Value);
        }

        private void OnTitle2KeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Title2);
        }

        private void OnTitle2SelectionChangeCommitted(object? sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Title2Value);
        }

        private void OnTitle3KeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Title3);
        }

        private void OnTitle3SelectionChangeCommitted(object? sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Title3Value);
        }

        private void OnTitle4KeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Title4);
        }

        private void OnTitle4SelectionChangeCommitted(object? sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Title4Value);
        }
        #endregion OnTitle

        #region OnTags
        /// <summary>
        /// Tag handlers apply the same tag operation to each other selected item instead of copying
        /// the tag list, so tags those items already have are kept. They bypass
        /// DoActionToSelectedItems, so the event flag is untouched and CurrentItemChanged is not
        /// raised here.
        /// </summary>
        private void OnTagAdded(object? sender, TagEventArgs e)
        {
            var items = GetSelectedItems();
            if (items == null)
                return;
            var doc = Document;

            foreach (var i in items)
            {
                if (i == doc)
                {
                    //ignore current to preserve path changes
                    continue;
                }
                // AddTag is called once per selected item other than the current document.
                i.AddTag(e.Tag);
            }
        }

        private void OnTagEdited(object? sender, TagEditedEventArgs e)
        {
            var items = GetSelectedItems();
            if (items == null)
                return;
            var doc = Document;

            foreach (var i in items)
            {
                if (i == doc)
                {
                    //ignore current to preserve path changes
                    continue;
                }
                // Each other item gets the same rename from OldTag to NewTag.
                i.EditTag(e.OldTag, e.NewTag);
            }
        }

        private void OnTagRemoved(object? sender, TagEventArgs e)
        {
            var items = GetSelectedItems();
            if (items == null)
                return;
            var doc = Document;

            foreach (var i in items)
            {
                if (i == doc)
                {
                    //ignore current to preserve path changes
                    continue;
                }
                // Only the named tag is removed from each item; its other tags stay.
                i.RemoveTag(e.Tag);
            }
        }

        private void OnTagMovedUp(object? sender, TagEventArgs e)
        {
            var items = GetSelectedItems();
            if (items == null)
                return;
            var doc = Document;

            foreach (var i in items)
            {
                if (i == doc)
                {
                    //ignore current to preserve path changes
                    continue;
                }
                // Each item moves the named tag within its own order, so position changes are
                // relative and not copied from the current document.
                i.MoveTagUp(e.Tag);
            }
        }

        private void OnTagMovedDown(object? sender, TagEventArgs e)
        {
            var items = GetSelectedItems();
            if (items == null)
                return;
            var doc = Document;

            foreach (var i in items)
            {
                if (i == doc)
                {
                    //ignore current to preserve path changes
                    continue;
                }
                i.MoveTagDown(e.Tag);
            }
        }
        #endregion OnTags

        #region OnNotes
        /// <summary>
        /// Notes are copied on each KeyUp, so every keystroke rewrites the notes of each other
        /// selected item.
        /// </summary>
        private void OnNotesKeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Notes);
        }
        #endregion OnNotes

        #region OnRevision
        private void OnRevisionCodeKeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionCode);
        }

        private void OnRevisionAlternativeCodeKeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionAlternativeCode);
        }

        private void OnRevisionDescriptionKeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionDescription);
        }

        /// <summary>
        /// Closing the date drop-down copies the revision date through CopyValueToSelectedItems.
        /// </summary>
        private void OnRevisionDateCloseUp(object? sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionDate);
        }

        /// <summary>
        /// The date control is hidden and shown again, and then the date is copied through the Now
        /// variant, which calls DoActionToSelectedItems directly.
        /// </summary>
        private void OnRevisionDateValidated(object? sender, EventArgs e)
        {
            ctlRevisionDate.Visible = false;
            ctlRevisionDate.Visible = true;
            CopyValueToSelectedItemsNow(ValueToCopy.RevisionDate);
        }

        /// <summary>
        /// Same pattern as the revision date; CopyValue also copies the received flag with this
        /// value.
        /// </summary>
        private void OnRevisionDateReceivedCloseUp(object? sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionDateReceived);
        }

        private void OnRevisionDateReceivedValidated(object? sender, EventArgs e)
        {
            ctlRevisionDateReceived.Visible = false;
            ctlRevisionDateReceived.Visible = true;
            // HasDateReceived follows the check box; DateReceived is copied only while the box is
            // checked.
            CopyValueToSelectedItemsNow(ValueToCopy.RevisionDateReceived);
        }

        private void OnRevisionTransmittalNumberKeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionTransmittalNumber);
        }

        /// <summary>
        /// Typed status text is copied on KeyUp, while choosing from the list copies the selected
        /// item's value.
        /// </summary>
        private void OnRevisionStatusKeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionStatus);
        }

        private void OnRevisionStatusSelectionChangeCommitted(object? sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionStatusValue);
        }

        private void OnRevisionCommentKeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionComment);
        }
        #endregion OnRevision

        #region OnRevisionTags
        /// <summary>
        /// Revision tag handlers compare items with the document that owns the current revision,
        /// not with Document, and apply the tag operation to each other item's Revision.
        /// </summary>
        private void OnRevisionTagAdded(object? sender, TagEventArgs e)
        {
            var items = GetSelectedItems();
            if (items == null)
                return;
            var rev = DocumentRevision;

            foreach (var i in items)
            {
                // An item that owns the current revision is skipped, so its own tag edit is not
                // applied a second time.
                if (i == rev.Document)
                {
                    //ignore current to preserve path changes
                    continue;
                }
                i.Revision.AddTag(e.Tag);
            }
        }

        private void OnRevisionTagEdited(object? sender, TagEditedEventArgs e)
        {
            var items = GetSelectedItems();
            if (items == null)
                return;
            var rev = DocumentRevision;

            foreach (var i in items)
            {
                if (i == rev.Document)
                {
                    //ignore current to preserve path changes
                    continue;
                }
                i.Revision.EditTag(e.OldTag, e.NewTag);
            }
        }

        private void OnRevisionTagRemoved(object? sender, TagEventArgs e)
        {
            var items = GetSelectedItems();
            if (items == null)
                return;
            var rev = DocumentRevision;

            foreach (var i in items)
            {
                if (i == rev.Document)
                {
                    //ignore current to preserve path changes
                    continue;
                }
                i.Revision.RemoveTag(e.Tag);
            }
        }

        private void OnRevisionTagMovedUp(object? sender, TagEventArgs e)
        {
            var items = GetSelectedItems();
            if (items == null)
                return;
            var rev = DocumentRevision;

            foreach (var i in items)
            {
                if (i == rev.Document)
                {
                    //ignore current to preserve path changes
                    continue;
                }
                i.Revision.MoveTagUp(e.Tag);
            }
        }

        private void OnRevisionTagMovedDown(object? sender, TagEventArgs e)
        {
            var items = GetSelectedItems();
            if (items == null)
                return;
            var rev = DocumentRevision;

            foreach (var i in items)
            {
                if (i == rev.Document)
                {
                    //ignore current to preserve path changes
                    continue;
                }
                i.Revision.MoveTagDown(e.Tag);
            }
        }
        #endregion OnRevisionTags

        #region OnRevisionNotes
        /// <summary>
        /// Revision notes follow the same per-keystroke copy as the document notes.
        /// </summary>
        private void OnRevisionNotesKeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionNotes);
        }
        #endregion OnRevisionNotes

        #region OnRevisionCodeScheme
        /// <summary>
        /// Format text is copied both on typing and when a placeholder is inserted into the box, so
        /// both edit paths reach the other items.
        /// </summary>
        private void OnRevisionCodeSchemeFileNameFormatKeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemeFileNameFormat);
        }

        private void OnRevisionCodeSchemeFileNameFormatValueInserted(object? sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemeFileNameFormat);
        }

        private void OnRevisionCodeSchemePdfNameFormatKeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemePdfNameFormat);
        }

        private void OnRevisionCodeSchemePdfNameFormatValueInserted(object? sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemePdfNameFormat);
        }

        /// <summary>
        /// Radio buttons in a group share this handler. Copying only when the clicked button is
        /// checked ignores clicks that leave it unchecked, and a sender that is not a RadioButton
        /// does nothing.
        /// </summary>
        private void OnRevisionCodeSchemeTitleSpaceClick(object? sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb == null)
                return;
            if (rb.Checked)
                CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemeTitleSpace);
        }

        /// <summary>
        /// Prefix and suffix combos copy on typing and on list selection, both reading the combo
        /// text.
        /// </summary>
        private void OnRevisionCodeSchemePrefixKeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemePrefix);
        }

        private void OnRevisionCodeSchemePrefixSelectionChangeCommitted(object? sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemePrefix);
        }

        private void OnRevisionCodeSchemeSuffixKeyUp(object? sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemeSuffix);
        }

        private void OnRevisionCodeSchemeSuffixSelectionChangeCommitted(object? sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemeSuffix);
        }

        /// <summary>
        /// Same Checked guard as the title space group; the scheme value itself is then read from
        /// the source scheme.
        /// </summary>
        private void OnRevisionCodeSchemeRevisionSchemeClick(object? sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb == null)
                return;
            if (rb.Checked)
                CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemeRevisionScheme);
        }

        private void OnRevisionCodeSchemeMajorStartAtClick(object? sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb == null)
                return;
            if (rb.Checked)
                CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemeMajorStartAt);
        }

        private void OnRevisionCodeSchemeMajorMinDigitsClick(object? sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb == null)
                return;
            if (rb.Checked)
                CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemeMajorMinDigits);
        }

        private void OnRevisionCodeSchemeMinorStartAtClick(object? sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb == null)
                return;
            if (rb.Checked)
                CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemeMinorStartAt);
        }

        private void OnRevisionCodeSchemeMinorMinDigitsClick(object? sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb == null)
                return;
            if (rb.Checked)
                CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemeMinorMinDigits);
        }

        /// <summary>
        /// No Checked test here: every click copies, whether it turns the separator on or off.
        /// </summary>
        private void OnRevisionCodeSchemeUseDotSeparatorClick(object? sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemeUseDotSeparator);
        }

        private void OnRevisionCodeSchemeLetterCaseClick(object? sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb == null)
                return;
            if (rb.Checked)
                CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemeLetterCase);
        }

        /// <summary>
        /// Any skip-letter click copies all 26 flags at once, as CopyRevisionCodeScheme shows.
        /// </summary>
        private void OnRevisionCodeSchemeSkipLettersClick(object? sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.RevisionCodeSchemeSkipLetters);
        }
        #endregion OnRevisionCodeScheme

        /// <summary>
        /// Raised by OnCurrentItemChanged unless suppressed, and raised once at the end of each
        /// DoActionToSelectedItems batch.
        /// </summary>
        public event EventHandler? CurrentItemChanged;

        private void OnCurrentItemChanged(object? sender, EventArgs e)
        {
            OnCurrentItemChanged();
        }

        /// <summary>
        /// Tab validation and the count label run on every call; only raising the event depends on
        /// m_raiseCurrentItemChangedEvents.
        /// </summary>
        private void OnCurrentItemChanged()
        {
            CheckTabsIsValid();
            if (m_raiseCurrentItemChangedEvents)
            {
                CurrentItemChanged?.Invoke(this, EventArgs.Empty);
            }
            // The count label is updated even while events are suppressed, so it stays current
            // during a batch.
            SetLblCountText();
        }

        private void OnCurrentChanged(object? sender, EventArgs e)
        {
            OnCurrentChanged();
        }

        /// <summary>
        /// Commits pending edits in the revision, scheme and related-file bindings before the
        /// editor is rebound to the new current document.
        /// </summary>
        internal void OnCurrentChanged()
        {
            bindRevisions.EndEdit();
            bindRevisionCodeScheme.EndEdit();
            bindRelatedFiles.EndEdit();

            // With no current document the select button and edit panel are disabled rather than
            // showing stale values.
            btnSelectDocumentClass.Enabled = HasDocument;
            pnlEdit.Enabled = HasDocument;
            this.ctlPreviewHandlerMenuDocument.HandlePreview();
            // Tags and notes editing and the scheme editor are rebound to the new document here.
            this.ctlTagsNotesEdit.BindUI(Document, false, this.bindObject);
            ctlRevisionCodeScheme.BindUI(RevisionCodeScheme);
            // Sets the revisions position to the last entry before the revisions data source is
            // replaced by SetBindRevisionsDataSource.
            SetBindRevisionsPositionLast();
            SetBindRevisionsDataSource();
        }

        /// <summary>
        /// Binds the revisions list to the current document's sorted revisions. With no document,
        /// the DocumentRevision type is bound instead, which gives a BindingSource an empty list
        /// with that type's properties so bound controls keep their columns.
        /// </summary>
        private void SetBindRevisionsDataSource()
        {
            var currentDocument = Document;
            if(currentDocument!=null)
                bindRevisions.DataSource = currentDocument.SortedRevisions;
            else
                bindRevisions.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentRevision);
        }
        #endregion Event Handlers
    }
}

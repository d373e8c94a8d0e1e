/*
 * Keeps the other selected documents in step with the one being edited, and also drives the
 * revision code scheme panel, the related-files grid and the out-issue history grid. The revision
 * code scheme panel's inputs and twelve copy buttons are wired to handlers here, and its copy
 * buttons get their enabled state and tool tips here too. Related-file rows can be added (each add
 * opens a file dialog), removed, opened, printed and located on disk. Values change on the current
 * document either on request or through a change notification. They are then copied to the other
 * rows selected in grid, at once or after a 475 ms pause. The delayed copies share two timers and
 * two pending fields (m_propertyTypeToCopy, m_valueToCopy), and each scheduling call clears them
 * before it sets new ones.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlDocumentEdit : UserControlBaseOnObjectXyz, IHasPreviewHandler, IOpenShortcut, ICtlDocumentEdit
    {
        #region Rev code scheme events - Related methods

        /// <summary>
        /// Turns the twelve revision code scheme copy buttons on or off together; these are the
        /// same twelve buttons that get tool tips and Click handlers below, so a new button has to
        /// be added in all three places.
        /// </summary>
        private void SetRevisionCodeSchemeCopyButtonsEnabled(bool enabled)
        {
            var ctl = ctlRevisionCodeScheme;
            ctl.btnCopyFileNameFormat.Enabled = enabled;
            ctl.btnCopyPdfNameFormat.Enabled = enabled;
            ctl.btnCopyTitleSpace.Enabled = enabled;
            ctl.btnCopyPrefixSuffix.Enabled = enabled;
            ctl.btnCopyRevisionScheme.Enabled = enabled;
            ctl.btnCopyMajorStartAt.Enabled = enabled;
            ctl.btnCopyMajorMinDigits.Enabled = enabled;
            ctl.btnCopyMinorStartAt.Enabled = enabled;
            ctl.btnCopyMinorMinDigits.Enabled = enabled;
            ctl.btnCopyUseDotSeparator.Enabled = enabled;
            ctl.btnCopyLetterCase.Enabled = enabled;
            ctl.btnCopySkipLetters.Enabled = enabled;
        }

        /// <summary>
        /// The file name format tip uses the property's friendly name in lower case and the PDF
        /// name format tip passes its friendly name unchanged. The prefix/suffix tip uses a
        /// resource string. Every other tip is taken from the caption of the label or check box
        /// next to the button.
        /// </summary>
        private void SetRevisionCodeSchemeCopyButtonToolTips()
        {
            var ctl = ctlRevisionCodeScheme;
            SetCopyButtonToolTip(toolTip, ctl.btnCopyFileNameFormat, DocumentRevisionCodeScheme.FileNameFormatProperty.FriendlyName.ToLower());
            SetCopyButtonToolTip(toolTip, ctl.btnCopyPdfNameFormat, DocumentRevisionCodeScheme.PdfNameFormatProperty.FriendlyName);
            SetCopyButtonToolTip(toolTip, ctl.btnCopyTitleSpace, ctl.lblTitleSpace);
            SetCopyButtonToolTip(toolTip, ctl.btnCopyPrefixSuffix, StringsCtb.RevisionCodePrefixAndSuffix.ToLower());
            SetCopyButtonToolTip(toolTip, ctl.btnCopyRevisionScheme, ctl.lblRevisionScheme);
            SetCopyButtonToolTip(toolTip, ctl.btnCopyMajorStartAt, ctl.lblMajorNumberStartAt);
            SetCopyButtonToolTip(toolTip, ctl.btnCopyMajorMinDigits, ctl.lblMajorMinDigits);
            SetCopyButtonToolTip(toolTip, ctl.btnCopyMinorStartAt, ctl.lblMinorNumberStartAt);
            SetCopyButtonToolTip(toolTip, ctl.btnCopyMinorMinDigits, ctl.lblMinorMinDigits);
            SetCopyButtonToolTip(toolTip, ctl.btnCopyUseDotSeparator, ctl.chkUseDotSeparator);
            SetCopyButtonToolTip(toolTip, ctl.btnCopyLetterCase, ctl.lblLetterCase);
            SetCopyButtonToolTip(toolTip, ctl.btnCopySkipLetters, ctl.lblSkipLetters);
        }

        /// <summary>
        /// Builds the tip text from a neighbouring control's caption by trimming every trailing
        /// colon and lowering the case, so "Letter case:" becomes "letter case". The string
        /// overload then sets it on the button.
        /// </summary>
        private void SetCopyButtonToolTip(ToolTip toolTip, Button btnCopy, Control control)
        {
            var s = control.Text.TrimEnd(':');
            SetCopyButtonToolTip(toolTip, btnCopy, s.ToLower());
        }

        /// <summary>
        /// Every subscription here uses += with no matching -=, so this must run once per control
        /// instance; a second call would make each handler fire twice per event.
        /// </summary>
        private void SubscribeRevisionCodeSchemeEvents()
        {
            var ctl = ctlRevisionCodeScheme;

            // Each name-format box is watched both for typed keys and for values inserted through
            // its insert feature, so either kind of edit reaches a handler.
            ctl.ctlFileNameFormat.txtValue.KeyUp += OnRevisionCodeSchemeFileNameFormatKeyUp;
            ctl.ctlFileNameFormat.ValueInserted += OnRevisionCodeSchemeFileNameFormatValueInserted;

            ctl.ctlPdfNameFormat.txtValue.KeyUp += OnRevisionCodeSchemePdfNameFormatKeyUp;
            ctl.ctlPdfNameFormat.ValueInserted += OnRevisionCodeSchemePdfNameFormatValueInserted;

            // The options of one setting share a single Click handler; the same pattern is used
            // for the revision scheme, start-at and minimum-digit groups below.
            ctl.ctlIsTitleSpaceDontReplace.Click += OnRevisionCodeSchemeTitleSpaceClick;
            ctl.ctlIsTitleSpaceReplaceWithHyphen.Click += OnRevisionCodeSchemeTitleSpaceClick;
            ctl.ctlIsTitleSpaceReplaceWithUnderscore.Click += OnRevisionCodeSchemeTitleSpaceClick;

            // KeyUp covers text typed into the combo box, while SelectionChangeCommitted covers a
            // choice the user commits from the list; the latter is not raised when code changes
            // the selection.
            ctl.cboRevisionCodePrefix.KeyUp += OnRevisionCodeSchemePrefixKeyUp;
            ctl.cboRevisionCodePrefix.SelectionChangeCommitted += OnRevisionCodeSchemePrefixSelectionChangeCommitted;

            ctl.cboRevisionCodeSuffix.KeyUp += OnRevisionCodeSchemeSuffixKeyUp;
            ctl.cboRevisionCodeSuffix.SelectionChangeCommitted += OnRevisionCodeSchemeSuffixSelectionChangeCommitted;

            ctl.ctlIsMajorDotMinorNumber.Click += OnRevisionCodeSchemeRevisionSchemeClick;
            ctl.ctlIsInteger.Click += OnRevisionCodeSchemeRevisionSchemeClick;
            ctl.ctlIsLetter.Click += OnRevisionCodeSchemeRevisionSchemeClick;
            ctl.ctlIsNumberLetter.Click += OnRevisionCodeSchemeRevisionSchemeClick;
            ctl.ctlIsLetterNumber.Click += OnRevisionCodeSchemeRevisionSchemeClick;

            ctl.ctlIsMajorStartAt0.Click += OnRevisionCodeSchemeMajorStartAtClick;
            ctl.ctlIsMajorStartAt1.Click += OnRevisionCodeSchemeMajorStartAtClick;

            ctl.ctlIsMajorMinDigits1.Click += OnRevisionCodeSchemeMajorMinDigitsClick;
            ctl.ctlIsMajorMinDigits2.Click += OnRevisionCodeSchemeMajorMinDigitsClick;
            ctl.ctlIsMajorMinDigits3.Click += OnRevisionCodeSchemeMajorMinDigitsClick;
            ctl.ctlIsMajorMinDigits4.Click += OnRevisionCodeSchemeMajorMinDigitsClick;

            ctl.ctlIsMinorStartAt0.Click += OnRevisionCodeSchemeMinorStartAtClick;
            ctl.ctlIsMinorStartAt1.Click += OnRevisionCodeSchemeMinorStartAtClick;

            ctl.ctlIsMinorMinDigits1.Click += OnRevisionCodeSchemeMinorMinDigitsClick;
            ctl.ctlIsMinorMinDigits2.Click += OnRevisionCodeSchemeMinorMinDigitsClick;
            ctl.ctlIsMinorMinDigits3.Click += OnRevisionCodeSchemeMinorMinDigitsClick;
            ctl.ctlIsMinorMinDigits4.Click += OnRevisionCodeSchemeMinorMinDigitsClick;

            ctl.chkUseDotSeparator.Click += OnRevisionCodeSchemeUseDotSeparatorClick;

            ctl.ctlUseLowerCaseLetters.Click += OnRevisionCodeSchemeLetterCaseClick;
            ctl.ctlUseUpperCaseLetters.Click += OnRevisionCodeSchemeLetterCaseClick;

            // All twenty-six skip-letter check boxes report to one handler.
            ctl.chkSkipLetterA.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterB.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterC.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterD.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterE.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterF.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterG.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterH.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterI.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterJ.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterK.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterL.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterM.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterN.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterO.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterP.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterQ.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterR.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterS.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterT.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterU.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterV.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterW.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterX.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterY.Click += OnRevisionCodeSchemeSkipLettersClick;
            ctl.chkSkipLetterZ.Click += OnRevisionCodeSchemeSkipLettersClick;

            // Each copy button starts an immediate copy of just its own setting to the other
            // selected documents, through the Copy... handlers further down.
            ctl.btnCopyFileNameFormat.Click += CopyRevisionCodeSchemeFileNameFormat;
            ctl.btnCopyPdfNameFormat.Click += CopyRevisionCodeSchemePdfNameFormat;
            ctl.btnCopyTitleSpace.Click += CopyRevisionCodeSchemeTitleSpace;
            ctl.btnCopyPrefixSuffix.Click += CopyRevisionCodeSchemePrefixSuffix;
            ctl.btnCopyRevisionScheme.Click += CopyRevisionCodeSchemeRevisionScheme;
            ctl.btnCopyMajorStartAt.Click += CopyRevisionCodeSchemeMajorStartAt;
            ctl.btnCopyMajorMinDigits.Click += CopyRevisionCodeSchemeMajorMinDigits;
            ctl.btnCopyMinorStartAt.Click += CopyRevisionCodeSchemeMinorStartAt;
            ctl.btnCopyMinorMinDigits.Click += CopyRevisionCodeSchemeMinorMinDigits;
            ctl.btnCopyUseDotSeparator.Click += CopyRevisionCodeSchemeUseDotSeparator;
            ctl.btnCopyLetterCase.Click += CopyRevisionCodeSchemeLetterCase;
            ctl.btnCopySkipLetters.Click += CopyRevisionCodeSchemeSkipLetters;
        }

        #endregion

        #region Related files

        /// <summary>
        /// Null when the related-files binding has no current row or the current item is not a
        /// DocumentRelatedFile, so every user of it checks for null first.
        /// </summary>
        private DocumentRelatedFile RelatedFile => bindRelatedFiles.Current as DocumentRelatedFile;


        private void AddRelatedFile(object sender, EventArgs e)
        {
            if (!HasDocument)
                return;

            // A new row must be current before browsing, because BrowseRelatedFileName works on
            // the current item. Mono's AddNew leaves the current row where it was and raises no
            // CurrentChanged for a first row (Windows' does both), so both are done here.
            bindRelatedFiles.SetPosition(bindRelatedFiles.AddNew());
            OnBindRelatedFilesCurrentChanged(bindRelatedFiles, EventArgs.Empty);
            // If the user cancels the file dialog, the row just added is removed again, so adding
            // never leaves a related-file row without a chosen file.
            if (!BrowseRelatedFileName())
                bindRelatedFiles.RemoveCurrent();
        }

        /// <summary>
        /// Removes the rows selected in gridRelatedFiles from the binding.
        /// </summary>
        private void DeleteRelatedFile(object sender, EventArgs e)
            => bindRelatedFiles.RemoveSelectedRows(gridRelatedFiles, true);

        /// <summary>
        /// This handler and the two after it act on the current row's FilePath and do nothing when
        /// no row is current.
        /// </summary>
        private void OpenRelatedFile(object sender, EventArgs e)
        {
            var item = RelatedFile;
            if (item != null)
                ProcessHelper.TryOpen(item.FilePath);
        }

        private void PrintRelatedFile(object sender, EventArgs e)
        {
            var item = RelatedFile;
            if (item != null)
                ProcessHelper.TryPrint(item.FilePath);
        }

        private void OpenRelatedFileLocation(object sender, EventArgs e)
        {
            var item = RelatedFile;
            if (item != null)
                ProcessHelper.TryOpenFileLocation(item.FilePath);
        }

        private void BrowseRelatedFileName(object sender, EventArgs e)
            => BrowseRelatedFileName();

        /// <summary>
        /// Returns true only when a document and a current related-file row exist and the user
        /// confirms the dialog; AddRelatedFile relies on false to discard its new row.
        /// </summary>
        private bool BrowseRelatedFileName()
        {
            if (HasDocument == false)
                return false;

            var item = RelatedFile;
            if (item == null)
                return false;

            try
            {
                // Presets the dialog from the existing path. For example, if FilePath is
                // "C:\Docs\a.pdf" and that file exists, the dialog opens in "C:\Docs" with "a.pdf"
                // filled in. If only the folder exists, just the folder is preset. With an empty
                // path nothing is preset.
                var s = item.FilePath;
                if (s != string.Empty)
                {
                    string folder = Path.GetDirectoryName(s);
                    if (File.Exists(s))
                    {
                        dlgOpen.InitialDirectory = folder;
                        dlgOpen.FileName = Path.GetFileName(s);
                    }
                    else if (Directory.Exists(folder))
                    dlgOpen.InitialDirectory = folder;
                }
            }
            catch (Exception ex)
            {
                // A path that the Path call rejects is reported to the user, but the dialog still
                // opens afterwards, just without the preset.
                FormMessage.ShowError(ex);
            }

            // The filter is set again before every showing of the shared dialog.
            SetDlgOpenFilter();
            if (dlgOpen.ShowDialog(this) != DialogResult.OK)
                return false;

            // The full path chosen in the dialog is stored on the row's FileName.
            item.FileName = dlgOpen.FileName;
            return true;
        }

        private void OnBindRelatedFilesCurrentChanged(object sender, EventArgs e)
        {
            // With no rows, the list side of the split panel is disabled; the preview is refreshed
            // for whichever row is now current.
            splitRelatedFilesPreview.Panel1.Enabled = bindRelatedFiles.Count > 0;
            ctlPreviewHandlerMenuRelatedFile.HandlePreview();
        }

        #endregion
        #region Out Issue History

        /// <summary>
        /// Binds the history grid only on the first call; the flag makes later calls do nothing, so
        /// the data source is set at most once.
        /// </summary>
        private void ShowOutIssueHistory()
        {
            if (m_showOutIssueHistory)
                return;

            m_showOutIssueHistory = true;
            SetBindOutIssueHistoryDataSourceAndMember();
        }

        private void CreateMenuOutIssueHistory()
        {
            var menu = new ContextMenuStrip();
            // The single context-menu entry opens the current history row's out-issue, like
            // clicking the issue number.
            menu.Items.Add(StringsCtw.ViewOutIssue, ViewOutIssue);
            gridOutIssueHistory.ContextMenuStrip = menu;
        }

        private void ViewOutIssue()
        {
            // Does nothing without a current history row, and hands the out-issue id to the main
            // form only when its instance exists.
            var item = bindOutIssueHistory.Current as OutIssueHistoryItem;
            if (item == null)
                return;

            if (FormMain.InstanceExists)
                FormMain.Instance.EditOutIssue(item.OutIssueId);
        }

        private void ViewOutIssue(object sender, EventArgs e)
            => ViewOutIssue();

        private void OnGridOutIssueHistoryCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index below zero is the header row, and only clicks in the issue number column
            // open an out-issue.
            if (e.RowIndex < 0)
                return;

            if (e.ColumnIndex != colIoIssueNumber.Index)
                return;

            ViewOutIssue();
        }

        private void OnGridOutIssueHistoryCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left double-click on a data cell opens the out-issue; a negative row or
            // column index means the column header or row header was clicked.
            if (e.Button != MouseButtons.Left)
                return;

            if (e.RowIndex < 0)
                return;

            if (e.ColumnIndex < 0)
                return;

            ViewOutIssue();
        }

        #endregion
        #region Propagate data changed by the user to the selected documents

        /// <summary>
        /// Called when a document property's value changes. Any pending property copy is cleared
        /// and both timers are stopped, so a waiting value copy is cancelled as well. Nothing more
        /// happens unless at least two rows are selected. The change is then copied at once or
        /// after a 475 ms pause.
        /// </summary>
        public void OnPropertyValueChanged(DocumentPropertyTypeEnum type, bool handleImmediately)
        {
            m_propertyTypeToCopy = DocumentPropertyTypeEnum.None;
            m_timerCopyPropertyType.Stop();
            m_timerCopyValue.Stop();

            if (grid.SelectedRows.Count < 2)
                return;

            m_propertyTypeToCopy = type;
            if (handleImmediately)
                CopyPropertyTypeToSelectedItemsNow(type);
            else
            {
                // Removing the handler before adding it keeps exactly one Tick subscription
                // however often this runs.
                m_timerCopyPropertyType.Tick -= OnDelayedCopyPropertyTypeToSelectedItems;
                m_timerCopyPropertyType.Tick += OnDelayedCopyPropertyTypeToSelectedItems;
                // The timer is stopped before each Start, so a burst of changes restarts the wait
                // each time and produces one copy 475 ms after the last change.
                m_timerCopyPropertyType.Interval = 475;
                m_timerCopyPropertyType.Start();
            }
        }

        private void OnDelayedCopyPropertyTypeToSelectedItems(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once; the copy uses the property type stored in
            // m_propertyTypeToCopy when the change was scheduled.
            m_timerCopyPropertyType.Stop();
            CopyPropertyTypeToSelectedItemsNow();
        }

        private void CopyPropertyTypeToSelectedItemsNow(object sender, EventArgs e)
        {
            // The button's Tag must hold the property type. A button without a Tag does nothing,
            // and a Tag of another type throws on the unboxing cast.
            var button = sender as Button;
            if (button == null)
                return;

            if (button.Tag == null)
                return;

            var type = (DocumentPropertyTypeEnum)button.Tag;
            CopyPropertyTypeToSelectedItemsNow(type);
        }

        private void CopyPropertyTypeToSelectedItemsNow(DocumentPropertyTypeEnum propertyTypeToCopy)
        {
            // Stores the type in the shared field first because the parameterless overload reads
            // it from there; this path does not check how many rows are selected.
            m_propertyTypeToCopy = propertyTypeToCopy;
            CopyPropertyTypeToSelectedItemsNow();
        }

        private void CopyPropertyTypeToSelectedItemsNow()
        {
            // Writes the value shown in the current document's editor for m_propertyTypeToCopy
            // onto every other selected document. The selection includes the current document,
            // which is skipped.
            var documents = GetSelectedItems();
            if (documents == null)
                return;

            var current = Document;
            foreach (var document in documents)
            {
                // Don't copy to self
                if (document == current)
                    continue;

                CtlDocumentPropertyBase ctl;
                // A property type with no registered editor control is skipped, since there is no
                // value to read.
                if (!m_ctlDocumentProperties.TryGetValue(m_propertyTypeToCopy, out ctl))
                    continue;

                // The editor is cast to the control class that matches its data type. A data type
                // with no case below writes nothing.
                switch(ctl.Type.GetDataType())
                {
                    case DataTypeEnum.Bool:
                        document.SetValue(m_propertyTypeToCopy, ((CtlDocumentPropertyBool)ctl).Value);
                        break;

                    case DataTypeEnum.Date:
                        var ctlDate = (CtlDocumentPropertyDate)ctl;
                        // Date copies pass HasDate along with the date, so a cleared date is
                        // copied as cleared and not as some stale date value.
                        document.SetValue(m_propertyTypeToCopy, ctlDate.HasDate, ctlDate.Date);
                        break;

                    case DataTypeEnum.Decimal:
                        document.SetValue(m_propertyTypeToCopy, ((CtlDocumentPropertyDecimal)ctl).Value);
                        break;

                    case DataTypeEnum.Integer:
                        document.SetValue(m_propertyTypeToCopy, ((CtlDocumentPropertyInteger)ctl).Value);
                        break;

                    case DataTypeEnum.MultilineText:
                        document.SetValue(m_propertyTypeToCopy, ((CtlDocumentPropertyMultilineText)ctl).Value);
                        break;

                    case DataTypeEnum.Categorical:
                        document.SetValue(m_propertyTypeToCopy, ((CtlDocumentPropertyDropDown)ctl).Value);
                        break;

                    case DataTypeEnum.Url:
                        document.SetValue(m_propertyTypeToCopy, ((CtlDocumentPropertyUrl)ctl).Value);
                        break;
                }
            }
        }

        /// <summary>
        /// Each Copy... button handler below copies one fixed field or revision code scheme setting
        /// to the other selected documents at once, without the delay.
        /// </summary>
        private void CopyDocumentClassId(object sender, EventArgs e)
           => CopyValueToSelectedItemsNow(ValueToCopy.DocumentClassId);

        private void CopyCategory(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.Category);

        private void CopyNumber(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.Number);

        private void CopyTitle1(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.Title1);

        private void CopyTitle2(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.Title2);

        private void CopyTitle3(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.Title3);

        private void CopyTitle4(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.Title4);

        private void CopyTags(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.Tags);

        private void CopyNotes(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.Notes);

        private void CopyRevisionCode(object sender, EventArgs e)
          => CopyValueToSelectedItemsNow(ValueToCopy.RevisionCode);

        private void CopyRevisionAlternativeCode(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionAlternativeCode);

        private void CopyRevisionDescription(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionDescription);

        private void CopyRevisionDate(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionDate);

        private void CopyRevisionDateReceived(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionDateReceived);

        private void CopyRevisionTransmittalNumber(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionTransmittalNumber);

        private void CopyRevisionStatus(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionStatus);

        private void CopyRevisionComment(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionComment);

        private void CopyRevisionTags(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionTags);

        private void CopyRevisionNotes(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionNotes);

        private void CopyRevisionCodeSchemeFileNameFormat(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionCodeSchemeFileNameFormat);

        private void CopyRevisionCodeSchemePdfNameFormat(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionCodeSchemePdfNameFormat);

        private void CopyRevisionCodeSchemeTitleSpace(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionCodeSchemeTitleSpace);

        private void CopyRevisionCodeSchemePrefixSuffix(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionCodeSchemePrefixSuffix);

        private void CopyRevisionCodeSchemeRevisionScheme(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionCodeSchemeRevisionScheme);

        private void CopyRevisionCodeSchemeMajorStartAt(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionCodeSchemeMajorStartAt);

        private void CopyRevisionCodeSchemeMajorMinDigits(object sender, EventArgs e)
           => CopyValueToSelectedItemsNow(ValueToCopy.RevisionCodeSchemeMajorMinDigits);

        private void CopyRevisionCodeSchemeMinorStartAt(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionCodeSchemeMinorStartAt);

        private void CopyRevisionCodeSchemeMinorMinDigits(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionCodeSchemeMinorMinDigits);

        private void CopyRevisionCodeSchemeUseDotSeparator(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionCodeSchemeUseDotSeparator);

        private void CopyRevisionCodeSchemeLetterCase(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionCodeSchemeLetterCase);

        private void CopyRevisionCodeSchemeSkipLetters(object sender, EventArgs e)
            => CopyValueToSelectedItemsNow(ValueToCopy.RevisionCodeSchemeSkipLetters);

        /// <summary>
        /// The delayed counterpart of the Copy... handlers. It clears both pending fields and stops
        /// both timers, so only the newest request is left waiting. It then schedules m_valueToCopy
        /// for 475 ms later, but only when at least two rows are selected.
        /// </summary>
        private void CopyValueToSelectedItems(ValueToCopy valueToCopy)
        {
            m_valueToCopy = ValueToCopy.None;
            m_propertyTypeToCopy = DocumentPropertyTypeEnum.None;

            m_timerCopyValue.Stop();
            m_timerCopyPropertyType.Stop();

            if (grid.SelectedRows.Count < 2)
                return;    // Probably a change triggered by selecting a different record in the list control

            m_valueToCopy = valueToCopy;

            // Removing the Tick handler before adding it again keeps a single subscription, and
            // restarting the timer pushes the copy back to 475 ms after the latest call.
            m_timerCopyValue.Tick -= OnDelayedCopyValueToSelectedItems;
            m_timerCopyValue.Tick += OnDelayedCopyValueToSelectedItems;
            m_timerCopyValue.Interval = 475;
            m_timerCopyValue.Start();
        }

        private void OnDelayedCopyValueToSelectedItems(object sender, EventArgs e)
        {
            // Stopping first makes the timer one-shot, so each burst of changes leads to a single
            // copy of the value recorded in m_valueToCopy.
            m_timerCopyValue.Stop();
            CopyValueToSelectedItemsNow();
        }

        #endregion
    }
}

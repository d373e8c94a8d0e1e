/*
 * Builds and maintains the document edit control's user interface. SetUpBindings connects document
 * fields to bindObject and revision fields to bindRevisions, and uses Document.CanEdit to gate the
 * editing panels. The instance SetUpControlsAsync passes this control's own panels and editors to
 * the static overload. That overload reads the document's cached class, lays out category, number,
 * title and generated property controls in sorted order, then sets up operators and starts tag
 * loading. Other handlers supply help keywords per tab, broken-rule icons and tooltips in the
 * grid, and tear down timers and grid data sources on close.
 */
namespace RalnoVel.TelriRex.WindowsUI
{
    using Csla.Windows;
    using Dravidor.Business;
    using Dravidor.Business.Csla;
    using Dravidor.Windows;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using RalnoVel.TelriRex.Business;
    using RalnoVel.TelriRex.DocumentManagement;
    using Keyoti.RapidSpell;
    using Csla.Core;
    using Csla;
    using Dravidor.Data;
    using Dravidor.SqlClient;
    using Csla.Data;
    using System.Collections.Generic;
    using Dravidor.Windows.Base;
    using static RalnoVel.TelriRex.WindowsUI.CtUIHelper;
    using System.Drawing.Imaging;

    /// <summary>
    /// ctl Document
    /// </summary> 
    public partial class CtlDocumentEdit : UserControlBaseOnObjectXyz, IHasPreviewHandler, IOpenShortcut, ICtlDocumentEdit
    {

        #region Bindings

        /// <summary>
        /// Document-level editors read Document properties through bindObject, while revision
        /// editors read DocumentRevision properties through bindRevisions, so they follow different
        /// binding sources.
        /// </summary>
        private void SetUpBindings()
        {
            txtId.Bind(this.bindObject, Document.IdProperty);
            // Owner type and owner come from properties declared on the generic owned-folder base
            // class rather than on Document itself.
            this.txtOwnerType.Bind(this.bindObject, CtCategoryOwnedFolderItemBase<Document>.OwnerTypeDisplayProperty);
            this.txtOwner.Bind(this.bindObject, CtCategoryOwnedFolderItemBase<Document>.OwnerProperty);
            this.txtCollection.Bind(this.bindObject, Document.DocumentCollectionNameProperty);
            this.txtDocumentClassName.Bind(this.bindObject, Document.DocumentClassNameProperty);

            ctlCategory.Bind(this.bindObject, Document.CategoryProperty);

            txtNumber.Bind(this.bindObject, Document.NumberProperty);
            cboTitle1.Bind(this.bindObject, Document.Title1Property);
            cboTitle2.Bind(this.bindObject, Document.Title2Property);
            cboTitle3.Bind(this.bindObject, Document.Title3Property);
            cboTitle4.Bind(this.bindObject, Document.Title4Property);

            this.txtRevisionCode.Bind(this.bindRevisions, DocumentRevision.CodeProperty);
            this.txtRevisionAlternativeCode.Bind(this.bindRevisions, DocumentRevision.AlternativeCodeProperty);
            this.txtRevisionDescription.Bind(this.bindRevisions, DocumentRevision.DescriptionProperty);
            this.ctlRevisionDate.Bind(this.bindRevisions, DocumentRevision.DateProperty);
            this.chkRevisionDateReceived.Bind(this.bindRevisions, DocumentRevision.HasDateReceivedProperty);
            // The checkbox above and this date control are both bound to HasDateReceivedProperty;
            // the date control receives it together with DateReceivedProperty.
            this.ctlRevisionDateReceived.Bind(this.bindRevisions, DocumentRevision.HasDateReceivedProperty, DocumentRevision.DateReceivedProperty);
            this.txtRevisionTransmittalNumber.Bind(this.bindRevisions, DocumentRevision.TransmittalNumberProperty);
            this.cboRevisionStatus.Bind(this.bindRevisions, DocumentRevision.StatusProperty);
            this.txtRevisionComment.Bind(this.bindRevisions, DocumentRevision.CommentProperty);
            txtRevisionFileName.Bind(this.bindRevisions, DocumentRevision.FileNameProperty);

            this.txtRevisionNotes.Bind(this.bindRevisions, DocumentRevision.NotesProperty);

            // The revision code scheme's enabled state follows HasApplicationType, not CanEdit
            // like the controls below.
            ctlRevisionCodeScheme.BindEnabled(this.bindObject, Document.HasApplicationTypeProperty);

            // From here on, each control is bound to CanEditProperty, so these editing areas track
            // whether the current document can be edited.
            this.btnAutoSortDocumentsRevisions.Bind(this.bindObject, Document.CanEditProperty);
            splitDocumentPreview.Panel1.Bind(this.bindObject, Document.CanEditProperty);
            ctlTagsNotesEdit.BindEnabled(this.bindObject, Document.CanEditProperty);
            pnlOperators.Bind(this.bindObject, Document.CanEditProperty);
            splitRevisionsGrid.Panel1.Bind(this.bindObject, Document.CanEditProperty);
            splitRevisionsGrid.Panel2.Bind(this.bindObject, Document.CanEditProperty);
            splitRelatedFilesGrid.Panel1.Bind(this.bindObject, Document.CanEditProperty);
            splitRelatedFilesGrid.Panel2.Bind(this.bindObject, Document.CanEditProperty);
        }

        #endregion

        /// <summary>
        /// Calls the preview split resize handler and the current-changed handler directly, so
        /// their work runs once when the control is shown rather than only when those events next
        /// fire.
        /// </summary>
        public override void OnShown()
        {
            base.OnShown();
            OnSplitDocumentPreviewPanel1ClientSizeChanged();
            OnCurrentChanged();
        }

        private void OnTabsSelectedIndexChanged(object sender, EventArgs e)
        {
            // Out-issue history is shown only when its tab becomes selected, so that work is done
            // on demand instead of during setup.
            if (tabs.SelectedTab == tabOutIssues) ShowOutIssueHistory();
        }

        /// <summary>
        /// Maps the selected tab to a help topic keyword; any tab not listed here, or no selection,
        /// yields null.
        /// </summary>
        public override string HelpKeyword
        {
            get
            {
                TabPage tab = tabs.SelectedTab;

                if (tab == tabDocument) return "document-document";
                if (tab == tabOperators) return "document-operators";
                if (tab == tabRevisions) return "document-revisions";
                if (tab == tabRelatedFiles) return "document-related-files";
                if (tab == tabOutIssues) return "document-issues-out";
                return null;
            }
        }

        public string GetHelpKeyword()
        {
            return HelpKeyword;
        }

        /// <summary>
        /// Timers are stopped before their Tick handlers are detached so no pending tick reaches a
        /// closing control, and each grid's DataSource is set to null to release its binding.
        /// </summary>
        public override void OnBeforeClose()
        {
            base.OnBeforeClose();

            m_timerCopyValue.Stop();
            m_timerCopyPropertyType.Stop();
            m_timerCopyValue.Tick -= new EventHandler(OnDelayedCopyValueToSelectedItems);
            m_timerCopyPropertyType.Tick -= new EventHandler(OnDelayedCopyPropertyTypeToSelectedItems);

            grid.DataSource = null;
            gridRevisions.DataSource = null;
            gridInTransmittals.DataSource = null;
            gridRelatedFiles.DataSource = null;
            gridOutIssueHistory.DataSource = null;
        }

        /// <summary>
        /// GetDocument returns null for every column except the broken-rules column, so other cells
        /// keep their normal formatting.
        /// </summary>
        private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            Document document = GetDocument(e.ColumnIndex, e.RowIndex);
            if (document != null) e.Value = GetIcon(document);
        }

        /// <summary>
        /// Both icons are created lazily and cached in fields; an invalid document gets the error
        /// provider's icon as a bitmap, and a valid one gets a blank 16x16 bitmap, so the cell
        /// always receives an image value.
        /// </summary>
        private Image GetIcon(Document document)
        {
            if (!document.IsValid)
            {
                if (m_errorIco == null) m_errorIco = this.ewiObject.Icon.ToBitmap();
                return m_errorIco;
            }
            else
            {
                if (m_blankIco == null) m_blankIco = new Bitmap(16, 16);
                return m_blankIco;
            }
        }

        private void OnGridCellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            Document document = GetDocument(e.ColumnIndex, e.RowIndex);
            // The tooltip for the broken-rules cell shows the document's broken rules text.
            if (document != null) e.ToolTipText = document.BrokenRules;
        }

        /// <summary>
        /// Resolves a row to its bound Document only for the broken-rules column and an in-range
        /// row; for example, a header row index of -1 or an index equal to Rows.Count returns null,
        /// and any exception from DataBoundItem is swallowed and also returns null.
        /// </summary>
        private Document GetDocument(int columnIndex, int rowIndex)
        {
            if (columnIndex != colHasBrokenRules.Index) return null;
            if (rowIndex < 0) return null;
            DataGridViewRowCollection rows = grid.Rows;
            if (rowIndex >= rows.Count) return null;

            try
            {
                return rows[rowIndex].DataBoundItem as Document;
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Index 0 holds the error icon and index 1 the warning icon; CheckTabsIsValid sets index 0
        /// to flag a tab and -1 to clear it.
        /// </summary>
        private void CreateTabsImageList()
        {
            var imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(16, 16);
            imageList.TransparentColor = Color.Transparent;
            imageList.Images.Add(this.ewiObject.Icon);
            imageList.Images.Add(this.ewiObject.IconWarning);
            tabs.ImageList = imageList;
        }

        private void CheckTabsIsValid()
        {
            // Exits quietly until the image list has been created or while there is no document.
            if (tabs.ImageList == null) return;

            Document document = Document;
            if (document == null) return;

            // Only the Revisions and Related Files tabs are flagged, each based on the validity of
            // its own collection.
            if (!document.Revisions.IsValid) tabRevisions.ImageIndex = 0;
            else tabRevisions.ImageIndex = -1;

            if (!document.RelatedFiles.IsValid) tabRelatedFiles.ImageIndex = 0;
            else tabRelatedFiles.ImageIndex = -1;
        }

        /// <summary>
        /// Shows/Hides applicable controls for a single doc.
        /// </summary>
        private void SetUpControlsForSingleDocument()
        {
            // The print button stops opening the print menu and prints directly; the old handler
            // is removed first so both handlers don't run on one click.
            this.btnPrintDocument.Click -= new EventHandler(ShowMenuPrint);
            this.btnPrintDocument.Click += new EventHandler(PrintDocument);
            this.toolTip.SetToolTip(btnPrintDocument, StringsCtw.QuickPrintDocument);

            // Collapses the list side of the split, hides the search box and hides the copy
            // buttons that sit beside each field.
            split.Panel1Collapsed = true;
            pnlSearchBox.Visible = false;
            ctlTagsNotesEdit.btnCopyTags.Visible = false;
            ctlTagsNotesEdit.btnCopyNotes.Visible = false;
            this.btnCreatePdfBinder.Visible = false;
            this.btnCopyDocumentClassId.Visible = false;
            this.btnCopyCategory.Visible = false;
            this.btnCopyNumber.Visible = false;
            this.btnCopyTitle1.Visible = false;
            this.btnCopyTitle2.Visible = false;
            this.btnCopyTitle3.Visible = false;
            this.btnCopyTitle4.Visible = false;

            this.btnCopyRevisionCode.Visible = false;
            this.btnCopyRevisionAlternativeCode.Visible = false;
            this.btnCopyRevisionDescription.Visible = false;
            this.btnCopyRevisionDate.Visible = false;
            this.btnCopyRevisionDateReceived.Visible = false;
            this.btnCopyRevisionTransmittalNumber.Visible = false;
            this.btnCopyRevisionStatus.Visible = false;
            this.btnCopyRevisionComment.Visible = false;
            this.btnCopyRevisionTags.Visible = false;
            this.btnCopyRevisionNotes.Visible = false;
            SetRevisionCodeSchemeCopyButtonsVisible(false);

            // With the copy buttons hidden, the error icons for these fields are placed at zero
            // padding.
            this.ewiObject.SetIconPadding(txtNumber, 0);
            this.ewiObject.SetIconPadding(cboTitle1, 0);
            this.ewiObject.SetIconPadding(cboTitle2, 0);
            this.ewiObject.SetIconPadding(cboTitle3, 0);
            this.ewiObject.SetIconPadding(cboTitle4, 0);

            this.ewiRevisions.SetIconPadding(txtRevisionCode, 0);
            this.ewiRevisions.SetIconPadding(txtRevisionAlternativeCode, 0);
            this.ewiRevisions.SetIconPadding(txtRevisionDescription, 0);
            this.ewiRevisions.SetIconPadding(ctlRevisionDate, 0);
            this.ewiRevisions.SetIconPadding(txtRevisionTransmittalNumber, 0);
            this.ewiRevisions.SetIconPadding(cboRevisionStatus, 0);
            this.ewiRevisions.SetIconPadding(txtRevisionComment, 0);
            this.ewiRevisions.SetIconPadding(txtRevisionNotes, 0);
            this.btnMoveRevisionFile.Visible = true;
            // The file name's error icon is offset past both the browse and move buttons; for
            // example, with two 24-pixel buttons it sits 48 pixels beyond the text box.
            this.ewiRevisions.SetIconPadding(txtRevisionFileName, this.btnBrowseFileName.Width + this.btnMoveRevisionFile.Width);
        }

        /// <summary>
        /// Exposes bindObject to callers of the ICtlDocumentEdit interface, such as the static
        /// setup overload.
        /// </summary>
        BindingSource ICtlDocumentEdit.BindDocument => this.bindObject;

        /// <param name="clearCtlDocumentProperties">
        /// If False, nothing will be done if the controls have already been created for the selected document class.
        /// </param>
        private async Task SetUpControlsAsync(bool clearCtlDocumentProperties)
        {
            // Skips the rebuild only when no clear was requested and property controls already
            // exist; passing true always rebuilds for the current document.
            if (!clearCtlDocumentProperties && m_ctlDocumentProperties.Count > 0) return;

            // The below will fire count-changed events.
            await SetUpControlsAsync(
                this
                , m_ctlDocumentProperties
                , clearCtlDocumentProperties
                , Document
                , tabDocument
                , pnlDocument
                , tabOperators, pnlOperators, pnlHeader.TabIndex
                , pnlHeader, pnlCategory, ctlCategory, btnCopyCategory
                , pnlNumber, lblNumber, btnCopyNumber
                , pnlTitles, pnlTitle1, lblTitle1, cboTitle1, btnCopyTitle1, pnlTitle2, lblTitle2, cboTitle2, btnCopyTitle2, pnlTitle3, lblTitle3, cboTitle3, btnCopyTitle3, pnlTitle4, lblTitle4, cboTitle4, btnCopyTitle4
                , ctlTagsEdit
                , ewiObject
                , toolTip
                , rapidSpellAsYouType
                , m_documents != null
                , CopyPropertyTypeToSelectedItemsNow
            );
        }

        /// <summary>
        /// Static, and takes every control as a parameter, so callers pass their own panels and
        /// editors. It returns early without a document or cached class, otherwise hides and
        /// suspends the panels, lays out the property controls, restores drawing, sets up
        /// operators, refreshes the tab control and starts loading tags.
        /// </summary>
        internal static async Task SetUpControlsAsync(
                ICtlDocumentEdit ctlDocumentEdit
                , CtlDocumentProperties ctlDocumentProperties
                , bool clearCtlDocumentProperties
                , Document document
                , TabPage tabDocument
                , Panel pnlDocument
                , TabPage tabOperators
                , Panel pnlOperators
                , int tabIndexStart
                , Panel pnlHeader, Panel pnlCategory, CtlVirtualFolderEdit ctlCategory, Button btnCopyCategory
                , Panel pnlNumber, Label lblNumber, Button btnCopyNumber
                , Panel pnlTitles
                , Panel pnlTitle1, Label lblTitle1, ComboBox cboTitle1, Button btnCopyTitle1
                , Panel pnlTitle2, Label lblTitle2, ComboBox cboTitle2, Button btnCopyTitle2
                , Panel pnlTitle3, Label lblTitle3, ComboBox cboTitle3, Button btnCopyTitle3
                , Panel pnlTitle4, Label lblTitle4, ComboBox cboTitle4, Button btnCopyTitle4
                , CtlTagsEdit ctlTagsEdit
                , ErrorProvider errorProvider
                , ToolTip toolTip
                , RapidSpellAsYouType rapidSpellAsYouType
                , bool isMultipleDocuments
                , EventHandler copyPropertyTypeToSelectedItemsNow
                )
        {
            // With no document, or no class found in the cache, the method returns before any
            // panel is hidden or cleared.
            if (document == null) return;

            DocumentClass documentClass = await TryGetCachedDocumentClassAsync(document.DocumentClassId);
            if (documentClass == null) return;

            // Panels are hidden and their drawing suspended while controls are added or removed,
            // so intermediate layouts are not painted.
            pnlDocument.Visible = false;
            pnlOperators.Visible = false;
            pnlDocument.SuspendDrawing();
            pnlOperators.SuspendDrawing();
            tabDocument.SuspendDrawing();

            // Previously created property controls are removed from pnlDocument one by one through
            // the dictionary, while pnlOperators is emptied entirely. The dictionary is cleared
            // last because it holds the references the loop needs.
            if (clearCtlDocumentProperties)
            {
                foreach (var pair in ctlDocumentProperties)
                {
                    CtlDocumentPropertyBase ctl = pair.Value;
                    pnlDocument.Controls.Remove(ctl);
                }

                pnlOperators.Controls.Clear();

                ctlDocumentProperties.Clear();
            }

            try
            {
                // Properties are processed in sorted order, and each placed item takes the next
                // tab index; for example, with tabIndexStart 5, a Category then a Number property
                // get tab indexes 6 and 7.
                List<DocumentClassProperty> properties = documentClass.DocumentProperties.GetSortedItems();

                // Subtle: Controls should initially be .Visible=False (as designed in designer),
                // in order to speed up. Each control may use SuspendDrawing(), resulting in rendering and resuming, which slows things down when each control is set to visible.
                int tabIndex = tabIndexStart;
                // The titles area starts hidden with zero height, so a class without title
                // properties leaves it collapsed.
                pnlTitles.Height = 0;
                pnlTitles.Visible = false;
                pnlTitle1.Visible = false;
                pnlTitle2.Visible = false;
                pnlTitle3.Visible = false;
                pnlTitle4.Visible = false;

                foreach (DocumentClassProperty property in properties)
                {
                    switch (property.Type)
                    {
                        case DocumentPropertyTypeEnum.Category:
                            pnlCategory.TabIndex = ++tabIndex;
                            // BringToFront is called in the same sorted order for each placed
                            // panel, so their z-order follows the property order.
                            pnlCategory.BringToFront();
                            // btnCopyCategory may be passed as null and is checked here; the
                            // number copy button is used without a check.
                            if (btnCopyCategory != null) SetCopyButtonToolTip(toolTip, btnCopyCategory, property.DisplayName);
                            // Category loading is started but not awaited, so layout continues
                            // while categories load.
                            var ignored = TryLoadCategoriesAsync(ctlCategory, document.DocumentCollectionTypeId, document.DocumentCollectionId);
                            break;
                        case DocumentPropertyTypeEnum.Number:
                            // The label combines the property's display name with the lowercased
                            // "required" string; for example, "Number" becomes "Number
                            // (required):" when that string reads "Required".
                            lblNumber.Text = property.DisplayName + " (" + StringsBiz.Required.ToLower() + "):";
                            pnlNumber.TabIndex = ++tabIndex;
                            pnlNumber.BringToFront();
                            SetCopyButtonToolTip(toolTip, btnCopyNumber, property.DisplayName);
                            break;
                        case DocumentPropertyTypeEnum.Title1:
                        case DocumentPropertyTypeEnum.Title2:
                        case DocumentPropertyTypeEnum.Title3:
                        case DocumentPropertyTypeEnum.Title4:
                            // The titles panel is placed and given a tab index only at the first
                            // title property; later title properties share that slot.
                            if (!pnlTitles.Visible)
                            {
                                pnlTitles.TabIndex = ++tabIndex;
                                pnlTitles.Visible = true;
                                pnlTitles.BringToFront();
                            }

                            SetUpTitle(ctlDocumentEdit.DocumentCollectionId
                                , pnlTitles
                                , pnlTitle1, lblTitle1, cboTitle1, btnCopyTitle1
                                , pnlTitle2, lblTitle2, cboTitle2, btnCopyTitle2
                                , pnlTitle3, lblTitle3, cboTitle3, btnCopyTitle3
                                , pnlTitle4, lblTitle4, cboTitle4, btnCopyTitle4
                                , property
                                , toolTip);

                            break;
                        // Every other property type gets a generated control with the next tab
                        // index, registered through ctlDocumentProperties. A failure while
                        // attaching the spell checker is ignored so one control cannot stop the
                        // layout.
                        default:
                            CtlDocumentPropertyBase ctl = CreateControl(ctlDocumentEdit, ctlDocumentProperties, pnlDocument.Controls, property, ++tabIndex, isMultipleDocuments, copyPropertyTypeToSelectedItemsNow, errorProvider);
                            try
                            {
                                ctl.SetRapidSpellAsYouType(rapidSpellAsYouType);
                            }
                            catch
                            {
                            }
                            break;
                    }
                }
            }
            finally
            {
                // Runs even if control creation throws, so the document panel and tab are always
                // made visible and redrawn.
                pnlDocument.Visible = true;
                pnlDocument.ResumeDrawing();
                tabDocument.ResumeDrawing();
            }

            //
            // OPERATORS
            // 
            await SetUpControlsForOperatorsAsync(
                ctlDocumentEdit
                , ctlDocumentProperties
                , document
                , tabOperators
                , pnlOperators
                , errorProvider
                , toolTip
                , rapidSpellAsYouType
                , isMultipleDocuments
                , copyPropertyTypeToSelectedItemsNow
                , DocumentOperatorEnum.All
            );


            //
            // Force the tab to repaint, because without it, the header isn't shown properly, 
            // i.e. no highlighting of the X before it has been maximized and unmaximized.
            //
            TabControl tabs = tabDocument.Parent as TabControl;
            // The refresh happens only when the document tab page sits directly inside a
            // TabControl.
            if (tabs != null) tabs.ForceRefresh();

            //
            // TAGS
            // 
            string[] tags = documentClass.SplitTags(false);
            // Tag loading is started after layout but not awaited, so this method can return
            // before the tags are loaded.
            var taskLoadTags = TryLoadTagsAsync(ctlDocumentEdit.DocumentCollectionId, ctlTagsEdit, tags);
        }

    }
}

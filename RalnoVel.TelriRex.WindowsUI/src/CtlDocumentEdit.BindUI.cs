/*
 * Builds and binds the document edit control's UI for either one document or a filtered list of
 * documents. For a list, documents pass through a chain: a filter that hides removed documents,
 * the grid's auto-filter columns, then a sorted search-box filter that feeds bindObject. The
 * related files, revisions, in-transmittals and out-issue history sources hang off bindObject or
 * bindRevisions. BindUIAsync detaches every filter, sort and current-item handler at its start and
 * reattaches them at its end, so repeated binds do not stack handlers. Callers set m_document or
 * m_documents before binding, and the collection type is loaded before grid columns are chosen.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using RalnoVel.TelriRex.Reports;
using Csla;
using Csla.Core;
using Keyoti.RapidSpell;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlDocumentEdit : Dravidor.Windows.Base.UserControlBaseOnObjectXyz, IHasPreviewHandler, IOpenShortcut, ICtlDocumentEdit
    {
        /// <summary>
        /// Returns without changes when the document is null or its class is not cached. Otherwise
        /// it creates one editor per operator property of the class, in sorted order, keeping only
        /// operators whose flag is in documentOperators. The default All keeps every operator.
        /// </summary>
        internal static async Task SetUpControlsForOperatorsAsync(ICtlDocumentEdit ctlDocumentEdit, CtlDocumentProperties ctlDocumentProperties, 
            Document document, TabPage tabOperators, Panel pnlOperators, ErrorProvider errorProvider, ToolTip toolTip, 
            RapidSpellAsYouType rapidSpellAsYouType, bool isMultipleDocuments, EventHandler copyPropertyTypeToSelectedItemsNow,
            DocumentOperatorEnum documentOperators = DocumentOperatorEnum.All)
        {
            if (document == null) return;

            DocumentClass documentClass = await CtUIHelper.TryGetCachedDocumentClassAsync(document.DocumentClassId);

            if (documentClass == null) return;

            // The panel is hidden and both containers stop drawing while many Top-docked controls
            // are added; the finally block restores them even if creation throws.
            pnlOperators.Visible = false;

            pnlOperators.SuspendDrawing();
            tabOperators.SuspendDrawing();

            try
            {
                int tabIndex = 0;
                var properties = documentClass.OperatorProperties.GetSortedItems();
                bool isFirstOperator = true;

                foreach (DocumentClassProperty property in properties)
                {
                    DocumentOperatorEnum documentOperator = property.Type.ToDocumentOperator();
                    if (!documentOperators.HasFlag(documentOperator)) continue;

                    // ++tabIndex is evaluated before the call, so a property whose data type has
                    // no editor still uses up a tab index.
                    CtlDocumentPropertyBase ctl = CreateControl(ctlDocumentEdit, ctlDocumentProperties, 
                        pnlOperators.Controls, property, ++tabIndex, 
                        isMultipleDocuments, copyPropertyTypeToSelectedItemsNow, errorProvider);

                    if (ctl == null) continue;

                    // Person-role properties get a heading label showing the display name above
                    // their editor, and the editor's own label becomes the generic name label.
                    // Other types keep the layout CreateControl gave them.
                    switch (property.Type)
                    {
                        case DocumentPropertyTypeEnum.CreatedBy:
                        case DocumentPropertyTypeEnum.DrawnBy:
                        case DocumentPropertyTypeEnum.CheckedBy:
                        case DocumentPropertyTypeEnum.ApprovedBy:
                        case DocumentPropertyTypeEnum.DesignedBy:
                        case DocumentPropertyTypeEnum.VerifiedBy:
                        case DocumentPropertyTypeEnum.DirectedBy:
                        case DocumentPropertyTypeEnum.AuthorisedBy:

                            CtlDocumentPropertyLabel ctlSpacer = new CtlDocumentPropertyLabel();
                            ctlSpacer.Dock = DockStyle.Top;
                            ctlSpacer.lblLabel.Text = property.DisplayName;
                            ctl.lblProperty.Text = StringsBiz.Name + ":";

                            // The first heading sits flush; every later one gets 18 extra pixels
                            // of height, filled by top padding, to separate it from the previous
                            // group.
                            if (isFirstOperator) isFirstOperator = false;
                            else
                            {
                                ctlSpacer.Height += 18;
                                ctlSpacer.Padding = new Padding(0, 18, 0, 0);
                            }

                            pnlOperators.Controls.Add(ctlSpacer);
                            // Top-docked controls are laid out from the back of the z-order, so
                            // bringing the heading and then the editor to the front stacks the
                            // heading directly above its editor, below earlier controls.
                            ctlSpacer.BringToFront();
                            ctl.BringToFront();
                            break;
                    }
                }
            }
            finally
            {
                pnlOperators.Visible = true;
                pnlOperators.ResumeDrawing();
                tabOperators.ResumeDrawing();
            }
        }

        /// <summary>
        /// Returns null and adds nothing when the data type has no editor. Otherwise the editor is
        /// bound, drop-downs load their list values, and the copy button is set up. The editor is
        /// then docked into the collection and registered under its property type in
        /// ctlDocumentProperties.
        /// </summary>
        private static CtlDocumentPropertyBase CreateControl(ICtlDocumentEdit ctlDocumentEdit, CtlDocumentProperties ctlDocumentProperties, 
            Control.ControlCollection controls, DocumentClassProperty property, int tabIndex,
            bool isMultipleDocuments, EventHandler copyPropertyTypeToSelectedItemsNow, ErrorProvider errorProvider)
        {
            CtlDocumentPropertyBase ctl = NewCtlDataType(property.DataType);
            if (ctl == null) return null;

            ctl.BindUI(ctlDocumentEdit, property);

            {   // isDropDown

                CtlDocumentPropertyDropDown ctlDropDown = ctl as CtlDocumentPropertyDropDown;

                if (ctlDropDown != null) ctlDropDown.TryLoadListValues(ctlDocumentEdit.DocumentCollectionId, property);
            }

            {   // isMultiple

                BtnLightweight btnCopy = ctl.btnCopy;

                // The Tag carries the property type, so one shared handler can tell which property
                // to copy to the selected documents. The handler is attached to a freshly created
                // button, so each button gets it once.
                if (isMultipleDocuments)
                {
                    btnCopy.Click += copyPropertyTypeToSelectedItemsNow;

                    btnCopy.Tag = property.Type;
                    btnCopy.Visible = true;
                    ctl.SetCopyButtonIconPadding(errorProvider);
                }
                else btnCopy.Visible = false;
            }

            controls.Add(ctl);
            ctl.Dock = DockStyle.Top;
            ctl.TabIndex = tabIndex;
            ctl.BringToFront();

            ctlDocumentProperties.Add(property.Type, ctl);

            return ctl;
        }

        /// <summary>
        /// Maps seven data types to editors; any other data type returns null, and the property
        /// gets no control.
        /// </summary>
        private static CtlDocumentPropertyBase NewCtlDataType(DataTypeEnum dataType)
        {
            switch (dataType)
            {
                case DataTypeEnum.Date: return new CtlDocumentPropertyDate();
                case DataTypeEnum.Categorical: return new CtlDocumentPropertyDropDown();
                case DataTypeEnum.MultilineText: return new CtlDocumentPropertyMultilineText();
                case DataTypeEnum.Url: return new CtlDocumentPropertyUrl();
                case DataTypeEnum.Bool: return new CtlDocumentPropertyBool();
                case DataTypeEnum.Integer: return new CtlDocumentPropertyInteger();
                case DataTypeEnum.Decimal: return new CtlDocumentPropertyDecimal();
            }

            return null;
        }

        /// <summary>
        /// Only Title1 to Title4 are handled; any other type returns before anything changes. The
        /// title row's height is added to pnlTitles on each call rather than set.
        /// </summary>
        private static void SetUpTitle(Guid documentCollectionId, 
            Panel pnlTitles, 
            Panel pnlTitle1, Label lblTitle1, ComboBox cboTitle1, Button btnCopyTitle1,
            Panel pnlTitle2, Label lblTitle2, ComboBox cboTitle2, Button btnCopyTitle2,
            Panel pnlTitle3, Label lblTitle3, ComboBox cboTitle3, Button btnCopyTitle3,
            Panel pnlTitle4, Label lblTitle4, ComboBox cboTitle4, Button btnCopyTitle4,
            DocumentClassProperty property, ToolTip toolTip)
        {
            Panel pnlTitle = null;
            Label lblTitle = null;
            ComboBox cboTitle = null;

            switch (property.Type)
            {
                case DocumentPropertyTypeEnum.Title1:

                    pnlTitle = pnlTitle1;
                    lblTitle = lblTitle1;
                    cboTitle = cboTitle1;

                    SetCopyButtonToolTip(toolTip, btnCopyTitle1, property.DisplayName);

                    break;

                case DocumentPropertyTypeEnum.Title2:

                    pnlTitle = pnlTitle2;
                    lblTitle = lblTitle2;
                    cboTitle = cboTitle2;

                    SetCopyButtonToolTip(toolTip, btnCopyTitle2, property.DisplayName);

                    break;

                case DocumentPropertyTypeEnum.Title3:

                    pnlTitle = pnlTitle3;
                    lblTitle = lblTitle3;
                    cboTitle = cboTitle3;

                    SetCopyButtonToolTip(toolTip, btnCopyTitle3, property.DisplayName);

                    break;

                case DocumentPropertyTypeEnum.Title4:

                    pnlTitle = pnlTitle4;
                    lblTitle = lblTitle4;
                    cboTitle = cboTitle4;

                    SetCopyButtonToolTip(toolTip, btnCopyTitle4, property.DisplayName);

                    break;

                default:

                    return;
            }

            pnlTitles.Height += pnlTitle.Height;
            pnlTitle.Visible = true;
            lblTitle.Text = property.DisplayName + ":";

            // The title list loads without being awaited, so this method returns before the combo
            // is filled.
            _ = TryLoadTitlesAsync(documentCollectionId, property, cboTitle);
        }

        private static void SetCopyButtonToolTip(ToolTip toolTip, Button btnCopy, string propertyDisplayName)
        {
            // A null button is skipped. The tooltip text is a format string with the property's
            // display name inserted.
            if (btnCopy == null) return;
            string toolText = string.Format(StringsCtw.Copy0ToSelectedDocuments, propertyDisplayName);
            toolTip.SetToolTip(btnCopy, toolText);
        }

        /// <summary>
        /// Only visible title combos are refreshed, since hidden ones belong to titles the class
        /// does not use. After that, every drop-down editor in m_ctlDocumentProperties is
        /// refreshed.
        /// </summary>
        private void UpdateDropDownDataSources()
        {
            if (cboTitle1.Visible) UpdateDropDownDataSource(DocumentPropertyTypeEnum.Title1, cboTitle1);
            if (cboTitle2.Visible) UpdateDropDownDataSource(DocumentPropertyTypeEnum.Title2, cboTitle2);
            if (cboTitle3.Visible) UpdateDropDownDataSource(DocumentPropertyTypeEnum.Title3, cboTitle3);
            if (cboTitle4.Visible) UpdateDropDownDataSource(DocumentPropertyTypeEnum.Title4, cboTitle4);

            if (m_ctlDocumentProperties == null) return;

            foreach (KeyValuePair<DocumentPropertyTypeEnum, CtlDocumentPropertyBase> item in m_ctlDocumentProperties)
            {
                if (!(item.Value is CtlDocumentPropertyDropDown ctlValue)) continue;

                UpdateDropDownDataSource(item.Key, ctlValue.cboValue);
            }
        }

        /// <summary>
        /// In list mode the values come from m_documents.GetDistinctStringValues. With a single
        /// document, the only value is the document's own value, when it is not null or empty. When
        /// no values result, the combo is left untouched.
        /// </summary>
        private void UpdateDropDownDataSource(DocumentPropertyTypeEnum propertyType, ComboBox cboValue)
        {
            string[] items = null;

            if (m_documents != null) items = m_documents.GetDistinctStringValues(propertyType);
            else
            {
                string value = m_document.GetStringValue(propertyType);
                if (!string.IsNullOrEmpty(value)) items = new[] { value };
            }

            if (items == null) return;
            if (items.Length == 0) return;

            SortValueItems sortValues = new SortValueItems();

            // The values go through SortValueItems before being added to the combo's data source.
            sortValues.AddRange(items);

            cboValue.AddToDataSource(sortValues);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Documents Documents => m_documents;

        /// <summary>
        /// Exposes the revision code scheme control's binding source under a local name.
        /// </summary>
        private BindingSource bindRevisionCodeScheme => ctlRevisionCodeScheme.bindObject;

        /// <summary>
        /// Puts the control in list mode. The collection type is loaded only if not yet cached, and
        /// the split's first panel is shown after binding.
        /// </summary>
        internal async Task BindUIDocumentsAsync(Documents documents, bool selectAll = false)
        {
            m_documents = documents;
            await BindUIAsync(true, selectAll);
            split.Panel1Collapsed = false;
        }

        /// <summary>
        /// On the first document, the single-document controls are set up and a full bind runs.
        /// Later documents only replace m_document and rebind. Either way OnCurrentChanged is
        /// raised afterwards.
        /// </summary>
        internal async Task BindUIDocumentAsync(Document document)
        {
            if (document == null) return;

            if (m_document == null)
            {
                m_document = document;
                SetUpControlsForSingleDocument();
                await BindUIAsync(true);
            }
            else
            {
                m_document = document;
                await RebindUIAsync(false, true);
            }

            OnCurrentChanged();
        }

        /// <summary>
        /// Loads the collection type once, while the field is null. The id comes from the list's
        /// collection when a list is bound, otherwise from the document. It stays Guid.Empty when
        /// neither is available and is still passed to the cache lookup.
        /// </summary>
        private async Task TryLoadDocumentCollectionTypeAsync()
        {
            if (m_documentCollectionType == null)
            {
                Guid documentCollectionTypeId = Guid.Empty;

                if (m_documents != null)
                {
                    if (m_documents.DocumentCollection != null)
                        documentCollectionTypeId = m_documents.DocumentCollection.DocumentCollectionTypeId;
                }
                else if (m_document != null)
                    documentCollectionTypeId = m_document.DocumentCollectionTypeId;

                m_documentCollectionType = await CtUIHelper.TryGetCachedDocumentCollectionTypeAsync(documentCollectionTypeId);
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Document Document => m_document ?? bindObject.Current as Document;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool HasDocument => Document != null;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DocumentRevisionCodeScheme RevisionCodeScheme => Document?.RevisionCodeScheme;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DocumentRevision DocumentRevision => bindRevisions.Current as DocumentRevision;

        /// <summary>
        /// Optionally loads the collection type before binding, and selects every grid row
        /// afterwards when selectAll is set.
        /// </summary>
        private async Task BindUIAsync(bool loadDocumentCollectionTypeAsync, bool selectAll = false)
        {
            if (loadDocumentCollectionTypeAsync) await TryLoadDocumentCollectionTypeAsync();

            await BindUIAsync();
           
            if (selectAll) grid.SelectAll();
        }

        private async Task BindUIAsync()
        {
            // Old handlers are detached before the filter lists are replaced, so the lists being
            // discarded stop calling back into this control.
            bindObject.CurrentChanged -= OnCurrentChanged;

            if (m_filterIsRemoved != null) m_filterIsRemoved.FilterChanging -= OnFilterOrSortChanging;
            if (m_filterSearchBox != null)
            {
                m_filterSearchBox.FilterChanging -= OnFilterOrSortChanging;
                m_filterSearchBox.SortChanging -= OnFilterOrSortChanging;
            }

            FilterableBindingList.UnsubscribeFilterOrSortChanging(m_filters, OnFilterOrSortChanging);

            // With nothing to show, the source gets the Document type, so bound controls know the
            // schema but see no item.
            if (m_documents == null && m_document == null) bindObject.DataSource = typeof(Document);
            else
            {
                if (m_documents != null)
                {
                    m_documents.BeginEdit();

                    // Chain step one hides documents whose IsRemoved is true; the grid's
                    // auto-filters, then the search filter, wrap it.
                    m_filterIsRemoved = new FilterableBindingList<Document>(m_documents);
                    m_filterIsRemoved.ApplyFilter(Document.IsRemovedProperty.Name, false);

                    DocumentPropertyTypeEnum[] usedDocumentPropertyTypeEnums = await CtUIHelper.TryGetUsedDocumentPropertyTypesOrDefaultAsync();
                    // The used and allowable property types decide which document columns the grid
                    // shows.
                    DocumentPropertyTypeEnum[] allowableDocumentPropertyTypeEnums = await CtUIHelper.TryGetAllowableDocumentPropertyTypesAsync(m_documentCollectionType);

                    SetUpGridDocumentColumns(usedDocumentPropertyTypeEnums, allowableDocumentPropertyTypeEnums);

                    this.SetGrid(grid);

                    Csla.Core.IPropertyInfo[] properties = GetAutoFilterProperties();

                    // The per-column filters come back in m_filters, which are subscribed to below
                    // and unsubscribed on the next bind.
                    IList<Document> filterGrid = grid.BindAutoFilterColumns(m_filterIsRemoved, out m_filters, properties);

                    searchBox.AddSearchOptions(grid);

                    m_filterSearchBox = FilterFactory.GetSortedFilter(filterGrid);

                    // The previous search filter's sort carries over to the new one. Its filter is
                    // reapplied only when the trimmed search text is not empty. On the first bind
                    // the list is sorted by category, ascending.
                    if (m_oldFilterSearchBox != null)
                    {
                        if (m_oldFilterSearchBox.IsSorted) m_filterSearchBox.ApplySort(m_oldFilterSearchBox.SortProperty, m_oldFilterSearchBox.SortDirection);

                        if(m_oldFilterSearchBox.IsFiltered)
                        {
                            string val = searchBox.Text.Trim();

                            if(val != string.Empty) m_filterSearchBox.ApplyFilter(m_oldFilterSearchBox.FilterProperties, val);
                        }
                    }
                    else m_filterSearchBox.ApplySort(Document.CategorySortProperty.Name, ListSortDirection.Ascending);

                    // bindObject is bound to the end of the chain before SetDataSourcesAndMembers,
                    // because the child sources chain off it.
                    bindObject.DataSource = m_filterSearchBox;

                    searchBox.Filter = m_filterSearchBox;

                    SetDataSourcesAndMembers();

                    m_filterSearchBox.SortChanging += OnFilterOrSortChanging;
                    m_filterSearchBox.FilterChanging += OnFilterOrSortChanging;
                    m_filterIsRemoved.FilterChanging += OnFilterOrSortChanging;

                    FilterableBindingList.SubscribeFilterOrSortChanging(m_filters, OnFilterOrSortChanging);
                }
                else
                {
                    // A failure to begin editing the single document is dumped, and binding goes
                    // on.
                    try
                    {
                        m_document.BeginEdit();
                    }
                    catch (Exception ex)
                    {
                        ex.Dump();
                    }

                    bindObject.DataSource = m_document;
                    SetDataSourcesAndMembers();
                }
            }

            // OnCurrentChanged is called once directly before the handler is reattached, so the
            // controls reflect the current item without a duplicate call.
            await this.SetUpControlsAsync(false);

            OnCurrentChanged();

            bindObject.CurrentChanged += OnCurrentChanged;

            // Revision strings load without being awaited; failures are reported inside that
            // method.
            Task taskLoadRevisionStrings = TryLoadRevisionStringsAsync();
        }

        /// <summary>
        /// Swallows every exception from binding, so callers get no error and the UI may stay
        /// partly bound.
        /// </summary>
        private async Task TryBindUIAsync()
        {
            try
            {
                await BindUIAsync();
            }
            catch { }
        }

        private void SetDataSourcesAndMembers()
        {
            // The revisions source is set first because the in-transmittals source chains off
            // bindRevisions.
            SetBindRevisionsDataSource();

            // Mono's BindingSource resets its list at a new DataSource and again at its DataMember,
            // even while RaiseListChangedEvents is off (Windows' raises no ListChanged then), so a
            // chained source waits (BeginInit) for both: in between it listed the documents, and the
            // related file's code combo wrote into a document (NullReferenceException), which left
            // the rebind after a refused save unfinished.
            ((ISupportInitialize)bindRelatedFiles).BeginInit();
            bindRelatedFiles.DataSource = bindObject;
            bindRelatedFiles.DataMember = Document.RelatedFilesProperty.Name;
            ((ISupportInitialize)bindRelatedFiles).EndInit();

            SetBindInTransmittalDataSourceAndMember();
            SetBindOutIssueHistoryDataSourceAndMember();
        }

        private void SetBindInTransmittalDataSourceAndMember()
        {
            // When hidden, the source is given the list type with no member, so the grid keeps its
            // columns but shows no rows. It waits for both, as the related files do.
            ((ISupportInitialize)bindInTransmittals).BeginInit();
            if (m_showInTransmittals)
            {
                bindInTransmittals.DataSource = bindRevisions;
                bindInTransmittals.DataMember = DocumentRevision.InTransmittalListProperty.Name;
            }
            else
            {
                bindInTransmittals.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentRevisionInTransmittalInfo);
                bindInTransmittals.DataMember = null;
            }
            ((ISupportInitialize)bindInTransmittals).EndInit();
        }

        /// <summary>
        /// Follows the same shown/hidden pattern as in-transmittals, but chains off bindObject
        /// instead of bindRevisions.
        /// </summary>
        private void SetBindOutIssueHistoryDataSourceAndMember()
        {
            ((ISupportInitialize)bindOutIssueHistory).BeginInit();
            if (m_showOutIssueHistory)
            {
                bindOutIssueHistory.DataSource = bindObject;
                bindOutIssueHistory.DataMember = Document.OutIssueHistoryProperty.Name;
            }
            else
            {
                bindOutIssueHistory.DataSource = typeof(RalnoVel.TelriRex.Business.OutIssueHistoryItem);
                bindOutIssueHistory.DataMember = null;
            }
            ((ISupportInitialize)bindOutIssueHistory).EndInit();
        }

        /// <summary>
        /// Pending edits are committed from child to parent (related files, then revisions, then
        /// the document), so they reach the current document before filtering or sorting changes
        /// the list around it.
        /// </summary>
        private void OnFilterOrSortChanging(object sender, EventArgs e)
        {
            bindRelatedFiles.EndEdit();
            bindRevisions.EndEdit();
            bindObject.EndEdit();
        }

        /// <summary>
        /// Only in list mode. The format receives the visible count and the total; for example,
        /// with 40 of 55 documents passing the filters, those two numbers fill the label.
        /// </summary>
        private void SetLblCountText()
        {
            if (m_documents == null) return;

            lblCount.Text = string.Format(m_lblCountText, bindObject.Count, m_documents.Count);
            lblCount.Visible = true;
            lblViewIcon.Visible = true;
            lblViewIcon.BringToFront();
        }

        /// <summary>
        /// Ends the current edit, then reapplies the removed filter, so documents newly marked
        /// removed leave the list.
        /// </summary>
        public void ApplyFilter()
        {
            bindObject.EndEdit();
            m_filterIsRemoved.ApplyFilter(Document.IsRemovedProperty.Name, false);
        }

        /// <summary>
        /// Merges the type's taxonomy paths with categories already used in the collection. If a
        /// fetch fails, the error is shown and whatever was added before the failure is still
        /// sorted and set, which may be nothing.
        /// </summary>
        private static async Task TryLoadCategoriesAsync(CtlVirtualFolderEdit ctlCategory, Guid documentCollectionTypeId, Guid documentCollectionId)
        {
            SortValueItems sorted = new SortValueItems(true);

            try
            {
                string[] taxonomyPaths = await DocumentCollectionType.GetTaxonomyPathsAsync(documentCollectionTypeId);
                string[] usedValues = await DocumentUsedStringValues.GetUsedStringValuesAsync(documentCollectionId, DocumentPropertyTypeEnum.Category);

                sorted.AddRange(taxonomyPaths);
                sorted.AddRange(usedValues);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            string[] categories = sorted.GetSortedValues();
            ctlCategory.SetVirtualFolders(categories);
        }

        private static async Task TryLoadTagsAsync(Guid documentCollectionId, CtlTagsEdit ctlTagsEdit, string[] tags)
        {
            SortValueItems sorted = new SortValueItems(true);
            // The given tags are added before the fetch, so they stay in the list even if loading
            // the used tags fails.
            sorted.AddRange(tags);

            try
            {
                string[] usedValues = await DocumentUsedTags.GetTagsAsync(documentCollectionId);
                sorted.AddRange(usedValues);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            string[] sortedTags = sorted.GetSortedValues();
            ctlTagsEdit.cboTags.SuspendBindingsAndSetDataSource(sortedTags);
        }

        private async Task TryLoadRevisionStringsAsync()
        {
            try
            {
                // With no current document, the class id passed is Guid.Empty.
                DocumentRevisionCommonStringValues arrays = await DocumentRevisionCommonStringValues.GetArraysAsync(Document?.DocumentClassId ?? Guid.Empty);

                cboRevisionStatus.SuspendBindingsAndSetDataSource(arrays.RevisionStatuses);
                cboRelatedFileCode.SuspendBindingsAndSetDataSource(arrays.RelatedFileCodes);

            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// The list's collection id takes precedence over the single document's; Guid.Empty is
        /// returned when nothing is bound.
        /// </summary>
        public Guid DocumentCollectionId
        {
            get
            {
                if (m_documents != null)
                    return m_documents.DocumentCollectionId;
                else if (m_document != null)
                    return m_document.DocumentCollectionId;
                else
                    return Guid.Empty;
            }
        }
    }
}

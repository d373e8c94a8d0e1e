/*
 * Builds a document search dialog: the upper half collects property criteria, and the lower half
 * picks which document collections to search. OnLoad restores the filter toggle states, creates a
 * fresh DocumentSearchOption as the business object and adds one search control per supported
 * property type, each bound to bindObject. OnShown then puts that option into edit mode, fetches
 * every document collection and feeds it through a chain of seven filter lists into the grid. The
 * Search button copies the chosen collection ids onto the option and passes it to the main window,
 * while RebindUIAsync applies or cancels the edit.
 */
using Csla;
using Csla.Core;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Windows;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// The class is not partial, so bindObject, BusinessObject, ewiProvider, pnlMain,
	/// pnlBottomBaseDialog, BeforeLoading, AfterLoading and SetGrid come from FormBaseEdit. This
	/// form overrides the icon, caption, rebind and current-item hooks of that base.
	/// </summary>
	public class FormDocumentSearchOptions : FormBaseEdit
	{
        /// <summary>
        /// These types are shown at the top without clicking "show all", in this order. Each one
        /// still needs a matching case in the SetUpControl methods to get a control.
        /// </summary>
        static readonly DocumentPropertyTypeEnum[] COMMON_PROPERTY_TYPES =
        {
            DocumentPropertyTypeEnum.Category,
            DocumentPropertyTypeEnum.Number,
            DocumentPropertyTypeEnum.AlternativeNumber,
            DocumentPropertyTypeEnum.Title1,
            DocumentPropertyTypeEnum.CreatedBy,
            DocumentPropertyTypeEnum.CreatedDate
        };

        #region Controls

        /// <summary>
        /// The designer does not create the six column fields. SetUpGridColumns assigns them during
        /// construction, and colFolder is later used to recognise clicks on the folder link.
        /// </summary>
        DataGridViewCheckBoxColumn colSelected;
        DataGridViewAutoFilterMultiValueSortItemColumn colOwnerType;
        DataGridViewAutoFilterStringColumn colOwner;
        DataGridViewAutoFilterSortValueItemColumn colName;
        DataGridViewAutoFilterLinkColumn colFolder;
        DataGridViewAutoFilterIntegerColumn colNumberOfDocuments;
        /// <summary>
        /// Lists every fetched collection that passes the filter chain. Its DataSource is bindList,
        /// and pnlGrid, which holds it, is enabled only while the selected-collections flag is on.
        /// </summary>
        GridSelectable grid;
        /// <summary>
        /// Handed to bindList.BindUI together with the grid, and focused when the
        /// selected-collections radio becomes checked. It sits in pnlButtons, so it is disabled
        /// along with the toggles while all collections are searched.
        /// </summary>
        SearchBox searchBox;
        /// <summary>
        /// The designer gives it only the DocumentCollectionInfo type as a schema. BindUIAsync
        /// binds it to the grid's auto-filter list once the collections have been fetched.
        /// </summary>
        BindingSource bindList;
        /// <summary>
        /// Each of the seven toggles drives one stage of the filter chain through its
        /// CheckedChanged handler. Each has its state restored from settings in OnLoad before any
        /// filter exists.
        /// </summary>
        ChkLightweight chkShowCompanyDocumentCollections;
        ChkLightweight chkShowContactDocumentCollections;
        ChkLightweight chkShowGeneralDocumentCollections;
        ChkLightweight chkShowProjectDocumentCollections;
        /// <summary>
        /// Like the current-project toggle, this one narrows the grid when it is checked. The
        /// owner-type and archived toggles narrow it when they are unchecked.
        /// </summary>
        ChkLightweight chkShowRecentOnly;
        /// <summary>
        /// Not bound in SetUpBindings and has no handler. Only ctlSelectedDocumentCollections
        /// writes the selected-collections flag to the option.
        /// </summary>
        CtlRadioButton ctlAllDocumentCollections;
        CtlRadioButton ctlSelectedDocumentCollections;
        LblHeadingMed lblDocumentCollections;
        LblHeadingMed lblSearchCriteria;
        LblLabel lblSpacer1;
        Panel pnlButtons;
        Panel pnlGrid;
        Panel pnlTop;
        ToolTip toolTip;
        /// <summary>
        /// Panel1 holds the criteria, with pnlTop above pnlControls. Panel2 holds the collection
        /// picker. AddControl suspends drawing on Panel1 while it adds each search control.
        /// </summary>
        SpltContainer splt;
        Panel pnlDocumentCollections;
        /// <summary>
        /// Scrolls its contents and receives every search control, docked to the top in the order
        /// added. It is enabled only while property search is on.
        /// </summary>
        Panel pnlControls;
        /// <summary>
        /// Holds the "show all" link. TrySetUpControlsAsync moves it between the visible and the
        /// hidden search controls, and ShowAllPropertyTypes hides it once it is clicked.
        /// </summary>
        Panel pnlShowAllPropertyTypes;
        LnkLabel lnkShowAllPropertyTypes;
        Panel pnlTopRight;
        /// <summary>
        /// Opens menuMore, whose single item fills every text criterion at once. It is bound to the
        /// search-properties flag together with pnlControls.
        /// </summary>
        BtnDropDown btnMenuMore;
        ContextMenuStrip menuMore;
        ToolStripMenuItem menuSearchAllTextPropertyTypes;
        /// <summary>
        /// Sits in pnlSearch inside the base dialog's bottom panel. OnCurrentItemChanged enables it
        /// only while the option is savable.
        /// </summary>
        BtnButton btnSearch;
        Panel pnlSearch;
        /// <summary>
        /// Checking it can also check the project toggle, through ApplyIsCurrentProjectFilter.
        /// </summary>
        ChkLightweight chkShowCurrentProjectOnly;
        public LblLabel lblSpacer2;
        public LblLabel lblSpacer3;
        ChkLightweight chkShowArchived;
        /// <summary>
        /// Bound to the include-all-documents flag. The ctlSearchProperties radio beside it has no
        /// binding of its own in this form.
        /// </summary>
        CtlRadioButton ctlIncludeAllDocuments;
        CtlRadioButton ctlSearchProperties;

        #endregion Controls

        /// <summary>
        /// Assigned in BindUIAsync from a fetch across all owner groups and replaced on each
        /// rebind. It stays null until the first fetch succeeds, and SelectedDocumentCollectionIds
        /// treats null as no restriction.
        /// </summary>
        public DocumentCollectionList DocumentCollectionList { get; private set; }

        #region Business Object

        /// <summary>
        /// First stage of the filter chain built in BindUIAsync; it wraps DocumentCollectionList
        /// directly, and each later field wraps the one declared before it. All seven stay null
        /// until then, and every Apply method checks its own field before filtering.
        /// </summary>
        FilterableBindingList<DocumentCollectionInfo> m_filterGeneral = null;
        FilterableBindingList<DocumentCollectionInfo> m_filterProject = null;
        FilterableBindingList<DocumentCollectionInfo> m_filterCompany = null;
        FilterableBindingList<DocumentCollectionInfo> m_filterContact = null;
        FilterableBindingList<DocumentCollectionInfo> m_filterArchived = null;
        FilterableBindingList<DocumentCollectionInfo> m_filterIsCurrentProject = null;
        /// <summary>
        /// Last stage of the chain. It is the list on which the grid's selection filter is created.
        /// </summary>
        FilterableBindingList<DocumentCollectionInfo> m_filterIsRecent = null;

        #endregion Business Object

        #region Form overrides

        /// <summary>
        /// Runs the designer setup, the bindings and the grid columns in that order, because each
        /// step uses controls the previous one created. None of these steps needs the business
        /// object, which OnLoad supplies later.
        /// </summary>
        public FormDocumentSearchOptions()
        {
            // Every control field is null until this runs, so it has to come first.
            InitializeComponent();
            HidePnlOKCancelApply();

            // The bindings only record which option property each control follows. Values arrive
            // when BindUIAsync sets bindObject's data source.
            SetUpBindings();
            SetUpGridColumns();
            // Hands the finished grid, with its columns in place, to the base form.
            SetGrid(grid);
        }

        /// <summary>
        /// The search-properties radio enables the criteria panel and its menu button. The
        /// selected-collections radio enables the collection filter buttons and the grid, so they
        /// are inactive while all collections are searched.
        /// </summary>
        void SetUpBindings()
        {
            // At this point bindObject's data source is still the type set by the designer. No
            // option values are read until BindUIAsync assigns the real object.
            ctlIncludeAllDocuments.Bind(bindObject, DocumentSearchOption.IncludeAllDocumentsProperty);

            btnMenuMore.Bind(bindObject, DocumentSearchOption.SearchPropertiesProperty);
            pnlControls.Bind(bindObject, DocumentSearchOption.SearchPropertiesProperty);

            ctlSelectedDocumentCollections.Bind(bindObject, DocumentSearchOption.SearchSelectedDocumentCollectionsOnlyProperty);
            // pnlButtons also contains the search box, so the search box is disabled with the
            // toggles while all collections are searched.
            pnlButtons.BindEnabled(bindObject, DocumentSearchOption.SearchSelectedDocumentCollectionsOnlyProperty);
            pnlGrid.BindEnabled(bindObject, DocumentSearchOption.SearchSelectedDocumentCollectionsOnlyProperty);
        }

        /// <summary>
        /// The theme colour is not applied in the designer. The saved checkbox states are loaded
        /// before the controls are set up, and BindUIAsync, which builds the filters, runs later in
        /// OnShown.
        /// </summary>
        protected override async void OnLoad(EventArgs e)
		{
			// The base load handling runs before the theme, settings and search controls are set
			// up.
			base.OnLoad(e);
			if (!DesignMode)
			{
				BackColor = UISettings.TryGetThemeColour();
				// The themed form colour also becomes the grid's disabled colour, which is used
				// while pnlGrid is disabled by the selected-collections flag.
				grid.DisabledColor = BackColor;
			}
			// In the designer, the four owner-type toggles start checked and the archived,
			// current-project and recent toggles start unchecked. These loads may replace those
			// states before any filter list exists.
			SettingsCheckBox.TryLoadIsChecked(chkShowGeneralDocumentCollections);
			SettingsCheckBox.TryLoadIsChecked(chkShowProjectDocumentCollections);
			SettingsCheckBox.TryLoadIsChecked(chkShowCompanyDocumentCollections);
			SettingsCheckBox.TryLoadIsChecked(chkShowContactDocumentCollections);
			SettingsCheckBox.TryLoadIsChecked(chkShowArchived);
			// Loaded after the project toggle. If it comes back checked, the project toggle is not
			// forced on here, because the handler returns early. That happens later, in
			// BindUIAsync.
			SettingsCheckBox.TryLoadIsChecked(chkShowCurrentProjectOnly);
			SettingsCheckBox.TryLoadIsChecked(chkShowRecentOnly);
			// The business object is set before the first await inside this call. It therefore
			// exists when OnShown binds it, even if controls are still being added after OnLoad
			// has returned to the message loop.
			await TrySetUpControlsAsync();
		}

		/// <summary>
		/// The collection list is loaded after the form is visible, so the dialog appears before
		/// the asynchronous fetch finishes.
		/// </summary>
		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Relies on the business object that TrySetUpControlsAsync assigned before its first
			// await. If no object exists, BindUIAsync returns early.
			await BindUIAsync();
		}

		/// <summary>
		/// This is left empty so the base class does not change the fixed caption set in the
		/// designer.
		/// </summary>
		protected override void SetFormTextWithBusinessObject()
		{
		}

		/// <summary>
		/// Passes the search image to the base icon setter.
		/// </summary>
		protected override void SetIcon()
		{
			base.SetIcon(Properties.Resources.Search16);
		}

		#endregion Form overrides

		#region Multi-Column Search Options

		/// <summary>
		/// Creates a fresh search option as the business object. It then builds one search control
		/// per usable property type: common types are visible, and the rest stay hidden behind the
		/// "show all" link.
		/// </summary>
		async Task TrySetUpControlsAsync()
		{
			// A new option is created every time the form loads, so this form carries no criteria
			// over from an earlier dialog.
			DocumentSearchOption info = DocumentSearchOption.NewDocumentSearchOption();
			// Assigned outside the try, so even if the fetch below fails, BindUIAsync still has an
			// option to bind.
			BusinessObject = info;

			// Failures are shown but not rethrown, so the form stays open with whatever controls
			// were added before the error.
			try
			{
                // The "show all" link panel is taken out and added again after the common
                // controls, so it docks directly below them. The rarer property types added after
                // it stay hidden until the link is clicked.
                pnlControls.Controls.Remove(pnlShowAllPropertyTypes);

                // Get all document property types
                DocumentPropertyTypeList.InvalidateCache();
				// The cache was invalidated just above, so this call does not reuse a list cached
				// earlier.
				DocumentPropertyTypeList documentPropertyTypeList = await DocumentPropertyTypeList.GetCachedListAsync();

                // Walking the array rather than the fetched list keeps the visible block in the
                // array's order.
                foreach (DocumentPropertyTypeEnum type in COMMON_PROPERTY_TYPES)
                {
                    DocumentPropertyTypeInfo propertyType = documentPropertyTypeList.GetDocumentPropertyTypeInfo(type);
                    // A common type that is missing from the fetched list gets no control and
                    // raises no error.
                    if (propertyType == null) continue;
                    // A type is skipped only when it is both disabled and unused by every document
                    // class. A disabled type that is still used in a class remains searchable.
                    if (!propertyType.IsEnabled && !propertyType.IsUsedInAnyDocumentClass) continue;
                    // Category, Number, AlternativeNumber, Title1 and CreatedBy have cases in the
                    // string builder, and CreatedDate has one in the date builder. Each gets a
                    // control only if GetDataType routes it to that builder.
                    SetUpControl(propertyType, true);
                }

                // Tags and Notes are not document property types, so they are always added to the
                // visible block whatever the property type list contains.
                CtlSearchOptionString ctlTags = SetUpControlString(
                    DocumentSearchOption.SearchTagsProperty,
                    DocumentSearchOption.TagsProperty,
                    DocumentSearchOption.TagsProperty.FriendlyName);

                // Notes is built the same way as Tags. Both are created first and then added after
                // the common types, so they dock below them.
                CtlSearchOptionString ctlNotes = SetUpControlString(
                    DocumentSearchOption.SearchNotesProperty,
                    DocumentSearchOption.NotesProperty,
                    DocumentSearchOption.NotesProperty.FriendlyName);

                // Visible like the common types, because these controls come before the link
                // panel.
                AddControl(ctlTags, true);
                AddControl(ctlNotes, true);

                pnlControls.Controls.Add(pnlShowAllPropertyTypes);
                pnlShowAllPropertyTypes.Visible = true;
                pnlShowAllPropertyTypes.BringToFront();
                // A control added last with BringToFront docks lowest among the top-docked
                // controls. Giving it the highest tab index keeps the tab order the same as the
                // visual order from top to bottom.
                pnlShowAllPropertyTypes.TabIndex = pnlControls.Controls.Count - 1;

                // Set up controls
                foreach (DocumentPropertyTypeInfo propertyType in documentPropertyTypeList)
				{
                    // Common types were already added in the visible block above, so they are
                    // skipped here to avoid duplicate controls bound to the same properties.
                    if (COMMON_PROPERTY_TYPES.Contains(propertyType.Type)) continue;
                    // A disabled type that no document class uses gets no control at all, not even
                    // a hidden one.
                    if (!propertyType.IsEnabled && !propertyType.IsUsedInAnyDocumentClass) continue;
                    // The hidden controls follow the link panel in list order.
                    // ShowAllPropertyTypes and SearchAllTextPropertyTypes reveal them.
                    SetUpControl(propertyType, false);
                }
			}
			catch (Exception ex)
			{
				// OnLoad still completes after this, and OnShown still runs BindUIAsync on the
				// option assigned before the try.
				FormMessage.ShowError(ex);
			}
		}

        /// <summary>
        /// Property types whose data type or type has no case below produce a null control, and
        /// AddControl ignores it.
        /// </summary>
        void SetUpControl(DocumentPropertyTypeInfo propertyType, bool visible)
        {
            // Stays null when no case below matches.
            CtlSearchOptionBase searchControl = null;

            // Routing has two levels. GetDataType picks the builder here, and each builder's own
            // switch picks the DocumentSearchOption properties for the exact type, returning null
            // for a type it does not know.
            switch (propertyType.Type.GetDataType())
            {
                case DataTypeEnum.Bool:
                    // Only IsAssigned, IsFlagged and IsReleased produce a control. Any other bool
                    // type returns null.
                    searchControl = SetUpControlBool(propertyType);

					break;

                case DataTypeEnum.Date:
                    // Fourteen date types have cases, and each needs a search flag plus a minimum
                    // and a maximum property.
                    searchControl = SetUpControlDate(propertyType);

                    break;

                case DataTypeEnum.Decimal:
                    // Eight decimal types are handled, each as a range from a minimum to a
                    // maximum.
                    searchControl = SetUpControlDecimal(propertyType);

                    break;

                case DataTypeEnum.Integer:
                    // SheetNumber, SheetTotal, Quantity and IntegerNumber are the integer types
                    // handled, each as a range.
                    searchControl = SetUpControlInteger(propertyType);

                    break;

                case DataTypeEnum.MultilineText:
                // Single-line and multiline text share the string builder.
                case DataTypeEnum.Text:
                    searchControl = SetUpControlString(propertyType, visible);

                    break;
            }

            // Called even when the switch left the control null; AddControl then adds nothing.
            AddControl(searchControl, visible);
        }

        /// <summary>
        /// Each control is docked to the top and brought to the front, so controls stack in the
        /// order they are added. Drawing is suspended so the split panel does not repaint after
        /// every addition.
        /// </summary>
        void AddControl(CtlSearchOptionBase ctl, bool visible)
        {
            // splt.Panel1 holds pnlTop and pnlControls, so suspending it covers the whole criteria
            // half of the dialog.
            splt.Panel1.SuspendDrawing();
            try
            {
                // This return still passes through the finally block, so drawing is always resumed
                // even when nothing is added.
                if (ctl == null) return;
                ctl.Dock = DockStyle.Top;
                // Visibility is set before the control joins pnlControls, so a hidden control is
                // already hidden when it is added.
                ctl.Visible = visible;
                pnlControls.Controls.Add(ctl);
                // Windows Forms lays out docked controls in reverse z-order. Bringing each new
                // control to the front therefore places it below every top-docked control added
                // before it.
                ctl.BringToFront();
                // Worked example: the link panel was removed first, so if all six common types get
                // controls, they and Tags and Notes get TabIndex 0 to 7. The link panel then gets
                // 8 and the first hidden control 9.
                ctl.TabIndex = pnlControls.Controls.Count - 1;
            }
            finally
            {
                splt.Panel1.ResumeDrawing();
            }
        }

        /// <summary>
        /// Returns null for any type other than the three below, and SetUpControl passes that null
        /// on unchanged.
        /// </summary>
        CtlSearchOptionBool SetUpControlBool(DocumentPropertyTypeInfo propertyType)
        {
            // Each builder pairs a Search… flag property with the value property or properties it
            // governs, and hands them to the new control's BindUI.
            IPropertyInfo plSearchProperty;
            IPropertyInfo plValueProperty;

            switch (propertyType.Type)
            {
                case DocumentPropertyTypeEnum.IsAssigned:
                    plSearchProperty = DocumentSearchOption.SearchIsAssignedProperty;
                    plValueProperty = DocumentSearchOption.IsAssignedProperty;

                    break;

                case DocumentPropertyTypeEnum.IsFlagged:
                    plSearchProperty = DocumentSearchOption.SearchIsFlaggedProperty;
                    plValueProperty = DocumentSearchOption.IsFlaggedProperty;

                    break;

                case DocumentPropertyTypeEnum.IsReleased:
                    plSearchProperty = DocumentSearchOption.SearchIsReleasedProperty;
                    plValueProperty = DocumentSearchOption.IsReleasedProperty;

                    break;

                default:
                    return null;
            }

            var ctl = new CtlSearchOptionBool();
            // The caption is the fetched type's DisplayName, not a name taken from the
            // DocumentSearchOption property.
            ctl.BindUI(bindObject, plSearchProperty, plValueProperty, propertyType.DisplayName);

            return ctl;
        }

        CtlSearchOptionDate SetUpControlDate(DocumentPropertyTypeInfo propertyType)
        {
            IPropertyInfo plSearchProperty;
            IPropertyInfo plMinimumProperty;
            IPropertyInfo plMaximumProperty;

            switch (propertyType.Type)
            {
                case DocumentPropertyTypeEnum.DateArchived:
                    plSearchProperty = DocumentSearchOption.SearchDateArchivedProperty;
                    plMinimumProperty = DocumentSearchOption.DateArchivedMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.DateArchivedMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.CreatedDate:
                    plSearchProperty = DocumentSearchOption.SearchCreatedDateProperty;
                    plMinimumProperty = DocumentSearchOption.CreatedDateMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.CreatedDateMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.DrawnDate:
                    plSearchProperty = DocumentSearchOption.SearchDrawnDateProperty;
                    plMinimumProperty = DocumentSearchOption.DrawnDateMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.DrawnDateMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.CheckedDate:
                    plSearchProperty = DocumentSearchOption.SearchCheckedDateProperty;
                    plMinimumProperty = DocumentSearchOption.CheckedDateMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.CheckedDateMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.ApprovedDate:
                    plSearchProperty = DocumentSearchOption.SearchApprovedDateProperty;
                    plMinimumProperty = DocumentSearchOption.ApprovedDateMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.ApprovedDateMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.DesignedDate:
                    plSearchProperty = DocumentSearchOption.SearchDesignedDateProperty;
                    plMinimumProperty = DocumentSearchOption.DesignedDateMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.DesignedDateMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.VerifiedDate:
                    plSearchProperty = DocumentSearchOption.SearchVerifiedDateProperty;
                    plMinimumProperty = DocumentSearchOption.VerifiedDateMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.VerifiedDateMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.DirectedDate:
                    plSearchProperty = DocumentSearchOption.SearchDirectedDateProperty;
                    plMinimumProperty = DocumentSearchOption.DirectedDateMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.DirectedDateMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.AuthorisedDate:
                    plSearchProperty = DocumentSearchOption.SearchAuthorisedDateProperty;
                    plMinimumProperty = DocumentSearchOption.AuthorisedDateMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.AuthorisedDateMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.DateAccepted:
                    plSearchProperty = DocumentSearchOption.SearchDateAcceptedProperty;
                    plMinimumProperty = DocumentSearchOption.DateAcceptedMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.DateAcceptedMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.DateCopyrighted:
                    plSearchProperty = DocumentSearchOption.SearchDateCopyrightedProperty;
                    plMinimumProperty = DocumentSearchOption.DateCopyrightedMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.DateCopyrightedMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.DateSubmitted:
                    plSearchProperty = DocumentSearchOption.SearchDateSubmittedProperty;
                    plMinimumProperty = DocumentSearchOption.DateSubmittedMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.DateSubmittedMaximumProperty;

                    break;
                case DocumentPropertyTypeEnum.DateReleased:
                    plSearchProperty = DocumentSearchOption.SearchDateReleasedProperty;
                    plMinimumProperty = DocumentSearchOption.DateReleasedMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.DateReleasedMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.DateTaken:
                    plSearchProperty = DocumentSearchOption.SearchDateTakenProperty;
                    plMinimumProperty = DocumentSearchOption.DateTakenMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.DateTakenMaximumProperty;

                    break;

                default:
                    return null;
            }

            // Range controls get the flag and both bounds. The date, decimal and integer builders
            // differ only in control type and property set.
            var ctl = new CtlSearchOptionDate();
            ctl.BindUI(bindObject, plSearchProperty, plMinimumProperty, plMaximumProperty, propertyType.DisplayName);

            return ctl;
        }

        CtlSearchOptionDecimal SetUpControlDecimal(DocumentPropertyTypeInfo propertyType)
        {
            IPropertyInfo plSearchProperty;
            IPropertyInfo plMinimumProperty;
            IPropertyInfo plMaximumProperty;

            switch (propertyType.Type)
            {
                case DocumentPropertyTypeEnum.DecimalNumber:
                    plSearchProperty = DocumentSearchOption.SearchDecimalNumberProperty;
                    plMinimumProperty = DocumentSearchOption.DecimalNumberMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.DecimalNumberMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.Cost:
                    plSearchProperty = DocumentSearchOption.SearchCostProperty;
                    plMinimumProperty = DocumentSearchOption.CostMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.CostMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.Price:
                    plSearchProperty = DocumentSearchOption.SearchPriceProperty;
                    plMinimumProperty = DocumentSearchOption.PriceMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.PriceMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.Amount:
                    plSearchProperty = DocumentSearchOption.SearchAmountProperty;
                    plMinimumProperty = DocumentSearchOption.AmountMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.AmountMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.AmountPaid:
                    plSearchProperty = DocumentSearchOption.SearchAmountPaidProperty;
                    plMinimumProperty = DocumentSearchOption.AmountPaidMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.AmountPaidMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.Subtotal:
                    plSearchProperty = DocumentSearchOption.SearchSubtotalProperty;
                    plMinimumProperty = DocumentSearchOption.SubtotalMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.SubtotalMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.Tax:
                    plSearchProperty = DocumentSearchOption.SearchTaxProperty;
                    plMinimumProperty = DocumentSearchOption.TaxMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.TaxMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.Total:
                    plSearchProperty = DocumentSearchOption.SearchTotalProperty;
                    plMinimumProperty = DocumentSearchOption.TotalMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.TotalMaximumProperty;

                    break;

                default:
                    return null;
            }

            var ctl = new CtlSearchOptionDecimal();
            ctl.BindUI(bindObject, plSearchProperty, plMinimumProperty, plMaximumProperty, propertyType.DisplayName);

            return ctl;
        }

        CtlSearchOptionInteger SetUpControlInteger(DocumentPropertyTypeInfo propertyType)
        {
            IPropertyInfo plSearchProperty;
            IPropertyInfo plMinimumProperty;
            IPropertyInfo plMaximumProperty;

            switch (propertyType.Type)
            {
                case DocumentPropertyTypeEnum.SheetNumber:
                    plSearchProperty = DocumentSearchOption.SearchSheetNumberProperty;
                    plMinimumProperty = DocumentSearchOption.SheetNumberMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.SheetNumberMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.SheetTotal:
                    plSearchProperty = DocumentSearchOption.SearchSheetTotalProperty;
                    plMinimumProperty = DocumentSearchOption.SheetTotalMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.SheetTotalMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.Quantity:
                    plSearchProperty = DocumentSearchOption.SearchQuantityProperty;
                    plMinimumProperty = DocumentSearchOption.QuantityMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.QuantityMaximumProperty;

                    break;

                case DocumentPropertyTypeEnum.IntegerNumber:
                    plSearchProperty = DocumentSearchOption.SearchIntegerNumberProperty;
                    plMinimumProperty = DocumentSearchOption.IntegerNumberMinimumProperty;
                    plMaximumProperty = DocumentSearchOption.IntegerNumberMaximumProperty;

                    break;

                default:
                    return null;
            }

            // Built the same way as the date and decimal controls, but with the integer range
            // control.
            var ctl = new CtlSearchOptionInteger();
            ctl.BindUI(bindObject, plSearchProperty, plMinimumProperty, plMaximumProperty, propertyType.DisplayName);

            return ctl;
        }

        /// <summary>
        /// Each case hands its flag and value properties to the three-argument overload below. A
        /// text type with no case falls through to the final null.
        /// </summary>
        CtlSearchOptionString SetUpControlString(DocumentPropertyTypeInfo propertyType, bool visible)
        {
            switch (propertyType.Type)
            {
                case DocumentPropertyTypeEnum.Category:
                    return SetUpControlString(
                        DocumentSearchOption.SearchCategoryProperty,
                        DocumentSearchOption.CategoryProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Type:
                    return SetUpControlString(
                        DocumentSearchOption.SearchTypeProperty,
                        DocumentSearchOption.TypeProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Number:
                    return SetUpControlString(
                        DocumentSearchOption.SearchNumberProperty,
                        DocumentSearchOption.NumberProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.AlternativeNumber:
                    return SetUpControlString(
                        DocumentSearchOption.SearchAlternativeNumberProperty,
                        DocumentSearchOption.AlternativeNumberProperty,
                        propertyType.DisplayName);

                // Title1 is in the common list. Title2 to Title4 reach this method only from the
                // second, hidden loop.
                case DocumentPropertyTypeEnum.Title1:
                    return SetUpControlString(
                        DocumentSearchOption.SearchTitle1Property,
                        DocumentSearchOption.Title1Property,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Title2:
                    return SetUpControlString(
                        DocumentSearchOption.SearchTitle2Property,
                        DocumentSearchOption.Title2Property,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Title3:
                    return SetUpControlString(
                        DocumentSearchOption.SearchTitle3Property,
                        DocumentSearchOption.Title3Property,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Title4:
                    return SetUpControlString(
                        DocumentSearchOption.SearchTitle4Property,
                        DocumentSearchOption.Title4Property,
                        propertyType.DisplayName);

                // Each role, from created to authorised, has By, Certification and Signature
                // cases, so each of those fields gets its own text criterion.
                case DocumentPropertyTypeEnum.CreatedBy:
                    return SetUpControlString(
                        DocumentSearchOption.SearchCreatedByProperty,
                        DocumentSearchOption.CreatedByProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.CreatedCertification:
                    return SetUpControlString(
                        DocumentSearchOption.SearchCreatedCertificationProperty,
                        DocumentSearchOption.CreatedCertificationProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.CreatedSignature:
                    return SetUpControlString(
                        DocumentSearchOption.SearchCreatedSignatureProperty,
                        DocumentSearchOption.CreatedSignatureProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.DrawnBy:
                    return SetUpControlString(
                        DocumentSearchOption.SearchDrawnByProperty,
                        DocumentSearchOption.DrawnByProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.DrawnCertification:
                    return SetUpControlString(
                        DocumentSearchOption.SearchDrawnCertificationProperty,
                        DocumentSearchOption.DrawnCertificationProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.DrawnSignature:
                    return SetUpControlString(
                        DocumentSearchOption.SearchDrawnSignatureProperty,
                        DocumentSearchOption.DrawnSignatureProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.CheckedBy:
                    return SetUpControlString(
                        DocumentSearchOption.SearchCheckedByProperty,
                        DocumentSearchOption.CheckedByProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.CheckedCertification:
                    return SetUpControlString(
                        DocumentSearchOption.SearchCheckedCertificationProperty,
                        DocumentSearchOption.CheckedCertificationProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.CheckedSignature:
                    return SetUpControlString(
                        DocumentSearchOption.SearchCheckedSignatureProperty,
                        DocumentSearchOption.CheckedSignatureProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.ApprovedBy:
                    return SetUpControlString(
                        DocumentSearchOption.SearchApprovedByProperty,
                        DocumentSearchOption.ApprovedByProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.ApprovedCertification:
                    return SetUpControlString(
                        DocumentSearchOption.SearchApprovedCertificationProperty,
                        DocumentSearchOption.ApprovedCertificationProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.ApprovedSignature:
                    return SetUpControlString(
                        DocumentSearchOption.SearchApprovedSignatureProperty,
                        DocumentSearchOption.ApprovedSignatureProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.DesignedBy:
                    return SetUpControlString(
                        DocumentSearchOption.SearchDesignedByProperty,
                        DocumentSearchOption.DesignedByProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.DesignedCertification:
                    return SetUpControlString(
                        DocumentSearchOption.SearchDesignedCertificationProperty,
                        DocumentSearchOption.DesignedCertificationProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.DesignedSignature:
                    return SetUpControlString(
                        DocumentSearchOption.SearchDesignedSignatureProperty,
                        DocumentSearchOption.DesignedSignatureProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.VerifiedBy:
                    return SetUpControlString(
                        DocumentSearchOption.SearchVerifiedByProperty,
                        DocumentSearchOption.VerifiedByProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.VerifiedCertification:
                    return SetUpControlString(
                        DocumentSearchOption.SearchVerifiedCertificationProperty,
                        DocumentSearchOption.VerifiedCertificationProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.VerifiedSignature:
                    return SetUpControlString(
                        DocumentSearchOption.SearchVerifiedSignatureProperty,
                        DocumentSearchOption.VerifiedSignatureProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.DirectedBy:
                    return SetUpControlString(
                        DocumentSearchOption.SearchDirectedByProperty,
                        DocumentSearchOption.DirectedByProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.DirectedCertification:
                    return SetUpControlString(
                        DocumentSearchOption.SearchDirectedCertificationProperty,
                        DocumentSearchOption.DirectedCertificationProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.DirectedSignature:
                    return SetUpControlString(
                        DocumentSearchOption.SearchDirectedSignatureProperty,
                        DocumentSearchOption.DirectedSignatureProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.AuthorisedBy:
                    return SetUpControlString(
                        DocumentSearchOption.SearchAuthorisedByProperty,
                        DocumentSearchOption.AuthorisedByProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.AuthorisedCertification:
                    return SetUpControlString(
                        DocumentSearchOption.SearchAuthorisedCertificationProperty,
                        DocumentSearchOption.AuthorisedCertificationProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.AuthorisedSignature:
                    return SetUpControlString(
                        DocumentSearchOption.SearchAuthorisedSignatureProperty,
                        DocumentSearchOption.AuthorisedSignatureProperty,
                        propertyType.DisplayName);

                // From here on, each case maps one descriptive property type to its own flag and
                // value pair. Nothing is shared between these cases except the overload they call.
                case DocumentPropertyTypeEnum.Abstract:
                    return SetUpControlString(
                        DocumentSearchOption.SearchAbstractProperty,
                        DocumentSearchOption.AbstractProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Account:
                    return SetUpControlString(
                        DocumentSearchOption.SearchAccountProperty,
                        DocumentSearchOption.AccountProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Album:
                    return SetUpControlString(
                        DocumentSearchOption.SearchAlbumProperty,
                        DocumentSearchOption.AlbumProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Alternative:
                    return SetUpControlString(
                        DocumentSearchOption.SearchAlternativeProperty,
                        DocumentSearchOption.AlternativeProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Artist:
                    return SetUpControlString(
                        DocumentSearchOption.SearchArtistProperty,
                        DocumentSearchOption.ArtistProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Author:
                    return SetUpControlString(
                        DocumentSearchOption.SearchAuthorProperty,
                        DocumentSearchOption.AuthorProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Available:
                    return SetUpControlString(
                        DocumentSearchOption.SearchAvailableProperty,
                        DocumentSearchOption.AvailableProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Cast:
                    return SetUpControlString(
                        DocumentSearchOption.SearchCastProperty,
                        DocumentSearchOption.CastProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Classification:
                    return SetUpControlString(
                        DocumentSearchOption.SearchClassificationProperty,
                        DocumentSearchOption.ClassificationProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Client:
                    return SetUpControlString(
                        DocumentSearchOption.SearchClientProperty,
                        DocumentSearchOption.ClientProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Comment:
                    return SetUpControlString(
                        DocumentSearchOption.SearchCommentProperty,
                        DocumentSearchOption.CommentProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Compilation:
                    return SetUpControlString(
                        DocumentSearchOption.SearchCompilationProperty,
                        DocumentSearchOption.CompilationProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Composer:
                    return SetUpControlString(
                        DocumentSearchOption.SearchComposerProperty,
                        DocumentSearchOption.ComposerProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Contact:
                    return SetUpControlString(
                        DocumentSearchOption.SearchContactProperty,
                        DocumentSearchOption.ContactProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Contributor:
                    return SetUpControlString(
                        DocumentSearchOption.SearchContributorProperty,
                        DocumentSearchOption.ContributorProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Copyright:
                    return SetUpControlString(
                        DocumentSearchOption.SearchCopyrightProperty,
                        DocumentSearchOption.CopyrightProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Coverage:
                    return SetUpControlString(
                        DocumentSearchOption.SearchCoverageProperty,
                        DocumentSearchOption.CoverageProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Department:
                    return SetUpControlString(
                        DocumentSearchOption.SearchDepartmentProperty,
                        DocumentSearchOption.DepartmentProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Description:
                    return SetUpControlString(
                        DocumentSearchOption.SearchDescriptionProperty,
                        DocumentSearchOption.DescriptionProperty,
                        propertyType.DisplayName);

                // Number-like values such as disc, episode and track numbers are matched here as
                // text, with no range, unlike the types in the integer builder.
                case DocumentPropertyTypeEnum.DiscNumber:
                    return SetUpControlString(
                        DocumentSearchOption.SearchDiscNumberProperty,
                        DocumentSearchOption.DiscNumberProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Discipline:
                    return SetUpControlString(
                        DocumentSearchOption.SearchDisciplineProperty,
                        DocumentSearchOption.DisciplineProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Division:
                    return SetUpControlString(
                        DocumentSearchOption.SearchDivisionProperty,
                        DocumentSearchOption.DivisionProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.EpisodeNumber:
                    return SetUpControlString(
                        DocumentSearchOption.SearchEpisodeNumberProperty,
                        DocumentSearchOption.EpisodeNumberProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.EpisodeId:
                    return SetUpControlString(
                        DocumentSearchOption.SearchEpisodeIdProperty,
                        DocumentSearchOption.EpisodeIdProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Grouping:
                    return SetUpControlString(
                        DocumentSearchOption.SearchGroupingProperty,
                        DocumentSearchOption.GroupingProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Event:
                    return SetUpControlString(
                        DocumentSearchOption.SearchEventProperty,
                        DocumentSearchOption.EventProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Extent:
                    return SetUpControlString(
                        DocumentSearchOption.SearchExtentProperty,
                        DocumentSearchOption.ExtentProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Format:
                    return SetUpControlString(
                        DocumentSearchOption.SearchFormatProperty,
                        DocumentSearchOption.FormatProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Genre:
                    return SetUpControlString(
                        DocumentSearchOption.SearchGenreProperty,
                        DocumentSearchOption.GenreProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Identifier:
                    return SetUpControlString(
                        DocumentSearchOption.SearchIdentifierProperty,
                        DocumentSearchOption.IdentifierProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Importance:
                    return SetUpControlString(
                        DocumentSearchOption.SearchImportanceProperty,
                        DocumentSearchOption.ImportanceProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Issued:
                    return SetUpControlString(
                        DocumentSearchOption.SearchIssuedProperty,
                        DocumentSearchOption.IssuedProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Label:
                    return SetUpControlString(
                        DocumentSearchOption.SearchLabelProperty,
                        DocumentSearchOption.LabelProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Language:
                    return SetUpControlString(
                        DocumentSearchOption.SearchLanguageProperty,
                        DocumentSearchOption.LanguageProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.License:
                    return SetUpControlString(
                        DocumentSearchOption.SearchLicenseProperty,
                        DocumentSearchOption.LicenseProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Location:
                    return SetUpControlString(
                        DocumentSearchOption.SearchLocationProperty,
                        DocumentSearchOption.LocationProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Mediator:
                    return SetUpControlString(
                        DocumentSearchOption.SearchMediatorProperty,
                        DocumentSearchOption.MediatorProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Medium:
                    return SetUpControlString(
                        DocumentSearchOption.SearchMediumProperty,
                        DocumentSearchOption.MediumProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Modified:
                    return SetUpControlString(
                        DocumentSearchOption.SearchModifiedProperty,
                        DocumentSearchOption.ModifiedProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Month:
                    return SetUpControlString(
                        DocumentSearchOption.SearchMonthProperty,
                        DocumentSearchOption.MonthProperty,
                        propertyType.DisplayName);

                // This case is the MultilineText property type. It is separate from the
                // MultilineText data type that SetUpControl routes to this method.
                case DocumentPropertyTypeEnum.MultilineText:
                    return SetUpControlString(
                        DocumentSearchOption.SearchMultilineTextProperty,
                        DocumentSearchOption.MultilineTextProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Network:
                    return SetUpControlString(
                        DocumentSearchOption.SearchNetworkProperty,
                        DocumentSearchOption.NetworkProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Orientation:
                    return SetUpControlString(
                        DocumentSearchOption.SearchOrientationProperty,
                        DocumentSearchOption.OrientationProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Priority:
                    return SetUpControlString(
                        DocumentSearchOption.SearchPriorityProperty,
                        DocumentSearchOption.PriorityProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Producer:
                    return SetUpControlString(
                        DocumentSearchOption.SearchProducerProperty,
                        DocumentSearchOption.ProducerProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Provenance:
                    return SetUpControlString(
                        DocumentSearchOption.SearchProvenanceProperty,
                        DocumentSearchOption.ProvenanceProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Publisher:
                    return SetUpControlString(
                        DocumentSearchOption.SearchPublisherProperty,
                        DocumentSearchOption.PublisherProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.References:
                    return SetUpControlString(
                        DocumentSearchOption.SearchReferencesProperty,
                        DocumentSearchOption.ReferencesProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Relation:
                    return SetUpControlString(
                        DocumentSearchOption.SearchRelationProperty,
                        DocumentSearchOption.RelationProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Remark:
                    return SetUpControlString(
                        DocumentSearchOption.SearchRemarkProperty,
                        DocumentSearchOption.RemarkProperty,
                        propertyType.DisplayName);
                case DocumentPropertyTypeEnum.Replaces:
                    return SetUpControlString(
                        DocumentSearchOption.SearchReplacesProperty,
                        DocumentSearchOption.ReplacesProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Rights:
                    return SetUpControlString(
                        DocumentSearchOption.SearchRightsProperty,
                        DocumentSearchOption.RightsProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.RightsHolder:
                    return SetUpControlString(
                        DocumentSearchOption.SearchRightsHolderProperty,
                        DocumentSearchOption.RightsHolderProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Scale:
                    return SetUpControlString(
                        DocumentSearchOption.SearchScaleProperty,
                        DocumentSearchOption.ScaleProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Screenwriter:
                    return SetUpControlString(
                        DocumentSearchOption.SearchScreenwriterProperty,
                        DocumentSearchOption.ScreenwriterProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Season:
                    return SetUpControlString(
                        DocumentSearchOption.SearchSeasonProperty,
                        DocumentSearchOption.SeasonProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Show:
                    return SetUpControlString(
                        DocumentSearchOption.SearchShowProperty,
                        DocumentSearchOption.ShowProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Sensitivity:
                    return SetUpControlString(
                        DocumentSearchOption.SearchSensitivityProperty,
                        DocumentSearchOption.SensitivityProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Source:
                    return SetUpControlString(
                        DocumentSearchOption.SearchSourceProperty,
                        DocumentSearchOption.SourceProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Spatial:
                    return SetUpControlString(
                        DocumentSearchOption.SearchSpatialProperty,
                        DocumentSearchOption.SpatialProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Subject:
                    return SetUpControlString(
                        DocumentSearchOption.SearchSubjectProperty,
                        DocumentSearchOption.SubjectProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Summary:
                    return SetUpControlString(
                        DocumentSearchOption.SearchSummaryProperty,
                        DocumentSearchOption.SummaryProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Temporal:
                    return SetUpControlString(
                        DocumentSearchOption.SearchTemporalProperty,
                        DocumentSearchOption.TemporalProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Time:
                    return SetUpControlString(
                        DocumentSearchOption.SearchTimeProperty,
                        DocumentSearchOption.TimeProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.TrackNumber:
                    return SetUpControlString(
                        DocumentSearchOption.SearchTrackNumberProperty,
                        DocumentSearchOption.TrackNumberProperty,
                        propertyType.DisplayName);

                // The URL value is searched as plain text like the other cases; nothing in this
                // method treats it differently.
                case DocumentPropertyTypeEnum.URL:
                    return SetUpControlString(
                        DocumentSearchOption.SearchURLProperty,
                        DocumentSearchOption.URLProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.Valid:
                    return SetUpControlString(
                        DocumentSearchOption.SearchValidProperty,
                        DocumentSearchOption.ValidProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.WorkflowStatus:
                    return SetUpControlString(
                        DocumentSearchOption.SearchWorkflowStatusProperty,
                        DocumentSearchOption.WorkflowStatusProperty,
                        propertyType.DisplayName);

                // Year, YearMonth and YearReleased are text criteria here, not date ranges.
                case DocumentPropertyTypeEnum.Year:
                    return SetUpControlString(
                        DocumentSearchOption.SearchYearProperty,
                        DocumentSearchOption.YearProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.YearMonth:
                    return SetUpControlString(
                        DocumentSearchOption.SearchYearMonthProperty,
                        DocumentSearchOption.YearMonthProperty,
                        propertyType.DisplayName);

                case DocumentPropertyTypeEnum.YearReleased:
                    return SetUpControlString(
                        DocumentSearchOption.SearchYearReleasedProperty,
                        DocumentSearchOption.YearReleasedProperty,
                        propertyType.DisplayName);
            }

            // A text-typed property type without a case reaches this null, and AddControl then
            // adds nothing.
            return null;
        }

        /// <summary>
        /// Used by every text case and called directly for Tags and Notes. Each call creates and
        /// binds a new control.
        /// </summary>
        CtlSearchOptionString SetUpControlString(IPropertyInfo searchProperty, IPropertyInfo valueProperty, string displayName)
        {
            var ctl = new CtlSearchOptionString();
            ctl.BindUI(bindObject, searchProperty, valueProperty, displayName);

            return ctl;
        }

        /// <summary>
        /// Adapter for the link's LinkClicked event. SearchAllTextPropertyTypes calls the
        /// parameterless overload directly.
        /// </summary>
        private void ShowAllPropertyTypes(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowAllPropertyTypes();
        }

        /// <summary>
        /// Makes every hidden search control visible and removes the link panel. Controls that are
        /// already visible are left alone to avoid extra layout work.
        /// </summary>
        private void ShowAllPropertyTypes()
        {
            // Suspends only pnlControls, because the search controls and the link panel are the
            // only things that change here.
            pnlControls.SuspendDrawing();

            // The link panel is also in this collection, but it is already visible, so only the
            // hidden search controls change.
            foreach (Control ctl in pnlControls.Controls)
            {
                if (!ctl.Visible) ctl.Visible = true;
            }

            // Nothing in this form hides search controls again, so the short list cannot come back
            // until the dialog is opened anew.
            pnlShowAllPropertyTypes.Visible = false;

            pnlControls.ResumeDrawing();
        }

        #endregion Multi-Column Search Options

        #region Properties

        /// <summary>
        /// This is null until TrySetUpControlsAsync has set the business object.
        /// </summary>
        public DocumentSearchOption DocumentSearchOption => BusinessObject as DocumentSearchOption;

		/// <summary>
		/// Returns null when no option exists, when all collections are searched, or before the
		/// collection list has loaded. Null therefore means no restriction by collection.
		/// </summary>
		public Guid[] SelectedDocumentCollectionIds
		{
			get
			{
				// Read once, so every check below uses the same object.
				DocumentSearchOption info = DocumentSearchOption;
				if (info == null) return null;
				// Checked before the list, so the grid's selection is ignored when all collections
				// are chosen.
				if (!info.SearchSelectedDocumentCollectionsOnly) return null;
                if (DocumentCollectionList == null) return null;

                // The ids come from the whole fetched list, not from the filtered view the grid
                // shows.
                return DocumentCollectionList.GetSelectedIds();
			}
		}
		#endregion Properties

		#region UI

		/// <summary>
		/// Puts the option into edit mode before binding so that RebindUIAsync can later apply or
		/// cancel the edit. If loading the collections fails, the error is shown and the form
		/// closes without calling AfterLoading.
		/// </summary>
		async Task BindUIAsync()
		{
			// Runs even when the method returns early below.
			BeforeLoading();

			DocumentSearchOption info = DocumentSearchOption;
			// Returns before AfterLoading has run, which happens if setting up the controls in
			// OnLoad failed before a business object was set.
			if (info == null) return;

			info.BeginEdit();
			// From here on, the bindings made in SetUpBindings and the search controls show and
			// edit this option.
			bindObject.DataSource = BusinessObject;

			try
			{
                // OwnerGroup.All fetches every collection whatever its owner type. The toggles
                // only filter in memory, so changing one never fetches again.
                DocumentCollectionList = await DocumentCollectionList.GetListAsync(OwnerGroup.All);

                // Worked example: an archived project collection reaches the grid only while both
                // the project toggle and the archived toggle are checked, because either unchecked
                // stage drops it.
                m_filterGeneral = new FilterableBindingList<DocumentCollectionInfo>(DocumentCollectionList);
                m_filterProject = new FilterableBindingList<DocumentCollectionInfo>(m_filterGeneral);
                m_filterCompany = new FilterableBindingList<DocumentCollectionInfo>(m_filterProject);
                m_filterContact = new FilterableBindingList<DocumentCollectionInfo>(m_filterCompany);
                m_filterArchived = new FilterableBindingList<DocumentCollectionInfo>(m_filterContact);
                m_filterIsCurrentProject = new FilterableBindingList<DocumentCollectionInfo>(m_filterArchived);
                // The seven filter lists form a chain, each wrapping the one before, so a
                // collection shows in the grid only if it passes every stage from general through
                // recent. Adding a stage means inserting it into this chain and giving it an Apply
                // method and a call below.
                m_filterIsRecent = new FilterableBindingList<DocumentCollectionInfo>(m_filterIsCurrentProject);

                // The grid's selection filter and auto-filter columns sit on top of the last stage
                // of the chain, so column filters and the search box only narrow what the checkbox
                // filters already let through.
                var filterSelected = grid.CreateFilter(m_filterIsRecent);
                // The same five properties, in the same order, as the auto-filter columns added in
                // SetUpGridColumns.
                var filterAuto = grid.BindAutoFilterColumns(filterSelected,
                    DocumentCollectionInfo.OwnerTypeSortProperty,
                    DocumentCollectionInfo.OwnerProperty, 
                    DocumentCollectionInfo.NameProperty,
                    DocumentCollectionInfo.FolderPathProperty,
                    DocumentCollectionInfo.NumberOfDocumentsProperty);

                // bindList is already the grid's DataSource. Here it receives the topmost filter
                // as its list, together with the owner-type sort property, the grid and the search
                // box.
                bindList.BindUI(filterAuto, 
                    DocumentCollectionInfo.OwnerTypeSortProperty, 
                    grid,
                    searchBox);

                // The filters are applied here, after the chain exists, because the checkbox
                // states were loaded in OnLoad while the filter lists were still null and the
                // Apply methods returned early.
                ApplyGeneralFilter();
                // The stages are applied in chain order, from general through recent.
                ApplyProjectFilter();
                ApplyCompanyFilter();
                ApplyContactFilter();
                ApplyArchivedFilter();
                // Worked trace: say settings load current-project as checked and project as
                // unchecked. This call checks the project toggle, whose handler removes the
                // project filter, and then keeps only current-project rows.
                ApplyIsCurrentProjectFilter();
                ApplyIsRecentFilter();

                // Sized after the rows are bound, so the displayed cells have content to measure.
                grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
            }
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
				// Closing here means a failed fetch leaves no usable dialog; the error has already
				// been shown.
				Close();

				return;
			}
			// Reached only after the chain is built and every filter has been applied.
			AfterLoading();
		}

		/// <summary>
		/// Overrides the base rebind hook. It detaches the bindings, then applies or cancels the
		/// option's edit according to saveObject.
		/// </summary>
		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			// Stays false if Unbind, ApplyEdit or CancelEdit throws, and the finally block checks
			// it.
			bool operationCompleted = false;

			// List-changed events are switched off while unbinding and applying or cancelling the
			// edit, so bound controls do not react to half-finished changes.
			bindObject.RaiseListChangedEvents = false;
			try
			{
				// Unbind receives the same save flag that chooses between ApplyEdit and CancelEdit
				// below.
				bindObject.Unbind(saveObject);
				DocumentSearchOption info = DocumentSearchOption;
				if (saveObject)
				{
					// Commits the edit that BeginEdit opened in BindUIAsync.
					info.ApplyEdit();
					// The ids are copied after ApplyEdit so that they are stored on the committed
					// object, not on a snapshot that a cancel could roll back.
					info.SelectedDocumentCollectionIds = SelectedDocumentCollectionIds;
				}
				else info.CancelEdit();

				operationCompleted = true;
			}
			finally
			{
				// Binding is rebuilt if a rebind was asked for or if the save or cancel threw an
				// exception, so the form is never left unbound. Events are switched back on before
				// ResetBindings so that the refresh reaches the controls.
				if (rebind || !operationCompleted) await BindUIAsync();
				bindObject.RaiseListChangedEvents = true;
				// Each rebind through BindUIAsync starts a new BeginEdit, fetches all collections
				// again and rebuilds the seven filter stages, replacing DocumentCollectionList.
				if (rebind || !operationCompleted) bindObject.ResetBindings(false);
			}

			// Reached only when the try block finished, so the value returned here is true. A
			// failure leaves this method as the exception once the finally block has run.
			return operationCompleted;
		}

		private void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// A negative row index is the header row, which has no folder value to open.
			if (e.RowIndex < 0) return;
			// Only clicks in the folder link column open anything.
			if (e.ColumnIndex == colFolder.Index)
			{
				// The cell value is the collection's folder path, shown through
				// FolderPathProperty.
				string path = grid[e.ColumnIndex, e.RowIndex].Value.ToString();
				ProcessHelper.TryOpenFileLocation(path);
			}
		}

		protected override void OnCurrentItemChanged()
		{
			// The Search button follows IsSavable, so it is disabled while the search option has
			// broken rules.
			if (BusinessObject != null) btnSearch.Enabled = BusinessObject.IsSavable;
		}

		/// <summary>
		/// Runs from the Search button's Click, which is wired in InitializeComponent.
		/// </summary>
		private void Search(object sender, EventArgs e)
		{
			// The search runs in the main window, so without one there is nowhere to show the
			// results and the click does nothing.
			if (!FormMain.InstanceExists) return;

			DocumentSearchOption info = DocumentSearchOption;
			if (info == null) return;

			// The current grid selection is copied onto the option on every search, so changes to
			// the selection since the last save are included.
			info.SelectedDocumentCollectionIds = SelectedDocumentCollectionIds;

			// The option is passed while it is still in the edit opened by BindUIAsync. This
			// handler neither applies nor cancels that edit.
			FormMain.Instance.SearchAllDocuments(info);
		}

		private async void OnSelectedDocumentCollectionsCheckedChanged(object sender, EventArgs e)
		{
			// Only the change to checked moves focus. The delay lets the radio button finish its
			// own focus handling before the search box takes focus.
			if (!ctlSelectedDocumentCollections.Checked) return;
			// searchBox sits in pnlButtons, whose Enabled state follows the same
			// selected-collections flag.
			await searchBox.FocusAfterDelayAsync();
		}

		#endregion UI

		#region Hide unused document collections

		/// <summary>
		/// The logic lives in this parameterless overload. BindUIAsync calls it directly, and the
		/// CheckedChanged adapter below forwards to it.
		/// </summary>
		void ApplyGeneralFilter()
		{
			// This stays null until BindUIAsync has built the chain. Checkbox events that fire
			// earlier, such as settings loaded in OnLoad, are ignored here and are applied later
			// from BindUIAsync.
			if (m_filterGeneral == null) return;
			// When the box is unchecked, the filter keeps only rows where IsOwnerTypeGeneral is
			// false, which hides the general collections.
			if (chkShowGeneralDocumentCollections.Checked) m_filterGeneral.RemoveFilter();
			else m_filterGeneral.ApplyFilter(DocumentCollectionInfo.IsOwnerTypeGeneralProperty.Name, false);
		}

		/// <summary>
		/// Matches EventHandler, so the designer can wire it to CheckedChanged. BindUIAsync calls
		/// the parameterless overload instead.
		/// </summary>
		void ApplyGeneralFilter(object sender, EventArgs e)
		{
			ApplyGeneralFilter();
		}

		void ApplyProjectFilter()
		{
			// Same pattern as the general stage, but for project-owned collections. A row with
			// IsOwnerTypeProject false passes on to the company stage in either case.
			if (m_filterProject == null) return;
			if (chkShowProjectDocumentCollections.Checked) m_filterProject.RemoveFilter();
			else m_filterProject.ApplyFilter(DocumentCollectionInfo.IsOwnerTypeProjectProperty.Name, false);
		}

		void ApplyProjectFilter(object sender, EventArgs e)
		{
			ApplyProjectFilter();
		}

		void ApplyCompanyFilter()
		{
			// Removing one stage's filter brings back only the rows that the earlier stages still
			// pass.
			if (m_filterCompany == null) return;
			if (chkShowCompanyDocumentCollections.Checked) m_filterCompany.RemoveFilter();
			else m_filterCompany.ApplyFilter(DocumentCollectionInfo.IsOwnerTypeCompanyProperty.Name, false);
		}

		void ApplyCompanyFilter(object sender, EventArgs e)
		{
			ApplyCompanyFilter();
		}

		void ApplyContactFilter()
		{
			// With all four owner-type toggles unchecked, only rows whose four owner-type flags
			// are all false reach the archived stage.
			if (m_filterContact == null) return;
			if (chkShowContactDocumentCollections.Checked) m_filterContact.RemoveFilter();
			else m_filterContact.ApplyFilter(DocumentCollectionInfo.IsOwnerTypeContactProperty.Name, false);
		}

		void ApplyContactFilter(object sender, EventArgs e)
		{
			ApplyContactFilter();
		}

		void ApplyArchivedFilter()
		{
			if (m_filterArchived == null) return;
			// When the box is unchecked, only collections whose owner is not archived are kept.
			if (chkShowArchived.Checked) m_filterArchived.RemoveFilter();
			else m_filterArchived.ApplyFilter(CtOwnedInfoBase<DocumentCollectionInfo>.IsOwnerArchivedProperty.Name, false);
		}

		void ApplyArchivedFilter(object sender, EventArgs e)
		{
			ApplyArchivedFilter();
		}

		void ApplyIsCurrentProjectFilter()
		{
			// Unchecking this toggle only removes this stage. The project toggle stays checked
			// even if this method switched it on earlier.
			if (m_filterIsCurrentProject == null) return;
			if (chkShowCurrentProjectOnly.Checked)
			{
				// Setting Checked raises CheckedChanged, which runs ApplyProjectFilter before the
				// current-project stage is filtered.
				if (!chkShowProjectDocumentCollections.Checked) chkShowProjectDocumentCollections.Checked = true;
				// The project checkbox is switched on first because the project stage sits earlier
				// in the chain. If it stayed hidden, the current-project stage would receive no
				// project collections and the grid would be empty.
				m_filterIsCurrentProject.ApplyFilter(DocumentCollectionInfo.IsCurrentProjectProperty.Name, true);
			}
			else m_filterIsCurrentProject.RemoveFilter();
		}

		void ApplyIsCurrentProjectFilter(object sender, EventArgs e)
		{
			ApplyIsCurrentProjectFilter();
		}

		void ApplyIsRecentFilter()
		{
			if (m_filterIsRecent == null) return;
			// This stage keeps only rows whose recent flag is true. The owner-type stages above do
			// the opposite: they hide rows whose flag is true by keeping only rows where it is
			// false.
			if (chkShowRecentOnly.Checked) m_filterIsRecent.ApplyFilter(DocumentCollectionInfo.IsRecentProperty.Name, true);
			else m_filterIsRecent.RemoveFilter();
		}

		void ApplyIsRecentFilter(object sender, EventArgs e)
		{
			ApplyIsRecentFilter();
		}

        #endregion Hide unused document collections

        #region Set Up All Text Property Types Search

        /// <summary>
        /// Reached from the menu on btnMenuMore, which is enabled only while property search is on.
        /// </summary>
        private void SearchAllTextPropertyTypes(object sender, EventArgs e)
        {
            // The hidden controls are revealed first so the user can see every text field that the
            // entered value is about to fill.
            if (pnlShowAllPropertyTypes.Visible) ShowAllPropertyTypes();

            // Prompts with the all-text caption and an empty starting value.
            var frm = new FormStringEdit(
                StringsCtw.SearchAllTextPropertyTypesCaption,
                string.Empty,
                50);

            // Cancelling leaves every control unchanged.
            if (frm.ShowDialog() != DialogResult.OK) return;

            // Only the trimmed text is written; for example, "  draft " becomes "draft".
            string text = frm.Value.Trim();
            // An entry that is empty or only spaces changes nothing, so existing criteria are not
            // ticked with a blank value.
            if (text == string.Empty) return;

            // Every string control is filled, including Tags and Notes, because they are
            // CtlSearchOptionString too.
            foreach (Control ctl in pnlControls.Controls)
            {
                // Skips the bool, date and numeric controls and the link panel.
                if (!(ctl is CtlSearchOptionString ctlSearchString)) continue;

                // Ticks the criterion and overwrites any value already typed, for hidden and
                // visible controls alike.
                ctlSearchString.chkProperty.Checked = true;
                ctlSearchString.txtValue.Text = text;
            }
        }

        #endregion Set Up All Text Property Types Search

        #region Set Up Grid

        /// <summary>
        /// The columns are built inside BeginInit and EndInit so the grid lays out once.
        /// AutoGenerateColumns is switched off so that binding does not add a column for every
        /// property.
        /// </summary>
        private void SetUpGridColumns()
        {
            ((ISupportInitialize)grid).BeginInit();

            // Columns
            colSelected = grid.AddSelectedColumn("Selected");

            // Kept in fields so that colFolder.Index can identify link clicks and
            // colNumberOfDocuments can get its own header and tooltip.
            colOwnerType = grid.AddAutoFilterMultiValueSortItemColumn(CtOwnedInfoBase<DocumentCollectionInfo>.OwnerTypeSortProperty);
            colOwner = grid.AddAutoFilterStringColumn(CtOwnedInfoBase<DocumentCollectionInfo>.OwnerProperty);
            colName = grid.AddAutoFilterSortValueItemColumn(DocumentCollectionInfo.NameProperty);
            colFolder = grid.AddAutoFilterLinkColumn(CtOwnedFolderInfoBase<DocumentCollectionInfo>.FolderPathProperty);
            colNumberOfDocuments = grid.AddAutoFilterIntegerColumn(DocumentCollectionInfo.NumberOfDocumentsProperty);
            // The header uses the shorter documents label, while the tooltip gives the full
            // meaning of the count.
            colNumberOfDocuments.HeaderText = StringsBiz.Documents;
            colNumberOfDocuments.ToolTipText = StringsCtb.NumberOfDocuments;

            // Added after the data columns, so it is the last column.
            grid.AddBlankFillColumn();

            // Grid
            grid.AutoGenerateColumns = false;
            // bindList holds only a type schema at this point. BindUIAsync supplies the filtered
            // list after the form is shown.
            grid.DataSource = bindList;

            ((ISupportInitialize)grid).EndInit();
        }

        #endregion Set Up Grid

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the components created with it in InitializeComponent, so they are disposed
        /// together with the form.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// components owns the context menu, the binding source and the tooltip that are created
        /// with it in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base disposal runs whether or not disposing is true.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: splt holds pnlTop and pnlControls above the splitter, and
        /// pnlDocumentCollections, pnlButtons and pnlGrid below it. Each toggle's CheckedChanged,
        /// the link, the menu item, the Search button and the grid's cell clicks are wired to this
        /// form's handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkShowCompanyDocumentCollections = new ChkLightweight();
            this.chkShowContactDocumentCollections = new ChkLightweight();
            this.chkShowGeneralDocumentCollections = new ChkLightweight();
            this.chkShowProjectDocumentCollections = new ChkLightweight();
            this.chkShowRecentOnly = new ChkLightweight();
            this.ctlAllDocumentCollections = new CtlRadioButton();
            this.ctlSelectedDocumentCollections = new CtlRadioButton();
            this.grid = new GridSelectable();
            this.lblDocumentCollections = new LblHeadingMed();
            this.lblSearchCriteria = new LblHeadingMed();
            this.lblSpacer1 = new LblLabel();
            this.pnlButtons = new Panel();
            this.lblSpacer2 = new LblLabel();
            this.chkShowCurrentProjectOnly = new ChkLightweight();
            this.lblSpacer3 = new LblLabel();
            this.searchBox = new SearchBox();
            this.chkShowArchived = new ChkLightweight();
            this.pnlGrid = new Panel();
            this.pnlTop = new Panel();
            this.ctlIncludeAllDocuments = new CtlRadioButton();
            this.ctlSearchProperties = new CtlRadioButton();
            this.pnlTopRight = new Panel();
            this.btnMenuMore = new BtnDropDown();
            this.menuMore = new ContextMenuStrip(this.components);
            this.menuSearchAllTextPropertyTypes = new ToolStripMenuItem();
            this.bindList = new BindingSource(this.components);
            this.toolTip = new ToolTip(this.components);
            this.splt = new SpltContainer();
            this.pnlControls = new Panel();
            this.pnlShowAllPropertyTypes = new Panel();
            this.lnkShowAllPropertyTypes = new LnkLabel();
            this.pnlDocumentCollections = new Panel();
            this.btnSearch = new BtnButton();
            this.pnlSearch = new Panel();
            ((ISupportInitialize)(this.bindObject)).BeginInit();
            ((ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlBottomBaseDialog.SuspendLayout();
            ((ISupportInitialize)(this.grid)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlTopRight.SuspendLayout();
            this.menuMore.SuspendLayout();
            ((ISupportInitialize)(this.bindList)).BeginInit();
            ((ISupportInitialize)(this.splt)).BeginInit();
            this.splt.Panel1.SuspendLayout();
            this.splt.Panel2.SuspendLayout();
            this.splt.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.pnlShowAllPropertyTypes.SuspendLayout();
            this.pnlDocumentCollections.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(DocumentSearchOption);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.splt);
            this.pnlMain.Size = new System.Drawing.Size(964, 646);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Controls.Add(this.pnlSearch);
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
            this.pnlBottomBaseDialog.Controls.SetChildIndex(this.pnlSearch, 0);
            // 
            // chkShowCompanyDocumentCollections
            // 
            this.chkShowCompanyDocumentCollections.Appearance = Appearance.Button;
            this.chkShowCompanyDocumentCollections.Checked = true;
            this.chkShowCompanyDocumentCollections.CheckState = CheckState.Checked;
            this.chkShowCompanyDocumentCollections.Dock = DockStyle.Left;
            this.chkShowCompanyDocumentCollections.Image = Properties.Resources.Company16;
            this.chkShowCompanyDocumentCollections.Location = new System.Drawing.Point(35, 0);
            this.chkShowCompanyDocumentCollections.Margin = new Padding(3, 0, 0, 0);
            this.chkShowCompanyDocumentCollections.Name = "chkShowCompanyDocumentCollections";
            this.chkShowCompanyDocumentCollections.Size = new System.Drawing.Size(23, 23);
            this.chkShowCompanyDocumentCollections.TabIndex = 1;
            this.toolTip.SetToolTip(this.chkShowCompanyDocumentCollections, "Show company document collections");
            this.chkShowCompanyDocumentCollections.UseVisualStyleBackColor = false;
            this.chkShowCompanyDocumentCollections.CheckedChanged += new EventHandler(this.ApplyCompanyFilter);
            // 
            // chkShowContactDocumentCollections
            // 
            this.chkShowContactDocumentCollections.Appearance = Appearance.Button;
            this.chkShowContactDocumentCollections.Checked = true;
            this.chkShowContactDocumentCollections.CheckState = CheckState.Checked;
            this.chkShowContactDocumentCollections.Dock = DockStyle.Left;
            this.chkShowContactDocumentCollections.Image = Properties.Resources.Contact16;
            this.chkShowContactDocumentCollections.Location = new System.Drawing.Point(58, 0);
            this.chkShowContactDocumentCollections.Margin = new Padding(3, 0, 0, 0);
            this.chkShowContactDocumentCollections.Name = "chkShowContactDocumentCollections";
            this.chkShowContactDocumentCollections.Size = new System.Drawing.Size(23, 23);
            this.chkShowContactDocumentCollections.TabIndex = 2;
            this.toolTip.SetToolTip(this.chkShowContactDocumentCollections, "Show contact document collections");
            this.chkShowContactDocumentCollections.CheckedChanged += new EventHandler(this.ApplyContactFilter);
            // 
            // chkShowGeneralDocumentCollections
            // 
            this.chkShowGeneralDocumentCollections.Appearance = Appearance.Button;
            this.chkShowGeneralDocumentCollections.Checked = true;
            this.chkShowGeneralDocumentCollections.CheckState = CheckState.Checked;
            this.chkShowGeneralDocumentCollections.Dock = DockStyle.Left;
            this.chkShowGeneralDocumentCollections.Image = Properties.Resources.Star5Point16;
            this.chkShowGeneralDocumentCollections.Location = new System.Drawing.Point(12, 0);
            this.chkShowGeneralDocumentCollections.Margin = new Padding(3, 0, 0, 0);
            this.chkShowGeneralDocumentCollections.Name = "chkShowGeneralDocumentCollections";
            this.chkShowGeneralDocumentCollections.Size = new System.Drawing.Size(23, 23);
            this.chkShowGeneralDocumentCollections.TabIndex = 0;
            this.toolTip.SetToolTip(this.chkShowGeneralDocumentCollections, "Show general document collections");
            this.chkShowGeneralDocumentCollections.UseVisualStyleBackColor = false;
            this.chkShowGeneralDocumentCollections.CheckedChanged += new EventHandler(this.ApplyGeneralFilter);
            // 
            // chkShowProjectDocumentCollections
            // 
            this.chkShowProjectDocumentCollections.Appearance = Appearance.Button;
            this.chkShowProjectDocumentCollections.Checked = true;
            this.chkShowProjectDocumentCollections.CheckState = CheckState.Checked;
            this.chkShowProjectDocumentCollections.Dock = DockStyle.Left;
            this.chkShowProjectDocumentCollections.Image = Properties.Resources.Project16;
            this.chkShowProjectDocumentCollections.Location = new System.Drawing.Point(81, 0);
            this.chkShowProjectDocumentCollections.Margin = new Padding(3, 0, 0, 0);
            this.chkShowProjectDocumentCollections.Name = "chkShowProjectDocumentCollections";
            this.chkShowProjectDocumentCollections.Size = new System.Drawing.Size(23, 23);
            this.chkShowProjectDocumentCollections.TabIndex = 3;
            this.toolTip.SetToolTip(this.chkShowProjectDocumentCollections, "Show project document collections");
            this.chkShowProjectDocumentCollections.UseVisualStyleBackColor = false;
            this.chkShowProjectDocumentCollections.CheckedChanged += new EventHandler(this.ApplyProjectFilter);
            // 
            // chkShowRecentOnly
            // 
            this.chkShowRecentOnly.Appearance = Appearance.Button;
            this.chkShowRecentOnly.Dock = DockStyle.Left;
            this.chkShowRecentOnly.Image = Properties.Resources.Clock16;
            this.chkShowRecentOnly.Location = new System.Drawing.Point(168, 0);
            this.chkShowRecentOnly.Margin = new Padding(3, 0, 0, 0);
            this.chkShowRecentOnly.Name = "chkShowRecentOnly";
            this.chkShowRecentOnly.Size = new System.Drawing.Size(23, 23);
            this.chkShowRecentOnly.TabIndex = 9;
            this.toolTip.SetToolTip(this.chkShowRecentOnly, "Show recent document collections only");
            this.chkShowRecentOnly.UseVisualStyleBackColor = false;
            this.chkShowRecentOnly.CheckedChanged += new EventHandler(this.ApplyIsRecentFilter);
            // 
            // ctlAllDocumentCollections
            // 
            this.ctlAllDocumentCollections.AutoSize = true;
            this.ctlAllDocumentCollections.Checked = true;
            this.ctlAllDocumentCollections.Location = new System.Drawing.Point(12, 30);
            this.ctlAllDocumentCollections.Name = "ctlAllDocumentCollections";
            this.ctlAllDocumentCollections.Size = new System.Drawing.Size(157, 19);
            this.ctlAllDocumentCollections.TabIndex = 1;
            this.ctlAllDocumentCollections.TabStop = true;
            this.ctlAllDocumentCollections.Text = "All document collections";
            this.ctlAllDocumentCollections.UseVisualStyleBackColor = true;
            // 
            // ctlSelectedDocumentCollections
            // 
            this.ctlSelectedDocumentCollections.AutoSize = true;
            this.ctlSelectedDocumentCollections.Location = new System.Drawing.Point(12, 55);
            this.ctlSelectedDocumentCollections.Name = "ctlSelectedDocumentCollections";
            this.ctlSelectedDocumentCollections.Size = new System.Drawing.Size(216, 19);
            this.ctlSelectedDocumentCollections.TabIndex = 2;
            this.ctlSelectedDocumentCollections.Text = "Selected document collections only:";
            this.ctlSelectedDocumentCollections.UseVisualStyleBackColor = true;
            this.ctlSelectedDocumentCollections.CheckedChanged += new EventHandler(this.OnSelectedDocumentCollectionsCheckedChanged);
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.DataPropertyName = "Selected";
            this.grid.Dock = DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(12, 3);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(940, 207);
            this.grid.TabIndex = 0;
            this.grid.CellContentClick += new DataGridViewCellEventHandler(this.OnGridCellContentClick);
            // 
            // lblDocumentCollections
            // 
            this.lblDocumentCollections.AutoSize = true;
            this.lblDocumentCollections.Location = new System.Drawing.Point(8, 3);
            this.lblDocumentCollections.Margin = new Padding(3, 9, 3, 0);
            this.lblDocumentCollections.Name = "lblDocumentCollections";
            this.lblDocumentCollections.Size = new System.Drawing.Size(159, 21);
            this.lblDocumentCollections.TabIndex = 0;
            this.lblDocumentCollections.Text = "Document collections";
            // 
            // lblSearchCriteria
            // 
            this.lblSearchCriteria.AutoSize = true;
            this.lblSearchCriteria.Location = new System.Drawing.Point(8, 9);
            this.lblSearchCriteria.Name = "lblSearchCriteria";
            this.lblSearchCriteria.Size = new System.Drawing.Size(109, 21);
            this.lblSearchCriteria.TabIndex = 0;
            this.lblSearchCriteria.Text = "Search criteria";
            // 
            // lblSpacer1
            // 
            this.lblSpacer1.Dock = DockStyle.Left;
            this.lblSpacer1.Location = new System.Drawing.Point(104, 0);
            this.lblSpacer1.Name = "lblSpacer1";
            this.lblSpacer1.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer1.TabIndex = 4;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.chkShowRecentOnly);
            this.pnlButtons.Controls.Add(this.lblSpacer2);
            this.pnlButtons.Controls.Add(this.chkShowCurrentProjectOnly);
            this.pnlButtons.Controls.Add(this.lblSpacer3);
            this.pnlButtons.Controls.Add(this.searchBox);
            this.pnlButtons.Controls.Add(this.chkShowArchived);
            this.pnlButtons.Controls.Add(this.lblSpacer1);
            this.pnlButtons.Controls.Add(this.chkShowProjectDocumentCollections);
            this.pnlButtons.Controls.Add(this.chkShowContactDocumentCollections);
            this.pnlButtons.Controls.Add(this.chkShowCompanyDocumentCollections);
            this.pnlButtons.Controls.Add(this.chkShowGeneralDocumentCollections);
            this.pnlButtons.Dock = DockStyle.Top;
            this.pnlButtons.Location = new System.Drawing.Point(0, 80);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new Padding(12, 0, 12, 0);
            this.pnlButtons.Size = new System.Drawing.Size(964, 23);
            this.pnlButtons.TabIndex = 1;
            // 
            // lblSpacer2
            // 
            this.lblSpacer2.Dock = DockStyle.Left;
            this.lblSpacer2.Location = new System.Drawing.Point(162, 0);
            this.lblSpacer2.Name = "lblSpacer2";
            this.lblSpacer2.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer2.TabIndex = 8;
            // 
            // chkShowCurrentProjectOnly
            // 
            this.chkShowCurrentProjectOnly.Appearance = Appearance.Button;
            this.chkShowCurrentProjectOnly.Dock = DockStyle.Left;
            this.chkShowCurrentProjectOnly.Image = Properties.Resources.Success16;
            this.chkShowCurrentProjectOnly.Location = new System.Drawing.Point(139, 0);
            this.chkShowCurrentProjectOnly.Margin = new Padding(3, 0, 0, 0);
            this.chkShowCurrentProjectOnly.Name = "chkShowCurrentProjectOnly";
            this.chkShowCurrentProjectOnly.Size = new System.Drawing.Size(23, 23);
            this.chkShowCurrentProjectOnly.TabIndex = 7;
            this.toolTip.SetToolTip(this.chkShowCurrentProjectOnly, "Show the current project's document collections only");
            this.chkShowCurrentProjectOnly.CheckedChanged += new EventHandler(this.ApplyIsCurrentProjectFilter);
            // 
            // lblSpacer3
            // 
            this.lblSpacer3.Dock = DockStyle.Left;
            this.lblSpacer3.Location = new System.Drawing.Point(133, 0);
            this.lblSpacer3.Name = "lblSpacer3";
            this.lblSpacer3.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer3.TabIndex = 6;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Dock = DockStyle.Right;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(722, 0);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 10;
            // 
            // chkShowArchived
            // 
            this.chkShowArchived.Appearance = Appearance.Button;
            this.chkShowArchived.Dock = DockStyle.Left;
            this.chkShowArchived.Image = Properties.Resources.Archive16;
            this.chkShowArchived.Location = new System.Drawing.Point(110, 0);
            this.chkShowArchived.Margin = new Padding(3, 0, 0, 0);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
            this.chkShowArchived.TabIndex = 5;
            this.toolTip.SetToolTip(this.chkShowArchived, "Show archived project document collections");
            this.chkShowArchived.CheckedChanged += new EventHandler(this.ApplyArchivedFilter);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 103);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new Padding(12, 3, 12, 6);
            this.pnlGrid.Size = new System.Drawing.Size(964, 216);
            this.pnlGrid.TabIndex = 2;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.ctlIncludeAllDocuments);
            this.pnlTop.Controls.Add(this.ctlSearchProperties);
            this.pnlTop.Controls.Add(this.pnlTopRight);
            this.pnlTop.Controls.Add(this.lblSearchCriteria);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(964, 86);
            this.pnlTop.TabIndex = 0;
            // 
            // ctlIncludeAllDocuments
            // 
            this.ctlIncludeAllDocuments.AutoSize = true;
            this.ctlIncludeAllDocuments.Location = new System.Drawing.Point(12, 36);
            this.ctlIncludeAllDocuments.Name = "ctlIncludeAllDocuments";
            this.ctlIncludeAllDocuments.Size = new System.Drawing.Size(312, 19);
            this.ctlIncludeAllDocuments.TabIndex = 1;
            this.ctlIncludeAllDocuments.Text = "Include all documents from each document collection";
            this.ctlIncludeAllDocuments.UseVisualStyleBackColor = true;
            // 
            // ctlSearchProperties
            // 
            this.ctlSearchProperties.AutoSize = true;
            this.ctlSearchProperties.Checked = true;
            this.ctlSearchProperties.Location = new System.Drawing.Point(12, 61);
            this.ctlSearchProperties.Name = "ctlSearchProperties";
            this.ctlSearchProperties.Size = new System.Drawing.Size(232, 19);
            this.ctlSearchProperties.TabIndex = 2;
            this.ctlSearchProperties.TabStop = true;
            this.ctlSearchProperties.Text = "Search for values in selected properties:";
            this.ctlSearchProperties.UseVisualStyleBackColor = true;
            // 
            // pnlTopRight
            // 
            this.pnlTopRight.Controls.Add(this.btnMenuMore);
            this.pnlTopRight.Dock = DockStyle.Right;
            this.pnlTopRight.Location = new System.Drawing.Point(929, 0);
            this.pnlTopRight.Name = "pnlTopRight";
            this.pnlTopRight.Size = new System.Drawing.Size(35, 86);
            this.pnlTopRight.TabIndex = 10;
            // 
            // btnMenuMore
            // 
            this.btnMenuMore.DropDownMenu = this.menuMore;
            this.btnMenuMore.DropDownMenuAlignRight = true;
            this.btnMenuMore.Image = Properties.Resources.Menu16;
            this.btnMenuMore.IsLightweight = true;
            this.btnMenuMore.Location = new System.Drawing.Point(0, 12);
            this.btnMenuMore.Margin = new Padding(3, 3, 3, 0);
            this.btnMenuMore.Name = "btnMenuMore";
            this.btnMenuMore.Size = new System.Drawing.Size(23, 23);
            this.btnMenuMore.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnMenuMore, "Open menu");
            // 
            // menuMore
            // 
            this.menuMore.Items.AddRange(new ToolStripItem[] {
            this.menuSearchAllTextPropertyTypes});
            this.menuMore.Name = "menuMore";
            this.menuMore.Size = new System.Drawing.Size(235, 26);
            // 
            // menuSearchAllTextPropertyTypes
            // 
            this.menuSearchAllTextPropertyTypes.Name = "menuSearchAllTextPropertyTypes";
            this.menuSearchAllTextPropertyTypes.Size = new System.Drawing.Size(234, 22);
            this.menuSearchAllTextPropertyTypes.Text = "Search all text property types...";
            this.menuSearchAllTextPropertyTypes.Click += new EventHandler(this.SearchAllTextPropertyTypes);
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentCollectionInfo);
            // 
            // splt
            // 
            this.splt.Dock = DockStyle.Fill;
            this.splt.Location = new System.Drawing.Point(0, 0);
            this.splt.Name = "splt";
            this.splt.Orientation = Orientation.Horizontal;
            // 
            // splt.Panel1
            // 
            this.splt.Panel1.Controls.Add(this.pnlControls);
            this.splt.Panel1.Controls.Add(this.pnlTop);
            // 
            // splt.Panel2
            // 
            this.splt.Panel2.Controls.Add(this.pnlGrid);
            this.splt.Panel2.Controls.Add(this.pnlButtons);
            this.splt.Panel2.Controls.Add(this.pnlDocumentCollections);
            this.splt.Size = new System.Drawing.Size(964, 646);
            this.splt.SplitterDistance = 323;
            this.splt.TabIndex = 0;
            this.splt.UseSettingsSplitContainer = true;
            // 
            // pnlControls
            // 
            this.pnlControls.AutoScroll = true;
            this.pnlControls.Controls.Add(this.pnlShowAllPropertyTypes);
            this.pnlControls.Dock = DockStyle.Fill;
            this.pnlControls.Location = new System.Drawing.Point(0, 86);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(964, 237);
            this.pnlControls.TabIndex = 1;
            // 
            // pnlShowAllPropertyTypes
            // 
            this.pnlShowAllPropertyTypes.Controls.Add(this.lnkShowAllPropertyTypes);
            this.pnlShowAllPropertyTypes.Dock = DockStyle.Top;
            this.pnlShowAllPropertyTypes.Location = new System.Drawing.Point(0, 0);
            this.pnlShowAllPropertyTypes.Name = "pnlShowAllPropertyTypes";
            this.pnlShowAllPropertyTypes.Size = new System.Drawing.Size(964, 27);
            this.pnlShowAllPropertyTypes.TabIndex = 0;
            // 
            // lnkShowAllPropertyTypes
            // 
            this.lnkShowAllPropertyTypes.AutoSize = true;
            this.lnkShowAllPropertyTypes.Location = new System.Drawing.Point(9, 6);
            this.lnkShowAllPropertyTypes.Name = "lnkShowAllPropertyTypes";
            this.lnkShowAllPropertyTypes.Size = new System.Drawing.Size(130, 15);
            this.lnkShowAllPropertyTypes.TabIndex = 0;
            this.lnkShowAllPropertyTypes.TabStop = true;
            this.lnkShowAllPropertyTypes.Text = "Show all property types";
            this.lnkShowAllPropertyTypes.LinkClicked += new LinkLabelLinkClickedEventHandler(this.ShowAllPropertyTypes);
            // 
            // pnlDocumentCollections
            // 
            this.pnlDocumentCollections.Controls.Add(this.lblDocumentCollections);
            this.pnlDocumentCollections.Controls.Add(this.ctlAllDocumentCollections);
            this.pnlDocumentCollections.Controls.Add(this.ctlSelectedDocumentCollections);
            this.pnlDocumentCollections.Dock = DockStyle.Top;
            this.pnlDocumentCollections.Location = new System.Drawing.Point(0, 0);
            this.pnlDocumentCollections.Name = "pnlDocumentCollections";
            this.pnlDocumentCollections.Size = new System.Drawing.Size(964, 80);
            this.pnlDocumentCollections.TabIndex = 1;
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.SystemColors.HotTrack;
            this.btnSearch.Dock = DockStyle.Right;
            this.btnSearch.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.btnSearch.Location = new System.Drawing.Point(11, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "&Search";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new EventHandler(this.Search);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.btnSearch);
            this.pnlSearch.Dock = DockStyle.Right;
            this.pnlSearch.Location = new System.Drawing.Point(617, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new Padding(0, 0, 12, 12);
            this.pnlSearch.Size = new System.Drawing.Size(98, 35);
            this.pnlSearch.TabIndex = 0;
            // 
            // FormDocumentSearchOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.MinimumSize = new System.Drawing.Size(800, 640);
            this.Name = "FormDocumentSearchOptions";
            this.Text = "Search All Documents";
            this.Controls.SetChildIndex(this.pnlBottomBaseDialog, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            ((ISupportInitialize)(this.bindObject)).EndInit();
            ((ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlBottomBaseDialog.ResumeLayout(false);
            this.pnlBottomBaseDialog.PerformLayout();
            ((ISupportInitialize)(this.grid)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlTopRight.ResumeLayout(false);
            this.menuMore.ResumeLayout(false);
            ((ISupportInitialize)(this.bindList)).EndInit();
            this.splt.Panel1.ResumeLayout(false);
            this.splt.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splt)).EndInit();
            this.splt.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.pnlShowAllPropertyTypes.ResumeLayout(false);
            this.pnlShowAllPropertyTypes.PerformLayout();
            this.pnlDocumentCollections.ResumeLayout(false);
            this.pnlDocumentCollections.PerformLayout();
            this.pnlSearch.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
	}
}

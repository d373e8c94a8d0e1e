/*
 * Shows a dialog that lists the document property types of one tab in a checkable grid, ticks the
 * types already used by the properties passed to its constructor, and exposes the ticked items
 * through Selected. The constructors record the tab in m_tab and the used types in
 * m_typesToSelect. TryLoadAsync later reads both to fetch the list and rebuild the ticks. It runs
 * once when the form is shown and again after AddNew saves a new type. AddNew then ticks that type
 * in the fresh list.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Csla.Core;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDocumentPropertyTypesSelect : FormBaseDialog
    {
        #region Instance Variables

        /// <summary>
        /// Passed to GetListAsync and to GetPropertyTypes, so loading and adding both work on the
        /// same tab.
        /// </summary>
        private DocumentPropertyTab m_tab;
        /// <summary>
        /// Ticked again on every load. It stays null with the parameterless constructor, so nothing
        /// is pre-ticked. A type listed twice is just ticked twice.
        /// </summary>
        private DocumentPropertyTypeEnum[] m_typesToSelect = null;
        private DataGridViewCheckBoxColumn colSelected;
        private DataGridViewAutoFilterStringColumn colDisplayName;
        private DataGridViewAutoFilterStringColumn colDataType;
        private BindingSource bindProperties;
        private Panel pnlTop;
        private SearchBox searchBox;
        private Panel pnlFill;
        private GridSelectable grid;
        private ToolTip toolTip;
        private BtnLightweight btnAddNew;
        private IContainer components = null;

        #endregion

        #region Properties

        /// <summary>
        /// Assigned only by TryLoadAsync, and only when GetListAsync succeeds.
        /// </summary>
        public DocumentPropertyTypeList DocumentPropertyTypeList { get; private set; }

        #endregion

        #region Constructors

        public FormDocumentPropertyTypesSelect() : base()
        {
            // Must run first, because SetUpGridColumns uses the grid and bindProperties created
            // here.
            InitializeComponent();
            SetUpGridColumns();
        }

        /// <summary>
        /// Chaining to this() creates the controls before btnAddNew is touched. Each property's
        /// Type is gathered into m_typesToSelect, so properties already on the class start ticked.
        /// </summary>
        public FormDocumentPropertyTypesSelect(DocumentClassProperties properties) : this()
        {
            // Adding a new type is offered only when editing document class properties.
            btnAddNew.Visible = true;
            m_tab = properties.Tab;
            List<DocumentPropertyTypeEnum> lst = new List<DocumentPropertyTypeEnum>();
            foreach (DocumentClassProperty p in properties)
                lst.Add(p.Type);
            m_typesToSelect = lst.ToArray();
        }

        /// <summary>
        /// btnAddNew is left as InitializeComponent set it, hidden, so this dialog cannot add
        /// types.
        /// </summary>
        public FormDocumentPropertyTypesSelect(DocumentCollectionTypeProperties properties) : this()
        {
            // Collection-type properties always use the DocumentInfo tab.
            m_tab = DocumentPropertyTab.Document;
            List<DocumentPropertyTypeEnum> lst = new List<DocumentPropertyTypeEnum>();
            foreach (DocumentCollectionTypeProperty p in properties)
                lst.Add(p.Type);
            m_typesToSelect = lst.ToArray();
        }

        #endregion

        #region Base Overrides

        /// <summary>
        /// Loading starts after the form is shown, so the window appears before the data arrives.
        /// The search box gets focus once loading ends.
        /// </summary>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            await TryLoadAsync();
            // Runs even when loading failed, because TryLoadAsync catches its own errors.
            searchBox.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            // Only bindProperties and toolTip were created with components as their container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Errors are shown in a message rather than rethrown, so OnShown and AddNew carry on after
        /// a failed load. When the load fails, the grid keeps whatever binding it had before.
        /// </summary>
        private async Task TryLoadAsync()
        {
            this.BeforeLoading(true);
            try
            {
                // A new list object replaces the old one on every load, so ticks are rebuilt only
                // from m_typesToSelect. Ticks the user changed before a reload are not carried
                // over.
                DocumentPropertyTypeList = await DocumentPropertyTypeList.GetListAsync(m_tab, null);

                if (m_typesToSelect != null)
                {
                    foreach (DocumentPropertyTypeEnum type in m_typesToSelect)
                    {
                        // Looked up by enum value in the freshly loaded list, so the ticks land on
                        // the new objects.
                        DocumentPropertyTypeInfo info = DocumentPropertyTypeList.GetDocumentPropertyTypeInfo(type);
                        // Types in use that are not in the list for this tab are skipped.
                        if (info != null)
                            info.Selected = true;
                    }
                }

                // The filter order matters. Disabled types are removed first, then the grid's
                // selection filter, then the column auto-filters, and the search box filters what
                // is left.
                FilterableBindingList<DocumentPropertyTypeInfo> filterIsEnabled = new FilterableBindingList<DocumentPropertyTypeInfo>(DocumentPropertyTypeList);
                filterIsEnabled.ApplyFilter(DocumentPropertyTypeInfo.IsEnabledProperty.Name, true);

                FilterableBindingList<DocumentPropertyTypeInfo> filterSelected = grid.CreateFilter(filterIsEnabled);

                IList<DocumentPropertyTypeInfo> filterAuto =
                    grid.BindAutoFilterColumns(filterSelected,
                        new IPropertyInfo[] { DocumentPropertyTypeInfo.DisplayNameProperty, DocumentPropertyTypeInfo.DataTypeProperty });

                // The last view in the chain goes to bindProperties, which SetUpGridColumns
                // already made the grid's DataSource, along with the grid, the search box and
                // DisplayNameProperty.
                bindProperties.BindUI(filterAuto, DocumentPropertyTypeInfo.DisplayNameProperty, grid, searchBox, null, null, null);
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsCtb.DocumentPropertyTypes, ex);
            }
            // Runs whether loading succeeded or was caught above.
            this.AfterLoading(true);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// For example, a ticked type that the search text has hidden is still returned.
        /// </summary>
        public DocumentPropertyTypeInfo[] Selected
        {
            // Read from the whole loaded list, not the filtered view. It is only usable after a
            // load has assigned DocumentPropertyTypeList, which is null until then.
            get { return DocumentPropertyTypeList.GetSelectedItems(); }
        }

        /// <summary>
        /// Wired to btnAddNew.Click in InitializeComponent, so it can only run from the
        /// class-properties constructor, where the button is visible.
        /// </summary>
        private async void AddNew(object sender, EventArgs e)
        {
            // Blocks a second click or other input while the awaits below are pending. The finally
            // block always re-enables the controls.
            this.DisableFirstGenerationControls();

            try
            {
                CtlStatus.SetStatusAndShowProgressSpinner(StringsWin.Loading, true);
                // Loads the full editable set of property types, which is the object that is
                // changed and saved below.
                DocumentPropertyTypesEditor propertyTypesEditor = await DocumentPropertyTypesEditor.GetDocumentPropertyTypesEditorAsync();
                CtlStatus.ClearStatusAndHideProgressSpinner();

                // Uses the same tab as the list, so the add dialog offers the types of that tab.
                DocumentPropertyTypes propertyTypes = propertyTypesEditor.GetPropertyTypes(m_tab);
                FormDocumentPropertyTypeAdd form = new FormDocumentPropertyTypeAdd(propertyTypes);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    DocumentPropertyTypeNew type = form.Selected;
                    if (type != null)
                    {
                        // The chosen type is looked up in propertyTypes, which comes from the
                        // editor, so the changes below are part of what SaveAsync saves.
                        DocumentPropertyType propertyType = propertyTypes.GetPropertyType(type.Type);
                        if (propertyType != null)
                        {
                            // The display name is overwritten only when the user entered a custom
                            // one. Otherwise the existing name is kept.
                            if (type.IsCustomDisplayName)
                                propertyType.DisplayName = type.DisplayName;

                            // Drop-down settings only apply to text-typed properties.
                            if (propertyType.IsDataTypeText)
                            {
                                propertyType.IsDropDownList = type.IsDropDownList;
                                propertyType.ListValues = type.ListValues;
                            }

                            // The grid shows only enabled types, so without this the new type
                            // would not appear after the reload and could not be selected.
                            propertyType.IsEnabled = true;

                            CtlStatus.SetStatusAndShowProgressSpinner(StringsCtw.SavingDocumentPropertyTypes, true);
                            // SaveAsync returns a new editor instance, which is what gets passed
                            // on to the saved-object notification.
                            propertyTypesEditor = await propertyTypesEditor.SaveAsync();
                            CtlStatus.ClearStatusAndHideProgressSpinner();

                            // Tells other listeners that the editor was saved, so other views can
                            // refresh.
                            ObjectEventHelper.Instance.OnObjectSaved(this, propertyTypesEditor);

                            // The reload ticks only the types in m_typesToSelect, and the new type
                            // is not among them. That is why it is ticked by hand below.
                            await TryLoadAsync();

                            // TryLoadAsync reports errors instead of throwing, so the list may be
                            // unset if no load has ever succeeded.
                            if (this.DocumentPropertyTypeList != null)
                            {
                                DocumentPropertyTypeInfo typeInfo = this.DocumentPropertyTypeList.GetDocumentPropertyTypeInfo(type.Type);
                                if (typeInfo != null)
                                {
                                    // The tick goes onto the object from the new list, so Selected
                                    // returns it.
                                    typeInfo.Selected = true;
                                    // Moves the current row onto the new type.
                                    bindProperties.SetPosition(typeInfo);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsCtb.DocumentPropertyTypes, ex);
            }
            finally
            {
                // Runs on success, on cancel and after an error, so the form never stays disabled.
                this.EnableFirstGenerationControls();
            }
        }

        #endregion

        #region GridColumns

        /// <summary>
        /// Called once from the constructor, before any data is bound. Columns are bound to the
        /// property definitions rather than to generated columns.
        /// </summary>
        private void SetUpGridColumns()
        {
            grid.BeginInit();

            // Bound to the Selected property, which is the same flag that TryLoadAsync and AddNew
            // set.
            colSelected =
                grid.AddSelectedColumn(SelectableReadOnlyBaseMgd<DocumentPropertyTypeInfo>.SelectedProperty);
            // Both string columns are built as auto-filter columns, which BindAutoFilterColumns
            // later hooks to the DisplayName and DataType filters.
            colDisplayName =
                grid.AddAutoFilterStringColumn(DocumentPropertyTypeInfo.DisplayNameProperty, true, true);
            colDataType =
                grid.AddAutoFilterStringColumn(DocumentPropertyTypeInfo.DataTypeProperty, true, true);

            // Sorting is switched off on all three columns, so rows keep the order of the loaded
            // list.
            colSelected.SortMode = DataGridViewColumnSortMode.NotSortable;
            colDisplayName.SortMode = DataGridViewColumnSortMode.NotSortable;
            colDataType.SortMode = DataGridViewColumnSortMode.NotSortable;

            // 150 pixels for the name. DataType keeps its default width, and the blank column
            // takes what remains.
            colDisplayName.Width = 150;
            grid.AddBlankFillColumn();

            // Only the columns added here are shown, plus the blank fill column that takes up the
            // remaining width.
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindProperties;

            grid.EndInit();
        }
        #endregion

        /// <summary>
        /// Lays out the form. pnlTop is docked at the top, 38 pixels high, with the search box
        /// docked right and btnAddNew hidden. pnlFill fills the rest with the grid. The minimum
        /// form size is 640 by 480.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            bindProperties = new BindingSource(components);
            pnlTop = new Panel();
            searchBox = new SearchBox();
            pnlFill = new Panel();
            grid = new GridSelectable();
            toolTip = new ToolTip(components);
            btnAddNew = new BtnLightweight();
            pnlMain.SuspendLayout();
            ((ISupportInitialize)bindProperties).BeginInit();
            pnlTop.SuspendLayout();
            pnlFill.SuspendLayout();
            ((ISupportInitialize)grid).BeginInit();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(pnlFill);
            pnlMain.Controls.Add(pnlTop);
            pnlMain.Size = new System.Drawing.Size(784, 526);
            // 
            // pnlBottomBaseDialog
            // 
            pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            // 
            // bindProperties
            // 
            bindProperties.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentPropertyTypeInfo);
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(btnAddNew);
            pnlTop.Controls.Add(searchBox);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Padding = new Padding(0, 12, 12, 3);
            pnlTop.Size = new System.Drawing.Size(784, 38);
            pnlTop.TabIndex = 0;
            // 
            // searchBox
            // 
            searchBox.BackColor = System.Drawing.Color.Transparent;
            searchBox.Dock = DockStyle.Right;
            searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            searchBox.Location = new System.Drawing.Point(542, 12);
            searchBox.MinimumSize = new System.Drawing.Size(230, 23);
            searchBox.Name = "searchBox";
            searchBox.Size = new System.Drawing.Size(230, 23);
            searchBox.TabIndex = 0;
            // 
            // pnlFill
            // 
            pnlFill.Controls.Add(grid);
            pnlFill.Dock = DockStyle.Fill;
            pnlFill.Location = new System.Drawing.Point(0, 38);
            pnlFill.Name = "pnlFill";
            pnlFill.Padding = new Padding(12, 0, 12, 6);
            pnlFill.Size = new System.Drawing.Size(784, 488);
            pnlFill.TabIndex = 1;
            // 
            // grid
            // 
            grid.AllowUserToOrderColumns = false;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.DataPropertyName = "Selected";
            grid.Dock = DockStyle.Fill;
            grid.Location = new System.Drawing.Point(12, 0);
            grid.MultiSelect = true;
            grid.Name = "grid";
            grid.ReadOnly = false;
            grid.Size = new System.Drawing.Size(760, 482);
            grid.TabIndex = 0;
            // 
            // btnAddNew
            // 
            btnAddNew.Image = Resources.Plus16;
            btnAddNew.IsLightweight = true;
            btnAddNew.Location = new System.Drawing.Point(12, 12);
            btnAddNew.Margin = new Padding(0, 3, 0, 0);
            btnAddNew.Name = "btnAddNew";
            btnAddNew.Size = new System.Drawing.Size(23, 23);
            btnAddNew.TabIndex = 1;
            toolTip.SetToolTip(btnAddNew, "Add new property type...");
            btnAddNew.Visible = false;
            btnAddNew.Click += new System.EventHandler(AddNew);
            // 
            // FormDocumentPropertyTypesSelect
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 561);
            MinimumSize = new System.Drawing.Size(640, 480);
            Name = "FormDocumentPropertyTypesSelect";
            ShowIcon = false;
            Text = "Select Property Types";
            pnlMain.ResumeLayout(false);
            ((ISupportInitialize)bindProperties).EndInit();
            pnlTop.ResumeLayout(false);
            pnlFill.ResumeLayout(false);
            ((ISupportInitialize)grid).EndInit();
            ResumeLayout(false);

        }
    }
}

/*
 * Shows document collections in a grid, with a toolbar to create, edit, delete, reload and filter
 * them. Which collections load depends on OwnerGroup and, for a single project, company or
 * contact, on the owner passed to a BindUI*Async call. BindUIAsync loads the list and wraps it in
 * a chain of seven filterable lists, one per toolbar toggle. It binds the outermost list through
 * the grid's auto-filter columns and bindList, together with the search box, so toggles combine
 * without a reload. Create and edit go through FormMain when it exists and otherwise open dialogs
 * from here. Saved and deleted object notifications from elsewhere refresh rows in place or
 * trigger a reload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Before the first BindUIAsync all filter fields are null, so toggle handlers that fire during
    /// OnLoad do nothing. The restored toggle states are read later, when BindUIAsync applies every
    /// filter in turn.
    /// </summary>
    public class CtlDocumentCollectionList : UserControlBaseOnObjectXyz
    {
        #region Members

        #region Grid Columns

        DataGridViewImageColumn colIcon = null;
        /// <summary>
        /// The owner type and owner columns can be taken out of the grid by RemoveOwnerColumns.
        /// These fields keep their references even after the columns are removed.
        /// </summary>
        DataGridViewAutoFilterMultiValueSortItemColumn colOwnerType = null;
        DataGridViewAutoFilterStringColumn colOwner = null;
        DataGridViewAutoFilterStringColumn colDocumentCollectionTypeName = null;
        DataGridViewAutoFilterSortValueItemColumn colName = null;
        DataGridViewAutoFilterIntegerColumn colNumberOfDocuments = null;
        /// <summary>
        /// OnGridCellContentClick compares a click's column index with this column's index to
        /// decide when to open a folder.
        /// </summary>
        DataGridViewAutoFilterLinkColumn colFolderPath = null;
        DataGridViewAutoFilterTagsValueItemColumn colTags = null;
        DataGridViewAutoFilterStringColumn colNotes = null;

        #endregion

        #region Controls

        Panel pnlMain;
        Panel pnlGrid;
        Panel pnlTop;
        SearchBox searchBox;
        ToolTip toolTip;
        public BindingSource bindList;
        public BtnLightweight btnReload;
        public BtnLightweight btnDelete;
        public BtnLightweight btnEdit;
        public BtnDropDown btnNew;
        public LblLabel lblSpacer2;
        public LblLabel lblSpacer1;
        ChkLightweight chkShowProjectDocumentCollections;
        ChkLightweight chkShowCompanyDocumentCollections;
        ChkLightweight chkShowContactDocumentCollections;
        public LblLabel lblSpacer3;
        public Grid grid;
        public BtnLightweight btnShowDocumentList;
        public LblLabel lblSpacer4;
        ChkLightweight chkShowArchived;
        ChkLightweight chkShowGeneralDocumentCollections;
        public LblLabel lblSpacer5;
        ChkLightweight chkShowRecentOnly;
        ContextMenuStrip menuNew;
        GridFooter gridFooter;
        ContextMenuStrip menuMore;
        ToolStripMenuItem menuSearchAllDocuments;
        public BtnDropDown btnMenuMore;
        ChkLightweight chkShowCurrentProjectOnly;

        #endregion

        #region Properties

        /// <summary>
        /// Set by the BindUI*Async owner overloads. LoadDocumentCollectionListAsync reads
        /// OwnerId.Value only when OwnerGroup is Project, Company or Contact, and in those cases it
        /// must already hold a value.
        /// </summary>
        public Nullable<Guid> OwnerId { get; private set; }

        /// <summary>
        /// Holds the unfiltered list from the last load. The footer total counts this list, and the
        /// save and delete handlers scan it, so rows hidden by filters still count.
        /// </summary>
        public DocumentCollectionList DocumentCollectionList { get; private set; }

        /// <summary>
        /// Read in OnLoad to set up the toolbar and context menu, and read again on every load.
        /// Changing it after OnLoad affects which data loads but not the toolbar.
        /// </summary>
        [DefaultValue(OwnerGroup.All)]
        public OwnerGroup OwnerGroup { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// Stores the flag from the last load so that reloads after an edit, delete, reload click
        /// or external change reuse the same authorisation mode.
        /// </summary>
        bool m_requireCanCreateAuthorisation = false;
        /// <summary>
        /// Each filter list wraps the one declared before it, and the first wraps
        /// DocumentCollectionList. A row reaches the grid only if it passes all seven filters.
        /// </summary>
        FilterableBindingList<DocumentCollectionInfo> m_filterGeneral = null;
        FilterableBindingList<DocumentCollectionInfo> m_filterProject = null;
        FilterableBindingList<DocumentCollectionInfo> m_filterCompany = null;
        FilterableBindingList<DocumentCollectionInfo> m_filterContact = null;
        FilterableBindingList<DocumentCollectionInfo> m_filterArchived = null;
        FilterableBindingList<DocumentCollectionInfo> m_filterIsCurrentProject = null;
        FilterableBindingList<DocumentCollectionInfo> m_filterIsRecent = null;
        /// <summary>
        /// These owner infos are set by the matching BindUI*Async overload. When one is present,
        /// the matching New handler uses it instead of asking the user to pick an owner.
        /// </summary>
        IProjectDriveInfo m_projectInfo = null;
        ICompanyInfo m_companyInfo = null;
        IContactInfo m_contactInfo = null;

        #endregion

        #endregion

        #region Constructor

        public CtlDocumentCollectionList()
        {
            InitializeComponent();

            // The header height is doubled here, before any columns are added.
            grid.ColumnHeadersHeight *= 2;

            OwnerGroup = OwnerGroup.All;

            // The columns must exist before SetGrid receives the grid.
            SetUpGridColumns();
            SetGrid(grid);
        }

        #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The context menu is built from toolbar button visibility as it is at this point.
            // Buttons shown or hidden later are not reflected in the menu.
            SetUpContextMenu();

            // This call only changes the toolbar and owner columns; it loads no data.
            SetUpControlsForOwnerGroup();

            // Each restore can raise CheckedChanged. Before binding, the matching Apply*Filter
            // returns early because its filter list is still null.
            SettingsCheckBox.TryLoadIsChecked(chkShowGeneralDocumentCollections);
            SettingsCheckBox.TryLoadIsChecked(chkShowCompanyDocumentCollections);
            SettingsCheckBox.TryLoadIsChecked(chkShowContactDocumentCollections);
            SettingsCheckBox.TryLoadIsChecked(chkShowProjectDocumentCollections);
            SettingsCheckBox.TryLoadIsChecked(chkShowArchived);
            SettingsCheckBox.TryLoadIsChecked(chkShowCurrentProjectOnly);
            SettingsCheckBox.TryLoadIsChecked(chkShowRecentOnly);
        }

        public override void OnShown()
        {
            base.OnShown();

            // ADJUST COLUMN WIDTH IF NO SETTINGS

            grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
        }

        /// <summary>
        /// For a single owner group, the owner columns are redundant, so they are removed. The
        /// owner type toggles are hidden and the New button loses its drop-down menu and calls one
        /// create handler directly. Each handler is removed before it is added, so if OnLoad runs
        /// again the Click event still holds only one subscription. OwnerGroup.All keeps the
        /// drop-down menu and shows every toggle.
        /// </summary>
        void SetUpControlsForOwnerGroup()
        {
            bool showVisibilityControls = true;
            switch (OwnerGroup)
            {
                case OwnerGroup.General:
                    RemoveOwnerColumns();
                    showVisibilityControls = false;
                    btnNew.DropDownMenu = null;
                    btnNew.Click -= new EventHandler(NewGeneralDocumentCollection);
                    btnNew.Click += new EventHandler(NewGeneralDocumentCollection);
                    break;

                case OwnerGroup.Project:
                    RemoveOwnerColumns();
                    showVisibilityControls = false;
                    btnNew.DropDownMenu = null;
                    btnNew.Click -= new EventHandler(NewProjectDocumentCollection);
                    btnNew.Click += new EventHandler(NewProjectDocumentCollection);
                    break;

                case OwnerGroup.Company:
                    RemoveOwnerColumns();
                    showVisibilityControls = false;
                    btnNew.DropDownMenu = null;
                    btnNew.Click -= new EventHandler(NewCompanyDocumentCollection);
                    btnNew.Click += new EventHandler(NewCompanyDocumentCollection);
                    break;

                case OwnerGroup.Contact:
                    RemoveOwnerColumns();
                    showVisibilityControls = false;
                    btnNew.DropDownMenu = null;
                    btnNew.Click -= new EventHandler(NewContactDocumentCollection);
                    btnNew.Click += new EventHandler(NewContactDocumentCollection);
                    break;

                case OwnerGroup.All:
                    break;
            }

            // The spacer is only ever hidden here, never shown again, so its designer visibility
            // stays in place for OwnerGroup.All.
            if (!showVisibilityControls) lblSpacer2.Visible = showVisibilityControls;

            chkShowGeneralDocumentCollections.Visible = showVisibilityControls;
            chkShowCompanyDocumentCollections.Visible = showVisibilityControls;
            chkShowContactDocumentCollections.Visible = showVisibilityControls;
            chkShowProjectDocumentCollections.Visible = showVisibilityControls;
        }

        public override string HelpKeyword => "document-collection";

        /// <summary>
        /// Forwards straight to the footer, so reading the property reports the footer's own
        /// Visible value.
        /// </summary>
        [DefaultValue(true)]
        public bool IsGridFooterVisible
        {
            get => gridFooter.Visible;
            set => gridFooter.Visible = value;
        }

        #endregion

        #region Public Interface

        public void FocusSearchBox()
        {
            searchBox.Focus();
        }

        /// <summary>
        /// Returns null when there is no current row or the current item is not a
        /// DocumentCollectionInfo.
        /// </summary>
        public DocumentCollectionInfo SelectedDocumentCollectionInfo =>
            bindList.Current as DocumentCollectionInfo;

        public void SetGridDataSource()
        {
            grid.DataSource = bindList;
        }

        /// <summary>
        /// The owner id set here drives the load only when OwnerGroup is Project. The project info
        /// is also kept so that NewProjectDocumentCollection can skip the project picker.
        /// </summary>
        public async Task BindUIProjectAsync(IProjectDriveInfo projectInfo, bool requireCanCreateAuthorisation = false)
        {
            OwnerId = projectInfo.Id;
            m_projectInfo = projectInfo;

            // Only one owner's collections are shown, so the owner columns add nothing.
            // RemoveOwnerColumns tolerates being called when the columns are already gone.
            RemoveOwnerColumns();
            await BindUIAsync(requireCanCreateAuthorisation);
        }

        public async Task BindUICompanyAsync(ICompanyInfo companyInfo, bool requireCanCreateAuthorisation = false)
        {
            OwnerId = companyInfo.Id;
            m_companyInfo = companyInfo;

            RemoveOwnerColumns();
            await BindUIAsync(requireCanCreateAuthorisation);
        }

        public async Task BindUIContactAsync(IContactInfo contactInfo, bool requireCanCreateAuthorisation = false)
        {
            OwnerId = contactInfo.Id;
            m_contactInfo = contactInfo;

            RemoveOwnerColumns();
            await BindUIAsync(requireCanCreateAuthorisation);
        }

        /// <summary>
        /// Disables the toolbar and shows the loading state on the grid, then loads the data and
        /// rebuilds the filter chain from scratch. It binds the outermost filter list and reapplies
        /// each filter from its toggle's current state. A failure is shown in a message box instead
        /// of being thrown, and the toolbar and grid are restored afterwards either way.
        /// </summary>
        public async Task BindUIAsync(bool requireCanCreateAuthorisation)
        {
            pnlTop.Enabled = false;
            grid.IsLoading = true;

            try
            {
                await LoadDocumentCollectionListAsync(requireCanCreateAuthorisation);

                // New filter lists are built on every load, because each wraps the freshly loaded
                // DocumentCollectionList. The order sets the chain: general, project, company,
                // contact, archived, current project, recent.
                m_filterGeneral = new FilterableBindingList<DocumentCollectionInfo>(DocumentCollectionList);
                m_filterProject = new FilterableBindingList<DocumentCollectionInfo>(m_filterGeneral);
                m_filterCompany = new FilterableBindingList<DocumentCollectionInfo>(m_filterProject);
                m_filterContact = new FilterableBindingList<DocumentCollectionInfo>(m_filterCompany);
                m_filterArchived = new FilterableBindingList<DocumentCollectionInfo>(m_filterContact);
                m_filterIsCurrentProject = new FilterableBindingList<DocumentCollectionInfo>(m_filterArchived);
                m_filterIsRecent = new FilterableBindingList<DocumentCollectionInfo>(m_filterIsCurrentProject);

                // Only the outermost filter list is given to the auto-filter columns, so column
                // filters act on rows that already passed all seven toggle filters.
                var filterAuto = grid.BindAutoFilterColumns(m_filterIsRecent,
                    CtOwnedInfoBase<DocumentCollectionInfo>.OwnerTypeSortProperty,
                    CtOwnedInfoBase<DocumentCollectionInfo>.OwnerProperty,
                    DocumentCollectionInfo.DocumentCollectionTypeNameProperty,
                    DocumentCollectionInfo.NameProperty,
                    DocumentCollectionInfo.NumberOfDocumentsProperty,
                    CtOwnedFolderInfoBase<DocumentCollectionInfo>.FolderPathProperty,
                    DocumentCollectionInfo.TagsProperty,
                    DocumentCollectionInfo.NotesProperty,
                    CtOwnedFolderInfoBase<DocumentCollectionInfo>.FolderPathProperty
                    );

                // The bound list starts out sorted by owner type.
                bindList.BindUI(filterAuto, CtOwnedInfoBase<DocumentCollectionInfo>.OwnerTypeSortProperty, grid, searchBox);

                // The filters are applied after binding, because each one needs its filter field
                // already assigned. ApplyIsCurrentProjectFilter runs after ApplyProjectFilter and
                // can switch the project toggle back on.
                ApplyGeneralFilter();
                ApplyProjectFilter();
                ApplyCompanyFilter();
                ApplyContactFilter();
                ApplyArchivedFilter();
                ApplyIsCurrentProjectFilter();
                ApplyIsRecentFilter();
                grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            grid.IsLoading = false;
            pnlTop.Enabled = true;
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Picks the load call from OwnerGroup. Project, Company and Contact load one owner's
        /// collections by OwnerId. Every other group, All and General included, is passed through
        /// to GetListAsync. The footer total is set from the full list before any filtering.
        /// </summary>
        async Task LoadDocumentCollectionListAsync(bool requireCanCreateAuthorisation)
        {
            m_requireCanCreateAuthorisation = requireCanCreateAuthorisation;

            // OwnerId.Value throws if OwnerId is null, so the three owner cases need a
            // BindUI*Async owner overload to have run first.
            switch (OwnerGroup)
            {
                case OwnerGroup.Project:
                    DocumentCollectionList = await DocumentCollectionList.GetProjectListAsync(
                        OwnerId.Value, requireCanCreateAuthorisation);
                    break;

                case OwnerGroup.Company:
                    DocumentCollectionList = await DocumentCollectionList.GetCompanyListAsync(
                        OwnerId.Value, requireCanCreateAuthorisation);
                    break;

                case OwnerGroup.Contact:
                    DocumentCollectionList = await DocumentCollectionList.GetContactListAsync(
                        OwnerId.Value, requireCanCreateAuthorisation);
                    break;

                default:
                    DocumentCollectionList = await DocumentCollectionList.GetListAsync(
                        OwnerGroup, requireCanCreateAuthorisation);
                    break;
            }

            gridFooter.Total = DocumentCollectionList.Count;
        }

        #endregion

        #region Event Handlers

        #region New, Edit, Delete, Reload

        /// <summary>
        /// When the main form exists, creation is handed to it. Otherwise the user picks a type,
        /// and cancelling the picker (null type) ends the action quietly. The new instance then
        /// goes through the edit dialog, which reloads the grid if the user confirms.
        /// </summary>
        void NewGeneralDocumentCollection(object sender, EventArgs e)
        {
            if (FormMain.InstanceExists)
                FormMain.Instance.NewDocumentCollectionGeneral();
            else
            {
                DocumentCollectionTypeInfo type = CtUIHelper.SelectDocumentCollectionType();
                if (type == null) return;

                try
                {
                    DocumentCollection instance = DocumentCollection.NewGeneralDocumentCollection(type);
                    EditDocumentCollection(instance);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }
        }

        /// <summary>
        /// Uses the bound project when there is one. Otherwise it asks the user to choose a
        /// project, and stops if the dialog is not confirmed or returns no project. After that it
        /// follows the same main form or type dialog path as the general case.
        /// </summary>
        void NewProjectDocumentCollection(object sender, EventArgs e)
        {
            IProjectDriveInfo projectInfo;
            if (m_projectInfo != null)
                projectInfo = m_projectInfo;
            else
            {
                FormProjectSelect formProjectSelect = new FormProjectSelect(false);
                if (!(formProjectSelect.ShowDialog() == DialogResult.OK)) return;

                projectInfo = formProjectSelect.SelectedProject;
                if (projectInfo == null) return;
            }

            if (FormMain.InstanceExists)
                FormMain.Instance.NewDocumentCollectionProject(projectInfo);
            else
            {
                DocumentCollectionTypeInfo type = CtUIHelper.SelectDocumentCollectionType();
                if (type == null) return;

                try
                {
                    DocumentCollection instance = DocumentCollection.NewProjectDocumentCollection(projectInfo, type);
                    EditDocumentCollection(instance);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }
        }

        /// <summary>
        /// Same flow as the project case, but the owner is chosen with the company picker.
        /// </summary>
        void NewCompanyDocumentCollection(object sender, EventArgs e)
        {
            ICompanyInfo companyInfo;
            if (m_companyInfo != null)
                companyInfo = m_companyInfo;
            else
            {
                var formCompanySelect = new FormCompanySelect(false, null);
                if (!(formCompanySelect.ShowDialog() == DialogResult.OK)) return;

                companyInfo = formCompanySelect.SelectedCompany;
                if (companyInfo == null) return;
            }

            if (FormMain.InstanceExists)
                FormMain.Instance.NewDocumentCollectionCompany(companyInfo);
            else
            {
                DocumentCollectionTypeInfo type = CtUIHelper.SelectDocumentCollectionType();
                if (type == null) return;

                try
                {
                    DocumentCollection instance = DocumentCollection.NewCompanyDocumentCollection(companyInfo, type);
                    EditDocumentCollection(instance);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }
        }

        /// <summary>
        /// Same flow as the project case, but the owner is chosen with the contact picker, read
        /// from its Selected property.
        /// </summary>
        void NewContactDocumentCollection(object sender, EventArgs e)
        {
            IContactInfo contactInfo;
            if (m_contactInfo != null)
                contactInfo = m_contactInfo;
            else
            {
                var formContactSelect = new FormContactSelect();
                if (!(formContactSelect.ShowDialog() == DialogResult.OK)) return;

                contactInfo = formContactSelect.Selected;
                if (contactInfo == null) return;
            }

            if (FormMain.InstanceExists)
                FormMain.Instance.NewDocumentCollectionContact(contactInfo);
            else
            {
                DocumentCollectionTypeInfo type = CtUIHelper.SelectDocumentCollectionType();
                if (type == null) return;

                try
                {
                    DocumentCollection instance = DocumentCollection.NewContactDocumentCollection(contactInfo, type);
                    EditDocumentCollection(instance);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }
        }

        /// <summary>
        /// Only a confirmed dialog changes anything. The grid reloads first, then the cursor moves
        /// to the edited instance by id, then a change message is sent for it. The reposition has
        /// to come after the reload, or a new row would not exist yet.
        /// </summary>
        async void EditDocumentCollection(DocumentCollection instance)
        {
            FormDocumentCollectionEdit form = new FormDocumentCollectionEdit(instance);
            if (!(form.ShowDialog() == DialogResult.OK)) return;

            await BindUIAsync(m_requireCanCreateAuthorisation);

            bindList.SetPosition(instance.Id);

            MessageObjectChanged.TrySendObjectChangedMessage(instance);
        }

        void Edit()
        {
            // The pattern match also covers a null selection, so Edit does nothing when no row is
            // current.
            if (!(SelectedDocumentCollectionInfo is DocumentCollectionInfo info)) return;

            if (FormMain.InstanceExists)
                FormMain.Instance.EditDocumentCollection(info.Id);
            else
            {
                try
                {
                    // The full object is fetched by id, because the grid row only holds a
                    // DocumentCollectionInfo.
                    DocumentCollection instance = DocumentCollection.GetDocumentCollection(info.Id);
                    EditDocumentCollection(instance);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }
        }

        void Edit(object sender, EventArgs e)
        {
            Edit();
        }

        /// <summary>
        /// The confirmation dialog splits the selected rows into those that may and may not be
        /// deleted, and only the first group is handled here. A collection that still holds
        /// documents gets a second warning, with Cancel as the default button. Declining that
        /// warning skips only that collection, and the loop moves on. An exception stops the
        /// remaining deletions. The grid reloads afterwards in every case, without being awaited.
        /// </summary>
        async void Delete(object sender, EventArgs e)
        {
            if (!AuthorisationHelperUI.ShowConfirmDeleteMessageBox(grid,
                out DocumentCollectionInfo[] canDelete, out DocumentCollectionInfo[] cannotDelete)) return;

            try
            {
                foreach (DocumentCollectionInfo info in canDelete)
                {
                    int count = await DocumentCollection.GetDocumentCountAsync(info.Id);
                    if (count > 0)
                    {
                        string name = info.Name.ToString();
                        // The owner name goes in front of the collection name when the owner is
                        // not empty. For example, owner "Acme" and name "Plans" give "Acme Plans".
                        if (info.Owner != string.Empty)
                            name = info.Owner + " " + name;

                        FormMessage form = new FormMessage();
                        form.Caption = StringsCtw.DeleteDocumentsCaption;

                        // Exactly one document uses the singular message. Any other count is
                        // spelled out by GetZeroToTenFriendlyName and then lower-cased.
                        if (count == 1)
                            form.InstructionText = string.Format(
                                StringsCtw.DeleteDocumentCollectionAndOneDocument, name);
                        else
                            form.InstructionText = string.Format(
                                StringsCtw.DeleteDocumentCollectionAndMultipleDocuments, name,
                                NumberHelper.GetZeroToTenFriendlyName(count).ToLower());

                        form.IsOKVisible = true;
                        form.IsCancelVisible = true;
                        form.SetAcceptButton(FormMessageStandardButton.Cancel);
                        form.SetButtonText(FormMessageStandardButton.OK,
                            StringsCtw.DeleteDocumentCollectionAndDocuments);
                        form.SetIconWarning();

                        if (!(form.ShowDialog() == DialogResult.OK))
                        {
                            continue;
                        }
                    }

                    await DocumentCollection.DeleteDocumentCollectionAsync(info.Id);

                    // Passing this control as the sender makes its own OnObjectDeleted ignore the
                    // event. The reload at the end of the method refreshes the grid instead.
                    ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(DocumentCollection), info.Id);

                    // Closes whatever the main form has open for the deleted id.
                    FormMain.Close(info.Id);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            _ = BindUIAsync(m_requireCanCreateAuthorisation);
        }

        async void Reload(object sender, EventArgs e)
        {
            await BindUIAsync(m_requireCanCreateAuthorisation);
        }

        /// <summary>
        /// Lets a host take over double-click handling. Removing a newly created delegate works
        /// because delegate equality compares the target and the method.
        /// </summary>
        public void UnsubscribeGridCellMouseDoubleClick()
        {
            grid.CellMouseDoubleClick -= new DataGridViewCellMouseEventHandler(OnGridCellMouseDoubleClick);
        }

        void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left-button double-click on a data row opens the list. Clicks on headers and
            // other buttons are ignored.
            if (e.IsMouseButtonLeftAndRowIndexData())
                ShowDocumentList();
        }

        void ShowDocumentList(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowDocumentList();
        }

        void ShowDocumentList(object sender, EventArgs e)
        {
            ShowDocumentList();
        }

        /// <summary>
        /// Does nothing without a main form. Otherwise it opens one document list for each selected
        /// row.
        /// </summary>
        void ShowDocumentList()
        {
            if (FormMain.InstanceExists)
            {
                DocumentCollectionInfo[] infos = grid.GetSelectedDataBoundItems<DocumentCollectionInfo>(true);
                foreach (DocumentCollectionInfo info in infos)
                    FormMain.Instance.ShowDocumentList(info);
            }
        }

        void SearchAllDocuments(object sender, EventArgs e)
        {
            FormMain.Instance.SearchAllDocuments();
        }


        void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means a header cell, so only data rows are handled.
            int index = e.RowIndex; // rows
            if (index < 0) return; // Header, etc

            if (e.ColumnIndex == colFolderPath.Index)
            {
                DocumentCollectionInfo info = grid.Rows[index].DataBoundItem as DocumentCollectionInfo;
                if (info != null)
                    ProcessHelper.TryOpenFileLocation(info.FolderPath);
            }
        }

        #endregion

        #region Filter Handlers

        /// <summary>
        /// With the toggle checked, general collections pass through. Unchecked, this stage keeps
        /// only rows whose IsOwnerTypeGeneral is false. The four owner type filters below work the
        /// same way, each on its own stage.
        /// </summary>
        void ApplyGeneralFilter()
        {
            if (m_filterGeneral == null) return;

            if (chkShowGeneralDocumentCollections.Checked)
                m_filterGeneral.RemoveFilter();
            else
                m_filterGeneral.ApplyFilter(CtOwnedInfoBase<DocumentCollectionInfo>.IsOwnerTypeGeneralProperty.Name, false);
        }

        void ApplyGeneralFilter(object sender, EventArgs e)
        {
            ApplyGeneralFilter();
        }

        void ApplyProjectFilter()
        {
            if (m_filterProject == null) return;

            if (chkShowProjectDocumentCollections.Checked)
                m_filterProject.RemoveFilter();
            else
                m_filterProject.ApplyFilter(CtOwnedInfoBase<DocumentCollectionInfo>.IsOwnerTypeProjectProperty.Name, false);
        }

        void ApplyProjectFilter(object sender, EventArgs e)
        {
            ApplyProjectFilter();
        }

        void ApplyCompanyFilter()
        {
            if (m_filterCompany == null) return;

            if (chkShowCompanyDocumentCollections.Checked)
                m_filterCompany.RemoveFilter();
            else
                m_filterCompany.ApplyFilter(CtOwnedInfoBase<DocumentCollectionInfo>.IsOwnerTypeCompanyProperty.Name, false);
        }

        void ApplyCompanyFilter(object sender, EventArgs e)
        {
            ApplyCompanyFilter();
        }

        void ApplyContactFilter()
        {
            if (m_filterContact == null) return;

            if (chkShowContactDocumentCollections.Checked)
                m_filterContact.RemoveFilter();
            else
                m_filterContact.ApplyFilter(CtOwnedInfoBase<DocumentCollectionInfo>.IsOwnerTypeContactProperty.Name, false);
        }

        void ApplyContactFilter(object sender, EventArgs e)
        {
            ApplyContactFilter();
        }

        /// <summary>
        /// Unchecked, rows whose IsOwnerArchived is true are filtered out. Checked, this stage lets
        /// every row through.
        /// </summary>
        void ApplyArchivedFilter()
        {
            if (m_filterArchived == null) return;

            if (chkShowArchived.Checked)
                m_filterArchived.RemoveFilter();
            else
                m_filterArchived.ApplyFilter(CtOwnedInfoBase<DocumentCollectionInfo>.IsOwnerArchivedProperty.Name, false);
        }

        void ApplyArchivedFilter(object sender, EventArgs e)
        {
            ApplyArchivedFilter();
        }

        /// <summary>
        /// Unlike the owner type toggles, checking this one restricts the rows to those whose
        /// IsCurrentProject is true. It also switches the project toggle on, whose CheckedChanged
        /// handler is ApplyProjectFilter. Without that, the project stage earlier in the chain
        /// could already have removed every project row, leaving the grid empty.
        /// </summary>
        void ApplyIsCurrentProjectFilter()
        {
            if (m_filterIsCurrentProject == null) return;

            if (chkShowCurrentProjectOnly.Checked)
            {
                if (!chkShowProjectDocumentCollections.Checked)
                    chkShowProjectDocumentCollections.Checked = true;

                m_filterIsCurrentProject.ApplyFilter(CtOwnedInfoBase<DocumentCollectionInfo>.IsCurrentProjectProperty.Name, true);
            }
            else
                m_filterIsCurrentProject.RemoveFilter();
        }

        void ApplyIsCurrentProjectFilter(object sender, EventArgs e)
        {
            ApplyIsCurrentProjectFilter();
        }

        /// <summary>
        /// Checked, only rows with IsRecent true are kept. Unchecked, this stage lets every row
        /// through.
        /// </summary>
        void ApplyIsRecentFilter()
        {
            if (m_filterIsRecent == null) return;

            if (chkShowRecentOnly.Checked)
                m_filterIsRecent.ApplyFilter(DocumentCollectionInfo.IsRecentProperty.Name, true);
            else
                m_filterIsRecent.RemoveFilter();
        }

        void ApplyIsRecentFilter(object sender, EventArgs e)
        {
            ApplyIsRecentFilter();
        }

        #endregion

        #region Responding To Saved Objects

        /// <summary>
        /// Does nothing before the first load. An owner save that changed any row's owner data is
        /// fully handled by that refresh. Only when no row changed is the object treated as a
        /// possible document collection.
        /// </summary>
        public override void OnObjectSaved(object obj)
        {
            if (DocumentCollectionList == null) return;

            if (OnOwnerSaved(obj))
                return;

            OnDocumentCollectionSaved(obj);
        }

        /// <summary>
        /// Any object with an id is offered to every row, and each row reports whether it changed.
        /// Bindings reset once at the end, and only when some row changed, with false because only
        /// values changed, not the list's schema.
        /// </summary>
        bool OnOwnerSaved(object obj)
        {
            IHasId id = obj as IHasId;
            if (id == null) return false;

            bool changed = false;
            foreach (DocumentCollectionInfo info in DocumentCollectionList)
            {
                if (info.OnOwnerSaved(id))
                    changed = true;
            }

            if (changed)
                bindList.ResetBindings(false);

            return changed;
        }

        /// <summary>
        /// A collection already in the list is updated in place with a cheap binding reset. An
        /// unknown one, such as a newly created collection, triggers a full reload that is not
        /// awaited. The method returns true for any DocumentCollection, whether or not it was
        /// already in the list.
        /// </summary>
        bool OnDocumentCollectionSaved(object obj)
        {
            DocumentCollection instance = obj as DocumentCollection;
            if (instance == null) return false;

            DocumentCollectionInfo info = DocumentCollectionList.GetItem(instance.Id);
            if (info != null)
            {
                info.OnObjectSaved(instance);
                bindList.ResetBindings(false);
            }
            else
            {
                _ = BindUIAsync(m_requireCanCreateAuthorisation);
            }

            return true;
        }

        #endregion

        #region Responding to Deleted Objects

        /// <summary>
        /// Events raised by this control are ignored, because Delete reloads on its own.
        /// </summary>
        public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
            if (sender == this)
                return;

            if (DocumentCollectionList == null) return;

            if (type == typeof(DocumentCollection))
            {
                if (!sender.Equals(this))
                    _ = BindUIAsync(m_requireCanCreateAuthorisation);
            }
            else if (type == typeof(Project) ||
                     type == typeof(Company) ||
                     type == typeof(Contact))
            {
                // A deleted project, company or contact forces a reload only if at least one
                // loaded row belongs to it. The loop stops at the first match, so one reload is
                // started at most.
                foreach (DocumentCollectionInfo info in DocumentCollectionList)
                {
                    if (info.OwnerId == id)
                    {
                        _ = BindUIAsync(m_requireCanCreateAuthorisation);
                        break;
                    }
                }
            }
            else if (type == typeof(RalnoVel.TelriRex.DocumentManagement.Document))
            {
                // A deleted document can change a collection's document count, so the list is
                // reloaded.
                _ = BindUIAsync(m_requireCanCreateAuthorisation);
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Grid

        /// <summary>
        /// BeginInit and EndInit bracket all column additions. Setting AutoGenerateColumns to false
        /// keeps the grid to these columns plus the blank fill column. The boolean arguments are
        /// passed through to the Grid helpers unchanged.
        /// </summary>
        void SetUpGridColumns()
        {
            grid.BeginInit();

            colIcon = grid.AddImageColumn(
                DocumentCollectionInfo.IconProperty, string.Empty, StringsBiz.Icon);

            colOwnerType = grid.AddAutoFilterMultiValueSortItemColumn(
                CtOwnedInfoBase<DocumentCollectionInfo>.OwnerTypeSortProperty, true);

            colOwner = grid.AddAutoFilterStringColumn(
                CtOwnedInfoBase<DocumentCollectionInfo>.OwnerProperty, true, true);

            colDocumentCollectionTypeName = grid.AddAutoFilterStringColumn(
                DocumentCollectionInfo.DocumentCollectionTypeNameProperty, true, true);

            colName = grid.AddAutoFilterSortValueItemColumn(
                DocumentCollectionInfo.NameProperty, true);

            colNumberOfDocuments = grid.AddAutoFilterIntegerColumn(
                DocumentCollectionInfo.NumberOfDocumentsProperty, true, true);

            colFolderPath = grid.AddAutoFilterLinkColumn(
                CtOwnedFolderInfoBase<DocumentCollectionInfo>.FolderPathProperty);

            colTags = grid.AddAutoFilterTagsValueItemColumn(
                DocumentCollectionInfo.TagsProperty, true);

            colNotes = grid.AddAutoFilterStringColumn(
                DocumentCollectionInfo.NotesProperty, true, true);

            // The type column keeps its long header text as a tooltip and shows the short "Type"
            // label instead. It starts hidden, as the notes column does.
            colDocumentCollectionTypeName.ToolTipText = colDocumentCollectionTypeName.HeaderText;
            colDocumentCollectionTypeName.HeaderText = StringsBiz.Type;
            colDocumentCollectionTypeName.Visible = false;

            // The icon column has a fixed 18-pixel width that the user cannot resize.
            colIcon.Width = 18;
            colIcon.Resizable = DataGridViewTriState.False;
            colOwner.CanSaveFilter = true;
            colNumberOfDocuments.HeaderText = StringsBiz.Documents;
            colNumberOfDocuments.ToolTipText = StringsCtb.NumberOfDocuments;
            colNotes.Visible = false;

            grid.AddBlankFillColumn();

            grid.AutoGenerateColumns = false;
            grid.DataSource = bindList;
            grid.EndInit();
        }

        /// <summary>
        /// Safe to call more than once. Columns that are already gone are skipped, because removing
        /// a column not in the collection would fail.
        /// </summary>
        void RemoveOwnerColumns()
        {
            var columns = grid.Columns;
            if (columns.Contains(colOwnerType)) grid.Columns.Remove(colOwnerType);
            if (columns.Contains(colOwner)) grid.Columns.Remove(colOwner);
        }

        #endregion

        #region Context Menu

        /// <summary>
        /// Builds the grid's right-click menu from the toolbar buttons that are visible, using the
        /// same tooltips and handlers. A single owner group gets a single New entry, and All gets
        /// the New submenu items. Separators go in front of reload, the document list and the
        /// cloned "more" items. The menu is attached only if it has at least one item.
        /// </summary>
        void SetUpContextMenu()
        {
            SetUpContextMenuNew();

            var menu = new ContextMenuStrip();
            var items = menu.Items;

            if (btnNew.Visible)
            {
                switch (OwnerGroup)
                {
                    case OwnerGroup.General:
                        items.Add(btnNew, toolTip, NewGeneralDocumentCollection);
                        break;
                    case OwnerGroup.Project:
                        items.Add(btnNew, toolTip, NewProjectDocumentCollection);
                        break;
                    case OwnerGroup.Company:
                        items.Add(btnNew, toolTip, NewCompanyDocumentCollection);
                        break;
                    case OwnerGroup.Contact:
                        items.Add(btnNew, toolTip, NewContactDocumentCollection);
                        break;
                    default:
                        // The New drop-down items are filled before this point by
                        // SetUpContextMenuNew at the start of the method.
                        items.Add(btnNew, toolTip, menuNew.Items);
                        break;
                }
            }

            if (btnEdit.Visible) items.Add(btnEdit, toolTip, Edit);
            if (btnDelete.Visible) items.Add(btnDelete, toolTip, Delete);

            if (btnReload.Visible)
            {
                items.Add("-");
                items.Add(btnReload, toolTip, Reload);
            }

            if (btnShowDocumentList.Visible)
            {
                items.Add("-");
                items.Add(btnShowDocumentList, toolTip, ShowDocumentList);
            }

            if (btnMenuMore.Visible)
            {
                items.Add("-");
                items.AddRangeClone(menuMore.Items);
            }

            if (items.Count > 0)
                grid.ContextMenuStrip = menu;
        }

        /// <summary>
        /// The guard stops a repeated OnLoad from adding the four owner type entries a second time.
        /// </summary>
        void SetUpContextMenuNew()
        {
            var items = menuNew.Items;
            if (items.Count > 0) return;

            items.Add(OwnerType.General.GetFriendlyName(), NewGeneralDocumentCollection);
            items.Add(OwnerType.Company.GetFriendlyName(), NewCompanyDocumentCollection);
            items.Add(OwnerType.Contact.GetFriendlyName(), NewContactDocumentCollection);
            items.Add(OwnerType.Project.GetFriendlyName(), NewProjectDocumentCollection);

        }

        #endregion

        #region Grid Cell Formatting

        /// <summary>
        /// The icon column's underlying value is an icon name. It is parsed into CommonIcon16 and
        /// replaced by the matching image for display. A value that does not parse leaves the enum
        /// at its default, and that image is shown instead.
        /// </summary>
        void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            int index = e.RowIndex; // rows
            if (index < 0) return; // Header, etc

            if (e.ColumnIndex == colIcon.Index)
            {
                // The row index is checked against RowCount before the cell is read, so a
                // formatting call for a row that is no longer there does not index out of range.
                if (index >= grid.RowCount) return;
                object value = grid[colIcon.Index, index].Value;
                if (value == null) return;

                Enum.TryParse(value.ToString(), out CommonIcon16 icon);
                e.Value = CtUIHelper.GetImage(icon);
            }
        }

        #endregion

        #endregion

        #region Auto-generated (using InitializeComponent();)

        /// <summary>
        /// Holds the components created with this container in InitializeComponent: the tooltip,
        /// both context menus and bindList. Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not during finalisation.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.Grid();
            this.gridFooter = new Dravidor.Windows.GridFooter();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnMenuMore = new System.Windows.Forms.BtnDropDown();
            this.menuMore = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuSearchAllDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.btnShowDocumentList = new System.Windows.Forms.BtnLightweight();
            this.lblSpacer5 = new System.Windows.Forms.LblLabel();
            this.chkShowRecentOnly = new System.Windows.Forms.ChkLightweight();
            this.lblSpacer4 = new System.Windows.Forms.LblLabel();
            this.chkShowArchived = new System.Windows.Forms.ChkLightweight();
            this.lblSpacer3 = new System.Windows.Forms.LblLabel();
            this.chkShowProjectDocumentCollections = new System.Windows.Forms.ChkLightweight();
            this.chkShowContactDocumentCollections = new System.Windows.Forms.ChkLightweight();
            this.chkShowCompanyDocumentCollections = new System.Windows.Forms.ChkLightweight();
            this.chkShowGeneralDocumentCollections = new System.Windows.Forms.ChkLightweight();
            this.lblSpacer2 = new System.Windows.Forms.LblLabel();
            this.btnReload = new System.Windows.Forms.BtnLightweight();
            this.lblSpacer1 = new System.Windows.Forms.LblLabel();
            this.btnDelete = new System.Windows.Forms.BtnLightweight();
            this.btnEdit = new System.Windows.Forms.BtnLightweight();
            this.btnNew = new System.Windows.Forms.BtnDropDown();
            this.menuNew = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.chkShowCurrentProjectOnly = new System.Windows.Forms.ChkLightweight();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.menuMore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.gridFooter);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(702, 450);
            this.pnlMain.TabIndex = 1;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 26);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.pnlGrid.Size = new System.Drawing.Size(702, 401);
            this.pnlGrid.TabIndex = 2;
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(6, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(690, 401);
            this.grid.TabIndex = 0;
            this.grid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellContentClick);
            this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnGridCellFormatting);
            this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
            // 
            // gridFooter
            // 
            this.gridFooter.BindingSource = this.bindList;
            this.gridFooter.DataGridView = this.grid;
            this.gridFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridFooter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridFooter.Location = new System.Drawing.Point(0, 427);
            this.gridFooter.Name = "gridFooter";
            this.gridFooter.Size = new System.Drawing.Size(702, 23);
            this.gridFooter.TabIndex = 1;
            this.gridFooter.Total = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnShowDocumentList);
            this.pnlTop.Controls.Add(this.lblSpacer5);
            this.pnlTop.Controls.Add(this.chkShowRecentOnly);
            this.pnlTop.Controls.Add(this.lblSpacer4);
            this.pnlTop.Controls.Add(this.chkShowCurrentProjectOnly);
            this.pnlTop.Controls.Add(this.btnMenuMore);
            this.pnlTop.Controls.Add(this.searchBox);
            this.pnlTop.Controls.Add(this.chkShowArchived);
            this.pnlTop.Controls.Add(this.lblSpacer3);
            this.pnlTop.Controls.Add(this.chkShowProjectDocumentCollections);
            this.pnlTop.Controls.Add(this.chkShowContactDocumentCollections);
            this.pnlTop.Controls.Add(this.chkShowCompanyDocumentCollections);
            this.pnlTop.Controls.Add(this.chkShowGeneralDocumentCollections);
            this.pnlTop.Controls.Add(this.lblSpacer2);
            this.pnlTop.Controls.Add(this.btnReload);
            this.pnlTop.Controls.Add(this.lblSpacer1);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Controls.Add(this.btnEdit);
            this.pnlTop.Controls.Add(this.btnNew);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(6, 0, 6, 3);
            this.pnlTop.Size = new System.Drawing.Size(702, 26);
            this.pnlTop.TabIndex = 1;
            // 
            // btnMenuMore
            // 
            this.btnMenuMore.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMenuMore.DropDownMenu = this.menuMore;
            this.btnMenuMore.DropDownMenuAlignRight = true;
            this.btnMenuMore.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Menu16;
            this.btnMenuMore.IsLightweight = true;
            this.btnMenuMore.Location = new System.Drawing.Point(443, 0);
            this.btnMenuMore.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnMenuMore.Name = "btnMenuMore";
            this.btnMenuMore.Size = new System.Drawing.Size(23, 23);
            this.btnMenuMore.TabIndex = 99;
            this.toolTip.SetToolTip(this.btnMenuMore, "Open menu");
            // 
            // menuMore
            // 
            this.menuMore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSearchAllDocuments});
            this.menuMore.Name = "menuMore";
            this.menuMore.Size = new System.Drawing.Size(197, 26);
            // 
            // menuSearchAllDocuments
            // 
            this.menuSearchAllDocuments.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Search16;
            this.menuSearchAllDocuments.Name = "menuSearchAllDocuments";
            this.menuSearchAllDocuments.Size = new System.Drawing.Size(196, 22);
            this.menuSearchAllDocuments.Text = "Search all documents...";
            this.menuSearchAllDocuments.Click += new System.EventHandler(this.SearchAllDocuments);
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(466, 0);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 100;
            // 
            // btnShowDocumentList
            // 
            this.btnShowDocumentList.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnShowDocumentList.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.GridView16;
            this.btnShowDocumentList.IsLightweight = true;
            this.btnShowDocumentList.Location = new System.Drawing.Point(289, 0);
            this.btnShowDocumentList.Name = "btnShowDocumentList";
            this.btnShowDocumentList.Size = new System.Drawing.Size(23, 23);
            this.btnShowDocumentList.TabIndex = 16;
            this.toolTip.SetToolTip(this.btnShowDocumentList, "View document list");
            this.btnShowDocumentList.Click += new System.EventHandler(this.ShowDocumentList);
            // 
            // lblSpacer5
            // 
            this.lblSpacer5.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacer5.Location = new System.Drawing.Point(283, 0);
            this.lblSpacer5.Name = "lblSpacer5";
            this.lblSpacer5.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer5.TabIndex = 15;
            // 
            // chkShowRecentOnly
            // 
            this.chkShowRecentOnly.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowRecentOnly.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowRecentOnly.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Clock16;
            this.chkShowRecentOnly.Location = new System.Drawing.Point(260, 0);
            this.chkShowRecentOnly.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowRecentOnly.Name = "chkShowRecentOnly";
            this.chkShowRecentOnly.Size = new System.Drawing.Size(23, 23);
            this.chkShowRecentOnly.TabIndex = 14;
            this.toolTip.SetToolTip(this.chkShowRecentOnly, "Show recent document collections only");
            this.chkShowRecentOnly.CheckedChanged += new System.EventHandler(this.ApplyIsRecentFilter);
            // 
            // lblSpacer4
            // 
            this.lblSpacer4.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacer4.Location = new System.Drawing.Point(254, 0);
            this.lblSpacer4.Name = "lblSpacer4";
            this.lblSpacer4.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer4.TabIndex = 13;
            // 
            // chkShowArchived
            // 
            this.chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowArchived.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowArchived.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Archive16;
            this.chkShowArchived.Location = new System.Drawing.Point(208, 0);
            this.chkShowArchived.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
            this.chkShowArchived.TabIndex = 11;
            this.toolTip.SetToolTip(this.chkShowArchived, "Show archived project document collections");
            this.chkShowArchived.CheckedChanged += new System.EventHandler(this.ApplyArchivedFilter);
            // 
            // lblSpacer3
            // 
            this.lblSpacer3.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacer3.Location = new System.Drawing.Point(202, 0);
            this.lblSpacer3.Name = "lblSpacer3";
            this.lblSpacer3.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer3.TabIndex = 10;
            // 
            // chkShowProjectDocumentCollections
            // 
            this.chkShowProjectDocumentCollections.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowProjectDocumentCollections.Checked = true;
            this.chkShowProjectDocumentCollections.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowProjectDocumentCollections.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowProjectDocumentCollections.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Project16;
            this.chkShowProjectDocumentCollections.Location = new System.Drawing.Point(179, 0);
            this.chkShowProjectDocumentCollections.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowProjectDocumentCollections.Name = "chkShowProjectDocumentCollections";
            this.chkShowProjectDocumentCollections.Size = new System.Drawing.Size(23, 23);
            this.chkShowProjectDocumentCollections.TabIndex = 9;
            this.toolTip.SetToolTip(this.chkShowProjectDocumentCollections, "Show project document collections");
            this.chkShowProjectDocumentCollections.CheckedChanged += new System.EventHandler(this.ApplyProjectFilter);
            // 
            // chkShowContactDocumentCollections
            // 
            this.chkShowContactDocumentCollections.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowContactDocumentCollections.Checked = true;
            this.chkShowContactDocumentCollections.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowContactDocumentCollections.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowContactDocumentCollections.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Contact16;
            this.chkShowContactDocumentCollections.Location = new System.Drawing.Point(156, 0);
            this.chkShowContactDocumentCollections.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowContactDocumentCollections.Name = "chkShowContactDocumentCollections";
            this.chkShowContactDocumentCollections.Size = new System.Drawing.Size(23, 23);
            this.chkShowContactDocumentCollections.TabIndex = 8;
            this.toolTip.SetToolTip(this.chkShowContactDocumentCollections, "Show contact document collections");
            this.chkShowContactDocumentCollections.CheckedChanged += new System.EventHandler(this.ApplyContactFilter);
            // 
            // chkShowCompanyDocumentCollections
            // 
            this.chkShowCompanyDocumentCollections.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowCompanyDocumentCollections.Checked = true;
            this.chkShowCompanyDocumentCollections.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowCompanyDocumentCollections.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowCompanyDocumentCollections.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Company16;
            this.chkShowCompanyDocumentCollections.Location = new System.Drawing.Point(133, 0);
            this.chkShowCompanyDocumentCollections.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowCompanyDocumentCollections.Name = "chkShowCompanyDocumentCollections";
            this.chkShowCompanyDocumentCollections.Size = new System.Drawing.Size(23, 23);
            this.chkShowCompanyDocumentCollections.TabIndex = 7;
            this.toolTip.SetToolTip(this.chkShowCompanyDocumentCollections, "Show company document collections");
            this.chkShowCompanyDocumentCollections.CheckedChanged += new System.EventHandler(this.ApplyCompanyFilter);
            // 
            // chkShowGeneralDocumentCollections
            // 
            this.chkShowGeneralDocumentCollections.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowGeneralDocumentCollections.Checked = true;
            this.chkShowGeneralDocumentCollections.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowGeneralDocumentCollections.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowGeneralDocumentCollections.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Star5Point16;
            this.chkShowGeneralDocumentCollections.Location = new System.Drawing.Point(110, 0);
            this.chkShowGeneralDocumentCollections.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowGeneralDocumentCollections.Name = "chkShowGeneralDocumentCollections";
            this.chkShowGeneralDocumentCollections.Size = new System.Drawing.Size(23, 23);
            this.chkShowGeneralDocumentCollections.TabIndex = 6;
            this.toolTip.SetToolTip(this.chkShowGeneralDocumentCollections, "Show general document collections");
            this.chkShowGeneralDocumentCollections.CheckedChanged += new System.EventHandler(this.ApplyGeneralFilter);
            // 
            // lblSpacer2
            // 
            this.lblSpacer2.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacer2.Location = new System.Drawing.Point(104, 0);
            this.lblSpacer2.Name = "lblSpacer2";
            this.lblSpacer2.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer2.TabIndex = 5;
            // 
            // btnReload
            // 
            this.btnReload.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnReload.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
            this.btnReload.IsLightweight = true;
            this.btnReload.Location = new System.Drawing.Point(81, 0);
            this.btnReload.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(23, 23);
            this.btnReload.TabIndex = 4;
            this.toolTip.SetToolTip(this.btnReload, "Reload from database");
            this.btnReload.Click += new System.EventHandler(this.Reload);
            // 
            // lblSpacer1
            // 
            this.lblSpacer1.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacer1.Location = new System.Drawing.Point(75, 0);
            this.lblSpacer1.Name = "lblSpacer1";
            this.lblSpacer1.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer1.TabIndex = 3;
            // 
            // btnDelete
            // 
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDelete.IsLightweight = true;
            this.btnDelete.Location = new System.Drawing.Point(52, 0);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 23);
            this.btnDelete.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnDelete, "Delete");
            this.btnDelete.Click += new System.EventHandler(this.Delete);
            // 
            // btnEdit
            // 
            this.btnEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnEdit.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
            this.btnEdit.IsLightweight = true;
            this.btnEdit.Location = new System.Drawing.Point(29, 0);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(23, 23);
            this.btnEdit.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnEdit, "Edit");
            this.btnEdit.Click += new System.EventHandler(this.Edit);
            // 
            // btnNew
            // 
            this.btnNew.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNew.DropDownMenu = this.menuNew;
            this.btnNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
            this.btnNew.IsLightweight = true;
            this.btnNew.Location = new System.Drawing.Point(6, 0);
            this.btnNew.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 23);
            this.btnNew.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnNew, "New");
            // 
            // menuNew
            // 
            this.menuNew.Name = "contextMenuStrip1";
            this.menuNew.Size = new System.Drawing.Size(61, 4);
            // 
            // chkShowCurrentProjectOnly
            // 
            this.chkShowCurrentProjectOnly.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowCurrentProjectOnly.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowCurrentProjectOnly.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Success16;
            this.chkShowCurrentProjectOnly.Location = new System.Drawing.Point(231, 0);
            this.chkShowCurrentProjectOnly.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowCurrentProjectOnly.Name = "chkShowCurrentProjectOnly";
            this.chkShowCurrentProjectOnly.Size = new System.Drawing.Size(23, 23);
            this.chkShowCurrentProjectOnly.TabIndex = 12;
            this.toolTip.SetToolTip(this.chkShowCurrentProjectOnly, "Show the current project\'s document collections only");
            this.chkShowCurrentProjectOnly.CheckedChanged += new System.EventHandler(this.ApplyIsCurrentProjectFilter);
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentCollectionInfo);
            // 
            // CtlDocumentCollectionList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "CtlDocumentCollectionList";
            this.Size = new System.Drawing.Size(702, 450);
            this.pnlMain.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.menuMore.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}

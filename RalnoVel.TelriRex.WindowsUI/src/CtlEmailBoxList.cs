/*
 * Shows a list of email boxes in a grid with toolbar toggles and lets the user create, edit,
 * delete and open them. A bind loads the list from the business layer, chooses the query from the
 * sender address or OwnerGroup, and wraps the result in a chain of seven checkbox filter stages
 * ending in the grid's auto-filter columns. Checkbox CheckedChanged handlers switch single stages
 * on or off. Create, edit and open go through the main form when it exists, otherwise through
 * local dialogs followed by a reload. Save and delete notifications from elsewhere update a row in
 * place or reload. OwnerGroup must be set before the control loads, and OwnerId must be set before
 * binding with the Project, Company or Contact groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using RalnoVel.TelriRex.Business;
using Csla;
using Csla.Windows;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Overrides HelpKeyword, OnShown, OnObjectSaved and OnObjectDeleted from
	/// UserControlBaseOnObjectXyz, and hands its grid to the base through SetGrid in the
	/// constructor.
	/// </summary>
	public class CtlEmailBoxList : 
		UserControlBaseOnObjectXyz
	{
        #region Declarations
        
        /// <summary>
        /// Starts false, so any reload that runs before the first bind passes false to the loader.
        /// </summary>
        private bool m_requireCanCreateAuthorisation = false;

	    #region Filter Properties

	    /// <summary>
	    /// Set only by the BindUI*Async owner methods and never cleared. OnObjectSaved compares it
	    /// with a saved mailbox's OwnerId, and the Project, Company and Contact loads read its
	    /// Value.
	    /// </summary>
	    public Guid? OwnerId { get; private set; }
	    /// <summary>
	    /// Null until the first load finishes, and replaced by every later load. It is the root of
	    /// the filter chain, the source of the footer total, and the list that the object-event
	    /// handlers search by Id.
	    /// </summary>
	    public EmailBoxList EmailBoxList { get; private set; }

	    /// <summary>
        /// Only list EmailBoxes containing emails delivered <i>from</i> this email address.
	    /// </summary>
	    public string FromAddress { get; set; }

	    /// <summary>
        /// Only list EmailBoxes containing emails delivered <i>to</i> one of these email addresses.
	    /// </summary>
	    /// <seealso cref="EmailBoxList.GetListAsync(string, string[], bool, bool)"/>
	    public string[] ToAddresses { get; set; }

        /// <summary>
        /// Read once in OnLoad to configure the New button, the owner checkboxes, the owner columns
        /// and the context menu, so changing it after load does not reconfigure them. On every bind
        /// it also selects the loader, and it decides whether OnObjectSaved checks ownership.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(RalnoVel.TelriRex.Business.OwnerGroup), "All")]
	    public OwnerGroup OwnerGroup { get; set; }

        /// <seealso cref="EmailBoxList.GetListAsync(OwnerGroup, bool, bool)"/>
        [System.ComponentModel.DefaultValue(false)]
        public bool LoadTaxonomy { get; set; }

        #endregion

        #region Filters

        /// <summary>
        /// Stages of the checkbox filter chain, declared in chain order, each wrapping the one
        /// before it. All of them stay null until the first BindUIAsync, and every reload replaces
        /// every stage with a new, unfiltered one.
        /// </summary>
        private FilterableBindingList<EmailBoxInfo> m_filterGeneral = null;
	    private FilterableBindingList<EmailBoxInfo> m_filterProject = null;
	    private FilterableBindingList<EmailBoxInfo> m_filterCompany = null;
	    private FilterableBindingList<EmailBoxInfo> m_filterContact = null;
	    private FilterableBindingList<EmailBoxInfo> m_filterArchived = null;
	    private FilterableBindingList<EmailBoxInfo> m_filterIsCurrentProject = null;
	    private FilterableBindingList<EmailBoxInfo> m_filterIsRecent = null;
        
        #endregion

        #region Owners

        /// <summary>
        /// Set by the matching BindUI*Async method and never cleared. When one is set, the matching
        /// New handler uses it as the owner and skips the picker dialog.
        /// </summary>
        private IProjectDriveInfo m_projectInfo = null;
        private ICompanyInfo m_companyInfo = null;
        private IContactInfo m_contactInfo = null;

        #endregion

        /// <summary>
        /// Holds the binding source, the two menus and the tooltip, so Dispose releases them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because the header height, the column setup and
        /// SetGrid all use controls that it creates.
        /// </summary>
        public CtlEmailBoxList()
		{
			// This call is required by the Windows Form Designer.
			this.InitializeComponent();

            // Double the column height header so that autofilter textboxes are big enough.
            this.grid.ColumnHeadersHeight = this.grid.ColumnHeadersHeight * 2;

            // Matches the DefaultValue attribute, so a host that never sets OwnerGroup gets the
            // all-owners list with the owner-type drop-down and toggles.
            OwnerGroup = OwnerGroup.All;

			// Columns are created in code and auto-generation is turned off, so the grid shows
			// only these columns in this order.
			SetUpGridColumns();
            SetGrid(this.grid);
        }
        #endregion

        #region Methods

        #region On Load / Shown

	    /// <summary>
	    /// Builds the context menu and the owner-group layout before restoring the saved toggle
	    /// states, so the restored states meet the final control layout.
	    /// </summary>
	    protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SetUpContextMenu();
            // Runs after the context menu is built; it only changes btnNew's drop-down and Click
            // handlers, which the context menu does not read.
            SetUpControlsForOwnerGroup();

            // Saved checkbox states are restored after owner-group setup; each change raises
            // CheckedChanged, but the filters are not built until the first bind.
            SettingsCheckBox.TryLoadIsChecked(this.chkShowGeneralEmailBoxes);
            SettingsCheckBox.TryLoadIsChecked(this.chkShowProjectEmailBoxes);
            SettingsCheckBox.TryLoadIsChecked(this.chkShowCompanyEmailBoxes);
            SettingsCheckBox.TryLoadIsChecked(this.chkShowContactEmailBoxes);
            SettingsCheckBox.TryLoadIsChecked(this.chkShowArchived);
            SettingsCheckBox.TryLoadIsChecked(this.chkShowCurrentProjectOnly);
            SettingsCheckBox.TryLoadIsChecked(this.chkShowRecentOnly);
        }

        public override void OnShown()
        {
            base.OnShown();

            this.grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCellsIncreaseOnly();
        }

        #endregion

        #region Setup Controls

        /// <summary>
        /// For a single owner group this removes the owner columns, turns New into a plain button
        /// wired to that group's handler, and hides the four owner-type toggles. For All it keeps
        /// the designer's drop-down and shows the toggles. Example: with OwnerGroup Company,
        /// colOwnerType and colOwner leave the grid, a click on New runs NewCompanyEmailBox, and
        /// the company toggle is hidden.
        /// </summary>
        private void SetUpControlsForOwnerGroup()
        {
            // Stays true for OwnerGroup.All and for any value that none of the cases matches, so
            // those values keep the full owner layout.
            var enableOwnerGroupControls = true;

            switch (OwnerGroup)
            {
                case OwnerGroup.General:
                    RemoveOwnerColumns();
                    enableOwnerGroupControls = false;
                    // With a single owner group the button acts as a plain button instead of
                    // opening the drop-down of owner types.
                    this.btnNew.DropDownMenu = null;
                    // Removing the handler first prevents a second subscription if this setup runs
                    // more than once, which would otherwise open the new-mailbox flow twice per
                    // click.
                    this.btnNew.Click -= NewGeneralEmailBox;
                    this.btnNew.Click += NewGeneralEmailBox;
                    break;
                case OwnerGroup.Project:
                    RemoveOwnerColumns();
                    enableOwnerGroupControls = false;
                    this.btnNew.DropDownMenu = null;
                    this.btnNew.Click -= NewProjectEmailBox;
                    this.btnNew.Click += NewProjectEmailBox;
                    break;
                case OwnerGroup.Company:
                    RemoveOwnerColumns();
                    enableOwnerGroupControls = false;
                    this.btnNew.DropDownMenu = null;
                    this.btnNew.Click -= NewCompanyEmailBox;
                    this.btnNew.Click += NewCompanyEmailBox;
                    break;
                case OwnerGroup.Contact:
                    RemoveOwnerColumns();
                    enableOwnerGroupControls = false;
                    this.btnNew.DropDownMenu = null;
                    this.btnNew.Click -= NewContactEmailBox;
                    this.btnNew.Click += NewContactEmailBox;
                    break;
                case OwnerGroup.All:
                    break;
            }

            // The spacer is only ever hidden here, never shown again; with OwnerGroup.All it keeps
            // its designer visibility.
            if (!enableOwnerGroupControls)
                this.lblSpacer2.Visible = enableOwnerGroupControls;

            // Chained assignment, so all four owner-type toggles share the same visibility.
            this.chkShowGeneralEmailBoxes.Visible =
            this.chkShowProjectEmailBoxes.Visible =
            this.chkShowCompanyEmailBoxes.Visible =
            this.chkShowContactEmailBoxes.Visible = enableOwnerGroupControls;
        }

        #endregion

        #region Properties

		public override string HelpKeyword
		{
			get
			{
				return "emailbox";
			}
		}

        /// <summary>
        /// Passes straight through to the footer control. The designer code never changes the
        /// footer's Visible, so it starts true, matching the DefaultValue.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool IsGridFooterVisible
        {
            get { return this.gridFooter.Visible; }
            set { this.gridFooter.Visible = value; }
        }

        /// <summary>
        /// Null when no row is current or the bound list is empty.
        /// </summary>
        public EmailBoxInfo SelectedEmailBoxInfo
        {
            get
            {
                return this.bindList.Current as EmailBoxInfo;
            }
        }

        #endregion

        #region Bind

	    /// <summary>
	    /// Sets OwnerId for project-bound lists and keeps the project so New skips the project
	    /// picker.
	    /// </summary>
	    public async Task BindUIProjectAsync(IProjectDriveInfo projectInfo, bool requireCanCreateAuthorisation = false)
	    {
            // projectInfo must not be null, because its Id is read first. OwnerId is set before
            // the load, which reads it on the Project path.
            this.OwnerId = projectInfo.Id;
	        m_projectInfo = projectInfo;
            await BindUIAsync(requireCanCreateAuthorisation);
	    }

        /// <summary>
        /// Does not change OwnerGroup, so the host must also set OwnerGroup to Company for the load
        /// to be limited to this company. With All, OwnerId only affects OnObjectSaved and
        /// NewCompanyEmailBox.
        /// </summary>
        public async Task BindUICompanyAsync(ICompanyInfo companyInfo, bool requireCanCreateAuthorisation = false)
        {
            this.OwnerId = companyInfo.Id;
            m_companyInfo = companyInfo;
            await BindUIAsync(requireCanCreateAuthorisation);
        }

        public async Task BindUIContactAsync(IContactInfo contactInfo, bool requireCanCreateAuthorisation = false)
        {
            this.OwnerId = contactInfo.Id;
            m_contactInfo = contactInfo;
            // Contact-bound lists drop the owner columns even when OwnerGroup is All, since every
            // row shares the same owner.
            RemoveOwnerColumns();
            await BindUIAsync(requireCanCreateAuthorisation);
        }

        /// <summary>
        /// Can be called again at any time. Each call reloads from the business layer, rebuilds
        /// every filter stage, and rebinds the grid, footer total and search box.
        /// </summary>
        public async Task BindUIAsync(bool requireCanCreateAuthorisation = false)
		{
            // Disabling the top panel keeps the toolbar buttons and toggles out of use until the
            // grid is rebound, whatever the outcome of the load.
            this.pnlTop.Enabled = false;
            this.grid.IsLoading = true;
            try
            {
                // Lists are sorted by owner type by default. When filtering by sender address the
                // sort is dropped, so the list keeps the order it was loaded in.
                PropertyInfo<MultiValueSortItem> sortProperty = EmailBoxInfo.OwnerTypeSortProperty;
                if (!string.IsNullOrEmpty(FromAddress))
                    sortProperty = null;

                // Awaited before the filters are built, because the chain wraps the list that this
                // call replaces.
                await LoadEmailBoxListAsync(requireCanCreateAuthorisation);
                
                // The filters form a chain, each wrapping the previous one, so a row is shown only
                // if every stage passes it. The order fixes which stage a checkbox affects; the
                // last stage feeds the grid's auto-filter columns, so the column filters are
                // applied after all checkbox filters.
                m_filterGeneral = new FilterableBindingList<EmailBoxInfo>(this.EmailBoxList);
                m_filterProject = new FilterableBindingList<EmailBoxInfo>(m_filterGeneral);
                m_filterCompany = new FilterableBindingList<EmailBoxInfo>(m_filterProject);
                m_filterContact = new FilterableBindingList<EmailBoxInfo>(m_filterCompany);
                m_filterArchived = new FilterableBindingList<EmailBoxInfo>(m_filterContact);
                m_filterIsCurrentProject = new FilterableBindingList<EmailBoxInfo>(m_filterArchived);
                m_filterIsRecent = new FilterableBindingList<EmailBoxInfo>(m_filterIsCurrentProject);
                // The five column properties given here match the five data columns added in
                // SetUpGridColumns, in the same order.
                var filterAuto = this.grid.BindAutoFilterColumns(m_filterIsRecent,
                    EmailBoxInfo.OwnerTypeSortProperty, EmailBoxInfo.OwnerProperty,
                    EmailBoxInfo.NameProperty, EmailBoxInfo.FolderPathProperty, EmailBoxInfo.NumberOfEmailsProperty);

                this.bindList.BindUI(filterAuto, sortProperty,
                                     this.grid,
                                     this.searchBox);

                // The checkbox filters are reapplied here because the chain was just rebuilt
                // unfiltered. Each Apply method returns early while its stage is still null, so
                // checkbox states loaded in OnLoad before the first bind only take effect at this
                // point.
                ApplyGeneralFilter();
                ApplyProjectFilter();
                ApplyCompanyFilter();
                ApplyContactFilter();
                ApplyArchivedFilter();
                ApplyIsCurrentProjectFilter();
                ApplyIsRecentFilter();

                this.grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
            }
            catch (Exception ex)
            {
                // Any failure, including the InvalidOperationException from OwnerId.Value when
                // OwnerId is null on an owner-group load, is shown to the user and not rethrown,
                // so awaiting callers see the task complete normally.
                FormMessage.ShowError(ex);
            }
            // These run after the catch rather than in a finally block. A failed load is reported
            // by the catch and then falls through here, so the panel is re-enabled either way.
            this.grid.IsLoading = false;
            this.pnlTop.Enabled = true;
        }
        /// <summary>
        /// Chooses one of five business-layer queries and stores the result in EmailBoxList.
        /// Example: with FromAddress empty and OwnerGroup Company, the company query runs with
        /// OwnerId. With FromAddress set and the same settings, the address query runs and OwnerId
        /// and OwnerGroup are not used.
        /// </summary>
        private async Task LoadEmailBoxListAsync(bool requireCanCreateAuthorisation)
        {
            // Remembered so later reloads, after edits, deletes and object events, use the same
            // authorisation setting as the first bind.
            m_requireCanCreateAuthorisation = requireCanCreateAuthorisation;

            // A sender address takes priority over OwnerGroup; the recipient addresses and
            // LoadTaxonomy only apply on this path and on the General and All path.
            if (!string.IsNullOrEmpty(FromAddress))
                this.EmailBoxList = await EmailBoxList.GetListAsync(FromAddress, ToAddresses, LoadTaxonomy, requireCanCreateAuthorisation);
            else switch(OwnerGroup)
                {
                    case OwnerGroup.Project:
                        // The Project, Company and Contact paths read OwnerId.Value, so one of the
                        // BindUI*Async owner methods must set OwnerId before binding with one of
                        // those groups.
                        this.EmailBoxList = await EmailBoxList.GetProjectListAsync(this.OwnerId.Value, requireCanCreateAuthorisation);
                        break;
                    case OwnerGroup.Company:
                        this.EmailBoxList = await EmailBoxList.GetCompanyListAsync(this.OwnerId.Value, requireCanCreateAuthorisation);
                        break;
                    case OwnerGroup.Contact:
                        this.EmailBoxList = await EmailBoxList.GetContactListAsync(this.OwnerId.Value, requireCanCreateAuthorisation);
                        break;
                    default:
                        // Covers General, All and any other value, passing OwnerGroup itself
                        // through to the query.
                        this.EmailBoxList = await EmailBoxList.GetListAsync(OwnerGroup, LoadTaxonomy, requireCanCreateAuthorisation);
                        break;
                }
            // The footer total is the count before any filtering, taken from the unfiltered list.
            this.gridFooter.Total = this.EmailBoxList.Count;
        }
        /// <summary>
        /// A general mailbox has no owner, so unlike the other New handlers there is no owner or
        /// picker step.
        /// </summary>
        private void NewGeneralEmailBox(object sender, EventArgs e)
        {
            // When the main form exists it owns creation and editing; the local dialog path is
            // used only when the control is hosted without it.
            if (FormMain.InstanceExists)
                FormMain.Instance.NewEmailBoxGeneral();
            else
            {
                try
                {
                    // Only exceptions from creating the object reach this catch. EditEmailBox is
                    // async void, so any exception it raises goes to the UI context and not back
                    // to this caller.
                    var instance = EmailBox.NewGeneralEmailBox();
                    EditEmailBox(instance);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }
        }
        private void NewProjectEmailBox(object sender, EventArgs e)
        {
            IProjectDriveInfo pi;
            // A mailbox is tied to the owner the control was bound to when there is one; otherwise
            // the user picks a project, and cancelling or picking nothing aborts creation.
            if (m_projectInfo != null)
                pi = m_projectInfo;
            else
            {
                var form = new FormProjectSelect(false);
                if (form.ShowDialog() != DialogResult.OK)
                    return;
                pi = form.SelectedProject;
                if (pi == null)
                    return;
            }

            // From here the chosen project goes to the main form when it exists, which then owns
            // creation. Otherwise a new mailbox is built for that project and opened in the local
            // edit dialog.
            if (FormMain.InstanceExists)
                FormMain.Instance.NewEmailBoxProject(pi);
            else
            {
                try
                {
                    var instance = EmailBox.NewProjectEmailBox(pi);
                    EditEmailBox(instance);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }
        }
        /// <summary>
        /// Same flow as the project handler: the bound company is used if there is one, otherwise a
        /// picker where Cancel or no selection ends the handler without creating anything.
        /// </summary>
        private void NewCompanyEmailBox(object sender, EventArgs e)
        {
            ICompanyInfo selectedCompanyInfo;
            if (m_companyInfo != null)
                selectedCompanyInfo = m_companyInfo;
            else
            {
                var form = new FormCompanySelect(false, null);
                if (form.ShowDialog() != DialogResult.OK)
                    return;
                selectedCompanyInfo = form.SelectedCompany;
                if (selectedCompanyInfo == null)
                    return;
            }

            if (FormMain.InstanceExists)
                FormMain.Instance.NewEmailBoxCompany(selectedCompanyInfo);
            else
            {
                try
                {
                    var instance = EmailBox.NewCompanyEmailBox(selectedCompanyInfo);
                    EditEmailBox(instance);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }
        }
        /// <summary>
        /// Same flow as the project handler, using the bound contact or the contact picker's
        /// Selected value.
        /// </summary>
        private void NewContactEmailBox(object sender, EventArgs e)
        {
            IContactInfo selectedContactInfo;
            if (m_contactInfo != null)
                selectedContactInfo = m_contactInfo;
            else
            {
                var form = new FormContactSelect();
                if (form.ShowDialog() != DialogResult.OK)
                    return;
                selectedContactInfo = form.Selected;
                if (selectedContactInfo == null)
                    return;
            }

            if (FormMain.InstanceExists)
                FormMain.Instance.NewEmailBoxContact(selectedContactInfo);
            else
            {
                try
                {
                    var instance = EmailBox.NewContactEmailBox(selectedContactInfo);
                    EditEmailBox(instance);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }
        }
        /// <summary>
        /// Async void, so callers do not wait for it: the reload and the change message run after
        /// the dialog closes with OK, and a cancelled dialog changes nothing. The position is
        /// restored only after the reload has finished, because the reload replaces the bound list.
        /// </summary>
        private async void EditEmailBox(EmailBox instance)
        {
            var form = new FormEmailBoxEdit(instance);
            if (form.ShowDialog() != DialogResult.OK)
                return;
            await BindUIAsync(m_requireCanCreateAuthorisation);
            // Runs after the awaited reload, because the reload replaces the bound list that the
            // position refers to.
            this.bindList.SetPosition(instance.Id);

            // Other views are told of the change only after this control has reloaded and selected
            // the row again.
            MessageObjectChanged.TrySendObjectChangedMessage(instance);
        }
        /// <summary>
        /// Acts on the current row only, even when several rows are selected; ShowEmailList and
        /// Delete, in contrast, work on the whole grid selection.
        /// </summary>
        private void Edit()
        {
            var currentInfo = this.SelectedEmailBoxInfo;
            if (currentInfo == null)
                return;

            if (FormMain.InstanceExists)
                FormMain.Instance.EditEmailBox(currentInfo.Id);
            else
            {
                try
                {
                    // Fetches the full editable object by Id. If the fetch fails, the error is
                    // shown and no dialog opens.
                    var instance = EmailBox.GetEmailBox(currentInfo.Id);
                    EditEmailBox(instance);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }
        }

        #endregion

        #region Button Clicks / Link Click

        private void Edit(object sender, EventArgs e)
        {
            Edit();
        }
        /// <summary>
        /// Async void because it is an event handler. Mailboxes are processed one at a time in the
        /// order canDelete yields them, and each delete is awaited before the next starts.
        /// </summary>
        private async void Delete(object sender, EventArgs e)
        {
            // The helper splits the selection into rows the user may and may not delete; only the
            // permitted rows are processed below, and the rest are skipped without a message here.
            var isOK = AuthorisationHelperUI.ShowConfirmDeleteMessageBox<EmailBoxInfo>(this.grid, out var canDelete, out var cannotDelete);
            if (!isOK)
                return;
            try
            {
                foreach (var emailBoxInfo in canDelete)
                {
                    // Mailboxes that hold emails need a second, specific confirmation, and Cancel
                    // is the default button. Declining skips only that mailbox; the loop goes on
                    // with the rest.
                    var emailCount = await EmailBox.GetEmailCountAsync(emailBoxInfo.Id);
                    if (emailCount > 0)
                    {
                        // The name is turned into text with ToString before the owner is prefixed
                        // and before it is passed as the first format argument of the message.
                        string name = emailBoxInfo.Name.ToString();
                        // The owner is prefixed to the name when one is set, for example owner
                        // "Acme" and name "Invoices" give "Acme Invoices".
                        if (emailBoxInfo.Owner != string.Empty)
                            name = emailBoxInfo.Owner + " " + name;

                        var form = new FormMessage();
                        form.Caption = StringsCtw.DeleteEmailsCaption;
                        // Exactly one email uses its own message. For more, the count goes through
                        // NumberHelper.GetZeroToTenFriendlyName and is lower-cased as the second
                        // format argument.
                        if (emailCount == 1)
                        {
                            form.InstructionText = string.Format(StringsCtw.DeleteEmailBoxAndOneEmail, name);
                        }
                        else
                        {
                            form.InstructionText = string.Format(StringsCtw.DeleteEmailBoxAndMultipleEmails, name,
                                NumberHelper.GetZeroToTenFriendlyName(emailCount).ToLower());
                        }
                        form.IsOKVisible = true;
                        form.IsCancelVisible = true;
                        form.SetAcceptButton(FormMessageStandardButton.Cancel);
                        form.SetButtonText(FormMessageStandardButton.OK, StringsCtw.DeleteEmailBoxAndEmails);
                        form.SetIconWarning();
                        if (form.ShowDialog() != DialogResult.OK)
                            continue;
                    }

                    // Runs only after any confirmation has been given. An exception here leaves
                    // the loop for the catch below, so later mailboxes in canDelete are not
                    // deleted.
                    await EmailBox.DeleteEmailBoxAsync(emailBoxInfo.Id);

                    // Raised with this control as sender, so this control's own OnObjectDeleted
                    // ignores it; the single reload after the loop refreshes the list instead.
                    ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(EmailBox), emailBoxInfo.Id);

                    FormMain.Close(emailBoxInfo.Id);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            // The reload runs even after an error, so rows deleted before the failure leave the
            // list. It is not awaited, so Delete returns before the list refreshes.
            Task ignored = BindUIAsync(m_requireCanCreateAuthorisation);
        }
        /// <summary>
        /// Reloads with the authorisation flag stored by the last load, so a manual reload matches
        /// the original bind.
        /// </summary>
        private async void Reload(object sender, EventArgs e)
        {
            await BindUIAsync(m_requireCanCreateAuthorisation);
        }
        /// <summary>
        /// Lets a host replace the double-click action that opens the email list.
        /// </summary>
        public void UnsubscribeGridCellMouseDoubleClick()
        {
            // Removing a handler that is not subscribed has no effect, so repeated calls change
            // nothing.
            this.grid.CellMouseDoubleClick -= OnGridCellMouseDoubleClick;
        }
        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.IsMouseButtonLeftAndRowIndexData())
                ShowEmailList();
        }
        /// <summary>
        /// Entry point for link clicks. It and the EventArgs overload below both go to the
        /// parameterless ShowEmailList.
        /// </summary>
        private void ShowEmailList(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowEmailList();
        }
        private void ShowEmailList(object sender, EventArgs e)
        {
            ShowEmailList();
        }
        private void ShowEmailList()
        {
            if (FormMain.InstanceExists)
            {
                // Every selected row opens its own email list. Without the main form nothing
                // happens.
                var selectedInfos = this.grid.GetSelectedDataBoundItems<EmailBoxInfo>(true);
                foreach (var emailBoxInfo in selectedInfos)
                    FormMain.Instance.ShowEmailList(emailBoxInfo);
            }
        }
        /// <summary>
        /// FormMain.Instance is used without the InstanceExists check made elsewhere, so this menu
        /// item relies on the main form being present.
        /// </summary>
        private void SearchAllEmails(object sender, EventArgs e)
        {
            FormMain.Instance.SearchAllEmails();
        }
        private void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header was clicked; only the folder link column opens
            // anything.
            if (e.RowIndex < 0)
                return;

            // The column is compared by its current Index, which the grid keeps up to date when
            // the owner columns are removed before the folder column.
            if (e.ColumnIndex == this.colFolder.Index)
            {
                var folder = this.grid[e.ColumnIndex, e.RowIndex].Value.ToString();
                // The folder path is taken from the clicked cell's Value, not from the bound item.
                ProcessHelper.TryOpenFileLocation(folder);
            }
        }

        #endregion

        #region Check Changed

        /// <summary>
        /// Example: with the general toggle unchecked, a row whose IsOwnerTypeGeneral is true fails
        /// this stage and is hidden, while rows of other owner types pass unchanged to the project
        /// stage.
        /// </summary>
        private void ApplyGeneralFilter()
        {
            if (m_filterGeneral == null)
                return;

            // Every checkbox keeps rows whose flag property is false while the box is unchecked;
            // the current-project and recent filters work the other way round and keep rows whose
            // flag is true while checked.
            if (this.chkShowGeneralEmailBoxes.Checked)
                m_filterGeneral.RemoveFilter();
            else
                m_filterGeneral.ApplyFilter(EmailBoxInfo.IsOwnerTypeGeneralProperty.Name, false);
        }
        /// <summary>
        /// CheckedChanged wrapper; the designer wires each toggle to the overload with the
        /// event-handler signature.
        /// </summary>
        private void ApplyGeneralFilter(object sender, EventArgs e)
        {
            ApplyGeneralFilter();
        }
        private void ApplyProjectFilter()
        {
            if (m_filterProject == null)
                return;

            if (this.chkShowProjectEmailBoxes.Checked)
                m_filterProject.RemoveFilter();
            else
                m_filterProject.ApplyFilter(EmailBoxInfo.IsOwnerTypeProjectProperty.Name, false);
        }
        private void ApplyProjectFilter(object sender, EventArgs e)
        {
            ApplyProjectFilter();
        }
        private void ApplyCompanyFilter()
        {
            if (m_filterCompany == null)
                return;

            if (this.chkShowCompanyEmailBoxes.Checked)
                m_filterCompany.RemoveFilter();
            else
                m_filterCompany.ApplyFilter(EmailBoxInfo.IsOwnerTypeCompanyProperty.Name, false);
        }
        private void ApplyCompanyFilter(object sender, EventArgs e)
        {
            ApplyCompanyFilter();
        }
        private void ApplyContactFilter()
        {
            if (m_filterContact == null)
                return;

            if (this.chkShowContactEmailBoxes.Checked)
                m_filterContact.RemoveFilter();
            else
                m_filterContact.ApplyFilter(EmailBoxInfo.IsOwnerTypeContactProperty.Name, false);
        }
        private void ApplyContactFilter(object sender, EventArgs e)
        {
            ApplyContactFilter();
        }
        /// <summary>
        /// Unchecked hides rows whose IsOwnerArchived is true. Checked removes this stage's filter,
        /// so archived and non-archived rows both pass.
        /// </summary>
        private void ApplyArchivedFilter()
        {
            if (m_filterArchived == null)
                return;

            if (this.chkShowArchived.Checked)
                m_filterArchived.RemoveFilter();
            else
                m_filterArchived.ApplyFilter(EmailBoxInfo.IsOwnerArchivedProperty.Name, false);
        }
        private void ApplyArchivedFilter(object sender, EventArgs e)
        {
            ApplyArchivedFilter();
        }
        private void ApplyIsCurrentProjectFilter()
        {
            if (m_filterIsCurrentProject == null)
                return;

            // Showing only the current project's mailboxes needs the project stage to let project
            // rows through, so it forces the project checkbox on. That change raises its own
            // CheckedChanged, which clears the project filter.
            if (this.chkShowCurrentProjectOnly.Checked)
            {
                if (!this.chkShowProjectEmailBoxes.Checked)
                    this.chkShowProjectEmailBoxes.Checked = true;
                
                // Only rows with IsCurrentProject true pass, so when no listed mailbox belongs to
                // the current project the grid is empty. Unchecking removes only this stage; the
                // project toggle stays checked.
                m_filterIsCurrentProject.ApplyFilter(EmailBoxInfo.IsCurrentProjectProperty.Name, true);
            }
            else
                m_filterIsCurrentProject.RemoveFilter();
        }
        private void ApplyIsCurrentProjectFilter(object sender, EventArgs e)
        {
            ApplyIsCurrentProjectFilter();
        }
        /// <summary>
        /// Example: three rows reach this stage, one with IsRecent true. Checking the toggle leaves
        /// that one row; unchecking shows all three again, subject to the earlier stages.
        /// </summary>
        private void ApplyIsRecentFilter()
        {
            if (m_filterIsRecent == null)
                return;

            if (this.chkShowRecentOnly.Checked)
                m_filterIsRecent.ApplyFilter(EmailBoxInfo.IsRecentProperty.Name, true);
            else
                m_filterIsRecent.RemoveFilter();
        }
        private void ApplyIsRecentFilter(object sender, EventArgs e)
        {
            ApplyIsRecentFilter();
        }
        
        #endregion

        #region Object Events

        /// <summary>
        /// A mailbox already in the list is updated in place without a reload. A new one triggers a
        /// reload only with OwnerGroup All, or when it belongs to this control's owner.
        /// </summary>
        public override void OnObjectSaved(object obj)
        {
            // Saves of any other object type are ignored.
            if (!(obj is EmailBox objectSaved))
                return;

            if (this.EmailBoxList != null)
            {
                // Looks the saved mailbox up by Id in the unfiltered list; null means it is not
                // listed yet.
                var item = this.EmailBoxList.GetItem(objectSaved.Id);
                if (item != null)
                {
                    item.OnObjectSaved(objectSaved);
                    // The row's data is updated from the saved object and bound controls refresh
                    // values without a schema change, so no reload or filter rebuild is needed.
                    this.bindList.ResetBindings(false);
                    return;
                }
            }

            // Example: with OwnerGroup Project and OwnerId P1, a new mailbox owned by P2 is
            // ignored, and one owned by P1 triggers a reload. With All, every new mailbox triggers
            // a reload.
            if (OwnerGroup != OwnerGroup.All)
            {
                if (objectSaved.OwnerId != this.OwnerId)
                    return;
            }
            // Not awaited, so this handler returns before the reload finishes.
            Task ignored = BindUIAsync(m_requireCanCreateAuthorisation);
        }

        public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
            // Deletes sent by this control are already handled by Delete's own reload.
            if (sender == this) // deleted by this user, and already removed from UI
                return;

            // Without a list there is nothing to refresh; the next bind loads current data anyway.
            if (EmailBoxList == null)
                return;

            // A mailbox deleted elsewhere reloads the whole list instead of removing the single
            // row.
            if (type == typeof(EmailBox))
            {
                if (!sender.Equals(this))
                {
                    Task ignored = BindUIAsync(m_requireCanCreateAuthorisation);
                }
                return;
            }

            // An owner deletion reloads only when some listed mailbox belongs to that owner, and
            // reloads at most once.
            if (type == typeof(Project) || type == typeof(Company) || type == typeof(Contact))
            {
                // Scans the unfiltered list, so mailboxes hidden by filters still count as
                // belonging to the deleted owner.
                foreach (var emailBox in this.EmailBoxList)
                {
                    if (emailBox.OwnerId == id)
                    {
                        Task ignored = BindUIAsync(m_requireCanCreateAuthorisation);
                        return;
                    }
                }
                return;
            }

            // Deleting an email can change the email counts shown, so the whole list is reloaded.
            if (type == typeof(Email))
            {
                Task ignored = BindUIAsync(m_requireCanCreateAuthorisation);
            }
        }

        #endregion

        #region Grid Setup

        /// <summary>
        /// BeginInit and EndInit bracket the column changes so the grid applies them as a batch.
        /// </summary>
        private void SetUpGridColumns()
        {
            this.grid.BeginInit();

            // The column fields are assigned here rather than in the designer code;
            // RemoveOwnerColumns and the folder click handler depend on these references.
            this.colOwnerType = this.grid.AddAutoFilterMultiValueSortItemColumn(EmailBoxInfo.OwnerTypeSortProperty, true);
            this.colOwner = this.grid.AddAutoFilterStringColumn(EmailBoxInfo.OwnerProperty, true, true);
            this.colName = this.grid.AddAutoFilterSortValueItemColumn(EmailBoxInfo.NameProperty, true);
            this.colFolder = this.grid.AddAutoFilterLinkColumn(EmailBoxInfo.FolderPathProperty);
            this.colNumberOfEmails = this.grid.AddAutoFilterIntegerColumn(EmailBoxInfo.NumberOfEmailsProperty, true, true);
            // Overrides the header text and tooltip taken from the property with the shorter
            // resource strings.
            this.colNumberOfEmails.HeaderText = StringsBiz.Emails;
            this.colNumberOfEmails.ToolTipText = StringsCtb.NumberOfEmails;

            this.grid.AddBlankFillColumn();
            
            this.grid.AutoGenerateColumns = false;
            this.grid.DataSource = this.bindList;

            this.grid.EndInit();
        }
        /// <summary>
        /// Removes the columns from the grid only; the fields keep their references and the
        /// Contains checks use them.
        /// </summary>
        private void RemoveOwnerColumns()
        {
            var columns = this.grid.Columns;
            // Checked first so this can run more than once, for example from both owner-group
            // setup and contact binding.
            if (columns.Contains(this.colOwnerType))
                this.grid.Columns.Remove(this.colOwnerType);
            if (columns.Contains(this.colOwner))
                this.grid.Columns.Remove(this.colOwner);
        }
        private void SetUpContextMenu()
        {
            // Fills menuNew first, because the All case below reuses its items.
            SetUpContextMenuNew();

            var contextMenu = new ContextMenuStrip();
            var contextItems = contextMenu.Items;
            // Context menu items mirror the visible toolbar buttons, so hiding a button before
            // load also removes its menu entry. The New entry follows the same owner-group rules
            // as the button.
            if (this.btnNew.Visible)
            {
                switch (this.OwnerGroup)
                {
                    case OwnerGroup.General:
                        contextItems.Add(this.btnNew, this.toolTip, NewGeneralEmailBox);
                        break;
                    case OwnerGroup.Project:
                        contextItems.Add(this.btnNew, this.toolTip, NewProjectEmailBox);
                        break;
                    case OwnerGroup.Company:
                        contextItems.Add(this.btnNew, this.toolTip, NewCompanyEmailBox);
                        break;
                    case OwnerGroup.Contact:
                        contextItems.Add(this.btnNew, this.toolTip, NewContactEmailBox);
                        break;
                    default:
                        // For All, and for any value not matched above, the New entry carries
                        // menuNew's items, the same four owner-type choices as the button's
                        // drop-down.
                        contextItems.Add(this.btnNew, this.toolTip, this.menuNew.Items);
                        break;
                }
            }
            if (this.btnEdit.Visible)
                contextItems.Add(this.btnEdit, this.toolTip, Edit);
            if (this.btnDelete.Visible)
                contextItems.Add(this.btnDelete, this.toolTip, Delete);
            if (this.btnReload.Visible)
            {
                // In a ToolStrip item collection, adding the text "-" creates a separator line
                // instead of a menu item.
                contextItems.Add("-");
                contextItems.Add(this.btnReload, this.toolTip, Reload);
            }
            if (this.btnShowEmailList.Visible)
            {
                contextItems.Add("-");
                contextItems.Add(this.btnShowEmailList, this.toolTip, ShowEmailList);
            }
            // The grid gets a context menu only when at least one entry was added.
            if (contextItems.Count > 0)
                this.grid.ContextMenuStrip = contextMenu;
        }
        /// <summary>
        /// The New drop-down lists General, Company, Contact and Project in that order, each wired
        /// to its owner's New handler.
        /// </summary>
        private void SetUpContextMenuNew()
        {
            var items = menuNew.Items;
            // Filled only once, so repeated loads do not add duplicate New items.
            if (items.Count > 0)
                return;

            items.Add(OwnerType.General.GetFriendlyName(), NewGeneralEmailBox);
            items.Add(OwnerType.Company.GetFriendlyName(), NewCompanyEmailBox);
            items.Add(OwnerType.Contact.GetFriendlyName(), NewContactEmailBox);
            items.Add(OwnerType.Project.GetFriendlyName(), NewProjectEmailBox);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Only the components container is disposed here; child controls are disposed by
        /// base.Dispose through the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer code that creates the controls, lays them out and wires the click and
        /// CheckedChanged handlers used above. The four owner-type toggles start checked, while the
        /// archived, current-project and recent toggles start unchecked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.btnDelete = new System.Windows.Forms.BtnLightweight();
            this.btnEdit = new System.Windows.Forms.BtnLightweight();
            this.btnMenuMore = new System.Windows.Forms.BtnDropDown();
            this.menuMore = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuSearchAllEmails = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNew = new System.Windows.Forms.BtnDropDown();
            this.menuNew = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnReload = new System.Windows.Forms.BtnLightweight();
            this.btnShowEmailList = new System.Windows.Forms.BtnLightweight();
            this.chkShowCompanyEmailBoxes = new System.Windows.Forms.ChkLightweight();
            this.chkShowContactEmailBoxes = new System.Windows.Forms.ChkLightweight();
            this.chkShowGeneralEmailBoxes = new System.Windows.Forms.ChkLightweight();
            this.chkShowProjectEmailBoxes = new System.Windows.Forms.ChkLightweight();
            this.chkShowRecentOnly = new System.Windows.Forms.ChkLightweight();
            this.grid = new Dravidor.Windows.Grid();
            this.gridFooter = new Dravidor.Windows.GridFooter();
            this.lblSpacer1 = new System.Windows.Forms.LblLabel();
            this.lblSpacer2 = new System.Windows.Forms.LblLabel();
            this.lblSpacer3 = new System.Windows.Forms.LblLabel();
            this.lblSpacer5 = new System.Windows.Forms.LblLabel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.chkShowCurrentProjectOnly = new System.Windows.Forms.ChkLightweight();
            this.chkShowArchived = new System.Windows.Forms.ChkLightweight();
            this.lblSpacer4 = new System.Windows.Forms.LblLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.menuMore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlGrid.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.EmailBoxInfo);
            // 
            // btnDelete
            // 
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDelete.IsLightweight = true;
            this.btnDelete.Location = new System.Drawing.Point(52, 6);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 23);
            this.btnDelete.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnDelete, "Delete");
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.Delete);
            // 
            // btnEdit
            // 
            this.btnEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnEdit.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
            this.btnEdit.IsLightweight = true;
            this.btnEdit.Location = new System.Drawing.Point(29, 6);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(23, 23);
            this.btnEdit.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnEdit, "Edit");
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.Edit);
            // 
            // btnMenuMore
            // 
            this.btnMenuMore.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMenuMore.DropDownMenu = this.menuMore;
            this.btnMenuMore.DropDownMenuAlignRight = true;
            this.btnMenuMore.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Menu16;
            this.btnMenuMore.IsLightweight = true;
            this.btnMenuMore.Location = new System.Drawing.Point(443, 6);
            this.btnMenuMore.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnMenuMore.Name = "btnMenuMore";
            this.btnMenuMore.Size = new System.Drawing.Size(23, 23);
            this.btnMenuMore.TabIndex = 99;
            this.toolTip.SetToolTip(this.btnMenuMore, "Open menu");
            // 
            // menuMore
            // 
            this.menuMore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSearchAllEmails});
            this.menuMore.Name = "menuMore";
            this.menuMore.Size = new System.Drawing.Size(171, 26);
            // 
            // menuSearchAllEmails
            // 
            this.menuSearchAllEmails.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Search16;
            this.menuSearchAllEmails.Name = "menuSearchAllEmails";
            this.menuSearchAllEmails.Size = new System.Drawing.Size(170, 22);
            this.menuSearchAllEmails.Text = "Search all emails...";
            this.menuSearchAllEmails.Click += new System.EventHandler(this.SearchAllEmails);
            // 
            // btnNew
            // 
            this.btnNew.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNew.DropDownMenu = this.menuNew;
            this.btnNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
            this.btnNew.IsLightweight = true;
            this.btnNew.Location = new System.Drawing.Point(6, 6);
            this.btnNew.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 23);
            this.btnNew.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnNew, "New");
            this.btnNew.UseVisualStyleBackColor = false;
            // 
            // menuNew
            // 
            this.menuNew.Name = "contextMenuStrip1";
            this.menuNew.Size = new System.Drawing.Size(61, 4);
            // 
            // btnReload
            // 
            this.btnReload.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnReload.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
            this.btnReload.IsLightweight = true;
            this.btnReload.Location = new System.Drawing.Point(81, 6);
            this.btnReload.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(23, 23);
            this.btnReload.TabIndex = 4;
            this.toolTip.SetToolTip(this.btnReload, "Reload from database");
            this.btnReload.UseVisualStyleBackColor = false;
            this.btnReload.Click += new System.EventHandler(this.Reload);
            // 
            // btnShowEmailList
            // 
            this.btnShowEmailList.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnShowEmailList.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.GridView16;
            this.btnShowEmailList.IsLightweight = true;
            this.btnShowEmailList.Location = new System.Drawing.Point(289, 6);
            this.btnShowEmailList.Name = "btnShowEmailList";
            this.btnShowEmailList.Size = new System.Drawing.Size(23, 23);
            this.btnShowEmailList.TabIndex = 15;
            this.toolTip.SetToolTip(this.btnShowEmailList, "View email list");
            this.btnShowEmailList.UseVisualStyleBackColor = false;
            this.btnShowEmailList.Click += new System.EventHandler(this.ShowEmailList);
            // 
            // chkShowCompanyEmailBoxes
            // 
            this.chkShowCompanyEmailBoxes.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowCompanyEmailBoxes.Checked = true;
            this.chkShowCompanyEmailBoxes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowCompanyEmailBoxes.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowCompanyEmailBoxes.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Company16;
            this.chkShowCompanyEmailBoxes.Location = new System.Drawing.Point(133, 6);
            this.chkShowCompanyEmailBoxes.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowCompanyEmailBoxes.Name = "chkShowCompanyEmailBoxes";
            this.chkShowCompanyEmailBoxes.Size = new System.Drawing.Size(23, 23);
            this.chkShowCompanyEmailBoxes.TabIndex = 6;
            this.toolTip.SetToolTip(this.chkShowCompanyEmailBoxes, "Show company email boxes");
            this.chkShowCompanyEmailBoxes.UseVisualStyleBackColor = false;
            this.chkShowCompanyEmailBoxes.CheckedChanged += new System.EventHandler(this.ApplyCompanyFilter);
            // 
            // chkShowContactEmailBoxes
            // 
            this.chkShowContactEmailBoxes.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowContactEmailBoxes.Checked = true;
            this.chkShowContactEmailBoxes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowContactEmailBoxes.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowContactEmailBoxes.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Contact16;
            this.chkShowContactEmailBoxes.Location = new System.Drawing.Point(156, 6);
            this.chkShowContactEmailBoxes.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowContactEmailBoxes.Name = "chkShowContactEmailBoxes";
            this.chkShowContactEmailBoxes.Size = new System.Drawing.Size(23, 23);
            this.chkShowContactEmailBoxes.TabIndex = 7;
            this.toolTip.SetToolTip(this.chkShowContactEmailBoxes, "Show contact email boxes");
            this.chkShowContactEmailBoxes.CheckedChanged += new System.EventHandler(this.ApplyContactFilter);
            // 
            // chkShowGeneralEmailBoxes
            // 
            this.chkShowGeneralEmailBoxes.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowGeneralEmailBoxes.Checked = true;
            this.chkShowGeneralEmailBoxes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowGeneralEmailBoxes.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowGeneralEmailBoxes.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Star5Point16;
            this.chkShowGeneralEmailBoxes.Location = new System.Drawing.Point(110, 6);
            this.chkShowGeneralEmailBoxes.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowGeneralEmailBoxes.Name = "chkShowGeneralEmailBoxes";
            this.chkShowGeneralEmailBoxes.Size = new System.Drawing.Size(23, 23);
            this.chkShowGeneralEmailBoxes.TabIndex = 12;
            this.toolTip.SetToolTip(this.chkShowGeneralEmailBoxes, "Show general email boxes");
            this.chkShowGeneralEmailBoxes.UseVisualStyleBackColor = false;
            this.chkShowGeneralEmailBoxes.CheckedChanged += new System.EventHandler(this.ApplyGeneralFilter);
            // 
            // chkShowProjectEmailBoxes
            // 
            this.chkShowProjectEmailBoxes.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowProjectEmailBoxes.Checked = true;
            this.chkShowProjectEmailBoxes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowProjectEmailBoxes.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowProjectEmailBoxes.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Project16;
            this.chkShowProjectEmailBoxes.Location = new System.Drawing.Point(179, 6);
            this.chkShowProjectEmailBoxes.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowProjectEmailBoxes.Name = "chkShowProjectEmailBoxes";
            this.chkShowProjectEmailBoxes.Size = new System.Drawing.Size(23, 23);
            this.chkShowProjectEmailBoxes.TabIndex = 8;
            this.toolTip.SetToolTip(this.chkShowProjectEmailBoxes, "Show project email boxes");
            this.chkShowProjectEmailBoxes.UseVisualStyleBackColor = false;
            this.chkShowProjectEmailBoxes.CheckedChanged += new System.EventHandler(this.ApplyProjectFilter);
            // 
            // chkShowRecentOnly
            // 
            this.chkShowRecentOnly.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowRecentOnly.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowRecentOnly.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Clock16;
            this.chkShowRecentOnly.Location = new System.Drawing.Point(260, 6);
            this.chkShowRecentOnly.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowRecentOnly.Name = "chkShowRecentOnly";
            this.chkShowRecentOnly.Size = new System.Drawing.Size(23, 23);
            this.chkShowRecentOnly.TabIndex = 13;
            this.toolTip.SetToolTip(this.chkShowRecentOnly, "Show recent email boxes only");
            this.chkShowRecentOnly.UseVisualStyleBackColor = false;
            this.chkShowRecentOnly.CheckedChanged += new System.EventHandler(this.ApplyIsRecentFilter);
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(6, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(690, 395);
            this.grid.TabIndex = 0;
            this.grid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellContentClick);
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
            this.gridFooter.TabIndex = 100;
            this.gridFooter.Total = 0;
            // 
            // lblSpacer1
            // 
            this.lblSpacer1.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacer1.Location = new System.Drawing.Point(75, 6);
            this.lblSpacer1.Name = "lblSpacer1";
            this.lblSpacer1.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer1.TabIndex = 3;
            // 
            // lblSpacer2
            // 
            this.lblSpacer2.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacer2.Location = new System.Drawing.Point(104, 6);
            this.lblSpacer2.Name = "lblSpacer2";
            this.lblSpacer2.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer2.TabIndex = 5;
            // 
            // lblSpacer3
            // 
            this.lblSpacer3.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacer3.Location = new System.Drawing.Point(202, 6);
            this.lblSpacer3.Name = "lblSpacer3";
            this.lblSpacer3.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer3.TabIndex = 9;
            // 
            // lblSpacer5
            // 
            this.lblSpacer5.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacer5.Location = new System.Drawing.Point(283, 6);
            this.lblSpacer5.Name = "lblSpacer5";
            this.lblSpacer5.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer5.TabIndex = 14;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 32);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.pnlGrid.Size = new System.Drawing.Size(702, 395);
            this.pnlGrid.TabIndex = 2;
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
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnShowEmailList);
            this.pnlTop.Controls.Add(this.lblSpacer5);
            this.pnlTop.Controls.Add(this.chkShowRecentOnly);
            this.pnlTop.Controls.Add(this.lblSpacer4);
            this.pnlTop.Controls.Add(this.chkShowCurrentProjectOnly);
            this.pnlTop.Controls.Add(this.chkShowArchived);
            this.pnlTop.Controls.Add(this.btnMenuMore);
            this.pnlTop.Controls.Add(this.searchBox);
            this.pnlTop.Controls.Add(this.lblSpacer3);
            this.pnlTop.Controls.Add(this.chkShowProjectEmailBoxes);
            this.pnlTop.Controls.Add(this.chkShowContactEmailBoxes);
            this.pnlTop.Controls.Add(this.chkShowCompanyEmailBoxes);
            this.pnlTop.Controls.Add(this.chkShowGeneralEmailBoxes);
            this.pnlTop.Controls.Add(this.lblSpacer2);
            this.pnlTop.Controls.Add(this.btnReload);
            this.pnlTop.Controls.Add(this.lblSpacer1);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Controls.Add(this.btnEdit);
            this.pnlTop.Controls.Add(this.btnNew);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(6, 6, 6, 3);
            this.pnlTop.Size = new System.Drawing.Size(702, 32);
            this.pnlTop.TabIndex = 1;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(466, 6);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 100;
            // 
            // chkShowCurrentProjectOnly
            // 
            this.chkShowCurrentProjectOnly.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowCurrentProjectOnly.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowCurrentProjectOnly.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Success16;
            this.chkShowCurrentProjectOnly.Location = new System.Drawing.Point(231, 6);
            this.chkShowCurrentProjectOnly.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowCurrentProjectOnly.Name = "chkShowCurrentProjectOnly";
            this.chkShowCurrentProjectOnly.Size = new System.Drawing.Size(23, 23);
            this.chkShowCurrentProjectOnly.TabIndex = 11;
            this.toolTip.SetToolTip(this.chkShowCurrentProjectOnly, "Show the current project's email boxes only");
            this.chkShowCurrentProjectOnly.CheckedChanged += new System.EventHandler(this.ApplyIsCurrentProjectFilter);
            // 
            // chkShowArchived
            // 
            this.chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowArchived.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowArchived.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Archive16;
            this.chkShowArchived.Location = new System.Drawing.Point(208, 6);
            this.chkShowArchived.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
            this.chkShowArchived.TabIndex = 10;
            this.toolTip.SetToolTip(this.chkShowArchived, "Show archived project email boxes");
            this.chkShowArchived.CheckedChanged += new System.EventHandler(this.ApplyArchivedFilter);
            // 
            // lblSpacer4
            // 
            this.lblSpacer4.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacer4.Location = new System.Drawing.Point(254, 6);
            this.lblSpacer4.Name = "lblSpacer4";
            this.lblSpacer4.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer4.TabIndex = 12;
            // 
            // CtlEmailBoxList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "CtlEmailBoxList";
            this.Size = new System.Drawing.Size(702, 450);
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.menuMore.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlGrid.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

        #region Fields

        #region Checkboxes

        /// <summary>
        /// Owner-type toggles; each CheckedChanged handler switches one filter stage on or off once
        /// the chain exists.
        /// </summary>
        private ChkLightweight chkShowCompanyEmailBoxes;
        private ChkLightweight chkShowContactEmailBoxes;
        private ChkLightweight chkShowGeneralEmailBoxes;
        private ChkLightweight chkShowProjectEmailBoxes;
        private ChkLightweight chkShowRecentOnly;

        #endregion

        #region Labels

        /// <summary>
        /// Spacers between toolbar groups; lblSpacer2 is the only one changed at run time.
        /// </summary>
        public LblLabel lblSpacer1;
        public LblLabel lblSpacer2;
        public LblLabel lblSpacer3;
        public LblLabel lblSpacer5;
        public LblLabel lblSpacer4;

        #endregion

        #region Menus

        private ContextMenuStrip menuMore;
        private ContextMenuStrip menuNew;

        #endregion

        #region Panels

        private Panel pnlGrid;
        private Panel pnlMain;
        private Panel pnlTop;

        #endregion

        #region Toolstrip

        private ChkLightweight chkShowCurrentProjectOnly;

        #endregion

        #region Others

        private ToolStripMenuItem menuSearchAllEmails;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Assigned in SetUpGridColumns; colOwnerType and colOwner may be removed from the grid
        /// while these fields still refer to them.
        /// </summary>
        private DataGridViewAutoFilterMultiValueSortItemColumn colOwnerType;
        private DataGridViewAutoFilterStringColumn colOwner;
        private DataGridViewAutoFilterSortValueItemColumn colName;
        private DataGridViewAutoFilterLinkColumn colFolder;
        private DataGridViewAutoFilterIntegerColumn colNumberOfEmails;

        #endregion

        /// <summary>
        /// Public, so a host can reach the grid and the binding source directly.
        /// </summary>
        public Grid grid;
        public System.Windows.Forms.BindingSource bindList;
        private SearchBox searchBox;
        private GridFooter gridFooter;

        public BtnDropDown btnMenuMore;
        /// <summary>
        /// For single owner groups, SetUpControlsForOwnerGroup clears this button's drop-down and
        /// attaches a Click handler.
        /// </summary>
        public BtnDropDown btnNew;
        public BtnLightweight btnDelete, btnEdit, btnReload, btnShowEmailList;
        private ChkLightweight chkShowArchived;
        #endregion Fields
    }
}

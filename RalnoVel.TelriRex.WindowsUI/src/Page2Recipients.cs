/*
 * Lets the user pick the email and postal recipients of the issue being created (OutIssue), one
 * tab each. Both tabs load the same way: BindUI*Async calls TryLoad*Async, which keeps the running
 * load task in a field so that overlapping calls await one load, and then binds the list through a
 * filter chain into a BindingSource and grid. The email tab is bound on every BindUI call. The
 * postal tab is bound only when first selected, and after that BindUI binds it too. Changes to the
 * current email item are delayed by a timer before the count on the show-selected button and the
 * status text are refreshed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla;
using Csla.Core;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Poco;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using RalnoVel.TelriRex.Business;
namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
	/// Wizard page for selecting the email and postal recipients of an issue.
    /// </summary>
    public class Page2Recipients : PageBaseOutIssueCreate
    {
        // ==============
        // Constructors.
        // ==============

        public Page2Recipients()
        {
            // Must run first: it creates the grids and binding sources that the column setup below
            // uses and attaches to.
            InitializeComponent();

            // Columns are defined before any data arrives; both setups turn off
            // AutoGenerateColumns so later binding adds no columns of its own.
            SetUpGridEmailsColumns();
            SetUpGridAddressesColumns();

            // The address grid's show-selected button is handled through this call; the email
            // button is wired by hand to ApplyEmailsSelectedFilter in InitializeComponent.
            gridAddresses.SetChkShowSelectedItemsOnly(chkAddressesShowSelectedItemsOnly, true);

            Prompt = StringsCtw.IssuePageRecipientsPrompt;
        }

        // ++++++++++++++++++++++++++++
        // Data Bound public Instances.
        // ++++++++++++++++++++++++++++

        public override string HelpKeyword
        {
            get
            {
                // The keyword follows the selected tab; any other state, such as no tab selected,
                // gives null.
                var tab = tabs.SelectedTab;

                if (tab == tabRecipientsEmail) return "create-issue-select-the-email-recipients";
                if (tab == tabPostalRecipients) return "create-issue-select-the-postal-recipients";

                return null;
            }
        }

        public override void OnShown()
		{
			base.OnShown();

            // Sized again once the page is shown, because AllCells sizing measures the cells
            // present at the time of the call.
            AutoSizeEmailsColumns();
        }

		// ==========================
		// Event handlers for tabs.
		// ==========================

		async void OnTabsSelectedIndexChanged(object sender, EventArgs e)
		{
            // Only the postal tab is bound lazily; reselecting the email tab does nothing here
            // because BindUI already binds it.
            if (tabs.SelectedTab == tabPostalRecipients)
            {
                // The flag is set only after the await, so reselecting the tab during a load
                // enters again; TryLoadRecipientsCompanyAddressAsync then awaits the load already
                // running instead of starting a second one.
                if (m_tabPostalRecipientsInitialised) return;

                await BindUIAddressesAsync();

                // Runs once, after the first bind, when the grid has rows to size against.
                gridAddresses.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();

                m_tabPostalRecipientsInitialised = true;
            }
        }

        /// <summary>
        /// True after the postal tab's first bind; BindUI then also rebinds addresses.
        /// </summary>
        private bool m_tabPostalRecipientsInitialised = false;

        // =========================================
        // Public methods related to data binding.
        // =========================================

        public override void BindUI()
        {
            // Not awaited, so BindUI returns before loading finishes; errors are caught and shown
            // inside BindUIEmailsAsync.
            BindUIEmailsAsync();

            if(m_tabPostalRecipientsInitialised)
            {
                // Otherwise no need.

                BindUIAddressesAsync();
            }
        }

        public override void UnbindUI()
        {
            bindRecipientsEmail.Unbind(true);
            bindRecipientsCompanyAddress.Unbind(true);
        }

        // ==============
        // Email Tab
        // ==============

        // ========================
        // Private member methods.
        // ========================

        /// <summary>
        /// Returns true if data source is business object.
        /// </summary>
        private bool IsRecipientsEmailBound
        {
            get
            {
                // The designer sets DataSource to typeof(RecipientEmail), a schema only, so both
                // null and a Type count as not bound; only a real list counts.
                if (bindRecipientsEmail.DataSource == null) return false;
                return !bindRecipientsEmail.IsDataSourceSystemType();
            }
        }

        /// <summary>
        /// The email load in progress, or null when idle; shared so that a second call awaits the
        /// same task.
        /// </summary>
        private Task m_taskLoadRecipientsEmail = null;
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread and may touch controls.
        /// </summary>
        private Timer m_timerRecipientsEmail = new Timer();

        /// <summary>
        /// With reload false and a list already bound this returns at once; reload true reloads the
        /// data and rebuilds the whole filter chain.
        /// </summary>
        public async Task BindUIEmailsAsync(bool reload = false)
        {
            if (!reload && IsRecipientsEmailBound) return;

            // The top buttons stay disabled for the whole load, so reload, add and new-contact
            // can't run against a half-built chain.
            pnlEmailsTop.Enabled = false;
            gridEmails.IsLoading = true;

            try
            {
                using (new EllipsisAnimator(tabRecipientsEmail))
                {
                    await TryLoadRecipientsEmailAsync(reload);
                }

                // Detaches the handler from the previous chain before it is replaced, so discarded
                // lists no longer call EndEdit.
                FilterableBindingList.UnsubscribeFilterOrSortChanging(new IFilterable[] { m_filterEmailsSelected, m_filterSearchBox }, OnEmailsFilterOrSortChanging);
                FilterableBindingList.UnsubscribeFilterOrSortChanging(m_filters, OnEmailsFilterOrSortChanging);

                // Builds the chain: OutIssue.RecipientsEmail, then the per-column auto filters
                // (returned in m_filters) for only these five properties, then filterAuto.
                var filterAuto = gridEmails.BindAutoFilterColumns(OutIssue.RecipientsEmail, out m_filters,
                new IPropertyInfo[] {
                    RecipientEmail.IsWebPortalAccountDisplayProperty,
                    RecipientEmail.CompanyNameSortProperty,
                    RecipientEmail.SurnameFirstnameProperty,
                    RecipientEmail.EmailProperty,
                    RecipientEmail.DescriptionProperty
                });

                // The selected-only layer sits on the auto-filter output, so it combines with any
                // column filters.
                m_filterEmailsSelected = new FilterableBindingList<RecipientEmail>(filterAuto);

                // The search-box layer is topmost and is what bindRecipientsEmail and the grid
                // show; CompanyNameSortProperty is passed as its sort property.
                m_filterSearchBox = bindRecipientsEmail.BindUI(m_filterEmailsSelected, RecipientEmail.CompanyNameSortProperty,
                    gridEmails, searchBoxEmails, null, null, null);

                // Subscribes the new chain so that every filter or sort change first commits the
                // pending cell edit.
                FilterableBindingList.SubscribeFilterOrSortChanging(new IFilterable[] { m_filterEmailsSelected, m_filterSearchBox }, OnEmailsFilterOrSortChanging);
                FilterableBindingList.SubscribeFilterOrSortChanging(m_filters, OnEmailsFilterOrSortChanging);

                // The new selected-only list starts unfiltered, so the check box state has to be
                // applied again.
                ApplyEmailsSelectedFilter();

                AutoSizeEmailsColumns();
            }
            catch (Exception ex)
            {
                // The error is shown and execution falls through, so the panel and grid are
                // re-enabled whether or not binding worked.
                FormMessage.ShowError(ex);
            }

            pnlEmailsTop.Enabled = true;
            gridEmails.IsLoading = false;
        }

        public async Task TryLoadRecipientsEmailAsync(bool reload = false)
        {
            // Without reload, an already loaded list is not fetched again.
            if(!reload && OutIssue.IsRecipientsEmailLoaded) return;

            try
            {
                // A running load is reused whatever its kind: if a reload is asked for while a
                // plain load runs, the caller awaits the plain load.
                if (m_taskLoadRecipientsEmail == null)
                {
                    if (reload)
                        m_taskLoadRecipientsEmail = OutIssue.ReloadRecipientsEmailAsync();
                    else
                        m_taskLoadRecipientsEmail = OutIssue.LoadRecipientsEmailAsync();
                }

                await m_taskLoadRecipientsEmail;

                // Cleared so that the next call starts a fresh load.
                m_taskLoadRecipientsEmail = null;
            }
            catch (Exception ex)
            {
                // Cleared on failure as well, so a later call can retry; the error is shown here
                // and BindUIEmailsAsync goes on to bind what OutIssue holds.
                m_taskLoadRecipientsEmail = null;
                FormMessage.ShowError(ex);
            }
        }

        private void AutoSizeEmailsColumns()
        {
            // Only the four text columns are sized to their content; the check box columns keep
            // the fixed widths set in SetUpGridEmailsColumns.
            colEmCompanyName.SetAutoSizeModeNotSetAndWidthPlusMargin(DataGridViewAutoSizeColumnMode.AllCells);
            colEmSurnameFirstname.SetAutoSizeModeNotSetAndWidthPlusMargin(DataGridViewAutoSizeColumnMode.AllCells);
            colEmEmail.SetAutoSizeModeNotSetAndWidthPlusMargin(DataGridViewAutoSizeColumnMode.AllCells);
            colEmDescription.SetAutoSizeModeNotSetAndWidthPlusMargin(DataGridViewAutoSizeColumnMode.AllCells);
        }

        private void ReloadEmails(object sender, EventArgs e)
		{
            // Caution. Do not await.
            BindUIEmailsAsync(true);
        }

        private void OnEmailsFilterOrSortChanging(object sender, EventArgs e)
        {
            // Commit changes? This resets gridEmails.CurrentCellDirty.

            bindRecipientsEmail.EndEdit();
        }

        /// <summary>
        /// Layers of the email chain, set in BindUIEmailsAsync: selected-only, search box, and the
        /// per-column filters; all are null until the first bind.
        /// </summary>
        private FilterableBindingList<RecipientEmail> m_filterEmailsSelected = null;
        private FilterableBindingList<RecipientEmail> m_filterSearchBox = null;
        private FilterableBindingList<RecipientEmail>[] m_filters = null;

        /// <summary>
        /// Shows only recipients marked To, Cc or Bcc when the check box is checked.
        /// </summary>

        private void ApplyEmailsSelectedFilter()
        {
            // Before the first bind there is no list, so toggling the check box has no effect;
            // BindUIEmailsAsync applies the state later.
            if (m_filterEmailsSelected == null) return;

            if (chkEmailsShowSelectedItemsOnly.Checked)
                m_filterEmailsSelected.ApplyFilter(RecipientEmail.IsIsEmailToCcOrBccProperty.Name, true);
            else
                // Remove filter.
                m_filterEmailsSelected.RemoveFilter();
        }

        private void ApplyEmailsSelectedFilter(object sender, EventArgs e)
        {
            // Adapts the CheckedChanged event to the filter method.
            ApplyEmailsSelectedFilter();
        }

        private void OnGridEmailsCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == colEmWebPortalRecipient.Index)
            {
                if (gridEmails.Rows[e.RowIndex].DataBoundItem is RecipientEmail recipient)
                {
                    // A recipient without a web portal account gets a read-only portal check box
                    // in its row.
                    if (!recipient.IsWebPortalAccount) gridEmails[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                }
            }
        }

        private void OnGridEmailsCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click toggles every selected row as one group.
            ToggleSelectedEmails();
        }

        private void OnGridEmailsKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Space) return;

            // With no current cell this gives -1, which matches no column, so the group toggle
            // runs.
            var columnIndex = gridEmails.CurrentCell?.ColumnIndex ?? -1;

            if (columnIndex == colEmTo.Index ||
                columnIndex == colEmCc.Index ||
                columnIndex == colEmBcc.Index ||
                columnIndex == colEmAdviceOnly.Index
                )
            {
                // On a check box column with a single row selected, the grid's own Space toggle is
                // enough; with two or more, every selected row is toggled.
                if (gridEmails.SelectedRows.Count < 2) return; // Let the grid toggle the check box itself.
            }

            // Marks Space as handled so the grid does not also act on it.
            e.Handled = true;
            ToggleSelectedEmails();
        }

        private void ToggleSelectedEmails()
        {
            // Gather useful info.
            var recipientsEmail = gridEmails.GetSelectedDataBoundItems<IRecipientEmail>(true);
            int totalTo = 0, totalCcBcc = 0;

            foreach (var recipientEmail in recipientsEmail)
            {
                // totalTo counts rows with any role set and totalCcBcc counts rows with none, as
                // this test decides.
                if (recipientEmail.EmailToCcBcc != EmailToCcBcc.None)
                    totalTo++;
                else
                    totalCcBcc++;
            }

            // If at least as many are unset as set, set the unset ones to To, otherwise set all to none.
            bool setAllTo = (totalCcBcc >= totalTo);

            foreach (var recipientEmail in recipientsEmail)
            {
                if (setAllTo)
                {
                    // Rows that already have To, Cc or Bcc keep their role.
                    if (recipientEmail.EmailToCcBcc == EmailToCcBcc.None) recipientEmail.To = true;
                }
                else
                    recipientEmail.EmailToCcBcc = EmailToCcBcc.None;
            }
        }

        private void OnGridEmailsCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (!gridEmails.IsCurrentCellDirty) return;

            // Commits a check box click at once instead of on leaving the cell, so the item,
            // CurrentItemChanged and the count refresh right away.
            gridEmails.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void LoadRecipientsFromAnEarlierIssue(object sender, EventArgs e)
        {
            // The dialog is opened for the current issue's project; cancelling it or selecting
            // nothing leaves the recipients unchanged.
            var form = new FormOutIssueSelect(OutIssue.ProjectId);

            if (form.ShowDialog() != DialogResult.OK) return;

            var fromIssue = form.Selected;

            if (fromIssue == null) return;

            try
            {
                var selectFrom = OutIssue.GetOutIssue(fromIssue.Id);

                // Fetches the chosen issue by id and copies its email recipients onto the current
                // list.
                OutIssue.RecipientsEmail.CopyFrom(selectFrom.RecipientsEmail);

                // Applied again so that newly selected recipients show while the selected-only
                // filter is on.
                ApplyEmailsSelectedFilter();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        private async void NewContact(object sender, EventArgs e)
        {
            try
            {
                var companyIds = OutIssue.GetCompanyIds();

                // The dialog is given the ids from OutIssue.GetCompanyIds; the chosen company is
                // attached to a new contact, which is then edited in its own dialog.
                var formCompanySelect = new FormCompanySelect(false, companyIds);

                formCompanySelect.StartPosition = FormStartPosition.CenterParent;

                if (formCompanySelect.ShowDialog(this.FormOutIssueCreate) == DialogResult.OK)
                {
                    var companyInfo = formCompanySelect.SelectedCompany;

                    if (companyInfo == null) return;

                    var contact = Contact.NewContact();
                    contact.Companies.Add(companyInfo);

                    // Edit the contact.
                    var formContactSelect = new FormContactSimpleEdit(contact, companyInfo.Website);

                    formContactSelect.StartPosition = FormStartPosition.CenterParent;

                    if (formContactSelect.ShowDialog(this.FormOutIssueCreate) == DialogResult.OK)
                    {
                        // A full reload is needed because the new contact is not in the list held
                        // in memory.
                        await BindUIEmailsAsync(true);

                        // The recipient refers to a new contact but the id is known.
                        Guid id = contact.Id;

                        // Only rows present in the grid are searched, so when filters hide the new
                        // recipient the position does not move; the first match wins.
                        foreach (DataGridViewRow row in gridEmails.Rows)
                        {
                            if (!(row.DataBoundItem is RecipientEmail recipientEmail)) continue;

                            if (recipientEmail.ContactId == id)
                            {
                                bindRecipientsEmail.SetPosition(recipientEmail.Id);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        private void AddEmailAddress(object sender, EventArgs e)
        {
            // The dialog starts empty, allows at most 255 characters and validates the value as an
            // email address.
            var form = new FormStringEdit(StringsCtw.EnterEmailAddressCaption, string.Empty, 255, new ValidateEmailAddressRule(StringValue.ValueProperty));

            form.StartPosition = FormStartPosition.CenterParent;

            if (form.ShowDialog(this.FormOutIssueCreate) != DialogResult.OK) return;

            // Added to OutIssue's list, so it appears through the filter chain, and marked To.
            RecipientEmail to = OutIssue.RecipientsEmail.AddNew(form.Value);

            to.To = true;
        }

        private void OnBindRecipientsEmailCurrentItemChanged(object sender, EventArgs e)
        {
            // Grid has moved, or filter has changed.

            m_timerRecipientsEmail.Stop();
            // Removing then adding keeps exactly one Tick handler. Each change restarts the 475 ms
            // wait: ten changes within 200 ms give one refresh, 475 ms after the last.
            m_timerRecipientsEmail.Tick -= OnDelayedBindRecipientsEmailCurrentItemChanged;
            m_timerRecipientsEmail.Tick += OnDelayedBindRecipientsEmailCurrentItemChanged;
            m_timerRecipientsEmail.Interval = 475;
            m_timerRecipientsEmail.Start();
        }

        private void OnDelayedBindRecipientsEmailCurrentItemChanged(object sender, EventArgs e)
        {
            // Stopped so that each burst of changes gives one refresh.
            m_timerRecipientsEmail.Stop();

            SetChkShowSelectedRecipientsEmailOnlyText();

            SetStatus();
        }

        private void SetChkShowSelectedRecipientsEmailOnlyText()
        {
            // Show the count of selected recipients on the button.

            chkEmailsShowSelectedItemsOnly.Text = OutIssue.RecipientsEmail.ToCcOrBccCount.ToString();
        }

        private void SetStatus()
        {
            // The status belongs to the owning form, so only the visible current page writes it.
            if (!Visible) return;

            if (!IsCurrentPage) return;

            TabPage tab = tabs.SelectedTab;

            if (tab == tabRecipientsEmail)
            {
                // Filtered out of gridEmails.

                if (OutIssue.IsRecipientsEmailLoaded) FormOutIssueCreate.Status = string.Format(StringsCtw.ShowItemsNofM, bindRecipientsEmail.Count, OutIssue.RecipientsEmail.Count);
            }
            else FormOutIssueCreate.Status = string.Empty;
        }

        // ==============
        // Addresses Tab
        // ==============

        // ++++++++++++++++++++++
        // Private member fields.
        // ++++++++++++++++++++++

        private Task m_taskLoadRecipientsCompanyAddress = null;

        // ========================
        // Private member methods.
        // ========================

        /// <summary>
        /// Returns true if data source is business object.
        /// </summary>
        private bool IsRecipientsCompanyAddressBound
        {
            get
            {
                // Same rule as for email: null or a designer Type counts as not bound.
                if (bindRecipientsCompanyAddress.DataSource == null) return false;
                return !bindRecipientsCompanyAddress.IsDataSourceSystemType();
            }
        }

        /// <summary>
        /// Loads and binds the postal recipients.
        /// </summary>

        public async Task BindUIAddressesAsync(bool reload = false)
        {
            // Same steps as the email path, but with a single filter from the grid; the EndEdit
            // handler is passed to BindUI directly instead of being subscribed by hand.
            if (!reload && IsRecipientsCompanyAddressBound) return;

            // Unlike the email tab, the top panel stays enabled during the load.
            gridAddresses.IsLoading = true;

            try
            {
                using (new EllipsisAnimator(tabPostalRecipients))
                {
                    await TryLoadRecipientsCompanyAddressAsync(reload);
                }

                var filter = gridAddresses.CreateFilter(OutIssue.RecipientsCompanyAddress);

                bindRecipientsCompanyAddress.BindUI(filter, RecipientCompanyAddress.CompanyNameSortProperty, gridAddresses,
                        searchBoxAddresses, null, OnCompanyAddressesFilterOrSortChanging, OnCompanyAddressesFilterOrSortChanging);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            gridAddresses.IsLoading = false;
        }

        public async Task TryLoadRecipientsCompanyAddressAsync(bool reload = false)
        {
            // Shares its running task in the same way as TryLoadRecipientsEmailAsync, including
            // reuse of a plain load when a reload is asked for.
            if(!reload && OutIssue.IsRecipientsCompanyAddressLoaded) return;

            try
            {
                if (m_taskLoadRecipientsCompanyAddress == null)
                {
                    if (reload)
                        m_taskLoadRecipientsCompanyAddress = OutIssue.ReloadRecipientsCompanyAddressAsync();
                    else
                        m_taskLoadRecipientsCompanyAddress = OutIssue.LoadRecipientsCompanyAddressAsync();
                }

                await m_taskLoadRecipientsCompanyAddress;

                m_taskLoadRecipientsCompanyAddress = null;
            }
            catch (Exception ex)
            {
                // Cleared on failure so that a later call can retry.
                m_taskLoadRecipientsCompanyAddress = null;
                FormMessage.ShowError(ex);
            }
        }

        // ++++++++++++++++++++++
        // Button event handlers.
        // ++++++++++++++++++++++

        private void ReloadAddresses(object sender, EventArgs e)
		{
            // Caution. Do not await.
            var task = BindUIAddressesAsync(true);
        }

        private void OnCompanyAddressesFilterOrSortChanging(object sender, EventArgs e)
        {
            // Commits a pending edit before the address list re-filters or re-sorts.
            bindRecipientsCompanyAddress.EndEdit();
        }

        private void OnMenuOpening(object sender, CancelEventArgs e)
        {
            // SourceControl is the grid the menu was opened on; in this file only gridEmails has
            // this menu.
            var grid = (DataGridView)menu.SourceControl;

            // Used by all menu selections for the rest of the life of the menu.

            menu.Tag = grid;

            // The selected-only submenus need at least one selected row; the check-all and
            // uncheck-all submenus stay enabled.
            bool selected = grid.SelectedRows.Count > 0;

            menuCheckSelected.Enabled = selected;
            menuUncheckSelected.Enabled = selected;
        }

        /// <summary>
        /// Only the first true flag acts, tested in the order to, cc, bcc. grid.Rows holds only the
        /// rows shown after filtering, so hidden recipients are not changed.
        /// </summary>
        private void SetAll(DataGridView grid, bool value, bool to, bool cc, bool bcc)
        {
            if (to)
            {
                foreach (DataGridViewRow row in grid.Rows)
                {
                    var recipient = (IRecipientEmail)row.DataBoundItem;

                    recipient.To = value;
                }
            }
            else if (cc)
            {
                foreach (DataGridViewRow row in grid.Rows)
                {
                    var recipient = (IRecipientEmail)row.DataBoundItem;

                    recipient.Cc = value;
                }
            }
            else if (bcc)
            {
                foreach (DataGridViewRow row in grid.Rows)
                {
                    var recipient = (IRecipientEmail)row.DataBoundItem;

                    recipient.Bcc = value;
                }
            }
        }

        /// <summary>
        /// Same as SetAll, but limited to the selected rows.
        /// </summary>
        private void SetSelected(DataGridView grid, bool value, bool to, bool cc, bool bcc)
        {
            if (to)
            {
                foreach (DataGridViewRow row in grid.SelectedRows)
                {
                    var recipient = (IRecipientEmail)row.DataBoundItem;

                    recipient.To = value;
                }
            }
            else if (cc)
            {
                foreach (DataGridViewRow row in grid.SelectedRows)
                {
                    var recipient = (IRecipientEmail)row.DataBoundItem;

                    recipient.Cc = value;
                }
            }
            else if (bcc)
            {
                foreach (DataGridViewRow row in grid.SelectedRows)
                {
                    var recipient = (IRecipientEmail)row.DataBoundItem;

                    recipient.Bcc = value;
                }
            }
        }

        private void CheckSelected(object sender, EventArgs e)
        {
            // Each handler picks the field from the sender and uses the grid stored in menu.Tag by
            // OnMenuOpening.
            if (sender == menuCheckSelectedTo) SetSelected((DataGridView)menu.Tag, true, true, false, false);
            else if (sender == menuCheckSelectedCc) SetSelected((DataGridView)menu.Tag, true, false, true, false);
            else if (sender == menuCheckSelectedBcc) SetSelected((DataGridView)menu.Tag, true, false, false, true);
        }

        private void UncheckSelected(object sender, EventArgs e)
        {
            if (sender == menuUncheckSelectedTo) SetSelected((DataGridView)menu.Tag, false, true, false, false);
            else if (sender == menuUncheckSelectedCc) SetSelected((DataGridView)menu.Tag, false, false, true, false);
            else if (sender == menuUncheckSelectedBcc) SetSelected((DataGridView)menu.Tag, false, false, false, true);
        }

        private void CheckAll(object sender, EventArgs e)
        {
            if (sender == menuCheckAllTo) SetAll((DataGridView)menu.Tag, true, true, false, false);
            else if (sender == menuCheckAllCc) SetAll((DataGridView)menu.Tag, true, false, true, false);
            else if (sender == menuCheckAllBcc) SetAll((DataGridView)menu.Tag, true, false, false, true);
        }

        private void UncheckAll(object sender, EventArgs e)
        {
            if (sender == menuUncheckAllTo) SetAll((DataGridView)menu.Tag, false, true, false, false);
            else if (sender == menuUncheckAllCc) SetAll((DataGridView)menu.Tag, false, false, true, false);
            else if (sender == menuUncheckAllBcc) SetAll((DataGridView)menu.Tag, false, false, false, true);
        }

        // ========================
        // Grid column filter sort.
        // ========================

        private void SetUpGridEmailsColumns()
        {
            // BeginInit and EndInit enclose the column changes; columns appear in the order they
            // are added.
            gridEmails.BeginInit();

            colEmTo = gridEmails.AddCheckBoxColumn(RecipientEmail.ToProperty);
            colEmCc = gridEmails.AddCheckBoxColumn(RecipientEmail.CcProperty);
            colEmBcc = gridEmails.AddCheckBoxColumn(RecipientEmail.BccProperty);
            colEmAdviceOnly = gridEmails.AddCheckBoxColumn(RecipientEmail.IsAdviceOnlyProperty);
            colEmWebPortalRecipient = gridEmails.AddCheckBoxColumn(RecipientEmail.IsWebPortalRecipientProperty);
            colEmWebPortalAccount = gridEmails.AddAutoFilterStringColumn(RecipientEmail.IsWebPortalAccountDisplayProperty);
            colEmCompanyName = gridEmails.AddAutoFilterMultiValueSortItemColumn(RecipientEmail.CompanyNameSortProperty);
            colEmSurnameFirstname = gridEmails.AddAutoFilterStringColumn(RecipientEmail.SurnameFirstnameProperty);
            colEmEmail = gridEmails.AddAutoFilterStringColumn(RecipientEmail.EmailProperty);
            colEmDescription = gridEmails.AddAutoFilterStringColumn(RecipientEmail.DescriptionProperty);

            colEmWebPortalRecipient.HeaderText = StringsCtb.WebPortal;
            colEmWebPortalRecipient.ToolTipText = StringsCtb.WebPortalRecipient;

            colEmWebPortalAccount.HeaderText = StringsCtb.PortalAccount;
            colEmWebPortalAccount.ToolTipText = StringsCtb.WebPortalAccount;

            // Fixed widths for the check box and portal account columns; AutoSizeEmailsColumns
            // sizes only the text columns.
            colEmTo.Width = 50;

            colEmCc.Width = 50;
            colEmBcc.Width = 50;
            colEmAdviceOnly.Width = 50;
            colEmWebPortalRecipient.Width = 50;
            colEmWebPortalAccount.Width = 75;

            colEmSurnameFirstname.HeaderText = StringsBiz.Name;

            // The blank column takes up the leftover width.
            gridEmails.AddBlankFillColumn();

            gridEmails.AutoGenerateColumns = false;

            // The grid is bound once to the binding source; later binds change what
            // bindRecipientsEmail holds.
            gridEmails.DataSource = bindRecipientsEmail;

            gridEmails.EndInit();
        }

        private void SetUpGridAddressesColumns()
        {
            gridAddresses.BeginInit();

            // The first column is bound to the Selected property of the address items.
            colAdSelected = gridAddresses.AddSelectedColumn(SelectableBusinessBase<RecipientCompanyAddress>.SelectedProperty);
            colAdCompanyName = gridAddresses.AddTextBoxColumn(RecipientCompanyAddress.CompanyNameSortProperty);
            colAdDescription = gridAddresses.AddTextBoxColumn(RecipientCompanyAddress.AddressDescriptionProperty);
            colAdAddress = gridAddresses.AddTextBoxColumn(RecipientCompanyAddress.AddressProperty);

            gridAddresses.AddBlankFillColumn();

            gridAddresses.AutoGenerateColumns = false;

            gridAddresses.DataSource = bindRecipientsCompanyAddress;

            gridAddresses.EndInit();
        }

        // ==========================
        // Component designer layout.
        // ==========================

        private DataGridViewCheckBoxColumn colEmTo;
        private DataGridViewCheckBoxColumn colEmCc;
        private DataGridViewCheckBoxColumn colEmBcc;
        private DataGridViewCheckBoxColumn colEmAdviceOnly;
        private DataGridViewCheckBoxColumn colEmWebPortalRecipient;
        private DataGridViewAutoFilterStringColumn colEmWebPortalAccount;
        private DataGridViewAutoFilterMultiValueSortItemColumn colEmCompanyName;
        private DataGridViewAutoFilterStringColumn colEmSurnameFirstname;
        private DataGridViewAutoFilterStringColumn colEmEmail;
        private DataGridViewAutoFilterStringColumn colEmDescription;
        private DataGridViewCheckBoxColumn colAdSelected;
        private DataGridViewTextBoxColumn colAdCompanyName;
        private DataGridViewTextBoxColumn colAdDescription;
        private DataGridViewTextBoxColumn colAdAddress;
        private TabControl tabs;
        private TabPage tabRecipientsEmail;
        private TabPage tabPostalRecipients;
        private BindingSource bindRecipientsEmail;
        private ContextMenuStrip menu;
        private ToolStripMenuItem menuCheckSelected;
        private ToolStripMenuItem menuCheckSelectedTo;
        private ToolStripMenuItem menuCheckSelectedCc;
        private ToolStripMenuItem menuCheckSelectedBcc;
        private ToolStripMenuItem menuUncheckSelected;
        private ToolStripMenuItem menuUncheckSelectedTo;
        private ToolStripMenuItem menuUncheckSelectedCc;
        private ToolStripMenuItem menuUncheckSelectedBcc;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem menuCheckAll;
        private ToolStripMenuItem menuCheckAllTo;
        private ToolStripMenuItem menuCheckAllCc;
        private ToolStripMenuItem menuCheckAllBcc;
        private ToolStripMenuItem menuUncheckAll;
        private ToolStripMenuItem menuUncheckAllTo;
        private ToolStripMenuItem menuUncheckAllCc;
        private ToolStripMenuItem menuUncheckAllBcc;
        private Panel pnlEmailsTop;
        private BtnButton btnLoadRecipients;
        private Grid gridEmails;
        private BindingSource bindRecipientsCompanyAddress;
        private GridSelectable gridAddresses;
        private BtnButton btnAddEmailAddress;
        private Panel pnlGridEmails;
        private BtnButton btnNewContact;
        private Panel pnlSearchEmails;
        private SearchBox searchBoxEmails;
        private ToolTip toolTip;
        /// <summary>
        /// Its Text is replaced with the count of To, Cc and Bcc recipients.
        /// </summary>
        private ChkLightweight chkEmailsShowSelectedItemsOnly;
        private BtnButton btnReloadEmails;
        private Panel pnlAddressesGrid;
        private Panel pnlAddressesTop;
        private BtnButton btnReloadAddresses;
        private ChkLightweight chkAddressesShowSelectedItemsOnly;
        private Panel pnlSearchBoxAddresses;
        private SearchBox searchBoxAddresses;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, both binding sources and the tooltip.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Also wires all event handlers: tab change, grid events, menu clicks and
        /// CurrentItemChanged; the address show-selected button has no handler here and is handled
        /// in the constructor instead.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tabs = new TabControl();
            tabRecipientsEmail = new TabPage();
            pnlGridEmails = new Panel();
            gridEmails = new Grid();
            menu = new ContextMenuStrip(components);
            menuCheckSelected = new ToolStripMenuItem();
            menuCheckSelectedTo = new ToolStripMenuItem();
            menuCheckSelectedCc = new ToolStripMenuItem();
            menuCheckSelectedBcc = new ToolStripMenuItem();
            menuUncheckSelected = new ToolStripMenuItem();
            menuUncheckSelectedTo = new ToolStripMenuItem();
            menuUncheckSelectedCc = new ToolStripMenuItem();
            menuUncheckSelectedBcc = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            menuCheckAll = new ToolStripMenuItem();
            menuCheckAllTo = new ToolStripMenuItem();
            menuCheckAllCc = new ToolStripMenuItem();
            menuCheckAllBcc = new ToolStripMenuItem();
            menuUncheckAll = new ToolStripMenuItem();
            menuUncheckAllTo = new ToolStripMenuItem();
            menuUncheckAllCc = new ToolStripMenuItem();
            menuUncheckAllBcc = new ToolStripMenuItem();
            pnlEmailsTop = new Panel();
            btnReloadEmails = new BtnButton();
            chkEmailsShowSelectedItemsOnly = new ChkLightweight();
            btnNewContact = new BtnButton();
            btnAddEmailAddress = new BtnButton();
            btnLoadRecipients = new BtnButton();
            pnlSearchEmails = new Panel();
            searchBoxEmails = new SearchBox();
            tabPostalRecipients = new TabPage();
            pnlAddressesGrid = new Panel();
            gridAddresses = new GridSelectable();
            pnlAddressesTop = new Panel();
            btnReloadAddresses = new BtnButton();
            chkAddressesShowSelectedItemsOnly = new ChkLightweight();
            pnlSearchBoxAddresses = new Panel();
            searchBoxAddresses = new SearchBox();
            bindRecipientsCompanyAddress = new BindingSource(components);
            bindRecipientsEmail = new BindingSource(components);
            toolTip = new ToolTip(components);
            ((ISupportInitialize)bindIssue).BeginInit();
            ((ISupportInitialize)errorProvider).BeginInit();
            tabs.SuspendLayout();
            tabRecipientsEmail.SuspendLayout();
            pnlGridEmails.SuspendLayout();
            ((ISupportInitialize)gridEmails).BeginInit();
            menu.SuspendLayout();
            pnlEmailsTop.SuspendLayout();
            pnlSearchEmails.SuspendLayout();
            tabPostalRecipients.SuspendLayout();
            pnlAddressesGrid.SuspendLayout();
            ((ISupportInitialize)gridAddresses).BeginInit();
            pnlAddressesTop.SuspendLayout();
            pnlSearchBoxAddresses.SuspendLayout();
            ((ISupportInitialize)bindRecipientsCompanyAddress).BeginInit();
            ((ISupportInitialize)bindRecipientsEmail).BeginInit();
            SuspendLayout();
            // 
            // tabs
            // 
            tabs.Controls.Add(tabRecipientsEmail);
            tabs.Controls.Add(tabPostalRecipients);
            tabs.Dock = DockStyle.Fill;
            tabs.Location = new Point(0, 0);
            tabs.Name = "tabs";
            tabs.SelectedIndex = 0;
            tabs.Size = new Size(800, 400);
            tabs.TabIndex = 0;
            tabs.SelectedIndexChanged += OnTabsSelectedIndexChanged;
            // 
            // tabRecipientsEmail
            // 
            tabRecipientsEmail.Controls.Add(pnlGridEmails);
            tabRecipientsEmail.Controls.Add(pnlEmailsTop);
            tabRecipientsEmail.Location = new Point(4, 24);
            tabRecipientsEmail.Name = "tabRecipientsEmail";
            tabRecipientsEmail.Padding = new Padding(0, 2, 2, 1);
            tabRecipientsEmail.Size = new Size(792, 372);
            tabRecipientsEmail.TabIndex = 0;
            tabRecipientsEmail.Text = "Email recipients";
            tabRecipientsEmail.UseVisualStyleBackColor = true;
            // 
            // pnlGridEmails
            // 
            pnlGridEmails.Controls.Add(gridEmails);
            pnlGridEmails.Dock = DockStyle.Fill;
            pnlGridEmails.Location = new Point(0, 34);
            pnlGridEmails.Name = "pnlGridEmails";
            pnlGridEmails.Padding = new Padding(6, 0, 6, 6);
            pnlGridEmails.Size = new Size(790, 337);
            pnlGridEmails.TabIndex = 1;
            // 
            // gridEmails
            // 
            gridEmails.ContextMenuStrip = menu;
            gridEmails.Dock = DockStyle.Fill;
            gridEmails.Location = new Point(6, 0);
            gridEmails.MultiSelect = true;
            gridEmails.Name = "gridEmails";
            gridEmails.ReadOnly = false;
            gridEmails.Size = new Size(778, 331);
            gridEmails.TabIndex = 1;
            gridEmails.CellEnter += OnGridEmailsCellEnter;
            gridEmails.CellMouseDoubleClick += OnGridEmailsCellMouseDoubleClick;
            gridEmails.CurrentCellDirtyStateChanged += OnGridEmailsCurrentCellDirtyStateChanged;
            gridEmails.KeyUp += OnGridEmailsKeyUp;
            // 
            // menu
            // 
            menu.Items.AddRange(new ToolStripItem[] { menuCheckSelected, menuUncheckSelected, toolStripSeparator3, menuCheckAll, menuUncheckAll });
            menu.Name = "menuGrid";
            menu.Size = new Size(167, 98);
            menu.Opening += OnMenuOpening;
            // 
            // menuCheckSelected
            // 
            menuCheckSelected.DropDownItems.AddRange(new ToolStripItem[] { menuCheckSelectedTo, menuCheckSelectedCc, menuCheckSelectedBcc });
            menuCheckSelected.Image = Properties.Resources.Checked16;
            menuCheckSelected.Name = "menuCheckSelected";
            menuCheckSelected.Size = new Size(166, 22);
            menuCheckSelected.Text = "&Check selected";
            // 
            // menuCheckSelectedTo
            // 
            menuCheckSelectedTo.Name = "menuCheckSelectedTo";
            menuCheckSelectedTo.Size = new Size(93, 22);
            menuCheckSelectedTo.Text = "&To";
            menuCheckSelectedTo.Click += CheckSelected;
            // 
            // menuCheckSelectedCc
            // 
            menuCheckSelectedCc.Name = "menuCheckSelectedCc";
            menuCheckSelectedCc.Size = new Size(93, 22);
            menuCheckSelectedCc.Text = "&Cc";
            menuCheckSelectedCc.Click += CheckSelected;
            // 
            // menuCheckSelectedBcc
            // 
            menuCheckSelectedBcc.Name = "menuCheckSelectedBcc";
            menuCheckSelectedBcc.Size = new Size(93, 22);
            menuCheckSelectedBcc.Text = "&Bcc";
            menuCheckSelectedBcc.Click += CheckSelected;
            // 
            // menuUncheckSelected
            // 
            menuUncheckSelected.DropDownItems.AddRange(new ToolStripItem[] { menuUncheckSelectedTo, menuUncheckSelectedCc, menuUncheckSelectedBcc });
            menuUncheckSelected.Image = Properties.Resources.Unchecked16;
            menuUncheckSelected.Name = "menuUncheckSelected";
            menuUncheckSelected.Size = new Size(166, 22);
            menuUncheckSelected.Text = "&Uncheck selected";
            // 
            // menuUncheckSelectedTo
            // 
            menuUncheckSelectedTo.Name = "menuUncheckSelectedTo";
            menuUncheckSelectedTo.Size = new Size(93, 22);
            menuUncheckSelectedTo.Text = "&To";
            menuUncheckSelectedTo.Click += UncheckSelected;
            // 
            // menuUncheckSelectedCc
            // 
            menuUncheckSelectedCc.Name = "menuUncheckSelectedCc";
            menuUncheckSelectedCc.Size = new Size(93, 22);
            menuUncheckSelectedCc.Text = "&Cc";
            menuUncheckSelectedCc.Click += UncheckSelected;
            // 
            // menuUncheckSelectedBcc
            // 
            menuUncheckSelectedBcc.Name = "menuUncheckSelectedBcc";
            menuUncheckSelectedBcc.Size = new Size(93, 22);
            menuUncheckSelectedBcc.Text = "&Bcc";
            menuUncheckSelectedBcc.Click += UncheckSelected;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(163, 6);
            // 
            // menuCheckAll
            // 
            menuCheckAll.DropDownItems.AddRange(new ToolStripItem[] { menuCheckAllTo, menuCheckAllCc, menuCheckAllBcc });
            menuCheckAll.Image = Properties.Resources.CheckAll16;
            menuCheckAll.Name = "menuCheckAll";
            menuCheckAll.Size = new Size(166, 22);
            menuCheckAll.Text = "Check &all";
            // 
            // menuCheckAllTo
            // 
            menuCheckAllTo.Name = "menuCheckAllTo";
            menuCheckAllTo.Size = new Size(93, 22);
            menuCheckAllTo.Text = "&To";
            menuCheckAllTo.Click += CheckAll;
            // 
            // menuCheckAllCc
            // 
            menuCheckAllCc.Name = "menuCheckAllCc";
            menuCheckAllCc.Size = new Size(93, 22);
            menuCheckAllCc.Text = "&Cc";
            menuCheckAllCc.Click += CheckAll;
            // 
            // menuCheckAllBcc
            // 
            menuCheckAllBcc.Name = "menuCheckAllBcc";
            menuCheckAllBcc.Size = new Size(93, 22);
            menuCheckAllBcc.Text = "&Bcc";
            menuCheckAllBcc.Click += CheckAll;
            // 
            // menuUncheckAll
            // 
            menuUncheckAll.DropDownItems.AddRange(new ToolStripItem[] { menuUncheckAllTo, menuUncheckAllCc, menuUncheckAllBcc });
            menuUncheckAll.Image = Properties.Resources.UncheckAll16;
            menuUncheckAll.Name = "menuUncheckAll";
            menuUncheckAll.Size = new Size(166, 22);
            menuUncheckAll.Text = "U&ncheck all";
            // 
            // menuUncheckAllTo
            // 
            menuUncheckAllTo.Name = "menuUncheckAllTo";
            menuUncheckAllTo.Size = new Size(93, 22);
            menuUncheckAllTo.Text = "&To";
            menuUncheckAllTo.Click += UncheckAll;
            // 
            // menuUncheckAllCc
            // 
            menuUncheckAllCc.Name = "menuUncheckAllCc";
            menuUncheckAllCc.Size = new Size(93, 22);
            menuUncheckAllCc.Text = "&Cc";
            menuUncheckAllCc.Click += UncheckAll;
            // 
            // menuUncheckAllBcc
            // 
            menuUncheckAllBcc.Name = "menuUncheckAllBcc";
            menuUncheckAllBcc.Size = new Size(93, 22);
            menuUncheckAllBcc.Text = "&Bcc";
            menuUncheckAllBcc.Click += UncheckAll;
            // 
            // pnlEmailsTop
            // 
            pnlEmailsTop.Controls.Add(btnReloadEmails);
            pnlEmailsTop.Controls.Add(chkEmailsShowSelectedItemsOnly);
            pnlEmailsTop.Controls.Add(btnNewContact);
            pnlEmailsTop.Controls.Add(btnAddEmailAddress);
            pnlEmailsTop.Controls.Add(btnLoadRecipients);
            pnlEmailsTop.Controls.Add(pnlSearchEmails);
            pnlEmailsTop.Dock = DockStyle.Top;
            pnlEmailsTop.Location = new Point(0, 2);
            pnlEmailsTop.Name = "pnlEmailsTop";
            pnlEmailsTop.Padding = new Padding(0, 6, 0, 3);
            pnlEmailsTop.Size = new Size(790, 32);
            pnlEmailsTop.TabIndex = 1;
            // 
            // btnReloadEmails
            // 
            btnReloadEmails.Dock = DockStyle.Right;
            btnReloadEmails.Image = Properties.Resources.Refresh16;
            btnReloadEmails.IsLightweight = true;
            btnReloadEmails.Location = new Point(508, 6);
            btnReloadEmails.Name = "btnReloadEmails";
            btnReloadEmails.Size = new Size(23, 23);
            btnReloadEmails.TabIndex = 3;
            toolTip.SetToolTip(btnReloadEmails, "Reload from database");
            btnReloadEmails.UseVisualStyleBackColor = true;
            btnReloadEmails.Click += ReloadEmails;
            // 
            // chkEmailsShowSelectedItemsOnly
            // 
            chkEmailsShowSelectedItemsOnly.Appearance = Appearance.Button;
            chkEmailsShowSelectedItemsOnly.AutoSize = true;
            chkEmailsShowSelectedItemsOnly.Dock = DockStyle.Right;
            chkEmailsShowSelectedItemsOnly.Image = Properties.Resources.View16;
            chkEmailsShowSelectedItemsOnly.Location = new Point(531, 6);
            chkEmailsShowSelectedItemsOnly.MinimumSize = new Size(23, 23);
            chkEmailsShowSelectedItemsOnly.Name = "chkEmailsShowSelectedItemsOnly";
            chkEmailsShowSelectedItemsOnly.Size = new Size(23, 23);
            chkEmailsShowSelectedItemsOnly.TabIndex = 4;
            chkEmailsShowSelectedItemsOnly.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip.SetToolTip(chkEmailsShowSelectedItemsOnly, "Show selected recipients only");
            chkEmailsShowSelectedItemsOnly.UseVisualStyleBackColor = false;
            chkEmailsShowSelectedItemsOnly.CheckedChanged += ApplyEmailsSelectedFilter;
            // 
            // btnNewContact
            // 
            btnNewContact.BackColor = SystemColors.Control;
            btnNewContact.Location = new Point(212, 6);
            btnNewContact.Name = "btnNewContact";
            btnNewContact.Size = new Size(110, 23);
            btnNewContact.TabIndex = 1;
            btnNewContact.Text = "New contact...";
            btnNewContact.UseVisualStyleBackColor = false;
            btnNewContact.Click += NewContact;
            // 
            // btnAddEmailAddress
            // 
            btnAddEmailAddress.BackColor = SystemColors.Control;
            btnAddEmailAddress.Location = new Point(328, 6);
            btnAddEmailAddress.Name = "btnAddEmailAddress";
            btnAddEmailAddress.Size = new Size(150, 23);
            btnAddEmailAddress.TabIndex = 2;
            btnAddEmailAddress.Text = "Add email address...";
            btnAddEmailAddress.UseVisualStyleBackColor = false;
            btnAddEmailAddress.Click += AddEmailAddress;
            // 
            // btnLoadRecipients
            // 
            btnLoadRecipients.BackColor = SystemColors.Control;
            btnLoadRecipients.Location = new Point(6, 6);
            btnLoadRecipients.Name = "btnLoadRecipients";
            btnLoadRecipients.Size = new Size(200, 23);
            btnLoadRecipients.TabIndex = 0;
            btnLoadRecipients.Text = "&Load from an earlier issue...";
            toolTip.SetToolTip(btnLoadRecipients, "Select email recipients based\r\non a previously created issue");
            btnLoadRecipients.UseVisualStyleBackColor = false;
            btnLoadRecipients.Click += LoadRecipientsFromAnEarlierIssue;
            // 
            // pnlSearchEmails
            // 
            pnlSearchEmails.Controls.Add(searchBoxEmails);
            pnlSearchEmails.Dock = DockStyle.Right;
            pnlSearchEmails.Location = new Point(554, 6);
            pnlSearchEmails.Name = "pnlSearchEmails";
            pnlSearchEmails.Padding = new Padding(0, 0, 6, 0);
            pnlSearchEmails.Size = new Size(236, 23);
            pnlSearchEmails.TabIndex = 10;
            // 
            // searchBoxEmails
            // 
            searchBoxEmails.BackColor = Color.Transparent;
            searchBoxEmails.Dock = DockStyle.Fill;
            searchBoxEmails.Font = new Font("Segoe UI", 9F);
            searchBoxEmails.Location = new Point(0, 0);
            searchBoxEmails.Margin = new Padding(3, 6, 12, 3);
            searchBoxEmails.MinimumSize = new Size(185, 23);
            searchBoxEmails.Name = "searchBoxEmails";
            searchBoxEmails.Size = new Size(230, 23);
            searchBoxEmails.TabIndex = 1;
            // 
            // tabPostalRecipients
            // 
            tabPostalRecipients.Controls.Add(pnlAddressesGrid);
            tabPostalRecipients.Controls.Add(pnlAddressesTop);
            tabPostalRecipients.Location = new Point(4, 24);
            tabPostalRecipients.Name = "tabPostalRecipients";
            tabPostalRecipients.Padding = new Padding(0, 2, 2, 1);
            tabPostalRecipients.Size = new Size(770, 367);
            tabPostalRecipients.TabIndex = 1;
            tabPostalRecipients.Text = "Postal recipients";
            tabPostalRecipients.UseVisualStyleBackColor = true;
            // 
            // pnlAddressesGrid
            // 
            pnlAddressesGrid.Controls.Add(gridAddresses);
            pnlAddressesGrid.Dock = DockStyle.Fill;
            pnlAddressesGrid.Location = new Point(0, 34);
            pnlAddressesGrid.Name = "pnlAddressesGrid";
            pnlAddressesGrid.Padding = new Padding(6, 0, 6, 6);
            pnlAddressesGrid.Size = new Size(768, 332);
            pnlAddressesGrid.TabIndex = 1;
            // 
            // gridAddresses
            // 
            gridAddresses.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            gridAddresses.DataPropertyName = "Selected";
            gridAddresses.Dock = DockStyle.Fill;
            gridAddresses.Location = new Point(6, 0);
            gridAddresses.MultiSelect = true;
            gridAddresses.Name = "gridAddresses";
            gridAddresses.ReadOnly = false;
            gridAddresses.Size = new Size(756, 326);
            gridAddresses.TabIndex = 1;
            // 
            // pnlAddressesTop
            // 
            pnlAddressesTop.Controls.Add(btnReloadAddresses);
            pnlAddressesTop.Controls.Add(chkAddressesShowSelectedItemsOnly);
            pnlAddressesTop.Controls.Add(pnlSearchBoxAddresses);
            pnlAddressesTop.Dock = DockStyle.Top;
            pnlAddressesTop.Location = new Point(0, 2);
            pnlAddressesTop.Name = "pnlAddressesTop";
            pnlAddressesTop.Padding = new Padding(0, 6, 0, 3);
            pnlAddressesTop.Size = new Size(768, 32);
            pnlAddressesTop.TabIndex = 0;
            // 
            // btnReloadAddresses
            // 
            btnReloadAddresses.Dock = DockStyle.Right;
            btnReloadAddresses.Image = Properties.Resources.Refresh16;
            btnReloadAddresses.IsLightweight = true;
            btnReloadAddresses.Location = new Point(486, 6);
            btnReloadAddresses.Name = "btnReloadAddresses";
            btnReloadAddresses.Size = new Size(23, 23);
            btnReloadAddresses.TabIndex = 0;
            toolTip.SetToolTip(btnReloadAddresses, "Reload from database");
            btnReloadAddresses.UseVisualStyleBackColor = true;
            btnReloadAddresses.Click += ReloadAddresses;
            // 
            // chkAddressesShowSelectedItemsOnly
            // 
            chkAddressesShowSelectedItemsOnly.Appearance = Appearance.Button;
            chkAddressesShowSelectedItemsOnly.AutoSize = true;
            chkAddressesShowSelectedItemsOnly.Dock = DockStyle.Right;
            chkAddressesShowSelectedItemsOnly.Image = Properties.Resources.View16;
            chkAddressesShowSelectedItemsOnly.Location = new Point(509, 6);
            chkAddressesShowSelectedItemsOnly.MinimumSize = new Size(23, 23);
            chkAddressesShowSelectedItemsOnly.Name = "chkAddressesShowSelectedItemsOnly";
            chkAddressesShowSelectedItemsOnly.Size = new Size(23, 23);
            chkAddressesShowSelectedItemsOnly.TabIndex = 1;
            chkAddressesShowSelectedItemsOnly.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip.SetToolTip(chkAddressesShowSelectedItemsOnly, "Show selected addresses only");
            chkAddressesShowSelectedItemsOnly.UseVisualStyleBackColor = false;
            // 
            // pnlSearchBoxAddresses
            // 
            pnlSearchBoxAddresses.Controls.Add(searchBoxAddresses);
            pnlSearchBoxAddresses.Dock = DockStyle.Right;
            pnlSearchBoxAddresses.Location = new Point(532, 6);
            pnlSearchBoxAddresses.Name = "pnlSearchBoxAddresses";
            pnlSearchBoxAddresses.Padding = new Padding(0, 0, 6, 0);
            pnlSearchBoxAddresses.Size = new Size(236, 23);
            pnlSearchBoxAddresses.TabIndex = 10;
            // 
            // searchBoxAddresses
            // 
            searchBoxAddresses.BackColor = Color.Transparent;
            searchBoxAddresses.Dock = DockStyle.Fill;
            searchBoxAddresses.Font = new Font("Segoe UI", 9F);
            searchBoxAddresses.Location = new Point(0, 0);
            searchBoxAddresses.Margin = new Padding(3, 6, 12, 3);
            searchBoxAddresses.MinimumSize = new Size(185, 23);
            searchBoxAddresses.Name = "searchBoxAddresses";
            searchBoxAddresses.Size = new Size(230, 23);
            searchBoxAddresses.TabIndex = 0;
            // 
            // bindRecipientsCompanyAddress
            // 
            bindRecipientsCompanyAddress.DataSource = typeof(RecipientCompanyAddress);
            // 
            // bindRecipientsEmail
            // 
            bindRecipientsEmail.DataSource = typeof(RalnoVel.TelriRex.Business.RecipientEmail);
            bindRecipientsEmail.CurrentItemChanged += OnBindRecipientsEmailCurrentItemChanged;
            // 
            // Page2Recipients
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabs);
            Name = "PageRecipients";
            Size = new Size(800, 400);
            ((ISupportInitialize)bindIssue).EndInit();
            ((ISupportInitialize)errorProvider).EndInit();
            tabs.ResumeLayout(false);
            tabRecipientsEmail.ResumeLayout(false);
            pnlGridEmails.ResumeLayout(false);
            ((ISupportInitialize)gridEmails).EndInit();
            menu.ResumeLayout(false);
            pnlEmailsTop.ResumeLayout(false);
            pnlEmailsTop.PerformLayout();
            pnlSearchEmails.ResumeLayout(false);
            tabPostalRecipients.ResumeLayout(false);
            pnlAddressesGrid.ResumeLayout(false);
            ((ISupportInitialize)gridAddresses).EndInit();
            pnlAddressesTop.ResumeLayout(false);
            pnlAddressesTop.PerformLayout();
            pnlSearchBoxAddresses.ResumeLayout(false);
            ((ISupportInitialize)bindRecipientsCompanyAddress).EndInit();
            ((ISupportInitialize)bindRecipientsEmail).EndInit();
            ResumeLayout(false);
        }
    }
}

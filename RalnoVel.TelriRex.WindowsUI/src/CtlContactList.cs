/*
 * Shows a list of contacts in a grid next to a category tree. The list can cover every contact or
 * only those linked to one company. BindUIAsync fetches the ContactList and feeds it through a
 * chain of filtered views: the archived-status filter, then the tree's category filter, then the
 * grid's column auto-filters, and finally bindList, which the grid and search box use. The toolbar
 * buttons, the context menu and the "more" menu all lead to handlers that act on the selected
 * rows. Those handlers open editors in FormMain, or save or delete and then rebind. OnObjectSaved
 * keeps the list in step with contacts saved elsewhere, either by patching the row in place or by
 * running a full rebind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlContactList : Dravidor.Windows.Base.UserControlBaseOnObjectXyz
    {
        /// <summary>
        /// Company whose contacts are shown. An empty Guid means no company scope, which hides the
        /// link and unlink buttons and leaves TryGetCompanyNameAsync returning null.
        /// </summary>
        private Guid m_companyId;

        /// <summary>
        /// Constructed in InitializeComponent with ContactInfo as its item type. The grid, the
        /// footer and the search box all bind to it.
        /// </summary>
        public BindingSource bindList;

        /// <summary>
        /// The first view over ContactList. It hides archived contacts unless chkShowArchived is
        /// checked, and its Count is what the footer shows as the total.
        /// </summary>
        private FilterableBindingList<ContactInfo> m_filterIsArchived = null;
        /// <summary>
        /// View returned by the category tree over m_filterIsArchived. The grid's auto-filters are
        /// built on top of it.
        /// </summary>
        private FilterableBindingList<ContactInfo> m_filterTree = null;
        /// <summary>
        /// Records whether the last fetch asked for archived contacts. Checking "show archived"
        /// only needs a refetch when this is false.
        /// </summary>
        private bool m_isArchivedLoaded = false;

        #region Constructors

        public CtlContactList()
        {
            // InitializeComponent must run first, because it creates grid and bindList, which
            // SetUpGridColumns uses.
            InitializeComponent();

            SetUpGridColumns();

            SetGrid(grid);
            // Gives the header row the same height as a data row.
            grid.ColumnHeadersHeight = grid.RowTemplate.Height;
        }

        #endregion Constructors

        #region Event Handlers

        protected override void OnLoad(EventArgs e)
        {
            // Restoring the checkbox states can fire their CheckedChanged handlers. Before the
            // first bind, ApplyIsArchivedFilterAsync returns early because m_filterIsArchived is
            // still null.
            base.OnLoad(e);

            SettingsCheckBox.TryLoadIsChecked(chkShowArchived);
            SettingsCheckBox.TryLoadIsChecked(chkShowTree);
        }

        #endregion Event Handlers

        #region Public Properties

        public override string HelpKeyword
        {
            get
            {
                return "contact";
            }
        }

        /// <summary>
        /// Unfiltered list from the last fetch. It stays null until BindUIAsync succeeds at least
        /// once.
        /// </summary>
        public ContactList ContactList { get; private set; }

        public string Company { get; set; }

        public string CompanyWebsite { get; set; }

        #endregion Public Properties

        #region Helper Properties

        /// <summary>
        /// The row under the binding source's cursor. This is null when the list is empty or the
        /// current item is not a ContactInfo.
        /// </summary>
        private ContactInfo ContactInfo
        {
            get
            {
                return bindList.Current as ContactInfo;
            }
        }

        #endregion Helper Properties

        #region Public Methods

        /// <summary>
        /// Rebuilds the whole view. It is used for the first load and for every reload after a
        /// delete, an import, a category change or a refetch of archived contacts. While it runs,
        /// the toolbar is disabled and the grid shows its loading state. The finally block restores
        /// both even if the fetch throws, and the error is shown rather than rethrown.
        /// </summary>
        public async Task BindUIAsync(Guid companyId = default)
        {
            try
            {
                ctlCategoryTree.BeforeBindUI(bindList, grid);

                m_companyId = companyId;
                bool hasCompany = m_companyId.IsNotEmpty();

                btnLinkContact.Visible = hasCompany;
                btnUnlinkContact.Visible = hasCompany;

                pnlTop.Enabled = false;
                grid.IsLoading = true;

                // The context menu is rebuilt on every bind, because the link and unlink entries
                // depend on the company just set.
                SetUpContextMenu();

                // The fetch receives the "show archived" state, which is recorded in
                // m_isArchivedLoaded further down.
                ContactList = await ContactList.GetListAsync(chkShowArchived.Checked, m_companyId);

                m_filterIsArchived = new FilterableBindingList<ContactInfo>(ContactList);
                m_filterTree = ctlCategoryTree.LoadTree(bindList, m_filterIsArchived);

                // The property list sets which auto-filter columns bind, and it matches the
                // columns created in SetUpGridColumns.
                var filterAuto = grid.BindAutoFilterColumns<ContactInfo>
                (
                    m_filterTree,
                    ContactInfo.CategorySortProperty,
                    ContactInfo.SurnameSortProperty,
                    ContactInfo.FirstNameProperty,
                    ContactInfo.EmailAddressProperty,
                    ContactInfo.PhoneNumberProperty,
                    ContactInfo.PhoneNumber2Property,
                    ContactInfo.DepartmentProperty,
                    ContactInfo.JobTitleProperty,
                    ContactInfo.FolderPathProperty,
                    ContactInfo.TagsProperty,
                    ContactInfo.NotesProperty,
                    ContactInfo.CompaniesProperty,
                    ContactInfo.IsOperatorProperty
                );

                bindList.BindUI(filterAuto, ContactInfo.CategorySortProperty, grid, searchBox);

                // Must be set before the call below. With the box checked,
                // ApplyIsArchivedFilterAsync then takes the RemoveFilter branch and does not call
                // back into BindUIAsync.
                m_isArchivedLoaded = chkShowArchived.Checked;
                await ApplyIsArchivedFilterAsync(false);
                // The total counts the contacts that pass the archived filter, before any tree or
                // column filtering. For example, with 40 contacts of which 5 are archived and the
                // box unchecked, it shows 35.
                gridFooter.Total = m_filterIsArchived.Count;

                ctlCategoryTree.AfterBindUI(bindList, grid);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            finally
            {
                grid.IsLoading = false;
                pnlTop.Enabled = true;
            }
        }

        #endregion Public Methods

        #region Helper Event Handlers

        /// <summary>
        /// Three cases. If the box is checked but archived contacts were never fetched, it does a
        /// full rebind. If the box is checked and they are loaded, it drops the filter. If the box
        /// is unchecked, it keeps only rows whose IsArchived is false. loadTree is false when
        /// called from BindUIAsync, which loads the tree itself.
        /// </summary>
        private async Task ApplyIsArchivedFilterAsync(bool loadTree = true)
        {
            if (m_filterIsArchived == null)
                return;

            if (chkShowArchived.Checked)
            {
                if (!m_isArchivedLoaded)
                {
                    await BindUIAsync(m_companyId);
                }
                else
                {
                    m_filterIsArchived.RemoveFilter();
                    if (loadTree)
                        LoadTree();
                }
            }
            else
            {
                m_filterIsArchived.ApplyFilter(ContactInfo.IsArchivedProperty.Name, false);
                if (loadTree)
                    LoadTree();
            }
        }

        private void ApplyIsArchivedFilter(object sender, EventArgs e)
        {
            // The task is discarded, so the checkbox event returns at once.
            var _ = ApplyIsArchivedFilterAsync();
        }

        /// <summary>
        /// Refreshes the footer total and rebuilds the category tree from the archived view after
        /// its filter changes.
        /// </summary>
        private void LoadTree()
        {
            gridFooter.Total = m_filterIsArchived.Count;
            ctlCategoryTree.LoadTree(m_filterIsArchived);
        }

        private void ShowContactStartPage(object sender, EventArgs e)
        {
            FormMain.Instance.ShowContactStartPage(ContactInfo);
        }

        private async void New(object sender, EventArgs e)
        {
            // Returns null outside a company scope or when the company name cannot be fetched.
            // NewContact receives the same null in both cases.
            var companyName = await TryGetCompanyNameAsync();
            FormMain.Instance.NewContact(companyName, null);
        }

        /// <summary>
        /// Builds the company reference used to prefill or link contacts. Company is fetched once
        /// and kept, so a caller that sets Company in advance avoids the fetch. On a failed fetch,
        /// a message is shown and null is returned.
        /// </summary>
        private async Task<CompanyName> TryGetCompanyNameAsync()
        {
            if (m_companyId.IsNotEmpty())
            {
                if (string.IsNullOrEmpty(Company))
                {
                    try
                    {
                        Company = await RalnoVel.TelriRex.Business.Company.GetCompanyNameAsync(m_companyId);
                    }
                    catch (Exception ex)
                    {
                        UIHelper.ShowLoadFailedMessage(StringsBiz.Company, ex);
                        return null;
                    }
                }

                var companyName = new CompanyName { Id = m_companyId, Name = Company };

                return companyName;
            }

            return null;
        }

        private void Edit(object sender, EventArgs e)
        {
            Edit();
        }

        /// <summary>
        /// Opens one editor per selected contact, passing along CompanyWebsite.
        /// </summary>
        private void Edit()
        {
            var items = grid.GetSelectedDataBoundItems<ContactInfo>(true);

            foreach (var item in items)
                FormMain.Instance.EditContact(item.Id, CompanyWebsite);
        }

        /// <summary>
        /// After the user confirms, contacts are deleted one at a time. For each one, a deletion
        /// event is raised and any open window for that id is closed. An exception stops the loop
        /// at the failing item. The list is rebound afterwards whether or not the loop failed.
        /// </summary>
        private async void Delete(object sender, EventArgs e)
        {
            var items = grid.GetSelectedDataBoundItems<ContactInfo>(true);

            if (!UIHelper.ShowConfirmDeleteMessageBox(items))
                return;

            try
            {
                foreach (var item in items)
                {
                    await Contact.DeleteContactAsync(item.Id);

                    ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(Contact), item.Id);

                    FormMain.Close(item.Id);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            await BindUIAsync(m_companyId);
        }

        private async void ReloadList(object sender, EventArgs e)
        {
            await ReloadListAsync();
        }

        /// <summary>
        /// Clears the search text only after the rebind completes.
        /// </summary>
        public async Task ReloadListAsync()
        {
            await BindUIAsync(m_companyId);
            searchBox.Text = string.Empty;
        }

        /// <summary>
        /// Adds the company to a contact picked in a dialog. Nothing is done if the dialog is
        /// cancelled, if nothing is selected, or if the contact is already in the current list. The
        /// list itself is not rebound here.
        /// </summary>
        private async void LinkContact(object sender, EventArgs e)
        {
            var form = new FormContactSelect();

            if (form.ShowDialog() != DialogResult.OK)
                return;

            var contactInfo = form.Selected;
            if (contactInfo == null)
                return;

            if (System.Linq.Enumerable.Any(ContactList, c => c.Id == contactInfo.Id))
                return;

            try
            {
                var contact = await Contact.GetContactAsync(contactInfo.Id);

                var companyName = await TryGetCompanyNameAsync();
                // A null company name means the scope is empty or the fetch failed, and in either
                // case nothing is saved.
                if (companyName != null)
                {
                    contact.Companies.Add(companyName);
                    contact = await contact.SaveAsync();

                    ObjectEventHelper.Instance.OnObjectSaved(this, contact);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Removes this control's company from each selected contact and saves it. The first
        /// failure ends the loop, so the contacts saved before it stay saved.
        /// </summary>
        private async void UnlinkContact(object sender, EventArgs e)
        {
            var items = grid.GetSelectedDataBoundItems<ContactInfo>(true);

            try
            {
                foreach (var contactInfo in items)
                {
                    var contact = await Contact.GetContactAsync(contactInfo.Id);

                    contact.Companies.Remove(m_companyId);
                    contact = await contact.SaveAsync();

                    ObjectEventHelper.Instance.OnObjectSaved(this, contact);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        private void ImportContactsFromCsv(object sender, EventArgs e)
        {
            var form = new OpenFileDialog();
            form.Filter = "Comma-separated values (*.csv)|*.csv|All files (*.*)|*.*";
            form.FilterIndex = 1;
            form.Multiselect = false;
            form.Title = StringsWin.SelectFile.ToTitleCase();

            if (form.ShowDialog(FormMain.Instance) != DialogResult.OK)
                return;

            // The completion handler is subscribed before the progress form starts the importer,
            // so the finished import triggers a reload.
            ContactImporter contactImporter = new ContactImporter(form.FileName);
            contactImporter.RunWorkerCompleted += OnContactImporterRunWorkerCompleted;

            FormBackgroundWorker formLoadSettings = new FormBackgroundWorker(contactImporter, StringsCtw.ImportingContacts);
            formLoadSettings.BackColor = Properties.UISettings.TryGetThemeColour();
            formLoadSettings.StartPosition = FormStartPosition.CenterScreen;
            formLoadSettings.ShowInactive();
        }

        private void OnContactImporterRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The rebind task is discarded, since the worker event cannot await it.
            var _ = BindUIAsync(m_companyId);
        }

        /// <summary>
        /// Opens an operator editor for each selected contact that is not already an operator. An
        /// exception stops the loop.
        /// </summary>
        private async void UpgradeContactToOperator(object sender, EventArgs e)
        {
            var items = grid.GetSelectedDataBoundItems<ContactInfo>(true);

            try
            {
                foreach (var contactInfo in items)
                {
                    if (contactInfo.IsOperator)
                    {
                        continue;
                    }

                    var operatr = await Operator.GetOperatorAsync(contactInfo.Id);
                    FormMain.Instance.EditOperator(operatr, CompanyWebsite);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.IsMouseButtonLeftAndRowIndexData())
                FormMain.Instance.ShowContactStartPage(ContactInfo);
        }

        private void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header was clicked, and it is ignored.
            if (e.RowIndex < 0)
                return;

            // Only the two link columns respond: an email address opens a mail-to, and a folder
            // path opens its location when the cell holds a non-empty value.
            if (e.ColumnIndex == colEmailAddress.Index)
            {
                var address = grid[e.ColumnIndex, e.RowIndex].Value.ToString();
                ProcessHelper.TryMailTo(address);
            }
            else if (e.ColumnIndex == colFolderPath.Index)
            {
                var folderPath = grid[e.ColumnIndex, e.RowIndex].Value;

                if (folderPath == null)
                    return;

                var stringPath = folderPath.ToString();

                if (string.IsNullOrEmpty(stringPath))
                    return;

                ProcessHelper.TryOpenFileLocation(stringPath);
            }
        }

        #endregion Helper Event Handlers

        #region Public Properties

        /// <summary>
        /// The category currently chosen in the tree.
        /// </summary>
        public string Category { get { return ctlCategoryTree.Category; } }

        #endregion Public Properties

        #region Helper Event Handlers

        private void OnShowTreeCheckedChanged(object sender, EventArgs e)
        {
            // Hides the tree panel when the box is unchecked, and the grid then fills the split
            // container.
            splitTree.Panel1Collapsed = !chkShowTree.Checked;
        }

        #endregion Helper Event Handlers

        /// <summary>
        /// Reacts to a contact saved anywhere in the app. A contact not in the list, or any save
        /// before the first load, leads to a full rebind.
        /// </summary>
        public override async void OnObjectSaved(object obj)
        {
            if (!(obj is IContactBase contact))
                return;

            if (ContactList != null)
            {
                var info = ContactList.GetItem(contact.Id);
                if (info != null)
                {
                    // This is compared before info.OnContactSaved is called with the saved
                    // contact. A category change needs a full rebind so the tree is rebuilt.
                    var bindUI = contact.Category != info.Category;
                    info.OnContactSaved(contact);

                    if (bindUI)
                    {
                        var taskRebind = BindUIAsync(m_companyId);
                    }
                    else
                    {
                        // In a company scope, a contact that no longer lists the company is
                        // dropped from the list, for example after UnlinkContact saves it.
                        if (m_companyId.IsNotEmpty())
                        {
                            if (!contact.Companies.Contains(m_companyId))
                                ContactList.ForceRemove(contact.Id);
                        }

                        // The archived flag may have changed, so the filter is reapplied and the
                        // grid refreshes its rows.
                        await ApplyIsArchivedFilterAsync();
                        bindList.ResetBindings(false);
                    }

                    return;
                }
            }

            var _ = BindUIAsync(m_companyId);
        }

        /// <summary>
        /// Columns are added in display order, followed by a blank column that takes up the spare
        /// width. AutoGenerateColumns is turned off before DataSource is set, so only these columns
        /// appear.
        /// </summary>
        private void SetUpGridColumns()
        {
            grid.BeginInit();

            colCategorySort = grid.AddAutoFilterCategorySortColumn(ContactInfo.CategorySortProperty, true);
            colSurnameSort = grid.AddAutoFilterMultiValueSortItemColumn(ContactInfo.SurnameSortProperty, true);
            colFirstName = grid.AddAutoFilterStringColumn(ContactInfo.FirstNameProperty, true, true);
            colEmailAddress = grid.AddAutoFilterLinkColumn(ContactInfo.EmailAddressProperty);
            colPhoneNumber = grid.AddAutoFilterStringColumn(ContactInfo.PhoneNumberProperty, true, true);
            colPhoneNumber2 = grid.AddAutoFilterStringColumn(ContactInfo.PhoneNumber2Property, true, true);
            colDepartment = grid.AddAutoFilterStringColumn(ContactInfo.DepartmentProperty, true, true);
            colJobTitle = grid.AddAutoFilterStringColumn(ContactInfo.JobTitleProperty, true, true);
            colFolderPath = grid.AddAutoFilterLinkColumn(ContactInfo.FolderPathProperty);
            colTags = grid.AddAutoFilterTagsValueItemColumn(ContactInfo.TagsProperty, true);
            colNotes = grid.AddAutoFilterStringColumn(ContactInfo.NotesProperty, true, true);
            colCompanies = grid.AddAutoFilterTagsValueItemColumn(ContactInfo.CompaniesProperty, true);
            colIsOperator = grid.AddAutoFilterCheckBoxColumn(ContactInfo.IsOperatorProperty, true, true);

            grid.AddBlankFillColumn();

            grid.AutoGenerateColumns = false;
            grid.DataSource = bindList;

            grid.EndInit();
        }

        internal void SaveGridSettings()
        {
            // Does nothing when no grid settings manager is set.
            Dravidor.Windows.Grid.Manager?.SaveSettings(grid);
        }

        /// <summary>
        /// Mirrors the toolbar buttons and their handlers as grid context-menu items, with copies
        /// of the "more" menu entries at the end. Link and unlink appear only in a company scope.
        /// </summary>
        private void SetUpContextMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            ToolStripItemCollection items = menu.Items;

            items.Add(btnStartPage, toolTip, ShowContactStartPage);
            items.Add("-");
            items.Add(btnNew, toolTip, New);
            items.Add(btnEdit, toolTip, Edit);
            items.Add(btnDelete, toolTip, Delete);
            items.Add("-");
            items.Add(btnReloadList, toolTip, ReloadList);

            if (m_companyId.IsNotEmpty())
            {
                items.Add("-");
                items.Add(btnLinkContact, toolTip, LinkContact);
                items.Add(btnUnlinkContact, toolTip, UnlinkContact);
            }

            items.Add("-");
            items.AddRangeClone(menuMore.Items);

            grid.ContextMenuStrip = menu;
        }
    }
}

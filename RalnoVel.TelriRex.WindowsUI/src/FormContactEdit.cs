/*
 * Edits a contact and switches into operator mode when the loaded object is an operator, which
 * shows the operator fields and the roles grid. Every constructor runs the shared setup first,
 * then either stores an Id to load later or takes a business object directly. OnShown loads by Id
 * only when no object was given, binds the UI, then loads categories and tags in parallel.
 * RebindUIAsync unbinds every binding source with the children first, then saves or cancels the
 * edit, and rebinds if asked or if the operation failed. Saves from other forms can close this
 * form or refresh its notes.
 */
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace RalnoVel.TelriRex.WindowsUI;

public partial class FormContactEdit : FormDockBaseEdit, IHasBtnDropDown
{
    // constructors ---------------------

    protected FormContactEdit()
    {
        // The lines that follow use controls created here, so this call must come first.
        InitializeComponent();
        cboTitle.DataSource = PersonHelper.GetTitles(true);
        cboSuffix.DataSource = PersonHelper.GetSuffixes(true);
        // Registers this form as the drop-down handler, so BeforeShowDropDownMenu builds the
        // user-name menu each time the button opens.
        btnSelectUserName.IHasBtnDropDown = this;
        SetUpBindingsContact();
        SetUpGridRolesColumns();
        SetUpContextMenuRoles();
    }

    /// <summary>
    /// Only stores the Id; ContactBase stays null, so OnShown performs the actual load.
    /// </summary>
    public FormContactEdit(Guid contactId, string companyWebsite = null)
        : this()
    {
        Id = contactId;
        SetCompanyWebsite(companyWebsite);
    }

    /// <summary>
    /// With BusinessObject already set, OnShown skips loading and goes straight to BindUI.
    /// </summary>
    public FormContactEdit(Business.Contact contact, string companyWebsite = null)
        : this()
    {
        BusinessObject = contact;
        SetCompanyWebsite(companyWebsite);
    }

    /// <summary>
    /// The operator-only bindings are not set up here; BindUI adds them when it sees an operator.
    /// </summary>
    public FormContactEdit(Business.Operator operatr, string companyWebsite = null)
        : this()
    {
        BusinessObject = operatr;
        SetCompanyWebsite(companyWebsite);
    }

    // properties ---------------------

    public Guid Id { get; private set; }

    /// <summary>
    /// Guards SetUpBindingsOperator so that repeated BindUI calls from RebindUIAsync do not bind
    /// the operator fields a second time.
    /// </summary>
    private bool m_isSetUpBindingsOperator = false;

    // methods ---------------------

    private void SetUpBindingsContact()
    {
        txtId.Bind(bindObject, Business.Contact.IdProperty);
        ctlCategory.Bind(bindObject, Business.Contact.CategoryProperty);
        cboTitle.Bind(bindObject, Business.Contact.TitleProperty);
        txtSurname.Bind(bindObject, Business.Contact.SurnameProperty);
        txtFirstName.Bind(bindObject, Business.Contact.FirstNameProperty);
        cboSuffix.Bind(bindObject, Business.Contact.SuffixProperty);
        txtDepartment.Bind(bindObject, Business.Contact.DepartmentProperty);
        txtJobTitle.Bind(bindObject, Business.Contact.JobTitleProperty);
        lnkCreateContactFolder.BindEnabled(bindObject, Business.Contact.CanCreateFolderProperty);
        chkIsArchived.Bind(bindObject, Business.Contact.IsArchivedProperty);
        // The child binding sources, including the roles list, report item changes through the
        // same handler as the main object.
        bindTagsNotes.CurrentItemChanged += OnCurrentItemChanged;
        bindPhoneNumbers.CurrentItemChanged += OnCurrentItemChanged;
        bindEmailAddresses.CurrentItemChanged += OnCurrentItemChanged;
        bindRoles.CurrentItemChanged += OnCurrentItemChanged;
    }

    private void SetUpBindingsOperator()
    {
        if (m_isSetUpBindingsOperator)
            return;
        // The designer types bindObject as Contact, so it is retyped to Operator before binding
        // the operator-only properties; the two panels start hidden in the designer.
        bindObject.DataSource = typeof(Business.Operator);
        pnlRoles.Visible = true;
        pnlOperator.Visible = true;
        txtUserName.Bind(bindObject, Business.Operator.UserNameProperty);
        txtDisplayName.Bind(bindObject, Business.Operator.DisplayNameProperty);
        txtInitials.Bind(bindObject, Business.Operator.InitialsProperty);
        txtCertification.Bind(bindObject, Business.Operator.CertificationProperty);
        txtSignature.Bind(bindObject, Business.Operator.SignatureProperty);
        m_isSetUpBindingsOperator = true;
    }

    /// <summary>
    /// Load order is BeforeLoading, an optional load by Id, BindUI, the category and tag loads in
    /// parallel, then AfterLoading. A failed load leaves no object, so BindUI binds types only.
    /// </summary>
    protected override async void OnShown(EventArgs e)
    {
        base.OnShown(e);
        if (DesignMode)
            return;
        BeforeLoading();
        if (ContactBase == null)
            await TryLoadContactOrOperatorAsync();
        BindUI();
        var t1 = TryLoadCategoriesAsync();
        var t2 = ctlTagsNotesEdit.TryLoadTagsAsync(Business.OwnerType.Contact);
        await Task.WhenAll(t1, t2);
        AfterLoading();
    }

    /// <summary>
    /// Detaches the roles grid from bindRoles before the base close logic runs.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e)
    {
        gridRoles.DataSource = null;
        base.OnClosing(e);
    }

    protected override void SetIcon()
    {
        base.SetIcon(Properties.Resources.Contact16);
    }

    /// <summary>
    /// Picks a help topic from the selected tab; the Tags + notes tab has none and yields null.
    /// </summary>
    public override string HelpKeyword
    {
        get
        {
            var activeTab = tabs.SelectedTab;
            if (activeTab == tabContact )
                return "contact-contact";
            if (activeTab == tabPhoneNumbers)
                return "phone-numbers";
            if (activeTab == tabEmailAddresses)
                return "email-addresses";
            return null;
        }
    }

    /// <summary>
    /// Checks for an operator first and loads a plain contact otherwise. Any failure shows a
    /// message and leaves BusinessObject unchanged.
    /// </summary>
    private async Task TryLoadContactOrOperatorAsync()
    {
        try
        {
            var isOperator = await Business.Operator.ExistsAsync(Id);
            if (isOperator)
            {
                var instance = await Business.Operator.GetOperatorAsync(Id);
                BusinessObject = instance;
            }
            else
            {
                var instance = await Business.Contact.GetContactAsync(Id);
                BusinessObject = instance;
            }
        }
        catch (Exception ex)
        {
            UIHelper.ShowLoadFailedMessage(StringsBiz.Contact, ex);
        }
    }

    /// <summary>
    /// Each of these casts yields null when the current object is not of that type.
    /// </summary>
    private Business.IContactBase ContactBase => BusinessObject as Business.IContactBase;

    public Business.Contact Contact => BusinessObject as Business.Contact;

    public Business.Operator Operator => BusinessObject as Business.Operator;

    /// <summary>
    /// These expose the child controls' binding sources, so RebindUIAsync can unbind, mute and
    /// reset them together with the form's own sources.
    /// </summary>
    private BindingSource bindFolder => ctlFolder.bindObject;

    private BindingSource bindTagsNotes => ctlTagsNotesEdit.bindObject;

    private BindingSource bindPhoneNumbers => ctlPhoneNumbers.bindPhoneNumbers;

    private BindingSource bindEmailAddresses => ctlEmailAddresses.bindEmailAddresses;

    /// <summary>
    /// Three cases: with nothing loaded, the sources get only their item types so the bound
    /// controls still know their schema; a contact binds directly; an operator also gets the
    /// operator bindings and its roles list.
    /// </summary>
    private void BindUI()
    {
        var contact = Contact;
        var operatr = Operator;
        if (contact == null && operatr == null)
        {
            bindObject.DataSource = typeof(Business.Operator);
            bindPhoneNumbers.DataSource = typeof(Business.IPhoneNumber);
            bindEmailAddresses.DataSource = typeof(Business.IEmailAddress);
            bindRoles.DataSource = typeof(Business.OperatorRole);
        }
        else if (contact != null)
            BindUI(contact);
        else
        {
            SetUpBindingsOperator();
            BindUI(operatr);
            bindRoles.DataSource = operatr.Roles;
        }
    }

    /// <summary>
    /// BeginEdit opens an edit level that RebindUIAsync later closes with ApplyEdit or CancelEdit.
    /// The generic constraint lets contacts and operators share this code.
    /// </summary>
    private void BindUI<T>(T instance) where T : Business.ContactBase<T>
    {
        instance.BeginEdit();
        bindObject.DataSource = instance;
        ctlFolder.BindUI(instance.Folder);
        ctlTagsNotesEdit.BindUI(instance.TagsNotes, false, null);
        ctlEmailAddresses.BindUISortOrderList<Business.ContactEmailAddresses, Business.ContactEmailAddress>(instance.EmailAddresses);
        ctlPhoneNumbers.BindUISortOrderList<Business.ContactPhoneNumbers, Business.ContactPhoneNumber>(instance.PhoneNumbers);
    }

    /// <summary>
    /// A failure shows an error but is caught, so OnShown still reaches AfterLoading.
    /// </summary>
    private async Task TryLoadCategoriesAsync()
    {
        try
        {
            var arrays = await Business.ContactUsedStringValues.GetArraysAsync();
            ctlCategory.SetVirtualFolders(arrays.Categories);
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }
    }

    /// <summary>
    /// Returns true only when the save succeeded or the cancel ran. List-changed events are muted
    /// so that unbinding does not push intermediate updates to the controls.
    /// </summary>
    protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
    {
        BeforeRebindUI(saveObject);
        var operationCompleted = false;
        bindObject.RaiseListChangedEvents = false;
        bindFolder.RaiseListChangedEvents = false;
        bindTagsNotes.RaiseListChangedEvents = false;
        bindPhoneNumbers.RaiseListChangedEvents = false;
        bindEmailAddresses.RaiseListChangedEvents = false;
        bindRoles.RaiseListChangedEvents = false;
        try
        {
            // Child sources are unbound before bindObject, which holds the parent they belong to.
            bindRoles.Unbind(saveObject);
            bindPhoneNumbers.Unbind(saveObject);
            bindEmailAddresses.Unbind(saveObject);
            bindTagsNotes.Unbind(saveObject);
            bindFolder.Unbind(saveObject);
            bindObject.Unbind(saveObject);
            var contact = ContactBase;
            if (saveObject)
            {
                contact.ApplyEdit();
                try
                {
                    // The object returned by SaveAsync replaces BusinessObject, and the broadcast
                    // reaches other open forms; this form's own OnObjectSaved ignores it because
                    // the sender is this form.
                    contact = (Business.IContactBase)await contact.SaveAsync();
                    BusinessObject = contact;
                    ObjectEventHelper.Instance.OnObjectSaved(this, contact);
                    operationCompleted = true;
                }
                catch (Exception ex)
                {
                    // operationCompleted stays false, so the finally block rebinds the unsaved
                    // object and the user keeps the edits.
                    FormMessage.ShowError(ex);
                }
            }
            else
            {
                contact.CancelEdit();
                operationCompleted = true;
            }
        }
        finally
        {
            // Rebinding also happens after a failure, so the form is never left unbound. The
            // sources are reset only after events are switched back on.
            if (rebind || !operationCompleted)
                BindUI();
            bindObject.RaiseListChangedEvents = true;
            bindFolder.RaiseListChangedEvents = true;
            bindTagsNotes.RaiseListChangedEvents = true;
            bindPhoneNumbers.RaiseListChangedEvents = true;
            bindEmailAddresses.RaiseListChangedEvents = true;
            bindRoles.RaiseListChangedEvents = true;
            if (rebind || !operationCompleted)
            {
                bindObject.ResetBindings(false);
                bindFolder.ResetBindings(false);
                bindTagsNotes.ResetBindings(false);
                bindPhoneNumbers.ResetBindings(false);
                bindEmailAddresses.ResetBindings(false);
                bindRoles.ResetBindings(false);
            }
            AfterRebindUI(saveObject, operationCompleted);
        }
        return operationCompleted;
    }

    /// <summary>
    /// The link is enabled only while CanCreateFolder is true, through the binding set in
    /// SetUpBindingsContact.
    /// </summary>
    private void CreateContactFolder(
        object sender,
        LinkLabelLinkClickedEventArgs e)
    {
        var instance = ContactBase;
        if (instance == null)
            return;
        try
        {
            instance.CreateFolder();
            CtlStatus.SetStatusAndTimeOutAndHideProgressSpinner(StringsCtw.FolderCreatedSuccessfully);
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }
    }

    // IHasBtnDropDown implementation

    void IHasBtnDropDown.BeforeShowDropDownMenu(BtnDropDown btn)
    {
        // The menu is rebuilt on every open so that it reflects the names currently typed, and its
        // width matches the text box plus the button.
        if (btn == btnSelectUserName)
        {
            var menu = CreateUserNames(Operator, SetUserName);
            var width = txtUserName.Width + btnSelectUserName.Width;
            menu.MinimumSize = new Size(width, 0);
            menu.Items.AutoSizeItemsManually(width);
            btnSelectUserName.DropDownMenu = menu;
        }
    }

    // menu drop down commands
    private void SetUserName(object sender, EventArgs e)
    {
        // The sender is the clicked menu item, and its ToString gives the item text.
        var instance = Operator;
        if (instance != null)
            instance.UserName = sender.ToString();
    }

    /// <summary>
    /// Builds user-name suggestions from the operator's fields. Example: first name "Anna" and
    /// surname "Berg" give "Anna", FirstNameSurname, "Anna.Berg", "Anna.B", "AnnaB" and "annab",
    /// followed by the initials and the first email if they are present. Duplicates are not
    /// filtered out.
    /// </summary>
    internal static ContextMenuStrip CreateUserNames(Business.Operator instance, EventHandler onClick)
    {
        if (instance == null)
            return null;

        var menu = new ContextMenuStrip();
        var items = menu.Items;
        if (instance.FirstName != string.Empty)
        {
            items.Add(instance.FirstName, onClick);
            items.Add(instance.FirstNameSurname, onClick);
            if (instance.Surname != string.Empty)
            {
                items.Add(instance.FirstName + "." + instance.Surname, onClick);
                items.Add(instance.FirstName + "." + instance.Surname[0], onClick);
                var name = instance.FirstName + instance.Surname[0];
                items.Add(name, onClick);
                items.Add(name.ToLower(), onClick);
            }
        }
        if (instance.Initials != string.Empty)
            items.Add(instance.Initials, onClick);
        if (instance.EmailAddresses.Count > 0)
            items.Add(instance.EmailAddresses[0].Email, onClick);
        return menu;
    }

    /// <summary>
    /// Prefills the dialog from the current signature path. If the file exists, the dialog opens in
    /// its folder with the file name selected; otherwise it uses the folder only if that folder
    /// exists and clears the name. Path errors are dumped, and the dialog still opens.
    /// </summary>
    protected void BrowseOperatorSignatureFile(object sender, EventArgs e)
    {
        var instance = Operator;
        if (instance == null)
            return;

        var path = instance.Signature;
        try
        {
            var dirInOperator = Path.GetDirectoryName(path);
            if (File.Exists(path))
            {
                dlgOpen.InitialDirectory = dirInOperator;
                dlgOpen.FileName = Path.GetFileName(path);
            }
            else
            {
                if (Directory.Exists(dirInOperator))
                    dlgOpen.InitialDirectory = dirInOperator;
                dlgOpen.FileName = string.Empty;
            }
            dlgOpen.Filter = "Image files|*.bmp;*.dib;*.msp;*.tif;*.tiff;*.jpg;*.jpeg;*.png;*.mac;*.pct|All files (*.*)|*.*";
        }
        catch (Exception ex)
        {
            ex.Dump();
        }

        if (dlgOpen.ShowDialog(this) != DialogResult.OK)
            return;

        // Signature changes only when the dialog returns OK.
        instance.Signature = dlgOpen.FileName;
    }

    public void SetCompanyWebsite(string companyWebsite)
    {
        // used by Email tab
        ctlEmailAddresses.SetCompanyWebsite(companyWebsite);
    }

    protected override void OnObjectSaved(object sender, ObjectSavedEventArgs e)
    {
        // synchronise with objects saved in another form
        if (e.Object is Business.IContactBase contact)
        {
            // Only a save of the same Id from another form closes this one; this form's own saves
            // pass itself as the sender.
            if (this != sender)
            {
                var instance = ContactBase;
                if (instance != null)
                {
                    if (instance.Id == contact.Id)
                    {
                        // This form should close
                        Close();
                        return;
                    }
                }
            }
        }
        // This form will be affected by notes saved in the context of other entities
        if (e.Object is Business.ContactNote note)
        {
            // The note is forwarded only when its Id equals the Id of this contact's TagsNotes.
            var instance = ContactBase;
            if (instance != null && instance.TagsNotes.Id == note.Id)
                // tell the list of notes
                instance.TagsNotes.OnObjectSaved(note);
        }
        base.OnObjectSaved(sender, e);
    }

    // grid roles support methods

    // drop down button menu commands Roles
    private void AddRole(object sender, EventArgs e)
    {
        // Brings the roles in line with the dialog selection. Example: roles {A, B} and selection
        // {B, C}: the backward loop removes A, and then Add is called for both B and C.
        var operatr = Operator;
        if (operatr == null)
            return;

        var roles = operatr.Roles;
        var roleIds = roles.GetRoleIds();
        var frm = new FormRoleSelect(true, roleIds);
        frm.StartPosition = FormStartPosition.CenterParent;
        if (frm.ShowDialog(this) != DialogResult.OK)
            return;

        var selectedRoles = frm.SelectedRoleInfos;

        // remove roles that have been unselected
        for (int loop = roles.Count - 1; loop >= 0; loop--)
        {
            var item = roles[loop];
            if (!System.Linq.Enumerable.Any(selectedRoles, r => r.Id == item.RoleId))
            {
                // The item was unselected
                roles.RemoveAt(loop);
            }
        }
        // Add new items
        foreach (var roleId in selectedRoles)
            roles.Add(roleId);
        bindRoles.ResetBindings(false);
    }

    private void RemoveRole(object sender, EventArgs e)
    {
        // The grid allows multi-select, so every selected row is removed through bindRoles.
        bindRoles.RemoveSelectedRows(gridRoles, true);
    }

    /// <summary>
    /// Adds a single Name column that fills the width; automatic column generation is turned off
    /// before binding to bindRoles.
    /// </summary>
    private void SetUpGridRolesColumns()
    {
        gridRoles.BeginInit();
        colName = gridRoles.AddTextBoxColumn(Business.OperatorRole.NameProperty, true);
        colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        gridRoles.AutoGenerateColumns = false;
        gridRoles.DataSource = bindRoles;
        gridRoles.EndInit();
    }

    /// <summary>
    /// The context menu items call the same handlers as the two role buttons above the grid and
    /// reuse their tooltips.
    /// </summary>
    private void SetUpContextMenuRoles()
    {
        var menu = new ContextMenuStrip();
        var items = menu.Items;
        items.Add(btnAddRole, toolTip, AddRole);
        items.Add(btnRemoveRole, toolTip, RemoveRole);
        gridRoles.ContextMenuStrip = menu;
    }
}

/*
 * Edits one contact or operator in a dialog. It binds the name fields, the folder editor and a
 * variable list of phone-number and email-address rows to a CSLA business object. The Guid
 * constructor only records the id, and OnShown then loads an Operator if one exists with that id,
 * else a Contact. The other constructors hand in the object directly. BindUI starts an edit level
 * on the object and binds every part of the form, and RebindUIAsync unbinds in reverse order, then
 * saves or cancels and rebinds as needed. Two dictionaries keyed by item Id map each phone or
 * email item to its row control, and panel heights and column labels follow their counts.
 */
using System;

using Csla;
using Csla.Core;
using Csla.Data;

using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows.Csla;
using Dravidor.Windows;

using Dravidor.Cooperative.WindowsUI;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;


namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormContactSimpleEdit : FormBaseEdit, IHasBtnDropDown
    {
        /// <summary>
        /// Set only by the Guid constructor; the other constructors leave it Guid.Empty and supply
        /// BusinessObject instead, so OnShown never loads by id for them.
        /// </summary>
        public Guid Id { get; private set; }
        /// <summary>
        /// Passed to each new email row in AddEmailAddress; null when the caller gave no website.
        /// </summary>
        string m_companyWebsite = null;

        #region Instancing
        /// <summary>
        /// Every public constructor chains here first, so controls, contact bindings and the type
        /// loads exist before Id or BusinessObject is assigned.
        /// </summary>
        protected FormContactSimpleEdit()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            #region Bindable form properties
            ApplyVisible = true;

            SetButtonsBackColour(SystemColors.Control);
            #endregion

            #region UI
            // Lets the drop-down button reach this form's IHasBtnDropDown implementation, where
            // its user-name menu is built.
            btnSelectUserName.IHasBtnDropDown = this;
            #endregion

            #region Set up bindings once only
            // Contact fields are bound once against bindObject; only its DataSource changes later,
            // in BindUI and SetUpBindingsOperator.
            SetUpBindingsContact();
            #endregion

            #region Load
            // Both loads run without being awaited, so the constructor returns while they are
            // pending. Rows created before a load finishes get their types from that load's pass
            // over the panel's controls; rows created after it get them in SetUpPhoneNumber or
            // SetUpEmailAddress.
            Task tPhoneNumberTypes = TryLoadPhoneNumberTypesAsync();
            Task tEmailAddressTypes = TryLoadEmailAddressTypesAsync();
            #endregion
        }

        /// <summary>
        /// Online instancing
        /// </summary>
        /// <param name="contactId">GUID of object to be Edited</param>
        public FormContactSimpleEdit(Guid contactId, string companyWebsite = null) : this()
        {
            // Only the id is stored here; the object itself is fetched in OnShown, once the form
            // is showing.
            Id = contactId;

            m_companyWebsite = companyWebsite;
        }

        /// <summary>
        /// Offline (underlying.TemporaryNextPrimaryKey) instancing
        /// </summary>
        /// <param name="contact"></param>
        public FormContactSimpleEdit(Contact contact, string companyWebsite = null) : this()
        {
            // With BusinessObject already set, OnShown skips loading and goes straight to BindUI.
            BusinessObject = contact;

            m_companyWebsite = companyWebsite;
        }

        public FormContactSimpleEdit(Operator instance, string companyWebsite = null) : this()
        {
            // Operator-only bindings are not set up here; BindUI calls SetUpBindingsOperator when
            // it finds an Operator.
            BusinessObject = instance;

            m_companyWebsite = companyWebsite;
        }
        #endregion

        #region Binding

        /// <summary>
        /// FirstName, Surname and CanCreateFolder are declared on ContactBase&lt;Contact&gt;, and
        /// the same controls serve an Operator once bindObject is switched to that type.
        /// </summary>
        void SetUpBindingsContact()
        {
            txtFirstName.Bind(bindObject, ContactBase<Contact>.FirstNameProperty, null);
            txtSurname.Bind(bindObject, ContactBase<Contact>.SurnameProperty, null);

            lnkCreateContactFolder.BindEnabled(bindObject, ContactBase<Contact>.CanCreateFolderProperty);
        }

        /// <summary>
        /// Guards SetUpBindingsOperator so its Bind calls run only once, however often BindUI is
        /// called after saves or failed saves.
        /// </summary>
        bool m_isSetUpBindingsOperator = false;

        void SetUpBindingsOperator()
        {
            if (m_isSetUpBindingsOperator)
                return;

            // Switches the binding source to the Operator type so the three Operator-only
            // properties below can be bound to it.
            bindObject.DataSource = typeof(Operator);

            pnlOperator.Visible = true;

            txtUserName.Bind(bindObject, Operator.UserNameProperty, null);
            txtDisplayName.Bind(bindObject, Operator.DisplayNameProperty, null);
            txtInitials.Bind(bindObject, Operator.InitialsProperty, null);

            m_isSetUpBindingsOperator = true;
        }
        #endregion

        #region Load & Instancing Member Data
        /// <summary>
        /// Loading, binding and focusing are done here rather than in the constructor, so the load
        /// runs once the form is on screen. DesignMode returns early so the designer never reaches
        /// the data portal.
        /// </summary>
        protected async override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);

            if (DesignMode)
                return;

            BeforeLoading(); // Runs code.  May disable/enable code

            // Only the Guid constructor leaves the object null; if the load fails it stays null,
            // and BindUI then takes its empty branch.
            if (ContactBase == null)
                await TryLoadContactOrOperatorAsync(); // Asynchronous run of code that will be complete at some future point when the users machine is has completed what it is doing.
                // Async and Await only work when a Task is returned.
                // Some items in the framework like DataPortal have Task associated with the returned, other like Color.FromName do not have an associated task.

            #region Set Bindings
            BindUI();
            #endregion

            // Called after BindUI, so whatever AfterLoading does sees the form already bound.
            AfterLoading();

            txtSurname.Focus();
        }

        protected override void SetIcon()
        {
            // Set icon in this way so as to be able to use in application association
            SetIcon(Resources.Contact16);
        }

        /// <summary>
        /// Checks for an Operator first, so an id that exists as both is edited as an Operator. Any
        /// failure, from the existence check or either fetch, is shown as a load-failed message and
        /// leaves BusinessObject unchanged.
        /// </summary>
        async Task TryLoadContactOrOperatorAsync()
        {
            try
            {
                if (await Operator.ExistsAsync(Id))
                {
                    Operator instance = await Operator.GetOperatorAsync(Id);

                    BusinessObject = instance;
                }
                else
                {
                    Contact instance = await Contact.GetContactAsync(Id);

                    BusinessObject = instance;
                }
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsBiz.Contact, ex);
            }
        }
        #endregion

        #region Search
        /// <summary>
        /// Null whenever BusinessObject is neither a Contact nor an Operator, including before the
        /// load has completed.
        /// </summary>
        IContactBase ContactBase
        {
            get { return BusinessObject as IContactBase; }
        }

        public Contact Contact
        {
            get { return BusinessObject as Contact; }
        }

        public Operator Operator
        {
            get { return BusinessObject as Operator; }
        }
        #endregion

        #region Rebinding
        /// <summary>
        /// The folder editor's own binding source; RebindUIAsync silences, unbinds and resets it
        /// alongside bindObject.
        /// </summary>
        BindingSource bindFolder
        {
            get { return ctlFolder.bindObject; }
        }

        #region BindUI
        /// <summary>
        /// Three cases: with no object, the source is given the Operator type so bound controls
        /// have a schema to bind to. A Contact is bound directly, and an Operator first gets its
        /// extra bindings and panel.
        /// </summary>
        void BindUI()
        {
            Contact contact = this.Contact;
            Operator instance = Operator;

            if (contact == null && instance == null)
            {
                bindObject.DataSource = typeof(Operator);
            }

            else if (contact != null)
                BindUI(contact);

            else
            {
                SetUpBindingsOperator();

                BindUI(instance);
            }
        }

        /// <summary>
        /// The constraint lets one method bind both Contact and Operator. BeginEdit opens the edit
        /// level that RebindUIAsync later closes with ApplyEdit or CancelEdit. Binding runs object,
        /// folder, phone numbers, then email addresses, and unbinding runs in the reverse order.
        /// </summary>
        void BindUI<T>(T instance)
            where T : ContactBase<T>
        {
            instance.BeginEdit();

            bindObject.DataSource = instance;

            ctlFolder.BindUI(instance.Folder);

            BindUIPhoneNumbers();
            BindUIEmailAddresses();
        }
        #endregion

        /// <summary>
        /// Returns true when the save or cancel succeeded. A failed save returns false and rebinds
        /// the old object, so the user's edits remain on screen with a new edit level. When rebind
        /// is false, a successful call leaves the form unbound, with list-change events back on.
        /// </summary>
        protected async override Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            #region Declarations
            bool operationCompleted = false;

            // List-change events are turned off on every source before unbinding, so the form does
            // not react while objects are detached.
            bindObject.RaiseListChangedEvents = false;
            bindFolder.RaiseListChangedEvents = false;

            BindingSource[] phoneNumberBindingSources = PhoneNumberBindingSources;
            BindingSource[] emailAddressBindingSources = EmailAddressBindingSources;
            #endregion

            #region Unbind and Save/Undo
            phoneNumberBindingSources.SetRaiseListChangedEvents(false);
            emailAddressBindingSources.SetRaiseListChangedEvents(false);

            try
            {
                // Children are unbound before the folder and the main object, the reverse of the
                // order BindUI<T> bound them in.
                phoneNumberBindingSources.Unbind(saveObject);
                emailAddressBindingSources.Unbind(saveObject);

                bindFolder.Unbind(saveObject);
                bindObject.Unbind(saveObject);

                IContactBase contact = ContactBase;

                if (saveObject)
                {
                    // Closes the edit level BeginEdit opened in BindUI<T>, so the save works on
                    // the committed values.
                    contact.ApplyEdit();

                    try
                    {
                        // SaveAsync returns the saved object; it replaces BusinessObject so later
                        // binding and the saved-object event use that returned object.
                        contact = (IContactBase)await contact.SaveAsync();

                        BusinessObject = contact;

                        // Raised only after a save succeeds, with the object SaveAsync returned.
                        ObjectEventHelper.Instance.OnObjectSaved(this, contact);

                        operationCompleted = true;
                    }

                    catch (Exception ex)
                    {
                        FormMessage.ShowError(ex);
                    }
                }
                else
                {
                    // Rolls the object back to its state at BeginEdit, discarding phone and email
                    // rows added or removed since then.
                    contact.CancelEdit();

                    operationCompleted = true;
                }
            }
            finally
            {
                // Runs even if unbinding throws, so the form is rebound whenever a rebind was
                // asked for or the operation did not complete.
                if (rebind || !operationCompleted)
                    BindUI();

                #region Rebinding
                bindObject.RaiseListChangedEvents = true;
                bindFolder.RaiseListChangedEvents = true;

                // Following prevent Binding Exception that can occur at random when operating at near GHz speeds
                phoneNumberBindingSources.SetRaiseListChangedEvents(true);
                emailAddressBindingSources.SetRaiseListChangedEvents(true);

                if (rebind || !operationCompleted)
                {
                    // ResetBindings(false) refreshes values only, because the sources' schema did
                    // not change.
                    bindObject.ResetBindings(false);
                    bindFolder.ResetBindings(false);
                    

                    // Following prevent Binding Exception that can occur at random when operating at near GHz speeds
                    phoneNumberBindingSources.ResetBindings(false);
                    emailAddressBindingSources.ResetBindings(false);
                }
                #endregion
            }
            #endregion

            // Callers such as OK or Apply handling can tell from this whether to close or stay.
            return operationCompleted; // Returned for Synchronous compliance
        }
        #endregion

        #region Modify

        /// <summary>
        /// Does nothing when no object is loaded. Success shows a timed status message, and any
        /// exception from CreateFolder is shown in an error box.
        /// </summary>
        private void CreateContactFolder(object sender, LinkLabelLinkClickedEventArgs e)
        {
            IContactBase contact = ContactBase;

            if (contact == null)
                return;

            try
            {
                contact.CreateFolder();

                CtlStatus.SetStatusAndTimeOutAndHideProgressSpinner(StringsCtw.FolderCreatedSuccessfully);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// The user-name menu is rebuilt each time it opens, so it always reflects the current
        /// Operator. Its minimum width is the text box plus the button: with designer sizes 400 +
        /// 29 = 429 pixels, so the menu spans both.
        /// </summary>
        void IHasBtnDropDown.BeforeShowDropDownMenu(BtnDropDown btn)
        {
            if (btn == btnSelectUserName)
            {
                ContextMenuStrip contextMenuStrip = FormContactEdit.CreateUserNames(Operator, SetUserName);

                int minimumWidth = (txtUserName.Width + btnSelectUserName.Width);

                contextMenuStrip.MinimumSize = new Size(minimumWidth, 0);
                contextMenuStrip.Items.AutoSizeItemsManually(minimumWidth, false);

                btnSelectUserName.DropDownMenu = contextMenuStrip; // It would be better if we could use Properties.ContextMenuStrip (it would show the arrow by default), but something goes wrong, actually, it's not displayed at all. Therefore, I assign the ContextMenuStrip to the DropDownMenu
            }
        }

        /// <summary>
        /// Uses the chosen item's string form as the new user name. Setting it through the
        /// Operator, not the text box, lets the binding show it.
        /// </summary>
        private void SetUserName(object sender, EventArgs e)
        {
            Operator instance = Operator;

            if (instance != null)
                instance.UserName = sender.ToString();
        }
        #endregion

        #region Phone and Email
        #region Phone
        /// <summary>
        /// Reuses the row control already mapped to an item's Id and creates one only for unseen
        /// ids. After a save replaces the object, rows are rebound to the new items without being
        /// rebuilt.
        /// </summary>
        void BindUIPhoneNumbers()
        {
            ContactPhoneNumbers phoneNumbers = ContactBase.PhoneNumbers;

            foreach (ContactPhoneNumber item in phoneNumbers)
            {
                CtlPhoneNumberEdit ctlPhoneNumber;

                if (m_dictionaryPhoneNumbers.TryGetValue(item.Id, out ctlPhoneNumber))
                    ctlPhoneNumber.BindUI(item);

                else
                    ctlPhoneNumber = SetUpPhoneNumber(item);
            }

            SetPhoneNumberLabelsVisibility();
        }

        /// <summary>
        /// Built from the panel's controls at each call, so it always matches the rows shown; other
        /// control types are skipped.
        /// </summary>
        BindingSource[] PhoneNumberBindingSources
        {
            get
            {
                List<BindingSource> bindingSources = new List<BindingSource>();

                foreach (Control ctl in pnlPhoneNumbers.Controls)
                {
                    CtlPhoneNumberEdit ctlPhoneNumber = ctl as CtlPhoneNumberEdit;

                    if (ctlPhoneNumber == null)
                        continue;

                    bindingSources.Add(ctlPhoneNumber.bindPhoneNumber);
                }

                return bindingSources.ToArray();
            }
        }
        #endregion

        #region Labels
        /// <summary>
        /// Column headings show only while at least one phone row exists, judged by the dictionary
        /// count.
        /// </summary>
        void SetPhoneNumberLabelsVisibility()
        {
            bool visible = (m_dictionaryPhoneNumbers.Count > 0);

            lblPhoneNumberDescription.Visible = visible;
            lblCountryCode.Visible = visible;
            lblAreaCode.Visible = visible;
            lblNumber.Visible = visible;
            lblExtension.Visible = visible;
        }
        #endregion

        /// <summary>
        /// Stays null until the type load succeeds, and stays null if it fails.
        /// </summary>
        string[] m_phoneNumberTypes = null;

        /// <summary>
        /// Built once the type load finishes or fails; btnAddPhoneNumber has no menu until then.
        /// </summary>
        ContextMenuStrip m_menuAddPhoneNumber = null;

        /// <summary>
        /// Maps each phone item's Id to its row; SetUpPhoneNumber adds to it, and DeletePhoneNumber
        /// removes from it.
        /// </summary>
        Dictionary<Guid, CtlPhoneNumberEdit> m_dictionaryPhoneNumbers = new Dictionary<Guid, CtlPhoneNumberEdit>();

        /// <summary>
        /// Typed items carry their type string in Tag, and the Other item carries string.Empty, so
        /// both pass a Tag description. The no-argument call only serves a sender with no Tag.
        /// </summary>
        private void AddPhoneNumberWithDescription(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;

            if (item != null && item.Tag != null)
                AddPhoneNumber(item.Tag.ToString());

            else
                AddPhoneNumber();
        }

        private void AddPhoneNumber(string description = "")
        {
            // The item is added to the object first, so a row always has a business item behind
            // it.
            ContactPhoneNumber item = ContactBase.PhoneNumbers.AddNew();

            item.Description = description;

            SetUpPhoneNumber(item);
        }

        /// <summary>
        /// Wires the row's change and delete events, binds it and docks it to the top. BringToFront
        /// puts the new row last in docking order, so it appears below the existing rows. Writing
        /// the dictionary by Id means a repeated Id replaces the earlier mapping rather than
        /// throwing.
        /// </summary>
        CtlPhoneNumberEdit SetUpPhoneNumber(IPhoneNumber phoneNumber)
        {
            #region Instancing
            CtlPhoneNumberEdit ctlPhoneNumber = new CtlPhoneNumberEdit();

            if (m_phoneNumberTypes != null)
                ctlPhoneNumber.SetPhoneNumberTypes(m_phoneNumberTypes);
            #endregion

            #region Setup
            ctlPhoneNumber.bindPhoneNumber.CurrentItemChanged += new EventHandler(OnCurrentItemChanged);

            ctlPhoneNumber.btnDelete.Tag = ctlPhoneNumber;
            ctlPhoneNumber.btnDelete.Click += new EventHandler(DeletePhoneNumber);

            ctlPhoneNumber.BindUI(phoneNumber);

            ctlPhoneNumber.Dock = DockStyle.Top;

            pnlPhoneNumbers.Controls.Add(ctlPhoneNumber);

            m_dictionaryPhoneNumbers[phoneNumber.Id] = ctlPhoneNumber;

            ctlPhoneNumber.BringToFront();

            ctlPhoneNumber.FocusDefaultField(); // Set the cursor in the input area of the created control.
            #endregion

            // Must follow the dictionary update so the height counts the new row.
            SetPnlPhoneNumbersHeight(ctlPhoneNumber.Height);

            return ctlPhoneNumber;
        }

        /// <summary>
        /// The delete button's Tag holds its own row, set in SetUpPhoneNumber. A row whose source
        /// is not an IPhoneNumber is left alone.
        /// </summary>
        private void DeletePhoneNumber(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            CtlPhoneNumberEdit ctlPhoneNumber = (CtlPhoneNumberEdit)btn.Tag;

            IPhoneNumber phoneNumber = ctlPhoneNumber.bindPhoneNumber.DataSource as IPhoneNumber;

            if (phoneNumber == null)
                return;

            // The row is unbound and its handlers detached before removal, so a removed row cannot
            // raise further change or delete events into this form.
            ctlPhoneNumber.bindPhoneNumber.Unbind(true);
            ctlPhoneNumber.bindPhoneNumber.CurrentItemChanged -= new EventHandler(OnCurrentItemChanged);
            ctlPhoneNumber.btnDelete.Click -= DeletePhoneNumber;

            pnlPhoneNumbers.Controls.Remove(ctlPhoneNumber);

            // The dictionary entry is removed before SetPnlPhoneNumbersHeight, so the new height
            // and label visibility count one row less.
            m_dictionaryPhoneNumbers.Remove(phoneNumber.Id);

            ContactBase.PhoneNumbers.Remove(phoneNumber);

            SetPnlPhoneNumbersHeight(ctlPhoneNumber.Height);

            // Deleting changes the object without a field edit, so the OK and Apply state is
            // refreshed explicitly.
            SetOKApplyEnabled();
        }

        /// <summary>
        /// The panel is one row high per phone item, with a single row height kept when empty. With
        /// 35-pixel rows, 3 items give 105 and 0 items give 35.
        /// </summary>
        void SetPnlPhoneNumbersHeight(int ctlPhoneNumberEditHeight)
        {
            int height = (ctlPhoneNumberEditHeight * m_dictionaryPhoneNumbers.Count);

            if (height == 0)
                height = ctlPhoneNumberEditHeight;

            pnlPhoneNumbers.Height = height;

            SetPhoneNumberLabelsVisibility();
        }

        /// <summary>
        /// Any failure is swallowed and leaves the types null. The menu is still built with only
        /// the Other item, so numbers can be added offline.
        /// </summary>
        private async Task TryLoadPhoneNumberTypesAsync()
        {
            try
            {
                m_phoneNumberTypes = await CommonStrings.GetValuesAsync(CommonStringType.PhoneNumberType);
            }
            catch { } // Fail silently - Offline

            m_menuAddPhoneNumber = new ContextMenuStrip();
            btnAddPhoneNumber.DropDownMenu = m_menuAddPhoneNumber;

            ToolStripItemCollection items = m_menuAddPhoneNumber.Items;

            // Types
            if (m_phoneNumberTypes != null)
            {
                // Rows created before the types arrived get them here; later rows get them in
                // SetUpPhoneNumber.
                foreach (Control ctl in pnlPhoneNumbers.Controls)
                {
                    CtlPhoneNumberEdit ctlPhoneNumber = ctl as CtlPhoneNumberEdit;

                    if (ctlPhoneNumber == null)
                        continue;

                    ctlPhoneNumber.SetPhoneNumberTypes(m_phoneNumberTypes);
                }

                foreach (string item in m_phoneNumberTypes)
                {
                    ToolStripMenuItem standardItem = items.Add(item, new EventHandler(AddPhoneNumberWithDescription));
                    standardItem.Tag = item;
                }

                items.Add("-");
            }

            // Other
            ToolStripMenuItem xItem = items.Add(StringsBiz.Other + "...", new EventHandler(AddPhoneNumberWithDescription));
            // An empty Tag makes the new row's description blank.
            xItem.Tag = string.Empty;

            // Formatting
            if (m_menuAddPhoneNumber.Width < btnAddPhoneNumber.Width)
            {
                int height = m_menuAddPhoneNumber.Height; // save the current height

                m_menuAddPhoneNumber.MinimumSize = new Size(btnAddPhoneNumber.Width, 0); // in the minimum size only change the width. The height must be 0 to be calculated automatically the best
                m_menuAddPhoneNumber.Items.AutoSizeItemsManually(btnAddPhoneNumber.Width, false); // adapt the size of items to the menu width. The height won't change. To avoid flicker, I do it before the control is visible
            }
        }
        #endregion

        #region Email
        #region Email
        /// <summary>
        /// Same reuse-by-Id pattern as BindUIPhoneNumbers, applied to email items.
        /// </summary>
        void BindUIEmailAddresses()
        {
            ContactEmailAddresses emailAddresses = ContactBase.EmailAddresses;

            foreach (ContactEmailAddress item in emailAddresses)
            {
                CtlEmailAddressEdit ctlEmailAddress;

                if (m_dictionaryEmailAddresses.TryGetValue(item.Id, out ctlEmailAddress))
                    ctlEmailAddress.BindUI(item);

                else
                    ctlEmailAddress = SetUpEmailAddress(item);
            }

            SetEmailAddressLabelsVisibility();
        }
        /// <summary>
        /// Rebuilt from the panel's rows at each call, like PhoneNumberBindingSources.
        /// </summary>
        BindingSource[] EmailAddressBindingSources
        {
            get
            {
                List<BindingSource> bindingSources = new List<BindingSource>();

                foreach (Control ctl in pnlEmailAddresses.Controls)
                {
                    CtlEmailAddressEdit ctlEmailAddress = ctl as CtlEmailAddressEdit;

                    if (ctlEmailAddress == null)
                        continue;

                    bindingSources.Add(ctlEmailAddress.bindEmailAddress);
                }

                return bindingSources.ToArray();
            }
        }
        #endregion

        #region Labels
        /// <summary>
        /// Headings show only while at least one email row exists.
        /// </summary>
        void SetEmailAddressLabelsVisibility()
        {
            bool visible = (m_dictionaryEmailAddresses.Count > 0);

            lblEmailAddressDescription.Visible = visible;
            lblEmail.Visible = visible;
        }
        #endregion

        /// <summary>
        /// Null until the email type load succeeds, and it stays null if that fails.
        /// </summary>
        string[] m_emailAddressTypes = null;

        ContextMenuStrip m_menuAddEmailAddress = null;

        /// <summary>
        /// Maps each email item's Id to its row control; SetUpEmailAddress adds and
        /// DeleteEmailAddress removes.
        /// </summary>
        Dictionary<Guid, CtlEmailAddressEdit> m_dictionaryEmailAddresses = new Dictionary<Guid, CtlEmailAddressEdit>();

        private void AddEmailAddressWithDescription(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;

            if (item != null && item.Tag != null)
                AddEmailAddress(item.Tag.ToString());

            else
                AddEmailAddress();
        }

        /// <summary>
        /// The row is set up before Email is assigned, because the value comes from the new row's
        /// SetTextAndSelectNameAtDomainEmailAddress, called with the company website given to the
        /// constructor.
        /// </summary>
        private void AddEmailAddress(string description = "")
        {
            ContactEmailAddress item = ContactBase.EmailAddresses.AddNew();
            item.Description = description;

            CtlEmailAddressEdit ctlEmailAddress = SetUpEmailAddress(item);

            item.Email = ctlEmailAddress.SetTextAndSelectNameAtDomainEmailAddress(m_companyWebsite);
        }

        /// <summary>
        /// Mirrors SetUpPhoneNumber: wire events, bind, dock, record by Id, then size the panel
        /// once the new row is counted.
        /// </summary>
        CtlEmailAddressEdit SetUpEmailAddress(IEmailAddress emailAddress)
        {
            #region Instancing
            CtlEmailAddressEdit ctlEmailAddress = new CtlEmailAddressEdit();
            if (m_emailAddressTypes != null)
                ctlEmailAddress.SetEmailAddressTypes(m_emailAddressTypes);
            #endregion

            #region Setup
            ctlEmailAddress.bindEmailAddress.CurrentItemChanged += new EventHandler(OnCurrentItemChanged);

            ctlEmailAddress.btnDelete.Tag = ctlEmailAddress;
            ctlEmailAddress.btnDelete.Click += new EventHandler(DeleteEmailAddress);

            ctlEmailAddress.BindUI(emailAddress);

            ctlEmailAddress.Dock = DockStyle.Top;

            pnlEmailAddresses.Controls.Add(ctlEmailAddress);

            m_dictionaryEmailAddresses[emailAddress.Id] = ctlEmailAddress;

            ctlEmailAddress.BringToFront();

            ctlEmailAddress.FocusDefaultField(); // Sets the cursor in the input area of the created control.
            #endregion

            SetPnlEmailAddressesHeight(ctlEmailAddress.Height);

            return ctlEmailAddress;
        }

        /// <summary>
        /// Mirrors DeletePhoneNumber. Unbind and detach first, then remove the control, the
        /// dictionary entry and the item, resize, and refresh OK and Apply.
        /// </summary>
        private void DeleteEmailAddress(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            CtlEmailAddressEdit ctlEmailAddress = (CtlEmailAddressEdit)btn.Tag;

            IEmailAddress emailAddress = ctlEmailAddress.bindEmailAddress.DataSource as IEmailAddress;

            if (emailAddress == null)
                return;

            ctlEmailAddress.bindEmailAddress.Unbind(true);
            ctlEmailAddress.bindEmailAddress.CurrentItemChanged -= new EventHandler(OnCurrentItemChanged);
            ctlEmailAddress.btnDelete.Click -= DeleteEmailAddress;

            pnlEmailAddresses.Controls.Remove(ctlEmailAddress);

            m_dictionaryEmailAddresses.Remove(emailAddress.Id);

            ContactBase.EmailAddresses.Remove(emailAddress);

            SetPnlEmailAddressesHeight(ctlEmailAddress.Height);

            SetOKApplyEnabled();
        }

        /// <summary>
        /// Same sizing rule as SetPnlPhoneNumbersHeight: rows times count, but never less than one
        /// row.
        /// </summary>
        void SetPnlEmailAddressesHeight(int ctlEmailAddressEditHeight)
        {
            int height = (ctlEmailAddressEditHeight * m_dictionaryEmailAddresses.Count);

            if (height == 0)
                height = ctlEmailAddressEditHeight;

            pnlEmailAddresses.Height = height;

            SetEmailAddressLabelsVisibility();
        }

        /// <summary>
        /// Like the phone type load, failures are swallowed and the menu still gets its Other item.
        /// </summary>
        async Task TryLoadEmailAddressTypesAsync()
        {
            try
            {
                m_emailAddressTypes = await CommonStrings.GetValuesAsync(CommonStringType.EmailAddressType);
            }
            catch { } // Fail silently - Offline

            m_menuAddEmailAddress = new ContextMenuStrip();

            btnAddEmailAddress.DropDownMenu = m_menuAddEmailAddress;

            ToolStripItemCollection items = m_menuAddEmailAddress.Items;

            // Types
            if (m_emailAddressTypes != null)
            {
                foreach (Control ctl in pnlEmailAddresses.Controls)
                {
                    CtlEmailAddressEdit ctlEmailAddress = ctl as CtlEmailAddressEdit;

                    if (ctlEmailAddress == null)
                        continue;

                    ctlEmailAddress.SetEmailAddressTypes(m_emailAddressTypes);
                }

                foreach (string item in m_emailAddressTypes)
                {
                    ToolStripMenuItem standardItem = items.Add(item, new EventHandler(AddEmailAddressWithDescription));
                    standardItem.Tag = item;
                }

                items.Add("-");
            }

            // Other
            ToolStripMenuItem xItem = items.Add(StringsBiz.Other + "...", new EventHandler(AddEmailAddressWithDescription));
            xItem.Tag = string.Empty;

            // Formatting
            if (m_menuAddEmailAddress.Width < btnAddEmailAddress.Width)
            {
                int height = m_menuAddEmailAddress.Height; // save the current height

                m_menuAddEmailAddress.MinimumSize = new Size(btnAddEmailAddress.Width, 0); // in the minimum size only change the width. The height must be 0 to be calculated automatically the best
                m_menuAddEmailAddress.Items.AutoSizeItemsManually(btnAddEmailAddress.Width, false); // adapt the size of items to the menu width. The height won't change. To avoid flicker, I do it before the control is visible
            }
        }

        #endregion

        #region Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docked panels are added to pnlMain in reverse of their on-screen order, because the last
        /// added docks first and ends at the top. pnlOperator starts hidden until
        /// SetUpBindingsOperator shows it.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtSurname = new System.Windows.Forms.TxtTextBox();
            this.lblSurname = new System.Windows.Forms.LblLabel();
            this.txtFirstName = new System.Windows.Forms.TxtTextBox();
            this.lblFirstName = new System.Windows.Forms.LblLabel();
            this.lblLogoFileName = new System.Windows.Forms.LblLabel();
            this.lblExtension = new System.Windows.Forms.LblLabel();
            this.lblPhoneNumberDescription = new System.Windows.Forms.LblLabel();
            this.lblAreaCode = new System.Windows.Forms.LblLabel();
            this.lblNumber = new System.Windows.Forms.LblLabel();
            this.lblCountryCode = new System.Windows.Forms.LblLabel();
            this.btnAddPhoneNumber = new System.Windows.Forms.BtnDropDown();
            this.pnlPhoneNumbers = new System.Windows.Forms.Panel();
            this.pnlEmailAddressesTop = new System.Windows.Forms.Panel();
            this.lblEmailAddressDescription = new System.Windows.Forms.LblLabel();
            this.lblEmail = new System.Windows.Forms.LblLabel();
            this.btnAddEmailAddress = new System.Windows.Forms.BtnDropDown();
            this.pnlEmailAddresses = new System.Windows.Forms.Panel();
            this.txtUserName = new System.Windows.Forms.TxtTextBox();
            this.lblDisplayName = new System.Windows.Forms.LblLabel();
            this.lblUserName = new System.Windows.Forms.LblLabel();
            this.txtDisplayName = new System.Windows.Forms.TxtTextBox();
            this.lblInitials = new System.Windows.Forms.LblLabel();
            this.txtInitials = new System.Windows.Forms.TxtTextBox();
            this.pnlContact = new System.Windows.Forms.Panel();
            this.ctlFolder = new Dravidor.Cooperative.WindowsUI.CtlFolderEditor();
            this.pnlOperator = new System.Windows.Forms.Panel();
            this.btnSelectUserName = new System.Windows.Forms.BtnDropDown();
            this.lblOperator = new System.Windows.Forms.LblHeadingMed();
            this.pnlPhoneNumberTop = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lnkCreateContactFolder = new System.Windows.Forms.LnkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlEmailAddressesTop.SuspendLayout();
            this.pnlContact.SuspendLayout();
            this.pnlOperator.SuspendLayout();
            this.pnlPhoneNumberTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.Contact);
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.Controls.Add(this.pnlEmailAddresses);
            this.pnlMain.Controls.Add(this.pnlEmailAddressesTop);
            this.pnlMain.Controls.Add(this.pnlPhoneNumbers);
            this.pnlMain.Controls.Add(this.pnlPhoneNumberTop);
            this.pnlMain.Controls.Add(this.pnlOperator);
            this.pnlMain.Controls.Add(this.pnlContact);
            this.pnlMain.Size = new System.Drawing.Size(784, 566);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 566);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            // 
            // txtSurname
            // 
            this.txtSurname.Editable = true;
            this.txtSurname.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtSurname.Location = new System.Drawing.Point(228, 12);
            this.txtSurname.MaxLength = 30;
            this.txtSurname.Name = "txtSurname";
            this.txtSurname.Size = new System.Drawing.Size(230, 29);
            this.txtSurname.TabIndex = 1;
            // 
            // lblSurname
            // 
            this.lblSurname.AutoSize = true;
            this.lblSurname.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblSurname.Location = new System.Drawing.Point(8, 15);
            this.lblSurname.Name = "lblSurname";
            this.lblSurname.Size = new System.Drawing.Size(76, 21);
            this.lblSurname.TabIndex = 0;
            this.lblSurname.Text = "Surname:";
            // 
            // txtFirstName
            // 
            this.txtFirstName.Editable = true;
            this.txtFirstName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtFirstName.Location = new System.Drawing.Point(228, 47);
            this.txtFirstName.MaxLength = 30;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(230, 29);
            this.txtFirstName.TabIndex = 3;
            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblFirstName.Location = new System.Drawing.Point(8, 50);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(86, 21);
            this.lblFirstName.TabIndex = 2;
            this.lblFirstName.Text = "First name:";
            // 
            // lblLogoFileName
            // 
            this.lblLogoFileName.AutoSize = true;
            this.lblLogoFileName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblLogoFileName.Location = new System.Drawing.Point(8, 85);
            this.lblLogoFileName.Name = "lblLogoFileName";
            this.lblLogoFileName.Size = new System.Drawing.Size(128, 21);
            this.lblLogoFileName.TabIndex = 4;
            this.lblLogoFileName.Text = "Folder (optional):";
            // 
            // lblExtension
            // 
            this.lblExtension.AutoSize = true;
            this.lblExtension.Location = new System.Drawing.Point(513, 56);
            this.lblExtension.Name = "lblExtension";
            this.lblExtension.Size = new System.Drawing.Size(60, 15);
            this.lblExtension.TabIndex = 13;
            this.lblExtension.Text = "Extension:";
            // 
            // lblPhoneNumberDescription
            // 
            this.lblPhoneNumberDescription.AutoSize = true;
            this.lblPhoneNumberDescription.Location = new System.Drawing.Point(9, 56);
            this.lblPhoneNumberDescription.Name = "lblPhoneNumberDescription";
            this.lblPhoneNumberDescription.Size = new System.Drawing.Size(70, 15);
            this.lblPhoneNumberDescription.TabIndex = 9;
            this.lblPhoneNumberDescription.Text = "Description:";
            // 
            // lblAreaCode
            // 
            this.lblAreaCode.AutoSize = true;
            this.lblAreaCode.Location = new System.Drawing.Point(301, 56);
            this.lblAreaCode.Name = "lblAreaCode";
            this.lblAreaCode.Size = new System.Drawing.Size(34, 15);
            this.lblAreaCode.TabIndex = 11;
            this.lblAreaCode.Text = "Area:";
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new System.Drawing.Point(377, 56);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(54, 15);
            this.lblNumber.TabIndex = 12;
            this.lblNumber.Text = "Number:";
            // 
            // lblCountryCode
            // 
            this.lblCountryCode.AutoSize = true;
            this.lblCountryCode.Location = new System.Drawing.Point(225, 56);
            this.lblCountryCode.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblCountryCode.Name = "lblCountryCode";
            this.lblCountryCode.Size = new System.Drawing.Size(53, 15);
            this.lblCountryCode.TabIndex = 10;
            this.lblCountryCode.Text = "Country:";
            // 
            // btnAddPhoneNumber
            // 
            this.btnAddPhoneNumber.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddPhoneNumber.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnAddPhoneNumber.IsDropDownButtonVisible = true;
            this.btnAddPhoneNumber.Location = new System.Drawing.Point(12, 18);
            this.btnAddPhoneNumber.Name = "btnAddPhoneNumber";
            this.btnAddPhoneNumber.Size = new System.Drawing.Size(200, 29);
            this.btnAddPhoneNumber.TabIndex = 8;
            this.btnAddPhoneNumber.Text = "Add a phone number";
            this.btnAddPhoneNumber.UseVisualStyleBackColor = false;
            // 
            // pnlPhoneNumbers
            // 
            this.pnlPhoneNumbers.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPhoneNumbers.Location = new System.Drawing.Point(0, 376);
            this.pnlPhoneNumbers.Name = "pnlPhoneNumbers";
            this.pnlPhoneNumbers.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.pnlPhoneNumbers.Size = new System.Drawing.Size(784, 35);
            this.pnlPhoneNumbers.TabIndex = 3;
            // 
            // pnlEmailAddressesTop
            // 
            this.pnlEmailAddressesTop.Controls.Add(this.lblEmailAddressDescription);
            this.pnlEmailAddressesTop.Controls.Add(this.lblEmail);
            this.pnlEmailAddressesTop.Controls.Add(this.btnAddEmailAddress);
            this.pnlEmailAddressesTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEmailAddressesTop.Location = new System.Drawing.Point(0, 411);
            this.pnlEmailAddressesTop.Name = "pnlEmailAddressesTop";
            this.pnlEmailAddressesTop.Size = new System.Drawing.Size(784, 74);
            this.pnlEmailAddressesTop.TabIndex = 4;
            // 
            // lblEmailAddressDescription
            // 
            this.lblEmailAddressDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblEmailAddressDescription.AutoSize = true;
            this.lblEmailAddressDescription.Location = new System.Drawing.Point(9, 56);
            this.lblEmailAddressDescription.Name = "lblEmailAddressDescription";
            this.lblEmailAddressDescription.Size = new System.Drawing.Size(70, 15);
            this.lblEmailAddressDescription.TabIndex = 1;
            this.lblEmailAddressDescription.Text = "Description:";
            // 
            // lblEmail
            // 
            this.lblEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(225, 56);
            this.lblEmail.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(44, 15);
            this.lblEmail.TabIndex = 2;
            this.lblEmail.Text = "Email:";
            // 
            // btnAddEmailAddress
            // 
            this.btnAddEmailAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddEmailAddress.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddEmailAddress.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnAddEmailAddress.IsDropDownButtonVisible = true;
            this.btnAddEmailAddress.Location = new System.Drawing.Point(12, 18);
            this.btnAddEmailAddress.Name = "btnAddEmailAddress";
            this.btnAddEmailAddress.Size = new System.Drawing.Size(200, 29);
            this.btnAddEmailAddress.TabIndex = 0;
            this.btnAddEmailAddress.Text = "Add an email address";
            this.btnAddEmailAddress.UseVisualStyleBackColor = false;
            // 
            // pnlEmailAddresses
            // 
            this.pnlEmailAddresses.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEmailAddresses.Location = new System.Drawing.Point(0, 485);
            this.pnlEmailAddresses.Name = "pnlEmailAddresses";
            this.pnlEmailAddresses.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.pnlEmailAddresses.Size = new System.Drawing.Size(784, 35);
            this.pnlEmailAddresses.TabIndex = 5;
            // 
            // txtUserName
            // 
            this.txtUserName.Editable = true;
            this.txtUserName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewiProvider.SetIconPadding(this.txtUserName, 29);
            this.txtUserName.Location = new System.Drawing.Point(228, 27);
            this.txtUserName.MaxLength = 255;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(400, 29);
            this.txtUserName.TabIndex = 2;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblDisplayName.Location = new System.Drawing.Point(8, 65);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(107, 21);
            this.lblDisplayName.TabIndex = 4;
            this.lblDisplayName.Text = "Display name:";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblUserName.Location = new System.Drawing.Point(8, 30);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(88, 21);
            this.lblUserName.TabIndex = 1;
            this.lblUserName.Text = "User name:";
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Editable = true;
            this.txtDisplayName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtDisplayName.Location = new System.Drawing.Point(228, 62);
            this.txtDisplayName.MaxLength = 50;
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(230, 29);
            this.txtDisplayName.TabIndex = 5;
            // 
            // lblInitials
            // 
            this.lblInitials.AutoSize = true;
            this.lblInitials.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblInitials.Location = new System.Drawing.Point(8, 100);
            this.lblInitials.Name = "lblInitials";
            this.lblInitials.Size = new System.Drawing.Size(58, 21);
            this.lblInitials.TabIndex = 6;
            this.lblInitials.Text = "Initials:";
            // 
            // txtInitials
            // 
            this.txtInitials.Editable = true;
            this.txtInitials.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtInitials.Location = new System.Drawing.Point(228, 97);
            this.txtInitials.MaxLength = 20;
            this.txtInitials.Name = "txtInitials";
            this.txtInitials.Size = new System.Drawing.Size(230, 29);
            this.txtInitials.TabIndex = 7;
            // 
            // pnlContact
            // 
            this.pnlContact.Controls.Add(this.lnkCreateContactFolder);
            this.pnlContact.Controls.Add(this.ctlFolder);
            this.pnlContact.Controls.Add(this.txtSurname);
            this.pnlContact.Controls.Add(this.lblSurname);
            this.pnlContact.Controls.Add(this.lblFirstName);
            this.pnlContact.Controls.Add(this.txtFirstName);
            this.pnlContact.Controls.Add(this.lblLogoFileName);
            this.pnlContact.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlContact.Location = new System.Drawing.Point(0, 0);
            this.pnlContact.Name = "pnlContact";
            this.pnlContact.Size = new System.Drawing.Size(784, 173);
            this.pnlContact.TabIndex = 0;
            // 
            // ctlFolder
            // 
            this.ctlFolder.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlFolder.Location = new System.Drawing.Point(228, 82);
            this.ctlFolder.Name = "ctlFolder";
            this.ctlFolder.Size = new System.Drawing.Size(520, 67);
            this.ctlFolder.TabIndex = 6;
            // 
            // pnlOperator
            // 
            this.pnlOperator.Controls.Add(this.btnSelectUserName);
            this.pnlOperator.Controls.Add(this.lblOperator);
            this.pnlOperator.Controls.Add(this.txtUserName);
            this.pnlOperator.Controls.Add(this.lblDisplayName);
            this.pnlOperator.Controls.Add(this.txtInitials);
            this.pnlOperator.Controls.Add(this.lblUserName);
            this.pnlOperator.Controls.Add(this.lblInitials);
            this.pnlOperator.Controls.Add(this.txtDisplayName);
            this.pnlOperator.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOperator.Location = new System.Drawing.Point(0, 173);
            this.pnlOperator.Name = "pnlOperator";
            this.pnlOperator.Size = new System.Drawing.Size(784, 129);
            this.pnlOperator.TabIndex = 1;
            this.pnlOperator.Visible = false;
            // 
            // btnSelectUserName
            // 
            this.btnSelectUserName.DropDownMenuAlignRight = true;
            this.btnSelectUserName.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
            this.btnSelectUserName.IsLightweight = true;
            this.btnSelectUserName.Location = new System.Drawing.Point(628, 27);
            this.btnSelectUserName.Name = "btnSelectUserName";
            this.btnSelectUserName.Size = new System.Drawing.Size(29, 29);
            this.btnSelectUserName.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnSelectUserName, "Select user name...");
            this.btnSelectUserName.UseVisualStyleBackColor = true;
            // 
            // lblOperator
            // 
            this.lblOperator.AutoSize = true;
            this.lblOperator.Location = new System.Drawing.Point(8, 3);
            this.lblOperator.Name = "lblOperator";
            this.lblOperator.Size = new System.Drawing.Size(73, 21);
            this.lblOperator.TabIndex = 0;
            this.lblOperator.Text = "Operator";
            // 
            // pnlPhoneNumberTop
            // 
            this.pnlPhoneNumberTop.Controls.Add(this.lblExtension);
            this.pnlPhoneNumberTop.Controls.Add(this.btnAddPhoneNumber);
            this.pnlPhoneNumberTop.Controls.Add(this.lblPhoneNumberDescription);
            this.pnlPhoneNumberTop.Controls.Add(this.lblCountryCode);
            this.pnlPhoneNumberTop.Controls.Add(this.lblAreaCode);
            this.pnlPhoneNumberTop.Controls.Add(this.lblNumber);
            this.pnlPhoneNumberTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPhoneNumberTop.Location = new System.Drawing.Point(0, 302);
            this.pnlPhoneNumberTop.Name = "pnlPhoneNumberTop";
            this.pnlPhoneNumberTop.Size = new System.Drawing.Size(784, 74);
            this.pnlPhoneNumberTop.TabIndex = 2;
            // 
            // lnkCreateContactFolder
            // 
            this.lnkCreateContactFolder.AutoSize = true;
            this.lnkCreateContactFolder.Location = new System.Drawing.Point(225, 155);
            this.lnkCreateContactFolder.Margin = new System.Windows.Forms.Padding(3);
            this.lnkCreateContactFolder.Name = "lnkCreateContactFolder";
            this.lnkCreateContactFolder.Size = new System.Drawing.Size(118, 15);
            this.lnkCreateContactFolder.TabIndex = 19;
            this.lnkCreateContactFolder.TabStop = true;
            this.lnkCreateContactFolder.Text = "Create contact folder";
            this.lnkCreateContactFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CreateContactFolder);
            // 
            // FormContactSimpleEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(784, 601);
            this.Name = "FormContactSimpleEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Contact";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlEmailAddressesTop.ResumeLayout(false);
            this.pnlEmailAddressesTop.PerformLayout();
            this.pnlContact.ResumeLayout(false);
            this.pnlContact.PerformLayout();
            this.pnlOperator.ResumeLayout(false);
            this.pnlOperator.PerformLayout();
            this.pnlPhoneNumberTop.ResumeLayout(false);
            this.pnlPhoneNumberTop.PerformLayout();
            this.ResumeLayout(false);

        }
        System.Windows.Forms.TxtTextBox txtSurname;
        System.Windows.Forms.LblLabel lblSurname;
        System.Windows.Forms.TxtTextBox txtFirstName;
        System.Windows.Forms.LblLabel lblFirstName;

        /// <summary>
        /// Holds only CtlPhoneNumberEdit rows; its height is set by SetPnlPhoneNumbersHeight rather
        /// than by the designer size.
        /// </summary>
        Panel pnlPhoneNumbers;
        BtnDropDown btnAddPhoneNumber;

        Panel pnlEmailAddressesTop;
        System.Windows.Forms.BtnDropDown btnAddEmailAddress;

        System.Windows.Forms.LblLabel lblExtension;
        System.Windows.Forms.LblLabel lblPhoneNumberDescription;
        System.Windows.Forms.LblLabel lblAreaCode;
        System.Windows.Forms.LblLabel lblNumber;
        System.Windows.Forms.LblLabel lblCountryCode;

        System.Windows.Forms.LblLabel lblEmailAddressDescription;
        System.Windows.Forms.LblLabel lblEmail;

        /// <summary>
        /// Holds only CtlEmailAddressEdit rows; its height is set by SetPnlEmailAddressesHeight.
        /// </summary>
        Panel pnlEmailAddresses;
        System.Windows.Forms.LblLabel lblLogoFileName;

        Panel pnlPhoneNumberTop;

        Panel pnlOperator;
        Panel pnlContact;
        System.Windows.Forms.TxtTextBox txtUserName;
        System.Windows.Forms.LblLabel lblDisplayName;
        System.Windows.Forms.LblLabel lblUserName;
        System.Windows.Forms.TxtTextBox txtDisplayName;

        System.Windows.Forms.LblLabel lblInitials;
        System.Windows.Forms.TxtTextBox txtInitials;

        LblHeadingMed lblOperator;
        /// <summary>
        /// Has no menu of its own; BeforeShowDropDownMenu builds one each time it opens.
        /// </summary>
        private BtnDropDown btnSelectUserName;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Its bindObject is exposed as bindFolder and is bound to the object's Folder in
        /// BindUI&lt;T&gt;.
        /// </summary>
        Dravidor.Cooperative.WindowsUI.CtlFolderEditor ctlFolder;
        private LnkLabel lnkCreateContactFolder;
        #endregion
    }
}

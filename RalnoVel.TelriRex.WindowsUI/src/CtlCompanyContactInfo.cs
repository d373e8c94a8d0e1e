namespace RalnoVel.TelriRex.WindowsUI;

using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
using Dravidor.Business;
using Dravidor.Windows.Base;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Threading.Tasks;

public partial class CtlCompanyContactInfo : UserControlBase
{
    /// <summary>
    /// Holds the designer text of lnkCompany, captured before any Company assignment, so an empty
    /// company can restore it.
    /// </summary>
    string m_noCompany;
    /// <summary>
    /// Base height of pnlInfo with no rows; a reload resets to this before rows add their heights
    /// again.
    /// </summary>
    int m_pnlInfoHeight;
    bool m_isShowingInfo;

    const int CHECKBOX_X = 0;
    const int CHECKBOX_Y = 0;

    const int LABEL_X = 3;
    const int LABEL_Y = 3;
    const int LABEL_LINE_HEIGHT = 21;

    const int TEXT_X = 150;

    #region Constructors

    public CtlCompanyContactInfo()
    {
        InitializeComponent();

        // Save original Text for (no company)
        m_noCompany = lnkCompany.Text;

        // Save original info panel height
        m_pnlInfoHeight = pnlInfo.Height;

        // Add tool tip
        toolTip.SetToolTip(btnToggleInfo, StringsWin.ShowDetails);
    }

    #endregion

    #region Properties

    [Browsable(false)]
    public Guid Id { get; set; }

    [Browsable(false)]
    public string Company
    {
        // LinkLabel shows a single "&" as a mnemonic prefix, so the setter doubles it and the
        // getter undoes that; a name like "A & B" is stored as "A && B" and read back as "A & B".
        get => lnkCompany.Text.Replace("&&", "&");
        set
        {
            // Null or empty falls back to the designer text saved in the constructor and disables
            // both the link and the toggle, so an empty company can never be expanded.
            if (string.IsNullOrEmpty(value))
            {
                lnkCompany.Text = m_noCompany;
                lnkCompany.Enabled = false;
                btnToggleInfo.Enabled = false;
            }
            else
            {
                // Doubling every "&" keeps literal ampersands visible instead of being turned into
                // an underlined access key.
                lnkCompany.Text = value.Replace("&", "&&");
                lnkCompany.Enabled = true;
                btnToggleInfo.Enabled = true;
            }
        }
    }

    [Browsable(false)]
    public List<Guid> ExcludedContactIds { get; set; }

    #endregion

    #region Company Link Methods

    private void ShowCompanyStartPage(object sender, LinkLabelLinkClickedEventArgs e)
    {
        if (FormMain.InstanceExists)
            FormMain.Instance.ShowCompanyStartPage(Id);
    }

    #endregion

    #region ToggleInfo Methods

    /// <summary>
    /// Runs as a click handler, so async void is how the load is awaited here; the colour is set
    /// after the panel state changes.
    /// </summary>
    private async void ToggleInfo(object sender, EventArgs e)
    {
        // The load must finish before the panel is shown, because ShowInfoAsync adds
        // pnlInfo.Height to the control height only after the rows have grown it.
        if (m_isShowingInfo) return;
        if (pnlInfo.Visible) HideInfo();
        else
        {
            m_isShowingInfo = true;
            try { await ShowInfoAsync(); }
            finally { m_isShowingInfo = false; }
        }
        SetColours();
    }

    /// <summary>
    /// Hide info panel and tools.
    /// </summary>
    void HideInfo()
    {
        // Hide info list
        pnlInfo.Visible = false;

        // NOTE: Explicitly adjust control height
        Height -= pnlInfo.Height;

        // Change button image
        btnToggleInfo.Image = TelriRex.WindowsUI.Properties.Resources.Expand16;

        // Change tooltip
        toolTip.SetToolTip(btnToggleInfo, StringsWin.ShowDetails);
    }

    /// <summary>
    /// Order matters: load first, then show, then grow by the final pnlInfo.Height, which HideInfo
    /// later takes off again.
    /// </summary>
    async Task ShowInfoAsync()
    {
        await LoadInfoAsync();

        // Show info list
        pnlInfo.Visible = true;

        // NOTE: Explicitly adjust control height
        Height += pnlInfo.Height;

        // Change button image
        btnToggleInfo.Image = TelriRex.WindowsUI.Properties.Resources.Collapse16;

        // Change tooltip
        toolTip.SetToolTip(btnToggleInfo, StringsWin.HideDetails);
    }

    void SetColours()
    {
        // Set colour according to visibility
        if (pnlInfo.Visible)
        {
            // The header darkens only while expanded, to mark it as the open one.
            pnlCompany.BackColor = BackColor.Darken(3d);
        }
        else
            pnlCompany.BackColor = BackColor;
    }

    #endregion

    #region Info Methods

    public bool IsInfoLoaded { get; private set; }

    /// <summary>
    /// Rows are docked to the top and each one adds its own height to pnlInfo, so the panel height
    /// is always the base height plus the visible rows.
    /// </summary>
    async Task LoadInfoAsync(bool reload = false)
    {
        // Must force reset if reload is requested
        if (reload)
        {
            // Clear info
            IsInfoLoaded = false;
            // The control height was grown by pnlInfo.Height when shown, so that amount must come
            // off before pnlInfo shrinks, or the control keeps the old extra height.
            if (pnlInfo.Visible) Height -= pnlInfo.Height;
            pnlInfo.Height = m_pnlInfoHeight;
            // Removing every row here means the SetUp methods below can add heights onto the base
            // height without counting anything twice.
            pnlInfo.Controls.Clear();
        }

        // Exit if we've loaded the info already
        if (IsInfoLoaded) return;

        // Start animation
        using (new EllipsisAnimator(lnkCompany, null))
        {
            // Any failure while fetching or building is only dumped, and IsInfoLoaded still
            // becomes true, so a failed load shows whatever rows were added and is not retried
            // until a reload.
            try
            {
                // Fetch data
                var companySummary = await CompanySummary.GetCompanySummaryAsync(Id);
                var contactList = await ContactList.GetListAsync(true, Id);

                // Set up controls
                SetUpWebsite(companySummary.Website);
                SetUpPhoneNumbers(companySummary);
                SetUpEmailAddresses(companySummary);
                SetUpAddresses(companySummary);
                SetUpContacts(contactList);
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        // Adjust height if we're reloading and info panel is visible
        if (reload && pnlInfo.Visible) Height += pnlInfo.Height;

        // Set indicator that we've loaded the info
        IsInfoLoaded = true;
    }

    public async Task ReloadInfoAsync()
    {
        // Must have loaded info
        if (!IsInfoLoaded) return;

        // Reload info
        await LoadInfoAsync(true);
    }

    void SetUpWebsite(string website)
    {
        // Exit if no website
        if (string.IsNullOrEmpty(website)) return;

        // Create link label with website
        var lnkWebsite = new LnkLabel
        {
            AutoSize = true,
            Name = "lnkWebsite",
            Text = website,
            Location = new Point(LABEL_X, LABEL_Y)
        };

        // Add event handler for website
        lnkWebsite.LinkClicked += OnWebsiteLinkClicked;

        // Create line panel for website label
        var pnlWebsite = new Panel
        {
            Height = LABEL_LINE_HEIGHT,
            Dock = DockStyle.Top
        };

        // Add website to panel
        pnlWebsite.Controls.Add(lnkWebsite);

        // Add website row to info panel
        pnlInfo.Controls.Add(pnlWebsite);
        // With top docking the control at the front of the z-order sits lowest, so each
        // BringToFront puts the new row below the earlier ones and keeps the order they were added
        // in.
        pnlWebsite.BringToFront();

        // Fix up height of website row
        pnlWebsite.Height = lnkWebsite.Location.Y + lnkWebsite.Height;

        // Add height to info panel
        pnlInfo.Height += pnlWebsite.Height;
    }

    void OnWebsiteLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Exit if link is wrong type
        if (sender is not LnkLabel lnkWebsite) return;

        // Open website
        ProcessHelper.TryOpenWebsite(lnkWebsite.Text);
    }

    void SetUpPhoneNumbers(CompanySummary companySummary)
    {
        foreach (var phone in companySummary.PhoneNumbers)
            AddLabelAndText(pnlInfo, phone.Description, phone.Display);
    }

    /// <summary>
    /// Adds a description and value row to pnlOwner and grows pnlOwner by the row height; an empty
    /// value adds nothing, so there are no rows with blank values.
    /// </summary>
    void AddLabelAndText(Panel pnlOwner, string description, string display)
    {
        // Exit if nothing to do
        if (string.IsNullOrEmpty(display)) return;

        // Create label
        var lbl = new LblLabel
        {
            AutoSize = true,
            AutoEllipsis = true,
            ForeColor = SystemColors.GrayText,
            Text = description + ":",
            Location = new Point(LABEL_X, LABEL_Y)
        };
        // The height is read after AutoSize has sized the label, so the description is capped at
        // the width of the label column, 150 - 3 = 147 pixels, and clipped with an ellipsis rather
        // than running under the text.
        lbl.MaximumSize = new Size(TEXT_X - LABEL_X, lbl.Height);

        // Create text
        var txt = new LblLabel
        {
            AutoSize = true,
            Text = display,
            Location = new Point(TEXT_X, LABEL_Y)
        };

        // Create line panel
        var pnl = new Panel
        {
            Dock = DockStyle.Top
        };

        // Add controls to panel
        pnl.Controls.Add(lbl);
        pnl.Controls.Add(txt);

        // Add row to parent panel
        pnlOwner.Controls.Add(pnl);
        pnl.BringToFront();

        // Fix up height of row
        pnl.Height = lbl.Location.Y + lbl.Height;

        // Add height to parent panel
        pnlOwner.Height += pnl.Height;
    }

    void SetUpEmailAddresses(CompanySummary companySummary)
    {
        foreach (var email in companySummary.EmailAddresses)
            SetUpEmailAddress(pnlInfo, email.Description, email.Email);
    }

    /// <summary>
    /// Same row layout as AddLabelAndText, but the value is a link that opens mail; a maximum
    /// height of 0 leaves the height unlimited.
    /// </summary>
    void SetUpEmailAddress(Panel pnlOwner, string description, string email)
    {
        // Exit if nothing to do
        if (string.IsNullOrEmpty(email)) return;

        // Create label
        var lbl = new LblLabel
        {
            AutoSize = true,
            AutoEllipsis = true,
            ForeColor = SystemColors.GrayText,
            Text = description + ":",
            Location = new Point(LABEL_X, LABEL_Y),
            MaximumSize = new Size(TEXT_X - LABEL_X, 0)
        };

        // Create email link label
        var lnk = new LnkLabel
        {
            AutoSize = true,
            Text = email,
            Location = new Point(TEXT_X, LABEL_Y)
        };

        // Add event handler for email address
        lnk.LinkClicked += OnEmailAddressLinkClicked;

        // Create line panel for email
        var pnl = new Panel
        {
            Height = LABEL_LINE_HEIGHT,
            Dock = DockStyle.Top
        };

        // Add controls to panel
        pnl.Controls.Add(lbl);
        pnl.Controls.Add(lnk);

        // Add email row to parent panel
        pnlOwner.Controls.Add(pnl);
        pnl.BringToFront();

        // Fix up height of email row
        pnl.Height = lbl.Location.Y + lbl.Height;

        // Add height to info panel
        pnlOwner.Height += pnl.Height;
    }

    void OnEmailAddressLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Exit if link is wrong type
        if (sender is not LnkLabel lnkEmail) return;

        // Open or render email
        ProcessHelper.TryMailTo(lnkEmail.Text);
    }

    void SetUpAddresses(CompanySummary companySummary)
    {
        foreach (var address in companySummary.Addresses)
            SetUpAddress(address.Description, address.Display);
    }

    void SetUpAddress(string description, string address)
    {
        // Exit if nothing to do
        if (string.IsNullOrEmpty(address)) return;

        // Create label
        var lbl = new LblLabel
        {
            AutoSize = true,
            AutoEllipsis = true,
            ForeColor = SystemColors.GrayText,
            Text = description + ":",
            Location = new Point(LABEL_X, LABEL_Y),
            MaximumSize = new Size(TEXT_X - LABEL_X, 0)
        };

        // Create address link label
        var lnk = new LnkLabel
        {
            AutoSize = true,
            Text = address,
            Location = new Point(TEXT_X, LABEL_Y)
        };

        // Add event handler for address
        lnk.LinkClicked += OnAddressLinkClicked;

        // Create line panel for address
        var pnl = new Panel
        {
            Height = LABEL_LINE_HEIGHT,
            Dock = DockStyle.Top
        };

        // Add tooltip
        toolTip.SetToolTip(lnk, StringsCtw.SearchGoogleMaps);

        // Add controls to panel
        pnl.Controls.Add(lbl);
        pnl.Controls.Add(lnk);

        // Add row to info panel
        pnlInfo.Controls.Add(pnl);
        pnl.BringToFront();

        // Fix up height of row
        pnl.Height = lbl.Location.Y + lbl.Height;

        // Add height to info panel
        pnlInfo.Height += pnl.Height;
    }

    void OnAddressLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Exit if link is wrong type
        if (sender is not LnkLabel lnkAddress) return;

        // Construct Google Maps URL
        var query = lnkAddress.Text.Replace(' ', '+');
        // Spaces become "+" so the address can go into the query string; no other characters are
        // encoded.
        var url = $"maps.google.com.au/maps?q={query}";

        // Launch URL in default browser
        ProcessHelper.TryOpenWebsite(url);
    }

    /// <summary>
    /// Checkbox state is read from fields, so IsContactVisible depends on this method having
    /// created chkShowExcluded and chkShowArchived first; with no contacts they are never created.
    /// </summary>
    void SetUpContacts(ContactList contactList)
    {
        // Exit if nothing to do
        if (contactList.Count == 0) return;

        // Create panel for Show Excluded and Show Archived checkboxes
        var pnlShow = new Panel
        {
            Dock = DockStyle.Top
        };

        // Create checkbox for showing excluded contacts
        chkShowExcluded = new ChkLightweight
        {
            Location = new Point(CHECKBOX_X, CHECKBOX_Y),
            Size = new Size(23, 23),
            Image = TelriRex.WindowsUI.Properties.Resources.ContactExcluded16
        };
        chkShowExcluded.CheckedChanged += OnShowExcludedCheckedChanged;

        // Add tooltip to chkShowExcluded
        toolTip.SetToolTip(chkShowExcluded, StringsCtw.ShowExcludedContacts);

        // Create checkbox for showing archived contacts
        chkShowArchived = new ChkLightweight
        {
            Location = new Point(chkShowExcluded.Width, CHECKBOX_Y),
            Size = new Size(23, 23),
            Image = TelriRex.WindowsUI.Properties.Resources.Archive16,
        };
        chkShowArchived.CheckedChanged += OnShowArchivedCheckedChanged;

        // Add tooltip to chkShowArchived
        toolTip.SetToolTip(chkShowArchived, StringsCtw.ShowArchivedContacts);

        // Size show panel
        pnlShow.Height = chkShowExcluded.Height;

        // Add controls to panel
        pnlShow.Controls.Add(chkShowExcluded);
        pnlShow.Controls.Add(chkShowArchived);

        // Add panel to info panel
        pnlInfo.Controls.Add(pnlShow);
        // SendToBack docks the checkbox strip above all rows already added; later contact rows are
        // brought to the front and so sit below it.
        pnlShow.SendToBack();

        // Add height to info panel
        pnlInfo.Height += pnlShow.Height;

        // Create line panel for each contact
        foreach (var contact in contactList.OrderBy(c => c.SurnameFirstName))
        {
            // Excluded and/or archived contact
            bool visible = IsContactVisible(contact);

            // Contact name
            string name = GetContactName(contact);

            // Create label - it will be left for user name etc
            var lblContact = new LnkLabel
            {
                AutoSize = true,
                AutoEllipsis = true,
                Text = name,
                Location = new Point(LABEL_X, 3 * LABEL_Y),
                Tag = contact
            };

            // Add event handler for contact names
            lblContact.LinkClicked += OnContactLinkClicked;

            // Create panel for contact name
            var pnlContactName = new Panel
            {
                Dock = DockStyle.Top
            };

            // Add controls to panel
            pnlContactName.Controls.Add(lblContact);

            // Make contact name bold
            lblContact.Font = new Font(lblContact.Font, FontStyle.Bold);

            // Fix up height of contact name line
            pnlContactName.Height = lblContact.Location.Y + lblContact.Height;

            // Create tag panel to associate contact with contact line to show/hide if excluded
            var pnlContact = new Panel
            {
                Dock = DockStyle.Top,
                Height = pnlContactName.Height,
                Tag = contact
            };

            // Add contact title panel to tag panel
            pnlContact.Controls.Add(pnlContactName);

            // Add line panel to info panel
            pnlInfo.Controls.Add(pnlContact);
            pnlContact.BringToFront();
            // Hidden contacts still get their rows built, so the toggles can show them later
            // without a reload; only visible ones count toward pnlInfo.Height.
            pnlContact.Visible = visible;

            // Add category
            AddLabelAndText(pnlContact, ContactInfo.CategoryProperty.FriendlyName, contact.Category);

            // Add department
            AddLabelAndText(pnlContact, ContactInfo.DepartmentProperty.FriendlyName, contact.Department);

            // Add job title
            AddLabelAndText(pnlContact, ContactInfo.JobTitleProperty.FriendlyName, contact.JobTitle);

            // Add phone number
            AddLabelAndText(pnlContact, contact.PhoneNumberDescription, contact.PhoneNumber);

            // Add phone number 2
            AddLabelAndText(pnlContact, contact.PhoneNumberDescription2, contact.PhoneNumber2);

            // Add email address
            SetUpEmailAddress(pnlContact, StringsBiz.Email, contact.EmailAddress);

            // Add height to info panel
            if (visible) pnlInfo.Height += pnlContact.Height;
        }
    }

    ChkLightweight chkShowExcluded = null;
    ChkLightweight chkShowArchived = null;

    /// <summary>
    /// A null list means nobody is excluded.
    /// </summary>
    bool IsExcludedContact(Guid contactId)
    {
        // Exit if nobody is excluded
        if (ExcludedContactIds == null) return false;

        // Exit if contact id is not excluded
        return ExcludedContactIds.Contains(contactId);
    }

    /// <summary>
    /// A contact is shown unless it is excluded with Show Excluded off, or archived with Show
    /// Archived off; a contact that is both needs both boxes ticked.
    /// </summary>
    bool IsContactVisible(ContactInfo contact)
    {
        // Find out if contact is excluded and/or archived
        bool isExcludedContact = IsExcludedContact(contact.Id);
        bool isArchivedContact = contact.IsArchived;

        // Determine visibility
        var visible =
            (!isExcludedContact || chkShowExcluded.Checked) &&
            (!isArchivedContact || chkShowArchived.Checked);

        return visible;
    }

    string GetContactName(ContactInfo contact)
    {
        // Contact name
        var str = contact.SurnameFirstName;

        // Find out if contact is excluded and/or archived
        bool isExcludedContact = IsExcludedContact(contact.Id);
        bool isArchivedContact = contact.IsArchived;

        // Indicate if contact is excluded and/or archived
        if (isExcludedContact & isArchivedContact)
            str += $" ({StringsCtw.Excluded}, {StringsBiz.Archived})";
        else if (isExcludedContact)
            str += $" ({StringsCtw.Excluded})";
        else if (isArchivedContact)
            str += $" ({StringsBiz.Archived})";

        return str;
    }

    void OnShowExcludedCheckedChanged(object sender, EventArgs e)
    {
        // Show or hide contacts
        ShowOrHideContacts();
    }

    void OnShowArchivedCheckedChanged(object sender, EventArgs e)
    {
        // Show or hide contacts
        ShowOrHideContacts();
    }

    /// <summary>
    /// Only panels whose Tag holds a ContactInfo are contact rows; others are skipped. Both pnlInfo
    /// and this control change by the same amount, which keeps them in step with the show and hide
    /// logic.
    /// </summary>
    void ShowOrHideContacts()
    {
        // Iterate through contact lines
        foreach (Control control in pnlInfo.Controls)
        {
            // Skip if control is wrong type
            if (control is not Panel pnlContact) continue;

            // Skip if not a contact line
            if (pnlContact.Tag is not ContactInfo contact) continue;

            // Get contact visibility
            var visible = IsContactVisible(contact);

            // Show contact
            if (visible && !pnlContact.Visible)
            {
                // Show contact
                pnlContact.Visible = true;

                // Adjust info panel height
                pnlInfo.Height += pnlContact.Height;

                // Adjust our Height
                Height += pnlContact.Height;
            }

            // Hide contact
            if (!visible && pnlContact.Visible)
            {
                // Hide contact
                pnlContact.Visible = false;

                // Adjust info panel height
                pnlInfo.Height -= pnlContact.Height;

                // Adjust our Height
                Height -= pnlContact.Height;
            }
        }
    }

    void OnContactLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Exit if no UI
        if (!FormMain.InstanceExists) return;

        // Exit if link is wrong type
        if (sender is not LnkLabel lnkContact) return;

        // Exit if contact is wrong type
        if (lnkContact.Tag is not ContactInfo contact) return;

        // Edit contact
        FormMain.Instance.EditContact(contact.Id, null);
    }

    #endregion
}

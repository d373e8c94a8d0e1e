/*
 * A single row in the recent email box list. SetEmailBoxInfo fills the item link, owner, folder
 * path and email count from an EmailBoxInfo and keeps that object for the owner link. Clicking the
 * item link or the context menu loads the email box by Id and hands it to the main form, opens it
 * for editing, or drops it from the recent settings and from the parent. The pin check box writes
 * its state to the recent settings. The expand button shows or hides a details panel, resizing and
 * recolouring the row.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace RalnoVel.TelriRex.WindowsUI;
public partial class CtlRecentEmailBox : UserControlBase
{
    /// <summary>
    /// Null until SetEmailBoxInfo runs, so the owner link does nothing on a row that was never
    /// filled.
    /// </summary>
    private EmailBoxInfo? m_emailBoxInfo = null;
    public CtlRecentEmailBox() : base()
    {
        InitializeComponent();

        toolTip.SetToolTip(btnToggleInfo, StringsWin.ShowDetails);
        // The pin box gets two tooltip texts, passed in the order unpin, then pin.
        chkPin.SetToolTip(toolTip, StringsCtw.UnpinRecentEmailBox, StringsCtw.PinRecentEmailBox);
        // The pin box is also subscribed to mouse enter and leave on the item link.
        chkPin.SubscribeMouseEnterAndLeave(lnkItem);
    }

    #region "Properties"
    /// <summary>
    /// Key for the settings calls, EmailBox loading and editing; SetEmailBoxInfo sets it from the
    /// info.
    /// </summary>
    public Guid Id { get; set; }

    public string LinkText
    {
        get { return lnkItem.Text; }
        set { lnkItem.Text = value; }
    }

    public bool IsPinned
    {
        get { return chkPin.Checked; }
        // Assigning a different value raises CheckedChanged, so setting this also stores the pin
        // state through OnPinCheckedChanged.
        set { chkPin.Checked = value; }
    }
    #endregion

    #region "SetEmailBoxInfo"
    public void SetEmailBoxInfo(EmailBoxInfo emailBoxInfo)
    {
        m_emailBoxInfo = emailBoxInfo;

        this.Id = emailBoxInfo.Id;
        this.LinkText = emailBoxInfo.ToString();

        lnkOwner.Text = emailBoxInfo.Owner;
        lnkFolderPath.Text = emailBoxInfo.FolderPath;

        // Only exactly one email uses the singular word; 0 or 5 use the plural, both lower-cased,
        // e.g. a count of 1 gives "1 " plus the lower-cased singular string.
        if (emailBoxInfo.NumberOfEmails == 1)
        {
            lblDocuments.Text = emailBoxInfo.NumberOfEmails.ToString()
                + " " + Dravidor.Business.StringsBiz.Email.ToLower();
        }
        else
        {
            lblDocuments.Text = emailBoxInfo.NumberOfEmails.ToString()
                + " " + Dravidor.Business.StringsBiz.Emails.ToLower();
        }
    }
    #endregion

    #region "OnPinCheckedChanged"
    private void OnPinCheckedChanged(Object sender, EventArgs e)
    {
        SettingsRecentEmailBox.TrySetIsPinned(Id, chkPin.Checked);
        // A checked pin is forced visible; unchecking leaves its visibility unchanged.
        if (chkPin.Checked) chkPin.Visible = true;
    }
    #endregion

    #region "OnLinkClicked"
    private void OnLinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Other mouse buttons are ignored here.
        if (e.Button != MouseButtons.Left) return;

        this.ShowEmailList();
    }

    private void ShowEmailBoxStartPage(Object sender, EventArgs e)
    {
        this.ShowEmailList();
    }

    /// <summary>
    /// Nothing awaits this async void method, so load and display errors are caught here and shown
    /// in an error dialog.
    /// </summary>
    private async void ShowEmailList()
    {
        try
        {
            EmailBox emailBox = await EmailBox.GetEmailBoxAsync(this.Id);
            FormMain.Instance.ShowEmailList(emailBox);
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }
    }
    #endregion

    #region "EditEmailBox"
    private void EditEmailBox(Object sender, EventArgs e)
    {
        FormMain.Instance.EditEmailBox(this.Id);
    }
    #endregion

    #region "RemoveFromList"
    private void RemoveFromList(Object sender, EventArgs e)
    {
        SettingsRecentEmailBox.TryRemoveEmailBox(this.Id);

        // Runs after the settings removal and needs a non-null Parent.
        this.Parent.Controls.Remove(this);
    }
    #endregion

    #region "ToggleInfo"
    private void ToggleInfo(Object sender, EventArgs e)
    {
        // The row grows or shrinks by exactly the panel height, e.g. 27 to 84 with the 57-pixel
        // designer panel, and back to 27.
        if (pnlInfo.Visible)
        {
            pnlInfo.Visible = false;
            this.Height -= pnlInfo.Height;
            btnToggleInfo.Image = WindowsUI.Properties.Resources.Expand16;
            toolTip.SetToolTip(btnToggleInfo, StringsWin.ShowDetails);
        }
        else
        {
            pnlInfo.Visible = true;
            this.Height += pnlInfo.Height;
            btnToggleInfo.Image = WindowsUI.Properties.Resources.Collapse16;
            toolTip.SetToolTip(btnToggleInfo, StringsWin.HideDetails);
        }

        this.SetColours();
    }

    /// <summary>
    /// With details shown, both panels get hover and selected mixes of the row background; when
    /// hidden only the top panel is reset, and the hidden panel keeps its last colour.
    /// </summary>
    private void SetColours()
    {
        if (pnlInfo.Visible)
        {
            pnlTop.BackColor = this.BackColor.Mix(ThemeHelperState.Hover);
            pnlInfo.BackColor = this.BackColor.Mix(ThemeHelperState.Selected);
        }
        else
        {
            pnlTop.BackColor = this.BackColor;
        }
    }

    protected override void OnBackColorChanged(EventArgs e)
    {
        base.OnBackColorChanged(e);
        // Re-derives both panel colours whenever the host changes the background.
        this.SetColours();
    }
    #endregion

    #region "OnOwnerLinkClicked"
    private void OnOwnerLinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Owner types other than project, company or contact fall through and do nothing.
        if (m_emailBoxInfo == null) return;

        switch (m_emailBoxInfo.OwnerType)
        {
            case OwnerType.Project:
                FormMain.Instance.ShowProjectStartPage(m_emailBoxInfo.OwnerId);
                break;

            case OwnerType.Company:
                FormMain.Instance.ShowCompanyStartPage(m_emailBoxInfo.OwnerId);
                break;

            case OwnerType.Contact:
                FormMain.Instance.ShowContactStartPage(m_emailBoxInfo.OwnerId);
                break;
        }
    }
    #endregion

    #region "OnFolderPathLinkClicked"
    private void OnFolderPathLinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Uses the displayed text, which is the FolderPath set in SetEmailBoxInfo.
        ProcessHelper.TryOpenFileLocation(lnkFolderPath.Text);
    }
    #endregion
}

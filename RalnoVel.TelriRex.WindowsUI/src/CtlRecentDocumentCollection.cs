/*
 * Shows one recent document collection as a row with a pin toggle, a link that opens the
 * collection's document list and a button that expands a details panel with document count, owner
 * and folder path. SetDocumentCollectionInfo fills the row and stores the info that the owner link
 * needs. Id keys every settings and data call. Pin changes and removal from the list go to
 * SettingsRecentDocumentCollection. Expanding or collapsing the details changes the control's
 * height and recomputes the panel colours from BackColor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI;

public partial class CtlRecentDocumentCollection : UserControlBase
{
    #region Attributes

    /// <summary>
    /// Null until SetDocumentCollectionInfo is called, and then only the owner link is disabled.
    /// </summary>
    private DocumentCollectionInfo m_documentCollectionInfo;

    #endregion

    #region Constructors

    public CtlRecentDocumentCollection()
    {
        InitializeComponent();

        // ToolTips
        toolTip.SetToolTip( btnToggleInfo, Dravidor.Windows.StringsWin.ShowDetails );
        chkPin.SetToolTip( toolTip, StringsCtw.UnpinRecentDocumentCollection, StringsCtw.PinRecentDocumentCollection );

        // Mouse enter and leave
        chkPin.SubscribeMouseEnterAndLeave( lnkItem );
    }

    #endregion

    #region Methods

    public void SetDocumentCollectionInfo( DocumentCollectionInfo documentCollectionInfo )
    {
        m_documentCollectionInfo = documentCollectionInfo;

        this.Id = documentCollectionInfo.Id;
        this.LinkText = documentCollectionInfo.ToString();
        lnkOwner.Text = documentCollectionInfo.Owner;
        lnkFolderPath.Text = documentCollectionInfo.FolderPath;
        // Only a count of exactly 1 takes the singular word, so 1 gives "1 document" while 0 or 5
        // give "0 documents" or "5 documents".
        if ( documentCollectionInfo.NumberOfDocuments == 1 )
            lblDocuments.Text = documentCollectionInfo.NumberOfDocuments + " " + Dravidor.Business.StringsBiz.Document.ToLower();
        else
            lblDocuments.Text = documentCollectionInfo.NumberOfDocuments + " " + Dravidor.Business.StringsBiz.Documents.ToLower();
    }

    #endregion

    #region Methods - Protected

    protected override void OnBackColorChanged( EventArgs e )
    {
        base.OnBackColorChanged( e );
        SetColours();
    }

    #endregion

    #region Methods - Private

    private void OnPinCheckedChanged( object sender, EventArgs e )
    {
        // Runs for user clicks and also when IsPinned changes the checkbox in code, so each change
        // of pin state is saved under Id.
        SettingsRecentDocumentCollection.TrySetIsPinned( Id, chkPin.Checked );
        // A checked pin is forced visible, and an unchecked one keeps its current visibility.
        if ( chkPin.Checked )
            chkPin.Visible = true;
    }

    private void OnLinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
    {
        // Only a left click opens the list, and other buttons do nothing here.
        switch ( e.Button )
        {
            case MouseButtons.Left:
                ShowDocumentList();
                break;
            default:
                return;
        }
    }

    private void ShowDocumentCollectionStartPage( object sender, EventArgs e )
    {
        ShowDocumentList();
    }

    /// <summary>
    /// Exceptions from loading or showing the collection are caught here because an async void
    /// method has no caller that could observe them.
    /// </summary>
    private async void ShowDocumentList()
    {
        try
        {
            var documentCollection = await DocumentCollection.GetDocumentCollectionAsync( Id );
            FormMain.Instance.ShowDocumentList( documentCollection );
        }
        catch ( Exception ex )
        {
            FormMessage.ShowError( ex );
        }
    }


    private void EditDocumentCollection( object sender, EventArgs e )
    {
        FormMain.Instance.EditDocumentCollection( Id );
    }

    private void RemoveFromList( object sender, EventArgs e )
    {
        SettingsRecentDocumentCollection.TryRemoveDocumentCollection( Id );
        // Settings are updated first and then the row detaches itself, which requires Parent to be
        // non-null.
        Parent.Controls.Remove( this );
    }

    private void ToggleInfo( object sender, EventArgs e )
    {
        if ( pnlInfo.Visible )
        {
            pnlInfo.Visible = false;
            // The height changes by the panel's height, so from the designer sizes 27 collapsed
            // plus 57 gives 84 expanded.
            Height -= pnlInfo.Height;
            btnToggleInfo.Image = Resources.Expand16;
            toolTip.SetToolTip( btnToggleInfo, Dravidor.Windows.StringsWin.ShowDetails );
        }
        else
        {
            pnlInfo.Visible = true;
            Height += pnlInfo.Height;
            btnToggleInfo.Image = Resources.Collapse16;
            toolTip.SetToolTip( btnToggleInfo, Dravidor.Windows.StringsWin.HideDetails );
        }

        // Colours depend on pnlInfo.Visible, so they must be recomputed after each toggle.
        SetColours();
    }

    private void SetColours()
    {
        if ( pnlInfo.Visible )
        {
            pnlTop.BackColor = BackColor.Mix( ThemeHelperState.Focused );
            pnlInfo.BackColor = BackColor.Mix( ThemeHelperState.Hot );
        }
        else
        {
            // When collapsed only the top row is reset, and the hidden panel keeps its last
            // colour.
            pnlTop.BackColor = BackColor;
        }
    }

    private void OnOwnerLinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
    {
        if ( m_documentCollectionInfo == null )
            return;

        switch ( m_documentCollectionInfo.OwnerType )
        {
            case OwnerType.Project:
                FormMain.Instance.ShowProjectStartPage( m_documentCollectionInfo.OwnerId );
                break;
            case OwnerType.Company:
                FormMain.Instance.ShowCompanyStartPage( m_documentCollectionInfo.OwnerId );
                break;
            case OwnerType.Contact:
                FormMain.Instance.ShowContactStartPage( m_documentCollectionInfo.OwnerId );
                break;
            // Other owner types are ignored.
            default:
                return;
        }
    }

    private void OnFolderPathLinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
    {
        ProcessHelper.TryOpenFileLocation( lnkFolderPath.Text );
    }

    #endregion

    #region Properties

    /// <summary>
    /// Set from the collection info and used as the key for settings, loading and editing.
    /// </summary>
    public Guid Id { get; set; }

    public string LinkText
    {
        get { return lnkItem.Text; }
        set { lnkItem.Text = value; }
    }

    /// <summary>
    /// The setter raises OnPinCheckedChanged when the value changes, which also writes it to
    /// settings.
    /// </summary>
    public bool IsPinned
    {
        get { return chkPin.Checked; }
        set { chkPin.Checked = value; }
    }

    #endregion
}

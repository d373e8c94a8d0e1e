/*
 * Lists recent document collections as stacked CtlRecentDocumentCollection rows. On load, and
 * whenever a DocumentCollection is deleted elsewhere, it clears its scrolling panel and rebuilds
 * the rows from settings. The load is not awaited, and its errors are dumped rather than shown.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI;

public partial class CtlRecentDocumentCollections : UserControlBaseOnObjectXyz
{
    #region Constructors

    public CtlRecentDocumentCollections()
    {
        InitializeComponent();
    }

    #endregion

    #region Methods

    protected override void OnLoad( EventArgs e )
    {
        base.OnLoad( e );
        // Fire-and-forget, so OnLoad returns before the rows exist.
        _ = TryLoadRecentDocumentCollectionsAsync();
    }

    public async Task TryLoadRecentDocumentCollectionsAsync()
    {
        if ( DesignMode )
            return;

        pnlMain.Controls.Clear();
        // The spinner and ellipsis animation last for the whole load and are disposed even after
        // an error.
        using ( new ProgressSpinnerHelper( pnlMain, 23 ) )
        using ( new EllipsisAnimator( Parent, null ) )
        {
            try
            {
                var recentItems = SettingsRecentDocumentCollection.Instance.GetDocumentCollections();
                var ids = recentItems.Ids;
                // All ids are fetched in one batch and then matched per entry, and entries whose
                // collection is no longer found are skipped.
                var documentCollectionList = await DocumentCollectionList.GetListAsync( ids );

                foreach ( var recentItem in recentItems )
                {
                    var documentCollectionInfo = documentCollectionList.GetItem( recentItem.Id );
                    if ( documentCollectionInfo == null )
                        continue;

                    var ctl = new CtlRecentDocumentCollection();
                    ctl.IsPinned = recentItem.IsPinned;
                    ctl.Dock = DockStyle.Top;
                    ctl.SetDocumentCollectionInfo( documentCollectionInfo );
                    pnlMain.Controls.Add( ctl );
                    // Bringing each Top-docked row to the front docks it below the earlier rows,
                    // so the rows appear in settings order.
                    ctl.BringToFront();
                }
            }
            catch ( Exception ex )
            {
                ex.Dump();
            }
        }
    }

    #endregion

    #region Methods - Overrides

    public override void OnObjectDeleted( object sender, Type type, Guid id, object obj )
    {
        // Deletions raised by this control itself are ignored.
        if ( sender == this )
            return;

        if ( type == typeof( DocumentCollection ) )
            _ = TryLoadRecentDocumentCollectionsAsync();
    }

    #endregion
}

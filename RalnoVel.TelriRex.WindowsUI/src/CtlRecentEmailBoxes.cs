/*
 * Shows the recent email boxes as stacked rows in a scrolling panel. On load, and when an EmailBox
 * is deleted elsewhere, it clears the panel and reads the recent items from settings. It then
 * fetches their info in one list call and adds a row for each item still found, with a spinner and
 * ellipsis animation running meanwhile.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI;
public partial class CtlRecentEmailBoxes : UserControlBaseOnObjectXyz
{
    #region "CtlRecentEmailBoxes"
    public CtlRecentEmailBoxes() : base()
    {
        InitializeComponent();
    }
    #endregion

    #region "OnLoad"
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Not awaited, so OnLoad returns before rows appear; the method catches its own errors.
        var task = TryLoadRecentEmailBoxesAsync();
    }
    #endregion

    #region "TryLoadRecentEmailBoxesAsync"
    public async Task TryLoadRecentEmailBoxesAsync()
    {
        if (this.DesignMode) return;

        // Clearing first makes every reload replace the rows instead of appending.
        pnlMain.Controls.Clear();

        // Both helpers stay alive for the whole load and are disposed when the block ends,
        // including after an exception.
        using (var busyTask = new ProgressSpinnerHelper(pnlMain, 23))
        using (new EllipsisAnimator(this.Parent, null))
        {
            try
            {
                RecentItems recentItems =
                    SettingsRecentEmailBox.Instance.GetEmailBoxes();

                Guid[] ids = recentItems.Ids;
                EmailBoxList emailBoxList
                    = await EmailBoxList.GetListAsync(ids);

                foreach (RecentItem recentItem in recentItems)
                {
                    EmailBoxInfo? emailBoxInfo =
                        emailBoxList.GetItem(recentItem.Id);

                    // Ids whose email box is missing from the fetched list are skipped.
                    if (emailBoxInfo == null) continue;

                    CtlRecentEmailBox ctl = new CtlRecentEmailBox();
                    ctl.IsPinned = recentItem.IsPinned;
                    ctl.Dock = DockStyle.Top;
                    ctl.SetEmailBoxInfo(emailBoxInfo);

                    pnlMain.Controls.Add(ctl);
                    // Top docking places the frontmost control last, so bringing each new row to
                    // front stacks it below earlier ones and keeps the settings order.
                    ctl.BringToFront();
                }
            }
            catch (Exception ex)
            {
                // Errors are only dumped; rows added before the failure stay.
                ex.Dump();
            }
        }
    }
    #endregion

    #region "OnObjectDeleted"
    public override void OnObjectDeleted(object sender,
        Type type, Guid id, object obj)
    {
        // Notifications this control raised itself are ignored.
        if (sender == this) return;

        // Only EmailBox deletions trigger a full reload, which is not awaited.
        if (type == typeof(EmailBox))
        {
            var task = TryLoadRecentEmailBoxesAsync();
        }
    }
    #endregion
}

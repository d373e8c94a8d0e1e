/*
 * A dockable window that hosts one bookmark list control filling its client area. Showing the
 * window or calling ReloadListAsync wraps the control's async binding between BeforeLoading and
 * AfterLoading, while the help keyword and grid-settings saving are passed straight to the
 * control.
 */
using System;
using System.Windows.Forms;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
  public class FormBookmarkList : FormDockBase
  {
    /// <summary>
    /// The only child control, created in InitializeComponent before any other member can reach it.
    /// </summary>
    private CtlBookmarkList ctlBookmarkList;

    private System.ComponentModel.IContainer components = null;

    public FormBookmarkList()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Loading starts only after the window is on screen, and AfterLoading runs back on the UI
    /// thread.
    /// </summary>
    protected override async void OnShown(EventArgs e)
    {
      base.OnShown(e);
      this.BeforeLoading(true);
      await ctlBookmarkList.BindUIAsync();
      this.AfterLoading(true);
      // This runs only after the first load; ReloadListAsync rebinds without it.
      ctlBookmarkList.OnShown();
    }

    protected override void SetIcon()
    {
      base.SetIcon(Resources.Bookmark16);
    }

    public override string HelpKeyword
    {
      get
      {
        return ctlBookmarkList.HelpKeyword;
      }
    }

    /// <summary>
    /// Callers that await this task resume only after binding and AfterLoading have both run.
    /// </summary>
    public async System.Threading.Tasks.Task ReloadListAsync()
    {
      this.BeforeLoading(true);
      await ctlBookmarkList.BindUIAsync();
      this.AfterLoading(true);
    }

    internal void SaveGridSettings()
    {
      ctlBookmarkList.SaveGridSettings();
    }

    protected override void Dispose(bool disposing)
    {
      // InitializeComponent never assigns components, so here only the base disposal does work.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// With padding 6,6,6,0 the docked control is 784-12=772 wide and 561-6=555 high.
    /// </summary>
    private void InitializeComponent()
    {
      ctlBookmarkList = new CtlBookmarkList();
      SuspendLayout();
      ctlBookmarkList.Dock = DockStyle.Fill;
      ctlBookmarkList.Font = new System.Drawing.Font("Segoe UI", 9.0f);
      ctlBookmarkList.Location = new System.Drawing.Point(6, 6);
      ctlBookmarkList.Name = "ctlBookmarkList";
      ctlBookmarkList.Size = new System.Drawing.Size(772, 555);
      ctlBookmarkList.TabIndex = 0;
      AutoScaleDimensions = new System.Drawing.SizeF(7.0f, 15.0f);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(784, 561);
      Controls.Add(ctlBookmarkList);
      MinimumSize = new System.Drawing.Size(480, 320);
      Name = "FormBookmarkList";
      Padding = new Padding(6, 6, 6, 0);
      Text = "Bookmarks";
      ResumeLayout(false);
    }
  }
}

/*
 * Builds the recent-projects list when the control loads. Stored recent items are read, their
 * project info is fetched in one asynchronous call, and one `CtlRecentProject` row is added per
 * item. A spinner on the panel and an ellipsis animation on the parent run while loading, and are
 * disposed when the `using` blocks end. Any failure is dumped, and the list is left as far as it
 * was built.
 */
using RalnoVel.TelriRex.Business;
using Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class CtlRecentProjects : UserControlBase
    {
        private Panel pnlMain;
        private System.ComponentModel.IContainer components = null;

        public CtlRecentProjects()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The task is discarded. This is safe only because exceptions inside the loading code
            // are caught there.
            _ = TryLoadRecentProjectsAsync();
        }

        /// <summary>
        /// Load the recent projects.
        /// </summary>
        public async Task TryLoadRecentProjectsAsync()
        {
            // Skipping the load in the designer avoids reading settings and fetching data at
            // design time.
            if (DesignMode)
                return;

            // Clearing first keeps a repeated call from duplicating rows.
            pnlMain.Controls.Clear();
            using (new ProgressSpinnerHelper(pnlMain))
            {
                using (new EllipsisAnimator(Parent))
                {
                    try
                    {
                        RecentItems recentItems = SettingsRecentProject.Instance.GetProjects();
                        var ids = recentItems.Ids;
                        // All IDs are fetched in a single request rather than one request per
                        // item.
                        var projectList = await ProjectList.GetListAsync(ids);

                        // Iterate in order of recent items so that desired recency order is preserved.
                        foreach (var recentItem in recentItems)
                        {
                            // This is null for a recent item whose project was not returned. Such
                            // items are skipped rather than shown.
                            var projectInfo = projectList.GetProjectInfo(recentItem.Id);

                            // Failed to retrieve project info.
                            if (projectInfo == null)
                                continue;

                            CtlRecentProject ctl = new CtlRecentProject();
                            // `Id` is assigned before `IsPinned`, so a pin change triggered by
                            // that setter is stored against the right project.
                            ctl.Id = projectInfo.Id;
                            ctl.LinkText = projectInfo.ToString();
                            ctl.IsPinned = recentItem.IsPinned;
                            ctl.Dock = DockStyle.Top;
                            pnlMain.Controls.Add(ctl);

                            // Docked-top controls at the front are placed last, below the others.
                            // Example: for items A, B, C added in turn, A is at the top and C is
                            // at the bottom, matching recency order.
                            ctl.BringToFront();
                        }

                    }
                    catch (Exception ex)
                    {
                        // The error is logged and swallowed, and any rows already added stay
                        // visible.
                        ex.Dump();
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(150, 150);
            this.pnlMain.TabIndex = 1;
            // 
            // CtlRecentProjects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "CtlRecentProjects";
            this.ResumeLayout(false);
        }
    }
}

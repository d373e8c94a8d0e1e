/*
 * Hosts the site configuration list control in a padded panel and, once the window is shown, asks
 * the control to bind itself asynchronously. Any failure is shown in a message box, and the help
 * keyword is taken from the control.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Tools > Site configurations: the dockable list of the sites' configurations
    /// (CtlSiteConfigurationList), opened by FormMain.ShowSiteConfigurationList. New and Edit go
    /// through FormMain to FormSiteConfigurationEdit; the list control follows saves and deletes
    /// itself.
    /// </summary>
    public class FormSiteConfigurationList : FormDockBase
    {
        public FormSiteConfigurationList()
        {
            InitializeComponent();
        }

        public override string HelpKeyword => ctlSiteConfigurationList.HelpKeyword;

        protected override void SetIcon()
        {
            SetIcon(Properties.Resources.SitePoint16);
        }

        /// <summary>
        /// The list loads once the window is on screen, so it appears at once.
        /// </summary>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (DesignMode) return;
            // Exceptions are caught inside TryLoadAsync, since an async void handler gives its
            // caller no task through which to observe them.
            await TryLoadAsync();
        }

        private async Task TryLoadAsync()
        {
            // BeforeLoading and AfterLoading bracket the bind, and AfterLoading runs whether the
            // bind succeeds or fails, because the catch does not rethrow.
            this.BeforeLoading(true);
            try
            {
                await ctlSiteConfigurationList.BindUIAsync();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            this.AfterLoading(true);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Panel pnlMain;
        private CtlSiteConfigurationList ctlSiteConfigurationList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlMain = new Panel();
            this.ctlSiteConfigurationList = new CtlSiteConfigurationList();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.ctlSiteConfigurationList);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new Padding(6);
            this.pnlMain.Size = new System.Drawing.Size(464, 281);
            this.pnlMain.TabIndex = 0;
            // 
            // ctlSiteConfigurationList
            // 
            this.ctlSiteConfigurationList.Dock = DockStyle.Fill;
            this.ctlSiteConfigurationList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlSiteConfigurationList.Location = new System.Drawing.Point(6, 6);
            this.ctlSiteConfigurationList.Name = "ctlSiteConfigurationList";
            this.ctlSiteConfigurationList.Size = new System.Drawing.Size(452, 269);
            this.ctlSiteConfigurationList.TabIndex = 0;
            // 
            // FormSiteConfigurationList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 281);
            this.Controls.Add(this.pnlMain);
            this.MinimumSize = new System.Drawing.Size(480, 320);
            this.Name = "FormSiteConfigurationList";
            this.Text = StringsScb.SiteConfigurations;
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

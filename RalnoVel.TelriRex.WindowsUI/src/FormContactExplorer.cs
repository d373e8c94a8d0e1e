/*
 * A form that hosts one contact list control filling its client area and loads that list's data
 * asynchronously. The constructor builds the control, then gives its panels, grid, search box and
 * footer to a layout helper. Showing the form and ReloadListAsync both wrap the bind in
 * BeforeLoading and AfterLoading, while TryLoadAsync binds without them.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using CA = RalnoVel.TelriRex;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormContactExplorer : FormDockBase
    {
        private CtlContactList ctlContactList;
        ExplorerLayoutHelper m_explorerLayoutHelper = null;
        public FormContactExplorer()
        {
            InitializeComponent();
            // InitializeComponent must run first, because the helper reads the list control's
            // child parts, which do not exist before it.
            m_explorerLayoutHelper = new ExplorerLayoutHelper(this,ctlContactList.pnlTop, ctlContactList.pnlButtonsLeft, ctlContactList.pnlMainSplit, ctlContactList.grid, ctlContactList.searchBox, ctlContactList.pnlButtonsRight, ctlContactList.pnlMain, ctlContactList.gridFooter);
        }

        /// <summary>
        /// Being async void, any exception from the bind cannot be awaited or caught by a caller.
        /// </summary>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);

            this.BeforeLoading();

            await ctlContactList.BindUIAsync();

            this.AfterLoading();
            // Runs only after the bind completes and AfterLoading has run.
            ctlContactList.OnShown();
        }

        protected override void SetIcon()
        {
            base.SetIcon(CA.WindowsUI.Properties.Resources.Contact16);
        }

        public override string HelpKeyword => ctlContactList.HelpKeyword;


        public async Task ReloadListAsync()
        {
            this.BeforeLoading();

            await ctlContactList.BindUIAsync();
            
            this.AfterLoading();
        }

        public async Task TryLoadAsync()
        {
            await ctlContactList.BindUIAsync();
        }

        internal void SaveGridSettings()
        {
            ctlContactList.SaveGridSettings();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.ctlContactList = new CtlContactList();
            this.SuspendLayout();
            // ctlContactList
            this.ctlContactList.Company = null;
            this.ctlContactList.CompanyWebsite = null;
            this.ctlContactList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlContactList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlContactList.Location = new System.Drawing.Point(6, 6);
            this.ctlContactList.Name = "ctlContactList";
            this.ctlContactList.Size = new System.Drawing.Size(772, 555);
            this.ctlContactList.TabIndex = 0;
            // FormContactExplorer
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.ctlContactList);
            this.MinimumSize = new System.Drawing.Size(272, 160);
            this.Name = "FormContactExplorer";
            this.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.Text = "Contact Explorer";
            this.ResumeLayout(false);

        }

        #endregion

    }
}

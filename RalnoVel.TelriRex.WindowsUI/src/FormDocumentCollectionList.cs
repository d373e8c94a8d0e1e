/*
 * Hosts a document collection list control as a dockable window and loads the list through that
 * control. Each load runs BeforeLoading, then awaits the control's BindUIAsync(false), then runs
 * AfterLoading. The first load happens when the window is first shown, and ReloadListAsync repeats
 * it on demand.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla;
using WeifenLuo.WinFormsUI.Docking;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDocumentCollectionList : FormDockBase
    {
        /// <summary>
        /// Built in InitializeComponent and docked to fill the form inside its padding.
        /// </summary>
        private CtlDocumentCollectionList ctlDocumentCollectionList;
        private System.ComponentModel.IContainer components = null;

        public FormDocumentCollectionList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loading waits until the window is shown. Because this is async void, callers of Show do
        /// not wait for the load.
        /// </summary>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.BeforeLoading();
            // If the bind throws, the steps after this await are not reached.
            await this.ctlDocumentCollectionList.BindUIAsync(false);
            this.AfterLoading();
            // Called only after binding finishes, so the control sees the loaded list.
            this.ctlDocumentCollectionList.OnShown();
        }

        protected override void SetIcon()
        {
            base.SetIcon(Properties.Resources.DocumentCollection16);
        }

        /// <summary>
        /// Reads from the control, so it needs the control that the constructor builds through
        /// InitializeComponent.
        /// </summary>
        public override string HelpKeyword => this.ctlDocumentCollectionList.HelpKeyword;

        #region Reload list

        /// <summary>
        /// Same load sequence as OnShown, minus the control's OnShown call; callers can await the
        /// rebind.
        /// </summary>
        public async Task ReloadListAsync()
        {
            this.BeforeLoading();
            // If this throws, AfterLoading is skipped and the awaiting caller receives the
            // exception.
            await this.ctlDocumentCollectionList.BindUIAsync(false);
            this.AfterLoading();
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ctlDocumentCollectionList = new CtlDocumentCollectionList();
            SuspendLayout();
            // 
            // ctlDocumentCollectionList
            // 
            ctlDocumentCollectionList.Dock = System.Windows.Forms.DockStyle.Fill;
            ctlDocumentCollectionList.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlDocumentCollectionList.Location = new System.Drawing.Point(6, 12);
            ctlDocumentCollectionList.Name = "ctlDocumentCollectionList";
            ctlDocumentCollectionList.Size = new System.Drawing.Size(612, 429);
            ctlDocumentCollectionList.TabIndex = 0;
            // 
            // FormDocumentCollectionList
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(624, 441);
            Controls.Add(ctlDocumentCollectionList);
            Name = "FormDocumentCollectionList";
            Padding = new System.Windows.Forms.Padding(6, 12, 6, 0);
            Text = "Document collections";
            ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * A dockable window holding one recent-document-collections control that fills its client area,
 * docked by default as auto-hidden on the right. The constructor does not load anything; a caller
 * must invoke TryLoad, which starts the control's asynchronous load and returns without waiting.
 */
using WeifenLuo.WinFormsUI.Docking;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormRecentDocumentCollections : FormDockBase
    {
        private CtlRecentDocumentCollections ctlRecentDocumentCollections;

        public FormRecentDocumentCollections()
        {
            // InitializeComponent never assigns components, so it stays null and Dispose skips it.
            components = null;
            this.InitializeComponent();
            this.SetIcon();
        }

        private System.ComponentModel.IContainer components;

        protected override void SetIcon()
        {
            base.SetIcon(Properties.Resources.DocumentCollectionRecent16);
        }

        public override string HelpKeyword => "document";

        public void TryLoad()
        {
            // In the designer, the load is skipped.
            if (this.DesignMode)
            {
                return;
            }
            // The returned task is discarded, so TryLoad returns before loading finishes and
            // callers cannot await it.
            _ = this.ctlRecentDocumentCollections.TryLoadRecentDocumentCollectionsAsync();
        }

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ctlRecentDocumentCollections = new CtlRecentDocumentCollections();
            SuspendLayout();
            // 
            // ctlRecentDocumentCollections
            // 
            ctlRecentDocumentCollections.Dock = System.Windows.Forms.DockStyle.Fill;
            ctlRecentDocumentCollections.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlRecentDocumentCollections.Location = new System.Drawing.Point(0, 0);
            ctlRecentDocumentCollections.Name = "ctlRecentDocumentCollections";
            ctlRecentDocumentCollections.Size = new System.Drawing.Size(292, 266);
            ctlRecentDocumentCollections.TabIndex = 0;
            // 
            // FormRecentDocumentCollections
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(292, 266);
            Controls.Add(ctlRecentDocumentCollections);
            DockHandler.ShowHint = DockState.DockRightAutoHide;
            Name = "FormRecentDocumentCollections";
            Text = "Recent document collections";
            ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * A dockable window whose whole client area is one document-template list control. When first
 * shown, it enters a loading state, awaits the control's asynchronous binding, leaves that state
 * and then notifies the control. Its help keyword and icon come from the control and from
 * resources.
 */
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI 
{
    public class FormDocumentTemplateList : FormDockBase
    {
        private CtlDocumentTemplateList ctlDocumentTemplateList;
        private System.ComponentModel.IContainer components = null;

        public FormDocumentTemplateList()
        {
            InitializeComponent();
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.BeforeLoading();
            // The await hands control back to the message loop, so the window stays responsive
            // while loading. The following steps run on the UI thread only after binding has
            // finished.
            await this.ctlDocumentTemplateList.BindUIAsync();
            this.AfterLoading();
            // The list is notified last, once its data is bound and the loading state is cleared.
            this.ctlDocumentTemplateList.OnShown();
        }

        /// <summary>
        /// Forwarded on each read, so it always reflects the list control's current keyword.
        /// </summary>
        public override string HelpKeyword => this.ctlDocumentTemplateList.HelpKeyword;

        protected override void SetIcon()
        {
            base.SetIcon(Resources.DocumentTemplate16);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The form's padding has no bottom edge, so the filled control reaches the bottom of the
        /// window.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlDocumentTemplateList = new CtlDocumentTemplateList();
            this.SuspendLayout();
            // 
            // ctlDocumentTemplateList
            // 
            this.ctlDocumentTemplateList.Dock = DockStyle.Fill;
            this.ctlDocumentTemplateList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDocumentTemplateList.Location = new System.Drawing.Point(6, 6);
            this.ctlDocumentTemplateList.Name = "ctlDocumentTemplateList";
            this.ctlDocumentTemplateList.Size = new System.Drawing.Size(612, 435);
            this.ctlDocumentTemplateList.TabIndex = 0;
            // 
            // FormDocumentTemplateList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.ctlDocumentTemplateList);
            this.Name = "FormDocumentTemplateList";
            this.Padding = new Padding(6, 6, 6, 0);
            this.Text = "Document templates";
            this.ResumeLayout(false);
        }
        #endregion
    }
}

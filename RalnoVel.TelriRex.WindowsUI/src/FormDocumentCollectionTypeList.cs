/*
 * Hosts one list control docked to fill the form and loads it asynchronously the first time the
 * form is shown. The loading step is wrapped by the base class's before and after loading calls,
 * and only then does the control get its own shown notification.
 */
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Windows.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDocumentCollectionTypeList : FormDockBase
    {
        public FormDocumentCollectionTypeList()
        {
            InitializeComponent();
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The control's OnShown runs only after BindUIAsync completes, so it sees bound data.
            this.BeforeLoading(true);
            await this.ctlDocumentCollectionTypeList.BindUIAsync();
            this.AfterLoading(true);

            this.ctlDocumentCollectionTypeList.OnShown();
        }

        public override string HelpKeyword
        {
            get
            {
                // Help lookups use the embedded control's keyword, not one kept by the form.
                return this.ctlDocumentCollectionTypeList.HelpKeyword;
            }
        }

        protected override void SetIcon()
        {
            base.SetIcon(Resources.DocumentCollection16);
        }


        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private CtlDocumentCollectionTypeList ctlDocumentCollectionTypeList;

        protected override void Dispose(bool disposing)
        {
            // Child controls are disposed through the Controls collection in the base Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ctlDocumentCollectionTypeList = new CtlDocumentCollectionTypeList();
            this.SuspendLayout();
            // 
            // ctlDocumentCollectionTypeList
            // 
            this.ctlDocumentCollectionTypeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDocumentCollectionTypeList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDocumentCollectionTypeList.Location = new System.Drawing.Point(6, 6);
            this.ctlDocumentCollectionTypeList.Name = "ctlDocumentCollectionTypeList";
            this.ctlDocumentCollectionTypeList.Size = new System.Drawing.Size(612, 429);
            this.ctlDocumentCollectionTypeList.TabIndex = 0;
            // 
            // FormDocumentCollectionTypeList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.ctlDocumentCollectionTypeList);
            this.Name = "FormDocumentCollectionTypeList";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Text = "Document collection types";
            this.ResumeLayout(false);

        }

        #endregion
    }
}

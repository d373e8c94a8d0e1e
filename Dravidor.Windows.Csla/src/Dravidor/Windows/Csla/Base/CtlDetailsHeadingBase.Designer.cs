namespace Dravidor.Windows.Csla.Base
{
    partial class CtlDetailsHeadingBase
    {
        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.Panel pnlHeading;
        protected System.Windows.Forms.LnkLabel lnkHeading;
        protected System.Windows.Forms.Panel pnlFill;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.pnlFill = new System.Windows.Forms.Panel();
            this.pnlHeading = new System.Windows.Forms.Panel();
            this.lnkHeading = new System.Windows.Forms.LnkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.pnlHeading.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFill
            // 
            this.pnlFill.AutoScroll = true;
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(0, 29);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(480, 211);
            this.pnlFill.TabIndex = 1;
            // 
            // pnlHeading
            // 
            this.pnlHeading.Controls.Add(this.lnkHeading);
            this.pnlHeading.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeading.Location = new System.Drawing.Point(0, 0);
            this.pnlHeading.Name = "pnlHeading";
            this.pnlHeading.Size = new System.Drawing.Size(480, 29);
            this.pnlHeading.TabIndex = 0;
            // 
            // lnkHeading
            // 
            this.lnkHeading.AutoSize = true;
            this.lnkHeading.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lnkHeading.Location = new System.Drawing.Point(2, 5);
            this.lnkHeading.Name = "lnkHeading";
            this.lnkHeading.Size = new System.Drawing.Size(19, 21);
            this.lnkHeading.TabIndex = 0;
            this.lnkHeading.TabStop = true;
            this.lnkHeading.Text = "...";
            this.lnkHeading.UseMnemonic = false;
            this.lnkHeading.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnHeadingLinkClicked);
            // 
            // CtlDetailsHeadingBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFill);
            this.Controls.Add(this.pnlHeading);
            this.Name = "CtlDetailsHeadingBase";
            this.Size = new System.Drawing.Size(480, 240);
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.pnlHeading.ResumeLayout(false);
            this.pnlHeading.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

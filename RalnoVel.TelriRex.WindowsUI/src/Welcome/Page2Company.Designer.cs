using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Poco;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Csla;
using Csla.Rules;

namespace RalnoVel.TelriRex.WindowsUI.Welcome
{
    partial class Page2Company
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtName = new System.Windows.Forms.TxtTextBox();
            this.txtWebsite = new System.Windows.Forms.TxtTextBox();
            this.lblCompanyName = new System.Windows.Forms.LblLabel();
            this.lblLabel1 = new System.Windows.Forms.LblLabel();
            this.lblLogoFileName = new System.Windows.Forms.LblLabel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.ctlCompanyLogoFileName = new Dravidor.Cooperative.WindowsUI.CtlFileNameEditor();
            this.pnlPictureBox = new System.Windows.Forms.Panel();
            this.lblLabel2 = new System.Windows.Forms.LblLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.pnlControls.SuspendLayout();
            this.pnlPictureBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.Company);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.pnlPictureBox);
            this.pnlContent.Controls.Add(this.pnlControls);
            this.pnlContent.Location = new System.Drawing.Point(0, 63);
            this.pnlContent.Size = new System.Drawing.Size(700, 305);
            // 
            // pnlBlurb
            // 
            this.pnlBlurb.Size = new System.Drawing.Size(700, 63);
            // 
            // txtName
            // 
            this.txtName.Editable = true;
            this.txtName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtName.Location = new System.Drawing.Point(228, 6);
            this.txtName.MaxLength = 100;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(400, 29);
            this.txtName.TabIndex = 1;
            // 
            // txtWebsite
            // 
            this.txtWebsite.Editable = true;
            this.txtWebsite.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtWebsite.Location = new System.Drawing.Point(228, 41);
            this.txtWebsite.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtWebsite.MaxLength = 255;
            this.txtWebsite.Name = "txtWebsite";
            this.txtWebsite.Size = new System.Drawing.Size(400, 29);
            this.txtWebsite.TabIndex = 3;
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblCompanyName.Location = new System.Drawing.Point(8, 9);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(123, 21);
            this.lblCompanyName.TabIndex = 0;
            this.lblCompanyName.Text = "Company name:";
            // 
            // lblLabel1
            // 
            this.lblLabel1.AutoSize = true;
            this.lblLabel1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblLabel1.Location = new System.Drawing.Point(8, 44);
            this.lblLabel1.Name = "lblLabel1";
            this.lblLabel1.Size = new System.Drawing.Size(139, 21);
            this.lblLabel1.TabIndex = 2;
            this.lblLabel1.Text = "Website (optional):";
            // 
            // lblLogoFileName
            // 
            this.lblLogoFileName.AutoSize = true;
            this.lblLogoFileName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblLogoFileName.Location = new System.Drawing.Point(8, 79);
            this.lblLogoFileName.Name = "lblLogoFileName";
            this.lblLogoFileName.Size = new System.Drawing.Size(187, 21);
            this.lblLogoFileName.TabIndex = 4;
            this.lblLogoFileName.Text = "Logo file name (optional):";
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.InitialImage = null;
            this.pictureBox.Location = new System.Drawing.Point(12, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(676, 109);
            this.pictureBox.TabIndex = 6;
            this.pictureBox.TabStop = false;
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.ctlCompanyLogoFileName);
            this.pnlControls.Controls.Add(this.txtName);
            this.pnlControls.Controls.Add(this.txtWebsite);
            this.pnlControls.Controls.Add(this.lblLabel2);
            this.pnlControls.Controls.Add(this.lblLogoFileName);
            this.pnlControls.Controls.Add(this.lblCompanyName);
            this.pnlControls.Controls.Add(this.lblLabel1);
            this.pnlControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlControls.Location = new System.Drawing.Point(0, 0);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(700, 184);
            this.pnlControls.TabIndex = 0;
            // 
            // ctlCompanyLogoFileName
            // 
            this.ctlCompanyLogoFileName.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlCompanyLogoFileName.Location = new System.Drawing.Point(228, 76);
            this.ctlCompanyLogoFileName.Name = "ctlCompanyLogoFileName";
            this.ctlCompanyLogoFileName.Size = new System.Drawing.Size(439, 67);
            this.ctlCompanyLogoFileName.TabIndex = 5;
            // 
            // pnlPictureBox
            // 
            this.pnlPictureBox.Controls.Add(this.pictureBox);
            this.pnlPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPictureBox.Location = new System.Drawing.Point(0, 184);
            this.pnlPictureBox.Name = "pnlPictureBox";
            this.pnlPictureBox.Padding = new System.Windows.Forms.Padding(12, 0, 12, 12);
            this.pnlPictureBox.Size = new System.Drawing.Size(700, 121);
            this.pnlPictureBox.TabIndex = 1;
            // 
            // lblLabel2
            // 
            this.lblLabel2.AutoSize = true;
            this.lblLabel2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblLabel2.Location = new System.Drawing.Point(225, 146);
            this.lblLabel2.Name = "lblLabel2";
            this.lblLabel2.Size = new System.Drawing.Size(404, 30);
            this.lblLabel2.TabIndex = 6;
            this.lblLabel2.Text = "For best results, select an image that is at least 250 pixels wide, or at least\r\n" +
    "100 pixels high. A PNG file with a transparent background is recommended.";
            // 
            // Page2Company
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Page2Company";
            this.Size = new System.Drawing.Size(700, 368);
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            this.pnlPictureBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TxtTextBox txtName;
        private System.Windows.Forms.TxtTextBox txtWebsite;
        private System.Windows.Forms.LblLabel lblCompanyName;
        private System.Windows.Forms.LblLabel lblLabel1;
        private System.Windows.Forms.LblLabel lblLogoFileName;
        private System.Windows.Forms.Panel pnlPictureBox;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Panel pnlControls;
        private Dravidor.Cooperative.WindowsUI.CtlFileNameEditor ctlCompanyLogoFileName;
        private LblLabel lblLabel2;
    }
}

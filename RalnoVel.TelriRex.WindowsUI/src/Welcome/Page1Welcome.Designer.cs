using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Poco;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Csla;
using Csla.Rules;

namespace RalnoVel.TelriRex.WindowsUI.Welcome
{
    partial class Page1Welcome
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page1Welcome));
            this.lblLetsSpend = new System.Windows.Forms.LblHeadingLrg();
            this.lblWelcomeWizard = new System.Windows.Forms.LblLabel();
            this.lblArrow = new System.Windows.Forms.LblLabel();
            this.lblDontHaveTime = new System.Windows.Forms.LblLabel();
            this.lblFile = new System.Windows.Forms.LblLabel();
            this.lblImage = new System.Windows.Forms.LblLabel();
            this.lblWellSetUp = new System.Windows.Forms.LblHeadingMed();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlBlurb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).BeginInit();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.lblWellSetUp);
            this.pnlContent.Controls.Add(this.lblWelcomeWizard);
            this.pnlContent.Controls.Add(this.lblArrow);
            this.pnlContent.Controls.Add(this.lblDontHaveTime);
            this.pnlContent.Controls.Add(this.lblFile);
            this.pnlContent.Controls.Add(this.lblLetsSpend);
            this.pnlContent.Size = new System.Drawing.Size(640, 339);
            // 
            // pnlBlurb
            // 
            this.pnlBlurb.Controls.Add(this.lblImage);
            // 
            // ewiObject
            // 
            // 
            // lblLetsSpend
            // 
            this.lblLetsSpend.AutoSize = true;
            this.lblLetsSpend.Location = new System.Drawing.Point(7, 6);
            this.lblLetsSpend.Name = "lblLetsSpend";
            this.lblLetsSpend.Size = new System.Drawing.Size(577, 64);
            this.lblLetsSpend.TabIndex = 0;
            this.lblLetsSpend.Text = "Great work! You\'re connected to a TelriRex database.\r\nNow let\'s spend a few minu" +
    "tes setting things up.";
            // 
            // lblWelcomeWizard
            // 
            this.lblWelcomeWizard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblWelcomeWizard.AutoSize = true;
            this.lblWelcomeWizard.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblWelcomeWizard.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblWelcomeWizard.Location = new System.Drawing.Point(51, 312);
            this.lblWelcomeWizard.Margin = new System.Windows.Forms.Padding(0);
            this.lblWelcomeWizard.Name = "lblWelcomeWizard";
            this.lblWelcomeWizard.Size = new System.Drawing.Size(102, 15);
            this.lblWelcomeWizard.TabIndex = 5;
            this.lblWelcomeWizard.Text = "Welcome Wizard";
            // 
            // lblArrow
            // 
            this.lblArrow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblArrow.AutoSize = true;
            this.lblArrow.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblArrow.Location = new System.Drawing.Point(36, 312);
            this.lblArrow.Margin = new System.Windows.Forms.Padding(0);
            this.lblArrow.Name = "lblArrow";
            this.lblArrow.Size = new System.Drawing.Size(15, 15);
            this.lblArrow.TabIndex = 4;
            this.lblArrow.Text = ">";
            // 
            // lblDontHaveTime
            // 
            this.lblDontHaveTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDontHaveTime.AutoSize = true;
            this.lblDontHaveTime.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblDontHaveTime.Location = new System.Drawing.Point(10, 291);
            this.lblDontHaveTime.Name = "lblDontHaveTime";
            this.lblDontHaveTime.Size = new System.Drawing.Size(318, 15);
            this.lblDontHaveTime.TabIndex = 2;
            this.lblDontHaveTime.Text = "Don\'t have time now? You can revisit this later by selecting:";
            // 
            // lblFile
            // 
            this.lblFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFile.AutoSize = true;
            this.lblFile.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblFile.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblFile.Location = new System.Drawing.Point(10, 312);
            this.lblFile.Margin = new System.Windows.Forms.Padding(0);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(26, 15);
            this.lblFile.TabIndex = 3;
            this.lblFile.Text = "File";
            // 
            // lblImage
            // 
            this.lblImage.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.TelriRexLogoWithText150x47;
            this.lblImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblImage.Location = new System.Drawing.Point(9, 15);
            this.lblImage.Name = "lblImage";
            this.lblImage.Size = new System.Drawing.Size(150, 47);
            this.lblImage.TabIndex = 1;
            // 
            // lblWellSetUp
            // 
            this.lblWellSetUp.AutoSize = true;
            this.lblWellSetUp.Location = new System.Drawing.Point(9, 88);
            this.lblWellSetUp.Margin = new System.Windows.Forms.Padding(3, 18, 3, 0);
            this.lblWellSetUp.Name = "lblWellSetUp";
            this.lblWellSetUp.Size = new System.Drawing.Size(289, 189);
            this.lblWellSetUp.TabIndex = 1;
            this.lblWellSetUp.Text = resources.GetString("lblWellSetUp.Text");
            // 
            // Page1Welcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Page1Welcome";
            this.Size = new System.Drawing.Size(640, 420);
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlBlurb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.LblHeadingLrg lblLetsSpend;
        private System.Windows.Forms.LblLabel lblWelcomeWizard;
        private System.Windows.Forms.LblLabel lblArrow;
        private System.Windows.Forms.LblLabel lblDontHaveTime;
        private System.Windows.Forms.LblLabel lblFile;
        private System.Windows.Forms.LblLabel lblImage;
        private System.Windows.Forms.LblHeadingMed lblWellSetUp;
    }
}

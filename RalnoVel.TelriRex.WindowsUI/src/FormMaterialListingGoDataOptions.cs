/*
 * Dialog that collects report options as free text plus one checkbox, and hands each value back
 * through a read-only property. The properties read straight from the controls each time, and this
 * class keeps no copy, so a caller reads them after the dialog is shown and before it is disposed.
 * Text values are trimmed on every read, so surrounding spaces never reach the caller.
 */
using System;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormMaterialListingGoDataOptions : Dravidor.Windows.Base.FormBaseDialog
    {
        private LblLabel lblStageOrPriority;
        private TxtTextBox txtStageOrPriority;
        private LblLabel lblUserDefined3;
        private TxtTextBox txtUserDefined3;
        private LblLabel lblUserDefined2;
        private TxtTextBox txtUserDefined2;
        private LblLabel lblUserDefined1;
        private TxtTextBox txtUserDefined1;
        private LblLabel lblHandrailTreatment;
        private TxtTextBox txtTreatmentHandrail;
        private LblLabel lblGeneralTreatment;
        private TxtTextBox txtTreatmentGeneral;
        private ChkCheckBox chkOverrideAllTreatments;
        private System.ComponentModel.IContainer components = null;

        public FormMaterialListingGoDataOptions()
        {
            InitializeComponent();
            return;
        }

        /// <summary>
        /// MaxLength 3 bounds what can be typed, and trimming can shorten it further: " 7 " comes
        /// back as "7", and whitespace-only input comes back as an empty string.
        /// </summary>
        public string StageOrPriority
        {
            get
            {
                return txtStageOrPriority.Text.Trim();
            }
        }

        public string TreatmentGeneral
        {
            get
            {
                return this.txtTreatmentGeneral.Text.Trim();
            }
        }

        public string TreatmentHandrail
        {
            get
            {
                return this.txtTreatmentHandrail.Text.Trim();
            }
        }
        
        /// <summary>
        /// Returned as typed by the user; the dialog does not tie it to whether the treatment boxes
        /// are filled in.
        /// </summary>
        public bool OverrideAllTreatments
        {
            get
            {
                return this.chkOverrideAllTreatments.Checked;
            }
        }

        public string UserDefined1
        {
            get
            {
                return this.txtUserDefined1.Text.Trim();
            }
        }

        public string UserDefined2
        {
            get
            {
                return this.txtUserDefined2.Text.Trim();
            }
        }

        public string UserDefined3
        {
            get
            {
                return this.txtUserDefined3.Text.Trim();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            return;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Tab order follows the layout from top to bottom (stage, general, handrail, override,
        /// user defined 1 to 3), not the order the controls are created or added.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtStageOrPriority = new System.Windows.Forms.TxtTextBox();
            this.lblStageOrPriority = new System.Windows.Forms.LblLabel();
            this.lblUserDefined1 = new System.Windows.Forms.LblLabel();
            this.txtUserDefined1 = new System.Windows.Forms.TxtTextBox();
            this.lblUserDefined2 = new System.Windows.Forms.LblLabel();
            this.txtUserDefined2 = new System.Windows.Forms.TxtTextBox();
            this.lblUserDefined3 = new System.Windows.Forms.LblLabel();
            this.txtUserDefined3 = new System.Windows.Forms.TxtTextBox();
            this.lblHandrailTreatment = new System.Windows.Forms.LblLabel();
            this.txtTreatmentHandrail = new System.Windows.Forms.TxtTextBox();
            this.lblGeneralTreatment = new System.Windows.Forms.LblLabel();
            this.txtTreatmentGeneral = new System.Windows.Forms.TxtTextBox();
            this.chkOverrideAllTreatments = new System.Windows.Forms.ChkCheckBox();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.chkOverrideAllTreatments);
            this.pnlMain.Controls.Add(this.lblHandrailTreatment);
            this.pnlMain.Controls.Add(this.txtTreatmentHandrail);
            this.pnlMain.Controls.Add(this.lblGeneralTreatment);
            this.pnlMain.Controls.Add(this.txtTreatmentGeneral);
            this.pnlMain.Controls.Add(this.lblUserDefined3);
            this.pnlMain.Controls.Add(this.txtUserDefined3);
            this.pnlMain.Controls.Add(this.lblUserDefined2);
            this.pnlMain.Controls.Add(this.txtUserDefined2);
            this.pnlMain.Controls.Add(this.lblUserDefined1);
            this.pnlMain.Controls.Add(this.txtUserDefined1);
            this.pnlMain.Controls.Add(this.lblStageOrPriority);
            this.pnlMain.Controls.Add(this.txtStageOrPriority);
            this.pnlMain.Size = new System.Drawing.Size(394, 247);
            // 
            // txtStageOrPriority
            // 
            this.txtStageOrPriority.Editable = true;
            this.txtStageOrPriority.Location = new System.Drawing.Point(150, 24);
            this.txtStageOrPriority.MaxLength = 3;
            this.txtStageOrPriority.Name = "txtStageOrPriority";
            this.txtStageOrPriority.Size = new System.Drawing.Size(40, 23);
            this.txtStageOrPriority.TabIndex = 1;
            // 
            // lblStageOrPriority
            // 
            this.lblStageOrPriority.AutoSize = true;
            this.lblStageOrPriority.Location = new System.Drawing.Point(9, 27);
            this.lblStageOrPriority.Name = "lblStageOrPriority";
            this.lblStageOrPriority.Size = new System.Drawing.Size(94, 15);
            this.lblStageOrPriority.TabIndex = 0;
            this.lblStageOrPriority.Text = "Stage or priority:";
            // 
            // lblUserDefined1
            // 
            this.lblUserDefined1.AutoSize = true;
            this.lblUserDefined1.Location = new System.Drawing.Point(9, 139);
            this.lblUserDefined1.Name = "lblUserDefined1";
            this.lblUserDefined1.Size = new System.Drawing.Size(85, 15);
            this.lblUserDefined1.TabIndex = 7;
            this.lblUserDefined1.Text = "User defined 1:";
            // 
            // txtUserDefined1
            // 
            this.txtUserDefined1.Editable = true;
            this.txtUserDefined1.Location = new System.Drawing.Point(150, 136);
            this.txtUserDefined1.MaxLength = 15;
            this.txtUserDefined1.Name = "txtUserDefined1";
            this.txtUserDefined1.Size = new System.Drawing.Size(130, 23);
            this.txtUserDefined1.TabIndex = 8;
            // 
            // lblUserDefined2
            // 
            this.lblUserDefined2.AutoSize = true;
            this.lblUserDefined2.Location = new System.Drawing.Point(9, 168);
            this.lblUserDefined2.Name = "lblUserDefined2";
            this.lblUserDefined2.Size = new System.Drawing.Size(85, 15);
            this.lblUserDefined2.TabIndex = 9;
            this.lblUserDefined2.Text = "User defined 2:";
            // 
            // txtUserDefined2
            // 
            this.txtUserDefined2.Editable = true;
            this.txtUserDefined2.Location = new System.Drawing.Point(150, 165);
            this.txtUserDefined2.MaxLength = 15;
            this.txtUserDefined2.Name = "txtUserDefined2";
            this.txtUserDefined2.Size = new System.Drawing.Size(130, 23);
            this.txtUserDefined2.TabIndex = 10;
            // 
            // lblUserDefined3
            // 
            this.lblUserDefined3.AutoSize = true;
            this.lblUserDefined3.Location = new System.Drawing.Point(9, 197);
            this.lblUserDefined3.Name = "lblUserDefined3";
            this.lblUserDefined3.Size = new System.Drawing.Size(85, 15);
            this.lblUserDefined3.TabIndex = 11;
            this.lblUserDefined3.Text = "User defined 3:";
            // 
            // txtUserDefined3
            // 
            this.txtUserDefined3.Editable = true;
            this.txtUserDefined3.Location = new System.Drawing.Point(150, 194);
            this.txtUserDefined3.MaxLength = 15;
            this.txtUserDefined3.Name = "txtUserDefined3";
            this.txtUserDefined3.Size = new System.Drawing.Size(130, 23);
            this.txtUserDefined3.TabIndex = 12;
            // 
            // lblHandrailTreatment
            // 
            this.lblHandrailTreatment.AutoSize = true;
            this.lblHandrailTreatment.Location = new System.Drawing.Point(9, 85);
            this.lblHandrailTreatment.Name = "lblHandrailTreatment";
            this.lblHandrailTreatment.Size = new System.Drawing.Size(110, 15);
            this.lblHandrailTreatment.TabIndex = 4;
            this.lblHandrailTreatment.Text = "Handrail treatment:";
            // 
            // txtTreatmentHandrail
            // 
            this.txtTreatmentHandrail.Editable = true;
            this.txtTreatmentHandrail.Location = new System.Drawing.Point(150, 82);
            this.txtTreatmentHandrail.MaxLength = 15;
            this.txtTreatmentHandrail.Name = "txtTreatmentHandrail";
            this.txtTreatmentHandrail.Size = new System.Drawing.Size(130, 23);
            this.txtTreatmentHandrail.TabIndex = 5;
            // 
            // lblGeneralTreatment
            // 
            this.lblGeneralTreatment.AutoSize = true;
            this.lblGeneralTreatment.Location = new System.Drawing.Point(9, 56);
            this.lblGeneralTreatment.Name = "lblGeneralTreatment";
            this.lblGeneralTreatment.Size = new System.Drawing.Size(105, 15);
            this.lblGeneralTreatment.TabIndex = 2;
            this.lblGeneralTreatment.Text = "General treatment:";
            // 
            // txtTreatmentGeneral
            // 
            this.txtTreatmentGeneral.Editable = true;
            this.txtTreatmentGeneral.Location = new System.Drawing.Point(150, 53);
            this.txtTreatmentGeneral.MaxLength = 15;
            this.txtTreatmentGeneral.Name = "txtTreatmentGeneral";
            this.txtTreatmentGeneral.Size = new System.Drawing.Size(130, 23);
            this.txtTreatmentGeneral.TabIndex = 3;
            // 
            // chkOverrideAllTreatments
            // 
            this.chkOverrideAllTreatments.AutoSize = true;
            this.chkOverrideAllTreatments.Location = new System.Drawing.Point(12, 111);
            this.chkOverrideAllTreatments.Name = "chkOverrideAllTreatments";
            this.chkOverrideAllTreatments.Size = new System.Drawing.Size(146, 19);
            this.chkOverrideAllTreatments.TabIndex = 6;
            this.chkOverrideAllTreatments.Text = "Override all treatments";
            this.chkOverrideAllTreatments.UseVisualStyleBackColor = true;
            // 
            // FormMaterialListingGoDataOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 282);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMaterialListingGoDataOptions";
            this.Text = "Go Data Report Options";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

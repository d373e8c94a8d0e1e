using System.ComponentModel;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormLicense
    {
        BtnButton btnGenerateEvaluationLicense;
        LblHeadingMed lblMessage;
        LblLabel lblLicenseCode;
        BtnButton btnValidateLicenseCode;
        TxtTextBox txtLicenseCode;
        TxtTextBox txtEmailAddress;
        LblLabel lblEmailAddress;
        TxtTextBox txtPhoneNumber;
        LblLabel lblPhoneNumber;
        TxtTextBox txtContact;
        LblLabel lblContact;
        TxtTextBox txtCompany;
        LblLabel lblCompany;
        TxtTextBox txtStatus;
        LblLabel lblStatus;
        TxtTextBox txtExpiryDate;
        LblLabel lblExpiryDate;
        BtnButton btnPaste;
        ToolTip toolTip;
        IContainer components = null;
        TxtTextBox txtAddress;
        LblLabel lblAddress;
        TxtTextBox txtFax;
        LblLabel lblFax;
        TxtTextBox txtMobileNumber;
        LblLabel lblMobile;
        LnkLabel lnkTelriRex;
        BtnButton btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnGenerateEvaluationLicense = new System.Windows.Forms.BtnButton();
            this.lblMessage = new System.Windows.Forms.LblHeadingMed();
            this.lblLicenseCode = new System.Windows.Forms.LblLabel();
            this.btnValidateLicenseCode = new System.Windows.Forms.BtnButton();
            this.txtLicenseCode = new System.Windows.Forms.TxtTextBox();
            this.txtAddress = new System.Windows.Forms.TxtTextBox();
            this.lblAddress = new System.Windows.Forms.LblLabel();
            this.txtFax = new System.Windows.Forms.TxtTextBox();
            this.lblFax = new System.Windows.Forms.LblLabel();
            this.txtMobileNumber = new System.Windows.Forms.TxtTextBox();
            this.lblMobile = new System.Windows.Forms.LblLabel();
            this.btnPaste = new System.Windows.Forms.BtnButton();
            this.txtStatus = new System.Windows.Forms.TxtTextBox();
            this.lblStatus = new System.Windows.Forms.LblLabel();
            this.txtExpiryDate = new System.Windows.Forms.TxtTextBox();
            this.lblExpiryDate = new System.Windows.Forms.LblLabel();
            this.txtEmailAddress = new System.Windows.Forms.TxtTextBox();
            this.lblEmailAddress = new System.Windows.Forms.LblLabel();
            this.txtPhoneNumber = new System.Windows.Forms.TxtTextBox();
            this.lblPhoneNumber = new System.Windows.Forms.LblLabel();
            this.txtContact = new System.Windows.Forms.TxtTextBox();
            this.lblContact = new System.Windows.Forms.LblLabel();
            this.txtCompany = new System.Windows.Forms.TxtTextBox();
            this.lblCompany = new System.Windows.Forms.LblLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lnkTelriRex = new System.Windows.Forms.LnkLabel();
            this.btnClose = new System.Windows.Forms.BtnButton();
            this.SuspendLayout();
            // 
            // btnGenerateEvaluationLicense
            // 
            this.btnGenerateEvaluationLicense.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Calendar32;
            this.btnGenerateEvaluationLicense.Location = new System.Drawing.Point(556, 332);
            this.btnGenerateEvaluationLicense.Name = "btnGenerateEvaluationLicense";
            this.btnGenerateEvaluationLicense.Size = new System.Drawing.Size(98, 98);
            this.btnGenerateEvaluationLicense.TabIndex = 19;
            this.btnGenerateEvaluationLicense.Text = "&Try\r\nTelriRex";
            this.btnGenerateEvaluationLicense.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolTip.SetToolTip(this.btnGenerateEvaluationLicense, "Try TelriRex with an evaluation license");
            this.btnGenerateEvaluationLicense.UseVisualStyleBackColor = false;
            this.btnGenerateEvaluationLicense.Visible = false;
            this.btnGenerateEvaluationLicense.Click += new System.EventHandler(this.GenerateEvaluationLicense);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(8, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(185, 21);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "{0} has not been licensed.";
            this.lblMessage.Visible = false;

            // lblLicenseCode
            // 
            this.lblLicenseCode.AutoSize = true;
            this.lblLicenseCode.Location = new System.Drawing.Point(9, 438);
            this.lblLicenseCode.Name = "lblLicenseCode";
            this.lblLicenseCode.Size = new System.Drawing.Size(78, 15);
            this.lblLicenseCode.TabIndex = 20;
            this.lblLicenseCode.Text = "License code:";
            // 
            // btnValidateLicenseCode
            // 
            this.btnValidateLicenseCode.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Tick32;
            this.btnValidateLicenseCode.Location = new System.Drawing.Point(660, 436);
            this.btnValidateLicenseCode.Name = "btnValidateLicenseCode";
            this.btnValidateLicenseCode.Size = new System.Drawing.Size(98, 98);
            this.btnValidateLicenseCode.TabIndex = 23;
            this.btnValidateLicenseCode.Text = "&Validate\r\nlicense code";
            this.btnValidateLicenseCode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnValidateLicenseCode.UseVisualStyleBackColor = false;
            this.btnValidateLicenseCode.Click += new System.EventHandler(this.ValidateLicenseCode);
            // 
            // txtLicenseCode
            // 
            this.txtLicenseCode.Editable = true;
            this.txtLicenseCode.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtLicenseCode.Location = new System.Drawing.Point(150, 436);
            this.txtLicenseCode.Multiline = true;
            this.txtLicenseCode.Name = "txtLicenseCode";
            this.txtLicenseCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLicenseCode.Size = new System.Drawing.Size(400, 98);
            this.txtLicenseCode.TabIndex = 21;
            this.txtLicenseCode.Click += new System.EventHandler(this.OnLicenseCodeClick);
            this.txtLicenseCode.Enter += new System.EventHandler(this.OnLicenseCodeEnter);
            // 
            // txtAddress
            // 
            this.txtAddress.Editable = false;
            this.txtAddress.Location = new System.Drawing.Point(150, 193);
            this.txtAddress.Multiline = true;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ReadOnly = true;
            this.txtAddress.Size = new System.Drawing.Size(400, 75);
            this.txtAddress.TabIndex = 12;
            this.txtAddress.TabStop = false;
            this.txtAddress.WordWrap = false;

            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(9, 196);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(52, 15);
            this.lblAddress.TabIndex = 11;
            this.lblAddress.Text = "Address:";
            // 
            // txtFax
            // 
            this.txtFax.Editable = false;
            this.txtFax.Location = new System.Drawing.Point(150, 164);
            this.txtFax.Name = "txtFax";
            this.txtFax.ReadOnly = true;
            this.txtFax.Size = new System.Drawing.Size(400, 23);
            this.txtFax.TabIndex = 10;
            this.txtFax.TabStop = false;

            // lblFax
            // 
            this.lblFax.AutoSize = true;
            this.lblFax.Location = new System.Drawing.Point(9, 167);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new System.Drawing.Size(27, 15);
            this.lblFax.TabIndex = 9;
            this.lblFax.Text = "Fax:";
            // 
            // txtMobileNumber
            // 
            this.txtMobileNumber.Editable = false;
            this.txtMobileNumber.Location = new System.Drawing.Point(150, 135);
            this.txtMobileNumber.Name = "txtMobileNumber";
            this.txtMobileNumber.ReadOnly = true;
            this.txtMobileNumber.Size = new System.Drawing.Size(400, 23);
            this.txtMobileNumber.TabIndex = 8;
            this.txtMobileNumber.TabStop = false;

            // lblMobile
            // 
            this.lblMobile.AutoSize = true;
            this.lblMobile.Location = new System.Drawing.Point(9, 138);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Size = new System.Drawing.Size(92, 15);
            this.lblMobile.TabIndex = 7;
            this.lblMobile.Text = "Mobile number:";
            // 
            // btnPaste
            // 
            this.btnPaste.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Paste32;
            this.btnPaste.Location = new System.Drawing.Point(556, 436);
            this.btnPaste.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(98, 98);
            this.btnPaste.TabIndex = 22;
            this.btnPaste.TabStop = false;
            this.btnPaste.Text = "&Paste\r\nlicense code";
            this.btnPaste.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolTip.SetToolTip(this.btnPaste, "Paste license code from clipboard");
            this.btnPaste.UseVisualStyleBackColor = false;
            this.btnPaste.Click += new System.EventHandler(this.PasteLicenseCode);
            // 
            // txtStatus
            // 
            this.txtStatus.Editable = false;
            this.txtStatus.Location = new System.Drawing.Point(150, 332);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtStatus.Size = new System.Drawing.Size(400, 98);
            this.txtStatus.TabIndex = 18;
            this.txtStatus.TabStop = false;

            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(9, 335);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(42, 15);
            this.lblStatus.TabIndex = 17;
            this.lblStatus.Text = "Status:";
            // 
            // txtExpiryDate
            // 
            this.txtExpiryDate.Editable = false;
            this.txtExpiryDate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.txtExpiryDate.Location = new System.Drawing.Point(150, 303);
            this.txtExpiryDate.Name = "txtExpiryDate";
            this.txtExpiryDate.ReadOnly = true;
            this.txtExpiryDate.Size = new System.Drawing.Size(400, 23);
            this.txtExpiryDate.TabIndex = 16;
            this.txtExpiryDate.TabStop = false;

            // lblExpiryDate
            // 
            this.lblExpiryDate.AutoSize = true;
            this.lblExpiryDate.Location = new System.Drawing.Point(9, 306);
            this.lblExpiryDate.Name = "lblExpiryDate";
            this.lblExpiryDate.Size = new System.Drawing.Size(67, 15);
            this.lblExpiryDate.TabIndex = 15;
            this.lblExpiryDate.Text = "Expiry date:";
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.Editable = false;
            this.txtEmailAddress.Location = new System.Drawing.Point(150, 274);
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.ReadOnly = true;
            this.txtEmailAddress.Size = new System.Drawing.Size(400, 23);
            this.txtEmailAddress.TabIndex = 14;
            this.txtEmailAddress.TabStop = false;

            // lblEmailAddress
            // 
            this.lblEmailAddress.AutoSize = true;
            this.lblEmailAddress.Location = new System.Drawing.Point(9, 277);
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new System.Drawing.Size(87, 15);
            this.lblEmailAddress.TabIndex = 13;
            this.lblEmailAddress.Text = "Email address:";
            // 
            // txtPhoneNumber
            // 
            this.txtPhoneNumber.Editable = false;
            this.txtPhoneNumber.Location = new System.Drawing.Point(150, 106);
            this.txtPhoneNumber.Name = "txtPhoneNumber";
            this.txtPhoneNumber.ReadOnly = true;
            this.txtPhoneNumber.Size = new System.Drawing.Size(400, 23);
            this.txtPhoneNumber.TabIndex = 6;
            this.txtPhoneNumber.TabStop = false;

            // lblPhoneNumber
            // 
            this.lblPhoneNumber.AutoSize = true;
            this.lblPhoneNumber.Location = new System.Drawing.Point(9, 109);
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            this.lblPhoneNumber.Size = new System.Drawing.Size(89, 15);
            this.lblPhoneNumber.TabIndex = 5;
            this.lblPhoneNumber.Text = "Phone number:";
            // 
            // txtContact
            // 
            this.txtContact.Editable = false;
            this.txtContact.Location = new System.Drawing.Point(150, 77);
            this.txtContact.Name = "txtContact";
            this.txtContact.ReadOnly = true;
            this.txtContact.Size = new System.Drawing.Size(400, 23);
            this.txtContact.TabIndex = 4;
            this.txtContact.TabStop = false;

            // lblContact
            // 
            this.lblContact.AutoSize = true;
            this.lblContact.Location = new System.Drawing.Point(9, 80);
            this.lblContact.Name = "lblContact";
            this.lblContact.Size = new System.Drawing.Size(52, 15);
            this.lblContact.TabIndex = 3;
            this.lblContact.Text = "Contact:";
            // 
            // txtCompany
            // 
            this.txtCompany.Editable = false;
            this.txtCompany.Location = new System.Drawing.Point(150, 48);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.ReadOnly = true;
            this.txtCompany.Size = new System.Drawing.Size(400, 23);
            this.txtCompany.TabIndex = 2;
            this.txtCompany.TabStop = false;

            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(9, 51);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(62, 15);
            this.lblCompany.TabIndex = 1;
            this.lblCompany.Text = "Company:";
            // 
            // lnkTelriRex
            // 
            this.lnkTelriRex.AutoSize = true;
            this.lnkTelriRex.Location = new System.Drawing.Point(147, 540);
            this.lnkTelriRex.Name = "lnkTelriRex";
            this.lnkTelriRex.Size = new System.Drawing.Size(278, 15);
            this.lnkTelriRex.TabIndex = 24;
            this.lnkTelriRex.TabStop = true;
            this.lnkTelriRex.Text = "Go to products.example to explore license options";
            this.lnkTelriRex.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.VisitProductUrl);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnClose.ForeColor = System.Drawing.SystemColors.GrayText;
            this.btnClose.IsLightweight = true;
            this.btnClose.Location = new System.Drawing.Point(740, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(30, 23);
            this.btnClose.TabIndex = 101;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "x";
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // FormLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 569);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lnkTelriRex);
            this.Controls.Add(this.btnGenerateEvaluationLicense);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.btnValidateLicenseCode);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.txtFax);
            this.Controls.Add(this.lblFax);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.txtMobileNumber);
            this.Controls.Add(this.txtCompany);
            this.Controls.Add(this.lblMobile);
            this.Controls.Add(this.lblContact);
            this.Controls.Add(this.btnPaste);
            this.Controls.Add(this.txtContact);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.lblPhoneNumber);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.txtPhoneNumber);
            this.Controls.Add(this.txtExpiryDate);
            this.Controls.Add(this.lblEmailAddress);
            this.Controls.Add(this.lblLicenseCode);
            this.Controls.Add(this.txtLicenseCode);
            this.Controls.Add(this.lblExpiryDate);
            this.Controls.Add(this.txtEmailAddress);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLicense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

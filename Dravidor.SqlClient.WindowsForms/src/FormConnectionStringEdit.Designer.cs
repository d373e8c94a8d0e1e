namespace Dravidor.SqlClient.WindowsForms {
  partial class FormConnectionStringEdit {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.LblLabel lblAuthentication;
      System.Windows.Forms.LblLabel lblPassword;
      System.Windows.Forms.LblLabel lblUserName;
      System.Windows.Forms.LblLabel lblMachineName;
      System.Windows.Forms.LblLabel lblInstanceName;
      System.Windows.Forms.LblLabel lblDatabaseName;
      System.Windows.Forms.LblLabel lblName;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConnectionStringEdit));
      this.txtMachineName = new System.Windows.Forms.TxtTextBox();
      this.cboDatabaseName = new System.Windows.Forms.CboComboBox();
      this.txtUserName = new System.Windows.Forms.TxtTextBox();
      this.cboInstanceName = new System.Windows.Forms.CboComboBox();
      this.ctlSqlServerAuthentication = new System.Windows.Forms.CtlRadioButton();
      this.ctlWindowsAuthentication = new System.Windows.Forms.CtlRadioButton();
      this.txtPassword = new System.Windows.Forms.TxtTextBox();
      this.btnTest = new System.Windows.Forms.BtnButton();
      this.txtName = new System.Windows.Forms.TxtTextBox();
      this.lblArchived = new System.Windows.Forms.LblLabel();
      this.chkIsArchived = new System.Windows.Forms.ChkToggle();
      this.btnGenerateName = new System.Windows.Forms.BtnButton();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.lblTrustedConnection = new System.Windows.Forms.LblLabel();
      this.chkTrustedConnection = new System.Windows.Forms.ChkToggle();
      this.lblTrustServerCertificate = new System.Windows.Forms.LblLabel();
      this.chkTrustServerCertificate = new System.Windows.Forms.ChkToggle();
      this.lblEncrypt = new System.Windows.Forms.LblLabel();
      this.chkEncrypt = new System.Windows.Forms.ChkToggle();
      this.lblMultipleActiveResultSets = new System.Windows.Forms.LblLabel();
      this.chkMultipleActiveResultSets = new System.Windows.Forms.ChkToggle();
      lblAuthentication = new System.Windows.Forms.LblLabel();
      lblPassword = new System.Windows.Forms.LblLabel();
      lblUserName = new System.Windows.Forms.LblLabel();
      lblMachineName = new System.Windows.Forms.LblLabel();
      lblInstanceName = new System.Windows.Forms.LblLabel();
      lblDatabaseName = new System.Windows.Forms.LblLabel();
      lblName = new System.Windows.Forms.LblLabel();
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
      this.pnlMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.lblMultipleActiveResultSets);
      this.pnlMain.Controls.Add(this.chkMultipleActiveResultSets);
      this.pnlMain.Controls.Add(this.lblEncrypt);
      this.pnlMain.Controls.Add(this.chkEncrypt);
      this.pnlMain.Controls.Add(this.lblTrustServerCertificate);
      this.pnlMain.Controls.Add(this.chkTrustServerCertificate);
      this.pnlMain.Controls.Add(this.lblTrustedConnection);
      this.pnlMain.Controls.Add(this.chkTrustedConnection);
      this.pnlMain.Controls.Add(this.btnGenerateName);
      this.pnlMain.Controls.Add(this.lblArchived);
      this.pnlMain.Controls.Add(this.chkIsArchived);
      this.pnlMain.Controls.Add(this.txtName);
      this.pnlMain.Controls.Add(lblName);
      this.pnlMain.Controls.Add(this.txtMachineName);
      this.pnlMain.Controls.Add(this.cboDatabaseName);
      this.pnlMain.Controls.Add(this.txtUserName);
      this.pnlMain.Controls.Add(lblAuthentication);
      this.pnlMain.Controls.Add(lblPassword);
      this.pnlMain.Controls.Add(this.cboInstanceName);
      this.pnlMain.Controls.Add(this.ctlSqlServerAuthentication);
      this.pnlMain.Controls.Add(lblUserName);
      this.pnlMain.Controls.Add(this.ctlWindowsAuthentication);
      this.pnlMain.Controls.Add(lblMachineName);
      this.pnlMain.Controls.Add(this.txtPassword);
      this.pnlMain.Controls.Add(lblInstanceName);
      this.pnlMain.Controls.Add(this.btnTest);
      this.pnlMain.Controls.Add(lblDatabaseName);
      this.pnlMain.Size = new System.Drawing.Size(643, 405);
      // 
      // pnlBottomBaseDialog
      // 
      this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 405);
      this.pnlBottomBaseDialog.Size = new System.Drawing.Size(643, 35);
      // 
      // lblAuthentication
      // 
      lblAuthentication.AutoSize = true;
      lblAuthentication.Location = new System.Drawing.Point(9, 142);
      lblAuthentication.Name = "lblAuthentication";
      lblAuthentication.Size = new System.Drawing.Size(89, 15);
      lblAuthentication.TabIndex = 9;
      lblAuthentication.Text = "Authentication:";
      // 
      // lblPassword
      // 
      lblPassword.AutoSize = true;
      lblPassword.Location = new System.Drawing.Point(27, 222);
      lblPassword.Name = "lblPassword";
      lblPassword.Size = new System.Drawing.Size(60, 15);
      lblPassword.TabIndex = 14;
      lblPassword.Text = "Password:";
      // 
      // lblUserName
      // 
      lblUserName.AutoSize = true;
      lblUserName.Location = new System.Drawing.Point(27, 193);
      lblUserName.Name = "lblUserName";
      lblUserName.Size = new System.Drawing.Size(66, 15);
      lblUserName.TabIndex = 12;
      lblUserName.Text = "User name:";
      // 
      // lblMachineName
      // 
      lblMachineName.AutoSize = true;
      lblMachineName.Location = new System.Drawing.Point(9, 56);
      lblMachineName.Name = "lblMachineName";
      lblMachineName.Size = new System.Drawing.Size(89, 15);
      lblMachineName.TabIndex = 3;
      lblMachineName.Text = "Machine name:";
      // 
      // lblInstanceName
      // 
      lblInstanceName.AutoSize = true;
      lblInstanceName.Location = new System.Drawing.Point(9, 85);
      lblInstanceName.Name = "lblInstanceName";
      lblInstanceName.Size = new System.Drawing.Size(87, 15);
      lblInstanceName.TabIndex = 5;
      lblInstanceName.Text = "Instance name:";
      // 
      // lblDatabaseName
      // 
      lblDatabaseName.AutoSize = true;
      lblDatabaseName.Location = new System.Drawing.Point(9, 114);
      lblDatabaseName.Name = "lblDatabaseName";
      lblDatabaseName.Size = new System.Drawing.Size(91, 15);
      lblDatabaseName.TabIndex = 7;
      lblDatabaseName.Text = "Database name:";
      // 
      // lblName
      // 
      lblName.AutoSize = true;
      lblName.Location = new System.Drawing.Point(9, 15);
      lblName.Name = "lblName";
      lblName.Size = new System.Drawing.Size(42, 15);
      lblName.TabIndex = 0;
      lblName.Text = "Name:";
      // 
      // txtMachineName
      // 
      this.txtMachineName.Location = new System.Drawing.Point(150, 53);
      this.txtMachineName.Name = "txtMachineName";
      this.txtMachineName.Size = new System.Drawing.Size(400, 23);
      this.txtMachineName.TabIndex = 4;
      // 
      // cboDatabaseName
      // 
      this.cboDatabaseName.FormattingEnabled = true;
      this.cboDatabaseName.Items.AddRange(new object[] {
            "TelriRex"});
      this.cboDatabaseName.Location = new System.Drawing.Point(150, 111);
      this.cboDatabaseName.Name = "cboDatabaseName";
      this.cboDatabaseName.Size = new System.Drawing.Size(230, 23);
      this.cboDatabaseName.TabIndex = 8;
      // 
      // txtUserName
      // 
      this.txtUserName.Location = new System.Drawing.Point(150, 190);
      this.txtUserName.Name = "txtUserName";
      this.txtUserName.Size = new System.Drawing.Size(230, 23);
      this.txtUserName.TabIndex = 13;
      // 
      // cboInstanceName
      // 
      this.cboInstanceName.FormattingEnabled = true;
      this.cboInstanceName.Location = new System.Drawing.Point(150, 82);
      this.cboInstanceName.Name = "cboInstanceName";
      this.cboInstanceName.Size = new System.Drawing.Size(230, 23);
      this.cboInstanceName.TabIndex = 6;
      // 
      // ctlSqlServerAuthentication
      // 
      this.ctlSqlServerAuthentication.AutoSize = true;
      this.ctlSqlServerAuthentication.Checked = true;
      this.ctlSqlServerAuthentication.Location = new System.Drawing.Point(150, 165);
      this.ctlSqlServerAuthentication.Name = "ctlSqlServerAuthentication";
      this.ctlSqlServerAuthentication.Size = new System.Drawing.Size(163, 19);
      this.ctlSqlServerAuthentication.TabIndex = 11;
      this.ctlSqlServerAuthentication.TabStop = true;
      this.ctlSqlServerAuthentication.Text = "SQL Server Authentication";
      // 
      // ctlWindowsAuthentication
      // 
      this.ctlWindowsAuthentication.AutoSize = true;
      this.ctlWindowsAuthentication.Location = new System.Drawing.Point(150, 140);
      this.ctlWindowsAuthentication.Name = "ctlWindowsAuthentication";
      this.ctlWindowsAuthentication.Size = new System.Drawing.Size(156, 19);
      this.ctlWindowsAuthentication.TabIndex = 10;
      this.ctlWindowsAuthentication.Text = "Windows Authentication";
      // 
      // txtPassword
      // 
      this.txtPassword.Location = new System.Drawing.Point(150, 219);
      this.txtPassword.Name = "txtPassword";
      this.txtPassword.Size = new System.Drawing.Size(230, 23);
      this.txtPassword.TabIndex = 15;
      this.txtPassword.UseSystemPasswordChar = true;
      // 
      // btnTest
      // 
      this.btnTest.Image = ((System.Drawing.Image)(resources.GetObject("btnTest.Image")));
      this.btnTest.Location = new System.Drawing.Point(450, 134);
      this.btnTest.Name = "btnTest";
      this.btnTest.Size = new System.Drawing.Size(100, 108);
      this.btnTest.TabIndex = 16;
      this.btnTest.Text = "&Test\r\nconnection";
      this.btnTest.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.btnTest.UseVisualStyleBackColor = false;
      this.btnTest.Click += new System.EventHandler(this.TestConnection);
      // 
      // txtName
      // 
      this.ewiProvider.SetIconPadding(this.txtName, 23);
      this.txtName.Location = new System.Drawing.Point(150, 12);
      this.txtName.MaxLength = 100;
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(400, 23);
      this.txtName.TabIndex = 1;
      // 
      // lblArchived
      // 
      this.lblArchived.AutoSize = true;
      this.lblArchived.Location = new System.Drawing.Point(9, 380);
      this.lblArchived.Name = "lblArchived";
      this.lblArchived.Size = new System.Drawing.Size(57, 15);
      this.lblArchived.TabIndex = 25;
      this.lblArchived.Text = "Archived:";
      // 
      // chkIsArchived
      // 
      this.chkIsArchived.BackColor = System.Drawing.SystemColors.Control;
      this.chkIsArchived.Location = new System.Drawing.Point(150, 376);
      this.chkIsArchived.Name = "chkIsArchived";
      this.chkIsArchived.Size = new System.Drawing.Size(75, 23);
      this.chkIsArchived.TabIndex = 26;
      this.chkIsArchived.Text = "No";
      this.chkIsArchived.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
      this.chkIsArchived.UseVisualStyleBackColor = false;
      // 
      // btnGenerateName
      // 
      this.btnGenerateName.Image = ((System.Drawing.Image)(resources.GetObject("btnGenerateName.Image")));
      this.btnGenerateName.IsLightweight = true;
      this.btnGenerateName.Location = new System.Drawing.Point(550, 12);
      this.btnGenerateName.Name = "btnGenerateName";
      this.btnGenerateName.Size = new System.Drawing.Size(23, 23);
      this.btnGenerateName.TabIndex = 2;
      this.toolTip.SetToolTip(this.btnGenerateName, "Generate name");
      this.btnGenerateName.UseVisualStyleBackColor = false;
      this.btnGenerateName.Click += new System.EventHandler(this.GenerateName);
      // 
      // lblTrustedConnection
      // 
      this.lblTrustedConnection.AutoSize = true;
      this.lblTrustedConnection.Location = new System.Drawing.Point(9, 264);
      this.lblTrustedConnection.Name = "lblTrustedConnection";
      this.lblTrustedConnection.Size = new System.Drawing.Size(111, 15);
      this.lblTrustedConnection.TabIndex = 17;
      this.lblTrustedConnection.Text = "Trusted connection:";
      // 
      // chkTrustedConnection
      // 
      this.chkTrustedConnection.BackColor = System.Drawing.SystemColors.Control;
      this.chkTrustedConnection.Location = new System.Drawing.Point(150, 260);
      this.chkTrustedConnection.Name = "chkTrustedConnection";
      this.chkTrustedConnection.Size = new System.Drawing.Size(75, 23);
      this.chkTrustedConnection.TabIndex = 18;
      this.chkTrustedConnection.Text = "No";
      this.chkTrustedConnection.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
      this.chkTrustedConnection.UseVisualStyleBackColor = false;
      // 
      // lblTrustServerCertificate
      // 
      this.lblTrustServerCertificate.AutoSize = true;
      this.lblTrustServerCertificate.Location = new System.Drawing.Point(9, 293);
      this.lblTrustServerCertificate.Name = "lblTrustServerCertificate";
      this.lblTrustServerCertificate.Size = new System.Drawing.Size(124, 15);
      this.lblTrustServerCertificate.TabIndex = 19;
      this.lblTrustServerCertificate.Text = "Trust server certificate:";
      // 
      // chkTrustServerCertificate
      // 
      this.chkTrustServerCertificate.BackColor = System.Drawing.SystemColors.Control;
      this.chkTrustServerCertificate.Location = new System.Drawing.Point(150, 289);
      this.chkTrustServerCertificate.Name = "chkTrustServerCertificate";
      this.chkTrustServerCertificate.Size = new System.Drawing.Size(75, 23);
      this.chkTrustServerCertificate.TabIndex = 20;
      this.chkTrustServerCertificate.Text = "No";
      this.chkTrustServerCertificate.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
      this.chkTrustServerCertificate.UseVisualStyleBackColor = false;
      // 
      // lblEncrypt
      // 
      this.lblEncrypt.AutoSize = true;
      this.lblEncrypt.Location = new System.Drawing.Point(9, 322);
      this.lblEncrypt.Name = "lblEncrypt";
      this.lblEncrypt.Size = new System.Drawing.Size(50, 15);
      this.lblEncrypt.TabIndex = 21;
      this.lblEncrypt.Text = "Encrypt:";
      // 
      // chkEncrypt
      // 
      this.chkEncrypt.BackColor = System.Drawing.SystemColors.Control;
      this.chkEncrypt.Location = new System.Drawing.Point(150, 318);
      this.chkEncrypt.Name = "chkEncrypt";
      this.chkEncrypt.Size = new System.Drawing.Size(75, 23);
      this.chkEncrypt.TabIndex = 22;
      this.chkEncrypt.Text = "No";
      this.chkEncrypt.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
      this.chkEncrypt.UseVisualStyleBackColor = false;
      // 
      // lblMultipleActiveResultSets
      // 
      this.lblMultipleActiveResultSets.AutoSize = true;
      this.lblMultipleActiveResultSets.Location = new System.Drawing.Point(9, 343);
      this.lblMultipleActiveResultSets.Name = "lblMultipleActiveResultSets";
      this.lblMultipleActiveResultSets.Size = new System.Drawing.Size(85, 30);
      this.lblMultipleActiveResultSets.TabIndex = 23;
      this.lblMultipleActiveResultSets.Text = "Multiple active\r\nresult sets:";
      // 
      // chkMultipleActiveResultSets
      // 
      this.chkMultipleActiveResultSets.BackColor = System.Drawing.SystemColors.Control;
      this.chkMultipleActiveResultSets.Location = new System.Drawing.Point(150, 347);
      this.chkMultipleActiveResultSets.Name = "chkMultipleActiveResultSets";
      this.chkMultipleActiveResultSets.Size = new System.Drawing.Size(75, 23);
      this.chkMultipleActiveResultSets.TabIndex = 24;
      this.chkMultipleActiveResultSets.Text = "No";
      this.chkMultipleActiveResultSets.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
      this.chkMultipleActiveResultSets.UseVisualStyleBackColor = false;
      // 
      // FormConnectionStringEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(643, 440);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormConnectionStringEdit";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Edit Connection String";
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
      this.pnlMain.ResumeLayout(false);
      this.pnlMain.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TxtTextBox txtMachineName;
    private System.Windows.Forms.CboComboBox cboDatabaseName;
    private System.Windows.Forms.TxtTextBox txtUserName;
    private System.Windows.Forms.CboComboBox cboInstanceName;
    private System.Windows.Forms.CtlRadioButton ctlSqlServerAuthentication;
    private System.Windows.Forms.CtlRadioButton ctlWindowsAuthentication;
    private System.Windows.Forms.TxtTextBox txtPassword;
    private System.Windows.Forms.BtnButton btnTest;
    private System.Windows.Forms.TxtTextBox txtName;
    private System.Windows.Forms.LblLabel lblArchived;
    private System.Windows.Forms.ChkToggle chkIsArchived;
    private System.Windows.Forms.BtnButton btnGenerateName;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.LblLabel lblMultipleActiveResultSets;
    private System.Windows.Forms.ChkToggle chkMultipleActiveResultSets;
    private System.Windows.Forms.LblLabel lblEncrypt;
    private System.Windows.Forms.ChkToggle chkEncrypt;
    private System.Windows.Forms.LblLabel lblTrustServerCertificate;
    private System.Windows.Forms.ChkToggle chkTrustServerCertificate;
    private System.Windows.Forms.LblLabel lblTrustedConnection;
    private System.Windows.Forms.ChkToggle chkTrustedConnection;
  }
}

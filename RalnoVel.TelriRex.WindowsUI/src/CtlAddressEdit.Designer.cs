namespace RalnoVel.TelriRex.WindowsUI;

public partial class CtlAddressEdit
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;



    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.bindLocality = new System.Windows.Forms.BindingSource(this.components);
        this.bindAddress = new System.Windows.Forms.BindingSource(this.components);
        this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
        this.bindCountry = new System.Windows.Forms.BindingSource(this.components);
        this.txtPostCode = new System.Windows.Forms.TxtTextBox();
        this.lblPostCode = new System.Windows.Forms.LblLabel();
        this.txtState = new System.Windows.Forms.TxtTextBox();
        this.lblState = new System.Windows.Forms.LblLabel();
        this.txtLine3 = new System.Windows.Forms.TxtTextBox();
        this.txtLine2 = new System.Windows.Forms.TxtTextBox();
        this.txtLine1 = new System.Windows.Forms.TxtTextBox();
        this.cboCountryCode = new System.Windows.Forms.CboComboBox();
        this.cboDescription = new System.Windows.Forms.CboComboBox();
        this.lblLocality = new System.Windows.Forms.LblLabel();
        this.lblLine3 = new System.Windows.Forms.LblLabel();
        this.lblLine2 = new System.Windows.Forms.LblLabel();
        this.lblLine1 = new System.Windows.Forms.LblLabel();
        this.lblCountry = new System.Windows.Forms.LblLabel();
        this.lblAddressDescription = new System.Windows.Forms.LblLabel();
        this.txtLocality = new System.Windows.Forms.TxtTextBox();
        this.btnDelete = new System.Windows.Forms.BtnButton();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.ctlLocalitySelect = new Dravidor.Windows.Csla.CtlLocalitySelect();
        ((System.ComponentModel.ISupportInitialize)(this.bindLocality)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindAddress)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindCountry)).BeginInit();
        this.SuspendLayout();
        // 
        // bindLocality
        // 
        this.bindLocality.AllowNew = false;
        this.bindLocality.DataSource = typeof(Dravidor.Business.Csla.LocalityInfo);
        // 
        // bindAddress
        // 
        this.bindAddress.AllowNew = true;
        this.bindAddress.DataSource = typeof(RalnoVel.TelriRex.Business.IAddress);
        // 
        // errorProvider
        // 
        this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
        this.errorProvider.ContainerControl = this;
        this.errorProvider.DataSource = this.bindAddress;
        // 
        // bindCountry
        // 
        this.bindCountry.DataSource = typeof(RalnoVel.TelriRex.Business.CountryInfo);
        // 
        // txtPostCode
        // 
        this.txtPostCode.Editable = true;
        this.txtPostCode.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.txtPostCode.Location = new System.Drawing.Point(562, 248);
        this.txtPostCode.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
        this.txtPostCode.MaxLength = 20;
        this.txtPostCode.Name = "txtPostCode";
        this.txtPostCode.Size = new System.Drawing.Size(60, 29);
        this.txtPostCode.TabIndex = 16;
        // 
        // lblPostCode
        // 
        this.lblPostCode.AutoSize = true;
        this.lblPostCode.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.lblPostCode.Location = new System.Drawing.Point(441, 251);
        this.lblPostCode.Name = "lblPostCode";
        this.lblPostCode.Size = new System.Drawing.Size(79, 21);
        this.lblPostCode.TabIndex = 15;
        this.lblPostCode.Text = "Post code:";
        // 
        // txtState
        // 
        this.txtState.Editable = true;
        this.txtState.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.txtState.Location = new System.Drawing.Point(222, 248);
        this.txtState.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
        this.txtState.MaxLength = 50;
        this.txtState.Name = "txtState";
        this.txtState.Size = new System.Drawing.Size(200, 29);
        this.txtState.TabIndex = 14;
        // 
        // lblState
        // 
        this.lblState.AutoSize = true;
        this.lblState.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.lblState.Location = new System.Drawing.Point(2, 251);
        this.lblState.Name = "lblState";
        this.lblState.Size = new System.Drawing.Size(47, 21);
        this.lblState.TabIndex = 13;
        this.lblState.Text = "State:";
        // 
        // txtLine3
        // 
        this.txtLine3.Editable = true;
        this.txtLine3.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.txtLine3.Location = new System.Drawing.Point(222, 143);
        this.txtLine3.MaxLength = 255;
        this.txtLine3.Name = "txtLine3";
        this.txtLine3.Size = new System.Drawing.Size(400, 29);
        this.txtLine3.TabIndex = 9;
        // 
        // txtLine2
        // 
        this.txtLine2.Editable = true;
        this.txtLine2.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.txtLine2.Location = new System.Drawing.Point(222, 108);
        this.txtLine2.MaxLength = 255;
        this.txtLine2.Name = "txtLine2";
        this.txtLine2.Size = new System.Drawing.Size(400, 29);
        this.txtLine2.TabIndex = 7;
        // 
        // txtLine1
        // 
        this.txtLine1.Editable = true;
        this.txtLine1.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.txtLine1.Location = new System.Drawing.Point(222, 73);
        this.txtLine1.MaxLength = 255;
        this.txtLine1.Name = "txtLine1";
        this.txtLine1.Size = new System.Drawing.Size(400, 29);
        this.txtLine1.TabIndex = 5;
        // 
        // cboCountryCode
        // 
        this.cboCountryCode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.cboCountryCode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        this.cboCountryCode.DataSource = this.bindCountry;
        this.cboCountryCode.DisplayMember = "Name";
        this.cboCountryCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboCountryCode.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.cboCountryCode.FormattingEnabled = true;
        this.cboCountryCode.Location = new System.Drawing.Point(222, 38);
        this.cboCountryCode.MaxLength = 50;
        this.cboCountryCode.Name = "cboCountryCode";
        this.cboCountryCode.Size = new System.Drawing.Size(400, 29);
        this.cboCountryCode.TabIndex = 3;
        this.cboCountryCode.ValueMember = "Code";
        // 
        // cboDescription
        // 
        this.cboDescription.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.cboDescription.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        this.cboDescription.DisplayMember = "Description";
        this.cboDescription.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.cboDescription.FormattingEnabled = true;
        this.cboDescription.Location = new System.Drawing.Point(222, 3);
        this.cboDescription.MaxLength = 50;
        this.cboDescription.Name = "cboDescription";
        this.cboDescription.Size = new System.Drawing.Size(400, 29);
        this.cboDescription.TabIndex = 1;
        this.cboDescription.ValueMember = "Description";
        // 
        // lblLocality
        // 
        this.lblLocality.AutoSize = true;
        this.lblLocality.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.lblLocality.Location = new System.Drawing.Point(2, 181);
        this.lblLocality.Name = "lblLocality";
        this.lblLocality.Size = new System.Drawing.Size(66, 21);
        this.lblLocality.TabIndex = 10;
        this.lblLocality.Text = "Locality:";
        // 
        // lblLine3
        // 
        this.lblLine3.AutoSize = true;
        this.lblLine3.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.lblLine3.Location = new System.Drawing.Point(2, 146);
        this.lblLine3.Name = "lblLine3";
        this.lblLine3.Size = new System.Drawing.Size(55, 21);
        this.lblLine3.TabIndex = 8;
        this.lblLine3.Text = "Line 3:";
        // 
        // lblLine2
        // 
        this.lblLine2.AutoSize = true;
        this.lblLine2.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.lblLine2.Location = new System.Drawing.Point(2, 111);
        this.lblLine2.Name = "lblLine2";
        this.lblLine2.Size = new System.Drawing.Size(55, 21);
        this.lblLine2.TabIndex = 6;
        this.lblLine2.Text = "Line 2:";
        // 
        // lblLine1
        // 
        this.lblLine1.AutoSize = true;
        this.lblLine1.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.lblLine1.Location = new System.Drawing.Point(2, 76);
        this.lblLine1.Name = "lblLine1";
        this.lblLine1.Size = new System.Drawing.Size(55, 21);
        this.lblLine1.TabIndex = 4;
        this.lblLine1.Text = "Line 1:";
        // 
        // lblCountry
        // 
        this.lblCountry.AutoSize = true;
        this.lblCountry.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.lblCountry.Location = new System.Drawing.Point(2, 41);
        this.lblCountry.Name = "lblCountry";
        this.lblCountry.Size = new System.Drawing.Size(69, 21);
        this.lblCountry.TabIndex = 2;
        this.lblCountry.Text = "Country:";
        // 
        // lblAddressDescription
        // 
        this.lblAddressDescription.AutoSize = true;
        this.lblAddressDescription.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.lblAddressDescription.Location = new System.Drawing.Point(2, 6);
        this.lblAddressDescription.Name = "lblAddressDescription";
        this.lblAddressDescription.Size = new System.Drawing.Size(92, 21);
        this.lblAddressDescription.TabIndex = 0;
        this.lblAddressDescription.Text = "Description:";
        // 
        // txtLocality
        // 
        this.txtLocality.Editable = true;
        this.txtLocality.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.txtLocality.Location = new System.Drawing.Point(222, 213);
        this.txtLocality.MaxLength = 50;
        this.txtLocality.Name = "txtLocality";
        this.txtLocality.Size = new System.Drawing.Size(400, 29);
        this.txtLocality.TabIndex = 12;
        // 
        // btnDelete
        // 
        this.btnDelete.Image = RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
        this.btnDelete.IsLightweight = true;
        this.btnDelete.Location = new System.Drawing.Point(638, 3);
        this.btnDelete.Name = "btnDelete";
        this.btnDelete.Size = new System.Drawing.Size(29, 29);
        this.btnDelete.TabIndex = 17;
        this.btnDelete.TabStop = false;
        this.toolTip.SetToolTip(this.btnDelete, "Delete address");
        this.btnDelete.UseVisualStyleBackColor = true;
        // 
        // ctlLocalitySelect
        // 
        this.ctlLocalitySelect.CountryCode = null;
        this.ctlLocalitySelect.Display = null;
        this.ctlLocalitySelect.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.ctlLocalitySelect.Location = new System.Drawing.Point(222, 178);
        this.ctlLocalitySelect.Name = "ctlLocalitySelect";
        this.ctlLocalitySelect.Size = new System.Drawing.Size(400, 29);
        this.ctlLocalitySelect.TabIndex = 11;
        // 
        // CtlAddressEdit
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.ctlLocalitySelect);
        this.Controls.Add(this.btnDelete);
        this.Controls.Add(this.txtPostCode);
        this.Controls.Add(this.lblPostCode);
        this.Controls.Add(this.txtState);
        this.Controls.Add(this.lblState);
        this.Controls.Add(this.txtLine3);
        this.Controls.Add(this.txtLine2);
        this.Controls.Add(this.txtLine1);
        this.Controls.Add(this.cboCountryCode);
        this.Controls.Add(this.cboDescription);
        this.Controls.Add(this.lblLocality);
        this.Controls.Add(this.lblLine3);
        this.Controls.Add(this.lblLine2);
        this.Controls.Add(this.lblLine1);
        this.Controls.Add(this.lblCountry);
        this.Controls.Add(this.lblAddressDescription);
        this.Controls.Add(this.txtLocality);
        this.Name = "CtlAddressEdit";
        this.Size = new System.Drawing.Size(680, 280);
        ((System.ComponentModel.ISupportInitialize)(this.bindLocality)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindAddress)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindCountry)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion

    private System.Windows.Forms.BindingSource bindLocality;
    private System.Windows.Forms.ErrorProvider errorProvider;
    private System.Windows.Forms.BindingSource bindCountry;
    private System.Windows.Forms.TxtTextBox txtPostCode;
    private System.Windows.Forms.LblLabel lblPostCode;
    private System.Windows.Forms.TxtTextBox txtState;
    private System.Windows.Forms.LblLabel lblState;
    private System.Windows.Forms.TxtTextBox txtLine3;
    private System.Windows.Forms.TxtTextBox txtLine2;
    private System.Windows.Forms.TxtTextBox txtLine1;
    private System.Windows.Forms.CboComboBox cboCountryCode;
    private System.Windows.Forms.CboComboBox cboDescription;
    private System.Windows.Forms.LblLabel lblLocality;
    private System.Windows.Forms.LblLabel lblLine3;
    private System.Windows.Forms.LblLabel lblLine2;
    private System.Windows.Forms.LblLabel lblLine1;
    private System.Windows.Forms.LblLabel lblCountry;
    private System.Windows.Forms.LblLabel lblAddressDescription;
    private System.Windows.Forms.TxtTextBox txtLocality;
        public System.Windows.Forms.BindingSource bindAddress;
    public System.Windows.Forms.BtnButton btnDelete;
    private System.Windows.Forms.ToolTip toolTip;
    private Dravidor.Windows.Csla.CtlLocalitySelect ctlLocalitySelect;
}

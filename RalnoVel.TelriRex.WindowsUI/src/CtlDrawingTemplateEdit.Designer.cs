namespace RalnoVel.TelriRex.WindowsUI
{
  partial class CtlDrawingTemplateEdit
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
      this.components = new System.ComponentModel.Container();
      this.bindObject = new System.Windows.Forms.BindingSource(this.components);
      this.ewiObject = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.btnSelectDrawingType = new System.Windows.Forms.BtnLightweight();
      this.lblCategory = new System.Windows.Forms.LblLabel();
      this.txtCategory = new System.Windows.Forms.TxtTextBox();
      this.txtDrawingType = new System.Windows.Forms.TxtTextBox();
      this.lblBorderPath = new System.Windows.Forms.LblLabel();
      this.lblDrawingType = new System.Windows.Forms.LblLabel();
      this.txtBorderPath = new System.Windows.Forms.TxtTextBox();
      this.txtTitle1 = new System.Windows.Forms.TxtTextBox();
      this.txtTitle2 = new System.Windows.Forms.TxtTextBox();
      this.chkTitle1 = new System.Windows.Forms.ChkCheckBox();
      this.chkTitle2 = new System.Windows.Forms.ChkCheckBox();
      this.txtTitle3 = new System.Windows.Forms.TxtTextBox();
      this.lblTitle2 = new System.Windows.Forms.LblLabel();
      this.txtTitle4 = new System.Windows.Forms.TxtTextBox();
      this.lblTitle3 = new System.Windows.Forms.LblLabel();
      this.ctlDrawingNameFormat = new RalnoVel.TelriRex.WindowsUI.Controls.CtlDrawingNameFormat();
      this.bindDrawnByOperator = new System.Windows.Forms.BindingSource(this.components);
      this.cboDrawnByOperator = new System.Windows.Forms.CboComboBox();
      this.lblDrawnBy = new System.Windows.Forms.LblLabel();
      this.txtName = new System.Windows.Forms.TxtTextBox();
      this.lblName = new System.Windows.Forms.LblLabel();
      this.cboFolderType = new System.Windows.Forms.CboComboBox();
      this.lblFolder = new System.Windows.Forms.LblLabel();
      this.txtFolder = new System.Windows.Forms.TxtTextBox();
      this.txtProjectName = new System.Windows.Forms.TxtTextBox();
      this.txtJobName = new System.Windows.Forms.TxtTextBox();
      this.cboBorderPathType = new System.Windows.Forms.CboComboBox();
      this.lblDrawingTypeValidation = new System.Windows.Forms.LblLabel();
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindDrawnByOperator)).BeginInit();
      this.SuspendLayout();
      // 
      // bindObject
      // 
      this.bindObject.DataSource = typeof(Business.DrawingTemplate);
      // 
      // ewiObject
      // 
      this.ewiObject.ContainerControl = this;
      this.ewiObject.DataSource = this.bindObject;
      // 
      // btnSelectDrawingType
      // 
      this.btnSelectDrawingType.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
      this.btnSelectDrawingType.IsLightweight = true;
      this.btnSelectDrawingType.Location = new System.Drawing.Point(550, 61);
      this.btnSelectDrawingType.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
      this.btnSelectDrawingType.Name = "btnSelectDrawingType";
      this.btnSelectDrawingType.Size = new System.Drawing.Size(23, 23);
      this.btnSelectDrawingType.TabIndex = 6;
      this.toolTip.SetToolTip(this.btnSelectDrawingType, "Select drawing type");
      this.btnSelectDrawingType.Click += new System.EventHandler(this.SelectDrawingType);
      // 
      // lblCategory
      // 
      this.lblCategory.AutoSize = true;
      this.lblCategory.Location = new System.Drawing.Point(3, 35);
      this.lblCategory.Name = "lblCategory";
      this.lblCategory.Size = new System.Drawing.Size(58, 15);
      this.lblCategory.TabIndex = 2;
      this.lblCategory.Text = "Category:";
      // 
      // txtCategory
      // 
      this.txtCategory.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Category", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtCategory.Location = new System.Drawing.Point(150, 32);
      this.txtCategory.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtCategory.MaxLength = 255;
      this.txtCategory.Name = "txtCategory";
      this.txtCategory.Size = new System.Drawing.Size(230, 23);
      this.txtCategory.TabIndex = 3;
      // 
      // txtDrawingType
      // 
      this.txtDrawingType.Location = new System.Drawing.Point(150, 61);
      this.txtDrawingType.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtDrawingType.MaxLength = 255;
      this.txtDrawingType.Name = "txtDrawingType";
      this.txtDrawingType.ReadOnly = true;
      this.txtDrawingType.Size = new System.Drawing.Size(400, 23);
      this.txtDrawingType.TabIndex = 5;
      // 
      // lblBorderPath
      // 
      this.lblBorderPath.AutoSize = true;
      this.lblBorderPath.Location = new System.Drawing.Point(3, 93);
      this.lblBorderPath.Name = "lblBorderPath";
      this.lblBorderPath.Size = new System.Drawing.Size(72, 15);
      this.lblBorderPath.TabIndex = 7;
      this.lblBorderPath.Text = "Border path:";
      // 
      // lblDrawingType
      // 
      this.lblDrawingType.AutoSize = true;
      this.lblDrawingType.Location = new System.Drawing.Point(3, 64);
      this.lblDrawingType.Name = "lblDrawingType";
      this.lblDrawingType.Size = new System.Drawing.Size(80, 15);
      this.lblDrawingType.TabIndex = 4;
      this.lblDrawingType.Text = "Drawing type:";
      // 
      // txtBorderPath
      // 
      this.txtBorderPath.Location = new System.Drawing.Point(150, 111);
      this.txtBorderPath.Multiline = true;
      this.txtBorderPath.Name = "txtBorderPath";
      this.txtBorderPath.ReadOnly = true;
      this.txtBorderPath.Size = new System.Drawing.Size(400, 39);
      this.txtBorderPath.TabIndex = 8;
      // 
      // txtTitle1
      // 
      this.txtTitle1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Title1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtTitle1.Location = new System.Drawing.Point(150, 156);
      this.txtTitle1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtTitle1.MaxLength = 255;
      this.txtTitle1.Name = "txtTitle1";
      this.txtTitle1.Size = new System.Drawing.Size(400, 23);
      this.txtTitle1.TabIndex = 10;
      // 
      // txtTitle2
      // 
      this.txtTitle2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Title2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtTitle2.Location = new System.Drawing.Point(150, 185);
      this.txtTitle2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtTitle2.MaxLength = 255;
      this.txtTitle2.Name = "txtTitle2";
      this.txtTitle2.Size = new System.Drawing.Size(400, 23);
      this.txtTitle2.TabIndex = 12;
      // 
      // chkTitle1
      // 
      this.chkTitle1.AutoSize = true;
      this.chkTitle1.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindObject, "OverrideTitle1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.chkTitle1.Location = new System.Drawing.Point(6, 158);
      this.chkTitle1.Name = "chkTitle1";
      this.chkTitle1.Size = new System.Drawing.Size(61, 19);
      this.chkTitle1.TabIndex = 9;
      this.chkTitle1.Text = "Title 1:";
      this.chkTitle1.UseVisualStyleBackColor = true;
      this.chkTitle1.CheckedChanged += new System.EventHandler(this.OnTitle1CheckedChanged);
      // 
      // chkTitle2
      // 
      this.chkTitle2.AutoSize = true;
      this.chkTitle2.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindObject, "OverrideTitle2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.chkTitle2.Location = new System.Drawing.Point(6, 187);
      this.chkTitle2.Name = "chkTitle2";
      this.chkTitle2.Size = new System.Drawing.Size(61, 19);
      this.chkTitle2.TabIndex = 11;
      this.chkTitle2.Text = "Title 2:";
      this.chkTitle2.UseVisualStyleBackColor = true;
      this.chkTitle2.CheckedChanged += new System.EventHandler(this.OnTitle2CheckedChanged);
      // 
      // txtTitle3
      // 
      this.txtTitle3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Title3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtTitle3.Location = new System.Drawing.Point(150, 214);
      this.txtTitle3.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtTitle3.MaxLength = 255;
      this.txtTitle3.Name = "txtTitle3";
      this.txtTitle3.Size = new System.Drawing.Size(400, 23);
      this.txtTitle3.TabIndex = 14;
      // 
      // lblTitle2
      // 
      this.lblTitle2.AutoSize = true;
      this.lblTitle2.Location = new System.Drawing.Point(3, 246);
      this.lblTitle2.Name = "lblTitle2";
      this.lblTitle2.Size = new System.Drawing.Size(42, 15);
      this.lblTitle2.TabIndex = 15;
      this.lblTitle2.Text = "Title 4:";
      // 
      // txtTitle4
      // 
      this.txtTitle4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Title4", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtTitle4.Location = new System.Drawing.Point(150, 243);
      this.txtTitle4.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtTitle4.MaxLength = 255;
      this.txtTitle4.Name = "txtTitle4";
      this.txtTitle4.Size = new System.Drawing.Size(400, 23);
      this.txtTitle4.TabIndex = 16;
      // 
      // lblTitle3
      // 
      this.lblTitle3.AutoSize = true;
      this.lblTitle3.Location = new System.Drawing.Point(3, 217);
      this.lblTitle3.Name = "lblTitle3";
      this.lblTitle3.Size = new System.Drawing.Size(42, 15);
      this.lblTitle3.TabIndex = 13;
      this.lblTitle3.Text = "Title 3:";
      // 
      // ctlDrawingNameFormat
      // 
      this.ctlDrawingNameFormat.AutoSize = true;
      this.ctlDrawingNameFormat.Location = new System.Drawing.Point(0, 348);
      this.ctlDrawingNameFormat.Name = "ctlDrawingNameFormat";
      this.ctlDrawingNameFormat.NameFormat = "";
      this.ctlDrawingNameFormat.Size = new System.Drawing.Size(586, 23);
      this.ctlDrawingNameFormat.TabIndex = 22;
      // 
      // bindDrawnByOperator
      // 
      this.bindDrawnByOperator.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorInfo);
      // 
      // cboDrawnByOperator
      // 
      this.cboDrawnByOperator.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindObject, "DrawnByContactId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.cboDrawnByOperator.DataSource = this.bindDrawnByOperator;
      this.cboDrawnByOperator.DisplayMember = "SurnameFirstName";
      this.cboDrawnByOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboDrawnByOperator.FormattingEnabled = true;
      this.cboDrawnByOperator.Location = new System.Drawing.Point(150, 272);
      this.cboDrawnByOperator.Name = "cboDrawnByOperator";
      this.cboDrawnByOperator.Size = new System.Drawing.Size(230, 23);
      this.cboDrawnByOperator.TabIndex = 18;
      this.cboDrawnByOperator.ValueMember = "Id";
      // 
      // lblDrawnBy
      // 
      this.lblDrawnBy.AutoSize = true;
      this.lblDrawnBy.Location = new System.Drawing.Point(3, 275);
      this.lblDrawnBy.Name = "lblDrawnBy";
      this.lblDrawnBy.Size = new System.Drawing.Size(60, 15);
      this.lblDrawnBy.TabIndex = 17;
      this.lblDrawnBy.Text = "Drawn by:";
      // 
      // txtName
      // 
      this.txtName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtName.Location = new System.Drawing.Point(150, 3);
      this.txtName.MaxLength = 255;
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(230, 23);
      this.txtName.TabIndex = 1;
      // 
      // lblName
      // 
      this.lblName.AutoSize = true;
      this.lblName.Location = new System.Drawing.Point(3, 6);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(97, 15);
      this.lblName.TabIndex = 0;
      this.lblName.Text = "Name (required):";
      // 
      // cboFolderType
      // 
      this.cboFolderType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindObject, "FolderType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.cboFolderType.DisplayMember = "Display";
      this.cboFolderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboFolderType.FormattingEnabled = true;
      this.cboFolderType.Location = new System.Drawing.Point(6, 319);
      this.cboFolderType.Name = "cboFolderType";
      this.cboFolderType.Size = new System.Drawing.Size(138, 23);
      this.cboFolderType.TabIndex = 20;
      this.cboFolderType.ValueMember = "Value";
      // 
      // lblFolder
      // 
      this.lblFolder.AutoSize = true;
      this.lblFolder.Location = new System.Drawing.Point(3, 301);
      this.lblFolder.Name = "lblFolder";
      this.lblFolder.Size = new System.Drawing.Size(43, 15);
      this.lblFolder.TabIndex = 19;
      this.lblFolder.Text = "Folder:";
      // 
      // txtFolder
      // 
      this.txtFolder.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Folder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtFolder.Location = new System.Drawing.Point(150, 319);
      this.txtFolder.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtFolder.MaxLength = 255;
      this.txtFolder.Name = "txtFolder";
      this.txtFolder.Size = new System.Drawing.Size(400, 23);
      this.txtFolder.TabIndex = 21;
      // 
      // txtProjectName
      // 
      this.txtProjectName.Location = new System.Drawing.Point(150, 156);
      this.txtProjectName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtProjectName.MaxLength = 255;
      this.txtProjectName.Name = "txtProjectName";
      this.txtProjectName.ReadOnly = true;
      this.txtProjectName.Size = new System.Drawing.Size(400, 23);
      this.txtProjectName.TabIndex = 10;
      this.txtProjectName.TabStop = false;
      this.txtProjectName.Text = "(Project name)";
      // 
      // txtJobName
      // 
      this.txtJobName.Location = new System.Drawing.Point(150, 185);
      this.txtJobName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtJobName.MaxLength = 255;
      this.txtJobName.Name = "txtJobName";
      this.txtJobName.ReadOnly = true;
      this.txtJobName.Size = new System.Drawing.Size(400, 23);
      this.txtJobName.TabIndex = 12;
      this.txtJobName.TabStop = false;
      this.txtJobName.Text = "(Job name)";
      // 
      // cboBorderPathType
      // 
      this.cboBorderPathType.DisplayMember = "Display";
      this.cboBorderPathType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboBorderPathType.Enabled = false;
      this.cboBorderPathType.FormattingEnabled = true;
      this.cboBorderPathType.Location = new System.Drawing.Point(6, 111);
      this.cboBorderPathType.Name = "cboBorderPathType";
      this.cboBorderPathType.Size = new System.Drawing.Size(138, 23);
      this.cboBorderPathType.TabIndex = 23;
      this.cboBorderPathType.ValueMember = "Value";
      // 
      // lblDrawingTypeValidation
      // 
      this.lblDrawingTypeValidation.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "DrawingTypeId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.lblDrawingTypeValidation.Location = new System.Drawing.Point(550, 61);
      this.lblDrawingTypeValidation.Name = "lblDrawingTypeValidation";
      this.lblDrawingTypeValidation.Size = new System.Drawing.Size(23, 23);
      this.lblDrawingTypeValidation.TabIndex = 6;
      // 
      // CtlDrawingTemplateEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cboBorderPathType);
      this.Controls.Add(this.cboFolderType);
      this.Controls.Add(this.lblFolder);
      this.Controls.Add(this.txtFolder);
      this.Controls.Add(this.txtName);
      this.Controls.Add(this.lblName);
      this.Controls.Add(this.cboDrawnByOperator);
      this.Controls.Add(this.lblDrawnBy);
      this.Controls.Add(this.ctlDrawingNameFormat);
      this.Controls.Add(this.txtTitle3);
      this.Controls.Add(this.lblTitle2);
      this.Controls.Add(this.txtTitle4);
      this.Controls.Add(this.lblTitle3);
      this.Controls.Add(this.chkTitle2);
      this.Controls.Add(this.chkTitle1);
      this.Controls.Add(this.btnSelectDrawingType);
      this.Controls.Add(this.txtDrawingType);
      this.Controls.Add(this.lblBorderPath);
      this.Controls.Add(this.lblDrawingType);
      this.Controls.Add(this.txtBorderPath);
      this.Controls.Add(this.txtCategory);
      this.Controls.Add(this.lblCategory);
      this.Controls.Add(this.txtProjectName);
      this.Controls.Add(this.txtJobName);
      this.Controls.Add(this.lblDrawingTypeValidation);
      this.Controls.Add(this.txtTitle1);
      this.Controls.Add(this.txtTitle2);
      this.Name = "CtlDrawingTemplateEdit";
      this.Size = new System.Drawing.Size(600, 400);
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindDrawnByOperator)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    internal System.Windows.Forms.BindingSource bindObject;
    private Dravidor.Windows.Csla.ErrorWarningInformationProvider ewiObject;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.LblLabel lblCategory;
    private System.Windows.Forms.TxtTextBox txtCategory;
    private System.Windows.Forms.BtnLightweight btnSelectDrawingType;
    private System.Windows.Forms.TxtTextBox txtDrawingType;
    private System.Windows.Forms.LblLabel lblBorderPath;
    private System.Windows.Forms.LblLabel lblDrawingType;
    private System.Windows.Forms.TxtTextBox txtBorderPath;
    private System.Windows.Forms.ChkCheckBox chkTitle2;
    private System.Windows.Forms.ChkCheckBox chkTitle1;
    private System.Windows.Forms.TxtTextBox txtTitle1;
    private System.Windows.Forms.TxtTextBox txtTitle2;
    private System.Windows.Forms.TxtTextBox txtTitle3;
    private System.Windows.Forms.LblLabel lblTitle2;
    private System.Windows.Forms.TxtTextBox txtTitle4;
    private System.Windows.Forms.LblLabel lblTitle3;
    private Controls.CtlDrawingNameFormat ctlDrawingNameFormat;
    private System.Windows.Forms.BindingSource bindDrawnByOperator;
    private System.Windows.Forms.CboComboBox cboDrawnByOperator;
    private System.Windows.Forms.LblLabel lblDrawnBy;
    private System.Windows.Forms.TxtTextBox txtName;
    private System.Windows.Forms.LblLabel lblName;
    private System.Windows.Forms.CboComboBox cboFolderType;
    private System.Windows.Forms.LblLabel lblFolder;
    private System.Windows.Forms.TxtTextBox txtFolder;
    private System.Windows.Forms.TxtTextBox txtProjectName;
    private System.Windows.Forms.TxtTextBox txtJobName;
    private System.Windows.Forms.CboComboBox cboBorderPathType;
    private System.Windows.Forms.LblLabel lblDrawingTypeValidation;
  }
}

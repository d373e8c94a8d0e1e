namespace RalnoVel.TelriRex.WindowsUI
{
    partial class CtlDocumentPropertyTypesEdit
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
      this.pnlTop = new System.Windows.Forms.Panel();
      this.btnRemove = new System.Windows.Forms.BtnLightweight();
      this.btnAddNew = new System.Windows.Forms.BtnLightweight();
      this.searchBox = new Dravidor.Windows.SearchBox();
      this.pnlGrid = new System.Windows.Forms.Panel();
      this.grid = new Dravidor.Windows.Grid();
      this.pnlEdit = new System.Windows.Forms.Panel();
      this.pnlOptionsNumeric = new System.Windows.Forms.Panel();
      this.lblNumberFormat = new System.Windows.Forms.LblLabel();
      this.cboNumberFormat = new System.Windows.Forms.CboComboBox();
      this.pnlOptionsText = new System.Windows.Forms.Panel();
      this.ctlListValues = new Dravidor.Windows.CtlTextBoxMultilineEdit();
      this.txtListValues = new System.Windows.Forms.TxtCue();
      this.lblListValues = new System.Windows.Forms.LblLabel();
      this.ctlNewValues = new System.Windows.Forms.CtlRadioButton();
      this.ctlIsDropDownList = new System.Windows.Forms.CtlRadioButton();
      this.lblTextValuesAllowed = new System.Windows.Forms.LblLabel();
      this.pnlEditTop = new System.Windows.Forms.Panel();
      this.btnUseDefaultDisplayName = new System.Windows.Forms.BtnLightweight();
      this.txtDisplayName = new System.Windows.Forms.TxtTextBox();
      this.lblDisplayName = new System.Windows.Forms.LblLabel();
      this.txtDataType = new System.Windows.Forms.TxtTextBox();
      this.lblDataType = new System.Windows.Forms.LblLabel();
      this.bindObject = new System.Windows.Forms.BindingSource(this.components);
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.pnlTop.SuspendLayout();
      this.pnlGrid.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
      this.pnlEdit.SuspendLayout();
      this.pnlOptionsNumeric.SuspendLayout();
      this.pnlOptionsText.SuspendLayout();
      this.pnlEditTop.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlTop
      // 
      this.pnlTop.Controls.Add(this.btnRemove);
      this.pnlTop.Controls.Add(this.btnAddNew);
      this.pnlTop.Controls.Add(this.searchBox);
      this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTop.Location = new System.Drawing.Point(0, 0);
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
      this.pnlTop.Size = new System.Drawing.Size(580, 23);
      this.pnlTop.TabIndex = 0;
      // 
      // btnRemove
      // 
      this.btnRemove.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
      this.btnRemove.IsLightweight = true;
      this.btnRemove.Location = new System.Drawing.Point(29, 0);
      this.btnRemove.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Size = new System.Drawing.Size(23, 23);
      this.btnRemove.TabIndex = 1;
      this.toolTip.SetToolTip(this.btnRemove, "Remove property type");
      this.btnRemove.Click += new System.EventHandler(this.Remove);
      // 
      // btnAddNew
      // 
      this.btnAddNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
      this.btnAddNew.IsLightweight = true;
      this.btnAddNew.Location = new System.Drawing.Point(6, 0);
      this.btnAddNew.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      this.btnAddNew.Name = "btnAddNew";
      this.btnAddNew.Size = new System.Drawing.Size(23, 23);
      this.btnAddNew.TabIndex = 0;
      this.toolTip.SetToolTip(this.btnAddNew, "Add new property type...");
      this.btnAddNew.Click += new System.EventHandler(this.AddNew);
      // 
      // searchBox
      // 
      this.searchBox.BackColor = System.Drawing.SystemColors.ControlDark;
      this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
      this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.searchBox.Location = new System.Drawing.Point(344, 0);
      this.searchBox.Margin = new System.Windows.Forms.Padding(3, 6, 12, 3);
      this.searchBox.MinimumSize = new System.Drawing.Size(230, 23);
      this.searchBox.Name = "searchBox";
      this.searchBox.Size = new System.Drawing.Size(230, 23);
      this.searchBox.TabIndex = 10;
      // 
      // pnlGrid
      // 
      this.pnlGrid.Controls.Add(this.grid);
      this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlGrid.Location = new System.Drawing.Point(0, 23);
      this.pnlGrid.Name = "pnlGrid";
      this.pnlGrid.Padding = new System.Windows.Forms.Padding(6, 3, 6, 0);
      this.pnlGrid.Size = new System.Drawing.Size(580, 72);
      this.pnlGrid.TabIndex = 2;
      // 
      // grid
      // 
      this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grid.Location = new System.Drawing.Point(6, 3);
      this.grid.MultiSelect = true;
      this.grid.Name = "grid";
      this.grid.Size = new System.Drawing.Size(568, 69);
      this.grid.TabIndex = 1;
      // 
      // pnlEdit
      // 
      this.pnlEdit.Controls.Add(this.pnlOptionsNumeric);
      this.pnlEdit.Controls.Add(this.pnlOptionsText);
      this.pnlEdit.Controls.Add(this.pnlEditTop);
      this.pnlEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlEdit.Location = new System.Drawing.Point(0, 95);
      this.pnlEdit.Name = "pnlEdit";
      this.pnlEdit.Size = new System.Drawing.Size(580, 265);
      this.pnlEdit.TabIndex = 3;
      // 
      // pnlOptionsNumeric
      // 
      this.pnlOptionsNumeric.Controls.Add(this.lblNumberFormat);
      this.pnlOptionsNumeric.Controls.Add(this.cboNumberFormat);
      this.pnlOptionsNumeric.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlOptionsNumeric.Location = new System.Drawing.Point(0, 233);
      this.pnlOptionsNumeric.Name = "pnlOptionsNumeric";
      this.pnlOptionsNumeric.Size = new System.Drawing.Size(580, 29);
      this.pnlOptionsNumeric.TabIndex = 2;
      // 
      // lblNumberFormat
      // 
      this.lblNumberFormat.AutoSize = true;
      this.lblNumberFormat.Location = new System.Drawing.Point(3, 6);
      this.lblNumberFormat.Name = "lblNumberFormat";
      this.lblNumberFormat.Size = new System.Drawing.Size(93, 15);
      this.lblNumberFormat.TabIndex = 0;
      this.lblNumberFormat.Text = "Number format:";
      // 
      // cboNumberFormat
      // 
      this.cboNumberFormat.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.cboNumberFormat.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.cboNumberFormat.DisplayMember = "Display";
      this.cboNumberFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboNumberFormat.ItemHeight = 15;
      this.cboNumberFormat.Location = new System.Drawing.Point(150, 3);
      this.cboNumberFormat.Margin = new System.Windows.Forms.Padding(3, 15, 0, 3);
      this.cboNumberFormat.Name = "cboNumberFormat";
      this.cboNumberFormat.Size = new System.Drawing.Size(400, 23);
      this.cboNumberFormat.TabIndex = 1;
      this.cboNumberFormat.ValueMember = "Value";
      // 
      // pnlOptionsText
      // 
      this.pnlOptionsText.Controls.Add(this.ctlListValues);
      this.pnlOptionsText.Controls.Add(this.txtListValues);
      this.pnlOptionsText.Controls.Add(this.lblListValues);
      this.pnlOptionsText.Controls.Add(this.ctlNewValues);
      this.pnlOptionsText.Controls.Add(this.ctlIsDropDownList);
      this.pnlOptionsText.Controls.Add(this.lblTextValuesAllowed);
      this.pnlOptionsText.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlOptionsText.Location = new System.Drawing.Point(0, 61);
      this.pnlOptionsText.Name = "pnlOptionsText";
      this.pnlOptionsText.Size = new System.Drawing.Size(580, 172);
      this.pnlOptionsText.TabIndex = 1;
      // 
      // ctlListValues
      // 
      this.ctlListValues.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.ctlListValues.Location = new System.Drawing.Point(550, 71);
      this.ctlListValues.Name = "ctlListValues";
      this.ctlListValues.Size = new System.Drawing.Size(23, 23);
      this.ctlListValues.TabIndex = 5;
      this.ctlListValues.TextBox = this.txtListValues;
      // 
      // txtListValues
      // 
      this.txtListValues.Cue = "Press Enter to add a new value.\r\n\r\nValues will be sorted automatically.";
      this.txtListValues.Editable = true;
      this.txtListValues.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.txtListValues.ForeColor = System.Drawing.SystemColors.GrayText;
      this.txtListValues.Location = new System.Drawing.Point(150, 71);
      this.txtListValues.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtListValues.Multiline = true;
      this.txtListValues.Name = "txtListValues";
      this.txtListValues.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtListValues.Size = new System.Drawing.Size(400, 98);
      this.txtListValues.TabIndex = 4;
      // 
      // lblListValues
      // 
      this.lblListValues.AutoSize = true;
      this.lblListValues.Location = new System.Drawing.Point(3, 74);
      this.lblListValues.Name = "lblListValues";
      this.lblListValues.Size = new System.Drawing.Size(119, 15);
      this.lblListValues.TabIndex = 3;
      this.lblListValues.Text = "List values (optional):";
      // 
      // ctlNewValues
      // 
      this.ctlNewValues.AutoSize = true;
      this.ctlNewValues.Checked = true;
      this.ctlNewValues.Location = new System.Drawing.Point(6, 21);
      this.ctlNewValues.Name = "ctlNewValues";
      this.ctlNewValues.Size = new System.Drawing.Size(153, 19);
      this.ctlNewValues.TabIndex = 1;
      this.ctlNewValues.TabStop = true;
      this.ctlNewValues.Text = "New values or list values";
      // 
      // ctlIsDropDownList
      // 
      this.ctlIsDropDownList.AutoSize = true;
      this.ctlIsDropDownList.Location = new System.Drawing.Point(6, 46);
      this.ctlIsDropDownList.Name = "ctlIsDropDownList";
      this.ctlIsDropDownList.Size = new System.Drawing.Size(105, 19);
      this.ctlIsDropDownList.TabIndex = 2;
      this.ctlIsDropDownList.Text = "List values only";
      this.ctlIsDropDownList.UseVisualStyleBackColor = true;
      // 
      // lblTextValuesAllowed
      // 
      this.lblTextValuesAllowed.AutoSize = true;
      this.lblTextValuesAllowed.Location = new System.Drawing.Point(3, 3);
      this.lblTextValuesAllowed.Name = "lblTextValuesAllowed";
      this.lblTextValuesAllowed.Size = new System.Drawing.Size(111, 15);
      this.lblTextValuesAllowed.TabIndex = 0;
      this.lblTextValuesAllowed.Text = "Text values allowed:";
      // 
      // pnlEditTop
      // 
      this.pnlEditTop.Controls.Add(this.btnUseDefaultDisplayName);
      this.pnlEditTop.Controls.Add(this.txtDisplayName);
      this.pnlEditTop.Controls.Add(this.lblDisplayName);
      this.pnlEditTop.Controls.Add(this.txtDataType);
      this.pnlEditTop.Controls.Add(this.lblDataType);
      this.pnlEditTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlEditTop.Location = new System.Drawing.Point(0, 0);
      this.pnlEditTop.Name = "pnlEditTop";
      this.pnlEditTop.Size = new System.Drawing.Size(580, 61);
      this.pnlEditTop.TabIndex = 0;
      // 
      // btnUseDefaultDisplayName
      // 
      this.btnUseDefaultDisplayName.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
      this.btnUseDefaultDisplayName.IsLightweight = true;
      this.btnUseDefaultDisplayName.Location = new System.Drawing.Point(550, 35);
      this.btnUseDefaultDisplayName.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
      this.btnUseDefaultDisplayName.Name = "btnUseDefaultDisplayName";
      this.btnUseDefaultDisplayName.Size = new System.Drawing.Size(23, 23);
      this.btnUseDefaultDisplayName.TabIndex = 4;
      this.toolTip.SetToolTip(this.btnUseDefaultDisplayName, "Reset to default");
      this.btnUseDefaultDisplayName.Click += new System.EventHandler(this.UseDefaultDisplayName);
      // 
      // txtDisplayName
      // 
      this.txtDisplayName.Editable = true;
      this.errorProvider.SetIconPadding(this.txtDisplayName, 23);
      this.txtDisplayName.Location = new System.Drawing.Point(150, 35);
      this.txtDisplayName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtDisplayName.MaxLength = 50;
      this.txtDisplayName.Name = "txtDisplayName";
      this.txtDisplayName.Size = new System.Drawing.Size(400, 23);
      this.txtDisplayName.TabIndex = 3;
      // 
      // lblDisplayName
      // 
      this.lblDisplayName.AutoSize = true;
      this.lblDisplayName.Location = new System.Drawing.Point(3, 38);
      this.lblDisplayName.Name = "lblDisplayName";
      this.lblDisplayName.Size = new System.Drawing.Size(81, 15);
      this.lblDisplayName.TabIndex = 2;
      this.lblDisplayName.Text = "Display name:";
      // 
      // txtDataType
      // 
      this.txtDataType.Editable = false;
      this.txtDataType.Location = new System.Drawing.Point(150, 6);
      this.txtDataType.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtDataType.MaxLength = 50;
      this.txtDataType.Name = "txtDataType";
      this.txtDataType.ReadOnly = true;
      this.txtDataType.Size = new System.Drawing.Size(400, 23);
      this.txtDataType.TabIndex = 1;
      this.txtDataType.TabStop = false;
      // 
      // lblDataType
      // 
      this.lblDataType.AutoSize = true;
      this.lblDataType.Location = new System.Drawing.Point(3, 9);
      this.lblDataType.Name = "lblDataType";
      this.lblDataType.Size = new System.Drawing.Size(60, 15);
      this.lblDataType.TabIndex = 0;
      this.lblDataType.Text = "Data type:";
      // 
      // bindObject
      // 
      this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentPropertyType);
      // 
      // errorProvider
      // 
      this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
      this.errorProvider.ContainerControl = this;
      // 
      // CtlDocumentPropertyTypesEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlGrid);
      this.Controls.Add(this.pnlEdit);
      this.Controls.Add(this.pnlTop);
      this.Name = "CtlDocumentPropertyTypesEdit";
      this.Size = new System.Drawing.Size(580, 360);
      this.pnlTop.ResumeLayout(false);
      this.pnlGrid.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
      this.pnlEdit.ResumeLayout(false);
      this.pnlOptionsNumeric.ResumeLayout(false);
      this.pnlOptionsNumeric.PerformLayout();
      this.pnlOptionsText.ResumeLayout(false);
      this.pnlOptionsText.PerformLayout();
      this.pnlEditTop.ResumeLayout(false);
      this.pnlEditTop.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Panel pnlEdit;
        private System.Windows.Forms.Panel pnlOptionsText;
        private System.Windows.Forms.Panel pnlEditTop;
        private Dravidor.Windows.SearchBox searchBox;
        private Dravidor.Windows.Grid grid;
        private System.Windows.Forms.BtnLightweight btnUseDefaultDisplayName;
        private System.Windows.Forms.TxtTextBox txtDisplayName;
        private System.Windows.Forms.LblLabel lblDisplayName;
        private System.Windows.Forms.TxtTextBox txtDataType;
        private System.Windows.Forms.LblLabel lblDataType;
        public System.Windows.Forms.BindingSource bindObject;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.LblLabel lblListValues;
        private System.Windows.Forms.CtlRadioButton ctlNewValues;
        private System.Windows.Forms.CtlRadioButton ctlIsDropDownList;
        private System.Windows.Forms.LblLabel lblTextValuesAllowed;
        private System.Windows.Forms.TxtCue txtListValues;
        private Dravidor.Windows.CtlTextBoxMultilineEdit ctlListValues;
        private System.Windows.Forms.BtnLightweight btnAddNew;
        private System.Windows.Forms.BtnLightweight btnRemove;
    private System.Windows.Forms.Panel pnlOptionsNumeric;
    private System.Windows.Forms.LblLabel lblNumberFormat;
    private System.Windows.Forms.CboComboBox cboNumberFormat;
    private System.Windows.Forms.ErrorProvider errorProvider;
  }
}

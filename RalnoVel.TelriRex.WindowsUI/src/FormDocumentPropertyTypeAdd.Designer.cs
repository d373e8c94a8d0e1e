namespace RalnoVel.TelriRex.WindowsUI
{
    partial class FormDocumentPropertyTypeAdd
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlDataType = new System.Windows.Forms.Panel();
            this.lblUrlAvailable = new System.Windows.Forms.LblLabel();
            this.lblBoolAvailable = new System.Windows.Forms.LblLabel();
            this.lblTextAvailable = new System.Windows.Forms.LblLabel();
            this.lblMultilineTextAvailable = new System.Windows.Forms.LblLabel();
            this.lblIntegerAvailable = new System.Windows.Forms.LblLabel();
            this.lblDecimalAvailable = new System.Windows.Forms.LblLabel();
            this.lblDateAvailable = new System.Windows.Forms.LblLabel();
            this.ctlUrl = new System.Windows.Forms.CtlRadioButton();
            this.ctlMultilineText = new System.Windows.Forms.CtlRadioButton();
            this.ctlBool = new System.Windows.Forms.CtlRadioButton();
            this.ctlDecimal = new System.Windows.Forms.CtlRadioButton();
            this.ctlInteger = new System.Windows.Forms.CtlRadioButton();
            this.ctlDate = new System.Windows.Forms.CtlRadioButton();
            this.ctlText = new System.Windows.Forms.CtlRadioButton();
            this.lblSelectDataType = new System.Windows.Forms.LblHeadingMed();
            this.pnlPropertyType = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.Grid();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.lblSelectPropertyType = new System.Windows.Forms.LblHeadingMed();
            this.pnlDisplayName = new System.Windows.Forms.Panel();
            this.txtDisplayName = new System.Windows.Forms.TxtTextBox();
            this.lblDisplayName = new System.Windows.Forms.LblLabel();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.ctlListValues = new Dravidor.Windows.CtlTextBoxMultilineEdit();
            this.txtListValues = new System.Windows.Forms.TxtCue();
            this.lblListValues = new System.Windows.Forms.LblLabel();
            this.ctlNewValues = new System.Windows.Forms.CtlRadioButton();
            this.ctlIsDropDownList = new System.Windows.Forms.CtlRadioButton();
            this.lblTextValuesAllowed = new System.Windows.Forms.LblLabel();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlDataType.SuspendLayout();
            this.pnlPropertyType.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlSearch.SuspendLayout();
            this.pnlDisplayName.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.SuspendLayout();
            //
            // pnlMain
            //
            this.pnlMain.Controls.Add(this.pnlPropertyType);
            this.pnlMain.Controls.Add(this.pnlDisplayName);
            this.pnlMain.Controls.Add(this.pnlDataType);
            this.pnlMain.Size = new System.Drawing.Size(784, 526);
            //
            // pnlBottomBaseDialog
            //
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            //
            // pnlDataType
            //
            this.pnlDataType.Controls.Add(this.lblUrlAvailable);
            this.pnlDataType.Controls.Add(this.lblBoolAvailable);
            this.pnlDataType.Controls.Add(this.lblTextAvailable);
            this.pnlDataType.Controls.Add(this.lblMultilineTextAvailable);
            this.pnlDataType.Controls.Add(this.lblIntegerAvailable);
            this.pnlDataType.Controls.Add(this.lblDecimalAvailable);
            this.pnlDataType.Controls.Add(this.lblDateAvailable);
            this.pnlDataType.Controls.Add(this.ctlUrl);
            this.pnlDataType.Controls.Add(this.ctlMultilineText);
            this.pnlDataType.Controls.Add(this.ctlBool);
            this.pnlDataType.Controls.Add(this.ctlDecimal);
            this.pnlDataType.Controls.Add(this.ctlInteger);
            this.pnlDataType.Controls.Add(this.ctlDate);
            this.pnlDataType.Controls.Add(this.ctlText);
            this.pnlDataType.Controls.Add(this.lblSelectDataType);
            this.pnlDataType.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDataType.Location = new System.Drawing.Point(0, 0);
            this.pnlDataType.Name = "pnlDataType";
            this.pnlDataType.Size = new System.Drawing.Size(784, 215);
            this.pnlDataType.TabIndex = 0;
            //
            // lblUrlAvailable
            //
            this.lblUrlAvailable.AutoSize = true;
            this.lblUrlAvailable.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblUrlAvailable.Location = new System.Drawing.Point(147, 188);
            this.lblUrlAvailable.Name = "lblUrlAvailable";
            this.lblUrlAvailable.Size = new System.Drawing.Size(78, 15);
            this.lblUrlAvailable.TabIndex = 14;
            this.lblUrlAvailable.Text = "({0} available)";
            //
            // lblBoolAvailable
            //
            this.lblBoolAvailable.AutoSize = true;
            this.lblBoolAvailable.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblBoolAvailable.Location = new System.Drawing.Point(147, 163);
            this.lblBoolAvailable.Name = "lblBoolAvailable";
            this.lblBoolAvailable.Size = new System.Drawing.Size(78, 15);
            this.lblBoolAvailable.TabIndex = 13;
            this.lblBoolAvailable.Text = "({0} available)";
            //
            // lblTextAvailable
            //
            this.lblTextAvailable.AutoSize = true;
            this.lblTextAvailable.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblTextAvailable.Location = new System.Drawing.Point(147, 138);
            this.lblTextAvailable.Name = "lblTextAvailable";
            this.lblTextAvailable.Size = new System.Drawing.Size(78, 15);
            this.lblTextAvailable.TabIndex = 12;
            this.lblTextAvailable.Text = "({0} available)";
            //
            // lblMultilineTextAvailable
            //
            this.lblMultilineTextAvailable.AutoSize = true;
            this.lblMultilineTextAvailable.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblMultilineTextAvailable.Location = new System.Drawing.Point(147, 113);
            this.lblMultilineTextAvailable.Name = "lblMultilineTextAvailable";
            this.lblMultilineTextAvailable.Size = new System.Drawing.Size(78, 15);
            this.lblMultilineTextAvailable.TabIndex = 11;
            this.lblMultilineTextAvailable.Text = "({0} available)";
            //
            // lblIntegerAvailable
            //
            this.lblIntegerAvailable.AutoSize = true;
            this.lblIntegerAvailable.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblIntegerAvailable.Location = new System.Drawing.Point(147, 88);
            this.lblIntegerAvailable.Name = "lblIntegerAvailable";
            this.lblIntegerAvailable.Size = new System.Drawing.Size(78, 15);
            this.lblIntegerAvailable.TabIndex = 10;
            this.lblIntegerAvailable.Text = "({0} available)";
            //
            // lblDecimalAvailable
            //
            this.lblDecimalAvailable.AutoSize = true;
            this.lblDecimalAvailable.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblDecimalAvailable.Location = new System.Drawing.Point(147, 63);
            this.lblDecimalAvailable.Name = "lblDecimalAvailable";
            this.lblDecimalAvailable.Size = new System.Drawing.Size(78, 15);
            this.lblDecimalAvailable.TabIndex = 9;
            this.lblDecimalAvailable.Text = "({0} available)";
            //
            // lblDateAvailable
            //
            this.lblDateAvailable.AutoSize = true;
            this.lblDateAvailable.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblDateAvailable.Location = new System.Drawing.Point(147, 38);
            this.lblDateAvailable.Name = "lblDateAvailable";
            this.lblDateAvailable.Size = new System.Drawing.Size(78, 15);
            this.lblDateAvailable.TabIndex = 8;
            this.lblDateAvailable.Text = "({0} available)";
            //
            // ctlUrl
            //
            this.ctlUrl.AutoSize = true;
            this.ctlUrl.Location = new System.Drawing.Point(12, 186);
            this.ctlUrl.Name = "ctlUrl";
            this.ctlUrl.Size = new System.Drawing.Size(46, 19);
            this.ctlUrl.TabIndex = 7;
            this.ctlUrl.Text = "URL";
            this.ctlUrl.UseVisualStyleBackColor = true;
            this.ctlUrl.CheckedChanged += new System.EventHandler(this.OnDataTypeCheckedChanged);
            //
            // ctlMultilineText
            //
            this.ctlMultilineText.AutoSize = true;
            this.ctlMultilineText.Location = new System.Drawing.Point(12, 111);
            this.ctlMultilineText.Name = "ctlMultilineText";
            this.ctlMultilineText.Size = new System.Drawing.Size(99, 19);
            this.ctlMultilineText.TabIndex = 4;
            this.ctlMultilineText.Text = "Multi-line text";
            this.ctlMultilineText.UseVisualStyleBackColor = true;
            this.ctlMultilineText.CheckedChanged += new System.EventHandler(this.OnDataTypeCheckedChanged);
            //
            // ctlBool
            //
            this.ctlBool.AutoSize = true;
            this.ctlBool.Location = new System.Drawing.Point(12, 161);
            this.ctlBool.Name = "ctlBool";
            this.ctlBool.Size = new System.Drawing.Size(77, 19);
            this.ctlBool.TabIndex = 6;
            this.ctlBool.Text = "True/false";
            this.ctlBool.UseVisualStyleBackColor = true;
            this.ctlBool.CheckedChanged += new System.EventHandler(this.OnDataTypeCheckedChanged);
            //
            // ctlDecimal
            //
            this.ctlDecimal.AutoSize = true;
            this.ctlDecimal.Location = new System.Drawing.Point(12, 61);
            this.ctlDecimal.Name = "ctlDecimal";
            this.ctlDecimal.Size = new System.Drawing.Size(68, 19);
            this.ctlDecimal.TabIndex = 2;
            this.ctlDecimal.Text = "Decimal";
            this.ctlDecimal.UseVisualStyleBackColor = true;
            this.ctlDecimal.CheckedChanged += new System.EventHandler(this.OnDataTypeCheckedChanged);
            //
            // ctlInteger
            //
            this.ctlInteger.AutoSize = true;
            this.ctlInteger.Location = new System.Drawing.Point(12, 86);
            this.ctlInteger.Name = "ctlInteger";
            this.ctlInteger.Size = new System.Drawing.Size(62, 19);
            this.ctlInteger.TabIndex = 3;
            this.ctlInteger.Text = "Integer";
            this.ctlInteger.UseVisualStyleBackColor = true;
            this.ctlInteger.CheckedChanged += new System.EventHandler(this.OnDataTypeCheckedChanged);
            //
            // ctlDate
            //
            this.ctlDate.AutoSize = true;
            this.ctlDate.Location = new System.Drawing.Point(12, 36);
            this.ctlDate.Name = "ctlDate";
            this.ctlDate.Size = new System.Drawing.Size(49, 19);
            this.ctlDate.TabIndex = 1;
            this.ctlDate.Text = "Date";
            this.ctlDate.UseVisualStyleBackColor = true;
            this.ctlDate.CheckedChanged += new System.EventHandler(this.OnDataTypeCheckedChanged);
            //
            // ctlText
            //
            this.ctlText.AutoSize = true;
            this.ctlText.Checked = true;
            this.ctlText.Location = new System.Drawing.Point(12, 136);
            this.ctlText.Name = "ctlText";
            this.ctlText.Size = new System.Drawing.Size(46, 19);
            this.ctlText.TabIndex = 5;
            this.ctlText.TabStop = true;
            this.ctlText.Text = "Text";
            this.ctlText.UseVisualStyleBackColor = true;
            this.ctlText.CheckedChanged += new System.EventHandler(this.OnDataTypeCheckedChanged);
            //
            // lblSelectDataType
            //
            this.lblSelectDataType.AutoSize = true;
            this.lblSelectDataType.Location = new System.Drawing.Point(8, 9);
            this.lblSelectDataType.Name = "lblSelectDataType";
            this.lblSelectDataType.Size = new System.Drawing.Size(131, 21);
            this.lblSelectDataType.TabIndex = 0;
            this.lblSelectDataType.Text = "Select a data type";
            //
            // pnlPropertyType
            //
            this.pnlPropertyType.Controls.Add(this.pnlGrid);
            this.pnlPropertyType.Controls.Add(this.pnlSearch);
            this.pnlPropertyType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPropertyType.Location = new System.Drawing.Point(0, 215);
            this.pnlPropertyType.Name = "pnlPropertyType";
            this.pnlPropertyType.Size = new System.Drawing.Size(784, 101);
            this.pnlPropertyType.TabIndex = 1;
            //
            // pnlGrid
            //
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 28);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.pnlGrid.Size = new System.Drawing.Size(784, 73);
            this.pnlGrid.TabIndex = 1;
            //
            // grid
            //
            this.grid.ColumnHeadersVisible = false;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(12, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(760, 73);
            this.grid.TabIndex = 0;
            //
            // pnlSearch
            //
            this.pnlSearch.Controls.Add(this.searchBox);
            this.pnlSearch.Controls.Add(this.lblSelectPropertyType);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(0, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new System.Windows.Forms.Padding(0, 2, 12, 3);
            this.pnlSearch.Size = new System.Drawing.Size(784, 28);
            this.pnlSearch.TabIndex = 0;
            //
            // searchBox
            //
            this.searchBox.BackColor = System.Drawing.SystemColors.ControlDark;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(542, 2);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 0;
            //
            // lblSelectPropertyType
            //
            this.lblSelectPropertyType.AutoSize = true;
            this.lblSelectPropertyType.Location = new System.Drawing.Point(8, 0);
            this.lblSelectPropertyType.Name = "lblSelectPropertyType";
            this.lblSelectPropertyType.Size = new System.Drawing.Size(161, 21);
            this.lblSelectPropertyType.TabIndex = 0;
            this.lblSelectPropertyType.Text = "Select a property type";
            //
            // pnlDisplayName
            //
            this.pnlDisplayName.Controls.Add(this.pnlOptions);
            this.pnlDisplayName.Controls.Add(this.txtDisplayName);
            this.pnlDisplayName.Controls.Add(this.lblDisplayName);
            this.pnlDisplayName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDisplayName.Location = new System.Drawing.Point(0, 316);
            this.pnlDisplayName.Name = "pnlDisplayName";
            this.pnlDisplayName.Size = new System.Drawing.Size(784, 210);
            this.pnlDisplayName.TabIndex = 2;
            //
            // txtDisplayName
            //
            this.txtDisplayName.Editable = true;
            this.txtDisplayName.Location = new System.Drawing.Point(150, 6);
            this.txtDisplayName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtDisplayName.MaxLength = 50;
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(250, 23);
            this.txtDisplayName.TabIndex = 1;
            //
            // lblDisplayName
            //
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Location = new System.Drawing.Point(9, 9);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(81, 15);
            this.lblDisplayName.TabIndex = 0;
            this.lblDisplayName.Text = "Display name:";
            //
            // pnlOptions
            //
            this.pnlOptions.Controls.Add(this.ctlListValues);
            this.pnlOptions.Controls.Add(this.txtListValues);
            this.pnlOptions.Controls.Add(this.lblListValues);
            this.pnlOptions.Controls.Add(this.ctlNewValues);
            this.pnlOptions.Controls.Add(this.ctlIsDropDownList);
            this.pnlOptions.Controls.Add(this.lblTextValuesAllowed);
            this.pnlOptions.Location = new System.Drawing.Point(0, 35);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(480, 172);
            this.pnlOptions.TabIndex = 6;
            //
            // ctlListValues
            //
            this.ctlListValues.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlListValues.Location = new System.Drawing.Point(400, 71);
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
            this.txtListValues.Size = new System.Drawing.Size(250, 98);
            this.txtListValues.TabIndex = 4;
            //
            // lblListValues
            //
            this.lblListValues.AutoSize = true;
            this.lblListValues.Location = new System.Drawing.Point(9, 74);
            this.lblListValues.Name = "lblListValues";
            this.lblListValues.Size = new System.Drawing.Size(119, 15);
            this.lblListValues.TabIndex = 3;
            this.lblListValues.Text = "List values (optional):";
            //
            // ctlNewValues
            //
            this.ctlNewValues.AutoSize = true;
            this.ctlNewValues.Checked = true;
            this.ctlNewValues.Location = new System.Drawing.Point(12, 21);
            this.ctlNewValues.Name = "ctlNewValues";
            this.ctlNewValues.Size = new System.Drawing.Size(153, 19);
            this.ctlNewValues.TabIndex = 1;
            this.ctlNewValues.TabStop = true;
            this.ctlNewValues.Text = "New values or list values";
            //
            // ctlIsDropDownList
            //
            this.ctlIsDropDownList.AutoSize = true;
            this.ctlIsDropDownList.Location = new System.Drawing.Point(12, 46);
            this.ctlIsDropDownList.Name = "ctlIsDropDownList";
            this.ctlIsDropDownList.Size = new System.Drawing.Size(105, 19);
            this.ctlIsDropDownList.TabIndex = 2;
            this.ctlIsDropDownList.Text = "List values only";
            this.ctlIsDropDownList.UseVisualStyleBackColor = true;
            //
            // lblTextValuesAllowed
            //
            this.lblTextValuesAllowed.AutoSize = true;
            this.lblTextValuesAllowed.Location = new System.Drawing.Point(9, 3);
            this.lblTextValuesAllowed.Name = "lblTextValuesAllowed";
            this.lblTextValuesAllowed.Size = new System.Drawing.Size(111, 15);
            this.lblTextValuesAllowed.TabIndex = 0;
            this.lblTextValuesAllowed.Text = "Text values allowed:";
            //
            // bindList
            //
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentPropertyTypeNew);
            //
            // FormDocumentPropertyTypeAdd
            //
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormDocumentPropertyTypeAdd";
            this.ShowIcon = false;
            this.Text = "Add New Property Type";
            this.pnlMain.ResumeLayout(false);
            this.pnlDataType.ResumeLayout(false);
            this.pnlDataType.PerformLayout();
            this.pnlPropertyType.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.pnlDisplayName.ResumeLayout(false);
            this.pnlDisplayName.PerformLayout();
            this.pnlOptions.ResumeLayout(false);
            this.pnlOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridViewTextBoxColumn colDisplayName;
        private System.Windows.Forms.Panel pnlPropertyType;
        private System.Windows.Forms.Panel pnlDisplayName;
        private System.Windows.Forms.Panel pnlDataType;
        private System.Windows.Forms.LblHeadingMed lblSelectDataType;
        private System.Windows.Forms.CtlRadioButton ctlInteger;
        private System.Windows.Forms.CtlRadioButton ctlDate;
        private System.Windows.Forms.CtlRadioButton ctlText;
        private System.Windows.Forms.CtlRadioButton ctlDecimal;
        private System.Windows.Forms.CtlRadioButton ctlBool;
        private System.Windows.Forms.CtlRadioButton ctlMultilineText;
        private System.Windows.Forms.CtlRadioButton ctlUrl;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Panel pnlSearch;
        private System.Windows.Forms.LblHeadingMed lblSelectPropertyType;
        private Dravidor.Windows.SearchBox searchBox;
        private Dravidor.Windows.Grid grid;
        private System.Windows.Forms.BindingSource bindList;
        private System.Windows.Forms.LblLabel lblUrlAvailable;
        private System.Windows.Forms.LblLabel lblBoolAvailable;
        private System.Windows.Forms.LblLabel lblTextAvailable;
        private System.Windows.Forms.LblLabel lblMultilineTextAvailable;
        private System.Windows.Forms.LblLabel lblIntegerAvailable;
        private System.Windows.Forms.LblLabel lblDecimalAvailable;
        private System.Windows.Forms.LblLabel lblDateAvailable;
        private System.Windows.Forms.TxtTextBox txtDisplayName;
        private System.Windows.Forms.LblLabel lblDisplayName;
        private System.Windows.Forms.Panel pnlOptions;
        private Dravidor.Windows.CtlTextBoxMultilineEdit ctlListValues;
        private System.Windows.Forms.TxtCue txtListValues;
        private System.Windows.Forms.LblLabel lblListValues;
        private System.Windows.Forms.CtlRadioButton ctlNewValues;
        private System.Windows.Forms.CtlRadioButton ctlIsDropDownList;
        private System.Windows.Forms.LblLabel lblTextValuesAllowed;

        #endregion
    }
}

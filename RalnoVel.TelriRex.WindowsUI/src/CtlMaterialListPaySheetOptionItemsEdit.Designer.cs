namespace RalnoVel.TelriRex.WindowsUI {
    partial class CtlMaterialListPaySheetOptionItemsEdit {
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ctlDropTarget = new Dravidor.Windows.CtlFilesDropTarget();
            this.btnSaveAs = new System.Windows.Forms.BtnLightweight();
            this.btnOpen = new System.Windows.Forms.BtnLightweight();
            this.btnDelete = new System.Windows.Forms.BtnLightweight();
            this.btnAddNew = new System.Windows.Forms.BtnLightweight();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.Grid();
            this.pnlEdit = new System.Windows.Forms.Panel();
            this.lblFabricationCost = new System.Windows.Forms.LblLabel();
            this.txtFabricationCost = new System.Windows.Forms.TxtNumeric();
            this.lblDraftingCost = new System.Windows.Forms.LblLabel();
            this.txtDraftingCost = new System.Windows.Forms.TxtNumeric();
            this.chkHasKilogramsPerMetreRange = new System.Windows.Forms.ChkCheckBox();
            this.lblMaxKilogramsPerMetre = new System.Windows.Forms.LblLabel();
            this.ctlMaxKilogramsPerMetre = new System.Windows.Forms.CtlNumericUpDown();
            this.lblMinKilogramsPerMetre = new System.Windows.Forms.LblLabel();
            this.ctlMinKilogramsPerMetre = new System.Windows.Forms.CtlNumericUpDown();
            this.lblUnit = new System.Windows.Forms.LblLabel();
            this.cboUnit = new System.Windows.Forms.CboComboBox();
            this.lblKeyword = new System.Windows.Forms.LblLabel();
            this.txtKeyword = new System.Windows.Forms.TxtTextBox();
            this.lblDescription = new System.Windows.Forms.LblLabel();
            this.txtDescription = new System.Windows.Forms.TxtTextBox();
            this.lblNumber = new System.Windows.Forms.LblLabel();
            this.txtNumber = new System.Windows.Forms.TxtTextBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.chkLengthInRemark = new System.Windows.Forms.ChkCheckBox();
            this.pnlTop.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMaxKilogramsPerMetre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMinKilogramsPerMetre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlDropTarget
            // 
            this.ctlDropTarget.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.DragDrop16;
            this.ctlDropTarget.Location = new System.Drawing.Point(104, 6);
            this.ctlDropTarget.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ctlDropTarget.Name = "ctlDropTarget";
            this.ctlDropTarget.Size = new System.Drawing.Size(23, 23);
            this.ctlDropTarget.TabIndex = 4;
            this.ctlDropTarget.Text = " ";
            this.toolTip.SetToolTip(this.ctlDropTarget, "Drop options file here");
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Save16;
            this.btnSaveAs.IsLightweight = true;
            this.btnSaveAs.Location = new System.Drawing.Point(58, 6);
            this.btnSaveAs.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(23, 23);
            this.btnSaveAs.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnSaveAs, "Save options as...");
            // 
            // btnOpen
            // 
            this.btnOpen.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Open16;
            this.btnOpen.IsLightweight = true;
            this.btnOpen.Location = new System.Drawing.Point(81, 6);
            this.btnOpen.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(23, 23);
            this.btnOpen.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnOpen, "Open options file...");
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDelete.IsLightweight = true;
            this.btnDelete.Location = new System.Drawing.Point(29, 6);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 23);
            this.btnDelete.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnDelete, "Delete");
            this.btnDelete.Click += new System.EventHandler(this.Delete);
            // 
            // btnAddNew
            // 
            this.btnAddNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
            this.btnAddNew.IsLightweight = true;
            this.btnAddNew.Location = new System.Drawing.Point(6, 6);
            this.btnAddNew.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new System.Drawing.Size(23, 23);
            this.btnAddNew.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnAddNew, "Add new");
            this.btnAddNew.Click += new System.EventHandler(this.AddNew);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.ctlDropTarget);
            this.pnlTop.Controls.Add(this.btnSaveAs);
            this.pnlTop.Controls.Add(this.btnOpen);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Controls.Add(this.btnAddNew);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(640, 32);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 32);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.pnlGrid.Size = new System.Drawing.Size(640, 154);
            this.pnlGrid.TabIndex = 1;
            // 
            // grid
            // 
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(6, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(628, 154);
            this.grid.TabIndex = 2;
            // 
            // pnlEdit
            // 
            this.pnlEdit.Controls.Add(this.chkLengthInRemark);
            this.pnlEdit.Controls.Add(this.lblFabricationCost);
            this.pnlEdit.Controls.Add(this.txtFabricationCost);
            this.pnlEdit.Controls.Add(this.lblDraftingCost);
            this.pnlEdit.Controls.Add(this.txtDraftingCost);
            this.pnlEdit.Controls.Add(this.chkHasKilogramsPerMetreRange);
            this.pnlEdit.Controls.Add(this.lblMaxKilogramsPerMetre);
            this.pnlEdit.Controls.Add(this.ctlMaxKilogramsPerMetre);
            this.pnlEdit.Controls.Add(this.lblMinKilogramsPerMetre);
            this.pnlEdit.Controls.Add(this.ctlMinKilogramsPerMetre);
            this.pnlEdit.Controls.Add(this.lblUnit);
            this.pnlEdit.Controls.Add(this.cboUnit);
            this.pnlEdit.Controls.Add(this.lblKeyword);
            this.pnlEdit.Controls.Add(this.txtKeyword);
            this.pnlEdit.Controls.Add(this.lblDescription);
            this.pnlEdit.Controls.Add(this.txtDescription);
            this.pnlEdit.Controls.Add(this.lblNumber);
            this.pnlEdit.Controls.Add(this.txtNumber);
            this.pnlEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEdit.Enabled = false;
            this.pnlEdit.Location = new System.Drawing.Point(0, 186);
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.Size = new System.Drawing.Size(640, 294);
            this.pnlEdit.TabIndex = 2;
            // 
            // lblFabricationCost
            // 
            this.lblFabricationCost.AutoSize = true;
            this.lblFabricationCost.Location = new System.Drawing.Point(3, 268);
            this.lblFabricationCost.Name = "lblFabricationCost";
            this.lblFabricationCost.Size = new System.Drawing.Size(94, 15);
            this.lblFabricationCost.TabIndex = 16;
            this.lblFabricationCost.Text = "Fabrication cost:";
            // 
            // txtFabricationCost
            // 
            this.txtFabricationCost.AllowGroupSeparator = false;
            this.txtFabricationCost.Location = new System.Drawing.Point(150, 265);
            this.txtFabricationCost.Name = "txtFabricationCost";
            this.txtFabricationCost.Size = new System.Drawing.Size(75, 23);
            this.txtFabricationCost.TabIndex = 17;
            // 
            // lblDraftingCost
            // 
            this.lblDraftingCost.AutoSize = true;
            this.lblDraftingCost.Location = new System.Drawing.Point(3, 239);
            this.lblDraftingCost.Name = "lblDraftingCost";
            this.lblDraftingCost.Size = new System.Drawing.Size(78, 15);
            this.lblDraftingCost.TabIndex = 14;
            this.lblDraftingCost.Text = "Drafting cost:";
            // 
            // txtDraftingCost
            // 
            this.txtDraftingCost.AllowGroupSeparator = false;
            this.txtDraftingCost.Location = new System.Drawing.Point(150, 236);
            this.txtDraftingCost.Name = "txtDraftingCost";
            this.txtDraftingCost.Size = new System.Drawing.Size(75, 23);
            this.txtDraftingCost.TabIndex = 15;
            // 
            // chkHasKilogramsPerMetreRange
            // 
            this.chkHasKilogramsPerMetreRange.AutoSize = true;
            this.chkHasKilogramsPerMetreRange.FlatAppearance.BorderSize = 0;
            this.chkHasKilogramsPerMetreRange.Location = new System.Drawing.Point(6, 147);
            this.chkHasKilogramsPerMetreRange.Name = "chkHasKilogramsPerMetreRange";
            this.chkHasKilogramsPerMetreRange.Size = new System.Drawing.Size(166, 19);
            this.chkHasKilogramsPerMetreRange.TabIndex = 9;
            this.chkHasKilogramsPerMetreRange.Text = "Kilograms per metre range";
            this.chkHasKilogramsPerMetreRange.UseVisualStyleBackColor = true;
            // 
            // lblMaxKilogramsPerMetre
            // 
            this.lblMaxKilogramsPerMetre.AutoSize = true;
            this.lblMaxKilogramsPerMetre.Location = new System.Drawing.Point(21, 203);
            this.lblMaxKilogramsPerMetre.Name = "lblMaxKilogramsPerMetre";
            this.lblMaxKilogramsPerMetre.Size = new System.Drawing.Size(64, 15);
            this.lblMaxKilogramsPerMetre.TabIndex = 12;
            this.lblMaxKilogramsPerMetre.Text = "Maximum:";
            // 
            // ctlMaxKilogramsPerMetre
            // 
            this.ctlMaxKilogramsPerMetre.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.ctlMaxKilogramsPerMetre.Location = new System.Drawing.Point(150, 201);
            this.ctlMaxKilogramsPerMetre.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.ctlMaxKilogramsPerMetre.Name = "ctlMaxKilogramsPerMetre";
            this.ctlMaxKilogramsPerMetre.Size = new System.Drawing.Size(75, 23);
            this.ctlMaxKilogramsPerMetre.TabIndex = 13;
            // 
            // lblMinKilogramsPerMetre
            // 
            this.lblMinKilogramsPerMetre.AutoSize = true;
            this.lblMinKilogramsPerMetre.Location = new System.Drawing.Point(21, 174);
            this.lblMinKilogramsPerMetre.Name = "lblMinKilogramsPerMetre";
            this.lblMinKilogramsPerMetre.Size = new System.Drawing.Size(63, 15);
            this.lblMinKilogramsPerMetre.TabIndex = 10;
            this.lblMinKilogramsPerMetre.Text = "Minimum:";
            // 
            // ctlMinKilogramsPerMetre
            // 
            this.ctlMinKilogramsPerMetre.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.ctlMinKilogramsPerMetre.Location = new System.Drawing.Point(150, 172);
            this.ctlMinKilogramsPerMetre.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.ctlMinKilogramsPerMetre.Name = "ctlMinKilogramsPerMetre";
            this.ctlMinKilogramsPerMetre.Size = new System.Drawing.Size(75, 23);
            this.ctlMinKilogramsPerMetre.TabIndex = 11;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(3, 96);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(32, 15);
            this.lblUnit.TabIndex = 6;
            this.lblUnit.Text = "Unit:";
            // 
            // cboUnit
            // 
            this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.Location = new System.Drawing.Point(150, 93);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(230, 23);
            this.cboUnit.TabIndex = 7;
            // 
            // lblKeyword
            // 
            this.lblKeyword.AutoSize = true;
            this.lblKeyword.Location = new System.Drawing.Point(3, 67);
            this.lblKeyword.Name = "lblKeyword";
            this.lblKeyword.Size = new System.Drawing.Size(56, 15);
            this.lblKeyword.TabIndex = 4;
            this.lblKeyword.Text = "Keyword:";
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(150, 64);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(400, 23);
            this.txtKeyword.TabIndex = 5;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(3, 38);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(70, 15);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(150, 35);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(400, 23);
            this.txtDescription.TabIndex = 3;
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new System.Drawing.Point(3, 9);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(54, 15);
            this.lblNumber.TabIndex = 0;
            this.lblNumber.Text = "Number:";
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(150, 6);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(230, 23);
            this.txtNumber.TabIndex = 1;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.DataSource = this.bindList;
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Reports.MaterialListPaySheetOptionItem);
            // 
            // chkLengthInRemark
            // 
            this.chkLengthInRemark.AutoSize = true;
            this.chkLengthInRemark.FlatAppearance.BorderSize = 0;
            this.chkLengthInRemark.Location = new System.Drawing.Point(6, 122);
            this.chkLengthInRemark.Name = "chkLengthInRemark";
            this.chkLengthInRemark.Size = new System.Drawing.Size(127, 19);
            this.chkLengthInRemark.TabIndex = 8;
            this.chkLengthInRemark.Text = "Length is in remark";
            this.chkLengthInRemark.UseVisualStyleBackColor = true;
            // 
            // CtlMaterialListPaySheetOptionItemsEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlEdit);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlMaterialListPaySheetOptionItemsEdit";
            this.Size = new System.Drawing.Size(640, 480);
            this.pnlTop.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlEdit.ResumeLayout(false);
            this.pnlEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMaxKilogramsPerMetre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMinKilogramsPerMetre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ErrorProvider errorProvider;
        public System.Windows.Forms.BindingSource bindList;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Panel pnlEdit;
        private System.Windows.Forms.Panel pnlTop;
        private Dravidor.Windows.Grid grid;
        private System.Windows.Forms.LblLabel lblMaxKilogramsPerMetre;
        private System.Windows.Forms.CtlNumericUpDown ctlMaxKilogramsPerMetre;
        private System.Windows.Forms.LblLabel lblMinKilogramsPerMetre;
        private System.Windows.Forms.CtlNumericUpDown ctlMinKilogramsPerMetre;
        private System.Windows.Forms.LblLabel lblUnit;
        private System.Windows.Forms.CboComboBox cboUnit;
        private System.Windows.Forms.LblLabel lblKeyword;
        private System.Windows.Forms.TxtTextBox txtKeyword;
        private System.Windows.Forms.LblLabel lblDescription;
        private System.Windows.Forms.TxtTextBox txtDescription;
        private System.Windows.Forms.LblLabel lblNumber;
        private System.Windows.Forms.TxtTextBox txtNumber;
        private System.Windows.Forms.BtnLightweight btnDelete;
        private System.Windows.Forms.BtnLightweight btnAddNew;
        public System.Windows.Forms.BtnLightweight btnSaveAs;
        public System.Windows.Forms.BtnLightweight btnOpen;
        public Dravidor.Windows.CtlFilesDropTarget ctlDropTarget;
        private System.Windows.Forms.ChkCheckBox chkHasKilogramsPerMetreRange;
        private System.Windows.Forms.LblLabel lblFabricationCost;
        private System.Windows.Forms.TxtNumeric txtFabricationCost;
        private System.Windows.Forms.LblLabel lblDraftingCost;
        private System.Windows.Forms.TxtNumeric txtDraftingCost;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKeyword;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnitDisplay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMinKilogramsPerMetreDisplay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaxKilogramsPerMetreDisplay;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colIsLengthInRemark;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDraftingCost;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFabricationCost;
        private System.Windows.Forms.ChkCheckBox chkLengthInRemark;
    }
}

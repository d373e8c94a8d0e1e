namespace RalnoVel.TelriRex.WindowsUI.Controls
{
    public partial class CtlPhoneNumbers
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Panel pnlPhoneNumbersGrid;
        private Dravidor.Windows.Grid gridPhoneNumbers;
        private System.Windows.Forms.Panel pnlPhoneNumbersTop;
        private System.Windows.Forms.BtnLightweight btnNewPhoneNumber;
        private System.Windows.Forms.BtnLightweight btnDeletePhoneNumber;
        private System.Windows.Forms.Panel pnlPhoneNumbersBottom;
        private System.Windows.Forms.CboComboBox cboPhoneNumberDescription;
        private System.Windows.Forms.LblLabel lblExtension;
        private System.Windows.Forms.LblLabel lblPhoneNumberDescription;
        private System.Windows.Forms.LblLabel lblAreaCode;
        private System.Windows.Forms.TxtTextBox txtNumber;
        private System.Windows.Forms.TxtTextBox txtAreaCode;
        private System.Windows.Forms.LblLabel lblCountryCode;
        private System.Windows.Forms.TxtTextBox txtExtension;
        private System.Windows.Forms.TxtTextBox txtCountryCode;
        private System.Windows.Forms.LblLabel lblNumber;
        internal System.Windows.Forms.BindingSource bindPhoneNumbers;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.BtnLightweight btnMoveDown;
        private System.Windows.Forms.BtnLightweight btnMoveUp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisplay;
        private System.Windows.Forms.LblLabel lblPhoneNumber;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bindPhoneNumbers = new System.Windows.Forms.BindingSource(this.components);
            this.pnlPhoneNumbersGrid = new System.Windows.Forms.Panel();
            this.gridPhoneNumbers = new Dravidor.Windows.Grid();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisplay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlPhoneNumbersTop = new System.Windows.Forms.Panel();
            this.btnMoveDown = new System.Windows.Forms.BtnLightweight();
            this.btnMoveUp = new System.Windows.Forms.BtnLightweight();
            this.btnNewPhoneNumber = new System.Windows.Forms.BtnLightweight();
            this.btnDeletePhoneNumber = new System.Windows.Forms.BtnLightweight();
            this.pnlPhoneNumbersBottom = new System.Windows.Forms.Panel();
            this.lblPhoneNumber = new System.Windows.Forms.LblLabel();
            this.cboPhoneNumberDescription = new System.Windows.Forms.CboComboBox();
            this.lblExtension = new System.Windows.Forms.LblLabel();
            this.lblPhoneNumberDescription = new System.Windows.Forms.LblLabel();
            this.lblAreaCode = new System.Windows.Forms.LblLabel();
            this.txtNumber = new System.Windows.Forms.TxtTextBox();
            this.txtAreaCode = new System.Windows.Forms.TxtTextBox();
            this.lblCountryCode = new System.Windows.Forms.LblLabel();
            this.txtExtension = new System.Windows.Forms.TxtTextBox();
            this.txtCountryCode = new System.Windows.Forms.TxtTextBox();
            this.lblNumber = new System.Windows.Forms.LblLabel();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindPhoneNumbers)).BeginInit();
            this.pnlPhoneNumbersGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPhoneNumbers)).BeginInit();
            this.pnlPhoneNumbersTop.SuspendLayout();
            this.pnlPhoneNumbersBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // bindPhoneNumbers
            // 
            this.bindPhoneNumbers.AllowNew = true;
            this.bindPhoneNumbers.DataSource = typeof(RalnoVel.TelriRex.Business.IPhoneNumber);
            this.bindPhoneNumbers.CurrentChanged += new System.EventHandler(this.OnBindPhoneNumbersCurrentChanged);
            // 
            // pnlPhoneNumbersGrid
            // 
            this.pnlPhoneNumbersGrid.Controls.Add(this.gridPhoneNumbers);
            this.pnlPhoneNumbersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPhoneNumbersGrid.Location = new System.Drawing.Point(0, 32);
            this.pnlPhoneNumbersGrid.Name = "pnlPhoneNumbersGrid";
            this.pnlPhoneNumbersGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.pnlPhoneNumbersGrid.Size = new System.Drawing.Size(570, 139);
            this.pnlPhoneNumbersGrid.TabIndex = 4;
            // 
            // gridPhoneNumbers
            // 
            this.gridPhoneNumbers.AutoGenerateColumns = false;
            this.gridPhoneNumbers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDescription,
            this.colDisplay});
            this.gridPhoneNumbers.DataSource = this.bindPhoneNumbers;
            this.gridPhoneNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPhoneNumbers.Location = new System.Drawing.Point(6, 0);
            this.gridPhoneNumbers.Name = "gridPhoneNumbers";
            this.gridPhoneNumbers.Size = new System.Drawing.Size(558, 133);
            this.gridPhoneNumbers.TabIndex = 0;
            // 
            // colDescription
            // 
            this.colDescription.DataPropertyName = "Description";
            this.colDescription.HeaderText = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            this.colDescription.Width = 150;
            // 
            // colDisplay
            // 
            this.colDisplay.DataPropertyName = "Display";
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Consolas", 9F);
            this.colDisplay.DefaultCellStyle = dataGridViewCellStyle2;
            this.colDisplay.HeaderText = "Phone number";
            this.colDisplay.Name = "colDisplay";
            this.colDisplay.ReadOnly = true;
            this.colDisplay.Width = 200;
            // 
            // pnlPhoneNumbersTop
            // 
            this.pnlPhoneNumbersTop.Controls.Add(this.btnMoveDown);
            this.pnlPhoneNumbersTop.Controls.Add(this.btnMoveUp);
            this.pnlPhoneNumbersTop.Controls.Add(this.btnNewPhoneNumber);
            this.pnlPhoneNumbersTop.Controls.Add(this.btnDeletePhoneNumber);
            this.pnlPhoneNumbersTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPhoneNumbersTop.Location = new System.Drawing.Point(0, 0);
            this.pnlPhoneNumbersTop.Name = "pnlPhoneNumbersTop";
            this.pnlPhoneNumbersTop.Padding = new System.Windows.Forms.Padding(3);
            this.pnlPhoneNumbersTop.Size = new System.Drawing.Size(570, 32);
            this.pnlPhoneNumbersTop.TabIndex = 3;
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Enabled = false;
            this.btnMoveDown.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowDown16;
            this.btnMoveDown.IsLightweight = true;
            this.btnMoveDown.Location = new System.Drawing.Point(81, 6);
            this.btnMoveDown.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(23, 23);
            this.btnMoveDown.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnMoveDown, "Move down");
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.MoveDown);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Enabled = false;
            this.btnMoveUp.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowUp16;
            this.btnMoveUp.IsLightweight = true;
            this.btnMoveUp.Location = new System.Drawing.Point(58, 6);
            this.btnMoveUp.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(23, 23);
            this.btnMoveUp.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnMoveUp, "Move up");
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.MoveUp);
            // 
            // btnNewPhoneNumber
            // 
            this.btnNewPhoneNumber.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
            this.btnNewPhoneNumber.IsLightweight = true;
            this.btnNewPhoneNumber.Location = new System.Drawing.Point(6, 6);
            this.btnNewPhoneNumber.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btnNewPhoneNumber.Name = "btnNewPhoneNumber";
            this.btnNewPhoneNumber.Size = new System.Drawing.Size(23, 23);
            this.btnNewPhoneNumber.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnNewPhoneNumber, "Add new");
            this.btnNewPhoneNumber.UseVisualStyleBackColor = true;
            this.btnNewPhoneNumber.Click += new System.EventHandler(this.NewPhoneNumber);
            // 
            // btnDeletePhoneNumber
            // 
            this.btnDeletePhoneNumber.Enabled = false;
            this.btnDeletePhoneNumber.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDeletePhoneNumber.IsLightweight = true;
            this.btnDeletePhoneNumber.Location = new System.Drawing.Point(29, 6);
            this.btnDeletePhoneNumber.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnDeletePhoneNumber.Name = "btnDeletePhoneNumber";
            this.btnDeletePhoneNumber.Size = new System.Drawing.Size(23, 23);
            this.btnDeletePhoneNumber.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnDeletePhoneNumber, "Delete");
            this.btnDeletePhoneNumber.UseVisualStyleBackColor = true;
            this.btnDeletePhoneNumber.Click += new System.EventHandler(this.DeletePhoneNumber);
            // 
            // pnlPhoneNumbersBottom
            // 
            this.pnlPhoneNumbersBottom.Controls.Add(this.lblPhoneNumber);
            this.pnlPhoneNumbersBottom.Controls.Add(this.cboPhoneNumberDescription);
            this.pnlPhoneNumbersBottom.Controls.Add(this.lblExtension);
            this.pnlPhoneNumbersBottom.Controls.Add(this.lblPhoneNumberDescription);
            this.pnlPhoneNumbersBottom.Controls.Add(this.lblAreaCode);
            this.pnlPhoneNumbersBottom.Controls.Add(this.txtNumber);
            this.pnlPhoneNumbersBottom.Controls.Add(this.txtAreaCode);
            this.pnlPhoneNumbersBottom.Controls.Add(this.lblCountryCode);
            this.pnlPhoneNumbersBottom.Controls.Add(this.txtExtension);
            this.pnlPhoneNumbersBottom.Controls.Add(this.txtCountryCode);
            this.pnlPhoneNumbersBottom.Controls.Add(this.lblNumber);
            this.pnlPhoneNumbersBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPhoneNumbersBottom.Location = new System.Drawing.Point(0, 171);
            this.pnlPhoneNumbersBottom.Name = "pnlPhoneNumbersBottom";
            this.pnlPhoneNumbersBottom.Size = new System.Drawing.Size(570, 79);
            this.pnlPhoneNumbersBottom.TabIndex = 5;
            // 
            // lblPhoneNumber
            // 
            this.lblPhoneNumber.AutoSize = true;
            this.lblPhoneNumber.Location = new System.Drawing.Point(3, 52);
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            this.lblPhoneNumber.Size = new System.Drawing.Size(89, 15);
            this.lblPhoneNumber.TabIndex = 2;
            this.lblPhoneNumber.Text = "Phone number:";
            // 
            // cboPhoneNumberDescription
            // 
            this.cboPhoneNumberDescription.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboPhoneNumberDescription.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboPhoneNumberDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindPhoneNumbers, "Description", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboPhoneNumberDescription.DisplayMember = "Description";
            this.cboPhoneNumberDescription.Enabled = false;
            this.cboPhoneNumberDescription.FormattingEnabled = true;
            this.cboPhoneNumberDescription.Location = new System.Drawing.Point(150, 3);
            this.cboPhoneNumberDescription.MaxLength = 50;
            this.cboPhoneNumberDescription.Name = "cboPhoneNumberDescription";
            this.cboPhoneNumberDescription.Size = new System.Drawing.Size(400, 23);
            this.cboPhoneNumberDescription.TabIndex = 1;
            this.cboPhoneNumberDescription.ValueMember = "Description";
            // 
            // lblExtension
            // 
            this.lblExtension.AutoSize = true;
            this.lblExtension.Location = new System.Drawing.Point(435, 32);
            this.lblExtension.Name = "lblExtension";
            this.lblExtension.Size = new System.Drawing.Size(60, 15);
            this.lblExtension.TabIndex = 8;
            this.lblExtension.Text = "Extension:";
            // 
            // lblPhoneNumberDescription
            // 
            this.lblPhoneNumberDescription.AutoSize = true;
            this.lblPhoneNumberDescription.Location = new System.Drawing.Point(3, 6);
            this.lblPhoneNumberDescription.Name = "lblPhoneNumberDescription";
            this.lblPhoneNumberDescription.Size = new System.Drawing.Size(70, 15);
            this.lblPhoneNumberDescription.TabIndex = 0;
            this.lblPhoneNumberDescription.Text = "Description:";
            // 
            // lblAreaCode
            // 
            this.lblAreaCode.AutoSize = true;
            this.lblAreaCode.Location = new System.Drawing.Point(223, 32);
            this.lblAreaCode.Name = "lblAreaCode";
            this.lblAreaCode.Size = new System.Drawing.Size(34, 15);
            this.lblAreaCode.TabIndex = 4;
            this.lblAreaCode.Text = "Area:";
            // 
            // txtNumber
            // 
            this.txtNumber.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindPhoneNumbers, "Number", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtNumber.Editable = true;
            this.txtNumber.Enabled = false;
            this.txtNumber.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtNumber.Location = new System.Drawing.Point(302, 50);
            this.txtNumber.Margin = new System.Windows.Forms.Padding(3, 3, 13, 6);
            this.txtNumber.MaxLength = 30;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(120, 22);
            this.txtNumber.TabIndex = 7;
            // 
            // txtAreaCode
            // 
            this.txtAreaCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindPhoneNumbers, "AreaCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAreaCode.Editable = true;
            this.txtAreaCode.Enabled = false;
            this.txtAreaCode.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtAreaCode.Location = new System.Drawing.Point(226, 50);
            this.txtAreaCode.Margin = new System.Windows.Forms.Padding(3, 3, 13, 6);
            this.txtAreaCode.MaxLength = 6;
            this.txtAreaCode.Name = "txtAreaCode";
            this.txtAreaCode.Size = new System.Drawing.Size(60, 22);
            this.txtAreaCode.TabIndex = 5;
            // 
            // lblCountryCode
            // 
            this.lblCountryCode.AutoSize = true;
            this.lblCountryCode.Location = new System.Drawing.Point(147, 32);
            this.lblCountryCode.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblCountryCode.Name = "lblCountryCode";
            this.lblCountryCode.Size = new System.Drawing.Size(53, 15);
            this.lblCountryCode.TabIndex = 2;
            this.lblCountryCode.Text = "Country:";
            // 
            // txtExtension
            // 
            this.txtExtension.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindPhoneNumbers, "Extension", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtExtension.Editable = true;
            this.txtExtension.Enabled = false;
            this.txtExtension.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtExtension.Location = new System.Drawing.Point(438, 50);
            this.txtExtension.Margin = new System.Windows.Forms.Padding(3, 3, 13, 6);
            this.txtExtension.MaxLength = 6;
            this.txtExtension.Name = "txtExtension";
            this.txtExtension.Size = new System.Drawing.Size(60, 22);
            this.txtExtension.TabIndex = 9;
            // 
            // txtCountryCode
            // 
            this.txtCountryCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindPhoneNumbers, "CountryCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtCountryCode.Editable = true;
            this.txtCountryCode.Enabled = false;
            this.txtCountryCode.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtCountryCode.Location = new System.Drawing.Point(150, 50);
            this.txtCountryCode.Margin = new System.Windows.Forms.Padding(3, 3, 13, 6);
            this.txtCountryCode.MaxLength = 6;
            this.txtCountryCode.Name = "txtCountryCode";
            this.txtCountryCode.Size = new System.Drawing.Size(60, 22);
            this.txtCountryCode.TabIndex = 3;
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new System.Drawing.Point(299, 32);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(54, 15);
            this.lblNumber.TabIndex = 6;
            this.lblNumber.Text = "Number:";
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.DataSource = this.bindPhoneNumbers;
            // 
            // CtlPhoneNumbers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.Controls.Add(this.pnlPhoneNumbersGrid);
            this.Controls.Add(this.pnlPhoneNumbersTop);
            this.Controls.Add(this.pnlPhoneNumbersBottom);
            this.Name = "CtlPhoneNumbers";
            this.Size = new System.Drawing.Size(570, 250);
            ((System.ComponentModel.ISupportInitialize)(this.bindPhoneNumbers)).EndInit();
            this.pnlPhoneNumbersGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPhoneNumbers)).EndInit();
            this.pnlPhoneNumbersTop.ResumeLayout(false);
            this.pnlPhoneNumbersBottom.ResumeLayout(false);
            this.pnlPhoneNumbersBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

namespace RalnoVel.TelriRex.WindowsUI
{
	partial class CtlDocumentClassPropertiesEdit
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnMoveDown = new System.Windows.Forms.BtnLightweight();
			this.btnMoveUp = new System.Windows.Forms.BtnLightweight();
			this.lblDataType = new System.Windows.Forms.LblLabel();
			this.btnAdd = new System.Windows.Forms.BtnLightweight();
			this.btnRemove = new System.Windows.Forms.BtnLightweight();
			this.pnlProperties = new System.Windows.Forms.Panel();
			this.pnlPropertiesGrid = new System.Windows.Forms.Panel();
			this.grid = new Dravidor.Windows.Grid();
			this.pnlPropertiesBottom = new System.Windows.Forms.Panel();
			this.txtName = new System.Windows.Forms.TxtTextBox();
			this.lblName = new System.Windows.Forms.LblLabel();
			this.pnlPropertiesTop = new System.Windows.Forms.Panel();
			this.lblSpacer = new System.Windows.Forms.LblLabel();
			this.searchBox = new Dravidor.Windows.SearchBox();
			this.bindProperties = new System.Windows.Forms.BindingSource(this.components);
			this.lblDisplayName = new System.Windows.Forms.LblLabel();
			this.txtDisplayName = new System.Windows.Forms.TxtTextBox();
			this.chkIsRequired = new System.Windows.Forms.ChkToggle();
			this.lblRequired = new System.Windows.Forms.LblLabel();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.pnlProperties.SuspendLayout();
			this.pnlPropertiesGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlPropertiesBottom.SuspendLayout();
			this.pnlPropertiesTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindProperties)).BeginInit();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider.ContainerControl = this;
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnMoveDown.Image = Properties.Resources.ArrowDown16;
			this.btnMoveDown.IsLightweight = true;
			this.btnMoveDown.Location = new System.Drawing.Point(81, 0);
			this.btnMoveDown.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(23, 23);
			this.btnMoveDown.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnMoveDown, "Move down (Ctrl + D)");
			this.btnMoveDown.UseVisualStyleBackColor = true;
			this.btnMoveDown.Click += new System.EventHandler(this.MoveDown);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnMoveUp.Image = Properties.Resources.ArrowUp16;
			this.btnMoveUp.IsLightweight = true;
			this.btnMoveUp.Location = new System.Drawing.Point(58, 0);
			this.btnMoveUp.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(23, 23);
			this.btnMoveUp.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnMoveUp, "Move up (Ctrl + U)");
			this.btnMoveUp.UseVisualStyleBackColor = true;
			this.btnMoveUp.Click += new System.EventHandler(this.MoveUp);
			// 
			// lblDataType
			// 
			this.lblDataType.AutoSize = true;
			this.lblDataType.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblDataType.Location = new System.Drawing.Point(403, 9);
			this.lblDataType.Name = "lblDataType";
			this.lblDataType.Size = new System.Drawing.Size(65, 15);
			this.lblDataType.TabIndex = 2;
			this.lblDataType.Text = "(Data type)";
			this.toolTip.SetToolTip(this.lblDataType, "Data type");
			// 
			// btnAdd
			// 
			this.btnAdd.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnAdd.Image = Properties.Resources.Plus16;
			this.btnAdd.IsLightweight = true;
			this.btnAdd.Location = new System.Drawing.Point(6, 0);
			this.btnAdd.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(23, 23);
			this.btnAdd.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnAdd, "Add property...");
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.AddNew);
			// 
			// btnRemove
			// 
			this.btnRemove.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnRemove.Image = Properties.Resources.Delete16;
			this.btnRemove.IsLightweight = true;
			this.btnRemove.Location = new System.Drawing.Point(29, 0);
			this.btnRemove.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(23, 23);
			this.btnRemove.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnRemove, "Remove property");
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.Remove);
			// 
			// pnlProperties
			// 
			this.pnlProperties.Controls.Add(this.pnlPropertiesGrid);
			this.pnlProperties.Controls.Add(this.pnlPropertiesBottom);
			this.pnlProperties.Controls.Add(this.pnlPropertiesTop);
			this.pnlProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlProperties.Location = new System.Drawing.Point(0, 0);
			this.pnlProperties.Name = "pnlProperties";
			this.pnlProperties.Size = new System.Drawing.Size(480, 360);
			this.pnlProperties.TabIndex = 1;
			// 
			// pnlPropertiesGrid
			// 
			this.pnlPropertiesGrid.Controls.Add(this.grid);
			this.pnlPropertiesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPropertiesGrid.Location = new System.Drawing.Point(0, 23);
			this.pnlPropertiesGrid.Name = "pnlPropertiesGrid";
			this.pnlPropertiesGrid.Padding = new System.Windows.Forms.Padding(6, 3, 6, 0);
			this.pnlPropertiesGrid.Size = new System.Drawing.Size(480, 250);
			this.pnlPropertiesGrid.TabIndex = 1;
			// 
			// grid
			// 
			this.grid.AllowUserToOrderColumns = false;
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(6, 3);
			this.grid.MultiSelect = true;
			this.grid.Name = "grid";
			this.grid.ReadOnly = false;
			this.grid.Size = new System.Drawing.Size(468, 247);
			this.grid.TabIndex = 1;
			// 
			// pnlPropertiesBottom
			// 
			this.pnlPropertiesBottom.Controls.Add(this.lblRequired);
			this.pnlPropertiesBottom.Controls.Add(this.chkIsRequired);
			this.pnlPropertiesBottom.Controls.Add(this.lblDataType);
			this.pnlPropertiesBottom.Controls.Add(this.txtDisplayName);
			this.pnlPropertiesBottom.Controls.Add(this.lblDisplayName);
			this.pnlPropertiesBottom.Controls.Add(this.txtName);
			this.pnlPropertiesBottom.Controls.Add(this.lblName);
			this.pnlPropertiesBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlPropertiesBottom.Location = new System.Drawing.Point(0, 273);
			this.pnlPropertiesBottom.Name = "pnlPropertiesBottom";
			this.pnlPropertiesBottom.Size = new System.Drawing.Size(480, 87);
			this.pnlPropertiesBottom.TabIndex = 2;
			// 
			// txtName
			// 
			this.txtName.Editable = false;
			this.txtName.Location = new System.Drawing.Point(150, 6);
			this.txtName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtName.MaxLength = 50;
			this.txtName.Name = "txtName";
			this.txtName.ReadOnly = true;
			this.txtName.Size = new System.Drawing.Size(250, 23);
			this.txtName.TabIndex = 1;
			this.txtName.TabStop = false;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(3, 9);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(42, 15);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name:";
			// 
			// pnlPropertiesTop
			// 
			this.pnlPropertiesTop.Controls.Add(this.btnMoveDown);
			this.pnlPropertiesTop.Controls.Add(this.btnMoveUp);
			this.pnlPropertiesTop.Controls.Add(this.lblSpacer);
			this.pnlPropertiesTop.Controls.Add(this.btnRemove);
			this.pnlPropertiesTop.Controls.Add(this.btnAdd);
			this.pnlPropertiesTop.Controls.Add(this.searchBox);
			this.pnlPropertiesTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPropertiesTop.Location = new System.Drawing.Point(0, 0);
			this.pnlPropertiesTop.Name = "pnlPropertiesTop";
			this.pnlPropertiesTop.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
			this.pnlPropertiesTop.Size = new System.Drawing.Size(480, 23);
			this.pnlPropertiesTop.TabIndex = 0;
			// 
			// lblSpacer
			// 
			this.lblSpacer.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSpacer.Location = new System.Drawing.Point(52, 0);
			this.lblSpacer.Name = "lblSpacer";
			this.lblSpacer.Size = new System.Drawing.Size(6, 23);
			this.lblSpacer.TabIndex = 2;
			// 
			// searchBox
			// 
			this.searchBox.BackColor = System.Drawing.Color.Transparent;
			this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.searchBox.Location = new System.Drawing.Point(244, 0);
			this.searchBox.Margin = new System.Windows.Forms.Padding(3, 6, 12, 3);
			this.searchBox.MinimumSize = new System.Drawing.Size(230, 23);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new System.Drawing.Size(230, 23);
			this.searchBox.TabIndex = 10;
			// 
			// bindProperties
			// 
			this.bindProperties.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentClassProperty);
			// 
			// lblDisplayName
			// 
			this.lblDisplayName.AutoSize = true;
			this.lblDisplayName.Location = new System.Drawing.Point(3, 38);
			this.lblDisplayName.Name = "lblDisplayName";
			this.lblDisplayName.Size = new System.Drawing.Size(81, 15);
			this.lblDisplayName.TabIndex = 3;
			this.lblDisplayName.Text = "Display name:";
			// 
			// txtDisplayName
			// 
			this.txtDisplayName.Editable = false;
			this.errorProvider.SetIconPadding(this.txtDisplayName, 23);
			this.txtDisplayName.Location = new System.Drawing.Point(150, 35);
			this.txtDisplayName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtDisplayName.MaxLength = 50;
			this.txtDisplayName.Name = "txtDisplayName";
			this.txtDisplayName.ReadOnly = true;
			this.txtDisplayName.Size = new System.Drawing.Size(250, 23);
			this.txtDisplayName.TabIndex = 4;
			// 
			// chkIsRequired
			// 
			this.chkIsRequired.Location = new System.Drawing.Point(150, 64);
			this.chkIsRequired.Name = "chkIsRequired";
			this.chkIsRequired.Size = new System.Drawing.Size(75, 23);
			this.chkIsRequired.TabIndex = 6;
			this.chkIsRequired.Text = "No";
			this.chkIsRequired.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
			this.chkIsRequired.UseVisualStyleBackColor = true;
			// 
			// lblRequired
			// 
			this.lblRequired.AutoSize = true;
			this.lblRequired.Location = new System.Drawing.Point(3, 68);
			this.lblRequired.Name = "lblRequired";
			this.lblRequired.Size = new System.Drawing.Size(57, 15);
			this.lblRequired.TabIndex = 5;
			this.lblRequired.Text = "Required:";
			// 
			// CtlDocumentClassPropertiesEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlProperties);
			this.Name = "CtlDocumentClassPropertiesEdit";
			this.Size = new System.Drawing.Size(480, 360);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.pnlProperties.ResumeLayout(false);
			this.pnlPropertiesGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlPropertiesBottom.ResumeLayout(false);
			this.pnlPropertiesBottom.PerformLayout();
			this.pnlPropertiesTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindProperties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Panel pnlProperties;
		private System.Windows.Forms.Panel pnlPropertiesGrid;
		private Dravidor.Windows.Grid grid;
		private System.Windows.Forms.Panel pnlPropertiesBottom;
		private System.Windows.Forms.TxtTextBox txtName;
		private System.Windows.Forms.LblLabel lblName;
		private System.Windows.Forms.Panel pnlPropertiesTop;
		private System.Windows.Forms.BtnLightweight btnMoveDown;
		private System.Windows.Forms.BtnLightweight btnMoveUp;
		public System.Windows.Forms.BindingSource bindProperties;
		private System.Windows.Forms.LblLabel lblDataType;
		private Dravidor.Windows.SearchBox searchBox;
		private System.Windows.Forms.LblLabel lblSpacer;
		private System.Windows.Forms.BtnLightweight btnRemove;
		private System.Windows.Forms.BtnLightweight btnAdd;
		private System.Windows.Forms.LblLabel lblRequired;
		private System.Windows.Forms.ChkToggle chkIsRequired;
		private System.Windows.Forms.TxtTextBox txtDisplayName;
		private System.Windows.Forms.LblLabel lblDisplayName;
	}
}

namespace RalnoVel.TelriRex.WindowsUI
{
	partial class FormCompanyEdit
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabs = new System.Windows.Forms.TabControl();
			this.tabCompany = new System.Windows.Forms.TabPage();
			this.pnlCompany = new System.Windows.Forms.Panel();
			this.ctlUrlDropTarget = new Dravidor.Windows.CtlFilesDropTarget();
			this.lnkCreateCompanyFolder = new System.Windows.Forms.LnkLabel();
			this.ctlFolder = new Dravidor.Cooperative.WindowsUI.CtlFolderEditor();
			this.ctlCategory = new Dravidor.Windows.CtlVirtualFolderEdit();
			this.lblCategory = new System.Windows.Forms.LblLabel();
			this.lblFolder = new System.Windows.Forms.LblLabel();
			this.lblArchived = new System.Windows.Forms.LblLabel();
			this.chkIsArchived = new System.Windows.Forms.ChkToggle();
			this.txtId = new System.Windows.Forms.TxtTextBox();
			this.txtABN = new System.Windows.Forms.MaskedTextBox();
			this.btnOpenWebsite = new System.Windows.Forms.BtnLightweight();
			this.txtWebsite = new System.Windows.Forms.TxtTextBox();
			this.lblName = new System.Windows.Forms.LblLabel();
			this.txtName = new System.Windows.Forms.TxtTextBox();
			this.lblWebsite = new System.Windows.Forms.LblLabel();
			this.lblId = new System.Windows.Forms.LblLabel();
			this.lblABN = new System.Windows.Forms.LblLabel();
			this.tabTagsNotes = new System.Windows.Forms.TabPage();
			this.ctlTagsNotesEdit = new CtlTagsNotesEdit();
			this.tabPhoneNumbers = new System.Windows.Forms.TabPage();
			this.ctlPhoneNumbers = new RalnoVel.TelriRex.WindowsUI.Controls.CtlPhoneNumbers();
			this.tabEmailAddresses = new System.Windows.Forms.TabPage();
			this.ctlEmailAddresses = new RalnoVel.TelriRex.WindowsUI.Controls.CtlEmailAddresses();
			this.tabAddresses = new System.Windows.Forms.TabPage();
			this.pnlAddressesGrid = new System.Windows.Forms.Panel();
			this.gridAddresses = new Dravidor.Windows.Grid();
			this.colAddressDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAddressDisplay = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bindAddresses = new System.Windows.Forms.BindingSource(this.components);
			this.pnlAddressesTop = new System.Windows.Forms.Panel();
			this.btnMoveDownAddress = new System.Windows.Forms.BtnLightweight();
			this.btnMoveUpAddress = new System.Windows.Forms.BtnLightweight();
			this.btnNewAddress = new System.Windows.Forms.BtnLightweight();
			this.btnDeleteAddress = new System.Windows.Forms.BtnLightweight();
			this.pnlAddressesBottom = new System.Windows.Forms.Panel();
			this.ctlLocalitySelect = new Dravidor.Windows.Csla.CtlLocalitySelect();
			this.txtPostCode = new System.Windows.Forms.TxtTextBox();
			this.lblPostCode = new System.Windows.Forms.LblLabel();
			this.txtState = new System.Windows.Forms.TxtTextBox();
			this.lblState = new System.Windows.Forms.LblLabel();
			this.txtLine3 = new System.Windows.Forms.TxtTextBox();
			this.txtLine2 = new System.Windows.Forms.TxtTextBox();
			this.txtLine1 = new System.Windows.Forms.TxtTextBox();
			this.cboCountryCode = new System.Windows.Forms.CboComboBox();
			this.bindCountry = new System.Windows.Forms.BindingSource(this.components);
			this.cboAddressDescription = new System.Windows.Forms.CboComboBox();
			this.lblLocality = new System.Windows.Forms.LblLabel();
			this.lblLine3 = new System.Windows.Forms.LblLabel();
			this.lblLine2 = new System.Windows.Forms.LblLabel();
			this.lblLine1 = new System.Windows.Forms.LblLabel();
			this.lblCountry = new System.Windows.Forms.LblLabel();
			this.lblAddressDescription = new System.Windows.Forms.LblLabel();
			this.txtLocality = new System.Windows.Forms.TxtTextBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.errorProviderAddresses = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.tabs.SuspendLayout();
			this.tabCompany.SuspendLayout();
			this.pnlCompany.SuspendLayout();
			this.tabTagsNotes.SuspendLayout();
			this.tabPhoneNumbers.SuspendLayout();
			this.tabEmailAddresses.SuspendLayout();
			this.tabAddresses.SuspendLayout();
			this.pnlAddressesGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridAddresses)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindAddresses)).BeginInit();
			this.pnlAddressesTop.SuspendLayout();
			this.pnlAddressesBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindCountry)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderAddresses)).BeginInit();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.Company);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.tabs);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 10, 5);
			this.pnlMain.Size = new System.Drawing.Size(784, 526);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
			// 
			// tabs
			// 
			this.tabs.Controls.Add(this.tabCompany);
			this.tabs.Controls.Add(this.tabTagsNotes);
			this.tabs.Controls.Add(this.tabPhoneNumbers);
			this.tabs.Controls.Add(this.tabEmailAddresses);
			this.tabs.Controls.Add(this.tabAddresses);
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.Location = new System.Drawing.Point(12, 12);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(762, 509);
			this.tabs.TabIndex = 0;
			// 
			// tabCompany
			// 
			this.tabCompany.AutoScroll = true;
			this.tabCompany.Controls.Add(this.pnlCompany);
			this.tabCompany.Location = new System.Drawing.Point(4, 24);
			this.tabCompany.Name = "tabCompany";
			this.tabCompany.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabCompany.Size = new System.Drawing.Size(754, 481);
			this.tabCompany.TabIndex = 0;
			this.tabCompany.Text = "Company";
			this.tabCompany.UseVisualStyleBackColor = true;
			// 
			// pnlCompany
			// 
			this.pnlCompany.Controls.Add(this.ctlUrlDropTarget);
			this.pnlCompany.Controls.Add(this.lnkCreateCompanyFolder);
			this.pnlCompany.Controls.Add(this.ctlFolder);
			this.pnlCompany.Controls.Add(this.ctlCategory);
			this.pnlCompany.Controls.Add(this.lblCategory);
			this.pnlCompany.Controls.Add(this.lblFolder);
			this.pnlCompany.Controls.Add(this.lblArchived);
			this.pnlCompany.Controls.Add(this.chkIsArchived);
			this.pnlCompany.Controls.Add(this.txtId);
			this.pnlCompany.Controls.Add(this.txtABN);
			this.pnlCompany.Controls.Add(this.btnOpenWebsite);
			this.pnlCompany.Controls.Add(this.txtWebsite);
			this.pnlCompany.Controls.Add(this.lblName);
			this.pnlCompany.Controls.Add(this.txtName);
			this.pnlCompany.Controls.Add(this.lblWebsite);
			this.pnlCompany.Controls.Add(this.lblId);
			this.pnlCompany.Controls.Add(this.lblABN);
			this.pnlCompany.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCompany.Location = new System.Drawing.Point(0, 2);
			this.pnlCompany.Name = "pnlCompany";
			this.pnlCompany.Size = new System.Drawing.Size(752, 478);
			this.pnlCompany.TabIndex = 0;
			// 
			// ctlUrlDropTarget
			// 
			this.ctlUrlDropTarget.AutoSize = true;
			this.ctlUrlDropTarget.Location = new System.Drawing.Point(150, 308);
			this.ctlUrlDropTarget.MinimumSize = new System.Drawing.Size(0, 23);
			this.ctlUrlDropTarget.Name = "ctlUrlDropTarget";
			this.ctlUrlDropTarget.Size = new System.Drawing.Size(126, 23);
			this.ctlUrlDropTarget.TabIndex = 14;
			this.ctlUrlDropTarget.Text = "Drop website URL here";
			// 
			// lnkCreateCompanyFolder
			// 
			this.lnkCreateCompanyFolder.AutoSize = true;
			this.lnkCreateCompanyFolder.Location = new System.Drawing.Point(147, 220);
			this.lnkCreateCompanyFolder.Margin = new System.Windows.Forms.Padding(3);
			this.lnkCreateCompanyFolder.Name = "lnkCreateCompanyFolder";
			this.lnkCreateCompanyFolder.Size = new System.Drawing.Size(128, 15);
			this.lnkCreateCompanyFolder.TabIndex = 8;
			this.lnkCreateCompanyFolder.TabStop = true;
			this.lnkCreateCompanyFolder.Text = "Create company folder";
			this.lnkCreateCompanyFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CreateCompanyFolder);
			// 
			// ctlFolder
			// 
			this.ctlFolder.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlFolder.Location = new System.Drawing.Point(150, 147);
			this.ctlFolder.Name = "ctlFolder";
			this.ctlFolder.Size = new System.Drawing.Size(520, 67);
			this.ctlFolder.TabIndex = 7;
			// 
			// ctlCategory
			// 
			this.ctlCategory.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlCategory.Location = new System.Drawing.Point(150, 35);
			this.ctlCategory.Name = "ctlCategory";
			this.ctlCategory.Size = new System.Drawing.Size(439, 77);
			this.ctlCategory.TabIndex = 3;
			this.ctlCategory.Value = "";
			// 
			// lblCategory
			// 
			this.lblCategory.AutoSize = true;
			this.lblCategory.Location = new System.Drawing.Point(3, 38);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(58, 15);
			this.lblCategory.TabIndex = 2;
			this.lblCategory.Text = "Category:";
			// 
			// lblFolder
			// 
			this.lblFolder.AutoSize = true;
			this.lblFolder.Location = new System.Drawing.Point(3, 147);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(43, 15);
			this.lblFolder.TabIndex = 6;
			this.lblFolder.Text = "Folder:";
			// 
			// lblArchived
			// 
			this.lblArchived.AutoSize = true;
			this.lblArchived.Location = new System.Drawing.Point(3, 341);
			this.lblArchived.Name = "lblArchived";
			this.lblArchived.Size = new System.Drawing.Size(57, 15);
			this.lblArchived.TabIndex = 15;
			this.lblArchived.Text = "Archived:";
			// 
			// chkIsArchived
			// 
			this.chkIsArchived.BackColor = System.Drawing.SystemColors.Control;
			this.chkIsArchived.Location = new System.Drawing.Point(150, 337);
			this.chkIsArchived.Name = "chkIsArchived";
			this.chkIsArchived.Size = new System.Drawing.Size(75, 23);
			this.chkIsArchived.TabIndex = 16;
			this.chkIsArchived.Text = "No";
			this.chkIsArchived.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
			this.chkIsArchived.UseVisualStyleBackColor = false;
			// 
			// txtId
			// 
			this.txtId.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Id", true));
			this.txtId.Editable = false;
			this.txtId.Location = new System.Drawing.Point(150, 6);
			this.txtId.Name = "txtId";
			this.txtId.ReadOnly = true;
			this.txtId.Size = new System.Drawing.Size(230, 23);
			this.txtId.TabIndex = 100;
			this.txtId.TabStop = false;
			// 
			// txtABN
			// 
			this.txtABN.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "ABN", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtABN.Font = new System.Drawing.Font("Consolas", 9F);
			this.txtABN.Location = new System.Drawing.Point(150, 253);
			this.txtABN.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
			this.txtABN.Mask = "00 000 000 000";
			this.txtABN.Name = "txtABN";
			this.txtABN.Size = new System.Drawing.Size(230, 22);
			this.txtABN.TabIndex = 10;
			this.txtABN.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			this.toolTip.SetToolTip(this.txtABN, "Australian Business Number");
			// 
			// btnOpenWebsite
			// 
			this.btnOpenWebsite.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindObject, "HasValidWebsite", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.btnOpenWebsite.Image = RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowRight16;
			this.btnOpenWebsite.IsLightweight = true;
			this.btnOpenWebsite.Location = new System.Drawing.Point(550, 282);
			this.btnOpenWebsite.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnOpenWebsite.Name = "btnOpenWebsite";
			this.btnOpenWebsite.Size = new System.Drawing.Size(23, 23);
			this.btnOpenWebsite.TabIndex = 13;
			this.toolTip.SetToolTip(this.btnOpenWebsite, "Open website");
			this.btnOpenWebsite.UseVisualStyleBackColor = true;
			this.btnOpenWebsite.Click += new System.EventHandler(this.OpenWebsite);
			// 
			// txtWebsite
			// 
			this.txtWebsite.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Website", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtWebsite.Editable = true;
			this.ewiProvider.SetIconPadding(this.txtWebsite, 23);
			this.txtWebsite.Location = new System.Drawing.Point(150, 282);
			this.txtWebsite.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtWebsite.MaxLength = 255;
			this.txtWebsite.Name = "txtWebsite";
			this.txtWebsite.Size = new System.Drawing.Size(400, 23);
			this.txtWebsite.TabIndex = 12;
			this.txtWebsite.TextChanged += new System.EventHandler(this.OnWebsiteTextChanged);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(3, 121);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(42, 15);
			this.lblName.TabIndex = 4;
			this.lblName.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.Editable = true;
			this.txtName.Location = new System.Drawing.Point(150, 118);
			this.txtName.MaxLength = 100;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(400, 23);
			this.txtName.TabIndex = 5;
			// 
			// lblWebsite
			// 
			this.lblWebsite.AutoSize = true;
			this.lblWebsite.Location = new System.Drawing.Point(3, 285);
			this.lblWebsite.Name = "lblWebsite";
			this.lblWebsite.Size = new System.Drawing.Size(107, 15);
			this.lblWebsite.TabIndex = 11;
			this.lblWebsite.Text = "Website (optional):";
			// 
			// lblId
			// 
			this.lblId.AutoSize = true;
			this.lblId.Location = new System.Drawing.Point(3, 9);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(20, 15);
			this.lblId.TabIndex = 0;
			this.lblId.Text = "Id:";
			// 
			// lblABN
			// 
			this.lblABN.AutoSize = true;
			this.lblABN.Location = new System.Drawing.Point(3, 256);
			this.lblABN.Name = "lblABN";
			this.lblABN.Size = new System.Drawing.Size(89, 15);
			this.lblABN.TabIndex = 9;
			this.lblABN.Text = "ABN (optional):";
			this.toolTip.SetToolTip(this.lblABN, "Australian Business Number");
			// 
			// tabTagsNotes
			// 
			this.tabTagsNotes.Controls.Add(this.ctlTagsNotesEdit);
			this.tabTagsNotes.Location = new System.Drawing.Point(4, 24);
			this.tabTagsNotes.Name = "tabTagsNotes";
			this.tabTagsNotes.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabTagsNotes.Size = new System.Drawing.Size(754, 481);
			this.tabTagsNotes.TabIndex = 5;
			this.tabTagsNotes.Text = "Tags + notes";
			this.tabTagsNotes.UseVisualStyleBackColor = true;
			// 
			// ctlTagsNotesEdit
			// 
			this.ctlTagsNotesEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlTagsNotesEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlTagsNotesEdit.Location = new System.Drawing.Point(0, 2);
			this.ctlTagsNotesEdit.Name = "ctlTagsNotesEdit";
			this.ctlTagsNotesEdit.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.ctlTagsNotesEdit.Size = new System.Drawing.Size(752, 478);
			this.ctlTagsNotesEdit.TabIndex = 0;
			// 
			// tabPhoneNumbers
			// 
			this.tabPhoneNumbers.Controls.Add(this.ctlPhoneNumbers);
			this.tabPhoneNumbers.Location = new System.Drawing.Point(4, 24);
			this.tabPhoneNumbers.Name = "tabPhoneNumbers";
			this.tabPhoneNumbers.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabPhoneNumbers.Size = new System.Drawing.Size(754, 481);
			this.tabPhoneNumbers.TabIndex = 4;
			this.tabPhoneNumbers.Text = "Phone numbers";
			this.tabPhoneNumbers.UseVisualStyleBackColor = true;
			// 
			// ctlPhoneNumbers
			// 
			this.ctlPhoneNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlPhoneNumbers.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlPhoneNumbers.ISortOrderList = null;
			this.ctlPhoneNumbers.Location = new System.Drawing.Point(0, 2);
			this.ctlPhoneNumbers.Margin = new System.Windows.Forms.Padding(0);
			this.ctlPhoneNumbers.Name = "ctlPhoneNumbers";
			this.ctlPhoneNumbers.Size = new System.Drawing.Size(752, 478);
			this.ctlPhoneNumbers.Sorted = null;
			this.ctlPhoneNumbers.TabIndex = 0;
			// 
			// tabEmailAddresses
			// 
			this.tabEmailAddresses.AutoScroll = true;
			this.tabEmailAddresses.Controls.Add(this.ctlEmailAddresses);
			this.tabEmailAddresses.Location = new System.Drawing.Point(4, 24);
			this.tabEmailAddresses.Name = "tabEmailAddresses";
			this.tabEmailAddresses.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabEmailAddresses.Size = new System.Drawing.Size(754, 481);
			this.tabEmailAddresses.TabIndex = 2;
			this.tabEmailAddresses.Text = "Email addresses";
			this.tabEmailAddresses.UseVisualStyleBackColor = true;
			// 
			// ctlEmailAddresses
			// 
			this.ctlEmailAddresses.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlEmailAddresses.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlEmailAddresses.ISortOrderList = null;
			this.ctlEmailAddresses.Location = new System.Drawing.Point(0, 2);
			this.ctlEmailAddresses.Name = "ctlEmailAddresses";
			this.ctlEmailAddresses.Size = new System.Drawing.Size(752, 478);
			this.ctlEmailAddresses.Sorted = null;
			this.ctlEmailAddresses.TabIndex = 0;
			// 
			// tabAddresses
			// 
			this.tabAddresses.Controls.Add(this.pnlAddressesGrid);
			this.tabAddresses.Controls.Add(this.pnlAddressesTop);
			this.tabAddresses.Controls.Add(this.pnlAddressesBottom);
			this.tabAddresses.Location = new System.Drawing.Point(4, 24);
			this.tabAddresses.Name = "tabAddresses";
			this.tabAddresses.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabAddresses.Size = new System.Drawing.Size(754, 481);
			this.tabAddresses.TabIndex = 3;
			this.tabAddresses.Text = "Addresses";
			this.tabAddresses.UseVisualStyleBackColor = true;
			// 
			// pnlAddressesGrid
			// 
			this.pnlAddressesGrid.Controls.Add(this.gridAddresses);
			this.pnlAddressesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAddressesGrid.Location = new System.Drawing.Point(0, 34);
			this.pnlAddressesGrid.Name = "pnlAddressesGrid";
			this.pnlAddressesGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
			this.pnlAddressesGrid.Size = new System.Drawing.Size(752, 210);
			this.pnlAddressesGrid.TabIndex = 1;
			// 
			// gridAddresses
			// 
			this.gridAddresses.AutoGenerateColumns = false;
			this.gridAddresses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colAddressDescription,
			this.colAddressDisplay});
			this.gridAddresses.DataSource = this.bindAddresses;
			this.gridAddresses.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridAddresses.Location = new System.Drawing.Point(6, 0);
			this.gridAddresses.Name = "gridAddresses";
			this.gridAddresses.Size = new System.Drawing.Size(740, 204);
			this.gridAddresses.TabIndex = 0;
			// 
			// colAddressDescription
			// 
			this.colAddressDescription.DataPropertyName = "Description";
			this.colAddressDescription.HeaderText = "Description";
			this.colAddressDescription.Name = "colAddressDescription";
			this.colAddressDescription.ReadOnly = true;
			this.colAddressDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colAddressDescription.Width = 150;
			// 
			// colAddressDisplay
			// 
			this.colAddressDisplay.DataPropertyName = "Display";
			this.colAddressDisplay.HeaderText = "Address";
			this.colAddressDisplay.Name = "colAddressDisplay";
			this.colAddressDisplay.ReadOnly = true;
			this.colAddressDisplay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colAddressDisplay.Width = 200;
			// 
			// bindAddresses
			// 
			this.bindAddresses.AllowNew = true;
			this.bindAddresses.DataSource = typeof(RalnoVel.TelriRex.Business.IAddress);
			this.bindAddresses.CurrentChanged += new System.EventHandler(this.OnBindAddressesCurrentChanged);
			// 
			// pnlAddressesTop
			// 
			this.pnlAddressesTop.Controls.Add(this.btnMoveDownAddress);
			this.pnlAddressesTop.Controls.Add(this.btnMoveUpAddress);
			this.pnlAddressesTop.Controls.Add(this.btnNewAddress);
			this.pnlAddressesTop.Controls.Add(this.btnDeleteAddress);
			this.pnlAddressesTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlAddressesTop.Location = new System.Drawing.Point(0, 2);
			this.pnlAddressesTop.Name = "pnlAddressesTop";
			this.pnlAddressesTop.Padding = new System.Windows.Forms.Padding(3);
			this.pnlAddressesTop.Size = new System.Drawing.Size(752, 32);
			this.pnlAddressesTop.TabIndex = 0;
			// 
			// btnMoveDownAddress
			// 
			this.btnMoveDownAddress.Enabled = false;
			this.btnMoveDownAddress.Image = RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowDown16;
			this.btnMoveDownAddress.IsLightweight = true;
			this.btnMoveDownAddress.Location = new System.Drawing.Point(81, 6);
			this.btnMoveDownAddress.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnMoveDownAddress.Name = "btnMoveDownAddress";
			this.btnMoveDownAddress.Size = new System.Drawing.Size(23, 23);
			this.btnMoveDownAddress.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnMoveDownAddress, "Move down");
			this.btnMoveDownAddress.UseVisualStyleBackColor = true;
			this.btnMoveDownAddress.Click += new System.EventHandler(this.MoveDownAddress);
			// 
			// btnMoveUpAddress
			// 
			this.btnMoveUpAddress.Enabled = false;
			this.btnMoveUpAddress.Image = RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowUp16;
			this.btnMoveUpAddress.IsLightweight = true;
			this.btnMoveUpAddress.Location = new System.Drawing.Point(58, 6);
			this.btnMoveUpAddress.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnMoveUpAddress.Name = "btnMoveUpAddress";
			this.btnMoveUpAddress.Size = new System.Drawing.Size(23, 23);
			this.btnMoveUpAddress.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnMoveUpAddress, "Move up");
			this.btnMoveUpAddress.UseVisualStyleBackColor = true;
			this.btnMoveUpAddress.Click += new System.EventHandler(this.MoveUpAddress);
			// 
			// btnNewAddress
			// 
			this.btnNewAddress.Image = RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
			this.btnNewAddress.IsLightweight = true;
			this.btnNewAddress.Location = new System.Drawing.Point(6, 6);
			this.btnNewAddress.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnNewAddress.Name = "btnNewAddress";
			this.btnNewAddress.Size = new System.Drawing.Size(23, 23);
			this.btnNewAddress.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnNewAddress, "Add new");
			this.btnNewAddress.UseVisualStyleBackColor = true;
			this.btnNewAddress.Click += new System.EventHandler(this.NewAddress);
			// 
			// btnDeleteAddress
			// 
			this.btnDeleteAddress.Enabled = false;
			this.btnDeleteAddress.Image = RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
			this.btnDeleteAddress.IsLightweight = true;
			this.btnDeleteAddress.Location = new System.Drawing.Point(29, 6);
			this.btnDeleteAddress.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnDeleteAddress.Name = "btnDeleteAddress";
			this.btnDeleteAddress.Size = new System.Drawing.Size(23, 23);
			this.btnDeleteAddress.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnDeleteAddress, "Delete");
			this.btnDeleteAddress.UseVisualStyleBackColor = true;
			this.btnDeleteAddress.Click += new System.EventHandler(this.DeleteAddress);
			// 
			// pnlAddressesBottom
			// 
			this.pnlAddressesBottom.Controls.Add(this.ctlLocalitySelect);
			this.pnlAddressesBottom.Controls.Add(this.txtPostCode);
			this.pnlAddressesBottom.Controls.Add(this.lblPostCode);
			this.pnlAddressesBottom.Controls.Add(this.txtState);
			this.pnlAddressesBottom.Controls.Add(this.lblState);
			this.pnlAddressesBottom.Controls.Add(this.txtLine3);
			this.pnlAddressesBottom.Controls.Add(this.txtLine2);
			this.pnlAddressesBottom.Controls.Add(this.txtLine1);
			this.pnlAddressesBottom.Controls.Add(this.cboCountryCode);
			this.pnlAddressesBottom.Controls.Add(this.cboAddressDescription);
			this.pnlAddressesBottom.Controls.Add(this.lblLocality);
			this.pnlAddressesBottom.Controls.Add(this.lblLine3);
			this.pnlAddressesBottom.Controls.Add(this.lblLine2);
			this.pnlAddressesBottom.Controls.Add(this.lblLine1);
			this.pnlAddressesBottom.Controls.Add(this.lblCountry);
			this.pnlAddressesBottom.Controls.Add(this.lblAddressDescription);
			this.pnlAddressesBottom.Controls.Add(this.txtLocality);
			this.pnlAddressesBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlAddressesBottom.Location = new System.Drawing.Point(0, 244);
			this.pnlAddressesBottom.Name = "pnlAddressesBottom";
			this.pnlAddressesBottom.Size = new System.Drawing.Size(752, 236);
			this.pnlAddressesBottom.TabIndex = 2;
			// 
			// ctlLocalitySelect
			// 
			this.ctlLocalitySelect.AlignRight = false;
			this.ctlLocalitySelect.CountryCode = null;
			this.ctlLocalitySelect.Display = null;
			this.ctlLocalitySelect.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlLocalitySelect.Location = new System.Drawing.Point(150, 148);
			this.ctlLocalitySelect.Name = "ctlLocalitySelect";
			this.ctlLocalitySelect.Size = new System.Drawing.Size(400, 23);
			this.ctlLocalitySelect.TabIndex = 11;
			// 
			// txtPostCode
			// 
			this.txtPostCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindAddresses, "PostCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtPostCode.Editable = true;
			this.txtPostCode.Enabled = false;
			this.txtPostCode.Location = new System.Drawing.Point(480, 206);
			this.txtPostCode.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.txtPostCode.MaxLength = 20;
			this.txtPostCode.Name = "txtPostCode";
			this.txtPostCode.Size = new System.Drawing.Size(70, 23);
			this.txtPostCode.TabIndex = 15;
			// 
			// lblPostCode
			// 
			this.lblPostCode.AutoSize = true;
			this.lblPostCode.Location = new System.Drawing.Point(396, 209);
			this.lblPostCode.Name = "lblPostCode";
			this.lblPostCode.Size = new System.Drawing.Size(62, 15);
			this.lblPostCode.TabIndex = 14;
			this.lblPostCode.Text = "Post code:";
			// 
			// txtState
			// 
			this.txtState.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindAddresses, "State", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtState.Editable = true;
			this.txtState.Enabled = false;
			this.txtState.Location = new System.Drawing.Point(150, 206);
			this.txtState.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.txtState.MaxLength = 50;
			this.txtState.Name = "txtState";
			this.txtState.Size = new System.Drawing.Size(230, 23);
			this.txtState.TabIndex = 13;
			// 
			// lblState
			// 
			this.lblState.AutoSize = true;
			this.lblState.Location = new System.Drawing.Point(3, 209);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(36, 15);
			this.lblState.TabIndex = 12;
			this.lblState.Text = "State:";
			// 
			// txtLine3
			// 
			this.txtLine3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindAddresses, "Line3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtLine3.Editable = true;
			this.txtLine3.Enabled = false;
			this.txtLine3.Location = new System.Drawing.Point(150, 119);
			this.txtLine3.MaxLength = 255;
			this.txtLine3.Name = "txtLine3";
			this.txtLine3.Size = new System.Drawing.Size(400, 23);
			this.txtLine3.TabIndex = 9;
			// 
			// txtLine2
			// 
			this.txtLine2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindAddresses, "Line2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtLine2.Editable = true;
			this.txtLine2.Enabled = false;
			this.txtLine2.Location = new System.Drawing.Point(150, 90);
			this.txtLine2.MaxLength = 255;
			this.txtLine2.Name = "txtLine2";
			this.txtLine2.Size = new System.Drawing.Size(400, 23);
			this.txtLine2.TabIndex = 7;
			// 
			// txtLine1
			// 
			this.txtLine1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindAddresses, "Line1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtLine1.Editable = true;
			this.txtLine1.Enabled = false;
			this.txtLine1.Location = new System.Drawing.Point(150, 61);
			this.txtLine1.MaxLength = 255;
			this.txtLine1.Name = "txtLine1";
			this.txtLine1.Size = new System.Drawing.Size(400, 23);
			this.txtLine1.TabIndex = 5;
			// 
			// cboCountryCode
			// 
			this.cboCountryCode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboCountryCode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboCountryCode.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindAddresses, "CountryCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboCountryCode.DataSource = this.bindCountry;
			this.cboCountryCode.DisplayMember = "Name";
			this.cboCountryCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCountryCode.Enabled = false;
			this.cboCountryCode.FormattingEnabled = true;
			this.cboCountryCode.Location = new System.Drawing.Point(150, 32);
			this.cboCountryCode.MaxLength = 50;
			this.cboCountryCode.Name = "cboCountryCode";
			this.cboCountryCode.Size = new System.Drawing.Size(400, 23);
			this.cboCountryCode.TabIndex = 3;
			this.cboCountryCode.ValueMember = "Code";
			// 
			// bindCountry
			// 
			this.bindCountry.DataSource = typeof(RalnoVel.TelriRex.Business.CountryInfo);
			// 
			// cboAddressDescription
			// 
			this.cboAddressDescription.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboAddressDescription.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboAddressDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindAddresses, "Description", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboAddressDescription.DisplayMember = "Description";
			this.cboAddressDescription.Enabled = false;
			this.cboAddressDescription.FormattingEnabled = true;
			this.cboAddressDescription.Location = new System.Drawing.Point(150, 3);
			this.cboAddressDescription.MaxLength = 50;
			this.cboAddressDescription.Name = "cboAddressDescription";
			this.cboAddressDescription.Size = new System.Drawing.Size(400, 23);
			this.cboAddressDescription.TabIndex = 1;
			this.toolTip.SetToolTip(this.cboAddressDescription, "Enter or select a description for the address");
			this.cboAddressDescription.ValueMember = "Description";
			// 
			// lblLocality
			// 
			this.lblLocality.AutoSize = true;
			this.lblLocality.Location = new System.Drawing.Point(3, 151);
			this.lblLocality.Name = "lblLocality";
			this.lblLocality.Size = new System.Drawing.Size(51, 15);
			this.lblLocality.TabIndex = 10;
			this.lblLocality.Text = "Locality:";
			// 
			// lblLine3
			// 
			this.lblLine3.AutoSize = true;
			this.lblLine3.Location = new System.Drawing.Point(3, 122);
			this.lblLine3.Name = "lblLine3";
			this.lblLine3.Size = new System.Drawing.Size(41, 15);
			this.lblLine3.TabIndex = 8;
			this.lblLine3.Text = "Line 3:";
			// 
			// lblLine2
			// 
			this.lblLine2.AutoSize = true;
			this.lblLine2.Location = new System.Drawing.Point(3, 93);
			this.lblLine2.Name = "lblLine2";
			this.lblLine2.Size = new System.Drawing.Size(41, 15);
			this.lblLine2.TabIndex = 6;
			this.lblLine2.Text = "Line 2:";
			// 
			// lblLine1
			// 
			this.lblLine1.AutoSize = true;
			this.lblLine1.Location = new System.Drawing.Point(3, 64);
			this.lblLine1.Name = "lblLine1";
			this.lblLine1.Size = new System.Drawing.Size(41, 15);
			this.lblLine1.TabIndex = 4;
			this.lblLine1.Text = "Line 1:";
			// 
			// lblCountry
			// 
			this.lblCountry.AutoSize = true;
			this.lblCountry.Location = new System.Drawing.Point(3, 35);
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.Size = new System.Drawing.Size(53, 15);
			this.lblCountry.TabIndex = 2;
			this.lblCountry.Text = "Country:";
			// 
			// lblAddressDescription
			// 
			this.lblAddressDescription.AutoSize = true;
			this.lblAddressDescription.Location = new System.Drawing.Point(3, 6);
			this.lblAddressDescription.Name = "lblAddressDescription";
			this.lblAddressDescription.Size = new System.Drawing.Size(70, 15);
			this.lblAddressDescription.TabIndex = 0;
			this.lblAddressDescription.Text = "Description:";
			this.toolTip.SetToolTip(this.lblAddressDescription, "Enter or select a description for the address");
			// 
			// txtLocality
			// 
			this.txtLocality.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindAddresses, "Locality", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtLocality.Editable = true;
			this.txtLocality.Enabled = false;
			this.txtLocality.Location = new System.Drawing.Point(150, 177);
			this.txtLocality.MaxLength = 50;
			this.txtLocality.Name = "txtLocality";
			this.txtLocality.Size = new System.Drawing.Size(400, 23);
			this.txtLocality.TabIndex = 11;
			// 
			// errorProviderAddresses
			// 
			this.errorProviderAddresses.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProviderAddresses.ContainerControl = this;
			this.errorProviderAddresses.DataSource = this.bindAddresses;
			// 
			// FormCompanyEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.ClientSize = new System.Drawing.Size(784, 561);
			this.MinimumSize = new System.Drawing.Size(600, 360);
			this.Name = "FormCompanyEdit";
			this.Text = "Edit Company";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.tabs.ResumeLayout(false);
			this.tabCompany.ResumeLayout(false);
			this.pnlCompany.ResumeLayout(false);
			this.pnlCompany.PerformLayout();
			this.tabTagsNotes.ResumeLayout(false);
			this.tabPhoneNumbers.ResumeLayout(false);
			this.tabEmailAddresses.ResumeLayout(false);
			this.tabAddresses.ResumeLayout(false);
			this.pnlAddressesGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridAddresses)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindAddresses)).EndInit();
			this.pnlAddressesTop.ResumeLayout(false);
			this.pnlAddressesBottom.ResumeLayout(false);
			this.pnlAddressesBottom.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindCountry)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderAddresses)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.TabControl tabs;
		private System.Windows.Forms.TabPage tabCompany;
		private System.Windows.Forms.MaskedTextBox txtABN;
		private System.Windows.Forms.TxtTextBox txtId;
		private System.Windows.Forms.TxtTextBox txtName;
		private System.Windows.Forms.LblLabel lblName;
		private System.Windows.Forms.LblLabel lblABN;
		private System.Windows.Forms.LblLabel lblId;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.TabPage tabEmailAddresses;
		private System.Windows.Forms.TabPage tabAddresses;
		private System.Windows.Forms.Panel pnlAddressesGrid;
		private Dravidor.Windows.Grid gridAddresses;
		private System.Windows.Forms.BindingSource bindAddresses;
		private System.Windows.Forms.Panel pnlAddressesTop;
		private System.Windows.Forms.BtnLightweight btnNewAddress;
		private System.Windows.Forms.BtnLightweight btnDeleteAddress;
		private System.Windows.Forms.Panel pnlAddressesBottom;
		private System.Windows.Forms.CboComboBox cboAddressDescription;
		private System.Windows.Forms.LblLabel lblAddressDescription;
		private System.Windows.Forms.TxtTextBox txtLine3;
		private System.Windows.Forms.TxtTextBox txtLine2;
		private System.Windows.Forms.TxtTextBox txtLine1;
		private System.Windows.Forms.CboComboBox cboCountryCode;
		private System.Windows.Forms.LblLabel lblLine3;
		private System.Windows.Forms.LblLabel lblLine2;
		private System.Windows.Forms.LblLabel lblLine1;
		private System.Windows.Forms.LblLabel lblCountry;
		private System.Windows.Forms.TxtTextBox txtLocality;
		private System.Windows.Forms.LblLabel lblLocality;
		private System.Windows.Forms.TxtTextBox txtPostCode;
		private System.Windows.Forms.LblLabel lblPostCode;
		private System.Windows.Forms.TxtTextBox txtState;
		private System.Windows.Forms.LblLabel lblState;
		private System.Windows.Forms.ErrorProvider errorProviderAddresses;
		private System.Windows.Forms.BindingSource bindCountry;
		private System.Windows.Forms.TabPage tabPhoneNumbers;
		private RalnoVel.TelriRex.WindowsUI.Controls.CtlPhoneNumbers ctlPhoneNumbers;
		private RalnoVel.TelriRex.WindowsUI.Controls.CtlEmailAddresses ctlEmailAddresses;
		private System.Windows.Forms.LblLabel lblWebsite;
		private System.Windows.Forms.TxtTextBox txtWebsite;
		private System.Windows.Forms.BtnLightweight btnOpenWebsite;
		private System.Windows.Forms.BtnLightweight btnMoveDownAddress;
		private System.Windows.Forms.BtnLightweight btnMoveUpAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAddressDescription;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAddressDisplay;
		private Dravidor.Windows.Csla.CtlLocalitySelect ctlLocalitySelect;
		private System.Windows.Forms.Panel pnlCompany;
		private System.Windows.Forms.LblLabel lblArchived;
		private System.Windows.Forms.ChkToggle chkIsArchived;
		private System.Windows.Forms.LblLabel lblFolder;
		private System.Windows.Forms.TabPage tabTagsNotes;
		public Dravidor.Windows.CtlVirtualFolderEdit ctlCategory;
		private System.Windows.Forms.LblLabel lblCategory;
		private Dravidor.Cooperative.WindowsUI.CtlFolderEditor ctlFolder;
		private System.Windows.Forms.LnkLabel lnkCreateCompanyFolder;
		private Dravidor.Windows.CtlFilesDropTarget ctlUrlDropTarget;
		private CtlTagsNotesEdit ctlTagsNotesEdit;
	}
}

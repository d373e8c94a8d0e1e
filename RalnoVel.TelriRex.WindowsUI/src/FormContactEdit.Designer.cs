using RalnoVel.TelriRex.WindowsUI.Controls;
using Dravidor.Windows;
namespace RalnoVel.TelriRex.WindowsUI;

partial class FormContactEdit
{
    /// <summary>
    ///  Required designer variable.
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

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        this.tabs = new System.Windows.Forms.TabControl();
        this.tabContact = new System.Windows.Forms.TabPage();
        this.pnlRoles = new System.Windows.Forms.Panel();
        this.pnlRolesGrid = new System.Windows.Forms.Panel();
        this.gridRoles = new Dravidor.Windows.Grid();
        this.pnlRolesTop = new System.Windows.Forms.Panel();
        this.btnAddRole = new System.Windows.Forms.BtnLightweight();
        this.btnRemoveRole = new System.Windows.Forms.BtnLightweight();
        this.lblRoles = new System.Windows.Forms.LblHeadingMed();
        this.pnlOperator = new System.Windows.Forms.Panel();
        this.btnSelectUserName = new System.Windows.Forms.BtnDropDown();
        this.lblOperator = new System.Windows.Forms.LblHeadingMed();
        this.txtUserName = new System.Windows.Forms.TxtTextBox();
        this.lblDisplayName = new System.Windows.Forms.LblLabel();
        this.lblUserName = new System.Windows.Forms.LblLabel();
        this.txtDisplayName = new System.Windows.Forms.TxtTextBox();
        this.lblInitials = new System.Windows.Forms.LblLabel();
        this.txtInitials = new System.Windows.Forms.TxtTextBox();
        this.lblCertification = new System.Windows.Forms.LblLabel();
        this.btnBrowseSignature = new System.Windows.Forms.BtnLightweight();
        this.txtCertification = new System.Windows.Forms.TxtTextBox();
        this.txtSignature = new System.Windows.Forms.TxtTextBox();
        this.lblSignature = new System.Windows.Forms.LblLabel();
        this.pnlContact = new System.Windows.Forms.Panel();
        this.lnkCreateContactFolder = new System.Windows.Forms.LnkLabel();
        this.ctlFolder = new Dravidor.Cooperative.WindowsUI.CtlFolderEditor();
        this.lblJobTitle = new System.Windows.Forms.LblLabel();
        this.txtJobTitle = new System.Windows.Forms.TxtTextBox();
        this.lblDepartment = new System.Windows.Forms.LblLabel();
        this.txtDepartment = new System.Windows.Forms.TxtTextBox();
        this.lblSuffix = new System.Windows.Forms.LblLabel();
        this.cboSuffix = new System.Windows.Forms.CboComboBox();
        this.lblTitle = new System.Windows.Forms.LblLabel();
        this.cboTitle = new System.Windows.Forms.CboComboBox();
        this.ctlCategory = new Dravidor.Windows.CtlVirtualFolderEdit();
        this.lblCategory = new System.Windows.Forms.LblLabel();
        this.lblArchived = new System.Windows.Forms.LblLabel();
        this.chkIsArchived = new System.Windows.Forms.ChkToggle();
        this.txtId = new System.Windows.Forms.TxtTextBox();
        this.lblFirstName = new System.Windows.Forms.LblLabel();
        this.txtFirstName = new System.Windows.Forms.TxtTextBox();
        this.lblFolder = new System.Windows.Forms.LblLabel();
        this.lblSurname = new System.Windows.Forms.LblLabel();
        this.lblId = new System.Windows.Forms.LblLabel();
        this.txtSurname = new System.Windows.Forms.TxtTextBox();
        this.tabTagsNotes = new System.Windows.Forms.TabPage();
        this.ctlTagsNotesEdit = new CtlTagsNotesEdit();
        this.tabPhoneNumbers = new System.Windows.Forms.TabPage();
        this.ctlPhoneNumbers = new CtlPhoneNumbers();
        this.tabEmailAddresses = new System.Windows.Forms.TabPage();
        this.ctlEmailAddresses = new CtlEmailAddresses();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
        this.bindRoles = new System.Windows.Forms.BindingSource(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
        this.pnlMain.SuspendLayout();
        this.tabs.SuspendLayout();
        this.tabContact.SuspendLayout();
        this.pnlRoles.SuspendLayout();
        this.pnlRolesGrid.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridRoles)).BeginInit();
        this.pnlRolesTop.SuspendLayout();
        this.pnlOperator.SuspendLayout();
        this.pnlContact.SuspendLayout();
        this.tabTagsNotes.SuspendLayout();
        this.tabPhoneNumbers.SuspendLayout();
        this.tabEmailAddresses.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.bindRoles)).BeginInit();
        this.SuspendLayout();
        // 
        // bindObject
        // 
        this.bindObject.DataSource = typeof(Business.Contact);
        // 
        // pnlMain
        // 
        this.pnlMain.Controls.Add(this.tabs);
        this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 10, 5);
        this.pnlMain.Size = new System.Drawing.Size(664, 646);
        // 
        // pnlBottomBaseDialog
        // 
        this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
        this.pnlBottomBaseDialog.Size = new System.Drawing.Size(664, 35);
        // 
        // tabs
        // 
        this.tabs.Controls.Add(this.tabContact);
        this.tabs.Controls.Add(this.tabTagsNotes);
        this.tabs.Controls.Add(this.tabPhoneNumbers);
        this.tabs.Controls.Add(this.tabEmailAddresses);
        this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabs.Location = new System.Drawing.Point(12, 12);
        this.tabs.Name = "tabs";
        this.tabs.SelectedIndex = 0;
        this.tabs.Size = new System.Drawing.Size(642, 629);
        this.tabs.TabIndex = 0;
        // 
        // tabContact
        // 
        this.tabContact.AutoScroll = true;
        this.tabContact.Controls.Add(this.pnlRoles);
        this.tabContact.Controls.Add(this.pnlOperator);
        this.tabContact.Controls.Add(this.pnlContact);
        this.tabContact.Location = new System.Drawing.Point(4, 24);
        this.tabContact.Name = "tabContact";
        this.tabContact.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
        this.tabContact.Size = new System.Drawing.Size(634, 601);
        this.tabContact.TabIndex = 0;
        this.tabContact.Text = "Contact";
        this.tabContact.UseVisualStyleBackColor = true;
        // 
        // pnlRoles
        // 
        this.pnlRoles.Controls.Add(this.pnlRolesGrid);
        this.pnlRoles.Controls.Add(this.pnlRolesTop);
        this.pnlRoles.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlRoles.Location = new System.Drawing.Point(0, 598);
        this.pnlRoles.Name = "pnlRoles";
        this.pnlRoles.Size = new System.Drawing.Size(615, 151);
        this.pnlRoles.TabIndex = 2;
        this.pnlRoles.Visible = false;
        // 
        // pnlRolesGrid
        // 
        this.pnlRolesGrid.Controls.Add(this.gridRoles);
        this.pnlRolesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlRolesGrid.Location = new System.Drawing.Point(0, 53);
        this.pnlRolesGrid.Name = "pnlRolesGrid";
        this.pnlRolesGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
        this.pnlRolesGrid.Size = new System.Drawing.Size(615, 98);
        this.pnlRolesGrid.TabIndex = 1;
        // 
        // gridRoles
        // 
        this.gridRoles.ColumnHeadersVisible = false;
        this.gridRoles.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridRoles.Location = new System.Drawing.Point(6, 0);
        this.gridRoles.MultiSelect = true;
        this.gridRoles.Name = "gridRoles";
        this.gridRoles.Size = new System.Drawing.Size(603, 92);
        this.gridRoles.TabIndex = 0;
        // 
        // pnlRolesTop
        // 
        this.pnlRolesTop.Controls.Add(this.btnAddRole);
        this.pnlRolesTop.Controls.Add(this.btnRemoveRole);
        this.pnlRolesTop.Controls.Add(this.lblRoles);
        this.pnlRolesTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlRolesTop.Location = new System.Drawing.Point(0, 0);
        this.pnlRolesTop.Name = "pnlRolesTop";
        this.pnlRolesTop.Size = new System.Drawing.Size(615, 53);
        this.pnlRolesTop.TabIndex = 0;
        // 
        // btnAddRole
        // 
        this.btnAddRole.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
        this.btnAddRole.IsLightweight = true;
        this.btnAddRole.Location = new System.Drawing.Point(6, 27);
        this.btnAddRole.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
        this.btnAddRole.Name = "btnAddRole";
        this.btnAddRole.Size = new System.Drawing.Size(23, 23);
        this.btnAddRole.TabIndex = 1;
        this.toolTip.SetToolTip(this.btnAddRole, "Select roles...");
        this.btnAddRole.UseVisualStyleBackColor = true;
        this.btnAddRole.Click += new System.EventHandler(this.AddRole);
        // 
        // btnRemoveRole
        // 
        this.btnRemoveRole.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
        this.btnRemoveRole.IsLightweight = true;
        this.btnRemoveRole.Location = new System.Drawing.Point(29, 27);
        this.btnRemoveRole.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
        this.btnRemoveRole.Name = "btnRemoveRole";
        this.btnRemoveRole.Size = new System.Drawing.Size(23, 23);
        this.btnRemoveRole.TabIndex = 2;
        this.toolTip.SetToolTip(this.btnRemoveRole, "Remove role from this operator");
        this.btnRemoveRole.UseVisualStyleBackColor = true;
        this.btnRemoveRole.Click += new System.EventHandler(this.RemoveRole);
        // 
        // lblRoles
        // 
        this.lblRoles.AutoSize = true;
        this.lblRoles.Location = new System.Drawing.Point(2, 3);
        this.lblRoles.Name = "lblRoles";
        this.lblRoles.Size = new System.Drawing.Size(48, 21);
        this.lblRoles.TabIndex = 0;
        this.lblRoles.Text = "Roles";
        // 
        // pnlOperator
        // 
        this.pnlOperator.Controls.Add(this.btnSelectUserName);
        this.pnlOperator.Controls.Add(this.lblOperator);
        this.pnlOperator.Controls.Add(this.txtUserName);
        this.pnlOperator.Controls.Add(this.lblDisplayName);
        this.pnlOperator.Controls.Add(this.lblUserName);
        this.pnlOperator.Controls.Add(this.txtDisplayName);
        this.pnlOperator.Controls.Add(this.lblInitials);
        this.pnlOperator.Controls.Add(this.txtInitials);
        this.pnlOperator.Controls.Add(this.lblCertification);
        this.pnlOperator.Controls.Add(this.btnBrowseSignature);
        this.pnlOperator.Controls.Add(this.txtCertification);
        this.pnlOperator.Controls.Add(this.txtSignature);
        this.pnlOperator.Controls.Add(this.lblSignature);
        this.pnlOperator.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlOperator.Location = new System.Drawing.Point(0, 429);
        this.pnlOperator.Name = "pnlOperator";
        this.pnlOperator.Size = new System.Drawing.Size(615, 169);
        this.pnlOperator.TabIndex = 1;
        this.pnlOperator.Visible = false;
        // 
        // btnSelectUserName
        // 
        this.btnSelectUserName.DropDownMenuAlignRight = true;
        this.btnSelectUserName.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
        this.btnSelectUserName.IsLightweight = true;
        this.btnSelectUserName.Location = new System.Drawing.Point(550, 27);
        this.btnSelectUserName.Name = "btnSelectUserName";
        this.btnSelectUserName.Size = new System.Drawing.Size(23, 23);
        this.btnSelectUserName.TabIndex = 3;
        this.toolTip.SetToolTip(this.btnSelectUserName, "Select user name...");
        this.btnSelectUserName.UseVisualStyleBackColor = true;
        // 
        // lblOperator
        // 
        this.lblOperator.AutoSize = true;
        this.lblOperator.Location = new System.Drawing.Point(2, 3);
        this.lblOperator.Name = "lblOperator";
        this.lblOperator.Size = new System.Drawing.Size(73, 21);
        this.lblOperator.TabIndex = 0;
        this.lblOperator.Text = "Operator";
        // 
        // txtUserName
        // 
        this.txtUserName.Editable = true;
        ewiProvider.SetIconPadding(this.txtUserName, 23);
        this.txtUserName.Location = new System.Drawing.Point(150, 27);
        this.txtUserName.MaxLength = 255;
        this.txtUserName.Name = "txtUserName";
        this.txtUserName.Size = new System.Drawing.Size(400, 23);
        this.txtUserName.TabIndex = 2;
        // 
        // lblDisplayName
        // 
        this.lblDisplayName.AutoSize = true;
        this.lblDisplayName.Location = new System.Drawing.Point(3, 59);
        this.lblDisplayName.Name = "lblDisplayName";
        this.lblDisplayName.Size = new System.Drawing.Size(81, 15);
        this.lblDisplayName.TabIndex = 4;
        this.lblDisplayName.Text = "Display name:";
        this.toolTip.SetToolTip(this.lblDisplayName, "The display name may be mapped\r\nto attributes in drawing borders");
        // 
        // lblUserName
        // 
        this.lblUserName.AutoSize = true;
        this.lblUserName.Location = new System.Drawing.Point(3, 30);
        this.lblUserName.Name = "lblUserName";
        this.lblUserName.Size = new System.Drawing.Size(66, 15);
        this.lblUserName.TabIndex = 1;
        this.lblUserName.Text = "User name:";
        // 
        // txtDisplayName
        // 
        this.txtDisplayName.Editable = true;
        this.txtDisplayName.Location = new System.Drawing.Point(150, 56);
        this.txtDisplayName.MaxLength = 50;
        this.txtDisplayName.Name = "txtDisplayName";
        this.txtDisplayName.Size = new System.Drawing.Size(230, 23);
        this.txtDisplayName.TabIndex = 5;
        this.toolTip.SetToolTip(this.txtDisplayName, "The display name may be mapped\r\nto attributes in drawing borders");
        // 
        // lblInitials
        // 
        this.lblInitials.AutoSize = true;
        this.lblInitials.Location = new System.Drawing.Point(3, 88);
        this.lblInitials.Name = "lblInitials";
        this.lblInitials.Size = new System.Drawing.Size(44, 15);
        this.lblInitials.TabIndex = 6;
        this.lblInitials.Text = "Initials:";
        this.toolTip.SetToolTip(this.lblInitials, "Initials may be mapped to attributes in\r\ndrawing border public issue history lines" +
        "");
        // 
        // txtInitials
        // 
        this.txtInitials.Editable = true;
        this.txtInitials.Location = new System.Drawing.Point(150, 85);
        this.txtInitials.MaxLength = 20;
        this.txtInitials.Name = "txtInitials";
        this.txtInitials.Size = new System.Drawing.Size(230, 23);
        this.txtInitials.TabIndex = 7;
        this.toolTip.SetToolTip(this.txtInitials, "Initials may be mapped to attributes in\r\ndrawing border public issue history lin" +
        "es");
        // 
        // lblCertification
        // 
        this.lblCertification.AutoSize = true;
        this.lblCertification.Location = new System.Drawing.Point(3, 117);
        this.lblCertification.Name = "lblCertification";
        this.lblCertification.Size = new System.Drawing.Size(75, 15);
        this.lblCertification.TabIndex = 8;
        this.lblCertification.Text = "Certification:";
        // 
        // btnBrowseSignature
        // 
        this.btnBrowseSignature.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Browse16;
        this.btnBrowseSignature.IsLightweight = true;
        this.btnBrowseSignature.Location = new System.Drawing.Point(550, 143);
        this.btnBrowseSignature.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
        this.btnBrowseSignature.Name = "btnBrowseSignature";
        this.btnBrowseSignature.Size = new System.Drawing.Size(23, 23);
        this.btnBrowseSignature.TabIndex = 12;
        this.toolTip.SetToolTip(this.btnBrowseSignature, "Select signature file");
        this.btnBrowseSignature.UseVisualStyleBackColor = true;
        this.btnBrowseSignature.Click += new System.EventHandler(this.BrowseOperatorSignatureFile);
        // 
        // txtCertification
        // 
        this.txtCertification.Editable = true;
        this.txtCertification.Location = new System.Drawing.Point(150, 114);
        this.txtCertification.MaxLength = 50;
        this.txtCertification.Name = "txtCertification";
        this.txtCertification.Size = new System.Drawing.Size(230, 23);
        this.txtCertification.TabIndex = 9;
        // 
        // txtSignature
        // 
        this.txtSignature.Editable = true;
        ewiProvider.SetIconPadding(this.txtSignature, 23);
        this.txtSignature.Location = new System.Drawing.Point(150, 143);
        this.txtSignature.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
        this.txtSignature.MaxLength = 255;
        this.txtSignature.Name = "txtSignature";
        this.txtSignature.Size = new System.Drawing.Size(400, 23);
        this.txtSignature.TabIndex = 11;
        // 
        // lblSignature
        // 
        this.lblSignature.AutoSize = true;
        this.lblSignature.Location = new System.Drawing.Point(3, 146);
        this.lblSignature.Name = "lblSignature";
        this.lblSignature.Size = new System.Drawing.Size(60, 15);
        this.lblSignature.TabIndex = 10;
        this.lblSignature.Text = "Signature:";
        // 
        // pnlContact
        // 
        this.pnlContact.Controls.Add(this.lnkCreateContactFolder);
        this.pnlContact.Controls.Add(this.ctlFolder);
        this.pnlContact.Controls.Add(this.lblJobTitle);
        this.pnlContact.Controls.Add(this.txtJobTitle);
        this.pnlContact.Controls.Add(this.lblDepartment);
        this.pnlContact.Controls.Add(this.txtDepartment);
        this.pnlContact.Controls.Add(this.lblSuffix);
        this.pnlContact.Controls.Add(this.cboSuffix);
        this.pnlContact.Controls.Add(this.lblTitle);
        this.pnlContact.Controls.Add(this.cboTitle);
        this.pnlContact.Controls.Add(this.ctlCategory);
        this.pnlContact.Controls.Add(this.lblCategory);
        this.pnlContact.Controls.Add(this.lblArchived);
        this.pnlContact.Controls.Add(this.chkIsArchived);
        this.pnlContact.Controls.Add(this.txtId);
        this.pnlContact.Controls.Add(this.lblFirstName);
        this.pnlContact.Controls.Add(this.txtFirstName);
        this.pnlContact.Controls.Add(this.lblFolder);
        this.pnlContact.Controls.Add(this.lblSurname);
        this.pnlContact.Controls.Add(this.lblId);
        this.pnlContact.Controls.Add(this.txtSurname);
        this.pnlContact.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlContact.Location = new System.Drawing.Point(0, 2);
        this.pnlContact.Name = "pnlContact";
        this.pnlContact.Size = new System.Drawing.Size(615, 427);
        this.pnlContact.TabIndex = 0;
        // 
        // lnkCreateContactFolder
        // 
        this.lnkCreateContactFolder.AutoSize = true;
        this.lnkCreateContactFolder.Location = new System.Drawing.Point(147, 365);
        this.lnkCreateContactFolder.Margin = new System.Windows.Forms.Padding(3);
        this.lnkCreateContactFolder.Name = "lnkCreateContactFolder";
        this.lnkCreateContactFolder.Size = new System.Drawing.Size(118, 15);
        this.lnkCreateContactFolder.TabIndex = 18;
        this.lnkCreateContactFolder.TabStop = true;
        this.lnkCreateContactFolder.Text = "Create contact folder";
        this.lnkCreateContactFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CreateContactFolder);
        // 
        // ctlFolder
        // 
        this.ctlFolder.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.ctlFolder.Location = new System.Drawing.Point(150, 292);
        this.ctlFolder.Name = "ctlFolder";
        this.ctlFolder.Size = new System.Drawing.Size(520, 67);
        this.ctlFolder.TabIndex = 17;
        // 
        // lblJobTitle
        // 
        this.lblJobTitle.AutoSize = true;
        this.lblJobTitle.Location = new System.Drawing.Point(3, 266);
        this.lblJobTitle.Name = "lblJobTitle";
        this.lblJobTitle.Size = new System.Drawing.Size(51, 15);
        this.lblJobTitle.TabIndex = 14;
        this.lblJobTitle.Text = "Job title:";
        // 
        // txtJobTitle
        // 
        this.txtJobTitle.Editable = true;
        this.txtJobTitle.Location = new System.Drawing.Point(150, 263);
        this.txtJobTitle.MaxLength = 50;
        this.txtJobTitle.Name = "txtJobTitle";
        this.txtJobTitle.Size = new System.Drawing.Size(230, 23);
        this.txtJobTitle.TabIndex = 15;
        // 
        // lblDepartment
        // 
        this.lblDepartment.AutoSize = true;
        this.lblDepartment.Location = new System.Drawing.Point(3, 237);
        this.lblDepartment.Name = "lblDepartment";
        this.lblDepartment.Size = new System.Drawing.Size(73, 15);
        this.lblDepartment.TabIndex = 12;
        this.lblDepartment.Text = "Department:";
        // 
        // txtDepartment
        // 
        this.txtDepartment.Editable = true;
        this.txtDepartment.Location = new System.Drawing.Point(150, 234);
        this.txtDepartment.MaxLength = 50;
        this.txtDepartment.Name = "txtDepartment";
        this.txtDepartment.Size = new System.Drawing.Size(230, 23);
        this.txtDepartment.TabIndex = 13;
        // 
        // lblSuffix
        // 
        this.lblSuffix.AutoSize = true;
        this.lblSuffix.Location = new System.Drawing.Point(3, 208);
        this.lblSuffix.Name = "lblSuffix";
        this.lblSuffix.Size = new System.Drawing.Size(39, 15);
        this.lblSuffix.TabIndex = 10;
        this.lblSuffix.Text = "Suffix:";
        // 
        // cboSuffix
        // 
        this.cboSuffix.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.cboSuffix.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        this.cboSuffix.FormattingEnabled = true;
        this.cboSuffix.Location = new System.Drawing.Point(150, 205);
        this.cboSuffix.MaxLength = 20;
        this.cboSuffix.Name = "cboSuffix";
        this.cboSuffix.Size = new System.Drawing.Size(75, 23);
        this.cboSuffix.TabIndex = 11;
        // 
        // lblTitle
        // 
        this.lblTitle.AutoSize = true;
        this.lblTitle.Location = new System.Drawing.Point(3, 121);
        this.lblTitle.Name = "lblTitle";
        this.lblTitle.Size = new System.Drawing.Size(33, 15);
        this.lblTitle.TabIndex = 4;
        this.lblTitle.Text = "Title:";
        // 
        // cboTitle
        // 
        this.cboTitle.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.cboTitle.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        this.cboTitle.FormattingEnabled = true;
        this.cboTitle.Location = new System.Drawing.Point(150, 118);
        this.cboTitle.MaxLength = 20;
        this.cboTitle.Name = "cboTitle";
        this.cboTitle.Size = new System.Drawing.Size(75, 23);
        this.cboTitle.TabIndex = 5;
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
        // lblArchived
        // 
        this.lblArchived.AutoSize = true;
        this.lblArchived.Location = new System.Drawing.Point(3, 402);
        this.lblArchived.Name = "lblArchived";
        this.lblArchived.Size = new System.Drawing.Size(57, 15);
        this.lblArchived.TabIndex = 19;
        this.lblArchived.Text = "Archived:";
        // 
        // chkIsArchived
        // 
        this.chkIsArchived.BackColor = System.Drawing.SystemColors.Control;
        this.chkIsArchived.Location = new System.Drawing.Point(150, 398);
        this.chkIsArchived.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
        this.chkIsArchived.Name = "chkIsArchived";
        this.chkIsArchived.Size = new System.Drawing.Size(75, 23);
        this.chkIsArchived.TabIndex = 20;
        this.chkIsArchived.Text = "No";
        this.chkIsArchived.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
        this.chkIsArchived.UseVisualStyleBackColor = false;
        // 
        // txtId
        // 
        this.txtId.Editable = false;
        this.txtId.Location = new System.Drawing.Point(150, 6);
        this.txtId.Name = "txtId";
        this.txtId.ReadOnly = true;
        this.txtId.Size = new System.Drawing.Size(230, 23);
        this.txtId.TabIndex = 100;
        this.txtId.TabStop = false;
        // 
        // lblFirstName
        // 
        this.lblFirstName.AutoSize = true;
        this.lblFirstName.Location = new System.Drawing.Point(3, 179);
        this.lblFirstName.Name = "lblFirstName";
        this.lblFirstName.Size = new System.Drawing.Size(120, 15);
        this.lblFirstName.TabIndex = 8;
        this.lblFirstName.Text = "First name (required):";
        // 
        // txtFirstName
        // 
        this.txtFirstName.Editable = true;
        this.txtFirstName.Location = new System.Drawing.Point(150, 176);
        this.txtFirstName.MaxLength = 30;
        this.txtFirstName.Name = "txtFirstName";
        this.txtFirstName.Size = new System.Drawing.Size(230, 23);
        this.txtFirstName.TabIndex = 9;
        // 
        // lblFolder
        // 
        this.lblFolder.AutoSize = true;
        this.lblFolder.Location = new System.Drawing.Point(3, 292);
        this.lblFolder.Name = "lblFolder";
        this.lblFolder.Size = new System.Drawing.Size(43, 15);
        this.lblFolder.TabIndex = 16;
        this.lblFolder.Text = "Folder:";
        // 
        // lblSurname
        // 
        this.lblSurname.AutoSize = true;
        this.lblSurname.Location = new System.Drawing.Point(3, 150);
        this.lblSurname.Name = "lblSurname";
        this.lblSurname.Size = new System.Drawing.Size(57, 15);
        this.lblSurname.TabIndex = 6;
        this.lblSurname.Text = "Surname:";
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
        // txtSurname
        // 
        this.txtSurname.Editable = true;
        this.txtSurname.Location = new System.Drawing.Point(150, 147);
        this.txtSurname.MaxLength = 30;
        this.txtSurname.Name = "txtSurname";
        this.txtSurname.Size = new System.Drawing.Size(230, 23);
        this.txtSurname.TabIndex = 7;
        // 
        // tabTagsNotes
        // 
        this.tabTagsNotes.Controls.Add(this.ctlTagsNotesEdit);
        this.tabTagsNotes.Location = new System.Drawing.Point(4, 24);
        this.tabTagsNotes.Name = "tabTagsNotes";
        this.tabTagsNotes.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
        this.tabTagsNotes.Size = new System.Drawing.Size(634, 601);
        this.tabTagsNotes.TabIndex = 3;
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
        this.ctlTagsNotesEdit.Size = new System.Drawing.Size(632, 598);
        this.ctlTagsNotesEdit.TabIndex = 0;
        // 
        // tabPhoneNumbers
        // 
        this.tabPhoneNumbers.Controls.Add(this.ctlPhoneNumbers);
        this.tabPhoneNumbers.Location = new System.Drawing.Point(4, 24);
        this.tabPhoneNumbers.Name = "tabPhoneNumbers";
        this.tabPhoneNumbers.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
        this.tabPhoneNumbers.Size = new System.Drawing.Size(594, 361);
        this.tabPhoneNumbers.TabIndex = 1;
        this.tabPhoneNumbers.Text = "Phone numbers";
        this.tabPhoneNumbers.UseVisualStyleBackColor = true;
        // 
        // ctlPhoneNumbers
        // 
        this.ctlPhoneNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ctlPhoneNumbers.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.ctlPhoneNumbers.ISortOrderList = null;
        this.ctlPhoneNumbers.Location = new System.Drawing.Point(0, 2);
        this.ctlPhoneNumbers.Name = "ctlPhoneNumbers";
        this.ctlPhoneNumbers.Size = new System.Drawing.Size(592, 358);
        this.ctlPhoneNumbers.Sorted = null;
        this.ctlPhoneNumbers.TabIndex = 0;
        // 
        // tabEmailAddresses
        // 
        this.tabEmailAddresses.Controls.Add(this.ctlEmailAddresses);
        this.tabEmailAddresses.Location = new System.Drawing.Point(4, 24);
        this.tabEmailAddresses.Name = "tabEmailAddresses";
        this.tabEmailAddresses.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
        this.tabEmailAddresses.Size = new System.Drawing.Size(594, 361);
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
        this.ctlEmailAddresses.Size = new System.Drawing.Size(592, 358);
        this.ctlEmailAddresses.Sorted = null;
        this.ctlEmailAddresses.TabIndex = 0;
        // 
        // dlgOpen
        // 
        this.dlgOpen.Title = "Select Signature File";
        // 
        // bindRoles
        // 
        this.bindRoles.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorRole);
        // 
        // FormContactEdit
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.ClientSize = new System.Drawing.Size(664, 681);
        this.MinimumSize = new System.Drawing.Size(680, 480);
        this.Name = "FormContactEdit";
        this.Text = "Edit Contact";
        ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
        this.pnlMain.ResumeLayout(false);
        this.tabs.ResumeLayout(false);
        this.tabContact.ResumeLayout(false);
        this.pnlRoles.ResumeLayout(false);
        this.pnlRolesGrid.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridRoles)).EndInit();
        this.pnlRolesTop.ResumeLayout(false);
        this.pnlRolesTop.PerformLayout();
        this.pnlOperator.ResumeLayout(false);
        this.pnlOperator.PerformLayout();
        this.pnlContact.ResumeLayout(false);
        this.pnlContact.PerformLayout();
        this.tabTagsNotes.ResumeLayout(false);
        this.tabPhoneNumbers.ResumeLayout(false);
        this.tabEmailAddresses.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.bindRoles)).EndInit();
        this.ResumeLayout(false);
    }

    private System.Windows.Forms.DataGridViewTextBoxColumn colName;
    private System.Windows.Forms.TabControl tabs;
    private System.Windows.Forms.TxtTextBox txtFirstName;
    private System.Windows.Forms.TxtTextBox txtId;
    private System.Windows.Forms.TxtTextBox txtSurname;
    private System.Windows.Forms.TabPage tabContact;
    private System.Windows.Forms.LblLabel lblId;
    private System.Windows.Forms.LblLabel lblSurname;
    private System.Windows.Forms.LblLabel lblFirstName;
    private System.Windows.Forms.TabPage tabPhoneNumbers;
    private CtlPhoneNumbers ctlPhoneNumbers;
    private System.Windows.Forms.TabPage tabEmailAddresses;
    private CtlEmailAddresses ctlEmailAddresses;
    private System.Windows.Forms.TxtTextBox txtDisplayName;
    private System.Windows.Forms.LblLabel lblDisplayName;
    private System.Windows.Forms.TxtTextBox txtInitials;
    private System.Windows.Forms.LblLabel lblInitials;
    private System.Windows.Forms.TxtTextBox txtSignature;
    private System.Windows.Forms.LblLabel lblSignature;
    private System.Windows.Forms.TxtTextBox txtCertification;
    private System.Windows.Forms.LblLabel lblCertification;
    private System.Windows.Forms.BtnLightweight btnBrowseSignature;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.OpenFileDialog dlgOpen;
    private System.Windows.Forms.LblLabel lblFolder;
    private System.Windows.Forms.TxtTextBox txtUserName;
    private System.Windows.Forms.LblLabel lblUserName;
    private System.Windows.Forms.LblHeadingMed lblOperator;
    private System.Windows.Forms.Panel pnlOperator;
    private System.Windows.Forms.Panel pnlContact;
    private System.Windows.Forms.LblLabel lblArchived;
    private System.Windows.Forms.ChkToggle chkIsArchived;
    private System.Windows.Forms.Panel pnlRoles;
    private System.Windows.Forms.Panel pnlRolesGrid;
    private System.Windows.Forms.Panel pnlRolesTop;
    private System.Windows.Forms.LblHeadingMed lblRoles;
    private System.Windows.Forms.BindingSource bindRoles;
    private System.Windows.Forms.BtnLightweight btnAddRole;
    private System.Windows.Forms.BtnLightweight btnRemoveRole;
    private Dravidor.Windows.Grid gridRoles;
    private System.Windows.Forms.TabPage tabTagsNotes;
    public Dravidor.Windows.CtlVirtualFolderEdit ctlCategory;
    private System.Windows.Forms.LblLabel lblCategory;
    private System.Windows.Forms.LblLabel lblJobTitle;
    private System.Windows.Forms.TxtTextBox txtJobTitle;
    private System.Windows.Forms.LblLabel lblDepartment;
    private System.Windows.Forms.TxtTextBox txtDepartment;
    private System.Windows.Forms.LblLabel lblSuffix;
    private System.Windows.Forms.CboComboBox cboSuffix;
    private System.Windows.Forms.LblLabel lblTitle;
    private System.Windows.Forms.CboComboBox cboTitle;
    private System.Windows.Forms.BtnDropDown btnSelectUserName;
    private Dravidor.Cooperative.WindowsUI.CtlFolderEditor ctlFolder;
    private System.Windows.Forms.LnkLabel lnkCreateContactFolder;
    private CtlTagsNotesEdit ctlTagsNotesEdit;
}

namespace RalnoVel.TelriRex.WindowsUI
{
    partial class FormDocumentCollectionEdit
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
            this.lblName = new System.Windows.Forms.LblLabel();
            this.txtName = new System.Windows.Forms.TxtTextBox();
            this.txtId = new System.Windows.Forms.TxtTextBox();
            this.lblId = new System.Windows.Forms.LblLabel();
            this.lblFolder = new System.Windows.Forms.LblLabel();
            this.txtOwnerType = new System.Windows.Forms.TxtTextBox();
            this.lblOwnerType = new System.Windows.Forms.LblLabel();
            this.txtOwner = new System.Windows.Forms.TxtTextBox();
            this.lblOwner = new System.Windows.Forms.LblLabel();
            this.lnkCollectionType = new System.Windows.Forms.LnkLabel();
            this.lblCollectionType = new System.Windows.Forms.LblLabel();
            this.ctlFolder = new Dravidor.Cooperative.WindowsUI.CtlFolderEditor();
            this.lblSupersedeOnRevUp = new System.Windows.Forms.LblLabel();
            this.chkSupersedeOnRevUp = new System.Windows.Forms.ChkToggle();
            this.txtSupersededFolder = new System.Windows.Forms.TxtTextBox();
            this.cboSupersededFolderType = new System.Windows.Forms.CboComboBox();
            this.ctlSupersededFolder = new Dravidor.Windows.CtlFileFolderBrowser();
            this.lblSupersededFolder = new System.Windows.Forms.LblLabel();
            this.tabs = new System.Windows.Forms.TabControl();
            this.tabMain = new System.Windows.Forms.TabPage();
            this.pnlDocumentCollection = new System.Windows.Forms.Panel();
            this.btnEditDocumentCollectionType = new System.Windows.Forms.BtnLightweight();
            this.tabTagsNotes = new System.Windows.Forms.TabPage();
            this.splitTagsNotes = new System.Windows.Forms.SpltContainer();
            this.pnlTags = new System.Windows.Forms.Panel();
            this.pnlTagsFill = new System.Windows.Forms.Panel();
            this.ctlTagsEdit = new Dravidor.Windows.CtlTagsEdit();
            this.pnlTagsTop = new System.Windows.Forms.Panel();
            this.lblTags = new System.Windows.Forms.LblHeadingMed();
            this.pnlNotes = new System.Windows.Forms.Panel();
            this.pnlNotesFill = new System.Windows.Forms.Panel();
            this.txtNotes = new System.Windows.Forms.TxtTextBox();
            this.pnlNotesTop = new System.Windows.Forms.Panel();
            this.lblNotes = new System.Windows.Forms.LblHeadingMed();
            this.tabAuthorisation = new System.Windows.Forms.TabPage();
            this.ctlAuthorisationsEdit = new RalnoVel.TelriRex.WindowsUI.CtlAuthorisationsEdit();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.tabs.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.pnlDocumentCollection.SuspendLayout();
            this.tabTagsNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitTagsNotes)).BeginInit();
            this.splitTagsNotes.Panel1.SuspendLayout();
            this.splitTagsNotes.Panel2.SuspendLayout();
            this.splitTagsNotes.SuspendLayout();
            this.pnlTags.SuspendLayout();
            this.pnlTagsFill.SuspendLayout();
            this.pnlTagsTop.SuspendLayout();
            this.pnlNotes.SuspendLayout();
            this.pnlNotesFill.SuspendLayout();
            this.pnlNotesTop.SuspendLayout();
            this.tabAuthorisation.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentCollection);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabs);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 10, 5);
            this.pnlMain.Size = new System.Drawing.Size(624, 455);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 455);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(3, 125);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(42, 15);
            this.lblName.TabIndex = 9;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Editable = true;
            this.txtName.Location = new System.Drawing.Point(150, 122);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(230, 23);
            this.txtName.TabIndex = 10;
            // 
            // txtId
            // 
            this.txtId.Editable = false;
            this.txtId.Location = new System.Drawing.Point(150, 6);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(230, 23);
            this.txtId.TabIndex = 1;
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
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new System.Drawing.Point(3, 154);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(43, 15);
            this.lblFolder.TabIndex = 11;
            this.lblFolder.Text = "Folder:";
            // 
            // txtOwnerType
            // 
            this.txtOwnerType.Editable = false;
            this.txtOwnerType.Location = new System.Drawing.Point(150, 35);
            this.txtOwnerType.Name = "txtOwnerType";
            this.txtOwnerType.ReadOnly = true;
            this.txtOwnerType.Size = new System.Drawing.Size(230, 23);
            this.txtOwnerType.TabIndex = 3;
            // 
            // lblOwnerType
            // 
            this.lblOwnerType.AutoSize = true;
            this.lblOwnerType.Location = new System.Drawing.Point(3, 38);
            this.lblOwnerType.Name = "lblOwnerType";
            this.lblOwnerType.Size = new System.Drawing.Size(71, 15);
            this.lblOwnerType.TabIndex = 2;
            this.lblOwnerType.Text = "Owner type:";
            // 
            // txtOwner
            // 
            this.txtOwner.Editable = false;
            this.txtOwner.Location = new System.Drawing.Point(150, 64);
            this.txtOwner.Name = "txtOwner";
            this.txtOwner.ReadOnly = true;
            this.txtOwner.Size = new System.Drawing.Size(230, 23);
            this.txtOwner.TabIndex = 5;
            // 
            // lblOwner
            // 
            this.lblOwner.AutoSize = true;
            this.lblOwner.Location = new System.Drawing.Point(3, 67);
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Size = new System.Drawing.Size(45, 15);
            this.lblOwner.TabIndex = 4;
            this.lblOwner.Text = "Owner:";
            // 
            // lnkCollectionType
            // 
            this.lnkCollectionType.AutoEllipsis = true;
            this.lnkCollectionType.Location = new System.Drawing.Point(147, 96);
            this.lnkCollectionType.Name = "lnkCollectionType";
            this.lnkCollectionType.Size = new System.Drawing.Size(233, 15);
            this.lnkCollectionType.TabIndex = 7;
            this.toolTip.SetToolTip(this.lnkCollectionType, "Edit document collection type");
            this.lnkCollectionType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditDocumentCollectionType);
            // 
            // lblCollectionType
            // 
            this.lblCollectionType.AutoSize = true;
            this.lblCollectionType.Location = new System.Drawing.Point(3, 96);
            this.lblCollectionType.Name = "lblCollectionType";
            this.lblCollectionType.Size = new System.Drawing.Size(90, 15);
            this.lblCollectionType.TabIndex = 6;
            this.lblCollectionType.Text = "Collection type:";
            // 
            // ctlFolder
            // 
            this.ctlFolder.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlFolder.Location = new System.Drawing.Point(150, 151);
            this.ctlFolder.Name = "ctlFolder";
            this.ctlFolder.Size = new System.Drawing.Size(439, 67);
            this.ctlFolder.TabIndex = 12;
            // 
            // lblSupersedeOnRevUp
            // 
            this.lblSupersedeOnRevUp.AutoSize = true;
            this.lblSupersedeOnRevUp.Location = new System.Drawing.Point(3, 279);
            this.lblSupersedeOnRevUp.Name = "lblSupersedeOnRevUp";
            this.lblSupersedeOnRevUp.Size = new System.Drawing.Size(117, 15);
            this.lblSupersedeOnRevUp.TabIndex = 16;
            this.lblSupersedeOnRevUp.Text = "Supersede on rev up:";
            this.toolTip.SetToolTip(this.lblSupersedeOnRevUp, "When revising a document in an authoring\r\napplication, the existing file can copi" +
        "ed to\r\nto the superseded folder.\r\n\r\nThis option may be changed when doing a\r\nre" +
        "v up.");
            // 
            // chkSupersedeOnRevUp
            // 
            this.chkSupersedeOnRevUp.BackColor = System.Drawing.SystemColors.Control;
            this.chkSupersedeOnRevUp.Location = new System.Drawing.Point(150, 275);
            this.chkSupersedeOnRevUp.Name = "chkSupersedeOnRevUp";
            this.chkSupersedeOnRevUp.Size = new System.Drawing.Size(75, 23);
            this.chkSupersedeOnRevUp.TabIndex = 17;
            this.chkSupersedeOnRevUp.Text = "No";
            this.chkSupersedeOnRevUp.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
            this.toolTip.SetToolTip(this.chkSupersedeOnRevUp, "When revising a document in an authoring\r\napplication, the existing file can copi" +
        "ed to\r\nto the superseded folder.\r\n\r\nThis option may be changed when doing a\r\nre" +
        "v up.");
            this.chkSupersedeOnRevUp.UseVisualStyleBackColor = false;
            // 
            // txtSupersededFolder
            // 
            this.txtSupersededFolder.Editable = true;
            this.txtSupersededFolder.Location = new System.Drawing.Point(150, 231);
            this.txtSupersededFolder.MaxLength = 255;
            this.txtSupersededFolder.Name = "txtSupersededFolder";
            this.txtSupersededFolder.Size = new System.Drawing.Size(400, 23);
            this.txtSupersededFolder.TabIndex = 8;
            // 
            // cboSupersededFolderType
            // 
            this.cboSupersededFolderType.DisplayMember = "Display";
            this.cboSupersededFolderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSupersededFolderType.FormattingEnabled = true;
            this.cboSupersededFolderType.Location = new System.Drawing.Point(6, 231);
            this.cboSupersededFolderType.Name = "cboSupersededFolderType";
            this.cboSupersededFolderType.Size = new System.Drawing.Size(132, 23);
            this.cboSupersededFolderType.TabIndex = 14;
            this.cboSupersededFolderType.ValueMember = "Value";
            // 
            // ctlSupersededFolder
            // 
            this.ctlSupersededFolder.ErrorProvider = null;
            this.ctlSupersededFolder.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlSupersededFolder.Location = new System.Drawing.Point(150, 231);
            this.ctlSupersededFolder.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.ctlSupersededFolder.Name = "ctlSupersededFolder";
            this.ctlSupersededFolder.Size = new System.Drawing.Size(439, 38);
            this.ctlSupersededFolder.TabIndex = 15;
            this.ctlSupersededFolder.Type = Dravidor.Windows.CtlFileFolderBrowser.FileFolderBrowserType.Folder;
            // 
            // lblSupersededFolder
            // 
            this.lblSupersededFolder.AutoSize = true;
            this.lblSupersededFolder.Location = new System.Drawing.Point(3, 213);
            this.lblSupersededFolder.Name = "lblSupersededFolder";
            this.lblSupersededFolder.Size = new System.Drawing.Size(105, 15);
            this.lblSupersededFolder.TabIndex = 13;
            this.lblSupersededFolder.Text = "Superseded folder:";
            // 
            // tabs
            // 
            this.tabs.Controls.Add(this.tabMain);
            this.tabs.Controls.Add(this.tabTagsNotes);
            this.tabs.Controls.Add(this.tabAuthorisation);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(12, 12);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(602, 438);
            this.tabs.TabIndex = 0;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.pnlDocumentCollection);
            this.tabMain.Location = new System.Drawing.Point(4, 24);
            this.tabMain.Name = "tabMain";
            this.tabMain.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabMain.Size = new System.Drawing.Size(594, 410);
            this.tabMain.TabIndex = 1;
            this.tabMain.Text = "Document collection";
            this.tabMain.UseVisualStyleBackColor = true;
            // 
            // pnlDocumentCollection
            // 
            this.pnlDocumentCollection.AutoScroll = true;
            this.pnlDocumentCollection.Controls.Add(this.btnEditDocumentCollectionType);
            this.pnlDocumentCollection.Controls.Add(this.txtId);
            this.pnlDocumentCollection.Controls.Add(this.txtOwner);
            this.pnlDocumentCollection.Controls.Add(this.lblId);
            this.pnlDocumentCollection.Controls.Add(this.lblOwnerType);
            this.pnlDocumentCollection.Controls.Add(this.lnkCollectionType);
            this.pnlDocumentCollection.Controls.Add(this.txtOwnerType);
            this.pnlDocumentCollection.Controls.Add(this.lblOwner);
            this.pnlDocumentCollection.Controls.Add(this.lblCollectionType);
            this.pnlDocumentCollection.Controls.Add(this.lblFolder);
            this.pnlDocumentCollection.Controls.Add(this.lblName);
            this.pnlDocumentCollection.Controls.Add(this.txtName);
            this.pnlDocumentCollection.Controls.Add(this.lblSupersededFolder);
            this.pnlDocumentCollection.Controls.Add(this.ctlFolder);
            this.pnlDocumentCollection.Controls.Add(this.ctlSupersededFolder);
            this.pnlDocumentCollection.Controls.Add(this.lblSupersedeOnRevUp);
            this.pnlDocumentCollection.Controls.Add(this.cboSupersededFolderType);
            this.pnlDocumentCollection.Controls.Add(this.chkSupersedeOnRevUp);
            this.pnlDocumentCollection.Controls.Add(this.txtSupersededFolder);
            this.pnlDocumentCollection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocumentCollection.Location = new System.Drawing.Point(0, 2);
            this.pnlDocumentCollection.Name = "pnlDocumentCollection";
            this.pnlDocumentCollection.Size = new System.Drawing.Size(592, 407);
            this.pnlDocumentCollection.TabIndex = 3;
            // 
            // btnEditDocumentCollectionType
            // 
            this.btnEditDocumentCollectionType.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
            this.btnEditDocumentCollectionType.IsLightweight = true;
            this.btnEditDocumentCollectionType.Location = new System.Drawing.Point(380, 92);
            this.btnEditDocumentCollectionType.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnEditDocumentCollectionType.Name = "btnEditDocumentCollectionType";
            this.btnEditDocumentCollectionType.Size = new System.Drawing.Size(23, 23);
            this.btnEditDocumentCollectionType.TabIndex = 8;
            this.toolTip.SetToolTip(this.btnEditDocumentCollectionType, "Select document collection type...");
            this.btnEditDocumentCollectionType.UseVisualStyleBackColor = false;
            this.btnEditDocumentCollectionType.Click += new System.EventHandler(this.SelectDocumentCollectionType);
            // 
            // tabTagsNotes
            // 
            this.tabTagsNotes.Controls.Add(this.splitTagsNotes);
            this.tabTagsNotes.Location = new System.Drawing.Point(4, 24);
            this.tabTagsNotes.Name = "tabTagsNotes";
            this.tabTagsNotes.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabTagsNotes.Size = new System.Drawing.Size(594, 361);
            this.tabTagsNotes.TabIndex = 2;
            this.tabTagsNotes.Text = "Tags + notes";
            this.tabTagsNotes.UseVisualStyleBackColor = true;
            // 
            // splitTagsNotes
            // 
            this.splitTagsNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTagsNotes.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitTagsNotes.Location = new System.Drawing.Point(0, 2);
            this.splitTagsNotes.Name = "splitTagsNotes";
            // 
            // splitTagsNotes.Panel1
            // 
            this.splitTagsNotes.Panel1.Controls.Add(this.pnlTags);
            this.splitTagsNotes.Panel1.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            // 
            // splitTagsNotes.Panel2
            // 
            this.splitTagsNotes.Panel2.Controls.Add(this.pnlNotes);
            this.splitTagsNotes.Panel2.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.splitTagsNotes.Size = new System.Drawing.Size(592, 358);
            this.splitTagsNotes.SplitterDistance = 237;
            this.splitTagsNotes.TabIndex = 1;
            // 
            // pnlTags
            // 
            this.pnlTags.Controls.Add(this.pnlTagsFill);
            this.pnlTags.Controls.Add(this.pnlTagsTop);
            this.pnlTags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTags.Location = new System.Drawing.Point(0, 0);
            this.pnlTags.Name = "pnlTags";
            this.pnlTags.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.pnlTags.Size = new System.Drawing.Size(236, 358);
            this.pnlTags.TabIndex = 0;
            // 
            // pnlTagsFill
            // 
            this.pnlTagsFill.Controls.Add(this.ctlTagsEdit);
            this.pnlTagsFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTagsFill.Location = new System.Drawing.Point(0, 29);
            this.pnlTagsFill.Name = "pnlTagsFill";
            this.pnlTagsFill.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.pnlTagsFill.Size = new System.Drawing.Size(236, 323);
            this.pnlTagsFill.TabIndex = 39;
            // 
            // ctlTagsEdit
            // 
            this.ctlTagsEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlTagsEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlTagsEdit.Location = new System.Drawing.Point(6, 0);
            this.ctlTagsEdit.Name = "ctlTagsEdit";
            this.ctlTagsEdit.Size = new System.Drawing.Size(230, 323);
            this.ctlTagsEdit.TabIndex = 38;
            // 
            // pnlTagsTop
            // 
            this.pnlTagsTop.Controls.Add(this.lblTags);
            this.pnlTagsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTagsTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTagsTop.Name = "pnlTagsTop";
            this.pnlTagsTop.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pnlTagsTop.Size = new System.Drawing.Size(236, 29);
            this.pnlTagsTop.TabIndex = 0;
            // 
            // lblTags
            // 
            this.lblTags.AutoSize = true;
            this.lblTags.Location = new System.Drawing.Point(3, 4);
            this.lblTags.Name = "lblTags";
            this.lblTags.Size = new System.Drawing.Size(40, 21);
            this.lblTags.TabIndex = 0;
            this.lblTags.Text = "Tags";
            // 
            // pnlNotes
            // 
            this.pnlNotes.Controls.Add(this.pnlNotesFill);
            this.pnlNotes.Controls.Add(this.pnlNotesTop);
            this.pnlNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotes.Location = new System.Drawing.Point(1, 0);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.Padding = new System.Windows.Forms.Padding(0, 0, 6, 6);
            this.pnlNotes.Size = new System.Drawing.Size(350, 358);
            this.pnlNotes.TabIndex = 0;
            // 
            // pnlNotesFill
            // 
            this.pnlNotesFill.Controls.Add(this.txtNotes);
            this.pnlNotesFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotesFill.Location = new System.Drawing.Point(0, 29);
            this.pnlNotesFill.Name = "pnlNotesFill";
            this.pnlNotesFill.Size = new System.Drawing.Size(344, 323);
            this.pnlNotesFill.TabIndex = 1;
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.Editable = true;
            this.txtNotes.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtNotes.Location = new System.Drawing.Point(0, 0);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(344, 323);
            this.txtNotes.TabIndex = 36;
            // 
            // pnlNotesTop
            // 
            this.pnlNotesTop.Controls.Add(this.lblNotes);
            this.pnlNotesTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNotesTop.Location = new System.Drawing.Point(0, 0);
            this.pnlNotesTop.Name = "pnlNotesTop";
            this.pnlNotesTop.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pnlNotesTop.Size = new System.Drawing.Size(344, 29);
            this.pnlNotesTop.TabIndex = 1;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(-3, 4);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(51, 21);
            this.lblNotes.TabIndex = 0;
            this.lblNotes.Text = "Notes";
            // 
            // tabAuthorisation
            // 
            this.tabAuthorisation.Controls.Add(this.ctlAuthorisationsEdit);
            this.tabAuthorisation.Location = new System.Drawing.Point(4, 24);
            this.tabAuthorisation.Name = "tabAuthorisation";
            this.tabAuthorisation.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabAuthorisation.Size = new System.Drawing.Size(594, 361);
            this.tabAuthorisation.TabIndex = 3;
            this.tabAuthorisation.Text = "Authorisation";
            this.tabAuthorisation.UseVisualStyleBackColor = true;
            // 
            // ctlAuthorisationsEdit
            // 
            this.ctlAuthorisationsEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlAuthorisationsEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlAuthorisationsEdit.Location = new System.Drawing.Point(0, 2);
            this.ctlAuthorisationsEdit.Name = "ctlAuthorisationsEdit";
            this.ctlAuthorisationsEdit.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.ctlAuthorisationsEdit.Size = new System.Drawing.Size(592, 358);
            this.ctlAuthorisationsEdit.TabIndex = 0;
            // 
            // FormDocumentCollectionEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 490);
            this.MinimumSize = new System.Drawing.Size(640, 360);
            this.Name = "FormDocumentCollectionEdit";
            this.Text = "Edit document collection";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.tabs.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.pnlDocumentCollection.ResumeLayout(false);
            this.pnlDocumentCollection.PerformLayout();
            this.tabTagsNotes.ResumeLayout(false);
            this.splitTagsNotes.Panel1.ResumeLayout(false);
            this.splitTagsNotes.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitTagsNotes)).EndInit();
            this.splitTagsNotes.ResumeLayout(false);
            this.pnlTags.ResumeLayout(false);
            this.pnlTagsFill.ResumeLayout(false);
            this.pnlTagsTop.ResumeLayout(false);
            this.pnlTagsTop.PerformLayout();
            this.pnlNotes.ResumeLayout(false);
            this.pnlNotesFill.ResumeLayout(false);
            this.pnlNotesFill.PerformLayout();
            this.pnlNotesTop.ResumeLayout(false);
            this.pnlNotesTop.PerformLayout();
            this.tabAuthorisation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.LblLabel lblName;
        private System.Windows.Forms.TxtTextBox txtName;
        private System.Windows.Forms.TxtTextBox txtId;
        private System.Windows.Forms.LblLabel lblId;
        private System.Windows.Forms.LblLabel lblFolder;
        private System.Windows.Forms.TxtTextBox txtOwner;
        private System.Windows.Forms.LblLabel lblOwner;
        private System.Windows.Forms.TxtTextBox txtOwnerType;
        private System.Windows.Forms.LblLabel lblOwnerType;
        private System.Windows.Forms.TabControl tabs;
        private System.Windows.Forms.TabPage tabMain;
        private System.Windows.Forms.TabPage tabTagsNotes;
        private System.Windows.Forms.SpltContainer splitTagsNotes;
        private System.Windows.Forms.Panel pnlTags;
        private System.Windows.Forms.Panel pnlTagsFill;
        private Dravidor.Windows.CtlTagsEdit ctlTagsEdit;
        private System.Windows.Forms.Panel pnlTagsTop;
        private System.Windows.Forms.LblHeadingMed lblTags;
        private System.Windows.Forms.Panel pnlNotes;
        private System.Windows.Forms.Panel pnlNotesFill;
        private System.Windows.Forms.TxtTextBox txtNotes;
        private System.Windows.Forms.Panel pnlNotesTop;
        private System.Windows.Forms.LblHeadingMed lblNotes;
        private System.Windows.Forms.TxtTextBox txtSupersededFolder;
        private System.Windows.Forms.CboComboBox cboSupersededFolderType;
        private Dravidor.Windows.CtlFileFolderBrowser ctlSupersededFolder;
        private System.Windows.Forms.LblLabel lblSupersededFolder;
        private System.Windows.Forms.LblLabel lblSupersedeOnRevUp;
        private System.Windows.Forms.ChkToggle chkSupersedeOnRevUp;
        private System.Windows.Forms.ToolTip toolTip;
        private Dravidor.Cooperative.WindowsUI.CtlFolderEditor ctlFolder;
        private System.Windows.Forms.TabPage tabAuthorisation;
        private CtlAuthorisationsEdit ctlAuthorisationsEdit;
        private System.Windows.Forms.Panel pnlDocumentCollection;
        private System.Windows.Forms.LnkLabel lnkCollectionType;
        private System.Windows.Forms.LblLabel lblCollectionType;
        private System.Windows.Forms.BtnLightweight btnEditDocumentCollectionType;
    }
}

namespace RalnoVel.TelriRex.AutoCAD
{
	partial class FormDrawingImport
	{
		/// <summary>Required designer variable.</summary>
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewiProvider = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
            this.bindDrawing = new System.Windows.Forms.BindingSource(this.components);
            this.txtBorderName = new System.Windows.Forms.TxtTextBox();
            System.Windows.Forms.LblLabel lblBorderName;
            this.txtNumber = new System.Windows.Forms.TxtTextBox();
            System.Windows.Forms.LblLabel lblNumber;
            this.cboScales = new System.Windows.Forms.CboComboBox();
            this.bindDefaultScaleList = new System.Windows.Forms.BindingSource(this.components);
            this.txtFolder = new System.Windows.Forms.TxtTextBox();
            this.txtTitle1 = new System.Windows.Forms.TxtTextBox();
            this.txtTitle2 = new System.Windows.Forms.TxtTextBox();
            this.txtRevDescription = new System.Windows.Forms.TxtTextBox();
            this.bindRevisions = new System.Windows.Forms.BindingSource(this.components);
            this.dlgBrowseBorder = new System.Windows.Forms.OpenFileDialog();
            this.dlgBrowseFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.cboTitle4 = new System.Windows.Forms.CboComboBox();
            this.bindDrawingTitles4 = new System.Windows.Forms.BindingSource(this.components);
            System.Windows.Forms.LblLabel lblTitle4;
            this.cboTitle3 = new System.Windows.Forms.CboComboBox();
            this.bindDrawingTitles3 = new System.Windows.Forms.BindingSource(this.components);
            System.Windows.Forms.LblLabel lblTitle3;
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabDrawing = new System.Windows.Forms.TabPage();
            this.lnkSetFolderAndDrawingNameFormat = new System.Windows.Forms.LnkLabel();
            this.chkIsCustomTitle2 = new System.Windows.Forms.ChkCheckBox();
            this.chkIsCustomTitle1 = new System.Windows.Forms.ChkCheckBox();
            this.ctlCategory = new Dravidor.Windows.CtlVirtualFolderEdit();
            this.ctlSheetTotal = new System.Windows.Forms.CtlNumericUpDownDisplayValue();
            this.ctlSheetNumber = new System.Windows.Forms.CtlNumericUpDownDisplayValue();
            this.lblSheetTotal = new System.Windows.Forms.LblLabel();
            this.lblSheetNumber = new System.Windows.Forms.LblLabel();
            this.txtScaleDisplay = new System.Windows.Forms.TxtTextBox();
            this.chkOverrideScaleDisplay = new System.Windows.Forms.ChkCheckBox();
            this.txtCurrentName = new System.Windows.Forms.TxtTextBox();
            this.txtDwgFileName = new System.Windows.Forms.TxtTextBox();
            this.txtBorderScale = new System.Windows.Forms.TxtNumeric();
            this.lblDimScale = new System.Windows.Forms.LblLabel();
            this.lblCategory = new System.Windows.Forms.LblLabel();
            this.txtAlternativeNumber = new System.Windows.Forms.TxtTextBox();
            this.lblAlternativeNumber = new System.Windows.Forms.LblLabel();
            this.btnSelectDrawingType = new System.Windows.Forms.BtnLightweight();
            this.txtDrawingType = new System.Windows.Forms.TxtTextBox();
            System.Windows.Forms.LblLabel lblDrawingType;
            this.btnSelectDrawingToFollow = new System.Windows.Forms.BtnLightweight();
            this.ctlDrawingNameFormat = new RalnoVel.TelriRex.WindowsUI.Controls.CtlDrawingNameFormat();
            this.lblCurrentName = new System.Windows.Forms.LblLabel();
            this.btnBrowseFolder = new System.Windows.Forms.BtnLightweight();
            this.lblFolder = new System.Windows.Forms.LblLabel();
            this.tabOperators = new System.Windows.Forms.TabPage();
            this.ctlDrawingOperators = new RalnoVel.TelriRex.WindowsUI.CtlDrawingOperatorsEdit();
            this.tabCustomProperties = new System.Windows.Forms.TabPage();
            this.pnlCustomProperties = new System.Windows.Forms.Panel();
            this.cboWorkflowStatus = new System.Windows.Forms.CboComboBox();
            this.cboSubject = new System.Windows.Forms.CboComboBox();
            this.cboRemark = new System.Windows.Forms.CboComboBox();
            this.cboLabel = new System.Windows.Forms.CboComboBox();
            this.cboIdentifier = new System.Windows.Forms.CboComboBox();
            this.cboDescription = new System.Windows.Forms.CboComboBox();
            this.cboComment = new System.Windows.Forms.CboComboBox();
            this.cboClient = new System.Windows.Forms.CboComboBox();
            this.cboClassification = new System.Windows.Forms.CboComboBox();
            this.txtMultilineText = new System.Windows.Forms.TxtTextBox();
            this.lblWorkflowStatus = new System.Windows.Forms.LblLabel();
            this.lblSubject = new System.Windows.Forms.LblLabel();
            this.lblRemark = new System.Windows.Forms.LblLabel();
            this.lblMultilineText = new System.Windows.Forms.LblLabel();
            this.lblLabel = new System.Windows.Forms.LblLabel();
            this.lblClassification = new System.Windows.Forms.LblLabel();
            this.lblIdentifier = new System.Windows.Forms.LblLabel();
            this.lblLabel1 = new System.Windows.Forms.LblLabel();
            this.lblClient = new System.Windows.Forms.LblLabel();
            this.lblComment = new System.Windows.Forms.LblLabel();
            this.tabRevisions = new System.Windows.Forms.TabPage();
            this.splitContainerRevisions = new System.Windows.Forms.SpltContainer();
            this.gridRevisions = new Dravidor.Windows.Grid();
            this.colRevCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAsBuilt = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colRevDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIssueDrawnBy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIssueCheckedBy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIssueApprovedBy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIssueVerifiedBy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRevDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRevStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtRevIssueVerifiedBy = new System.Windows.Forms.TxtTextBox();
            this.lblIssueVerifiedBy = new System.Windows.Forms.LblLabel();
            this.btnUseDefaultDescription = new System.Windows.Forms.BtnLightweight();
            this.lblDescription = new System.Windows.Forms.LblLabel();
            this.lblIssueDrawnBy = new System.Windows.Forms.LblLabel();
            this.txtRevIssueCheckedBy = new System.Windows.Forms.TxtTextBox();
            this.lblIssueCheckedBy = new System.Windows.Forms.LblLabel();
            this.txtRevIssueApprovedBy = new System.Windows.Forms.TxtTextBox();
            this.lblIssueApprovedBy = new System.Windows.Forms.LblLabel();
            this.txtRevIssueDrawnBy = new System.Windows.Forms.TxtTextBox();
            this.bindOperators = new System.Windows.Forms.BindingSource(this.components);
            this.errorProviderRevisions = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            lblBorderName = new System.Windows.Forms.LblLabel();
            lblNumber = new System.Windows.Forms.LblLabel();
            lblTitle4 = new System.Windows.Forms.LblLabel();
            lblTitle3 = new System.Windows.Forms.LblLabel();
            lblDrawingType = new System.Windows.Forms.LblLabel();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDrawing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDefaultScaleList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindRevisions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDrawingTitles4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDrawingTitles3)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabDrawing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlSheetTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlSheetNumber)).BeginInit();
            this.tabOperators.SuspendLayout();
            this.tabCustomProperties.SuspendLayout();
            this.pnlCustomProperties.SuspendLayout();
            this.tabRevisions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRevisions)).BeginInit();
            this.splitContainerRevisions.Panel1.SuspendLayout();
            this.splitContainerRevisions.Panel2.SuspendLayout();
            this.splitContainerRevisions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRevisions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindOperators)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderRevisions)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabControl);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 12, 6);
            this.pnlMain.Size = new System.Drawing.Size(784, 612);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 612);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            // 
            // ewiProvider
            // 
            this.ewiProvider.ContainerControl = this;
            this.ewiProvider.DataSource = this.bindDrawing;
            // 
            // bindDrawing
            // 
            this.bindDrawing.DataSource = typeof(RalnoVel.TelriRex.Business.Drawing);
            this.bindDrawing.CurrentItemChanged += new System.EventHandler(this.OnBindCurrentItemChanged);
            // 
            // txtBorderName
            // 
            this.ewiProvider.SetIconPadding(this.txtBorderName, 29);
            this.txtBorderName.Location = new System.Drawing.Point(150, 176);
            this.txtBorderName.Name = "txtBorderName";
            this.txtBorderName.ReadOnly = true;
            this.txtBorderName.Size = new System.Drawing.Size(400, 23);
            this.txtBorderName.TabIndex = 11;
            // 
            // txtNumber
            // 
            this.txtNumber.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindDrawing, "Number", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtNumber.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindDrawing, "IsModelSpace", true));
            this.ewiProvider.SetIconPadding(this.txtNumber, 23);
            this.txtNumber.Location = new System.Drawing.Point(150, 6);
            this.txtNumber.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtNumber.MaxLength = 20;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(230, 23);
            this.txtNumber.TabIndex = 1;
            // 
            // cboScales
            // 
            this.cboScales.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindDrawing, "ScaleFactor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboScales.DataSource = this.bindDefaultScaleList;
            this.cboScales.DisplayMember = "Display";
            this.cboScales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScales.FormattingEnabled = true;
            this.ewiProvider.SetIconPadding(this.cboScales, 56);
            this.cboScales.Location = new System.Drawing.Point(150, 205);
            this.cboScales.Name = "cboScales";
            this.cboScales.Size = new System.Drawing.Size(230, 23);
            this.cboScales.TabIndex = 13;
            this.cboScales.ValueMember = "Factor";
            // 
            // bindDefaultScaleList
            // 
            this.bindDefaultScaleList.DataSource = typeof(RalnoVel.TelriRex.Business.DefaultScaleList);
            // 
            // txtFolder
            // 
            this.txtFolder.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindDrawing, "Folder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ewiProvider.SetIconPadding(this.txtFolder, 29);
            this.txtFolder.Location = new System.Drawing.Point(150, 408);
            this.txtFolder.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtFolder.MaxLength = 255;
            this.txtFolder.Multiline = true;
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.ReadOnly = true;
            this.txtFolder.Size = new System.Drawing.Size(400, 39);
            this.txtFolder.TabIndex = 30;
            // 
            // txtTitle1
            // 
            this.ewiProvider.SetIconPadding(this.txtTitle1, 23);
            this.txtTitle1.Location = new System.Drawing.Point(150, 263);
            this.txtTitle1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtTitle1.MaxLength = 255;
            this.txtTitle1.Name = "txtTitle1";
            this.txtTitle1.Size = new System.Drawing.Size(400, 23);
            this.txtTitle1.TabIndex = 18;
            // 
            // txtTitle2
            // 
            this.ewiProvider.SetIconPadding(this.txtTitle2, 23);
            this.txtTitle2.Location = new System.Drawing.Point(150, 292);
            this.txtTitle2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtTitle2.MaxLength = 255;
            this.txtTitle2.Name = "txtTitle2";
            this.txtTitle2.Size = new System.Drawing.Size(400, 23);
            this.txtTitle2.TabIndex = 20;
            // 
            // txtRevDescription
            // 
            this.ewiProvider.SetIconPadding(this.txtRevDescription, 23);
            this.txtRevDescription.Location = new System.Drawing.Point(150, 6);
            this.txtRevDescription.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtRevDescription.MaxLength = 255;
            this.txtRevDescription.Name = "txtRevDescription";
            this.txtRevDescription.Size = new System.Drawing.Size(400, 23);
            this.txtRevDescription.TabIndex = 1;
            // 
            // bindRevisions
            // 
            this.bindRevisions.DataMember = "Revisions";
            this.bindRevisions.DataSource = this.bindDrawing;
            this.bindRevisions.CurrentItemChanged += new System.EventHandler(this.OnBindCurrentItemChanged);
            // 
            // dlgBrowseBorder
            // 
            this.dlgBrowseBorder.DefaultExt = "dwg";
            this.dlgBrowseBorder.Filter = "Drawing (*.dwg)|*.dwg";
            this.dlgBrowseBorder.Title = "Select the border drawing file";
            // 
            // dlgBrowseFolder
            // 
            this.dlgBrowseFolder.Description = "Select the drawing folder";
            // 
            // lblBorderName
            // 
            lblBorderName.AutoSize = true;
            lblBorderName.Location = new System.Drawing.Point(3, 179);
            lblBorderName.Name = "lblBorderName";
            lblBorderName.Size = new System.Drawing.Size(78, 15);
            lblBorderName.TabIndex = 10;
            lblBorderName.Text = "Border name:";
            // 
            // cboTitle4
            // 
            this.cboTitle4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindDrawing, "Title4", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboTitle4.DataSource = this.bindDrawingTitles4;
            this.cboTitle4.DisplayMember = "Title";
            this.cboTitle4.FormattingEnabled = true;
            this.cboTitle4.Location = new System.Drawing.Point(150, 350);
            this.cboTitle4.Name = "cboTitle4";
            this.cboTitle4.Size = new System.Drawing.Size(400, 23);
            this.cboTitle4.TabIndex = 24;
            this.cboTitle4.ValueMember = "Title";
            // 
            // bindDrawingTitles4
            // 
            this.bindDrawingTitles4.DataSource = typeof(RalnoVel.TelriRex.Business.DefaultDrawingTitles);
            // 
            // lblTitle4
            // 
            lblTitle4.AutoSize = true;
            lblTitle4.Location = new System.Drawing.Point(3, 353);
            lblTitle4.Name = "lblTitle4";
            lblTitle4.Size = new System.Drawing.Size(97, 15);
            lblTitle4.TabIndex = 23;
            lblTitle4.Text = "Title 4 (optional):";
            // 
            // cboTitle3
            // 
            this.cboTitle3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindDrawing, "Title3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboTitle3.DataSource = this.bindDrawingTitles3;
            this.cboTitle3.DisplayMember = "Title";
            this.cboTitle3.FormattingEnabled = true;
            this.cboTitle3.Location = new System.Drawing.Point(150, 321);
            this.cboTitle3.Name = "cboTitle3";
            this.cboTitle3.Size = new System.Drawing.Size(400, 23);
            this.cboTitle3.TabIndex = 22;
            this.cboTitle3.ValueMember = "Title";
            // 
            // bindDrawingTitles3
            // 
            this.bindDrawingTitles3.DataSource = typeof(RalnoVel.TelriRex.Business.DefaultDrawingTitles);
            // 
            // lblTitle3
            // 
            lblTitle3.AutoSize = true;
            lblTitle3.Location = new System.Drawing.Point(3, 324);
            lblTitle3.Name = "lblTitle3";
            lblTitle3.Size = new System.Drawing.Size(97, 15);
            lblTitle3.TabIndex = 21;
            lblTitle3.Text = "Title 3 (optional):";
            // 
            // lblNumber
            // 
            lblNumber.AutoSize = true;
            lblNumber.Location = new System.Drawing.Point(3, 9);
            lblNumber.Name = "lblNumber";
            lblNumber.Size = new System.Drawing.Size(109, 15);
            lblNumber.TabIndex = 0;
            lblNumber.Text = "Number (required):";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabDrawing);
            this.tabControl.Controls.Add(this.tabOperators);
            this.tabControl.Controls.Add(this.tabCustomProperties);
            this.tabControl.Controls.Add(this.tabRevisions);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(760, 594);
            this.tabControl.TabIndex = 0;
            // 
            // tabDrawing
            // 
            this.tabDrawing.Controls.Add(this.lnkSetFolderAndDrawingNameFormat);
            this.tabDrawing.Controls.Add(this.chkIsCustomTitle2);
            this.tabDrawing.Controls.Add(this.chkIsCustomTitle1);
            this.tabDrawing.Controls.Add(this.ctlCategory);
            this.tabDrawing.Controls.Add(this.ctlSheetTotal);
            this.tabDrawing.Controls.Add(this.ctlSheetNumber);
            this.tabDrawing.Controls.Add(this.lblSheetTotal);
            this.tabDrawing.Controls.Add(this.lblSheetNumber);
            this.tabDrawing.Controls.Add(this.txtScaleDisplay);
            this.tabDrawing.Controls.Add(this.chkOverrideScaleDisplay);
            this.tabDrawing.Controls.Add(this.cboScales);
            this.tabDrawing.Controls.Add(this.txtCurrentName);
            this.tabDrawing.Controls.Add(this.txtDwgFileName);
            this.tabDrawing.Controls.Add(this.txtBorderScale);
            this.tabDrawing.Controls.Add(this.lblDimScale);
            this.tabDrawing.Controls.Add(this.lblCategory);
            this.tabDrawing.Controls.Add(this.txtAlternativeNumber);
            this.tabDrawing.Controls.Add(this.lblAlternativeNumber);
            this.tabDrawing.Controls.Add(this.btnSelectDrawingType);
            this.tabDrawing.Controls.Add(this.txtDrawingType);
            this.tabDrawing.Controls.Add(this.btnSelectDrawingToFollow);
            this.tabDrawing.Controls.Add(this.ctlDrawingNameFormat);
            this.tabDrawing.Controls.Add(this.lblCurrentName);
            this.tabDrawing.Controls.Add(this.txtFolder);
            this.tabDrawing.Controls.Add(this.btnBrowseFolder);
            this.tabDrawing.Controls.Add(this.lblFolder);
            this.tabDrawing.Controls.Add(this.txtTitle1);
            this.tabDrawing.Controls.Add(this.cboTitle4);
            this.tabDrawing.Controls.Add(this.cboTitle3);
            this.tabDrawing.Controls.Add(lblNumber);
            this.tabDrawing.Controls.Add(this.txtTitle2);
            this.tabDrawing.Controls.Add(this.txtNumber);
            this.tabDrawing.Controls.Add(lblTitle4);
            this.tabDrawing.Controls.Add(lblTitle3);
            this.tabDrawing.Controls.Add(this.txtBorderName);
            this.tabDrawing.Controls.Add(lblBorderName);
            this.tabDrawing.Controls.Add(lblDrawingType);
            this.tabDrawing.Location = new System.Drawing.Point(4, 24);
            this.tabDrawing.Name = "tabDrawing";
            this.tabDrawing.Padding = new System.Windows.Forms.Padding(3);
            this.tabDrawing.Size = new System.Drawing.Size(752, 566);
            this.tabDrawing.TabIndex = 0;
            this.tabDrawing.Text = "Drawing";
            this.tabDrawing.UseVisualStyleBackColor = true;
            // 
            // lnkSetFolderAndDrawingNameFormat
            // 
            this.lnkSetFolderAndDrawingNameFormat.AutoSize = true;
            this.lnkSetFolderAndDrawingNameFormat.Location = new System.Drawing.Point(147, 527);
            this.lnkSetFolderAndDrawingNameFormat.Name = "lnkSetFolderAndDrawingNameFormat";
            this.lnkSetFolderAndDrawingNameFormat.Size = new System.Drawing.Size(322, 30);
            this.lnkSetFolderAndDrawingNameFormat.TabIndex = 35;
            this.lnkSetFolderAndDrawingNameFormat.TabStop = true;
            this.lnkSetFolderAndDrawingNameFormat.Text = "Set folder and drawing name format from DWG file location\r\n{0}";
            this.lnkSetFolderAndDrawingNameFormat.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SetFolderAndDrawingNameFormat);
            // 
            // chkIsCustomTitle2
            // 
            this.chkIsCustomTitle2.AutoSize = true;
            this.chkIsCustomTitle2.Location = new System.Drawing.Point(6, 294);
            this.chkIsCustomTitle2.Name = "chkIsCustomTitle2";
            this.chkIsCustomTitle2.Size = new System.Drawing.Size(61, 19);
            this.chkIsCustomTitle2.TabIndex = 19;
            this.chkIsCustomTitle2.Text = "Title 2:";
            this.toolTip.SetToolTip(this.chkIsCustomTitle2, "Set custom title 2");
            this.chkIsCustomTitle2.UseVisualStyleBackColor = true;
            this.chkIsCustomTitle2.CheckedChanged += new System.EventHandler(this.OnIsCustomTitle2CheckedChanged);
            this.chkIsCustomTitle2.Click += new System.EventHandler(this.OnIsCustomTitle2Click);
            // 
            // chkIsCustomTitle1
            // 
            this.chkIsCustomTitle1.AutoSize = true;
            this.chkIsCustomTitle1.Location = new System.Drawing.Point(6, 265);
            this.chkIsCustomTitle1.Name = "chkIsCustomTitle1";
            this.chkIsCustomTitle1.Size = new System.Drawing.Size(61, 19);
            this.chkIsCustomTitle1.TabIndex = 17;
            this.chkIsCustomTitle1.Text = "Title 1:";
            this.toolTip.SetToolTip(this.chkIsCustomTitle1, "Set custom title 1");
            this.chkIsCustomTitle1.UseVisualStyleBackColor = true;
            this.chkIsCustomTitle1.CheckedChanged += new System.EventHandler(this.OnIsCustomTitle1CheckedChanged);
            this.chkIsCustomTitle1.Click += new System.EventHandler(this.OnIsCustomTitle1Click);
            // 
            // ctlCategory
            // 
            this.ctlCategory.Location = new System.Drawing.Point(150, 64);
            this.ctlCategory.Name = "ctlCategory";
            this.ctlCategory.Size = new System.Drawing.Size(439, 77);
            this.ctlCategory.TabIndex = 6;
            this.ctlCategory.Value = "";
            // 
            // ctlSheetTotal
            // 
            this.ctlSheetTotal.Location = new System.Drawing.Point(300, 379);
            this.ctlSheetTotal.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.ctlSheetTotal.Name = "ctlSheetTotal";
            this.ctlSheetTotal.Size = new System.Drawing.Size(80, 23);
            this.ctlSheetTotal.TabIndex = 28;
            // 
            // ctlSheetNumber
            // 
            this.ctlSheetNumber.Location = new System.Drawing.Point(150, 379);
            this.ctlSheetNumber.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.ctlSheetNumber.Name = "ctlSheetNumber";
            this.ctlSheetNumber.Size = new System.Drawing.Size(80, 23);
            this.ctlSheetNumber.TabIndex = 26;
            // 
            // lblSheetTotal
            // 
            this.lblSheetTotal.AutoSize = true;
            this.lblSheetTotal.Location = new System.Drawing.Point(256, 381);
            this.lblSheetTotal.Name = "lblSheetTotal";
            this.lblSheetTotal.Size = new System.Drawing.Size(18, 15);
            this.lblSheetTotal.TabIndex = 27;
            this.lblSheetTotal.Text = "of";
            // 
            // lblSheetNumber
            // 
            this.lblSheetNumber.AutoSize = true;
            this.lblSheetNumber.Location = new System.Drawing.Point(3, 381);
            this.lblSheetNumber.Name = "lblSheetNumber";
            this.lblSheetNumber.Size = new System.Drawing.Size(84, 15);
            this.lblSheetNumber.TabIndex = 25;
            this.lblSheetNumber.Text = "Sheet number:";
            // 
            // txtScaleDisplay
            // 
            this.txtScaleDisplay.Location = new System.Drawing.Point(150, 234);
            this.txtScaleDisplay.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtScaleDisplay.MaxLength = 20;
            this.txtScaleDisplay.Name = "txtScaleDisplay";
            this.txtScaleDisplay.Size = new System.Drawing.Size(230, 23);
            this.txtScaleDisplay.TabIndex = 16;
            // 
            // chkOverrideScaleDisplay
            // 
            this.chkOverrideScaleDisplay.AutoSize = true;
            this.chkOverrideScaleDisplay.Location = new System.Drawing.Point(6, 236);
            this.chkOverrideScaleDisplay.Name = "chkOverrideScaleDisplay";
            this.chkOverrideScaleDisplay.Size = new System.Drawing.Size(143, 19);
            this.chkOverrideScaleDisplay.TabIndex = 15;
            this.chkOverrideScaleDisplay.Text = "Override scale display:";
            this.chkOverrideScaleDisplay.UseVisualStyleBackColor = true;
            // 
            // txtCurrentName
            // 
            this.txtCurrentName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindDrawing, "CurrentName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtCurrentName.Location = new System.Drawing.Point(150, 482);
            this.txtCurrentName.Name = "txtCurrentName";
            this.txtCurrentName.ReadOnly = true;
            this.txtCurrentName.Size = new System.Drawing.Size(400, 23);
            this.txtCurrentName.TabIndex = 34;
            // 
            // txtDwgFileName
            // 
            this.txtDwgFileName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindDrawing, "DwgFileName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtDwgFileName.Location = new System.Drawing.Point(150, 482);
            this.txtDwgFileName.Multiline = true;
            this.txtDwgFileName.Name = "txtDwgFileName";
            this.txtDwgFileName.ReadOnly = true;
            this.txtDwgFileName.Size = new System.Drawing.Size(400, 39);
            this.txtDwgFileName.TabIndex = 34;
            // 
            // txtBorderScale
            // 
            this.txtBorderScale.AllowGroupSeparator = false;
            this.txtBorderScale.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindDrawing, "ScaleFactor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "0.##"));
            this.txtBorderScale.Location = new System.Drawing.Point(386, 205);
            this.txtBorderScale.Name = "txtBorderScale";
            this.txtBorderScale.Size = new System.Drawing.Size(50, 23);
            this.txtBorderScale.TabIndex = 14;
            // 
            // lblDimScale
            // 
            this.lblDimScale.AutoSize = true;
            this.lblDimScale.Location = new System.Drawing.Point(3, 208);
            this.lblDimScale.Name = "lblDimScale";
            this.lblDimScale.Size = new System.Drawing.Size(37, 15);
            this.lblDimScale.TabIndex = 12;
            this.lblDimScale.Text = "Scale:";
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(3, 67);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(58, 15);
            this.lblCategory.TabIndex = 5;
            this.lblCategory.Text = "Category:";
            // 
            // txtAlternativeNumber
            // 
            this.txtAlternativeNumber.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindDrawing, "AlternativeNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAlternativeNumber.Location = new System.Drawing.Point(150, 35);
            this.txtAlternativeNumber.Margin = new System.Windows.Forms.Padding(3, 3, 13, 3);
            this.txtAlternativeNumber.MaxLength = 50;
            this.txtAlternativeNumber.Name = "txtAlternativeNumber";
            this.txtAlternativeNumber.Size = new System.Drawing.Size(230, 23);
            this.txtAlternativeNumber.TabIndex = 4;
            // 
            // lblAlternativeNumber
            // 
            this.lblAlternativeNumber.AutoSize = true;
            this.lblAlternativeNumber.Location = new System.Drawing.Point(3, 38);
            this.lblAlternativeNumber.Name = "lblAlternativeNumber";
            this.lblAlternativeNumber.Size = new System.Drawing.Size(112, 15);
            this.lblAlternativeNumber.TabIndex = 3;
            this.lblAlternativeNumber.Text = "Alternative number:";
            // 
            // btnSelectDrawingType
            // 
            this.btnSelectDrawingType.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Edit16;
            this.btnSelectDrawingType.IsLightweight = true;
            this.btnSelectDrawingType.Location = new System.Drawing.Point(550, 147);
            this.btnSelectDrawingType.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnSelectDrawingType.Name = "btnSelectDrawingType";
            this.btnSelectDrawingType.Size = new System.Drawing.Size(23, 23);
            this.btnSelectDrawingType.TabIndex = 9;
            this.toolTip.SetToolTip(this.btnSelectDrawingType, "Select drawing type");
            this.btnSelectDrawingType.Click += new System.EventHandler(this.SelectDrawingType);
            // 
            // txtDrawingType
            // 
            this.txtDrawingType.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindDrawing, "DrawingTypeName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtDrawingType.Location = new System.Drawing.Point(150, 147);
            this.txtDrawingType.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtDrawingType.MaxLength = 255;
            this.txtDrawingType.Name = "txtDrawingType";
            this.txtDrawingType.ReadOnly = true;
            this.txtDrawingType.Size = new System.Drawing.Size(400, 23);
            this.txtDrawingType.TabIndex = 8;
            // 
            // lblDrawingType
            // 
            lblDrawingType.AutoSize = true;
            lblDrawingType.Location = new System.Drawing.Point(3, 150);
            lblDrawingType.Name = "lblDrawingType";
            lblDrawingType.Size = new System.Drawing.Size(80, 15);
            lblDrawingType.TabIndex = 7;
            lblDrawingType.Text = "Drawing type:";
            // 
            // btnSelectDrawingToFollow
            // 
            this.btnSelectDrawingToFollow.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindDrawing, "IsModelSpace", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btnSelectDrawingToFollow.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Number16;
            this.btnSelectDrawingToFollow.IsLightweight = true;
            this.btnSelectDrawingToFollow.Location = new System.Drawing.Point(380, 6);
            this.btnSelectDrawingToFollow.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnSelectDrawingToFollow.Name = "btnSelectDrawingToFollow";
            this.btnSelectDrawingToFollow.Size = new System.Drawing.Size(23, 23);
            this.btnSelectDrawingToFollow.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnSelectDrawingToFollow, "Select an existing drawing number to follow");
            this.btnSelectDrawingToFollow.Click += new System.EventHandler(this.SelectDrawingToFollow);
            // 
            // ctlDrawingNameFormat
            // 
            this.ctlDrawingNameFormat.AutoSize = true;
            this.ctlDrawingNameFormat.Location = new System.Drawing.Point(0, 453);
            this.ctlDrawingNameFormat.Name = "ctlDrawingNameFormat";
            this.ctlDrawingNameFormat.NameFormat = "";
            this.ctlDrawingNameFormat.Size = new System.Drawing.Size(589, 23);
            this.ctlDrawingNameFormat.TabIndex = 32;
            // 
            // lblCurrentName
            // 
            this.lblCurrentName.AutoSize = true;
            this.lblCurrentName.Location = new System.Drawing.Point(3, 485);
            this.lblCurrentName.Name = "lblCurrentName";
            this.lblCurrentName.Size = new System.Drawing.Size(42, 15);
            this.lblCurrentName.TabIndex = 33;
            this.lblCurrentName.Text = "Name:";
            // 
            // btnBrowseFolder
            // 
            this.btnBrowseFolder.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Browse16;
            this.btnBrowseFolder.IsLightweight = true;
            this.btnBrowseFolder.Location = new System.Drawing.Point(550, 408);
            this.btnBrowseFolder.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnBrowseFolder.Name = "btnBrowseFolder";
            this.btnBrowseFolder.Size = new System.Drawing.Size(23, 23);
            this.btnBrowseFolder.TabIndex = 31;
            this.btnBrowseFolder.Click += new System.EventHandler(this.BrowseFolder);
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new System.Drawing.Point(3, 411);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(43, 15);
            this.lblFolder.TabIndex = 29;
            this.lblFolder.Text = "Folder:";
            // 
            // tabOperators
            // 
            this.tabOperators.AutoScroll = true;
            this.tabOperators.Controls.Add(this.ctlDrawingOperators);
            this.tabOperators.Location = new System.Drawing.Point(4, 24);
            this.tabOperators.Name = "tabOperators";
            this.tabOperators.Size = new System.Drawing.Size(592, 360);
            this.tabOperators.TabIndex = 2;
            this.tabOperators.Text = "Operators";
            this.tabOperators.UseVisualStyleBackColor = true;
            // 
            // ctlDrawingOperators
            // 
            this.ctlDrawingOperators.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlDrawingOperators.Location = new System.Drawing.Point(0, 0);
            this.ctlDrawingOperators.MinimumSize = new System.Drawing.Size(572, 1049);
            this.ctlDrawingOperators.Name = "ctlDrawingOperators";
            this.ctlDrawingOperators.Size = new System.Drawing.Size(575, 1049);
            this.ctlDrawingOperators.TabIndex = 2;
            // 
            // tabCustomProperties
            // 
            this.tabCustomProperties.Controls.Add(this.pnlCustomProperties);
            this.tabCustomProperties.Location = new System.Drawing.Point(4, 24);
            this.tabCustomProperties.Name = "tabCustomProperties";
            this.tabCustomProperties.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabCustomProperties.Size = new System.Drawing.Size(592, 360);
            this.tabCustomProperties.TabIndex = 3;
            this.tabCustomProperties.Text = "Custom properties";
            this.tabCustomProperties.UseVisualStyleBackColor = true;
            // 
            // pnlCustomProperties
            // 
            this.pnlCustomProperties.Controls.Add(this.cboWorkflowStatus);
            this.pnlCustomProperties.Controls.Add(this.cboSubject);
            this.pnlCustomProperties.Controls.Add(this.cboRemark);
            this.pnlCustomProperties.Controls.Add(this.cboLabel);
            this.pnlCustomProperties.Controls.Add(this.cboIdentifier);
            this.pnlCustomProperties.Controls.Add(this.cboDescription);
            this.pnlCustomProperties.Controls.Add(this.cboComment);
            this.pnlCustomProperties.Controls.Add(this.cboClient);
            this.pnlCustomProperties.Controls.Add(this.cboClassification);
            this.pnlCustomProperties.Controls.Add(this.txtMultilineText);
            this.pnlCustomProperties.Controls.Add(this.lblWorkflowStatus);
            this.pnlCustomProperties.Controls.Add(this.lblSubject);
            this.pnlCustomProperties.Controls.Add(this.lblRemark);
            this.pnlCustomProperties.Controls.Add(this.lblMultilineText);
            this.pnlCustomProperties.Controls.Add(this.lblLabel);
            this.pnlCustomProperties.Controls.Add(this.lblClassification);
            this.pnlCustomProperties.Controls.Add(this.lblIdentifier);
            this.pnlCustomProperties.Controls.Add(this.lblLabel1);
            this.pnlCustomProperties.Controls.Add(this.lblClient);
            this.pnlCustomProperties.Controls.Add(this.lblComment);
            this.pnlCustomProperties.Location = new System.Drawing.Point(0, 2);
            this.pnlCustomProperties.Name = "pnlCustomProperties";
            this.pnlCustomProperties.Size = new System.Drawing.Size(585, 368);
            this.pnlCustomProperties.TabIndex = 1;
            // 
            // cboWorkflowStatus
            // 
            this.cboWorkflowStatus.FormattingEnabled = true;
            this.cboWorkflowStatus.Location = new System.Drawing.Point(150, 342);
            this.cboWorkflowStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboWorkflowStatus.MaxLength = 255;
            this.cboWorkflowStatus.Name = "cboWorkflowStatus";
            this.cboWorkflowStatus.Size = new System.Drawing.Size(400, 23);
            this.cboWorkflowStatus.TabIndex = 19;
            // 
            // cboSubject
            // 
            this.cboSubject.FormattingEnabled = true;
            this.cboSubject.Location = new System.Drawing.Point(150, 313);
            this.cboSubject.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboSubject.MaxLength = 255;
            this.cboSubject.Name = "cboSubject";
            this.cboSubject.Size = new System.Drawing.Size(400, 23);
            this.cboSubject.TabIndex = 17;
            // 
            // cboRemark
            // 
            this.cboRemark.FormattingEnabled = true;
            this.cboRemark.Location = new System.Drawing.Point(150, 284);
            this.cboRemark.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboRemark.MaxLength = 255;
            this.cboRemark.Name = "cboRemark";
            this.cboRemark.Size = new System.Drawing.Size(400, 23);
            this.cboRemark.TabIndex = 15;
            // 
            // cboLabel
            // 
            this.cboLabel.FormattingEnabled = true;
            this.cboLabel.Location = new System.Drawing.Point(150, 151);
            this.cboLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboLabel.MaxLength = 255;
            this.cboLabel.Name = "cboLabel";
            this.cboLabel.Size = new System.Drawing.Size(400, 23);
            this.cboLabel.TabIndex = 11;
            // 
            // cboIdentifier
            // 
            this.cboIdentifier.FormattingEnabled = true;
            this.cboIdentifier.Location = new System.Drawing.Point(150, 122);
            this.cboIdentifier.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboIdentifier.MaxLength = 255;
            this.cboIdentifier.Name = "cboIdentifier";
            this.cboIdentifier.Size = new System.Drawing.Size(400, 23);
            this.cboIdentifier.TabIndex = 9;
            // 
            // cboDescription
            // 
            this.cboDescription.FormattingEnabled = true;
            this.cboDescription.Location = new System.Drawing.Point(150, 93);
            this.cboDescription.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboDescription.MaxLength = 255;
            this.cboDescription.Name = "cboDescription";
            this.cboDescription.Size = new System.Drawing.Size(400, 23);
            this.cboDescription.TabIndex = 7;
            // 
            // cboComment
            // 
            this.cboComment.FormattingEnabled = true;
            this.cboComment.Location = new System.Drawing.Point(150, 64);
            this.cboComment.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboComment.MaxLength = 255;
            this.cboComment.Name = "cboComment";
            this.cboComment.Size = new System.Drawing.Size(400, 23);
            this.cboComment.TabIndex = 5;
            // 
            // cboClient
            // 
            this.cboClient.FormattingEnabled = true;
            this.cboClient.Location = new System.Drawing.Point(150, 35);
            this.cboClient.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboClient.MaxLength = 255;
            this.cboClient.Name = "cboClient";
            this.cboClient.Size = new System.Drawing.Size(400, 23);
            this.cboClient.TabIndex = 3;
            // 
            // cboClassification
            // 
            this.cboClassification.FormattingEnabled = true;
            this.cboClassification.Location = new System.Drawing.Point(150, 6);
            this.cboClassification.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboClassification.MaxLength = 255;
            this.cboClassification.Name = "cboClassification";
            this.cboClassification.Size = new System.Drawing.Size(400, 23);
            this.cboClassification.TabIndex = 1;
            // 
            // txtMultilineText
            // 
            this.txtMultilineText.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtMultilineText.Location = new System.Drawing.Point(150, 180);
            this.txtMultilineText.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtMultilineText.Multiline = true;
            this.txtMultilineText.Name = "txtMultilineText";
            this.txtMultilineText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMultilineText.Size = new System.Drawing.Size(400, 98);
            this.txtMultilineText.TabIndex = 13;
            // 
            // lblWorkflowStatus
            // 
            this.lblWorkflowStatus.AutoSize = true;
            this.lblWorkflowStatus.Location = new System.Drawing.Point(3, 345);
            this.lblWorkflowStatus.Name = "lblWorkflowStatus";
            this.lblWorkflowStatus.Size = new System.Drawing.Size(95, 15);
            this.lblWorkflowStatus.TabIndex = 18;
            this.lblWorkflowStatus.Text = "Workflow status:";
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Location = new System.Drawing.Point(3, 316);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(49, 15);
            this.lblSubject.TabIndex = 16;
            this.lblSubject.Text = "Subject:";
            // 
            // lblRemark
            // 
            this.lblRemark.AutoSize = true;
            this.lblRemark.Location = new System.Drawing.Point(3, 287);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new System.Drawing.Size(50, 15);
            this.lblRemark.TabIndex = 14;
            this.lblRemark.Text = "Remark:";
            // 
            // lblMultilineText
            // 
            this.lblMultilineText.AutoSize = true;
            this.lblMultilineText.Location = new System.Drawing.Point(3, 183);
            this.lblMultilineText.Name = "lblMultilineText";
            this.lblMultilineText.Size = new System.Drawing.Size(84, 15);
            this.lblMultilineText.TabIndex = 12;
            this.lblMultilineText.Text = "Multi-line text:";
            // 
            // lblLabel
            // 
            this.lblLabel.AutoSize = true;
            this.lblLabel.Location = new System.Drawing.Point(3, 154);
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.Size = new System.Drawing.Size(38, 15);
            this.lblLabel.TabIndex = 10;
            this.lblLabel.Text = "Label:";
            // 
            // lblClassification
            // 
            this.lblClassification.AutoSize = true;
            this.lblClassification.Location = new System.Drawing.Point(3, 9);
            this.lblClassification.Name = "lblClassification";
            this.lblClassification.Size = new System.Drawing.Size(80, 15);
            this.lblClassification.TabIndex = 0;
            this.lblClassification.Text = "Classification:";
            // 
            // lblIdentifier
            // 
            this.lblIdentifier.AutoSize = true;
            this.lblIdentifier.Location = new System.Drawing.Point(3, 125);
            this.lblIdentifier.Name = "lblIdentifier";
            this.lblIdentifier.Size = new System.Drawing.Size(57, 15);
            this.lblIdentifier.TabIndex = 8;
            this.lblIdentifier.Text = "Identifier:";
            // 
            // lblLabel1
            // 
            this.lblLabel1.AutoSize = true;
            this.lblLabel1.Location = new System.Drawing.Point(3, 96);
            this.lblLabel1.Name = "lblLabel1";
            this.lblLabel1.Size = new System.Drawing.Size(70, 15);
            this.lblLabel1.TabIndex = 6;
            this.lblLabel1.Text = "Description:";
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new System.Drawing.Point(3, 38);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(41, 15);
            this.lblClient.TabIndex = 2;
            this.lblClient.Text = "Client:";
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(3, 67);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(64, 15);
            this.lblComment.TabIndex = 4;
            this.lblComment.Text = "Comment:";
            // 
            // tabRevisions
            // 
            this.tabRevisions.Controls.Add(this.splitContainerRevisions);
            this.tabRevisions.Location = new System.Drawing.Point(4, 24);
            this.tabRevisions.Name = "tabRevisions";
            this.tabRevisions.Size = new System.Drawing.Size(592, 360);
            this.tabRevisions.TabIndex = 1;
            this.tabRevisions.Text = "Revisions";
            this.tabRevisions.UseVisualStyleBackColor = true;
            // 
            // splitContainerRevisions
            // 
            this.splitContainerRevisions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRevisions.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerRevisions.IsSplitterFixed = true;
            this.splitContainerRevisions.Location = new System.Drawing.Point(0, 0);
            this.splitContainerRevisions.Name = "splitContainerRevisions";
            this.splitContainerRevisions.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerRevisions.Panel1
            // 
            this.splitContainerRevisions.Panel1.AutoScroll = true;
            this.splitContainerRevisions.Panel1.Controls.Add(this.gridRevisions);
            this.splitContainerRevisions.Panel1.Padding = new System.Windows.Forms.Padding(6, 6, 6, 3);
            // 
            // splitContainerRevisions.Panel2
            // 
            this.splitContainerRevisions.Panel2.Controls.Add(this.txtRevIssueVerifiedBy);
            this.splitContainerRevisions.Panel2.Controls.Add(this.lblIssueVerifiedBy);
            this.splitContainerRevisions.Panel2.Controls.Add(this.btnUseDefaultDescription);
            this.splitContainerRevisions.Panel2.Controls.Add(this.txtRevDescription);
            this.splitContainerRevisions.Panel2.Controls.Add(this.lblDescription);
            this.splitContainerRevisions.Panel2.Controls.Add(this.lblIssueDrawnBy);
            this.splitContainerRevisions.Panel2.Controls.Add(this.txtRevIssueCheckedBy);
            this.splitContainerRevisions.Panel2.Controls.Add(this.lblIssueCheckedBy);
            this.splitContainerRevisions.Panel2.Controls.Add(this.txtRevIssueApprovedBy);
            this.splitContainerRevisions.Panel2.Controls.Add(this.lblIssueApprovedBy);
            this.splitContainerRevisions.Panel2.Controls.Add(this.txtRevIssueDrawnBy);
            this.splitContainerRevisions.Panel2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            // Bound once it is on its panel, as the other revision fields are: Mono checks a binding when
            // the form's BindingContext is passed on to its control, which it was before the description
            // joined the panel, so the bindings it had before were never checked (the field stayed empty).
            this.txtRevDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevisions, "Description", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtRevDescription.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindRevisions, "IsPublicIssue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.splitContainerRevisions.Size = new System.Drawing.Size(592, 360);
            this.splitContainerRevisions.SplitterDistance = 202;
            this.splitContainerRevisions.TabIndex = 1;
            // 
            // gridRevisions
            // 
            this.gridRevisions.AutoGenerateColumns = false;
            this.gridRevisions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRevCode,
            this.colAsBuilt,
            this.colRevDescription,
            this.colIssueDrawnBy,
            this.colIssueCheckedBy,
            this.colIssueApprovedBy,
            this.colIssueVerifiedBy,
            this.colRevDate,
            this.colRevStatus});
            this.gridRevisions.DataSource = this.bindRevisions;
            this.gridRevisions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRevisions.Location = new System.Drawing.Point(6, 6);
            this.gridRevisions.Name = "gridRevisions";
            this.gridRevisions.Size = new System.Drawing.Size(580, 193);
            this.gridRevisions.TabIndex = 1;
            // 
            // colRevCode
            // 
            this.colRevCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colRevCode.DataPropertyName = "Code";
            this.colRevCode.HeaderText = "Rev";
            this.colRevCode.Name = "colRevCode";
            this.colRevCode.ReadOnly = true;
            this.colRevCode.ToolTipText = "Revision code";
            this.colRevCode.Width = 51;
            // 
            // colAsBuilt
            // 
            this.colAsBuilt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colAsBuilt.DataPropertyName = "AsBuilt";
            this.colAsBuilt.HeaderText = "As built";
            this.colAsBuilt.Name = "colAsBuilt";
            this.colAsBuilt.ReadOnly = true;
            this.colAsBuilt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colAsBuilt.Width = 72;
            // 
            // colRevDescription
            // 
            this.colRevDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colRevDescription.DataPropertyName = "Description";
            this.colRevDescription.HeaderText = "Description";
            this.colRevDescription.Name = "colRevDescription";
            this.colRevDescription.ReadOnly = true;
            this.colRevDescription.Width = 92;
            // 
            // colIssueDrawnBy
            // 
            this.colIssueDrawnBy.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colIssueDrawnBy.DataPropertyName = "IssueDrawnBy";
            this.colIssueDrawnBy.HeaderText = "Drawn by";
            this.colIssueDrawnBy.Name = "colIssueDrawnBy";
            this.colIssueDrawnBy.ReadOnly = true;
            this.colIssueDrawnBy.ToolTipText = "Issue drawn by";
            this.colIssueDrawnBy.Width = 82;
            // 
            // colIssueCheckedBy
            // 
            this.colIssueCheckedBy.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colIssueCheckedBy.DataPropertyName = "IssueCheckedBy";
            this.colIssueCheckedBy.HeaderText = "Checked by";
            this.colIssueCheckedBy.Name = "colIssueCheckedBy";
            this.colIssueCheckedBy.ReadOnly = true;
            this.colIssueCheckedBy.ToolTipText = "Issue checked by";
            this.colIssueCheckedBy.Width = 94;
            // 
            // colIssueApprovedBy
            // 
            this.colIssueApprovedBy.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colIssueApprovedBy.DataPropertyName = "IssueApprovedBy";
            this.colIssueApprovedBy.HeaderText = "Approved by";
            this.colIssueApprovedBy.Name = "colIssueApprovedBy";
            this.colIssueApprovedBy.ReadOnly = true;
            this.colIssueApprovedBy.ToolTipText = "Issue approved by";
            // 
            // colIssueVerifiedBy
            // 
            this.colIssueVerifiedBy.DataPropertyName = "IssueVerifiedBy";
            this.colIssueVerifiedBy.HeaderText = "Verified by";
            this.colIssueVerifiedBy.Name = "colIssueVerifiedBy";
            this.colIssueVerifiedBy.ReadOnly = true;
            // 
            // colRevDate
            // 
            this.colRevDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colRevDate.DataPropertyName = "Date";
            dataGridViewCellStyle1.NullValue = null;
            this.colRevDate.DefaultCellStyle = dataGridViewCellStyle1;
            this.colRevDate.HeaderText = "Date";
            this.colRevDate.Name = "colRevDate";
            this.colRevDate.ReadOnly = true;
            this.colRevDate.Width = 56;
            // 
            // colRevStatus
            // 
            this.colRevStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colRevStatus.DataPropertyName = "Status";
            this.colRevStatus.HeaderText = "Status";
            this.colRevStatus.Name = "colRevStatus";
            this.colRevStatus.ReadOnly = true;
            this.colRevStatus.Width = 64;
            // 
            // txtRevIssueVerifiedBy
            // 
            this.txtRevIssueVerifiedBy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevisions, "IssueVerifiedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtRevIssueVerifiedBy.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindRevisions, "IsPublicIssue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtRevIssueVerifiedBy.Location = new System.Drawing.Point(150, 122);
            this.txtRevIssueVerifiedBy.MaxLength = 20;
            this.txtRevIssueVerifiedBy.Name = "txtRevIssueVerifiedBy";
            this.txtRevIssueVerifiedBy.Size = new System.Drawing.Size(230, 23);
            this.txtRevIssueVerifiedBy.TabIndex = 10;
            // 
            // lblIssueVerifiedBy
            // 
            this.lblIssueVerifiedBy.AutoSize = true;
            this.lblIssueVerifiedBy.Location = new System.Drawing.Point(3, 125);
            this.lblIssueVerifiedBy.Name = "lblIssueVerifiedBy";
            this.lblIssueVerifiedBy.Size = new System.Drawing.Size(65, 15);
            this.lblIssueVerifiedBy.TabIndex = 9;
            this.lblIssueVerifiedBy.Text = "Verified by:";
            // 
            // btnUseDefaultDescription
            // 
            this.btnUseDefaultDescription.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindRevisions, "IsPublicIssue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btnUseDefaultDescription.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Reset16;
            this.btnUseDefaultDescription.IsLightweight = true;
            this.btnUseDefaultDescription.Location = new System.Drawing.Point(550, 6);
            this.btnUseDefaultDescription.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnUseDefaultDescription.Name = "btnUseDefaultDescription";
            this.btnUseDefaultDescription.Size = new System.Drawing.Size(23, 23);
            this.btnUseDefaultDescription.TabIndex = 2;
            this.btnUseDefaultDescription.Click += new System.EventHandler(this.UseDefaultDescription);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(3, 9);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(70, 15);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Description:";
            // 
            // lblIssueDrawnBy
            // 
            this.lblIssueDrawnBy.AutoSize = true;
            this.lblIssueDrawnBy.Location = new System.Drawing.Point(3, 38);
            this.lblIssueDrawnBy.Name = "lblIssueDrawnBy";
            this.lblIssueDrawnBy.Size = new System.Drawing.Size(60, 15);
            this.lblIssueDrawnBy.TabIndex = 3;
            this.lblIssueDrawnBy.Text = "Drawn by:";
            // 
            // txtRevIssueCheckedBy
            // 
            this.txtRevIssueCheckedBy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevisions, "IssueCheckedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtRevIssueCheckedBy.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindRevisions, "IsPublicIssue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtRevIssueCheckedBy.Location = new System.Drawing.Point(150, 64);
            this.txtRevIssueCheckedBy.MaxLength = 20;
            this.txtRevIssueCheckedBy.Name = "txtRevIssueCheckedBy";
            this.txtRevIssueCheckedBy.Size = new System.Drawing.Size(230, 23);
            this.txtRevIssueCheckedBy.TabIndex = 6;
            // 
            // lblIssueCheckedBy
            // 
            this.lblIssueCheckedBy.AutoSize = true;
            this.lblIssueCheckedBy.Location = new System.Drawing.Point(3, 67);
            this.lblIssueCheckedBy.Name = "lblIssueCheckedBy";
            this.lblIssueCheckedBy.Size = new System.Drawing.Size(72, 15);
            this.lblIssueCheckedBy.TabIndex = 5;
            this.lblIssueCheckedBy.Text = "Checked by:";
            // 
            // txtRevIssueApprovedBy
            // 
            this.txtRevIssueApprovedBy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevisions, "IssueApprovedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtRevIssueApprovedBy.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindRevisions, "IsPublicIssue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtRevIssueApprovedBy.Location = new System.Drawing.Point(150, 93);
            this.txtRevIssueApprovedBy.MaxLength = 20;
            this.txtRevIssueApprovedBy.Name = "txtRevIssueApprovedBy";
            this.txtRevIssueApprovedBy.Size = new System.Drawing.Size(230, 23);
            this.txtRevIssueApprovedBy.TabIndex = 8;
            // 
            // lblIssueApprovedBy
            // 
            this.lblIssueApprovedBy.AutoSize = true;
            this.lblIssueApprovedBy.Location = new System.Drawing.Point(3, 96);
            this.lblIssueApprovedBy.Name = "lblIssueApprovedBy";
            this.lblIssueApprovedBy.Size = new System.Drawing.Size(78, 15);
            this.lblIssueApprovedBy.TabIndex = 7;
            this.lblIssueApprovedBy.Text = "Approved by:";
            // 
            // txtRevIssueDrawnBy
            // 
            this.txtRevIssueDrawnBy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevisions, "IssueDrawnBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtRevIssueDrawnBy.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindRevisions, "IsPublicIssue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtRevIssueDrawnBy.Location = new System.Drawing.Point(150, 35);
            this.txtRevIssueDrawnBy.MaxLength = 20;
            this.txtRevIssueDrawnBy.Name = "txtRevIssueDrawnBy";
            this.txtRevIssueDrawnBy.Size = new System.Drawing.Size(230, 23);
            this.txtRevIssueDrawnBy.TabIndex = 4;
            // 
            // bindOperators
            // 
            this.bindOperators.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorList);
            // 
            // errorProviderRevisions
            // 
            this.errorProviderRevisions.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProviderRevisions.ContainerControl = this;
            this.errorProviderRevisions.DataSource = this.bindRevisions;
            // 
            // FormDrawingImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(784, 647);
            this.MinimumSize = new System.Drawing.Size(660, 686);
            this.Name = "FormDrawingImport";
            this.Text = "Import This Drawing";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDrawing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDefaultScaleList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindRevisions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDrawingTitles4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDrawingTitles3)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabDrawing.ResumeLayout(false);
            this.tabDrawing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlSheetTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlSheetNumber)).EndInit();
            this.tabOperators.ResumeLayout(false);
            this.tabCustomProperties.ResumeLayout(false);
            this.pnlCustomProperties.ResumeLayout(false);
            this.pnlCustomProperties.PerformLayout();
            this.tabRevisions.ResumeLayout(false);
            this.splitContainerRevisions.Panel1.ResumeLayout(false);
            this.splitContainerRevisions.Panel2.ResumeLayout(false);
            this.splitContainerRevisions.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRevisions)).EndInit();
            this.splitContainerRevisions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridRevisions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindOperators)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderRevisions)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private System.Windows.Forms.OpenFileDialog dlgBrowseBorder;
        private System.Windows.Forms.TxtTextBox txtBorderName;
        private System.Windows.Forms.TxtTextBox txtNumber;
        private System.Windows.Forms.FolderBrowserDialog dlgBrowseFolder;
        private System.Windows.Forms.CboComboBox cboTitle3;
        private System.Windows.Forms.BindingSource bindDrawingTitles3;
        private System.Windows.Forms.CboComboBox cboTitle4;
        private System.Windows.Forms.BindingSource bindDrawingTitles4;
        protected System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabDrawing;
        private System.Windows.Forms.TabPage tabRevisions;
        private System.Windows.Forms.SpltContainer splitContainerRevisions;
        private System.Windows.Forms.BindingSource bindRevisions;
        private System.Windows.Forms.BindingSource bindDrawing;
        private Dravidor.Windows.Grid gridRevisions;
        private System.Windows.Forms.ErrorProvider errorProviderRevisions;
        private System.Windows.Forms.TxtTextBox txtTitle1;
        private System.Windows.Forms.TxtTextBox txtTitle2;
        private System.Windows.Forms.BindingSource bindOperators;
        private System.Windows.Forms.TxtTextBox txtFolder;
        private System.Windows.Forms.BtnLightweight btnBrowseFolder;
        private System.Windows.Forms.LblLabel lblFolder;
        private RalnoVel.TelriRex.WindowsUI.Controls.CtlDrawingNameFormat ctlDrawingNameFormat;
        private System.Windows.Forms.LblLabel lblCurrentName;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TxtTextBox txtRevDescription;
        private System.Windows.Forms.LblLabel lblDescription;
        private System.Windows.Forms.LblLabel lblIssueDrawnBy;
        private System.Windows.Forms.TxtTextBox txtRevIssueCheckedBy;
        private System.Windows.Forms.LblLabel lblIssueCheckedBy;
        private System.Windows.Forms.TxtTextBox txtRevIssueApprovedBy;
        private System.Windows.Forms.LblLabel lblIssueApprovedBy;
        private System.Windows.Forms.TxtTextBox txtRevIssueDrawnBy;
        private System.Windows.Forms.BtnLightweight btnUseDefaultDescription;
        private System.Windows.Forms.BtnLightweight btnSelectDrawingToFollow;
        private System.Windows.Forms.BtnLightweight btnSelectDrawingType;
        private System.Windows.Forms.TxtTextBox txtDrawingType;
        private System.Windows.Forms.LblLabel lblCategory;
        private System.Windows.Forms.TxtTextBox txtAlternativeNumber;
        private System.Windows.Forms.LblLabel lblAlternativeNumber;
        private System.Windows.Forms.TxtNumeric txtBorderScale;
        private System.Windows.Forms.LblLabel lblDimScale;
        private System.Windows.Forms.TxtTextBox txtCurrentName;
        private System.Windows.Forms.TxtTextBox txtDwgFileName;
        private System.Windows.Forms.BindingSource bindDefaultScaleList;
        private System.Windows.Forms.CboComboBox cboScales;
        private System.Windows.Forms.TxtTextBox txtRevIssueVerifiedBy;
        private System.Windows.Forms.LblLabel lblIssueVerifiedBy;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevCode;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colAsBuilt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIssueDrawnBy;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIssueCheckedBy;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIssueApprovedBy;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIssueVerifiedBy;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevStatus;
        public System.Windows.Forms.TxtTextBox txtScaleDisplay;
        private System.Windows.Forms.ChkCheckBox chkOverrideScaleDisplay;
        private System.Windows.Forms.CtlNumericUpDownDisplayValue ctlSheetTotal;
        private System.Windows.Forms.CtlNumericUpDownDisplayValue ctlSheetNumber;
        private System.Windows.Forms.LblLabel lblSheetTotal;
        private System.Windows.Forms.LblLabel lblSheetNumber;
        private System.Windows.Forms.TabPage tabOperators;
        private RalnoVel.TelriRex.WindowsUI.CtlDrawingOperatorsEdit ctlDrawingOperators;
        private Dravidor.Windows.CtlVirtualFolderEdit ctlCategory;
        private System.Windows.Forms.ChkCheckBox chkIsCustomTitle2;
        private System.Windows.Forms.ChkCheckBox chkIsCustomTitle1;
        private System.Windows.Forms.TabPage tabCustomProperties;
        private System.Windows.Forms.Panel pnlCustomProperties;
        private System.Windows.Forms.LblLabel lblWorkflowStatus;
        private System.Windows.Forms.LblLabel lblSubject;
        private System.Windows.Forms.LblLabel lblRemark;
        private System.Windows.Forms.LblLabel lblMultilineText;
        private System.Windows.Forms.LblLabel lblLabel;
        private System.Windows.Forms.LblLabel lblClassification;
        private System.Windows.Forms.LblLabel lblIdentifier;
        private System.Windows.Forms.LblLabel lblLabel1;
        private System.Windows.Forms.LblLabel lblClient;
        private System.Windows.Forms.LblLabel lblComment;
        private System.Windows.Forms.CboComboBox cboWorkflowStatus;
        private System.Windows.Forms.CboComboBox cboSubject;
        private System.Windows.Forms.CboComboBox cboRemark;
        private System.Windows.Forms.CboComboBox cboLabel;
        private System.Windows.Forms.CboComboBox cboIdentifier;
        private System.Windows.Forms.CboComboBox cboDescription;
        private System.Windows.Forms.CboComboBox cboComment;
        private System.Windows.Forms.CboComboBox cboClient;
        private System.Windows.Forms.CboComboBox cboClassification;
        public System.Windows.Forms.TxtTextBox txtMultilineText;
        private System.Windows.Forms.LnkLabel lnkSetFolderAndDrawingNameFormat;
    }
}

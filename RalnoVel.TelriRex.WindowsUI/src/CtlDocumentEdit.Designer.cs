namespace RalnoVel.TelriRex.WindowsUI {

	partial class CtlDocumentEdit {

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.btnAddRelatedFile = new System.Windows.Forms.BtnLightweight();
			this.btnAddRevision = new System.Windows.Forms.BtnLightweight();
			this.btnAutoSortDocumentRevisions = new System.Windows.Forms.BtnLightweight();
			this.btnAutoSortDocumentsRevisions = new System.Windows.Forms.BtnLightweight();
			this.btnBrowseFileName = new System.Windows.Forms.BtnLightweight();
			this.btnBrowseRelatedFileName = new System.Windows.Forms.BtnLightweight();
			this.btnCopyCategory = new System.Windows.Forms.BtnLightweight();
			this.btnCopyNumber = new System.Windows.Forms.BtnLightweight();
			this.btnCopyRevisionCode = new System.Windows.Forms.BtnLightweight();
			this.btnCopyRevisionDate = new System.Windows.Forms.BtnLightweight();
			this.btnCopyRevisionDateReceived = new System.Windows.Forms.BtnLightweight();
			this.btnCopyRevisionDescription = new System.Windows.Forms.BtnLightweight();
			this.btnCopyRevisionNotes = new System.Windows.Forms.BtnLightweight();
			this.btnCopyRevisionStatus = new System.Windows.Forms.BtnLightweight();
			this.btnCopyRevisionTags = new System.Windows.Forms.BtnLightweight();
			this.btnCopyTitle1 = new System.Windows.Forms.BtnLightweight();
			this.btnCopyTitle2 = new System.Windows.Forms.BtnLightweight();
			this.btnCopyTitle3 = new System.Windows.Forms.BtnLightweight();
			this.btnCopyTitle4 = new System.Windows.Forms.BtnLightweight();
			this.btnCreatePdfBinder = new System.Windows.Forms.BtnLightweight();
			this.btnDeleteRelatedFile = new System.Windows.Forms.BtnLightweight();
			this.btnDeleteRevision = new System.Windows.Forms.BtnLightweight();
			this.btnEditInTransmittal = new System.Windows.Forms.BtnLightweight();
			this.btnEditTitle4 = new System.Windows.Forms.BtnLightweight();
			this.btnEditTitles1To4 = new System.Windows.Forms.BtnLightweight();
			this.btnEditTitles2To4 = new System.Windows.Forms.BtnLightweight();
			this.btnEditTitles3To4 = new System.Windows.Forms.BtnLightweight();
			this.btnMenuMore = new System.Windows.Forms.BtnDropDown();
			this.menuMore = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuImportDataFromSpreadsheet = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSearchAndReplaceNumber = new System.Windows.Forms.ToolStripMenuItem();
			this.menuTrimFromEndOfNumber = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuScanForRelativePath = new System.Windows.Forms.ToolStripMenuItem();
			this.menuCopyRelativeFolderToCategory = new System.Windows.Forms.ToolStripMenuItem();
			this.btnMoveDown = new System.Windows.Forms.BtnLightweight();
			this.btnMoveRevisionFile = new System.Windows.Forms.BtnLightweight();
			this.btnMoveUp = new System.Windows.Forms.BtnLightweight();
			this.btnOpenDocument = new System.Windows.Forms.BtnLightweight();
			this.btnOpenFileLocationDocument = new System.Windows.Forms.BtnLightweight();
			this.btnOpenFileLocationRevision = new System.Windows.Forms.BtnLightweight();
			this.btnOpenRelatedFile = new System.Windows.Forms.BtnLightweight();
			this.btnOpenRelatedFileLocation = new System.Windows.Forms.BtnLightweight();
			this.btnOpenRevision = new System.Windows.Forms.BtnLightweight();
			this.btnPasteTitle4 = new System.Windows.Forms.BtnLightweight();
			this.btnPasteTitles1To4 = new System.Windows.Forms.BtnLightweight();
			this.btnPasteTitles2To4 = new System.Windows.Forms.BtnLightweight();
			this.btnPasteTitles3To4 = new System.Windows.Forms.BtnLightweight();
			this.btnPrintDocument = new System.Windows.Forms.BtnLightweight();
			this.btnPrintRelatedFile = new System.Windows.Forms.BtnLightweight();
			this.btnPrintRevision = new System.Windows.Forms.BtnLightweight();
			this.cboRelatedFileCode = new System.Windows.Forms.CboComboBox();
			this.bindRelatedFiles = new System.Windows.Forms.BindingSource(this.components);
			this.chkIsReviewRequired = new System.Windows.Forms.ChkCheckBox();
			this.chkRevisionDateReceived = new System.Windows.Forms.ChkCheckBox();
			this.ctlCategory = new Dravidor.Windows.CtlVirtualFolderEdit();
			this.ctlPreviewHandlerDocument = new Dravidor.Windows.CtlPreviewHandler();
			this.ctlPreviewHandlerMenuDocument = new Dravidor.Windows.CtlPreviewHandlerMenu();
			this.splitDocumentPreview = new System.Windows.Forms.SpltContainer();
			this.tabs = new System.Windows.Forms.TabControl();
			this.tabDocument = new System.Windows.Forms.TabPage();
			this.pnlDocument = new System.Windows.Forms.Panel();
			this.pnlTitles = new System.Windows.Forms.Panel();
			this.pnlTitle4 = new System.Windows.Forms.Panel();
			this.cboTitle4 = new CboRapidSpell();
			this.lblTitle4 = new System.Windows.Forms.LblLabel();
			this.pnlTitle3 = new System.Windows.Forms.Panel();
			this.cboTitle3 = new CboRapidSpell();
			this.lblTitle3 = new System.Windows.Forms.LblLabel();
			this.pnlTitle2 = new System.Windows.Forms.Panel();
			this.cboTitle2 = new CboRapidSpell();
			this.lblTitle2 = new System.Windows.Forms.LblLabel();
			this.pnlTitle1 = new System.Windows.Forms.Panel();
			this.cboTitle1 = new CboRapidSpell();
			this.lblTitle1 = new System.Windows.Forms.LblLabel();
			this.pnlNumber = new System.Windows.Forms.Panel();
			this.txtNumber = new System.Windows.Forms.TxtTextBox();
			this.lblNumber = new System.Windows.Forms.LblLabel();
			this.pnlCategory = new System.Windows.Forms.Panel();
			this.btnCopyRelativeDocumentCollectionFolderToCategory = new System.Windows.Forms.BtnLightweight();
			this.lblCategory = new System.Windows.Forms.LblLabel();
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.btnCopyDocumentClassId = new System.Windows.Forms.BtnLightweight();
			this.btnSelectDocumentClass = new System.Windows.Forms.BtnLightweight();
			this.txtDocumentClassName = new System.Windows.Forms.TxtTextBox();
			this.lblClass = new System.Windows.Forms.LblLabel();
			this.txtCollection = new System.Windows.Forms.LblLabel();
			this.txtOwner = new System.Windows.Forms.LblLabel();
			this.txtOwnerType = new System.Windows.Forms.LblLabel();
			this.lblCollection = new System.Windows.Forms.LblLabel();
			this.lblOwner = new System.Windows.Forms.LblLabel();
			this.lblOwnerType = new System.Windows.Forms.LblLabel();
			this.txtId = new System.Windows.Forms.TxtTextBox();
			this.lblId = new System.Windows.Forms.LblLabel();
			this.tabTagsNotes = new System.Windows.Forms.TabPage();
			this.ctlTagsNotesEdit = new CtlTagsNotesEdit();
			this.tabOperators = new System.Windows.Forms.TabPage();
			this.pnlOperators = new System.Windows.Forms.Panel();
			this.tabRevisions = new System.Windows.Forms.TabPage();
			this.splitRevisionsGrid = new System.Windows.Forms.SpltContainer();
			this.pnlRevisionsGrid = new System.Windows.Forms.Panel();
			this.gridRevisions = new Dravidor.Windows.Grid();
			this.pnlRevisionButtons = new System.Windows.Forms.Panel();
			this.pnlShowInTransmittals = new System.Windows.Forms.Panel();
			this.lnkShowInTransmittals = new System.Windows.Forms.LnkLabel();
			this.pnlRevisionInTransmittals = new System.Windows.Forms.Panel();
			this.pnlInTransmittalsEdit = new System.Windows.Forms.Panel();
			this.gridInTransmittals = new Dravidor.Windows.Grid();
			this.pnlInTransmittalsLabel = new System.Windows.Forms.Panel();
			this.lblInTransmittals = new System.Windows.Forms.LblLabel();
			this.pnlRevisionEdit = new System.Windows.Forms.Panel();
			this.lblRevisionComment = new System.Windows.Forms.LblLabel();
			this.btnCopyRevisionComment = new System.Windows.Forms.BtnLightweight();
			this.txtRevisionComment = new System.Windows.Forms.TxtTextBox();
			this.lblRevisionTransmittalNumber = new System.Windows.Forms.LblLabel();
			this.btnCopyRevisionTransmittalNumber = new System.Windows.Forms.BtnLightweight();
			this.txtRevisionTransmittalNumber = new System.Windows.Forms.TxtTextBox();
			this.lblRevisionAlternativeCode = new System.Windows.Forms.LblLabel();
			this.btnCopyRevisionAlternativeCode = new System.Windows.Forms.BtnLightweight();
			this.txtRevisionAlternativeCode = new System.Windows.Forms.TxtTextBox();
			this.lblRevisionTags = new System.Windows.Forms.LblLabel();
			this.ctlRevisionTagsEdit = new Dravidor.Windows.CtlTagsEdit();
			this.ctlRevisionNotesEdit = new Dravidor.Windows.CtlTextBoxMultilineEdit();
			this.txtRevisionNotes = new System.Windows.Forms.TxtTextBox();
			this.ctlRevisionDateReceived = new System.Windows.Forms.CtlDateTimePicker();
			this.lblRevisionCode = new System.Windows.Forms.LblLabel();
			this.cboRevisionStatus = new CboRapidSpell();
			this.lblRevisionNotes = new System.Windows.Forms.LblLabel();
			this.txtRevisionFileName = new System.Windows.Forms.TxtTextBox();
			this.lblFileName = new System.Windows.Forms.LblLabel();
			this.txtRevisionCode = new System.Windows.Forms.TxtTextBox();
			this.ctlRevisionDate = new System.Windows.Forms.DateTimePicker();
			this.lblDate = new System.Windows.Forms.LblLabel();
			this.lblStatus = new System.Windows.Forms.LblLabel();
			this.txtRevisionDescription = new System.Windows.Forms.TxtTextBox();
			this.lblDescription = new System.Windows.Forms.LblLabel();
			this.tabRevisionScheme = new System.Windows.Forms.TabPage();
			this.ctlRevisionCodeScheme = new CtlDocumentRevisionCodeSchemeEdit();
			this.tabRelatedFiles = new System.Windows.Forms.TabPage();
			this.splitRelatedFilesGrid = new System.Windows.Forms.SpltContainer();
			this.pnlRelatedFilesGrid = new System.Windows.Forms.Panel();
			this.gridRelatedFiles = new Dravidor.Windows.Grid();
			this.pnlRelatedFilesButtons = new System.Windows.Forms.Panel();
			this.ctlPreviewHandlerMenuRelatedFile = new Dravidor.Windows.CtlPreviewHandlerMenu();
			this.ctlPreviewHandlerRelatedFile = new Dravidor.Windows.CtlPreviewHandler();
			this.splitRelatedFilesPreview = new System.Windows.Forms.SpltContainer();
			this.lblRelatedFileCode = new System.Windows.Forms.LblLabel();
			this.lblRelatedFileName = new System.Windows.Forms.LblLabel();
			this.txtRelatedFileName = new System.Windows.Forms.TxtTextBox();
			this.tabOutIssues = new System.Windows.Forms.TabPage();
			this.pnlOutIssues = new System.Windows.Forms.Panel();
			this.gridOutIssueHistory = new Dravidor.Windows.Grid();
			this.bindRevisions = new System.Windows.Forms.BindingSource(this.components);
			this.bindObject = new System.Windows.Forms.BindingSource(this.components);
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.ewiObject = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
			this.ewiRelatedFiles = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
			this.ewiRevisions = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
			this.grid = new Dravidor.Windows.Grid();
			this.lblCount = new System.Windows.Forms.LblLabel();
			this.lblViewIcon = new System.Windows.Forms.LblLabel();
			this.menuCreatePdfBinderAndPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPrint = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuQuickPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlEdit = new System.Windows.Forms.Panel();
			this.pnlGrid = new System.Windows.Forms.Panel();
			this.pnlSearchBox = new System.Windows.Forms.Panel();
			this.searchBox = new Dravidor.Windows.SearchBox();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlTopFlow = new System.Windows.Forms.FlowLayoutPanel();
			this.pnlTopRight = new System.Windows.Forms.Panel();
			this.rapidSpellAsYouType = new Keyoti.RapidSpell.RapidSpellAsYouType(this.components);
			this.split = new System.Windows.Forms.SpltContainer();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.bindInTransmittals = new System.Windows.Forms.BindingSource(this.components);
			this.bindOutIssueHistory = new System.Windows.Forms.BindingSource(this.components);
			this.menuMore.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindRelatedFiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitDocumentPreview)).BeginInit();
			this.splitDocumentPreview.Panel1.SuspendLayout();
			this.splitDocumentPreview.Panel2.SuspendLayout();
			this.splitDocumentPreview.SuspendLayout();
			this.tabs.SuspendLayout();
			this.tabDocument.SuspendLayout();
			this.pnlDocument.SuspendLayout();
			this.pnlTitles.SuspendLayout();
			this.pnlTitle4.SuspendLayout();
			this.pnlTitle3.SuspendLayout();
			this.pnlTitle2.SuspendLayout();
			this.pnlTitle1.SuspendLayout();
			this.pnlNumber.SuspendLayout();
			this.pnlCategory.SuspendLayout();
			this.pnlHeader.SuspendLayout();
			this.tabTagsNotes.SuspendLayout();
			this.tabOperators.SuspendLayout();
			this.tabRevisions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitRevisionsGrid)).BeginInit();
			this.splitRevisionsGrid.Panel1.SuspendLayout();
			this.splitRevisionsGrid.Panel2.SuspendLayout();
			this.splitRevisionsGrid.SuspendLayout();
			this.pnlRevisionsGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridRevisions)).BeginInit();
			this.pnlRevisionButtons.SuspendLayout();
			this.pnlShowInTransmittals.SuspendLayout();
			this.pnlRevisionInTransmittals.SuspendLayout();
			this.pnlInTransmittalsEdit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridInTransmittals)).BeginInit();
			this.pnlInTransmittalsLabel.SuspendLayout();
			this.pnlRevisionEdit.SuspendLayout();
			this.tabRevisionScheme.SuspendLayout();
			this.tabRelatedFiles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitRelatedFilesGrid)).BeginInit();
			this.splitRelatedFilesGrid.Panel1.SuspendLayout();
			this.splitRelatedFilesGrid.Panel2.SuspendLayout();
			this.splitRelatedFilesGrid.SuspendLayout();
			this.pnlRelatedFilesGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridRelatedFiles)).BeginInit();
			this.pnlRelatedFilesButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitRelatedFilesPreview)).BeginInit();
			this.splitRelatedFilesPreview.Panel1.SuspendLayout();
			this.splitRelatedFilesPreview.Panel2.SuspendLayout();
			this.splitRelatedFilesPreview.SuspendLayout();
			this.tabOutIssues.SuspendLayout();
			this.pnlOutIssues.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridOutIssueHistory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindRevisions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiRelatedFiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiRevisions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.menuPrint.SuspendLayout();
			this.pnlEdit.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			this.pnlSearchBox.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.pnlTopFlow.SuspendLayout();
			this.pnlTopRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
			this.split.Panel1.SuspendLayout();
			this.split.Panel2.SuspendLayout();
			this.split.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindInTransmittals)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindOutIssueHistory)).BeginInit();
			this.SuspendLayout();
			// 
			// btnAddRelatedFile
			// 
			this.btnAddRelatedFile.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
			this.btnAddRelatedFile.IsLightweight = true;
			this.btnAddRelatedFile.Location = new System.Drawing.Point(6, 6);
			this.btnAddRelatedFile.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnAddRelatedFile.Name = "btnAddRelatedFile";
			this.btnAddRelatedFile.Size = new System.Drawing.Size(23, 23);
			this.btnAddRelatedFile.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnAddRelatedFile, "Add new");
			this.btnAddRelatedFile.Click += new System.EventHandler(this.AddRelatedFile);
			// 
			// btnAddRevision
			// 
			this.btnAddRevision.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
			this.btnAddRevision.IsLightweight = true;
			this.btnAddRevision.Location = new System.Drawing.Point(6, 6);
			this.btnAddRevision.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnAddRevision.Name = "btnAddRevision";
			this.btnAddRevision.Size = new System.Drawing.Size(23, 23);
			this.btnAddRevision.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnAddRevision, "Add new");
			this.btnAddRevision.Click += new System.EventHandler(this.AddNewRevision);
			// 
			// btnAutoSortDocumentRevisions
			// 
			this.btnAutoSortDocumentRevisions.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.SortAscending16;
			this.btnAutoSortDocumentRevisions.IsLightweight = true;
			this.btnAutoSortDocumentRevisions.Location = new System.Drawing.Point(185, 6);
			this.btnAutoSortDocumentRevisions.Name = "btnAutoSortDocumentRevisions";
			this.btnAutoSortDocumentRevisions.Size = new System.Drawing.Size(23, 23);
			this.btnAutoSortDocumentRevisions.TabIndex = 8;
			this.toolTip.SetToolTip(this.btnAutoSortDocumentRevisions, "Auto-sort revisions");
			this.btnAutoSortDocumentRevisions.Click += new System.EventHandler(this.AutoSortDocumentRevisions);
			// 
			// btnAutoSortDocumentsRevisions
			// 
			this.btnAutoSortDocumentsRevisions.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.SortAscending16;
			this.btnAutoSortDocumentsRevisions.IsLightweight = true;
			this.btnAutoSortDocumentsRevisions.Location = new System.Drawing.Point(75, 0);
			this.btnAutoSortDocumentsRevisions.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.btnAutoSortDocumentsRevisions.Name = "btnAutoSortDocumentsRevisions";
			this.btnAutoSortDocumentsRevisions.Size = new System.Drawing.Size(23, 23);
			this.btnAutoSortDocumentsRevisions.TabIndex = 5;
			this.toolTip.SetToolTip(this.btnAutoSortDocumentsRevisions, "Auto-sort revisions");
			this.btnAutoSortDocumentsRevisions.Click += new System.EventHandler(this.AutoSortDocumentsRevisions);
			// 
			// btnBrowseFileName
			// 
			this.btnBrowseFileName.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Browse16;
			this.btnBrowseFileName.IsLightweight = true;
			this.btnBrowseFileName.Location = new System.Drawing.Point(550, 233);
			this.btnBrowseFileName.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnBrowseFileName.Name = "btnBrowseFileName";
			this.btnBrowseFileName.Size = new System.Drawing.Size(23, 23);
			this.btnBrowseFileName.TabIndex = 26;
			this.toolTip.SetToolTip(this.btnBrowseFileName, "Select file");
			this.btnBrowseFileName.Click += new System.EventHandler(this.BrowseRevisionFileName);
			// 
			// btnBrowseRelatedFileName
			// 
			this.btnBrowseRelatedFileName.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Browse16;
			this.btnBrowseRelatedFileName.IsLightweight = true;
			this.btnBrowseRelatedFileName.Location = new System.Drawing.Point(550, 29);
			this.btnBrowseRelatedFileName.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnBrowseRelatedFileName.Name = "btnBrowseRelatedFileName";
			this.btnBrowseRelatedFileName.Size = new System.Drawing.Size(23, 23);
			this.btnBrowseRelatedFileName.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnBrowseRelatedFileName, "Select file");
			this.btnBrowseRelatedFileName.Click += new System.EventHandler(this.BrowseRelatedFileName);
			// 
			// btnCopyCategory
			// 
			this.btnCopyCategory.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyCategory.IsLightweight = true;
			this.btnCopyCategory.Location = new System.Drawing.Point(573, 3);
			this.btnCopyCategory.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopyCategory.Name = "btnCopyCategory";
			this.btnCopyCategory.Size = new System.Drawing.Size(23, 23);
			this.btnCopyCategory.TabIndex = 3;
			this.btnCopyCategory.Click += new System.EventHandler(this.CopyCategory);
			// 
			// btnCopyNumber
			// 
			this.btnCopyNumber.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyNumber.IsLightweight = true;
			this.btnCopyNumber.Location = new System.Drawing.Point(550, 3);
			this.btnCopyNumber.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopyNumber.Name = "btnCopyNumber";
			this.btnCopyNumber.Size = new System.Drawing.Size(23, 23);
			this.btnCopyNumber.TabIndex = 13;
			this.btnCopyNumber.Click += new System.EventHandler(this.CopyNumber);
			// 
			// btnCopyRevisionCode
			// 
			this.btnCopyRevisionCode.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyRevisionCode.IsLightweight = true;
			this.btnCopyRevisionCode.Location = new System.Drawing.Point(380, 0);
			this.btnCopyRevisionCode.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopyRevisionCode.Name = "btnCopyRevisionCode";
			this.btnCopyRevisionCode.Size = new System.Drawing.Size(23, 23);
			this.btnCopyRevisionCode.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnCopyRevisionCode, "Copy Revision code to selected documents");
			this.btnCopyRevisionCode.Click += new System.EventHandler(this.CopyRevisionCode);
			// 
			// btnCopyRevisionDate
			// 
			this.btnCopyRevisionDate.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyRevisionDate.IsLightweight = true;
			this.btnCopyRevisionDate.Location = new System.Drawing.Point(380, 87);
			this.btnCopyRevisionDate.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopyRevisionDate.Name = "btnCopyRevisionDate";
			this.btnCopyRevisionDate.Size = new System.Drawing.Size(23, 23);
			this.btnCopyRevisionDate.TabIndex = 11;
			this.toolTip.SetToolTip(this.btnCopyRevisionDate, "Copy Date to selected documents");
			this.btnCopyRevisionDate.Click += new System.EventHandler(this.CopyRevisionDate);
			// 
			// btnCopyRevisionDateReceived
			// 
			this.btnCopyRevisionDateReceived.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyRevisionDateReceived.IsLightweight = true;
			this.btnCopyRevisionDateReceived.Location = new System.Drawing.Point(380, 116);
			this.btnCopyRevisionDateReceived.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopyRevisionDateReceived.Name = "btnCopyRevisionDateReceived";
			this.btnCopyRevisionDateReceived.Size = new System.Drawing.Size(23, 23);
			this.btnCopyRevisionDateReceived.TabIndex = 14;
			this.btnCopyRevisionDateReceived.TabStop = false;
			this.toolTip.SetToolTip(this.btnCopyRevisionDateReceived, "Copy Date received to selected documents");
			this.btnCopyRevisionDateReceived.Click += new System.EventHandler(this.CopyRevisionDateReceived);
			// 
			// btnCopyRevisionDescription
			// 
			this.btnCopyRevisionDescription.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyRevisionDescription.IsLightweight = true;
			this.btnCopyRevisionDescription.Location = new System.Drawing.Point(550, 58);
			this.btnCopyRevisionDescription.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopyRevisionDescription.Name = "btnCopyRevisionDescription";
			this.btnCopyRevisionDescription.Size = new System.Drawing.Size(23, 23);
			this.btnCopyRevisionDescription.TabIndex = 8;
			this.toolTip.SetToolTip(this.btnCopyRevisionDescription, "Copy Description to selected documents");
			this.btnCopyRevisionDescription.Click += new System.EventHandler(this.CopyRevisionDescription);
			// 
			// btnCopyRevisionNotes
			// 
			this.btnCopyRevisionNotes.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyRevisionNotes.IsLightweight = true;
			this.btnCopyRevisionNotes.Location = new System.Drawing.Point(550, 395);
			this.btnCopyRevisionNotes.Margin = new System.Windows.Forms.Padding(0);
			this.btnCopyRevisionNotes.Name = "btnCopyRevisionNotes";
			this.btnCopyRevisionNotes.Size = new System.Drawing.Size(23, 23);
			this.btnCopyRevisionNotes.TabIndex = 34;
			this.toolTip.SetToolTip(this.btnCopyRevisionNotes, "Copy revision Notes to selected documents");
			this.btnCopyRevisionNotes.Click += new System.EventHandler(this.CopyRevisionNotes);
			// 
			// btnCopyRevisionStatus
			// 
			this.btnCopyRevisionStatus.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyRevisionStatus.IsLightweight = true;
			this.btnCopyRevisionStatus.Location = new System.Drawing.Point(380, 174);
			this.btnCopyRevisionStatus.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopyRevisionStatus.Name = "btnCopyRevisionStatus";
			this.btnCopyRevisionStatus.Size = new System.Drawing.Size(23, 23);
			this.btnCopyRevisionStatus.TabIndex = 20;
			this.toolTip.SetToolTip(this.btnCopyRevisionStatus, "Copy Status to selected documents");
			this.btnCopyRevisionStatus.Click += new System.EventHandler(this.CopyRevisionStatus);
			// 
			// btnCopyRevisionTags
			// 
			this.btnCopyRevisionTags.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyRevisionTags.IsLightweight = true;
			this.btnCopyRevisionTags.Location = new System.Drawing.Point(550, 278);
			this.btnCopyRevisionTags.Margin = new System.Windows.Forms.Padding(0);
			this.btnCopyRevisionTags.Name = "btnCopyRevisionTags";
			this.btnCopyRevisionTags.Size = new System.Drawing.Size(23, 23);
			this.btnCopyRevisionTags.TabIndex = 30;
			this.toolTip.SetToolTip(this.btnCopyRevisionTags, "Copy revision Tags to selected documents");
			// 
			// btnCopyTitle1
			// 
			this.btnCopyTitle1.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyTitle1.IsLightweight = true;
			this.btnCopyTitle1.Location = new System.Drawing.Point(596, 3);
			this.btnCopyTitle1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnCopyTitle1.Name = "btnCopyTitle1";
			this.btnCopyTitle1.Size = new System.Drawing.Size(23, 23);
			this.btnCopyTitle1.TabIndex = 21;
			this.btnCopyTitle1.Click += new System.EventHandler(this.CopyTitle1);
			// 
			// btnCopyTitle2
			// 
			this.btnCopyTitle2.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyTitle2.IsLightweight = true;
			this.btnCopyTitle2.Location = new System.Drawing.Point(596, 3);
			this.btnCopyTitle2.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopyTitle2.Name = "btnCopyTitle2";
			this.btnCopyTitle2.Size = new System.Drawing.Size(23, 23);
			this.btnCopyTitle2.TabIndex = 25;
			this.btnCopyTitle2.Click += new System.EventHandler(this.CopyTitle2);
			// 
			// btnCopyTitle3
			// 
			this.btnCopyTitle3.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyTitle3.IsLightweight = true;
			this.btnCopyTitle3.Location = new System.Drawing.Point(596, 3);
			this.btnCopyTitle3.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopyTitle3.Name = "btnCopyTitle3";
			this.btnCopyTitle3.Size = new System.Drawing.Size(23, 23);
			this.btnCopyTitle3.TabIndex = 29;
			this.btnCopyTitle3.Click += new System.EventHandler(this.CopyTitle3);
			// 
			// btnCopyTitle4
			// 
			this.btnCopyTitle4.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyTitle4.IsLightweight = true;
			this.btnCopyTitle4.Location = new System.Drawing.Point(596, 3);
			this.btnCopyTitle4.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopyTitle4.Name = "btnCopyTitle4";
			this.btnCopyTitle4.Size = new System.Drawing.Size(23, 23);
			this.btnCopyTitle4.TabIndex = 33;
			this.btnCopyTitle4.Click += new System.EventHandler(this.CopyTitle4);
			// 
			// btnCreatePdfBinder
			// 
			this.btnCreatePdfBinder.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.PrintToPdf16;
			this.btnCreatePdfBinder.IsLightweight = true;
			this.btnCreatePdfBinder.Location = new System.Drawing.Point(104, 0);
			this.btnCreatePdfBinder.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.btnCreatePdfBinder.Name = "btnCreatePdfBinder";
			this.btnCreatePdfBinder.Size = new System.Drawing.Size(23, 23);
			this.btnCreatePdfBinder.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnCreatePdfBinder, "Create PDF binder...");
			this.btnCreatePdfBinder.Click += new System.EventHandler(this.CreatePdfBinder);
			// 
			// btnDeleteRelatedFile
			// 
			this.btnDeleteRelatedFile.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
			this.btnDeleteRelatedFile.IsLightweight = true;
			this.btnDeleteRelatedFile.Location = new System.Drawing.Point(29, 6);
			this.btnDeleteRelatedFile.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnDeleteRelatedFile.Name = "btnDeleteRelatedFile";
			this.btnDeleteRelatedFile.Size = new System.Drawing.Size(23, 23);
			this.btnDeleteRelatedFile.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnDeleteRelatedFile, "Delete");
			this.btnDeleteRelatedFile.Click += new System.EventHandler(this.DeleteRelatedFile);
			// 
			// btnDeleteRevision
			// 
			this.btnDeleteRevision.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
			this.btnDeleteRevision.IsLightweight = true;
			this.btnDeleteRevision.Location = new System.Drawing.Point(29, 6);
			this.btnDeleteRevision.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnDeleteRevision.Name = "btnDeleteRevision";
			this.btnDeleteRevision.Size = new System.Drawing.Size(23, 23);
			this.btnDeleteRevision.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnDeleteRevision, "Delete");
			this.btnDeleteRevision.Click += new System.EventHandler(this.DeleteRevision);
			// 
			// btnEditInTransmittal
			// 
			this.btnEditInTransmittal.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
			this.btnEditInTransmittal.IsLightweight = true;
			this.btnEditInTransmittal.Location = new System.Drawing.Point(0, 0);
			this.btnEditInTransmittal.Name = "btnEditInTransmittal";
			this.btnEditInTransmittal.Size = new System.Drawing.Size(23, 23);
			this.btnEditInTransmittal.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnEditInTransmittal, "Edit transmittal in");
			this.btnEditInTransmittal.Click += new System.EventHandler(this.EditInTransmittal);
			// 
			// btnEditTitle4
			// 
			this.btnEditTitle4.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
			this.btnEditTitle4.IsLightweight = true;
			this.btnEditTitle4.Location = new System.Drawing.Point(550, 3);
			this.btnEditTitle4.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnEditTitle4.Name = "btnEditTitle4";
			this.btnEditTitle4.Size = new System.Drawing.Size(23, 23);
			this.btnEditTitle4.TabIndex = 31;
			this.toolTip.SetToolTip(this.btnEditTitle4, "Edit title 4");
			this.btnEditTitle4.Click += new System.EventHandler(this.EditTitle4);
			// 
			// btnEditTitles1To4
			// 
			this.btnEditTitles1To4.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
			this.btnEditTitles1To4.IsLightweight = true;
			this.btnEditTitles1To4.Location = new System.Drawing.Point(550, 3);
			this.btnEditTitles1To4.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnEditTitles1To4.Name = "btnEditTitles1To4";
			this.btnEditTitles1To4.Size = new System.Drawing.Size(23, 23);
			this.btnEditTitles1To4.TabIndex = 19;
			this.toolTip.SetToolTip(this.btnEditTitles1To4, "Edit titles 1-4");
			this.btnEditTitles1To4.Click += new System.EventHandler(this.EditTitles1To4);
			// 
			// btnEditTitles2To4
			// 
			this.btnEditTitles2To4.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
			this.btnEditTitles2To4.IsLightweight = true;
			this.btnEditTitles2To4.Location = new System.Drawing.Point(550, 3);
			this.btnEditTitles2To4.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnEditTitles2To4.Name = "btnEditTitles2To4";
			this.btnEditTitles2To4.Size = new System.Drawing.Size(23, 23);
			this.btnEditTitles2To4.TabIndex = 23;
			this.toolTip.SetToolTip(this.btnEditTitles2To4, "Edit titles 2-4");
			this.btnEditTitles2To4.Click += new System.EventHandler(this.EditTitles2To4);
			// 
			// btnEditTitles3To4
			// 
			this.btnEditTitles3To4.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
			this.btnEditTitles3To4.IsLightweight = true;
			this.btnEditTitles3To4.Location = new System.Drawing.Point(550, 3);
			this.btnEditTitles3To4.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnEditTitles3To4.Name = "btnEditTitles3To4";
			this.btnEditTitles3To4.Size = new System.Drawing.Size(23, 23);
			this.btnEditTitles3To4.TabIndex = 27;
			this.toolTip.SetToolTip(this.btnEditTitles3To4, "Edit titles 3 & 4");
			this.btnEditTitles3To4.Click += new System.EventHandler(this.EditTitles3To4);
			// 
			// btnMenuMore
			// 
			this.btnMenuMore.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnMenuMore.DropDownMenu = this.menuMore;
			this.btnMenuMore.DropDownMenuAlignRight = true;
			this.btnMenuMore.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Menu16;
			this.btnMenuMore.IsLightweight = true;
			this.btnMenuMore.Location = new System.Drawing.Point(91, 0);
			this.btnMenuMore.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.btnMenuMore.Name = "btnMenuMore";
			this.btnMenuMore.Size = new System.Drawing.Size(23, 23);
			this.btnMenuMore.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnMenuMore, "Open menu");
			this.btnMenuMore.UseVisualStyleBackColor = false;
			// 
			// menuMore
			// 
			this.menuMore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuImportDataFromSpreadsheet,
            this.toolStripSeparator1,
            this.menuSearchAndReplaceNumber,
            this.menuTrimFromEndOfNumber,
            this.toolStripSeparator2,
            this.menuScanForRelativePath,
            this.menuCopyRelativeFolderToCategory});
			this.menuMore.Name = "menu";
			this.menuMore.Size = new System.Drawing.Size(250, 126);
			// 
			// menuImportDataFromSpreadsheet
			// 
			this.menuImportDataFromSpreadsheet.Name = "menuImportDataFromSpreadsheet";
			this.menuImportDataFromSpreadsheet.Size = new System.Drawing.Size(249, 22);
			this.menuImportDataFromSpreadsheet.Text = "Import data from spreadsheet...";
			this.menuImportDataFromSpreadsheet.Click += new System.EventHandler(this.ImportDataFromCsv);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(246, 6);
			// 
			// menuSearchAndReplaceNumber
			// 
			this.menuSearchAndReplaceNumber.Name = "menuSearchAndReplaceNumber";
			this.menuSearchAndReplaceNumber.Size = new System.Drawing.Size(249, 22);
			this.menuSearchAndReplaceNumber.Text = "Search and replace in number...";
			this.menuSearchAndReplaceNumber.Click += new System.EventHandler(this.SearchAndReplaceNumber);
			// 
			// menuTrimFromEndOfNumber
			// 
			this.menuTrimFromEndOfNumber.Name = "menuTrimFromEndOfNumber";
			this.menuTrimFromEndOfNumber.Size = new System.Drawing.Size(249, 22);
			this.menuTrimFromEndOfNumber.Text = "Trim from end of number...";
			this.menuTrimFromEndOfNumber.Click += new System.EventHandler(this.TrimFromEndOfNumber);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(246, 6);
			// 
			// menuScanForRelativePath
			// 
			this.menuScanForRelativePath.Name = "menuScanForRelativePath";
			this.menuScanForRelativePath.Size = new System.Drawing.Size(249, 22);
			this.menuScanForRelativePath.Text = "Scan for relative path";
			this.menuScanForRelativePath.Click += new System.EventHandler(this.ScanForRelativePath);
			// 
			// menuCopyRelativeFolderToCategory
			// 
			this.menuCopyRelativeFolderToCategory.Name = "menuCopyRelativeFolderToCategory";
			this.menuCopyRelativeFolderToCategory.Size = new System.Drawing.Size(249, 22);
			this.menuCopyRelativeFolderToCategory.Text = "Copy relative folder to category...";
			this.menuCopyRelativeFolderToCategory.Click += new System.EventHandler(this.CopyRelativeFolderToCategory);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowDown16;
			this.btnMoveDown.IsLightweight = true;
			this.btnMoveDown.Location = new System.Drawing.Point(81, 6);
			this.btnMoveDown.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(23, 23);
			this.btnMoveDown.TabIndex = 7;
			this.toolTip.SetToolTip(this.btnMoveDown, "Move down (newer)");
			this.btnMoveDown.Click += new System.EventHandler(this.MoveDown);
			// 
			// btnMoveRevisionFile
			// 
			this.btnMoveRevisionFile.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.FileMove16;
			this.btnMoveRevisionFile.IsLightweight = true;
			this.btnMoveRevisionFile.Location = new System.Drawing.Point(573, 233);
			this.btnMoveRevisionFile.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnMoveRevisionFile.Name = "btnMoveRevisionFile";
			this.btnMoveRevisionFile.Size = new System.Drawing.Size(23, 23);
			this.btnMoveRevisionFile.TabIndex = 27;
			this.toolTip.SetToolTip(this.btnMoveRevisionFile, "Physically move file to a different folder");
			this.btnMoveRevisionFile.Visible = false;
			this.btnMoveRevisionFile.Click += new System.EventHandler(this.MoveRevisionFile);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowUp16;
			this.btnMoveUp.IsLightweight = true;
			this.btnMoveUp.Location = new System.Drawing.Point(58, 6);
			this.btnMoveUp.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(23, 23);
			this.btnMoveUp.TabIndex = 6;
			this.toolTip.SetToolTip(this.btnMoveUp, "Move up (older)");
			this.btnMoveUp.Click += new System.EventHandler(this.MoveUp);
			// 
			// btnOpenDocument
			// 
			this.btnOpenDocument.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Open16;
			this.btnOpenDocument.IsLightweight = true;
			this.btnOpenDocument.Location = new System.Drawing.Point(0, 0);
			this.btnOpenDocument.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.btnOpenDocument.Name = "btnOpenDocument";
			this.btnOpenDocument.Size = new System.Drawing.Size(23, 23);
			this.btnOpenDocument.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnOpenDocument, "Open document (Ctrl+O)");
			this.btnOpenDocument.Click += new System.EventHandler(this.OpenDocument);
			// 
			// btnOpenFileLocationDocument
			// 
			this.btnOpenFileLocationDocument.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.OpenFileLocation16;
			this.btnOpenFileLocationDocument.IsLightweight = true;
			this.btnOpenFileLocationDocument.Location = new System.Drawing.Point(46, 0);
			this.btnOpenFileLocationDocument.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
			this.btnOpenFileLocationDocument.Name = "btnOpenFileLocationDocument";
			this.btnOpenFileLocationDocument.Size = new System.Drawing.Size(23, 23);
			this.btnOpenFileLocationDocument.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnOpenFileLocationDocument, "Open file location");
			this.btnOpenFileLocationDocument.Click += new System.EventHandler(this.OpenFileLocation);
			// 
			// btnOpenFileLocationRevision
			// 
			this.btnOpenFileLocationRevision.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.OpenFileLocation16;
			this.btnOpenFileLocationRevision.IsLightweight = true;
			this.btnOpenFileLocationRevision.Location = new System.Drawing.Point(156, 6);
			this.btnOpenFileLocationRevision.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnOpenFileLocationRevision.Name = "btnOpenFileLocationRevision";
			this.btnOpenFileLocationRevision.Size = new System.Drawing.Size(23, 23);
			this.btnOpenFileLocationRevision.TabIndex = 5;
			this.toolTip.SetToolTip(this.btnOpenFileLocationRevision, "Open file location");
			this.btnOpenFileLocationRevision.Click += new System.EventHandler(this.OpenFileLocationRevision);
			// 
			// btnOpenRelatedFile
			// 
			this.btnOpenRelatedFile.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Open16;
			this.btnOpenRelatedFile.IsLightweight = true;
			this.btnOpenRelatedFile.Location = new System.Drawing.Point(58, 6);
			this.btnOpenRelatedFile.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.btnOpenRelatedFile.Name = "btnOpenRelatedFile";
			this.btnOpenRelatedFile.Size = new System.Drawing.Size(23, 23);
			this.btnOpenRelatedFile.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnOpenRelatedFile, "Open related file");
			this.btnOpenRelatedFile.Click += new System.EventHandler(this.OpenRelatedFile);
			// 
			// btnOpenRelatedFileLocation
			// 
			this.btnOpenRelatedFileLocation.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.OpenFileLocation16;
			this.btnOpenRelatedFileLocation.IsLightweight = true;
			this.btnOpenRelatedFileLocation.Location = new System.Drawing.Point(104, 6);
			this.btnOpenRelatedFileLocation.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnOpenRelatedFileLocation.Name = "btnOpenRelatedFileLocation";
			this.btnOpenRelatedFileLocation.Size = new System.Drawing.Size(23, 23);
			this.btnOpenRelatedFileLocation.TabIndex = 5;
			this.toolTip.SetToolTip(this.btnOpenRelatedFileLocation, "Open related file location");
			this.btnOpenRelatedFileLocation.Click += new System.EventHandler(this.OpenRelatedFileLocation);
			// 
			// btnOpenRevision
			// 
			this.btnOpenRevision.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Open16;
			this.btnOpenRevision.IsLightweight = true;
			this.btnOpenRevision.Location = new System.Drawing.Point(110, 6);
			this.btnOpenRevision.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.btnOpenRevision.Name = "btnOpenRevision";
			this.btnOpenRevision.Size = new System.Drawing.Size(23, 23);
			this.btnOpenRevision.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnOpenRevision, "Open document");
			this.btnOpenRevision.Click += new System.EventHandler(this.OpenRevision);
			// 
			// btnPasteTitle4
			// 
			this.btnPasteTitle4.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Paste16;
			this.btnPasteTitle4.IsLightweight = true;
			this.btnPasteTitle4.Location = new System.Drawing.Point(573, 3);
			this.btnPasteTitle4.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnPasteTitle4.Name = "btnPasteTitle4";
			this.btnPasteTitle4.Size = new System.Drawing.Size(23, 23);
			this.btnPasteTitle4.TabIndex = 32;
			this.toolTip.SetToolTip(this.btnPasteTitle4, "Paste clipboard contents to title 4");
			this.btnPasteTitle4.Click += new System.EventHandler(this.PasteTitle4);
			// 
			// btnPasteTitles1To4
			// 
			this.btnPasteTitles1To4.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Paste16;
			this.btnPasteTitles1To4.IsLightweight = true;
			this.btnPasteTitles1To4.Location = new System.Drawing.Point(573, 3);
			this.btnPasteTitles1To4.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnPasteTitles1To4.Name = "btnPasteTitles1To4";
			this.btnPasteTitles1To4.Size = new System.Drawing.Size(23, 23);
			this.btnPasteTitles1To4.TabIndex = 20;
			this.toolTip.SetToolTip(this.btnPasteTitles1To4, "Paste clipboard contents to titles 1-4");
			this.btnPasteTitles1To4.Click += new System.EventHandler(this.PasteTitles1To4);
			// 
			// btnPasteTitles2To4
			// 
			this.btnPasteTitles2To4.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Paste16;
			this.btnPasteTitles2To4.IsLightweight = true;
			this.btnPasteTitles2To4.Location = new System.Drawing.Point(573, 3);
			this.btnPasteTitles2To4.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnPasteTitles2To4.Name = "btnPasteTitles2To4";
			this.btnPasteTitles2To4.Size = new System.Drawing.Size(23, 23);
			this.btnPasteTitles2To4.TabIndex = 24;
			this.toolTip.SetToolTip(this.btnPasteTitles2To4, "Paste clipboard contents to titles 2-4");
			this.btnPasteTitles2To4.Click += new System.EventHandler(this.PasteTitles2To4);
			// 
			// btnPasteTitles3To4
			// 
			this.btnPasteTitles3To4.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Paste16;
			this.btnPasteTitles3To4.IsLightweight = true;
			this.btnPasteTitles3To4.Location = new System.Drawing.Point(573, 3);
			this.btnPasteTitles3To4.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnPasteTitles3To4.Name = "btnPasteTitles3To4";
			this.btnPasteTitles3To4.Size = new System.Drawing.Size(23, 23);
			this.btnPasteTitles3To4.TabIndex = 28;
			this.toolTip.SetToolTip(this.btnPasteTitles3To4, "Paste clipboard contents to titles 3 & 4");
			this.btnPasteTitles3To4.Click += new System.EventHandler(this.PasteTitles3To4);
			// 
			// btnPrintDocument
			// 
			this.btnPrintDocument.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Print16;
			this.btnPrintDocument.IsLightweight = true;
			this.btnPrintDocument.Location = new System.Drawing.Point(23, 0);
			this.btnPrintDocument.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.btnPrintDocument.Name = "btnPrintDocument";
			this.btnPrintDocument.Size = new System.Drawing.Size(23, 23);
			this.btnPrintDocument.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnPrintDocument, "Print...");
			this.btnPrintDocument.Click += new System.EventHandler(this.ShowMenuPrint);
			// 
			// btnPrintRelatedFile
			// 
			this.btnPrintRelatedFile.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Print16;
			this.btnPrintRelatedFile.IsLightweight = true;
			this.btnPrintRelatedFile.Location = new System.Drawing.Point(81, 6);
			this.btnPrintRelatedFile.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnPrintRelatedFile.Name = "btnPrintRelatedFile";
			this.btnPrintRelatedFile.Size = new System.Drawing.Size(23, 23);
			this.btnPrintRelatedFile.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnPrintRelatedFile, "Quick print related file");
			this.btnPrintRelatedFile.Click += new System.EventHandler(this.PrintRelatedFile);
			// 
			// btnPrintRevision
			// 
			this.btnPrintRevision.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Print16;
			this.btnPrintRevision.IsLightweight = true;
			this.btnPrintRevision.Location = new System.Drawing.Point(133, 6);
			this.btnPrintRevision.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnPrintRevision.Name = "btnPrintRevision";
			this.btnPrintRevision.Size = new System.Drawing.Size(23, 23);
			this.btnPrintRevision.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnPrintRevision, "Quick print document");
			this.btnPrintRevision.Click += new System.EventHandler(this.PrintRevision);
			// 
			// cboRelatedFileCode
			// 
			this.cboRelatedFileCode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboRelatedFileCode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboRelatedFileCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRelatedFiles, "Code", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboRelatedFileCode.FormattingEnabled = true;
			this.cboRelatedFileCode.Location = new System.Drawing.Point(150, 0);
			this.cboRelatedFileCode.MaxLength = 255;
			this.cboRelatedFileCode.Name = "cboRelatedFileCode";
			this.cboRelatedFileCode.Size = new System.Drawing.Size(230, 23);
			this.cboRelatedFileCode.TabIndex = 1;
			// 
			// bindRelatedFiles
			// 
			this.bindRelatedFiles.AllowNew = true;
			this.bindRelatedFiles.DataSource = typeof(RalnoVel.TelriRex.DocumentManagement.DocumentRelatedFile);
			// 
			// chkIsReviewRequired
			// 
			this.chkIsReviewRequired.AutoSize = true;
			this.chkIsReviewRequired.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindRelatedFiles, "IsReviewRequired", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkIsReviewRequired.Location = new System.Drawing.Point(6, 74);
			this.chkIsReviewRequired.Name = "chkIsReviewRequired";
			this.chkIsReviewRequired.Size = new System.Drawing.Size(110, 19);
			this.chkIsReviewRequired.TabIndex = 5;
			this.chkIsReviewRequired.Text = "&Review required";
			this.chkIsReviewRequired.UseVisualStyleBackColor = true;
			// 
			// chkRevisionDateReceived
			// 
			this.chkRevisionDateReceived.AutoSize = true;
			this.chkRevisionDateReceived.Location = new System.Drawing.Point(6, 119);
			this.chkRevisionDateReceived.Name = "chkRevisionDateReceived";
			this.chkRevisionDateReceived.Size = new System.Drawing.Size(100, 19);
			this.chkRevisionDateReceived.TabIndex = 12;
			this.chkRevisionDateReceived.Text = "Date received:";
			this.chkRevisionDateReceived.UseVisualStyleBackColor = true;
			this.chkRevisionDateReceived.Click += new System.EventHandler(this.OnRevisionDateReceivedCloseUp);
			// 
			// ctlCategory
			// 
			this.ctlCategory.Location = new System.Drawing.Point(150, 3);
			this.ctlCategory.Name = "ctlCategory";
			this.ctlCategory.Size = new System.Drawing.Size(439, 77);
			this.ctlCategory.TabIndex = 1;
			this.ctlCategory.Value = "";
			// 
			// ctlPreviewHandlerDocument
			// 
			this.ctlPreviewHandlerDocument.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlPreviewHandlerDocument.Location = new System.Drawing.Point(0, 0);
			this.ctlPreviewHandlerDocument.Name = "ctlPreviewHandlerDocument";
			this.ctlPreviewHandlerDocument.Size = new System.Drawing.Size(75, 470);
			this.ctlPreviewHandlerDocument.TabIndex = 0;
			// 
			// ctlPreviewHandlerMenuDocument
			// 
			this.ctlPreviewHandlerMenuDocument.CtlPreviewHandler = this.ctlPreviewHandlerDocument;
			this.ctlPreviewHandlerMenuDocument.Dock = System.Windows.Forms.DockStyle.Right;
			this.ctlPreviewHandlerMenuDocument.Location = new System.Drawing.Point(68, 0);
			this.ctlPreviewHandlerMenuDocument.Name = "ctlPreviewHandlerMenuDocument";
			this.ctlPreviewHandlerMenuDocument.Size = new System.Drawing.Size(23, 23);
			this.ctlPreviewHandlerMenuDocument.SplitContainer = this.splitDocumentPreview;
			this.ctlPreviewHandlerMenuDocument.TabIndex = 2;
			// 
			// splitDocumentPreview
			// 
			this.splitDocumentPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitDocumentPreview.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitDocumentPreview.Location = new System.Drawing.Point(0, 0);
			this.splitDocumentPreview.Name = "splitDocumentPreview";
			// 
			// splitDocumentPreview.Panel1
			// 
			this.splitDocumentPreview.Panel1.Controls.Add(this.tabs);
			this.splitDocumentPreview.Panel1.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.splitDocumentPreview.Panel1.ClientSizeChanged += new System.EventHandler(this.OnSplitDocumentPreviewPanel1ClientSizeChanged);
			// 
			// splitDocumentPreview.Panel2
			// 
			this.splitDocumentPreview.Panel2.Controls.Add(this.ctlPreviewHandlerDocument);
			this.splitDocumentPreview.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 6, 1);
			this.splitDocumentPreview.Size = new System.Drawing.Size(780, 471);
			this.splitDocumentPreview.SplitterDistance = 695;
			this.splitDocumentPreview.TabIndex = 0;
			// 
			// tabs
			// 
			this.tabs.Controls.Add(this.tabDocument);
			this.tabs.Controls.Add(this.tabTagsNotes);
			this.tabs.Controls.Add(this.tabOperators);
			this.tabs.Controls.Add(this.tabRevisions);
			this.tabs.Controls.Add(this.tabRevisionScheme);
			this.tabs.Controls.Add(this.tabRelatedFiles);
			this.tabs.Controls.Add(this.tabOutIssues);
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.Location = new System.Drawing.Point(6, 0);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(689, 471);
			this.tabs.TabIndex = 0;
			this.tabs.SelectedIndexChanged += new System.EventHandler(this.OnTabsSelectedIndexChanged);
			// 
			// tabDocument
			// 
			this.tabDocument.Controls.Add(this.pnlDocument);
			this.tabDocument.Location = new System.Drawing.Point(4, 24);
			this.tabDocument.Name = "tabDocument";
			this.tabDocument.Padding = new System.Windows.Forms.Padding(0, 8, 8, 7);
			this.tabDocument.Size = new System.Drawing.Size(681, 443);
			this.tabDocument.TabIndex = 0;
			this.tabDocument.Text = "Document";
			this.tabDocument.UseVisualStyleBackColor = true;
			// 
			// pnlDocument
			// 
			this.pnlDocument.AutoScroll = true;
			this.pnlDocument.Controls.Add(this.pnlTitles);
			this.pnlDocument.Controls.Add(this.pnlNumber);
			this.pnlDocument.Controls.Add(this.pnlCategory);
			this.pnlDocument.Controls.Add(this.pnlHeader);
			this.pnlDocument.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDocument.Location = new System.Drawing.Point(0, 8);
			this.pnlDocument.Name = "pnlDocument";
			this.pnlDocument.Size = new System.Drawing.Size(673, 428);
			this.pnlDocument.TabIndex = 0;
			// 
			// pnlTitles
			// 
			this.pnlTitles.Controls.Add(this.pnlTitle4);
			this.pnlTitles.Controls.Add(this.pnlTitle3);
			this.pnlTitles.Controls.Add(this.pnlTitle2);
			this.pnlTitles.Controls.Add(this.pnlTitle1);
			this.pnlTitles.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTitles.Location = new System.Drawing.Point(0, 233);
			this.pnlTitles.Name = "pnlTitles";
			this.pnlTitles.Size = new System.Drawing.Size(673, 116);
			this.pnlTitles.TabIndex = 43;
			// 
			// pnlTitle4
			// 
			this.pnlTitle4.Controls.Add(this.cboTitle4);
			this.pnlTitle4.Controls.Add(this.btnPasteTitle4);
			this.pnlTitle4.Controls.Add(this.btnCopyTitle4);
			this.pnlTitle4.Controls.Add(this.btnEditTitle4);
			this.pnlTitle4.Controls.Add(this.lblTitle4);
			this.pnlTitle4.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTitle4.Location = new System.Drawing.Point(0, 87);
			this.pnlTitle4.Name = "pnlTitle4";
			this.pnlTitle4.Size = new System.Drawing.Size(673, 29);
			this.pnlTitle4.TabIndex = 3;
			// 
			// cboTitle4
			// 
			this.cboTitle4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboTitle4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboTitle4.FormattingEnabled = true;
			this.ewiObject.SetIconPadding(this.cboTitle4, 23);
			this.cboTitle4.Location = new System.Drawing.Point(150, 3);
			this.cboTitle4.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.cboTitle4.MaxLength = 255;
			this.cboTitle4.Name = "cboTitle4";
			this.cboTitle4.Size = new System.Drawing.Size(400, 23);
			this.cboTitle4.TabIndex = 30;
			this.cboTitle4.SelectionChangeCommitted += new System.EventHandler(this.OnTitle4SelectionChangeCommitted);
			this.cboTitle4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnTitle4KeyUp);
			// 
			// lblTitle4
			// 
			this.lblTitle4.AutoSize = true;
			this.lblTitle4.Location = new System.Drawing.Point(3, 6);
			this.lblTitle4.Name = "lblTitle4";
			this.lblTitle4.Size = new System.Drawing.Size(42, 15);
			this.lblTitle4.TabIndex = 36;
			this.lblTitle4.Text = "Title 4:";
			// 
			// pnlTitle3
			// 
			this.pnlTitle3.Controls.Add(this.cboTitle3);
			this.pnlTitle3.Controls.Add(this.btnPasteTitles3To4);
			this.pnlTitle3.Controls.Add(this.btnCopyTitle3);
			this.pnlTitle3.Controls.Add(this.btnEditTitles3To4);
			this.pnlTitle3.Controls.Add(this.lblTitle3);
			this.pnlTitle3.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTitle3.Location = new System.Drawing.Point(0, 58);
			this.pnlTitle3.Name = "pnlTitle3";
			this.pnlTitle3.Size = new System.Drawing.Size(673, 29);
			this.pnlTitle3.TabIndex = 2;
			// 
			// cboTitle3
			// 
			this.cboTitle3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboTitle3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboTitle3.FormattingEnabled = true;
			this.ewiObject.SetIconPadding(this.cboTitle3, 23);
			this.cboTitle3.Location = new System.Drawing.Point(150, 3);
			this.cboTitle3.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.cboTitle3.MaxLength = 255;
			this.cboTitle3.Name = "cboTitle3";
			this.cboTitle3.Size = new System.Drawing.Size(400, 23);
			this.cboTitle3.TabIndex = 26;
			this.cboTitle3.SelectionChangeCommitted += new System.EventHandler(this.OnTitle3SelectionChangeCommitted);
			this.cboTitle3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnTitle3KeyUp);
			// 
			// lblTitle3
			// 
			this.lblTitle3.AutoSize = true;
			this.lblTitle3.Location = new System.Drawing.Point(3, 6);
			this.lblTitle3.Name = "lblTitle3";
			this.lblTitle3.Size = new System.Drawing.Size(42, 15);
			this.lblTitle3.TabIndex = 35;
			this.lblTitle3.Text = "Title 3:";
			// 
			// pnlTitle2
			// 
			this.pnlTitle2.Controls.Add(this.cboTitle2);
			this.pnlTitle2.Controls.Add(this.btnPasteTitles2To4);
			this.pnlTitle2.Controls.Add(this.btnEditTitles2To4);
			this.pnlTitle2.Controls.Add(this.btnCopyTitle2);
			this.pnlTitle2.Controls.Add(this.lblTitle2);
			this.pnlTitle2.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTitle2.Location = new System.Drawing.Point(0, 29);
			this.pnlTitle2.Name = "pnlTitle2";
			this.pnlTitle2.Size = new System.Drawing.Size(673, 29);
			this.pnlTitle2.TabIndex = 1;
			// 
			// cboTitle2
			// 
			this.cboTitle2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboTitle2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboTitle2.FormattingEnabled = true;
			this.ewiObject.SetIconPadding(this.cboTitle2, 23);
			this.cboTitle2.Location = new System.Drawing.Point(150, 3);
			this.cboTitle2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.cboTitle2.MaxLength = 255;
			this.cboTitle2.Name = "cboTitle2";
			this.cboTitle2.Size = new System.Drawing.Size(400, 23);
			this.cboTitle2.TabIndex = 22;
			this.cboTitle2.SelectionChangeCommitted += new System.EventHandler(this.OnTitle2SelectionChangeCommitted);
			this.cboTitle2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnTitle2KeyUp);
			// 
			// lblTitle2
			// 
			this.lblTitle2.AutoSize = true;
			this.lblTitle2.Location = new System.Drawing.Point(3, 6);
			this.lblTitle2.Name = "lblTitle2";
			this.lblTitle2.Size = new System.Drawing.Size(42, 15);
			this.lblTitle2.TabIndex = 34;
			this.lblTitle2.Text = "Title 2:";
			// 
			// pnlTitle1
			// 
			this.pnlTitle1.Controls.Add(this.cboTitle1);
			this.pnlTitle1.Controls.Add(this.btnEditTitles1To4);
			this.pnlTitle1.Controls.Add(this.lblTitle1);
			this.pnlTitle1.Controls.Add(this.btnPasteTitles1To4);
			this.pnlTitle1.Controls.Add(this.btnCopyTitle1);
			this.pnlTitle1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTitle1.Location = new System.Drawing.Point(0, 0);
			this.pnlTitle1.Name = "pnlTitle1";
			this.pnlTitle1.Size = new System.Drawing.Size(673, 29);
			this.pnlTitle1.TabIndex = 0;
			// 
			// cboTitle1
			// 
			this.cboTitle1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboTitle1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboTitle1.FormattingEnabled = true;
			this.ewiObject.SetIconPadding(this.cboTitle1, 23);
			this.cboTitle1.Location = new System.Drawing.Point(150, 3);
			this.cboTitle1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.cboTitle1.MaxLength = 255;
			this.cboTitle1.Name = "cboTitle1";
			this.cboTitle1.Size = new System.Drawing.Size(400, 23);
			this.cboTitle1.TabIndex = 18;
			this.cboTitle1.SelectionChangeCommitted += new System.EventHandler(this.OnTitle1SelectionChangeCommitted);
			this.cboTitle1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnTitle1KeyUp);
			// 
			// lblTitle1
			// 
			this.lblTitle1.AutoSize = true;
			this.lblTitle1.Location = new System.Drawing.Point(3, 6);
			this.lblTitle1.Name = "lblTitle1";
			this.lblTitle1.Size = new System.Drawing.Size(42, 15);
			this.lblTitle1.TabIndex = 17;
			this.lblTitle1.Text = "Title 1:";
			// 
			// pnlNumber
			// 
			this.pnlNumber.Controls.Add(this.txtNumber);
			this.pnlNumber.Controls.Add(this.btnCopyNumber);
			this.pnlNumber.Controls.Add(this.lblNumber);
			this.pnlNumber.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlNumber.Location = new System.Drawing.Point(0, 204);
			this.pnlNumber.Name = "pnlNumber";
			this.pnlNumber.Size = new System.Drawing.Size(673, 29);
			this.pnlNumber.TabIndex = 2;
			// 
			// txtNumber
			// 
			this.ewiObject.SetIconPadding(this.txtNumber, 23);
			this.ewiRelatedFiles.SetIconPadding(this.txtNumber, 23);
			this.txtNumber.Location = new System.Drawing.Point(150, 3);
			this.txtNumber.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtNumber.MaxLength = 100;
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.Size = new System.Drawing.Size(400, 23);
			this.txtNumber.TabIndex = 12;
			// 
			// lblNumber
			// 
			this.lblNumber.AutoSize = true;
			this.lblNumber.Location = new System.Drawing.Point(3, 6);
			this.lblNumber.Name = "lblNumber";
			this.lblNumber.Size = new System.Drawing.Size(109, 15);
			this.lblNumber.TabIndex = 11;
			this.lblNumber.Text = "Number (required):";
			// 
			// pnlCategory
			// 
			this.pnlCategory.Controls.Add(this.btnCopyCategory);
			this.pnlCategory.Controls.Add(this.btnCopyRelativeDocumentCollectionFolderToCategory);
			this.pnlCategory.Controls.Add(this.ctlCategory);
			this.pnlCategory.Controls.Add(this.lblCategory);
			this.pnlCategory.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlCategory.Location = new System.Drawing.Point(0, 121);
			this.pnlCategory.Name = "pnlCategory";
			this.pnlCategory.Size = new System.Drawing.Size(673, 83);
			this.pnlCategory.TabIndex = 1;
			// 
			// btnCopyRelativeDocumentCollectionFolderToCategory
			// 
			this.btnCopyRelativeDocumentCollectionFolderToCategory.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
			this.btnCopyRelativeDocumentCollectionFolderToCategory.IsLightweight = true;
			this.btnCopyRelativeDocumentCollectionFolderToCategory.Location = new System.Drawing.Point(550, 49);
			this.btnCopyRelativeDocumentCollectionFolderToCategory.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopyRelativeDocumentCollectionFolderToCategory.Name = "btnCopyRelativeDocumentCollectionFolderToCategory";
			this.btnCopyRelativeDocumentCollectionFolderToCategory.Size = new System.Drawing.Size(23, 23);
			this.btnCopyRelativeDocumentCollectionFolderToCategory.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnCopyRelativeDocumentCollectionFolderToCategory, "Copy relative document collection folder to Category");
			this.btnCopyRelativeDocumentCollectionFolderToCategory.Click += new System.EventHandler(this.CopyRelativeDocumentCollectionFolderToCategory);
			// 
			// lblCategory
			// 
			this.lblCategory.AutoSize = true;
			this.lblCategory.Location = new System.Drawing.Point(3, 6);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(58, 15);
			this.lblCategory.TabIndex = 0;
			this.lblCategory.Text = "Category:";
			// 
			// pnlHeader
			// 
			this.pnlHeader.Controls.Add(this.btnCopyDocumentClassId);
			this.pnlHeader.Controls.Add(this.btnSelectDocumentClass);
			this.pnlHeader.Controls.Add(this.txtDocumentClassName);
			this.pnlHeader.Controls.Add(this.lblClass);
			this.pnlHeader.Controls.Add(this.txtCollection);
			this.pnlHeader.Controls.Add(this.txtOwner);
			this.pnlHeader.Controls.Add(this.txtOwnerType);
			this.pnlHeader.Controls.Add(this.lblCollection);
			this.pnlHeader.Controls.Add(this.lblOwner);
			this.pnlHeader.Controls.Add(this.lblOwnerType);
			this.pnlHeader.Controls.Add(this.txtId);
			this.pnlHeader.Controls.Add(this.lblId);
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeader.Location = new System.Drawing.Point(0, 0);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size(673, 121);
			this.pnlHeader.TabIndex = 0;
			// 
			// btnCopyDocumentClassId
			// 
			this.btnCopyDocumentClassId.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyDocumentClassId.IsLightweight = true;
			this.btnCopyDocumentClassId.Location = new System.Drawing.Point(573, 95);
			this.btnCopyDocumentClassId.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopyDocumentClassId.Name = "btnCopyDocumentClassId";
			this.btnCopyDocumentClassId.Size = new System.Drawing.Size(23, 23);
			this.btnCopyDocumentClassId.TabIndex = 12;
			this.btnCopyDocumentClassId.Click += new System.EventHandler(this.CopyDocumentClassId);
			// 
			// btnSelectDocumentClass
			// 
			this.btnSelectDocumentClass.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
			this.btnSelectDocumentClass.IsLightweight = true;
			this.btnSelectDocumentClass.Location = new System.Drawing.Point(550, 95);
			this.btnSelectDocumentClass.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnSelectDocumentClass.Name = "btnSelectDocumentClass";
			this.btnSelectDocumentClass.Size = new System.Drawing.Size(23, 23);
			this.btnSelectDocumentClass.TabIndex = 11;
			this.toolTip.SetToolTip(this.btnSelectDocumentClass, "Select document class...");
			this.btnSelectDocumentClass.Click += new System.EventHandler(this.SelectDocumentClass);
			// 
			// txtDocumentClassName
			// 
			this.txtDocumentClassName.Location = new System.Drawing.Point(150, 95);
			this.txtDocumentClassName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtDocumentClassName.Name = "txtDocumentClassName";
			this.txtDocumentClassName.ReadOnly = true;
			this.txtDocumentClassName.Size = new System.Drawing.Size(400, 23);
			this.txtDocumentClassName.TabIndex = 10;
			this.txtDocumentClassName.TabStop = false;
			// 
			// lblClass
			// 
			this.lblClass.AutoSize = true;
			this.lblClass.Location = new System.Drawing.Point(3, 98);
			this.lblClass.Name = "lblClass";
			this.lblClass.Size = new System.Drawing.Size(37, 15);
			this.lblClass.TabIndex = 9;
			this.lblClass.Text = "Class:";
			// 
			// txtCollection
			// 
			this.txtCollection.AutoSize = true;
			this.txtCollection.Location = new System.Drawing.Point(147, 73);
			this.txtCollection.Name = "txtCollection";
			this.txtCollection.Size = new System.Drawing.Size(69, 15);
			this.txtCollection.TabIndex = 8;
			this.txtCollection.Text = "(Collection)";
			// 
			// txtOwner
			// 
			this.txtOwner.AutoSize = true;
			this.txtOwner.Location = new System.Drawing.Point(147, 52);
			this.txtOwner.Name = "txtOwner";
			this.txtOwner.Size = new System.Drawing.Size(50, 15);
			this.txtOwner.TabIndex = 6;
			this.txtOwner.Text = "(Owner)";
			// 
			// txtOwnerType
			// 
			this.txtOwnerType.AutoSize = true;
			this.txtOwnerType.Location = new System.Drawing.Point(147, 29);
			this.txtOwnerType.Name = "txtOwnerType";
			this.txtOwnerType.Size = new System.Drawing.Size(76, 15);
			this.txtOwnerType.TabIndex = 4;
			this.txtOwnerType.Text = "(Owner type)";
			// 
			// lblCollection
			// 
			this.lblCollection.AutoSize = true;
			this.lblCollection.Location = new System.Drawing.Point(3, 73);
			this.lblCollection.Name = "lblCollection";
			this.lblCollection.Size = new System.Drawing.Size(64, 15);
			this.lblCollection.TabIndex = 7;
			this.lblCollection.Text = "Collection:";
			// 
			// lblOwner
			// 
			this.lblOwner.AutoSize = true;
			this.lblOwner.Location = new System.Drawing.Point(3, 52);
			this.lblOwner.Name = "lblOwner";
			this.lblOwner.Size = new System.Drawing.Size(45, 15);
			this.lblOwner.TabIndex = 5;
			this.lblOwner.Text = "Owner:";
			// 
			// lblOwnerType
			// 
			this.lblOwnerType.AutoSize = true;
			this.lblOwnerType.Location = new System.Drawing.Point(3, 29);
			this.lblOwnerType.Name = "lblOwnerType";
			this.lblOwnerType.Size = new System.Drawing.Size(71, 15);
			this.lblOwnerType.TabIndex = 3;
			this.lblOwnerType.Text = "Owner type:";
			// 
			// txtId
			// 
			this.txtId.Location = new System.Drawing.Point(150, 0);
			this.txtId.Name = "txtId";
			this.txtId.ReadOnly = true;
			this.txtId.Size = new System.Drawing.Size(400, 23);
			this.txtId.TabIndex = 1;
			this.txtId.TabStop = false;
			// 
			// lblId
			// 
			this.lblId.AutoSize = true;
			this.lblId.Location = new System.Drawing.Point(3, 3);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(20, 15);
			this.lblId.TabIndex = 0;
			this.lblId.Text = "Id:";
			// 
			// tabTagsNotes
			// 
			this.tabTagsNotes.Controls.Add(this.ctlTagsNotesEdit);
			this.tabTagsNotes.Location = new System.Drawing.Point(4, 24);
			this.tabTagsNotes.Name = "tabTagsNotes";
			this.tabTagsNotes.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabTagsNotes.Size = new System.Drawing.Size(681, 443);
			this.tabTagsNotes.TabIndex = 6;
			this.tabTagsNotes.Text = "Tags + notes";
			this.tabTagsNotes.UseVisualStyleBackColor = true;
			// 
			// ctlTagsNotesEdit
			// 
			this.ctlTagsNotesEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlTagsNotesEdit.Location = new System.Drawing.Point(0, 2);
			this.ctlTagsNotesEdit.Name = "ctlTagsNotesEdit";
			this.ctlTagsNotesEdit.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.ctlTagsNotesEdit.Size = new System.Drawing.Size(679, 440);
			this.ctlTagsNotesEdit.TabIndex = 0;
			// 
			// tabOperators
			// 
			this.tabOperators.AutoScroll = true;
			this.tabOperators.Controls.Add(this.pnlOperators);
			this.tabOperators.Location = new System.Drawing.Point(4, 24);
			this.tabOperators.Name = "tabOperators";
			this.tabOperators.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabOperators.Size = new System.Drawing.Size(681, 443);
			this.tabOperators.TabIndex = 5;
			this.tabOperators.Text = "Operators";
			this.tabOperators.UseVisualStyleBackColor = true;
			// 
			// pnlOperators
			// 
			this.pnlOperators.AutoScroll = true;
			this.pnlOperators.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlOperators.Location = new System.Drawing.Point(0, 2);
			this.pnlOperators.Name = "pnlOperators";
			this.pnlOperators.Size = new System.Drawing.Size(679, 440);
			this.pnlOperators.TabIndex = 0;
			// 
			// tabRevisions
			// 
			this.tabRevisions.Controls.Add(this.splitRevisionsGrid);
			this.tabRevisions.Location = new System.Drawing.Point(4, 24);
			this.tabRevisions.Name = "tabRevisions";
			this.tabRevisions.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabRevisions.Size = new System.Drawing.Size(681, 443);
			this.tabRevisions.TabIndex = 2;
			this.tabRevisions.Text = "Revisions";
			this.tabRevisions.UseVisualStyleBackColor = true;
			// 
			// splitRevisionsGrid
			// 
			this.splitRevisionsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitRevisionsGrid.Location = new System.Drawing.Point(0, 2);
			this.splitRevisionsGrid.Name = "splitRevisionsGrid";
			this.splitRevisionsGrid.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitRevisionsGrid.Panel1
			// 
			this.splitRevisionsGrid.Panel1.Controls.Add(this.pnlRevisionsGrid);
			this.splitRevisionsGrid.Panel1.Controls.Add(this.pnlRevisionButtons);
			// 
			// splitRevisionsGrid.Panel2
			// 
			this.splitRevisionsGrid.Panel2.AutoScroll = true;
			this.splitRevisionsGrid.Panel2.Controls.Add(this.pnlShowInTransmittals);
			this.splitRevisionsGrid.Panel2.Controls.Add(this.pnlRevisionInTransmittals);
			this.splitRevisionsGrid.Panel2.Controls.Add(this.pnlRevisionEdit);
			this.splitRevisionsGrid.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 6, 6);
			this.splitRevisionsGrid.Size = new System.Drawing.Size(679, 440);
			this.splitRevisionsGrid.SplitterDistance = 114;
			this.splitRevisionsGrid.TabIndex = 1;
			this.splitRevisionsGrid.UseSettingsSplitContainer = true;
			// 
			// pnlRevisionsGrid
			// 
			this.pnlRevisionsGrid.Controls.Add(this.gridRevisions);
			this.pnlRevisionsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRevisionsGrid.Location = new System.Drawing.Point(0, 32);
			this.pnlRevisionsGrid.Name = "pnlRevisionsGrid";
			this.pnlRevisionsGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 2);
			this.pnlRevisionsGrid.Size = new System.Drawing.Size(679, 82);
			this.pnlRevisionsGrid.TabIndex = 2;
			// 
			// gridRevisions
			// 
			this.gridRevisions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridRevisions.Location = new System.Drawing.Point(6, 0);
			this.gridRevisions.MultiSelect = true;
			this.gridRevisions.Name = "gridRevisions";
			this.gridRevisions.Size = new System.Drawing.Size(667, 80);
			this.gridRevisions.TabIndex = 1;
			// 
			// pnlRevisionButtons
			// 
			this.pnlRevisionButtons.Controls.Add(this.btnAutoSortDocumentRevisions);
			this.pnlRevisionButtons.Controls.Add(this.btnMoveDown);
			this.pnlRevisionButtons.Controls.Add(this.btnMoveUp);
			this.pnlRevisionButtons.Controls.Add(this.btnOpenFileLocationRevision);
			this.pnlRevisionButtons.Controls.Add(this.btnDeleteRevision);
			this.pnlRevisionButtons.Controls.Add(this.btnAddRevision);
			this.pnlRevisionButtons.Controls.Add(this.btnPrintRevision);
			this.pnlRevisionButtons.Controls.Add(this.btnOpenRevision);
			this.pnlRevisionButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlRevisionButtons.Location = new System.Drawing.Point(0, 0);
			this.pnlRevisionButtons.Name = "pnlRevisionButtons";
			this.pnlRevisionButtons.Size = new System.Drawing.Size(679, 32);
			this.pnlRevisionButtons.TabIndex = 0;
			// 
			// pnlShowInTransmittals
			// 
			this.pnlShowInTransmittals.Controls.Add(this.lnkShowInTransmittals);
			this.pnlShowInTransmittals.Location = new System.Drawing.Point(0, 432);
			this.pnlShowInTransmittals.Name = "pnlShowInTransmittals";
			this.pnlShowInTransmittals.Size = new System.Drawing.Size(618, 21);
			this.pnlShowInTransmittals.TabIndex = 1;
			// 
			// lnkShowInTransmittals
			// 
			this.lnkShowInTransmittals.AutoSize = true;
			this.lnkShowInTransmittals.Location = new System.Drawing.Point(3, 3);
			this.lnkShowInTransmittals.Name = "lnkShowInTransmittals";
			this.lnkShowInTransmittals.Size = new System.Drawing.Size(114, 15);
			this.lnkShowInTransmittals.TabIndex = 0;
			this.lnkShowInTransmittals.TabStop = true;
			this.lnkShowInTransmittals.Text = "Show transmittals in";
			this.lnkShowInTransmittals.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowInTransmittals);
			// 
			// pnlRevisionInTransmittals
			// 
			this.pnlRevisionInTransmittals.AutoScroll = true;
			this.pnlRevisionInTransmittals.Controls.Add(this.pnlInTransmittalsEdit);
			this.pnlRevisionInTransmittals.Controls.Add(this.gridInTransmittals);
			this.pnlRevisionInTransmittals.Controls.Add(this.pnlInTransmittalsLabel);
			this.pnlRevisionInTransmittals.Location = new System.Drawing.Point(0, 455);
			this.pnlRevisionInTransmittals.Name = "pnlRevisionInTransmittals";
			this.pnlRevisionInTransmittals.Size = new System.Drawing.Size(618, 120);
			this.pnlRevisionInTransmittals.TabIndex = 2;
			this.pnlRevisionInTransmittals.Visible = false;
			// 
			// pnlInTransmittalsEdit
			// 
			this.pnlInTransmittalsEdit.Controls.Add(this.btnEditInTransmittal);
			this.pnlInTransmittalsEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlInTransmittalsEdit.Location = new System.Drawing.Point(550, 0);
			this.pnlInTransmittalsEdit.Name = "pnlInTransmittalsEdit";
			this.pnlInTransmittalsEdit.Size = new System.Drawing.Size(68, 120);
			this.pnlInTransmittalsEdit.TabIndex = 1;
			// 
			// gridInTransmittals
			// 
			this.gridInTransmittals.Dock = System.Windows.Forms.DockStyle.Left;
			this.gridInTransmittals.DoNotLoadSettings = true;
			this.gridInTransmittals.Location = new System.Drawing.Point(150, 0);
			this.gridInTransmittals.Name = "gridInTransmittals";
			this.gridInTransmittals.Size = new System.Drawing.Size(400, 120);
			this.gridInTransmittals.TabIndex = 0;
			this.gridInTransmittals.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.EditInTransmittal);
			// 
			// pnlInTransmittalsLabel
			// 
			this.pnlInTransmittalsLabel.Controls.Add(this.lblInTransmittals);
			this.pnlInTransmittalsLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlInTransmittalsLabel.Location = new System.Drawing.Point(0, 0);
			this.pnlInTransmittalsLabel.Name = "pnlInTransmittalsLabel";
			this.pnlInTransmittalsLabel.Size = new System.Drawing.Size(150, 120);
			this.pnlInTransmittalsLabel.TabIndex = 0;
			// 
			// lblInTransmittals
			// 
			this.lblInTransmittals.AutoSize = true;
			this.lblInTransmittals.Location = new System.Drawing.Point(3, 3);
			this.lblInTransmittals.Name = "lblInTransmittals";
			this.lblInTransmittals.Size = new System.Drawing.Size(87, 15);
			this.lblInTransmittals.TabIndex = 0;
			this.lblInTransmittals.Text = "Transmittals in:";
			// 
			// pnlRevisionEdit
			// 
			this.pnlRevisionEdit.Controls.Add(this.lblRevisionComment);
			this.pnlRevisionEdit.Controls.Add(this.btnCopyRevisionComment);
			this.pnlRevisionEdit.Controls.Add(this.txtRevisionComment);
			this.pnlRevisionEdit.Controls.Add(this.lblRevisionTransmittalNumber);
			this.pnlRevisionEdit.Controls.Add(this.btnCopyRevisionTransmittalNumber);
			this.pnlRevisionEdit.Controls.Add(this.txtRevisionTransmittalNumber);
			this.pnlRevisionEdit.Controls.Add(this.lblRevisionAlternativeCode);
			this.pnlRevisionEdit.Controls.Add(this.btnCopyRevisionAlternativeCode);
			this.pnlRevisionEdit.Controls.Add(this.txtRevisionAlternativeCode);
			this.pnlRevisionEdit.Controls.Add(this.btnCopyRevisionTags);
			this.pnlRevisionEdit.Controls.Add(this.lblRevisionTags);
			this.pnlRevisionEdit.Controls.Add(this.ctlRevisionTagsEdit);
			this.pnlRevisionEdit.Controls.Add(this.ctlRevisionNotesEdit);
			this.pnlRevisionEdit.Controls.Add(this.btnCopyRevisionDateReceived);
			this.pnlRevisionEdit.Controls.Add(this.chkRevisionDateReceived);
			this.pnlRevisionEdit.Controls.Add(this.ctlRevisionDateReceived);
			this.pnlRevisionEdit.Controls.Add(this.btnMoveRevisionFile);
			this.pnlRevisionEdit.Controls.Add(this.lblRevisionCode);
			this.pnlRevisionEdit.Controls.Add(this.btnBrowseFileName);
			this.pnlRevisionEdit.Controls.Add(this.cboRevisionStatus);
			this.pnlRevisionEdit.Controls.Add(this.lblRevisionNotes);
			this.pnlRevisionEdit.Controls.Add(this.txtRevisionFileName);
			this.pnlRevisionEdit.Controls.Add(this.btnCopyRevisionCode);
			this.pnlRevisionEdit.Controls.Add(this.btnCopyRevisionNotes);
			this.pnlRevisionEdit.Controls.Add(this.lblFileName);
			this.pnlRevisionEdit.Controls.Add(this.txtRevisionCode);
			this.pnlRevisionEdit.Controls.Add(this.btnCopyRevisionDescription);
			this.pnlRevisionEdit.Controls.Add(this.ctlRevisionDate);
			this.pnlRevisionEdit.Controls.Add(this.lblDate);
			this.pnlRevisionEdit.Controls.Add(this.lblStatus);
			this.pnlRevisionEdit.Controls.Add(this.btnCopyRevisionDate);
			this.pnlRevisionEdit.Controls.Add(this.txtRevisionNotes);
			this.pnlRevisionEdit.Controls.Add(this.txtRevisionDescription);
			this.pnlRevisionEdit.Controls.Add(this.lblDescription);
			this.pnlRevisionEdit.Controls.Add(this.btnCopyRevisionStatus);
			this.pnlRevisionEdit.Location = new System.Drawing.Point(0, 0);
			this.pnlRevisionEdit.Name = "pnlRevisionEdit";
			this.pnlRevisionEdit.Size = new System.Drawing.Size(618, 432);
			this.pnlRevisionEdit.TabIndex = 0;
			// 
			// lblRevisionComment
			// 
			this.lblRevisionComment.AutoSize = true;
			this.lblRevisionComment.Location = new System.Drawing.Point(3, 206);
			this.lblRevisionComment.Name = "lblRevisionComment";
			this.lblRevisionComment.Size = new System.Drawing.Size(64, 15);
			this.lblRevisionComment.TabIndex = 21;
			this.lblRevisionComment.Text = "Comment:";
			// 
			// btnCopyRevisionComment
			// 
			this.btnCopyRevisionComment.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyRevisionComment.IsLightweight = true;
			this.btnCopyRevisionComment.Location = new System.Drawing.Point(380, 203);
			this.btnCopyRevisionComment.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopyRevisionComment.Name = "btnCopyRevisionComment";
			this.btnCopyRevisionComment.Size = new System.Drawing.Size(23, 23);
			this.btnCopyRevisionComment.TabIndex = 23;
			this.toolTip.SetToolTip(this.btnCopyRevisionComment, "Copy Revision comment to selected documents");
			this.btnCopyRevisionComment.Click += new System.EventHandler(this.CopyRevisionComment);
			// 
			// txtRevisionComment
			// 
			this.ewiRevisions.SetIconPadding(this.txtRevisionComment, 23);
			this.txtRevisionComment.Location = new System.Drawing.Point(150, 203);
			this.txtRevisionComment.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtRevisionComment.MaxLength = 50;
			this.txtRevisionComment.Name = "txtRevisionComment";
			this.txtRevisionComment.Size = new System.Drawing.Size(230, 23);
			this.txtRevisionComment.TabIndex = 22;
			// 
			// lblRevisionTransmittalNumber
			// 
			this.lblRevisionTransmittalNumber.AutoSize = true;
			this.lblRevisionTransmittalNumber.Location = new System.Drawing.Point(3, 148);
			this.lblRevisionTransmittalNumber.Name = "lblRevisionTransmittalNumber";
			this.lblRevisionTransmittalNumber.Size = new System.Drawing.Size(114, 15);
			this.lblRevisionTransmittalNumber.TabIndex = 15;
			this.lblRevisionTransmittalNumber.Text = "Transmittal number:";
			// 
			// btnCopyRevisionTransmittalNumber
			// 
			this.btnCopyRevisionTransmittalNumber.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyRevisionTransmittalNumber.IsLightweight = true;
			this.btnCopyRevisionTransmittalNumber.Location = new System.Drawing.Point(380, 145);
			this.btnCopyRevisionTransmittalNumber.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopyRevisionTransmittalNumber.Name = "btnCopyRevisionTransmittalNumber";
			this.btnCopyRevisionTransmittalNumber.Size = new System.Drawing.Size(23, 23);
			this.btnCopyRevisionTransmittalNumber.TabIndex = 17;
			this.toolTip.SetToolTip(this.btnCopyRevisionTransmittalNumber, "Copy Revision transmittal number to selected documents");
			this.btnCopyRevisionTransmittalNumber.Click += new System.EventHandler(this.CopyRevisionTransmittalNumber);
			// 
			// txtRevisionTransmittalNumber
			// 
			this.ewiRevisions.SetIconPadding(this.txtRevisionTransmittalNumber, 23);
			this.txtRevisionTransmittalNumber.Location = new System.Drawing.Point(150, 145);
			this.txtRevisionTransmittalNumber.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtRevisionTransmittalNumber.MaxLength = 50;
			this.txtRevisionTransmittalNumber.Name = "txtRevisionTransmittalNumber";
			this.txtRevisionTransmittalNumber.Size = new System.Drawing.Size(230, 23);
			this.txtRevisionTransmittalNumber.TabIndex = 16;
			// 
			// lblRevisionAlternativeCode
			// 
			this.lblRevisionAlternativeCode.AutoSize = true;
			this.lblRevisionAlternativeCode.Location = new System.Drawing.Point(3, 32);
			this.lblRevisionAlternativeCode.Name = "lblRevisionAlternativeCode";
			this.lblRevisionAlternativeCode.Size = new System.Drawing.Size(96, 15);
			this.lblRevisionAlternativeCode.TabIndex = 3;
			this.lblRevisionAlternativeCode.Text = "Alternative code:";
			// 
			// btnCopyRevisionAlternativeCode
			// 
			this.btnCopyRevisionAlternativeCode.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopyRevisionAlternativeCode.IsLightweight = true;
			this.btnCopyRevisionAlternativeCode.Location = new System.Drawing.Point(380, 29);
			this.btnCopyRevisionAlternativeCode.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopyRevisionAlternativeCode.Name = "btnCopyRevisionAlternativeCode";
			this.btnCopyRevisionAlternativeCode.Size = new System.Drawing.Size(23, 23);
			this.btnCopyRevisionAlternativeCode.TabIndex = 5;
			this.toolTip.SetToolTip(this.btnCopyRevisionAlternativeCode, "Copy Revision alternative code to selected documents");
			this.btnCopyRevisionAlternativeCode.Click += new System.EventHandler(this.CopyRevisionAlternativeCode);
			// 
			// txtRevisionAlternativeCode
			// 
			this.ewiRevisions.SetIconPadding(this.txtRevisionAlternativeCode, 23);
			this.txtRevisionAlternativeCode.Location = new System.Drawing.Point(150, 29);
			this.txtRevisionAlternativeCode.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtRevisionAlternativeCode.MaxLength = 50;
			this.txtRevisionAlternativeCode.Name = "txtRevisionAlternativeCode";
			this.txtRevisionAlternativeCode.Size = new System.Drawing.Size(230, 23);
			this.txtRevisionAlternativeCode.TabIndex = 4;
			// 
			// lblRevisionTags
			// 
			this.lblRevisionTags.AutoSize = true;
			this.lblRevisionTags.Location = new System.Drawing.Point(3, 281);
			this.lblRevisionTags.Name = "lblRevisionTags";
			this.lblRevisionTags.Size = new System.Drawing.Size(34, 15);
			this.lblRevisionTags.TabIndex = 28;
			this.lblRevisionTags.Text = "Tags:";
			// 
			// ctlRevisionTagsEdit
			// 
			this.ctlRevisionTagsEdit.Location = new System.Drawing.Point(150, 278);
			this.ctlRevisionTagsEdit.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.ctlRevisionTagsEdit.Name = "ctlRevisionTagsEdit";
			this.ctlRevisionTagsEdit.Size = new System.Drawing.Size(423, 88);
			this.ctlRevisionTagsEdit.TabIndex = 29;
			// 
			// ctlRevisionNotesEdit
			// 
			this.ctlRevisionNotesEdit.Location = new System.Drawing.Point(550, 372);
			this.ctlRevisionNotesEdit.Margin = new System.Windows.Forms.Padding(0);
			this.ctlRevisionNotesEdit.Name = "ctlRevisionNotesEdit";
			this.ctlRevisionNotesEdit.Size = new System.Drawing.Size(23, 23);
			this.ctlRevisionNotesEdit.TabIndex = 33;
			this.ctlRevisionNotesEdit.TextBox = this.txtRevisionNotes;
			// 
			// txtRevisionNotes
			// 
			this.txtRevisionNotes.AcceptsReturn = true;
			this.txtRevisionNotes.Font = new System.Drawing.Font("Consolas", 9F);
			this.ewiRevisions.SetIconPadding(this.txtRevisionNotes, 23);
			this.txtRevisionNotes.Location = new System.Drawing.Point(150, 372);
			this.txtRevisionNotes.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtRevisionNotes.Multiline = true;
			this.txtRevisionNotes.Name = "txtRevisionNotes";
			this.txtRevisionNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtRevisionNotes.Size = new System.Drawing.Size(400, 55);
			this.txtRevisionNotes.TabIndex = 32;
			this.txtRevisionNotes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnRevisionNotesKeyUp);
			// 
			// ctlRevisionDateReceived
			// 
			this.ctlRevisionDateReceived.Location = new System.Drawing.Point(150, 116);
			this.ctlRevisionDateReceived.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.ctlRevisionDateReceived.Name = "ctlRevisionDateReceived";
			this.ctlRevisionDateReceived.Size = new System.Drawing.Size(230, 23);
			this.ctlRevisionDateReceived.TabIndex = 13;
			this.ctlRevisionDateReceived.CloseUp += new System.EventHandler(this.OnRevisionDateReceivedCloseUp);
			this.ctlRevisionDateReceived.Validated += new System.EventHandler(this.OnRevisionDateReceivedValidated);
			// 
			// lblRevisionCode
			// 
			this.lblRevisionCode.AutoSize = true;
			this.lblRevisionCode.Location = new System.Drawing.Point(3, 3);
			this.lblRevisionCode.Name = "lblRevisionCode";
			this.lblRevisionCode.Size = new System.Drawing.Size(138, 15);
			this.lblRevisionCode.TabIndex = 0;
			this.lblRevisionCode.Text = "Revision code (required):";
			// 
			// cboRevisionStatus
			// 
			this.cboRevisionStatus.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboRevisionStatus.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboRevisionStatus.FormattingEnabled = true;
			this.ewiRevisions.SetIconPadding(this.cboRevisionStatus, 23);
			this.cboRevisionStatus.Location = new System.Drawing.Point(150, 174);
			this.cboRevisionStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.cboRevisionStatus.MaxLength = 255;
			this.cboRevisionStatus.Name = "cboRevisionStatus";
			this.cboRevisionStatus.Size = new System.Drawing.Size(230, 23);
			this.cboRevisionStatus.TabIndex = 19;
			this.cboRevisionStatus.SelectionChangeCommitted += new System.EventHandler(this.OnRevisionStatusSelectionChangeCommitted);
			this.cboRevisionStatus.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnRevisionStatusKeyUp);
			// 
			// lblRevisionNotes
			// 
			this.lblRevisionNotes.AutoSize = true;
			this.lblRevisionNotes.Location = new System.Drawing.Point(3, 374);
			this.lblRevisionNotes.Name = "lblRevisionNotes";
			this.lblRevisionNotes.Size = new System.Drawing.Size(41, 15);
			this.lblRevisionNotes.TabIndex = 31;
			this.lblRevisionNotes.Text = "Notes:";
			// 
			// txtRevisionFileName
			// 
			this.ewiRevisions.SetIconPadding(this.txtRevisionFileName, 23);
			this.txtRevisionFileName.Location = new System.Drawing.Point(150, 233);
			this.txtRevisionFileName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtRevisionFileName.Multiline = true;
			this.txtRevisionFileName.Name = "txtRevisionFileName";
			this.txtRevisionFileName.ReadOnly = true;
			this.txtRevisionFileName.Size = new System.Drawing.Size(400, 39);
			this.txtRevisionFileName.TabIndex = 25;
			// 
			// lblFileName
			// 
			this.lblFileName.AutoSize = true;
			this.lblFileName.Location = new System.Drawing.Point(3, 236);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(61, 15);
			this.lblFileName.TabIndex = 24;
			this.lblFileName.Text = "File name:";
			// 
			// txtRevisionCode
			// 
			this.ewiRevisions.SetIconPadding(this.txtRevisionCode, 23);
			this.txtRevisionCode.Location = new System.Drawing.Point(150, 0);
			this.txtRevisionCode.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtRevisionCode.MaxLength = 50;
			this.txtRevisionCode.Name = "txtRevisionCode";
			this.txtRevisionCode.Size = new System.Drawing.Size(230, 23);
			this.txtRevisionCode.TabIndex = 1;
			this.txtRevisionCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnRevisionCodeKeyUp);
			// 
			// ctlRevisionDate
			// 
			this.ewiRevisions.SetIconPadding(this.ctlRevisionDate, 23);
			this.ctlRevisionDate.Location = new System.Drawing.Point(150, 87);
			this.ctlRevisionDate.Name = "ctlRevisionDate";
			this.ctlRevisionDate.Size = new System.Drawing.Size(230, 23);
			this.ctlRevisionDate.TabIndex = 10;
			this.ctlRevisionDate.CloseUp += new System.EventHandler(this.OnRevisionDateCloseUp);
			this.ctlRevisionDate.Validated += new System.EventHandler(this.OnRevisionDateValidated);
			// 
			// lblDate
			// 
			this.lblDate.AutoSize = true;
			this.lblDate.Location = new System.Drawing.Point(3, 93);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(34, 15);
			this.lblDate.TabIndex = 9;
			this.lblDate.Text = "Date:";
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new System.Drawing.Point(3, 177);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(42, 15);
			this.lblStatus.TabIndex = 18;
			this.lblStatus.Text = "Status:";
			// 
			// txtRevisionDescription
			// 
			this.ewiRevisions.SetIconPadding(this.txtRevisionDescription, 23);
			this.txtRevisionDescription.Location = new System.Drawing.Point(150, 58);
			this.txtRevisionDescription.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtRevisionDescription.MaxLength = 255;
			this.txtRevisionDescription.Name = "txtRevisionDescription";
			this.txtRevisionDescription.Size = new System.Drawing.Size(400, 23);
			this.txtRevisionDescription.TabIndex = 7;
			this.txtRevisionDescription.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnRevisionDescriptionKeyUp);
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new System.Drawing.Point(3, 61);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(70, 15);
			this.lblDescription.TabIndex = 6;
			this.lblDescription.Text = "Description:";
			// 
			// tabRevisionScheme
			// 
			this.tabRevisionScheme.AutoScroll = true;
			this.tabRevisionScheme.Controls.Add(this.ctlRevisionCodeScheme);
			this.tabRevisionScheme.Location = new System.Drawing.Point(4, 24);
			this.tabRevisionScheme.Name = "tabRevisionScheme";
			this.tabRevisionScheme.Padding = new System.Windows.Forms.Padding(0, 5, 2, 1);
			this.tabRevisionScheme.Size = new System.Drawing.Size(681, 443);
			this.tabRevisionScheme.TabIndex = 7;
			this.tabRevisionScheme.Text = "Revision scheme";
			this.tabRevisionScheme.UseVisualStyleBackColor = true;
			// 
			// ctlRevisionCodeScheme
			// 
			this.ctlRevisionCodeScheme.Dock = System.Windows.Forms.DockStyle.Top;
			this.ctlRevisionCodeScheme.Location = new System.Drawing.Point(0, 5);
			this.ctlRevisionCodeScheme.Name = "ctlRevisionCodeScheme";
			this.ctlRevisionCodeScheme.Size = new System.Drawing.Size(662, 1016);
			this.ctlRevisionCodeScheme.TabIndex = 1;
			// 
			// tabRelatedFiles
			// 
			this.tabRelatedFiles.Controls.Add(this.splitRelatedFilesGrid);
			this.tabRelatedFiles.Location = new System.Drawing.Point(4, 24);
			this.tabRelatedFiles.Name = "tabRelatedFiles";
			this.tabRelatedFiles.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabRelatedFiles.Size = new System.Drawing.Size(681, 443);
			this.tabRelatedFiles.TabIndex = 3;
			this.tabRelatedFiles.Text = "Related files";
			this.tabRelatedFiles.UseVisualStyleBackColor = true;
			// 
			// splitRelatedFilesGrid
			// 
			this.splitRelatedFilesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitRelatedFilesGrid.Location = new System.Drawing.Point(0, 2);
			this.splitRelatedFilesGrid.Name = "splitRelatedFilesGrid";
			this.splitRelatedFilesGrid.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitRelatedFilesGrid.Panel1
			// 
			this.splitRelatedFilesGrid.Panel1.Controls.Add(this.pnlRelatedFilesGrid);
			this.splitRelatedFilesGrid.Panel1.Controls.Add(this.pnlRelatedFilesButtons);
			// 
			// splitRelatedFilesGrid.Panel2
			// 
			this.splitRelatedFilesGrid.Panel2.Controls.Add(this.splitRelatedFilesPreview);
			this.splitRelatedFilesGrid.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 6, 6);
			this.splitRelatedFilesGrid.Size = new System.Drawing.Size(679, 440);
			this.splitRelatedFilesGrid.SplitterDistance = 195;
			this.splitRelatedFilesGrid.TabIndex = 0;
			this.splitRelatedFilesGrid.UseSettingsSplitContainer = true;
			// 
			// pnlRelatedFilesGrid
			// 
			this.pnlRelatedFilesGrid.Controls.Add(this.gridRelatedFiles);
			this.pnlRelatedFilesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRelatedFilesGrid.Location = new System.Drawing.Point(0, 32);
			this.pnlRelatedFilesGrid.Name = "pnlRelatedFilesGrid";
			this.pnlRelatedFilesGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 2);
			this.pnlRelatedFilesGrid.Size = new System.Drawing.Size(679, 163);
			this.pnlRelatedFilesGrid.TabIndex = 1;
			// 
			// gridRelatedFiles
			// 
			this.gridRelatedFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridRelatedFiles.Location = new System.Drawing.Point(6, 0);
			this.gridRelatedFiles.MultiSelect = true;
			this.gridRelatedFiles.Name = "gridRelatedFiles";
			this.gridRelatedFiles.Size = new System.Drawing.Size(667, 161);
			this.gridRelatedFiles.TabIndex = 0;
			// 
			// pnlRelatedFilesButtons
			// 
			this.pnlRelatedFilesButtons.Controls.Add(this.ctlPreviewHandlerMenuRelatedFile);
			this.pnlRelatedFilesButtons.Controls.Add(this.btnOpenRelatedFileLocation);
			this.pnlRelatedFilesButtons.Controls.Add(this.btnPrintRelatedFile);
			this.pnlRelatedFilesButtons.Controls.Add(this.btnOpenRelatedFile);
			this.pnlRelatedFilesButtons.Controls.Add(this.btnDeleteRelatedFile);
			this.pnlRelatedFilesButtons.Controls.Add(this.btnAddRelatedFile);
			this.pnlRelatedFilesButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlRelatedFilesButtons.Location = new System.Drawing.Point(0, 0);
			this.pnlRelatedFilesButtons.Name = "pnlRelatedFilesButtons";
			this.pnlRelatedFilesButtons.Size = new System.Drawing.Size(679, 32);
			this.pnlRelatedFilesButtons.TabIndex = 0;
			// 
			// ctlPreviewHandlerMenuRelatedFile
			// 
			this.ctlPreviewHandlerMenuRelatedFile.CtlPreviewHandler = this.ctlPreviewHandlerRelatedFile;
			this.ctlPreviewHandlerMenuRelatedFile.Location = new System.Drawing.Point(133, 6);
			this.ctlPreviewHandlerMenuRelatedFile.Name = "ctlPreviewHandlerMenuRelatedFile";
			this.ctlPreviewHandlerMenuRelatedFile.Size = new System.Drawing.Size(23, 23);
			this.ctlPreviewHandlerMenuRelatedFile.SplitContainer = this.splitRelatedFilesPreview;
			this.ctlPreviewHandlerMenuRelatedFile.TabIndex = 9;
			// 
			// ctlPreviewHandlerRelatedFile
			// 
			this.ctlPreviewHandlerRelatedFile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlPreviewHandlerRelatedFile.Location = new System.Drawing.Point(0, 0);
			this.ctlPreviewHandlerRelatedFile.Name = "ctlPreviewHandlerRelatedFile";
			this.ctlPreviewHandlerRelatedFile.Size = new System.Drawing.Size(34, 235);
			this.ctlPreviewHandlerRelatedFile.TabIndex = 0;
			// 
			// splitRelatedFilesPreview
			// 
			this.splitRelatedFilesPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitRelatedFilesPreview.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitRelatedFilesPreview.Location = new System.Drawing.Point(0, 0);
			this.splitRelatedFilesPreview.Name = "splitRelatedFilesPreview";
			// 
			// splitRelatedFilesPreview.Panel1
			// 
			this.splitRelatedFilesPreview.Panel1.Controls.Add(this.cboRelatedFileCode);
			this.splitRelatedFilesPreview.Panel1.Controls.Add(this.lblRelatedFileCode);
			this.splitRelatedFilesPreview.Panel1.Controls.Add(this.chkIsReviewRequired);
			this.splitRelatedFilesPreview.Panel1.Controls.Add(this.lblRelatedFileName);
			this.splitRelatedFilesPreview.Panel1.Controls.Add(this.btnBrowseRelatedFileName);
			this.splitRelatedFilesPreview.Panel1.Controls.Add(this.txtRelatedFileName);
			this.splitRelatedFilesPreview.Panel1.ClientSizeChanged += new System.EventHandler(this.OnSplitRelatedFilesPreviewPanel1ClientSizeChanged);
			// 
			// splitRelatedFilesPreview.Panel2
			// 
			this.splitRelatedFilesPreview.Panel2.Controls.Add(this.ctlPreviewHandlerRelatedFile);
			this.splitRelatedFilesPreview.Size = new System.Drawing.Size(673, 235);
			this.splitRelatedFilesPreview.SplitterDistance = 635;
			this.splitRelatedFilesPreview.TabIndex = 0;
			// 
			// lblRelatedFileCode
			// 
			this.lblRelatedFileCode.AutoSize = true;
			this.lblRelatedFileCode.Location = new System.Drawing.Point(3, 3);
			this.lblRelatedFileCode.Name = "lblRelatedFileCode";
			this.lblRelatedFileCode.Size = new System.Drawing.Size(38, 15);
			this.lblRelatedFileCode.TabIndex = 0;
			this.lblRelatedFileCode.Text = "Code:";
			// 
			// lblRelatedFileName
			// 
			this.lblRelatedFileName.AutoSize = true;
			this.lblRelatedFileName.Location = new System.Drawing.Point(3, 32);
			this.lblRelatedFileName.Name = "lblRelatedFileName";
			this.lblRelatedFileName.Size = new System.Drawing.Size(61, 15);
			this.lblRelatedFileName.TabIndex = 2;
			this.lblRelatedFileName.Text = "File name:";
			// 
			// txtRelatedFileName
			// 
			this.txtRelatedFileName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRelatedFiles, "FileName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.ewiRelatedFiles.SetIconPadding(this.txtRelatedFileName, 23);
			this.txtRelatedFileName.Location = new System.Drawing.Point(150, 29);
			this.txtRelatedFileName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtRelatedFileName.Multiline = true;
			this.txtRelatedFileName.Name = "txtRelatedFileName";
			this.txtRelatedFileName.ReadOnly = true;
			this.txtRelatedFileName.Size = new System.Drawing.Size(400, 39);
			this.txtRelatedFileName.TabIndex = 3;
			// 
			// tabOutIssues
			// 
			this.tabOutIssues.Controls.Add(this.pnlOutIssues);
			this.tabOutIssues.Location = new System.Drawing.Point(4, 24);
			this.tabOutIssues.Name = "tabOutIssues";
			this.tabOutIssues.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabOutIssues.Size = new System.Drawing.Size(681, 443);
			this.tabOutIssues.TabIndex = 4;
			this.tabOutIssues.Text = "Issues out";
			this.tabOutIssues.UseVisualStyleBackColor = true;
			// 
			// pnlOutIssues
			// 
			this.pnlOutIssues.Controls.Add(this.gridOutIssueHistory);
			this.pnlOutIssues.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlOutIssues.Location = new System.Drawing.Point(0, 2);
			this.pnlOutIssues.Name = "pnlOutIssues";
			this.pnlOutIssues.Padding = new System.Windows.Forms.Padding(6);
			this.pnlOutIssues.Size = new System.Drawing.Size(679, 440);
			this.pnlOutIssues.TabIndex = 1;
			// 
			// gridOutIssueHistory
			// 
			this.gridOutIssueHistory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridOutIssueHistory.Location = new System.Drawing.Point(6, 6);
			this.gridOutIssueHistory.Name = "gridOutIssueHistory";
			this.gridOutIssueHistory.Size = new System.Drawing.Size(667, 428);
			this.gridOutIssueHistory.TabIndex = 0;
			this.gridOutIssueHistory.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridOutIssueHistoryCellContentClick);
			this.gridOutIssueHistory.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridOutIssueHistoryCellMouseDoubleClick);
			// 
			// bindRevisions
			// 
			this.bindRevisions.AllowNew = true;
			this.bindRevisions.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentRevision);
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(RalnoVel.TelriRex.DocumentManagement.Document);
			// 
			// dlgOpen
			// 
			this.dlgOpen.Title = "Select File";
			// 
			// ewiObject
			// 
			this.ewiObject.ContainerControl = this;
			this.ewiObject.DataSource = this.bindObject;
			// 
			// ewiRelatedFiles
			// 
			this.ewiRelatedFiles.ContainerControl = this;
			this.ewiRelatedFiles.DataSource = this.bindRelatedFiles;
			// 
			// ewiRevisions
			// 
			this.ewiRevisions.ContainerControl = this;
			this.ewiRevisions.DataSource = this.bindRevisions;
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.MultiSelect = true;
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(768, 68);
			this.grid.TabIndex = 1;
			this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnGridCellFormatting);
			this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
			this.grid.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.OnGridCellToolTipTextNeeded);
			this.grid.SelectionChanged += new System.EventHandler(this.OnGridSelectionChanged);
			// 
			// lblCount
			// 
			this.lblCount.AutoSize = true;
			this.lblCount.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblCount.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblCount.Location = new System.Drawing.Point(16, 0);
			this.lblCount.MinimumSize = new System.Drawing.Size(0, 23);
			this.lblCount.Name = "lblCount";
			this.lblCount.Size = new System.Drawing.Size(52, 23);
			this.lblCount.TabIndex = 3;
			this.lblCount.Text = "{0} of {1}";
			this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCount.Visible = false;
			// 
			// lblViewIcon
			// 
			this.lblViewIcon.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblViewIcon.Enabled = false;
			this.lblViewIcon.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblViewIcon.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.View16;
			this.lblViewIcon.Location = new System.Drawing.Point(0, 0);
			this.lblViewIcon.Name = "lblViewIcon";
			this.lblViewIcon.Size = new System.Drawing.Size(16, 23);
			this.lblViewIcon.TabIndex = 2;
			this.lblViewIcon.Visible = false;
			// 
			// menuCreatePdfBinderAndPrint
			// 
			this.menuCreatePdfBinderAndPrint.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.PrintToPdf16;
			this.menuCreatePdfBinderAndPrint.Name = "menuCreatePdfBinderAndPrint";
			this.menuCreatePdfBinderAndPrint.Size = new System.Drawing.Size(220, 22);
			this.menuCreatePdfBinderAndPrint.Text = "Create PDF binder and print";
			this.menuCreatePdfBinderAndPrint.Click += new System.EventHandler(this.CreatePdfBinderAndPrint);
			// 
			// menuPrint
			// 
			this.menuPrint.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuQuickPrint,
            this.menuCreatePdfBinderAndPrint});
			this.menuPrint.Name = "menuPrint";
			this.menuPrint.Size = new System.Drawing.Size(221, 48);
			// 
			// menuQuickPrint
			// 
			this.menuQuickPrint.Name = "menuQuickPrint";
			this.menuQuickPrint.Size = new System.Drawing.Size(220, 22);
			this.menuQuickPrint.Text = "Quick print document(s)";
			this.menuQuickPrint.Click += new System.EventHandler(this.PrintDocument);
			// 
			// pnlEdit
			// 
			this.pnlEdit.Controls.Add(this.splitDocumentPreview);
			this.pnlEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlEdit.Location = new System.Drawing.Point(0, 0);
			this.pnlEdit.Name = "pnlEdit";
			this.pnlEdit.Size = new System.Drawing.Size(780, 471);
			this.pnlEdit.TabIndex = 1;
			// 
			// pnlGrid
			// 
			this.pnlGrid.Controls.Add(this.grid);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.Location = new System.Drawing.Point(6, 0);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Size = new System.Drawing.Size(768, 68);
			this.pnlGrid.TabIndex = 0;
			// 
			// pnlSearchBox
			// 
			this.pnlSearchBox.Controls.Add(this.searchBox);
			this.pnlSearchBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlSearchBox.Location = new System.Drawing.Point(544, 6);
			this.pnlSearchBox.Name = "pnlSearchBox";
			this.pnlSearchBox.Size = new System.Drawing.Size(230, 26);
			this.pnlSearchBox.TabIndex = 100;
			// 
			// searchBox
			// 
			this.searchBox.BackColor = System.Drawing.Color.Transparent;
			this.searchBox.Location = new System.Drawing.Point(0, 0);
			this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new System.Drawing.Size(230, 23);
			this.searchBox.TabIndex = 0;
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.pnlTopFlow);
			this.pnlTop.Controls.Add(this.pnlTopRight);
			this.pnlTop.Controls.Add(this.pnlSearchBox);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
			this.pnlTop.Size = new System.Drawing.Size(780, 32);
			this.pnlTop.TabIndex = 1;
			// 
			// pnlTopFlow
			// 
			this.pnlTopFlow.Controls.Add(this.btnOpenDocument);
			this.pnlTopFlow.Controls.Add(this.btnPrintDocument);
			this.pnlTopFlow.Controls.Add(this.btnOpenFileLocationDocument);
			this.pnlTopFlow.Controls.Add(this.btnAutoSortDocumentsRevisions);
			this.pnlTopFlow.Controls.Add(this.btnCreatePdfBinder);
			this.pnlTopFlow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTopFlow.Location = new System.Drawing.Point(6, 6);
			this.pnlTopFlow.Margin = new System.Windows.Forms.Padding(0);
			this.pnlTopFlow.Name = "pnlTopFlow";
			this.pnlTopFlow.Size = new System.Drawing.Size(424, 26);
			this.pnlTopFlow.TabIndex = 1;
			// 
			// pnlTopRight
			// 
			this.pnlTopRight.AutoSize = true;
			this.pnlTopRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlTopRight.Controls.Add(this.lblViewIcon);
			this.pnlTopRight.Controls.Add(this.lblCount);
			this.pnlTopRight.Controls.Add(this.ctlPreviewHandlerMenuDocument);
			this.pnlTopRight.Controls.Add(this.btnMenuMore);
			this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlTopRight.Location = new System.Drawing.Point(430, 6);
			this.pnlTopRight.Name = "pnlTopRight";
			this.pnlTopRight.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.pnlTopRight.Size = new System.Drawing.Size(114, 26);
			this.pnlTopRight.TabIndex = 1;
			// 
			// rapidSpellAsYouType
			// 
			this.rapidSpellAsYouType.AddMenuText = "Add";
			this.rapidSpellAsYouType.AllowAnyCase = false;
			this.rapidSpellAsYouType.AllowMixedCase = false;
			this.rapidSpellAsYouType.AutoCorrectEnabled = false;
			this.rapidSpellAsYouType.CheckAsYouType = true;
			this.rapidSpellAsYouType.CheckCompoundWords = false;
			this.rapidSpellAsYouType.CheckDisabledTextBoxes = false;
			this.rapidSpellAsYouType.CheckReadOnlyTextBoxes = false;
			this.rapidSpellAsYouType.ConsiderationRange = 500;
			this.rapidSpellAsYouType.ContextMenuStripEnabled = true;
			this.rapidSpellAsYouType.DictFilePath = null;
			this.rapidSpellAsYouType.FindCapitalizedSuggestions = true;
			this.rapidSpellAsYouType.GUILanguage = Keyoti.RapidSpell.LanguageType.ENGLISH;
			this.rapidSpellAsYouType.IgnoreAllMenuText = "Ignore All";
			this.rapidSpellAsYouType.IgnoreCapitalizedWords = false;
			this.rapidSpellAsYouType.IgnoreIncorrectSentenceCapitalization = false;
			this.rapidSpellAsYouType.IgnoreInEnglishLowerCaseI = false;
			this.rapidSpellAsYouType.IgnoreMenuText = "Ignore";
			this.rapidSpellAsYouType.IgnoreURLsAndEmailAddresses = true;
			this.rapidSpellAsYouType.IgnoreWordsWithDigits = true;
			this.rapidSpellAsYouType.IgnoreXML = false;
			this.rapidSpellAsYouType.IncludeUserDictionaryInSuggestions = false;
			this.rapidSpellAsYouType.LanguageParser = Keyoti.RapidSpell.LanguageType.ENGLISH;
			this.rapidSpellAsYouType.LookIntoHyphenatedText = true;
			this.rapidSpellAsYouType.OptionsEnabled = true;
			this.rapidSpellAsYouType.OptionsFileName = "RapidSpell_UserSettings.xml";
			this.rapidSpellAsYouType.OptionsStorageLocation = Keyoti.RapidSpell.Options.UserOptions.StorageType.AppDataFolderClientSidedSettings;
			this.rapidSpellAsYouType.RemoveDuplicateWordText = "Remove duplicate word";
			this.rapidSpellAsYouType.SeparateHyphenWords = false;
			this.rapidSpellAsYouType.ShowAddMenuOption = true;
			this.rapidSpellAsYouType.ShowCutCopyPasteMenuOnTextBoxBase = true;
			this.rapidSpellAsYouType.ShowSuggestionsContextMenu = true;
			this.rapidSpellAsYouType.ShowSuggestionsWhenTextIsSelected = false;
			this.rapidSpellAsYouType.SuggestionsMethod = Keyoti.RapidSpell.SuggestionsMethodType.HashingSuggestions;
			this.rapidSpellAsYouType.SuggestSplitWords = true;
			this.rapidSpellAsYouType.TextBoxBase = null;
			this.rapidSpellAsYouType.TextComponent = null;
			this.rapidSpellAsYouType.UnderlineColor = System.Drawing.Color.Red;
			this.rapidSpellAsYouType.UnderlineStyle = Keyoti.RapidSpell.UnderlineStyle.SquiggleUnderline;
			this.rapidSpellAsYouType.UpdateAllTextBoxes = true;
			this.rapidSpellAsYouType.UserDictionaryFile = null;
			this.rapidSpellAsYouType.V2Parser = true;
			this.rapidSpellAsYouType.WarnDuplicates = true;
			// 
			// split
			// 
			this.split.Dock = System.Windows.Forms.DockStyle.Fill;
			this.split.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.split.Location = new System.Drawing.Point(0, 32);
			this.split.Name = "split";
			this.split.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// split.Panel1
			// 
			this.split.Panel1.Controls.Add(this.pnlGrid);
			this.split.Panel1.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
			// 
			// split.Panel2
			// 
			this.split.Panel2.Controls.Add(this.pnlEdit);
			this.split.Size = new System.Drawing.Size(780, 543);
			this.split.SplitterDistance = 68;
			this.split.TabIndex = 0;
			this.split.UseSettingsSplitContainer = true;
			// 
			// bindInTransmittals
			// 
			this.bindInTransmittals.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentRevisionInTransmittalInfo);
			// 
			// bindOutIssueHistory
			// 
			this.bindOutIssueHistory.DataSource = typeof(RalnoVel.TelriRex.Business.OutIssueHistoryItem);
			// 
			// CtlDocumentEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.split);
			this.Controls.Add(this.pnlTop);
			this.Name = "CtlDocumentEdit";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.Size = new System.Drawing.Size(780, 580);
			this.menuMore.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindRelatedFiles)).EndInit();
			this.splitDocumentPreview.Panel1.ResumeLayout(false);
			this.splitDocumentPreview.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitDocumentPreview)).EndInit();
			this.splitDocumentPreview.ResumeLayout(false);
			this.tabs.ResumeLayout(false);
			this.tabDocument.ResumeLayout(false);
			this.pnlDocument.ResumeLayout(false);
			this.pnlTitles.ResumeLayout(false);
			this.pnlTitle4.ResumeLayout(false);
			this.pnlTitle4.PerformLayout();
			this.pnlTitle3.ResumeLayout(false);
			this.pnlTitle3.PerformLayout();
			this.pnlTitle2.ResumeLayout(false);
			this.pnlTitle2.PerformLayout();
			this.pnlTitle1.ResumeLayout(false);
			this.pnlTitle1.PerformLayout();
			this.pnlNumber.ResumeLayout(false);
			this.pnlNumber.PerformLayout();
			this.pnlCategory.ResumeLayout(false);
			this.pnlCategory.PerformLayout();
			this.pnlHeader.ResumeLayout(false);
			this.pnlHeader.PerformLayout();
			this.tabTagsNotes.ResumeLayout(false);
			this.tabOperators.ResumeLayout(false);
			this.tabRevisions.ResumeLayout(false);
			this.splitRevisionsGrid.Panel1.ResumeLayout(false);
			this.splitRevisionsGrid.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitRevisionsGrid)).EndInit();
			this.splitRevisionsGrid.ResumeLayout(false);
			this.pnlRevisionsGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridRevisions)).EndInit();
			this.pnlRevisionButtons.ResumeLayout(false);
			this.pnlShowInTransmittals.ResumeLayout(false);
			this.pnlShowInTransmittals.PerformLayout();
			this.pnlRevisionInTransmittals.ResumeLayout(false);
			this.pnlInTransmittalsEdit.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridInTransmittals)).EndInit();
			this.pnlInTransmittalsLabel.ResumeLayout(false);
			this.pnlInTransmittalsLabel.PerformLayout();
			this.pnlRevisionEdit.ResumeLayout(false);
			this.pnlRevisionEdit.PerformLayout();
			this.tabRevisionScheme.ResumeLayout(false);
			this.tabRelatedFiles.ResumeLayout(false);
			this.splitRelatedFilesGrid.Panel1.ResumeLayout(false);
			this.splitRelatedFilesGrid.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitRelatedFilesGrid)).EndInit();
			this.splitRelatedFilesGrid.ResumeLayout(false);
			this.pnlRelatedFilesGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridRelatedFiles)).EndInit();
			this.pnlRelatedFilesButtons.ResumeLayout(false);
			this.splitRelatedFilesPreview.Panel1.ResumeLayout(false);
			this.splitRelatedFilesPreview.Panel1.PerformLayout();
			this.splitRelatedFilesPreview.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitRelatedFilesPreview)).EndInit();
			this.splitRelatedFilesPreview.ResumeLayout(false);
			this.tabOutIssues.ResumeLayout(false);
			this.pnlOutIssues.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridOutIssueHistory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindRevisions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiRelatedFiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiRevisions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.menuPrint.ResumeLayout(false);
			this.pnlEdit.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			this.pnlSearchBox.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.pnlTopFlow.ResumeLayout(false);
			this.pnlTopRight.ResumeLayout(false);
			this.pnlTopRight.PerformLayout();
			this.split.Panel1.ResumeLayout(false);
			this.split.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
			this.split.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindInTransmittals)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindOutIssueHistory)).EndInit();
			this.ResumeLayout(false);

		}
	}
}

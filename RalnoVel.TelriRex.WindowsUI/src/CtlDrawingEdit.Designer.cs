using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
using System.ComponentModel;
using Dravidor.Windows.Csla;
using System;
using Dravidor.Business;
using System.Windows.Forms;
using System.Drawing;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlDrawingEdit
    {
        #region windows generated code

        #region "Windows Form Designer generated code "

        //Required by the Windows Form Designer
        private IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtlDrawingEdit));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            bindOutIssueHistory = new BindingSource(components);
            bindRelatedFileOutIssueHistory = new BindingSource(components);
            bindRelatedFiles = new BindingSource(components);
            bindRevisions = new BindingSource(components);
            btnAddRelatedFile = new BtnLightweight();
            btnBrowseFolder = new BtnLightweight();
            btnBrowseRelatedFileName = new BtnLightweight();
            btnCopyAlternativeNumber = new BtnLightweight();
            btnCopyCategory = new BtnLightweight();
            btnCopyClassification = new BtnLightweight();
            btnCopyClient = new BtnLightweight();
            btnCopyComment = new BtnLightweight();
            btnCopyDescription = new BtnLightweight();
            btnCopyDrawingTypeId = new BtnLightweight();
            btnCopyIdentifier = new BtnLightweight();
            btnCopyLabel = new BtnLightweight();
            btnCopyMultilineText = new BtnLightweight();
            btnCopyRemark = new BtnLightweight();
            btnCopyRevAlternativeCode = new BtnLightweight();
            btnCopyRevAsBuilt = new BtnLightweight();
            btnCopyRevDate = new BtnLightweight();
            btnCopyRevDescription = new BtnLightweight();
            btnCopyRevIsPublicIssue = new BtnLightweight();
            btnCopyRevIssueApprovedBy = new BtnLightweight();
            btnCopyRevIssueCheckedBy = new BtnLightweight();
            btnCopyRevIssueDrawnBy = new BtnLightweight();
            btnCopyRevIssueVerifiedBy = new BtnLightweight();
            btnCopyRevNotes = new BtnLightweight();
            btnCopyRevStatus = new BtnLightweight();
            btnCopyScaleFactor = new BtnLightweight();
            btnCopySheetTotal = new BtnLightweight();
            btnCopySubject = new BtnLightweight();
            btnCopyTitle1 = new BtnLightweight();
            btnCopyTitle2 = new BtnLightweight();
            btnCopyTitle3 = new BtnLightweight();
            btnCopyTitle4 = new BtnLightweight();
            btnCopyWorkflowStatus = new BtnLightweight();
            btnDeleteRelatedFile = new BtnLightweight();
            btnGenerateAlternativeNumbers = new BtnLightweight();
            btnGenerateTitle3Numbers = new BtnLightweight();
            btnGenerateTitle4Numbers = new BtnLightweight();
            btnOpenFileLocationRelatedFile = new BtnLightweight();
            btnOpenRelatedFile = new BtnLightweight();
            btnOpenRevision = new BtnDropDown();
            menuOpenRevision = new ContextMenuStrip(components);
            menuOpenRevisionDwg = new ToolStripMenuItem();
            menuOpenRevisionPdf = new ToolStripMenuItem();
            btnOpenRevisionFileLocation = new BtnLightweight();
            btnPrintRelatedFile = new BtnLightweight();
            btnPrintRevision = new BtnDropDown();
            menuPrintRevision = new ContextMenuStrip(components);
            menuPrintRevisionDwg = new ToolStripMenuItem();
            menuPrintRevisionPdf = new ToolStripMenuItem();
            btnTryScanForRelativePath = new BtnLightweight();
            btnUseDefaultDescription = new BtnLightweight();
            btnUseDefaultStatus = new BtnLightweight();
            cboDrawingType = new CboComboBox();
            cboFolderType = new CboComboBox();
            cboRelatedFileCode = new CboComboBox();
            cboRelatedFileFolderType = new CboComboBox();
            cboScaleFactor = new CboComboBox();
            chkIsCustomTitle1 = new ChkCheckBox();
            chkIsCustomTitle2 = new ChkCheckBox();
            chkOverrideScaleDisplay = new ChkCheckBox();
            chkRevAsBuilt = new ChkToggle();
            chkRevIsPublicIssue = new ChkToggle();
            colHasBeenIssued = new DataGridViewCheckBoxColumn();
            colOutIssueDate = new DataGridViewTextBoxColumn();
            colOutIssueIssueNumber = new DataGridViewLinkColumn();
            colOutIssueItemFileName = new DataGridViewTextBoxColumn();
            colOutIssueReceiptsConfirmed = new DataGridViewTextBoxColumn();
            colOutIssueReceiptsOutstanding = new DataGridViewTextBoxColumn();
            colOutIssueRecipients = new DataGridViewTextBoxColumn();
            colOutIssueRevisionCode = new DataGridViewTextBoxColumn();
            colOutIssueSubject = new DataGridViewTextBoxColumn();
            colOutIssueTransmittalNumber = new DataGridViewTextBoxColumn();
            colRelatedFileCode = new DataGridViewTextBoxColumn();
            colRelatedFileDate = new DataGridViewTextBoxColumn();
            colRelatedFileIssueNumber = new DataGridViewLinkColumn();
            colRelatedFileIssueSubject = new DataGridViewTextBoxColumn();
            colRelatedFileName = new DataGridViewTextBoxColumn();
            colRelatedFileReceiptsConfirmed = new DataGridViewTextBoxColumn();
            colRelatedFileReceiptsOutstanding = new DataGridViewTextBoxColumn();
            colRelatedFileRecipients = new DataGridViewTextBoxColumn();
            colRelatedFileTransmittalNumber = new DataGridViewTextBoxColumn();
            ctlCategory = new CtlVirtualFolderEdit();
            ctlRevDate = new CtlDateTimePicker();
            ctlSheetNumber = new CtlNumericUpDownDisplayValue();
            ctlSheetTotal = new CtlNumericUpDownDisplayValue();
            dlgBrowse = new FolderBrowserDialog();
            dlgOpen = new OpenFileDialog();
            errorProviderRevisions = new ErrorProvider(components);
            ewiRelatedFiles = new ErrorWarningInformationProvider(components);
            txtRelatedFileName = new TxtTextBox();
            gridOutIssueHistory = new Grid();
            gridRelatedFileOutIssueHistory = new Grid();
            gridRelatedFiles = new Grid();
            idDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            gridRevisions = new Grid();
            lblAlternativeCode = new LblLabel();
            lblAlternativeNumber = new LblLabel();
            lblAsBuilt = new LblLabel();
            lblBorderPath = new LblLabel();
            lblCategory = new LblLabel();
            lblClassification = new LblLabel();
            lblClient = new LblLabel();
            lblComment = new LblLabel();
            lblDate = new LblLabel();
            lblDescription = new LblLabel();
            lblDrawingType = new LblLabel();
            lblFilePath = new LblLabel();
            lblFolder = new LblLabel();
            lblId = new LblLabel();
            lblIdentifier = new LblLabel();
            lblIssueApprovedBy = new LblLabel();
            lblIssueCheckedBy = new LblLabel();
            lblIssueDrawnBy = new LblLabel();
            lblIssueVerifiedBy = new LblLabel();
            lblIssuesOut = new LblLabel();
            lblLabel = new LblLabel();
            lblMultilineText = new LblLabel();
            lblName = new LblLabel();
            lblNumber = new LblLabel();
            lblRelatedFileCode = new LblLabel();
            lblRelatedFileName = new LblLabel();
            lblRemark = new LblLabel();
            lblRevDescription = new LblLabel();
            lblRevNotes = new LblLabel();
            lblScaleFactor = new LblLabel();
            lblSheetNumber = new LblLabel();
            lblSheetTotal = new LblLabel();
            lblStatus = new LblLabel();
            lblSubject = new LblLabel();
            lblSuppressed = new LblLabel();
            lblTitle3 = new LblLabel();
            lblTitle4 = new LblLabel();
            lblWorkflowStatus = new LblLabel();
            pnlCustomProperties = new Panel();
            txtMultilineText = new TxtTextBox();
            pnlDrawing = new Panel();
            txtScaleDisplay = new TxtTextBox();
            txtNumber = new TxtTextBox();
            txtAlternativeNumber = new TxtTextBox();
            txtId = new TxtTextBox();
            txtCurrentRevision = new TxtTextBox();
            txtTitle2 = new TxtTextBox();
            txtTitle1 = new TxtTextBox();
            txtScaleFactor = new TxtNumeric();
            pnlFileInfo = new Panel();
            txtCurrentName = new TxtTextBox();
            txtBorderPath = new TxtTextBox();
            txtFolder = new TxtTextBox();
            txtFileName = new TxtTextBox();
            pnlGridRevisions = new Panel();
            pnlOutIssueHistory = new Panel();
            pnlRelatedFileOutIssueHistory = new Panel();
            pnlRelatedFiles = new Panel();
            pnlRelatedFilesGrid = new Panel();
            pnlRelatedFilesButtons = new Panel();
            pnlRelatedFilesEdit = new Panel();
            pnlRevision = new Panel();
            ctlRevisionNotesEdit = new CtlTextBoxMultilineEdit();
            txtRevNotes = new TxtTextBox();
            btnCopyRevTags = new BtnLightweight();
            lblRevTags = new LblLabel();
            ctlRevTagsEdit = new CtlTagsEdit();
            txtRevIssueApprovedBy = new TxtTextBox();
            txtRevIssueVerifiedBy = new TxtTextBox();
            txtRevAlternativeCode = new TxtTextBox();
            txtRevIssueCheckedBy = new TxtTextBox();
            txtRevIssueDrawnBy = new TxtTextBox();
            pnlRevisionButtons = new Panel();
            rapidSpellAsYouType = new Keyoti.RapidSpell.RapidSpellAsYouType(components);
            splitRevisions = new SpltContainer();
            tabsRevisions = new TabControl();
            tabRevision = new TabPage();
            tabRelatedFiles = new TabPage();
            tabCustomProperties = new TabPage();
            tabDrawing = new TabPage();
            tabFileInfo = new TabPage();
            tabOperators = new TabPage();
            tabOutIssueHistory = new TabPage();
            tabRevisions = new TabPage();
            tabs = new TabControl();
            tabTagsNotes = new TabPage();
            toolTip = new ToolTip(components);
            cboTitle3 = new CboRapidSpell();
            cboTitle4 = new CboRapidSpell();
            ctlTagsNotesEdit = new CtlTagsNotesEdit();
            ctlDrawingOperators = new CtlDrawingOperatorsEdit();
            cboDescription = new CboRapidSpell();
            cboComment = new CboRapidSpell();
            cboClient = new CboRapidSpell();
            cboClassification = new CboRapidSpell();
            cboWorkflowStatus = new CboRapidSpell();
            cboSubject = new CboRapidSpell();
            cboRemark = new CboRapidSpell();
            cboLabel = new CboRapidSpell();
            cboIdentifier = new CboRapidSpell();
            cboRevStatus = new CboRapidSpell();
            cboRevDescription = new CboRapidSpell();

            ((ISupportInitialize)bindOutIssueHistory).BeginInit();
            ((ISupportInitialize)bindRelatedFileOutIssueHistory).BeginInit();
            ((ISupportInitialize)bindRelatedFiles).BeginInit();
            ((ISupportInitialize)bindRevisions).BeginInit();
            menuOpenRevision.SuspendLayout();
            menuPrintRevision.SuspendLayout();
            ((ISupportInitialize)ctlSheetNumber).BeginInit();
            ((ISupportInitialize)ctlSheetTotal).BeginInit();
            ((ISupportInitialize)errorProviderRevisions).BeginInit();
            ((ISupportInitialize)ewiRelatedFiles).BeginInit();
            ((ISupportInitialize)gridOutIssueHistory).BeginInit();
            ((ISupportInitialize)gridRelatedFileOutIssueHistory).BeginInit();
            ((ISupportInitialize)gridRelatedFiles).BeginInit();
            ((ISupportInitialize)gridRevisions).BeginInit();
            pnlCustomProperties.SuspendLayout();
            pnlDrawing.SuspendLayout();
            pnlFileInfo.SuspendLayout();
            pnlGridRevisions.SuspendLayout();
            pnlOutIssueHistory.SuspendLayout();
            pnlRelatedFileOutIssueHistory.SuspendLayout();
            pnlRelatedFiles.SuspendLayout();
            pnlRelatedFilesGrid.SuspendLayout();
            pnlRelatedFilesButtons.SuspendLayout();
            pnlRelatedFilesEdit.SuspendLayout();
            pnlRevision.SuspendLayout();
            pnlRevisionButtons.SuspendLayout();
            ((ISupportInitialize)splitRevisions).BeginInit();
            splitRevisions.Panel1.SuspendLayout();
            splitRevisions.Panel2.SuspendLayout();
            splitRevisions.SuspendLayout();
            tabsRevisions.SuspendLayout();
            tabRevision.SuspendLayout();
            tabRelatedFiles.SuspendLayout();
            tabCustomProperties.SuspendLayout();
            tabDrawing.SuspendLayout();
            tabFileInfo.SuspendLayout();
            tabOperators.SuspendLayout();
            tabOutIssueHistory.SuspendLayout();
            tabRevisions.SuspendLayout();
            tabs.SuspendLayout();
            tabTagsNotes.SuspendLayout();
            SuspendLayout();
            // 
            // bindOutIssueHistory
            // 
            bindOutIssueHistory.DataSource = typeof(RalnoVel.TelriRex.Business.OutIssueHistoryItem);
            // 
            // bindRelatedFileOutIssueHistory
            // 
            bindRelatedFileOutIssueHistory.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingRevisionRelatedFileOutIssueHistoryItem);
            // 
            // bindRelatedFiles
            // 
            bindRelatedFiles.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingRevisionRelatedFile);
            // 
            // bindRevisions
            // 
            bindRevisions.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingRevision);
            // 
            // btnAddRelatedFile
            // 
            btnAddRelatedFile.Image = Resources.Plus16;
            btnAddRelatedFile.IsLightweight = true;
            btnAddRelatedFile.Location = new System.Drawing.Point(6, 6);
            btnAddRelatedFile.Margin = new Padding(3, 3, 0, 0);
            btnAddRelatedFile.Name = "btnAddRelatedFile";
            btnAddRelatedFile.Size = new System.Drawing.Size(23, 23);
            btnAddRelatedFile.TabIndex = 0;
            toolTip.SetToolTip(btnAddRelatedFile, "Add new");
            btnAddRelatedFile.UseVisualStyleBackColor = true;
            btnAddRelatedFile.Click +=new EventHandler(AddRelatedFile);
            // 
            // btnBrowseFolder
            // 
            btnBrowseFolder.Enabled = false;
            btnBrowseFolder.Image = Resources.Browse16;
            btnBrowseFolder.IsLightweight = true;
            btnBrowseFolder.Location = new System.Drawing.Point(550, 56);
            btnBrowseFolder.Margin = new Padding(0, 3, 0, 3);
            btnBrowseFolder.Name = "btnBrowseFolder";
            btnBrowseFolder.Size = new System.Drawing.Size(23, 23);
            btnBrowseFolder.TabIndex = 16;
            toolTip.SetToolTip(btnBrowseFolder, "Browse folder");
            btnBrowseFolder.UseVisualStyleBackColor = true;
            btnBrowseFolder.Click +=new EventHandler(BrowseFolder);
            // 
            // btnBrowseRelatedFileName
            // 
            btnBrowseRelatedFileName.Image = Resources.Browse16;
            btnBrowseRelatedFileName.IsLightweight = true;
            btnBrowseRelatedFileName.Location = new System.Drawing.Point(550, 56);
            btnBrowseRelatedFileName.Margin = new Padding(0, 3, 0, 3);
            btnBrowseRelatedFileName.Name = "btnBrowseRelatedFileName";
            btnBrowseRelatedFileName.Size = new System.Drawing.Size(23, 23);
            btnBrowseRelatedFileName.TabIndex = 5;
            toolTip.SetToolTip(btnBrowseRelatedFileName, "Select file");
            btnBrowseRelatedFileName.UseVisualStyleBackColor = true;
            btnBrowseRelatedFileName.Click +=new EventHandler(BrowseRelatedFileName);
            // 
            // btnCopyAlternativeNumber
            // 
            btnCopyAlternativeNumber.Image = Resources.Copy16;
            btnCopyAlternativeNumber.IsLightweight = true;
            btnCopyAlternativeNumber.Location = new System.Drawing.Point(403, 147);
            btnCopyAlternativeNumber.Margin = new Padding(0, 3, 3, 3);
            btnCopyAlternativeNumber.Name = "btnCopyAlternativeNumber";
            btnCopyAlternativeNumber.Size = new System.Drawing.Size(23, 23);
            btnCopyAlternativeNumber.TabIndex = 11;
            btnCopyAlternativeNumber.UseVisualStyleBackColor = true;
            // 
            // btnCopyCategory
            // 
            btnCopyCategory.Image = Resources.Copy16;
            btnCopyCategory.IsLightweight = true;
            btnCopyCategory.Location = new System.Drawing.Point(550, 81);
            btnCopyCategory.Margin = new Padding(0, 3, 3, 3);
            btnCopyCategory.Name = "btnCopyCategory";
            btnCopyCategory.Size = new System.Drawing.Size(23, 23);
            btnCopyCategory.TabIndex = 4;
            btnCopyCategory.UseVisualStyleBackColor = true;
            // 
            // btnCopyClassification
            // 
            btnCopyClassification.Image = Resources.Copy16;
            btnCopyClassification.IsLightweight = true;
            btnCopyClassification.Location = new System.Drawing.Point(550, 6);
            btnCopyClassification.Margin = new Padding(0, 3, 3, 3);
            btnCopyClassification.Name = "btnCopyClassification";
            btnCopyClassification.Size = new System.Drawing.Size(23, 23);
            btnCopyClassification.TabIndex = 2;
            btnCopyClassification.UseVisualStyleBackColor = true;
            // 
            // btnCopyClient
            // 
            btnCopyClient.Image = Resources.Copy16;
            btnCopyClient.IsLightweight = true;
            btnCopyClient.Location = new System.Drawing.Point(550, 35);
            btnCopyClient.Margin = new Padding(0, 3, 3, 3);
            btnCopyClient.Name = "btnCopyClient";
            btnCopyClient.Size = new System.Drawing.Size(23, 23);
            btnCopyClient.TabIndex = 5;
            btnCopyClient.UseVisualStyleBackColor = true;
            // 
            // btnCopyComment
            // 
            btnCopyComment.Image = Resources.Copy16;
            btnCopyComment.IsLightweight = true;
            btnCopyComment.Location = new System.Drawing.Point(550, 64);
            btnCopyComment.Margin = new Padding(0, 3, 3, 3);
            btnCopyComment.Name = "btnCopyComment";
            btnCopyComment.Size = new System.Drawing.Size(23, 23);
            btnCopyComment.TabIndex = 8;
            btnCopyComment.UseVisualStyleBackColor = true;
            // 
            // btnCopyDescription
            // 
            btnCopyDescription.Image = Resources.Copy16;
            btnCopyDescription.IsLightweight = true;
            btnCopyDescription.Location = new System.Drawing.Point(550, 93);
            btnCopyDescription.Margin = new Padding(0, 3, 3, 3);
            btnCopyDescription.Name = "btnCopyDescription";
            btnCopyDescription.Size = new System.Drawing.Size(23, 23);
            btnCopyDescription.TabIndex = 11;
            btnCopyDescription.UseVisualStyleBackColor = true;
            // 
            // btnCopyDrawingTypeId
            // 
            btnCopyDrawingTypeId.Image = Resources.Copy16;
            btnCopyDrawingTypeId.IsLightweight = true;
            btnCopyDrawingTypeId.Location = new System.Drawing.Point(380, 321);
            btnCopyDrawingTypeId.Margin = new Padding(0, 3, 3, 3);
            btnCopyDrawingTypeId.Name = "btnCopyDrawingTypeId";
            btnCopyDrawingTypeId.Size = new System.Drawing.Size(23, 23);
            btnCopyDrawingTypeId.TabIndex = 36;
            btnCopyDrawingTypeId.UseVisualStyleBackColor = true;
            // 
            // btnCopyIdentifier
            // 
            btnCopyIdentifier.Image = Resources.Copy16;
            btnCopyIdentifier.IsLightweight = true;
            btnCopyIdentifier.Location = new System.Drawing.Point(550, 122);
            btnCopyIdentifier.Margin = new Padding(0, 3, 3, 3);
            btnCopyIdentifier.Name = "btnCopyIdentifier";
            btnCopyIdentifier.Size = new System.Drawing.Size(23, 23);
            btnCopyIdentifier.TabIndex = 14;
            btnCopyIdentifier.UseVisualStyleBackColor = true;
            // 
            // btnCopyLabel
            // 
            btnCopyLabel.Image = Resources.Copy16;
            btnCopyLabel.IsLightweight = true;
            btnCopyLabel.Location = new System.Drawing.Point(550, 151);
            btnCopyLabel.Margin = new Padding(0, 3, 3, 3);
            btnCopyLabel.Name = "btnCopyLabel";
            btnCopyLabel.Size = new System.Drawing.Size(23, 23);
            btnCopyLabel.TabIndex = 17;
            btnCopyLabel.UseVisualStyleBackColor = true;
            // 
            // btnCopyMultilineText
            // 
            btnCopyMultilineText.Image = Resources.Copy16;
            btnCopyMultilineText.IsLightweight = true;
            btnCopyMultilineText.Location = new System.Drawing.Point(550, 180);
            btnCopyMultilineText.Margin = new Padding(0, 3, 3, 3);
            btnCopyMultilineText.Name = "btnCopyMultilineText";
            btnCopyMultilineText.Size = new System.Drawing.Size(23, 23);
            btnCopyMultilineText.TabIndex = 20;
            btnCopyMultilineText.UseVisualStyleBackColor = true;
            // 
            // btnCopyRemark
            // 
            btnCopyRemark.Image = Resources.Copy16;
            btnCopyRemark.IsLightweight = true;
            btnCopyRemark.Location = new System.Drawing.Point(550, 284);
            btnCopyRemark.Margin = new Padding(0, 3, 3, 3);
            btnCopyRemark.Name = "btnCopyRemark";
            btnCopyRemark.Size = new System.Drawing.Size(23, 23);
            btnCopyRemark.TabIndex = 23;
            btnCopyRemark.UseVisualStyleBackColor = true;
            // 
            // btnCopyRevAlternativeCode
            // 
            btnCopyRevAlternativeCode.Image = Resources.Copy16;
            btnCopyRevAlternativeCode.IsLightweight = true;
            btnCopyRevAlternativeCode.Location = new System.Drawing.Point(380, 6);
            btnCopyRevAlternativeCode.Margin = new Padding(0, 3, 3, 3);
            btnCopyRevAlternativeCode.Name = "btnCopyRevAlternativeCode";
            btnCopyRevAlternativeCode.Size = new System.Drawing.Size(23, 23);
            btnCopyRevAlternativeCode.TabIndex = 2;
            btnCopyRevAlternativeCode.UseVisualStyleBackColor = true;
            // 
            // btnCopyRevAsBuilt
            // 
            btnCopyRevAsBuilt.Image = Resources.Copy16;
            btnCopyRevAsBuilt.IsLightweight = true;
            btnCopyRevAsBuilt.Location = new System.Drawing.Point(225, 35);
            btnCopyRevAsBuilt.Margin = new Padding(0, 3, 3, 3);
            btnCopyRevAsBuilt.Name = "btnCopyRevAsBuilt";
            btnCopyRevAsBuilt.Size = new System.Drawing.Size(23, 23);
            btnCopyRevAsBuilt.TabIndex = 5;
            btnCopyRevAsBuilt.UseVisualStyleBackColor = true;
            // 
            // btnCopyRevDate
            // 
            btnCopyRevDate.Image = Resources.Copy16;
            btnCopyRevDate.IsLightweight = true;
            btnCopyRevDate.Location = new System.Drawing.Point(380, 267);
            btnCopyRevDate.Margin = new Padding(0, 3, 3, 3);
            btnCopyRevDate.Name = "btnCopyRevDate";
            btnCopyRevDate.Size = new System.Drawing.Size(23, 23);
            btnCopyRevDate.TabIndex = 31;
            btnCopyRevDate.UseVisualStyleBackColor = true;
            // 
            // btnCopyRevDescription
            // 
            btnCopyRevDescription.Image = Resources.Copy16;
            btnCopyRevDescription.IsLightweight = true;
            btnCopyRevDescription.Location = new System.Drawing.Point(573, 122);
            btnCopyRevDescription.Margin = new Padding(0, 3, 3, 3);
            btnCopyRevDescription.Name = "btnCopyRevDescription";
            btnCopyRevDescription.Size = new System.Drawing.Size(23, 23);
            btnCopyRevDescription.TabIndex = 16;
            btnCopyRevDescription.UseVisualStyleBackColor = true;
            // 
            // btnCopyRevIsPublicIssue
            // 
            btnCopyRevIsPublicIssue.Image = Resources.Copy16;
            btnCopyRevIsPublicIssue.IsLightweight = true;
            btnCopyRevIsPublicIssue.Location = new System.Drawing.Point(225, 64);
            btnCopyRevIsPublicIssue.Margin = new Padding(0, 3, 3, 3);
            btnCopyRevIsPublicIssue.Name = "btnCopyRevIsPublicIssue";
            btnCopyRevIsPublicIssue.Size = new System.Drawing.Size(23, 23);
            btnCopyRevIsPublicIssue.TabIndex = 8;
            btnCopyRevIsPublicIssue.UseVisualStyleBackColor = true;
            // 
            // btnCopyRevIssueApprovedBy
            // 
            btnCopyRevIssueApprovedBy.Image = Resources.Copy16;
            btnCopyRevIssueApprovedBy.IsLightweight = true;
            btnCopyRevIssueApprovedBy.Location = new System.Drawing.Point(380, 209);
            btnCopyRevIssueApprovedBy.Margin = new Padding(0, 3, 3, 3);
            btnCopyRevIssueApprovedBy.Name = "btnCopyRevIssueApprovedBy";
            btnCopyRevIssueApprovedBy.Size = new System.Drawing.Size(23, 23);
            btnCopyRevIssueApprovedBy.TabIndex = 25;
            btnCopyRevIssueApprovedBy.UseVisualStyleBackColor = true;
            // 
            // btnCopyRevIssueCheckedBy
            // 
            btnCopyRevIssueCheckedBy.Image = Resources.Copy16;
            btnCopyRevIssueCheckedBy.IsLightweight = true;
            btnCopyRevIssueCheckedBy.Location = new System.Drawing.Point(380, 180);
            btnCopyRevIssueCheckedBy.Margin = new Padding(0, 3, 3, 3);
            btnCopyRevIssueCheckedBy.Name = "btnCopyRevIssueCheckedBy";
            btnCopyRevIssueCheckedBy.Size = new System.Drawing.Size(23, 23);
            btnCopyRevIssueCheckedBy.TabIndex = 22;
            btnCopyRevIssueCheckedBy.UseVisualStyleBackColor = true;
            // 
            // btnCopyRevIssueDrawnBy
            // 
            btnCopyRevIssueDrawnBy.Image = Resources.Copy16;
            btnCopyRevIssueDrawnBy.IsLightweight = true;
            btnCopyRevIssueDrawnBy.Location = new System.Drawing.Point(380, 151);
            btnCopyRevIssueDrawnBy.Margin = new Padding(0, 3, 3, 3);
            btnCopyRevIssueDrawnBy.Name = "btnCopyRevIssueDrawnBy";
            btnCopyRevIssueDrawnBy.Size = new System.Drawing.Size(23, 23);
            btnCopyRevIssueDrawnBy.TabIndex = 19;
            btnCopyRevIssueDrawnBy.UseVisualStyleBackColor = true;
            // 
            // btnCopyRevIssueVerifiedBy
            // 
            btnCopyRevIssueVerifiedBy.Image = Resources.Copy16;
            btnCopyRevIssueVerifiedBy.IsLightweight = true;
            btnCopyRevIssueVerifiedBy.Location = new System.Drawing.Point(380, 238);
            btnCopyRevIssueVerifiedBy.Margin = new Padding(0, 3, 3, 3);
            btnCopyRevIssueVerifiedBy.Name = "btnCopyRevIssueVerifiedBy";
            btnCopyRevIssueVerifiedBy.Size = new System.Drawing.Size(23, 23);
            btnCopyRevIssueVerifiedBy.TabIndex = 28;
            btnCopyRevIssueVerifiedBy.UseVisualStyleBackColor = true;
            // 
            // btnCopyRevNotes
            // 
            btnCopyRevNotes.Image = Resources.Copy16;
            btnCopyRevNotes.IsLightweight = true;
            btnCopyRevNotes.Location = new System.Drawing.Point(550, 413);
            btnCopyRevNotes.Margin = new Padding(0, 3, 3, 3);
            btnCopyRevNotes.Name = "btnCopyRevNotes";
            btnCopyRevNotes.Size = new System.Drawing.Size(23, 23);
            btnCopyRevNotes.TabIndex = 38;
            btnCopyRevNotes.UseVisualStyleBackColor = true;
            // 
            // btnCopyRevStatus
            // 
            btnCopyRevStatus.Image = Resources.Copy16;
            btnCopyRevStatus.IsLightweight = true;
            btnCopyRevStatus.Location = new System.Drawing.Point(573, 93);
            btnCopyRevStatus.Margin = new Padding(0, 3, 3, 3);
            btnCopyRevStatus.Name = "btnCopyRevStatus";
            btnCopyRevStatus.Size = new System.Drawing.Size(23, 23);
            btnCopyRevStatus.TabIndex = 12;
            btnCopyRevStatus.UseVisualStyleBackColor = true;
            // 
            // btnCopyScaleFactor
            // 
            btnCopyScaleFactor.Image = Resources.Copy16;
            btnCopyScaleFactor.IsLightweight = true;
            btnCopyScaleFactor.Location = new System.Drawing.Point(436, 350);
            btnCopyScaleFactor.Margin = new Padding(0, 3, 3, 3);
            btnCopyScaleFactor.Name = "btnCopyScaleFactor";
            btnCopyScaleFactor.Size = new System.Drawing.Size(23, 23);
            btnCopyScaleFactor.TabIndex = 40;
            btnCopyScaleFactor.UseVisualStyleBackColor = true;
            // 
            // btnCopySheetTotal
            // 
            btnCopySheetTotal.Image = Resources.Copy16;
            btnCopySheetTotal.IsLightweight = true;
            btnCopySheetTotal.Location = new System.Drawing.Point(380, 292);
            btnCopySheetTotal.Margin = new Padding(0, 3, 3, 3);
            btnCopySheetTotal.Name = "btnCopySheetTotal";
            btnCopySheetTotal.Size = new System.Drawing.Size(23, 23);
            btnCopySheetTotal.TabIndex = 33;
            btnCopySheetTotal.UseVisualStyleBackColor = true;
            // 
            // btnCopySubject
            // 
            btnCopySubject.Image = Resources.Copy16;
            btnCopySubject.IsLightweight = true;
            btnCopySubject.Location = new System.Drawing.Point(550, 313);
            btnCopySubject.Margin = new Padding(0, 3, 3, 3);
            btnCopySubject.Name = "btnCopySubject";
            btnCopySubject.Size = new System.Drawing.Size(23, 23);
            btnCopySubject.TabIndex = 26;
            btnCopySubject.UseVisualStyleBackColor = true;
            // 
            // btnCopyTitle1
            // 
            btnCopyTitle1.Image = Resources.Copy16;
            btnCopyTitle1.IsLightweight = true;
            btnCopyTitle1.Location = new System.Drawing.Point(550, 176);
            btnCopyTitle1.Margin = new Padding(0, 3, 3, 3);
            btnCopyTitle1.Name = "btnCopyTitle1";
            btnCopyTitle1.Size = new System.Drawing.Size(23, 23);
            btnCopyTitle1.TabIndex = 14;
            btnCopyTitle1.UseVisualStyleBackColor = true;
            // 
            // btnCopyTitle2
            // 
            btnCopyTitle2.Image = Resources.Copy16;
            btnCopyTitle2.IsLightweight = true;
            btnCopyTitle2.Location = new System.Drawing.Point(550, 205);
            btnCopyTitle2.Margin = new Padding(0, 3, 3, 3);
            btnCopyTitle2.Name = "btnCopyTitle2";
            btnCopyTitle2.Size = new System.Drawing.Size(23, 23);
            btnCopyTitle2.TabIndex = 17;
            btnCopyTitle2.UseVisualStyleBackColor = true;
            // 
            // btnCopyTitle3
            // 
            btnCopyTitle3.Image = Resources.Copy16;
            btnCopyTitle3.IsLightweight = true;
            btnCopyTitle3.Location = new System.Drawing.Point(573, 234);
            btnCopyTitle3.Margin = new Padding(0, 3, 3, 3);
            btnCopyTitle3.Name = "btnCopyTitle3";
            btnCopyTitle3.Size = new System.Drawing.Size(23, 23);
            btnCopyTitle3.TabIndex = 21;
            btnCopyTitle3.UseVisualStyleBackColor = true;
            // 
            // btnCopyTitle4
            // 
            btnCopyTitle4.Image = Resources.Copy16;
            btnCopyTitle4.IsLightweight = true;
            btnCopyTitle4.Location = new System.Drawing.Point(573, 263);
            btnCopyTitle4.Margin = new Padding(0, 3, 3, 3);
            btnCopyTitle4.Name = "btnCopyTitle4";
            btnCopyTitle4.Size = new System.Drawing.Size(23, 23);
            btnCopyTitle4.TabIndex = 25;
            btnCopyTitle4.UseVisualStyleBackColor = true;
            // 
            // btnCopyWorkflowStatus
            // 
            btnCopyWorkflowStatus.Image = Resources.Copy16;
            btnCopyWorkflowStatus.IsLightweight = true;
            btnCopyWorkflowStatus.Location = new System.Drawing.Point(550, 342);
            btnCopyWorkflowStatus.Margin = new Padding(0, 3, 3, 3);
            btnCopyWorkflowStatus.Name = "btnCopyWorkflowStatus";
            btnCopyWorkflowStatus.Size = new System.Drawing.Size(23, 23);
            btnCopyWorkflowStatus.TabIndex = 29;
            btnCopyWorkflowStatus.UseVisualStyleBackColor = true;
            // 
            // btnDeleteRelatedFile
            // 
            btnDeleteRelatedFile.Image = Resources.Delete16;
            btnDeleteRelatedFile.IsLightweight = true;
            btnDeleteRelatedFile.Location = new System.Drawing.Point(29, 6);
            btnDeleteRelatedFile.Margin = new Padding(0, 3, 3, 0);
            btnDeleteRelatedFile.Name = "btnDeleteRelatedFile";
            btnDeleteRelatedFile.Size = new System.Drawing.Size(23, 23);
            btnDeleteRelatedFile.TabIndex = 1;
            toolTip.SetToolTip(btnDeleteRelatedFile, "Delete");
            btnDeleteRelatedFile.UseVisualStyleBackColor = true;
            btnDeleteRelatedFile.Click +=new EventHandler(DeleteRelatedFile);
            // 
            // btnGenerateAlternativeNumbers
            // 
            btnGenerateAlternativeNumbers.Image = Resources.Number16;
            btnGenerateAlternativeNumbers.IsLightweight = true;
            btnGenerateAlternativeNumbers.Location = new System.Drawing.Point(380, 147);
            btnGenerateAlternativeNumbers.Margin = new Padding(0, 3, 0, 3);
            btnGenerateAlternativeNumbers.Name = "btnGenerateAlternativeNumbers";
            btnGenerateAlternativeNumbers.Size = new System.Drawing.Size(23, 23);
            btnGenerateAlternativeNumbers.TabIndex = 10;
            toolTip.SetToolTip(btnGenerateAlternativeNumbers, "Generate Alternative numbers");
            btnGenerateAlternativeNumbers.UseVisualStyleBackColor = true;
            // 
            // btnGenerateTitle3Numbers
            // 
            btnGenerateTitle3Numbers.Image = Resources.Number16;
            btnGenerateTitle3Numbers.IsLightweight = true;
            btnGenerateTitle3Numbers.Location = new System.Drawing.Point(550, 234);
            btnGenerateTitle3Numbers.Margin = new Padding(0, 3, 0, 3);
            btnGenerateTitle3Numbers.Name = "btnGenerateTitle3Numbers";
            btnGenerateTitle3Numbers.Size = new System.Drawing.Size(23, 23);
            btnGenerateTitle3Numbers.TabIndex = 20;
            toolTip.SetToolTip(btnGenerateTitle3Numbers, "Generate Title 3 numbers");
            btnGenerateTitle3Numbers.UseVisualStyleBackColor = true;
            // 
            // btnGenerateTitle4Numbers
            // 
            btnGenerateTitle4Numbers.Image = Resources.Number16;
            btnGenerateTitle4Numbers.IsLightweight = true;
            btnGenerateTitle4Numbers.Location = new System.Drawing.Point(550, 263);
            btnGenerateTitle4Numbers.Margin = new Padding(0, 3, 0, 3);
            btnGenerateTitle4Numbers.Name = "btnGenerateTitle4Numbers";
            btnGenerateTitle4Numbers.Size = new System.Drawing.Size(23, 23);
            btnGenerateTitle4Numbers.TabIndex = 24;
            toolTip.SetToolTip(btnGenerateTitle4Numbers, "Generate Title 4 numbers");
            btnGenerateTitle4Numbers.UseVisualStyleBackColor = true;
            // 
            // btnOpenFileLocationRelatedFile
            // 
            btnOpenFileLocationRelatedFile.Image = Resources.OpenFileLocation16;
            btnOpenFileLocationRelatedFile.IsLightweight = true;
            btnOpenFileLocationRelatedFile.Location = new System.Drawing.Point(104, 6);
            btnOpenFileLocationRelatedFile.Margin = new Padding(0, 3, 3, 3);
            btnOpenFileLocationRelatedFile.Name = "btnOpenFileLocationRelatedFile";
            btnOpenFileLocationRelatedFile.Size = new System.Drawing.Size(23, 23);
            btnOpenFileLocationRelatedFile.TabIndex = 4;
            toolTip.SetToolTip(btnOpenFileLocationRelatedFile, "Open file location");
            btnOpenFileLocationRelatedFile.UseVisualStyleBackColor = true;
            btnOpenFileLocationRelatedFile.Click +=new EventHandler(OpenFileLocationRelatedFile);
            // 
            // btnOpenRelatedFile
            // 
            btnOpenRelatedFile.Image = Resources.Open16;
            btnOpenRelatedFile.IsLightweight = true;
            btnOpenRelatedFile.Location = new System.Drawing.Point(58, 6);
            btnOpenRelatedFile.Margin = new Padding(3, 3, 0, 3);
            btnOpenRelatedFile.Name = "btnOpenRelatedFile";
            btnOpenRelatedFile.Size = new System.Drawing.Size(23, 23);
            btnOpenRelatedFile.TabIndex = 2;
            toolTip.SetToolTip(btnOpenRelatedFile, "Open related file");
            btnOpenRelatedFile.UseVisualStyleBackColor = true;
            btnOpenRelatedFile.Click +=new EventHandler(OpenRelatedFile);
            // 
            // btnOpenRevision
            // 
            btnOpenRevision.DropDownMenu = menuOpenRevision;
            btnOpenRevision.Image = Resources.Open16;
            btnOpenRevision.IsLightweight = true;
            btnOpenRevision.Location = new System.Drawing.Point(6, 6);
            btnOpenRevision.Margin = new Padding(3, 3, 0, 3);
            btnOpenRevision.Name = "btnOpenRevision";
            btnOpenRevision.Size = new System.Drawing.Size(23, 23);
            btnOpenRevision.TabIndex = 3;
            toolTip.SetToolTip(btnOpenRevision, "Open...");
            btnOpenRevision.UseVisualStyleBackColor = true;
            // 
            // menuOpenRevision
            // 
            menuOpenRevision.Items.AddRange(new ToolStripItem[] { menuOpenRevisionDwg, menuOpenRevisionPdf });
            menuOpenRevision.Name = "menuOpenRevision";
            menuOpenRevision.Size = new System.Drawing.Size(134, 48);
            // 
            // menuOpenRevisionDwg
            // 
            menuOpenRevisionDwg.Name = "menuOpenRevisionDwg";
            menuOpenRevisionDwg.Size = new System.Drawing.Size(133, 22);
            menuOpenRevisionDwg.Text = "Open DWG";
            menuOpenRevisionDwg.Click +=new EventHandler(OpenRevisionDwg);
            // 
            // menuOpenRevisionPdf
            // 
            menuOpenRevisionPdf.Name = "menuOpenRevisionPdf";
            menuOpenRevisionPdf.Size = new System.Drawing.Size(133, 22);
            menuOpenRevisionPdf.Text = "Open PDF";
            menuOpenRevisionPdf.Click +=new EventHandler(OpenRevisionPdf);
            // 
            // btnOpenRevisionFileLocation
            // 
            btnOpenRevisionFileLocation.Image = Resources.OpenFileLocation16;
            btnOpenRevisionFileLocation.IsLightweight = true;
            btnOpenRevisionFileLocation.Location = new System.Drawing.Point(52, 6);
            btnOpenRevisionFileLocation.Margin = new Padding(0, 3, 3, 3);
            btnOpenRevisionFileLocation.Name = "btnOpenRevisionFileLocation";
            btnOpenRevisionFileLocation.Size = new System.Drawing.Size(23, 23);
            btnOpenRevisionFileLocation.TabIndex = 5;
            toolTip.SetToolTip(btnOpenRevisionFileLocation, "Open file location");
            btnOpenRevisionFileLocation.UseVisualStyleBackColor = true;
            btnOpenRevisionFileLocation.Click +=new EventHandler(OpenRevisionFileLocation);
            // 
            // btnPrintRelatedFile
            // 
            btnPrintRelatedFile.Image = Resources.Print16;
            btnPrintRelatedFile.IsLightweight = true;
            btnPrintRelatedFile.Location = new System.Drawing.Point(81, 6);
            btnPrintRelatedFile.Margin = new Padding(0, 3, 0, 3);
            btnPrintRelatedFile.Name = "btnPrintRelatedFile";
            btnPrintRelatedFile.Size = new System.Drawing.Size(23, 23);
            btnPrintRelatedFile.TabIndex = 3;
            toolTip.SetToolTip(btnPrintRelatedFile, "Quick print related file");
            btnPrintRelatedFile.UseVisualStyleBackColor = true;
            btnPrintRelatedFile.Click +=new EventHandler(PrintRelatedFile);
            // 
            // btnPrintRevision
            // 
            btnPrintRevision.DropDownMenu = menuPrintRevision;
            btnPrintRevision.Image = Resources.Print16;
            btnPrintRevision.IsLightweight = true;
            btnPrintRevision.Location = new System.Drawing.Point(29, 6);
            btnPrintRevision.Margin = new Padding(0, 3, 0, 3);
            btnPrintRevision.Name = "btnPrintRevision";
            btnPrintRevision.Size = new System.Drawing.Size(23, 23);
            btnPrintRevision.TabIndex = 4;
            toolTip.SetToolTip(btnPrintRevision, "Print...");
            btnPrintRevision.UseVisualStyleBackColor = true;
            // 
            // menuPrintRevision
            // 
            menuPrintRevision.Items.AddRange(new ToolStripItem[] { menuPrintRevisionDwg, menuPrintRevisionPdf });
            menuPrintRevision.Name = "menuPrintRevision";
            menuPrintRevision.Size = new System.Drawing.Size(164, 48);
            // 
            // menuPrintRevisionDwg
            // 
            menuPrintRevisionDwg.Name = "menuPrintRevisionDwg";
            menuPrintRevisionDwg.Size = new System.Drawing.Size(163, 22);
            menuPrintRevisionDwg.Text = "Quick print DWG";
            menuPrintRevisionDwg.Click +=new EventHandler(PrintRevisionDwg);
            // 
            // menuPrintRevisionPdf
            // 
            menuPrintRevisionPdf.Name = "menuPrintRevisionPdf";
            menuPrintRevisionPdf.Size = new System.Drawing.Size(163, 22);
            menuPrintRevisionPdf.Text = "Quick print PDF";
            menuPrintRevisionPdf.Click +=new EventHandler(PrintRevisionPdf);
            // 
            // btnTryScanForRelativePath
            // 
            btnTryScanForRelativePath.Enabled = false;
            btnTryScanForRelativePath.Image = Resources.Reset16;
            btnTryScanForRelativePath.IsLightweight = true;
            btnTryScanForRelativePath.Location = new System.Drawing.Point(573, 56);
            btnTryScanForRelativePath.Margin = new Padding(0, 3, 0, 3);
            btnTryScanForRelativePath.Name = "btnTryScanForRelativePath";
            btnTryScanForRelativePath.Size = new System.Drawing.Size(23, 23);
            btnTryScanForRelativePath.TabIndex = 21;
            toolTip.SetToolTip(btnTryScanForRelativePath, "Scan for relative path");
            btnTryScanForRelativePath.UseVisualStyleBackColor = true;
            btnTryScanForRelativePath.Click +=new EventHandler(TryScanForRelativePath);
            // 
            // btnUseDefaultDescription
            // 
            btnUseDefaultDescription.Enabled = false;
            btnUseDefaultDescription.Image = Resources.Reset16;
            btnUseDefaultDescription.IsLightweight = true;
            btnUseDefaultDescription.Location = new System.Drawing.Point(550, 122);
            btnUseDefaultDescription.Margin = new Padding(0, 3, 0, 3);
            btnUseDefaultDescription.Name = "btnUseDefaultDescription";
            btnUseDefaultDescription.Size = new System.Drawing.Size(23, 23);
            btnUseDefaultDescription.TabIndex = 15;
            toolTip.SetToolTip(btnUseDefaultDescription, "Use default description");
            btnUseDefaultDescription.UseVisualStyleBackColor = true;
            btnUseDefaultDescription.Click +=new EventHandler(UseDefaultDescription);
            // 
            // btnUseDefaultStatus
            // 
            btnUseDefaultStatus.Enabled = false;
            btnUseDefaultStatus.Image = Resources.Reset16;
            btnUseDefaultStatus.IsLightweight = true;
            btnUseDefaultStatus.Location = new System.Drawing.Point(550, 93);
            btnUseDefaultStatus.Margin = new Padding(0, 3, 0, 3);
            btnUseDefaultStatus.Name = "btnUseDefaultStatus";
            btnUseDefaultStatus.Size = new System.Drawing.Size(23, 23);
            btnUseDefaultStatus.TabIndex = 11;
            toolTip.SetToolTip(btnUseDefaultStatus, "Use default description");
            btnUseDefaultStatus.UseVisualStyleBackColor = true;
            btnUseDefaultStatus.Click +=new EventHandler(UseDefaultStatus);
            // 
            // cboDrawingType
            // 
            cboDrawingType.DisplayMember = "Name";
            cboDrawingType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDrawingType.FormattingEnabled = true;
            cboDrawingType.Location = new System.Drawing.Point(150, 321);
            cboDrawingType.Margin = new Padding(3, 3, 0, 3);
            cboDrawingType.Name = "cboDrawingType";
            cboDrawingType.Size = new System.Drawing.Size(230, 23);
            cboDrawingType.TabIndex = 35;
            cboDrawingType.ValueMember = "Id";
            // 
            // cboFolderType
            // 
            cboFolderType.DisplayMember = "Display";
            cboFolderType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboFolderType.Enabled = false;
            cboFolderType.FormattingEnabled = true;
            cboFolderType.Location = new System.Drawing.Point(6, 56);
            cboFolderType.Name = "cboFolderType";
            cboFolderType.Size = new System.Drawing.Size(138, 23);
            cboFolderType.TabIndex = 14;
            cboFolderType.ValueMember = "Value";
            // 
            // cboRelatedFileCode
            // 
            cboRelatedFileCode.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cboRelatedFileCode.AutoCompleteSource = AutoCompleteSource.ListItems;
            cboRelatedFileCode.FormattingEnabled = true;
            cboRelatedFileCode.Location = new System.Drawing.Point(150, 6);
            cboRelatedFileCode.MaxLength = 255;
            cboRelatedFileCode.Name = "cboRelatedFileCode";
            cboRelatedFileCode.Size = new System.Drawing.Size(230, 23);
            cboRelatedFileCode.TabIndex = 1;
            // 
            // cboRelatedFileFolderType
            // 
            cboRelatedFileFolderType.DisplayMember = "Display";
            cboRelatedFileFolderType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboRelatedFileFolderType.Enabled = false;
            cboRelatedFileFolderType.FormattingEnabled = true;
            cboRelatedFileFolderType.Location = new System.Drawing.Point(6, 56);
            cboRelatedFileFolderType.Name = "cboRelatedFileFolderType";
            cboRelatedFileFolderType.Size = new System.Drawing.Size(138, 23);
            cboRelatedFileFolderType.TabIndex = 3;
            cboRelatedFileFolderType.ValueMember = "Value";
            // 
            // cboScaleFactor
            // 
            cboScaleFactor.DisplayMember = "Display";
            cboScaleFactor.DropDownStyle = ComboBoxStyle.DropDownList;
            cboScaleFactor.FormattingEnabled = true;
            cboScaleFactor.Location = new System.Drawing.Point(150, 350);
            cboScaleFactor.Name = "cboScaleFactor";
            cboScaleFactor.Size = new System.Drawing.Size(230, 23);
            cboScaleFactor.TabIndex = 38;
            cboScaleFactor.ValueMember = "Factor";
            // 
            // chkIsCustomTitle1
            // 
            chkIsCustomTitle1.AutoSize = true;
            chkIsCustomTitle1.Location = new System.Drawing.Point(6, 179);
            chkIsCustomTitle1.Name = "chkIsCustomTitle1";
            chkIsCustomTitle1.Size = new System.Drawing.Size(61, 19);
            chkIsCustomTitle1.TabIndex = 12;
            chkIsCustomTitle1.Text = "Title 1:";
            toolTip.SetToolTip(chkIsCustomTitle1, "Set custom title 1");
            chkIsCustomTitle1.UseVisualStyleBackColor = true;
            chkIsCustomTitle1.CheckedChanged +=new EventHandler(OnIsCustomTitle1CheckedChanged);
            chkIsCustomTitle1.Click +=new EventHandler(OnIsCustomTitle1Click);
            // 
            // chkIsCustomTitle2
            // 
            chkIsCustomTitle2.AutoSize = true;
            chkIsCustomTitle2.Location = new System.Drawing.Point(6, 208);
            chkIsCustomTitle2.Name = "chkIsCustomTitle2";
            chkIsCustomTitle2.Size = new System.Drawing.Size(61, 19);
            chkIsCustomTitle2.TabIndex = 15;
            chkIsCustomTitle2.Text = "Title 2:";
            toolTip.SetToolTip(chkIsCustomTitle2, "Set custom title 2");
            chkIsCustomTitle2.UseVisualStyleBackColor = true;
            chkIsCustomTitle2.CheckedChanged +=new EventHandler(OnIsCustomTitle2CheckedChanged);
            chkIsCustomTitle2.Click +=new EventHandler(OnIsCustomTitle2Click);
            // 
            // chkOverrideScaleDisplay
            // 
            chkOverrideScaleDisplay.AutoSize = true;
            chkOverrideScaleDisplay.Location = new System.Drawing.Point(6, 381);
            chkOverrideScaleDisplay.Name = "chkOverrideScaleDisplay";
            chkOverrideScaleDisplay.Size = new System.Drawing.Size(143, 19);
            chkOverrideScaleDisplay.TabIndex = 41;
            chkOverrideScaleDisplay.Text = "Override scale display:";
            chkOverrideScaleDisplay.UseVisualStyleBackColor = true;
            // 
            // chkRevAsBuilt
            // 
            chkRevAsBuilt.BackColor = System.Drawing.SystemColors.Control;
            chkRevAsBuilt.Location = new System.Drawing.Point(150, 35);
            chkRevAsBuilt.Margin = new Padding(3, 3, 0, 3);
            chkRevAsBuilt.Name = "chkRevAsBuilt";
            chkRevAsBuilt.Size = new System.Drawing.Size(75, 23);
            chkRevAsBuilt.TabIndex = 4;
            chkRevAsBuilt.Text = "No";
            chkRevAsBuilt.TextDisplay = BoolDisplay.YesNo;
            chkRevAsBuilt.UseVisualStyleBackColor = false;
            // 
            // chkRevIsPublicIssue
            // 
            chkRevIsPublicIssue.BackColor = System.Drawing.SystemColors.Control;
            chkRevIsPublicIssue.Location = new System.Drawing.Point(150, 64);
            chkRevIsPublicIssue.Margin = new Padding(3, 3, 0, 3);
            chkRevIsPublicIssue.Name = "chkRevIsPublicIssue";
            chkRevIsPublicIssue.Size = new System.Drawing.Size(75, 23);
            chkRevIsPublicIssue.TabIndex = 7;
            chkRevIsPublicIssue.Text = "No";
            chkRevIsPublicIssue.TextDisplay = BoolDisplay.YesNo;
            toolTip.SetToolTip(chkRevIsPublicIssue, resources.GetString("chkRevIsPublicIssue.ToolTip"));
            chkRevIsPublicIssue.UseVisualStyleBackColor = false;
            // 
            // colHasBeenIssued
            // 
            colHasBeenIssued.DataPropertyName = "HasBeenIssued";
            colHasBeenIssued.HeaderText = "Issued";
            colHasBeenIssued.Name = "colHasBeenIssued";
            colHasBeenIssued.ReadOnly = true;
            // 
            // colOutIssueDate
            // 
            colOutIssueDate.DataPropertyName = "Date";
            dataGridViewCellStyle1.Format = "d";
            dataGridViewCellStyle1.NullValue = null;
            colOutIssueDate.DefaultCellStyle = dataGridViewCellStyle1;
            colOutIssueDate.HeaderText = "Date";
            colOutIssueDate.Name = "colOutIssueDate";
            colOutIssueDate.ReadOnly = true;
            colOutIssueDate.Width = 80;
            // 
            // colOutIssueIssueNumber
            // 
            colOutIssueIssueNumber.DataPropertyName = "IssueNumber";
            colOutIssueIssueNumber.HeaderText = "Issue";
            colOutIssueIssueNumber.Name = "colOutIssueIssueNumber";
            colOutIssueIssueNumber.ReadOnly = true;
            colOutIssueIssueNumber.Resizable = DataGridViewTriState.True;
            colOutIssueIssueNumber.SortMode = DataGridViewColumnSortMode.Automatic;
            colOutIssueIssueNumber.ToolTipText = "Issue number";
            // 
            // colOutIssueItemFileName
            // 
            colOutIssueItemFileName.DataPropertyName = "ItemFileName";
            colOutIssueItemFileName.HeaderText = "Item";
            colOutIssueItemFileName.Name = "colOutIssueItemFileName";
            colOutIssueItemFileName.ReadOnly = true;
            colOutIssueItemFileName.Width = 150;
            // 
            // colOutIssueReceiptsConfirmed
            // 
            colOutIssueReceiptsConfirmed.DataPropertyName = "ReceiptsConfirmed";
            colOutIssueReceiptsConfirmed.HeaderText = "Receipts confirmed";
            colOutIssueReceiptsConfirmed.Name = "colOutIssueReceiptsConfirmed";
            colOutIssueReceiptsConfirmed.ReadOnly = true;
            // 
            // colOutIssueReceiptsOutstanding
            // 
            colOutIssueReceiptsOutstanding.DataPropertyName = "ReceiptsOutstanding";
            colOutIssueReceiptsOutstanding.HeaderText = "Receipts outstanding";
            colOutIssueReceiptsOutstanding.Name = "colOutIssueReceiptsOutstanding";
            colOutIssueReceiptsOutstanding.ReadOnly = true;
            // 
            // colOutIssueRecipients
            // 
            colOutIssueRecipients.DataPropertyName = "Recipients";
            colOutIssueRecipients.HeaderText = "Recipients";
            colOutIssueRecipients.Name = "colOutIssueRecipients";
            colOutIssueRecipients.ReadOnly = true;
            colOutIssueRecipients.Width = 250;
            // 
            // colOutIssueRevisionCode
            // 
            colOutIssueRevisionCode.DataPropertyName = "RevisionCode";
            colOutIssueRevisionCode.HeaderText = "Rev";
            colOutIssueRevisionCode.Name = "colOutIssueRevisionCode";
            colOutIssueRevisionCode.ReadOnly = true;
            colOutIssueRevisionCode.Resizable = DataGridViewTriState.True;
            colOutIssueRevisionCode.ToolTipText = "Revision code";
            colOutIssueRevisionCode.Width = 50;
            // 
            // colOutIssueSubject
            // 
            colOutIssueSubject.DataPropertyName = "IssueSubject";
            colOutIssueSubject.HeaderText = "Subject";
            colOutIssueSubject.Name = "colOutIssueSubject";
            colOutIssueSubject.ReadOnly = true;
            colOutIssueSubject.Width = 250;
            // 
            // colOutIssueTransmittalNumber
            // 
            colOutIssueTransmittalNumber.DataPropertyName = "TransmittalNumber";
            colOutIssueTransmittalNumber.HeaderText = "Transmittal";
            colOutIssueTransmittalNumber.Name = "colOutIssueTransmittalNumber";
            colOutIssueTransmittalNumber.ReadOnly = true;
            colOutIssueTransmittalNumber.ToolTipText = "Transmittal number";
            // 
            // colRelatedFileCode
            // 
            colRelatedFileCode.DataPropertyName = "Code";
            colRelatedFileCode.HeaderText = "Code";
            colRelatedFileCode.Name = "colRelatedFileCode";
            colRelatedFileCode.ReadOnly = true;
            // 
            // colRelatedFileDate
            // 
            colRelatedFileDate.DataPropertyName = "Date";
            dataGridViewCellStyle2.Format = "d";
            colRelatedFileDate.DefaultCellStyle = dataGridViewCellStyle2;
            colRelatedFileDate.HeaderText = "Date";
            colRelatedFileDate.Name = "colRelatedFileDate";
            colRelatedFileDate.ReadOnly = true;
            // 
            // colRelatedFileIssueNumber
            // 
            colRelatedFileIssueNumber.DataPropertyName = "IssueNumber";
            colRelatedFileIssueNumber.HeaderText = "Issue";
            colRelatedFileIssueNumber.Name = "colRelatedFileIssueNumber";
            colRelatedFileIssueNumber.ReadOnly = true;
            colRelatedFileIssueNumber.Resizable = DataGridViewTriState.True;
            colRelatedFileIssueNumber.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // colRelatedFileIssueSubject
            // 
            colRelatedFileIssueSubject.DataPropertyName = "IssueSubject";
            colRelatedFileIssueSubject.HeaderText = "Subject";
            colRelatedFileIssueSubject.Name = "colRelatedFileIssueSubject";
            colRelatedFileIssueSubject.ReadOnly = true;
            // 
            // colRelatedFileName
            // 
            colRelatedFileName.DataPropertyName = "FileName";
            colRelatedFileName.HeaderText = "File name";
            colRelatedFileName.Name = "colRelatedFileName";
            colRelatedFileName.ReadOnly = true;
            // 
            // colRelatedFileReceiptsConfirmed
            // 
            colRelatedFileReceiptsConfirmed.DataPropertyName = "ReceiptsConfirmed";
            colRelatedFileReceiptsConfirmed.HeaderText = "Receipts confirmed";
            colRelatedFileReceiptsConfirmed.Name = "colRelatedFileReceiptsConfirmed";
            colRelatedFileReceiptsConfirmed.ReadOnly = true;
            // 
            // colRelatedFileReceiptsOutstanding
            // 
            colRelatedFileReceiptsOutstanding.DataPropertyName = "ReceiptsOutstanding";
            colRelatedFileReceiptsOutstanding.HeaderText = "Receipts outstanding";
            colRelatedFileReceiptsOutstanding.Name = "colRelatedFileReceiptsOutstanding";
            colRelatedFileReceiptsOutstanding.ReadOnly = true;
            // 
            // colRelatedFileRecipients
            // 
            colRelatedFileRecipients.DataPropertyName = "Recipients";
            colRelatedFileRecipients.HeaderText = "Recipients";
            colRelatedFileRecipients.Name = "colRelatedFileRecipients";
            colRelatedFileRecipients.ReadOnly = true;
            // 
            // colRelatedFileTransmittalNumber
            // 
            colRelatedFileTransmittalNumber.DataPropertyName = "TransmittalNumber";
            colRelatedFileTransmittalNumber.HeaderText = "Transmittal";
            colRelatedFileTransmittalNumber.Name = "colRelatedFileTransmittalNumber";
            colRelatedFileTransmittalNumber.ReadOnly = true;
            // 
            // ctlCategory
            // 
            ctlCategory.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlCategory.Location = new System.Drawing.Point(150, 35);
            ctlCategory.Name = "ctlCategory";
            ctlCategory.Size = new System.Drawing.Size(439, 77);
            ctlCategory.TabIndex = 3;
            ctlCategory.Value = "";
            // 
            // ctlRevDate
            // 
            ctlRevDate.Location = new System.Drawing.Point(150, 267);
            ctlRevDate.Margin = new Padding(3, 3, 0, 3);
            ctlRevDate.Name = "ctlRevDate";
            ctlRevDate.Size = new System.Drawing.Size(230, 23);
            ctlRevDate.TabIndex = 30;
            // 
            // ctlSheetNumber
            // 
            ctlSheetNumber.Location = new System.Drawing.Point(150, 292);
            ctlSheetNumber.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            ctlSheetNumber.Name = "ctlSheetNumber";
            ctlSheetNumber.Size = new System.Drawing.Size(80, 23);
            ctlSheetNumber.TabIndex = 30;
            // 
            // ctlSheetTotal
            // 
            ctlSheetTotal.Location = new System.Drawing.Point(300, 292);
            ctlSheetTotal.Margin = new Padding(3, 3, 0, 3);
            ctlSheetTotal.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            ctlSheetTotal.Name = "ctlSheetTotal";
            ctlSheetTotal.Size = new System.Drawing.Size(80, 23);
            ctlSheetTotal.TabIndex = 32;
            // 
            // dlgBrowse
            // 
            dlgBrowse.Description = "Select Drawing Folder";
            // 
            // dlgOpen
            // 
            dlgOpen.Title = "Select File";
            // 
            // errorProviderRevisions
            // 
            errorProviderRevisions.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorProviderRevisions.ContainerControl = this;
            errorProviderRevisions.DataSource = bindRevisions;
            // 
            // ewiRelatedFiles
            // 
            ewiRelatedFiles.ContainerControl = this;
            ewiRelatedFiles.DataSource = bindRelatedFiles;
            // 
            // txtRelatedFileName
            // 
            txtRelatedFileName.Editable = false;
            ewiRelatedFiles.SetIconPadding(txtRelatedFileName, 23);
            txtRelatedFileName.Location = new System.Drawing.Point(150, 56);
            txtRelatedFileName.Margin = new Padding(3, 3, 0, 3);
            txtRelatedFileName.Multiline = true;
            txtRelatedFileName.Name = "txtRelatedFileName";
            txtRelatedFileName.ReadOnly = true;
            txtRelatedFileName.Size = new System.Drawing.Size(400, 39);
            txtRelatedFileName.TabIndex = 4;
            // 
            // gridOutIssueHistory
            // 
            gridOutIssueHistory.AutoGenerateColumns = false;
            gridOutIssueHistory.Columns.AddRange(new DataGridViewColumn[] { colOutIssueRevisionCode, colOutIssueIssueNumber, colOutIssueDate, colOutIssueSubject, colOutIssueRecipients, colOutIssueReceiptsConfirmed, colOutIssueReceiptsOutstanding, colOutIssueTransmittalNumber, colOutIssueItemFileName });
            colOutIssueIssueNumber.ActiveLinkColor = System.Drawing.SystemColors.HighlightText;
            colOutIssueIssueNumber.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            colOutIssueIssueNumber.LinkColor = System.Drawing.SystemColors.WindowText;
            colOutIssueIssueNumber.TrackVisitedState = false;
            gridOutIssueHistory.DataSource = bindOutIssueHistory;
            gridOutIssueHistory.Dock = DockStyle.Fill;
            gridOutIssueHistory.Location = new System.Drawing.Point(6, 6);
            gridOutIssueHistory.Name = "gridOutIssueHistory";
            gridOutIssueHistory.Size = new System.Drawing.Size(628, 532);
            gridOutIssueHistory.TabIndex = 1;
            gridOutIssueHistory.CellContentClick +=new DataGridViewCellEventHandler(OnGridOutIssueHistoryCellContentClick);
            gridOutIssueHistory.CellMouseDoubleClick +=new DataGridViewCellMouseEventHandler(OnGridOutIssueHistoryCellMouseDoubleClick);
            // 
            // gridRelatedFileOutIssueHistory
            // 
            gridRelatedFileOutIssueHistory.AutoGenerateColumns = false;
            gridRelatedFileOutIssueHistory.Columns.AddRange(new DataGridViewColumn[] { colRelatedFileIssueNumber, colRelatedFileDate, colRelatedFileIssueSubject, colRelatedFileRecipients, colRelatedFileReceiptsConfirmed, colRelatedFileReceiptsOutstanding, colRelatedFileTransmittalNumber });
            colRelatedFileIssueNumber.ActiveLinkColor = System.Drawing.SystemColors.HighlightText;
            colRelatedFileIssueNumber.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            colRelatedFileIssueNumber.LinkColor = System.Drawing.SystemColors.WindowText;
            colRelatedFileIssueNumber.TrackVisitedState = false;
            gridRelatedFileOutIssueHistory.DataSource = bindRelatedFileOutIssueHistory;
            gridRelatedFileOutIssueHistory.Dock = DockStyle.Fill;
            gridRelatedFileOutIssueHistory.Location = new System.Drawing.Point(6, 0);
            gridRelatedFileOutIssueHistory.Name = "gridRelatedFileOutIssueHistory";
            gridRelatedFileOutIssueHistory.Size = new System.Drawing.Size(608, 100);
            gridRelatedFileOutIssueHistory.TabIndex = 0;
            gridRelatedFileOutIssueHistory.CellContentClick +=new DataGridViewCellEventHandler(OnGridRelatedFileOutIssueHistoryCellContentClick);
            // 
            // gridRelatedFiles
            // 
            gridRelatedFiles.AutoGenerateColumns = false;
            gridRelatedFiles.Columns.AddRange(new DataGridViewColumn[] { colRelatedFileCode, colRelatedFileName, colHasBeenIssued, idDataGridViewTextBoxColumn });
            gridRelatedFiles.DataSource = bindRelatedFiles;
            gridRelatedFiles.Dock = DockStyle.Fill;
            gridRelatedFiles.Location = new System.Drawing.Point(6, 0);
            gridRelatedFiles.Name = "gridRelatedFiles";
            gridRelatedFiles.Size = new System.Drawing.Size(608, 94);
            gridRelatedFiles.TabIndex = 0;
            // 
            // idDataGridViewTextBoxColumn
            // 
            idDataGridViewTextBoxColumn.DataPropertyName = "Id";
            idDataGridViewTextBoxColumn.HeaderText = "Id";
            idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            idDataGridViewTextBoxColumn.ReadOnly = true;
            idDataGridViewTextBoxColumn.Visible = false;
            // 
            // gridRevisions
            // 
            gridRevisions.Dock = DockStyle.Fill;
            gridRevisions.Location = new System.Drawing.Point(6, 0);
            gridRevisions.Name = "gridRevisions";
            gridRevisions.Size = new System.Drawing.Size(628, 117);
            gridRevisions.TabIndex = 0;
            // 
            // lblAlternativeCode
            // 
            lblAlternativeCode.AutoSize = true;
            lblAlternativeCode.Location = new System.Drawing.Point(3, 9);
            lblAlternativeCode.Name = "lblAlternativeCode";
            lblAlternativeCode.Size = new System.Drawing.Size(101, 15);
            lblAlternativeCode.TabIndex = 0;
            lblAlternativeCode.Text = "Alt. revision code:";
            toolTip.SetToolTip(lblAlternativeCode, "Alternative revision code");
            // 
            // lblAlternativeNumber
            // 
            lblAlternativeNumber.AutoSize = true;
            lblAlternativeNumber.Location = new System.Drawing.Point(3, 148);
            lblAlternativeNumber.Name = "lblAlternativeNumber";
            lblAlternativeNumber.Size = new System.Drawing.Size(112, 15);
            lblAlternativeNumber.TabIndex = 8;
            lblAlternativeNumber.Text = "Alternative number:";
            // 
            // lblAsBuilt
            // 
            lblAsBuilt.AutoSize = true;
            lblAsBuilt.Location = new System.Drawing.Point(3, 39);
            lblAsBuilt.Name = "lblAsBuilt";
            lblAsBuilt.Size = new System.Drawing.Size(50, 15);
            lblAsBuilt.TabIndex = 3;
            lblAsBuilt.Text = "As built:";
            toolTip.SetToolTip(lblAsBuilt, "Alternative revision code");
            // 
            // lblBorderPath
            // 
            lblBorderPath.AutoSize = true;
            lblBorderPath.Location = new System.Drawing.Point(3, 149);
            lblBorderPath.Name = "lblBorderPath";
            lblBorderPath.Size = new System.Drawing.Size(72, 15);
            lblBorderPath.TabIndex = 19;
            lblBorderPath.Text = "Border path:";
            // 
            // lblCategory
            // 
            lblCategory.AutoSize = true;
            lblCategory.Location = new System.Drawing.Point(3, 38);
            lblCategory.Name = "lblCategory";
            lblCategory.Size = new System.Drawing.Size(58, 15);
            lblCategory.TabIndex = 2;
            lblCategory.Text = "Category:";
            // 
            // lblClassification
            // 
            lblClassification.AutoSize = true;
            lblClassification.Location = new System.Drawing.Point(3, 9);
            lblClassification.Name = "lblClassification";
            lblClassification.Size = new System.Drawing.Size(80, 15);
            lblClassification.TabIndex = 0;
            lblClassification.Text = "Classification:";
            // 
            // lblClient
            // 
            lblClient.AutoSize = true;
            lblClient.Location = new System.Drawing.Point(3, 38);
            lblClient.Name = "lblClient";
            lblClient.Size = new System.Drawing.Size(41, 15);
            lblClient.TabIndex = 3;
            lblClient.Text = "Client:";
            // 
            // lblComment
            // 
            lblComment.AutoSize = true;
            lblComment.Location = new System.Drawing.Point(3, 67);
            lblComment.Name = "lblComment";
            lblComment.Size = new System.Drawing.Size(64, 15);
            lblComment.TabIndex = 6;
            lblComment.Text = "Comment:";
            // 
            // lblDate
            // 
            lblDate.AutoSize = true;
            lblDate.Location = new System.Drawing.Point(3, 270);
            lblDate.Name = "lblDate";
            lblDate.Size = new System.Drawing.Size(34, 15);
            lblDate.TabIndex = 29;
            lblDate.Text = "Date:";
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Location = new System.Drawing.Point(3, 96);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(70, 15);
            lblDescription.TabIndex = 9;
            lblDescription.Text = "Description:";
            // 
            // lblDrawingType
            // 
            lblDrawingType.AutoSize = true;
            lblDrawingType.Location = new System.Drawing.Point(3, 321);
            lblDrawingType.Name = "lblDrawingType";
            lblDrawingType.Size = new System.Drawing.Size(80, 15);
            lblDrawingType.TabIndex = 34;
            lblDrawingType.Text = "Drawing type:";
            // 
            // lblFilePath
            // 
            lblFilePath.AutoSize = true;
            lblFilePath.Location = new System.Drawing.Point(3, 104);
            lblFilePath.Name = "lblFilePath";
            lblFilePath.Size = new System.Drawing.Size(55, 15);
            lblFilePath.TabIndex = 17;
            lblFilePath.Text = "File path:";
            // 
            // lblFolder
            // 
            lblFolder.AutoSize = true;
            lblFolder.Location = new System.Drawing.Point(3, 38);
            lblFolder.Name = "lblFolder";
            lblFolder.Size = new System.Drawing.Size(43, 15);
            lblFolder.TabIndex = 13;
            lblFolder.Text = "Folder:";
            // 
            // lblId
            // 
            lblId.AutoSize = true;
            lblId.Location = new System.Drawing.Point(3, 9);
            lblId.Name = "lblId";
            lblId.Size = new System.Drawing.Size(20, 15);
            lblId.TabIndex = 0;
            lblId.Text = "Id:";
            // 
            // lblIdentifier
            // 
            lblIdentifier.AutoSize = true;
            lblIdentifier.Location = new System.Drawing.Point(3, 125);
            lblIdentifier.Name = "lblIdentifier";
            lblIdentifier.Size = new System.Drawing.Size(57, 15);
            lblIdentifier.TabIndex = 12;
            lblIdentifier.Text = "Identifier:";
            // 
            // lblIssueApprovedBy
            // 
            lblIssueApprovedBy.AutoSize = true;
            lblIssueApprovedBy.Location = new System.Drawing.Point(3, 212);
            lblIssueApprovedBy.Name = "lblIssueApprovedBy";
            lblIssueApprovedBy.Size = new System.Drawing.Size(78, 15);
            lblIssueApprovedBy.TabIndex = 23;
            lblIssueApprovedBy.Text = "Approved by:";
            // 
            // lblIssueCheckedBy
            // 
            lblIssueCheckedBy.AutoSize = true;
            lblIssueCheckedBy.Location = new System.Drawing.Point(3, 183);
            lblIssueCheckedBy.Name = "lblIssueCheckedBy";
            lblIssueCheckedBy.Size = new System.Drawing.Size(72, 15);
            lblIssueCheckedBy.TabIndex = 20;
            lblIssueCheckedBy.Text = "Checked by:";
            // 
            // lblIssueDrawnBy
            // 
            lblIssueDrawnBy.AutoSize = true;
            lblIssueDrawnBy.Location = new System.Drawing.Point(3, 154);
            lblIssueDrawnBy.Name = "lblIssueDrawnBy";
            lblIssueDrawnBy.Size = new System.Drawing.Size(60, 15);
            lblIssueDrawnBy.TabIndex = 17;
            lblIssueDrawnBy.Text = "Drawn by:";
            // 
            // lblIssueVerifiedBy
            // 
            lblIssueVerifiedBy.AutoSize = true;
            lblIssueVerifiedBy.Location = new System.Drawing.Point(3, 241);
            lblIssueVerifiedBy.Name = "lblIssueVerifiedBy";
            lblIssueVerifiedBy.Size = new System.Drawing.Size(65, 15);
            lblIssueVerifiedBy.TabIndex = 26;
            lblIssueVerifiedBy.Text = "Verified by:";
            // 
            // lblIssuesOut
            // 
            lblIssuesOut.AutoSize = true;
            lblIssuesOut.Location = new System.Drawing.Point(3, 107);
            lblIssuesOut.Name = "lblIssuesOut";
            lblIssuesOut.Size = new System.Drawing.Size(62, 15);
            lblIssuesOut.TabIndex = 6;
            lblIssuesOut.Text = "Issues out:";
            // 
            // lblLabel
            // 
            lblLabel.AutoSize = true;
            lblLabel.Location = new System.Drawing.Point(3, 154);
            lblLabel.Name = "lblLabel";
            lblLabel.Size = new System.Drawing.Size(38, 15);
            lblLabel.TabIndex = 15;
            lblLabel.Text = "Label:";
            // 
            // lblMultilineText
            // 
            lblMultilineText.AutoSize = true;
            lblMultilineText.Location = new System.Drawing.Point(3, 183);
            lblMultilineText.Name = "lblMultilineText";
            lblMultilineText.Size = new System.Drawing.Size(84, 15);
            lblMultilineText.TabIndex = 18;
            lblMultilineText.Text = "Multi-line text:";
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new System.Drawing.Point(3, 9);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(42, 15);
            lblName.TabIndex = 11;
            lblName.Text = "Name:";
            // 
            // lblNumber
            // 
            lblNumber.AutoSize = true;
            lblNumber.Location = new System.Drawing.Point(3, 118);
            lblNumber.Name = "lblNumber";
            lblNumber.Size = new System.Drawing.Size(54, 15);
            lblNumber.TabIndex = 5;
            lblNumber.Text = "Number:";
            // 
            // lblRelatedFileCode
            // 
            lblRelatedFileCode.AutoSize = true;
            lblRelatedFileCode.Location = new System.Drawing.Point(3, 9);
            lblRelatedFileCode.Name = "lblRelatedFileCode";
            lblRelatedFileCode.Size = new System.Drawing.Size(38, 15);
            lblRelatedFileCode.TabIndex = 0;
            lblRelatedFileCode.Text = "Code:";
            // 
            // lblRelatedFileName
            // 
            lblRelatedFileName.AutoSize = true;
            lblRelatedFileName.Location = new System.Drawing.Point(3, 38);
            lblRelatedFileName.Name = "lblRelatedFileName";
            lblRelatedFileName.Size = new System.Drawing.Size(61, 15);
            lblRelatedFileName.TabIndex = 2;
            lblRelatedFileName.Text = "File name:";
            // 
            // lblRemark
            // 
            lblRemark.AutoSize = true;
            lblRemark.Location = new System.Drawing.Point(3, 287);
            lblRemark.Name = "lblRemark";
            lblRemark.Size = new System.Drawing.Size(50, 15);
            lblRemark.TabIndex = 21;
            lblRemark.Text = "Remark:";
            // 
            // lblRevDescription
            // 
            lblRevDescription.AutoSize = true;
            lblRevDescription.Location = new System.Drawing.Point(3, 125);
            lblRevDescription.Name = "lblRevDescription";
            lblRevDescription.Size = new System.Drawing.Size(70, 15);
            lblRevDescription.TabIndex = 13;
            lblRevDescription.Text = "Description:";
            // 
            // lblRevNotes
            // 
            lblRevNotes.AutoSize = true;
            lblRevNotes.Location = new System.Drawing.Point(3, 393);
            lblRevNotes.Name = "lblRevNotes";
            lblRevNotes.Size = new System.Drawing.Size(41, 15);
            lblRevNotes.TabIndex = 35;
            lblRevNotes.Text = "Notes:";
            // 
            // lblScaleFactor
            // 
            lblScaleFactor.AutoSize = true;
            lblScaleFactor.Location = new System.Drawing.Point(3, 350);
            lblScaleFactor.Name = "lblScaleFactor";
            lblScaleFactor.Size = new System.Drawing.Size(71, 15);
            lblScaleFactor.TabIndex = 37;
            lblScaleFactor.Text = "Scale factor:";
            // 
            // lblSheetNumber
            // 
            lblSheetNumber.AutoSize = true;
            lblSheetNumber.Location = new System.Drawing.Point(3, 294);
            lblSheetNumber.Name = "lblSheetNumber";
            lblSheetNumber.Size = new System.Drawing.Size(84, 15);
            lblSheetNumber.TabIndex = 29;
            lblSheetNumber.Text = "Sheet number:";
            // 
            // lblSheetTotal
            // 
            lblSheetTotal.AutoSize = true;
            lblSheetTotal.Location = new System.Drawing.Point(253, 294);
            lblSheetTotal.Name = "lblSheetTotal";
            lblSheetTotal.Size = new System.Drawing.Size(18, 15);
            lblSheetTotal.TabIndex = 31;
            lblSheetTotal.Text = "of";
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Location = new System.Drawing.Point(3, 96);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(42, 15);
            lblStatus.TabIndex = 9;
            lblStatus.Text = "Status:";
            // 
            // lblSubject
            // 
            lblSubject.AutoSize = true;
            lblSubject.Location = new System.Drawing.Point(3, 316);
            lblSubject.Name = "lblSubject";
            lblSubject.Size = new System.Drawing.Size(49, 15);
            lblSubject.TabIndex = 24;
            lblSubject.Text = "Subject:";
            // 
            // lblSuppressed
            // 
            lblSuppressed.AutoSize = true;
            lblSuppressed.Location = new System.Drawing.Point(3, 68);
            lblSuppressed.Name = "lblSuppressed";
            lblSuppressed.Size = new System.Drawing.Size(72, 15);
            lblSuppressed.TabIndex = 6;
            lblSuppressed.Text = "Public issue:";
            toolTip.SetToolTip(lblSuppressed, resources.GetString("lblSuppressed.ToolTip"));
            // 
            // lblTitle3
            // 
            lblTitle3.AutoSize = true;
            lblTitle3.Location = new System.Drawing.Point(3, 234);
            lblTitle3.Name = "lblTitle3";
            lblTitle3.Size = new System.Drawing.Size(97, 15);
            lblTitle3.TabIndex = 18;
            lblTitle3.Text = "Title 3 (optional):";
            // 
            // lblTitle4
            // 
            lblTitle4.AutoSize = true;
            lblTitle4.Location = new System.Drawing.Point(3, 263);
            lblTitle4.Name = "lblTitle4";
            lblTitle4.Size = new System.Drawing.Size(97, 15);
            lblTitle4.TabIndex = 22;
            lblTitle4.Text = "Title 4 (optional):";
            // 
            // lblWorkflowStatus
            // 
            lblWorkflowStatus.AutoSize = true;
            lblWorkflowStatus.Location = new System.Drawing.Point(3, 345);
            lblWorkflowStatus.Name = "lblWorkflowStatus";
            lblWorkflowStatus.Size = new System.Drawing.Size(95, 15);
            lblWorkflowStatus.TabIndex = 27;
            lblWorkflowStatus.Text = "Workflow status:";
            // 
            // pnlCustomProperties
            // 
            pnlCustomProperties.Controls.Add(cboDescription);
            pnlCustomProperties.Controls.Add(cboComment);
            pnlCustomProperties.Controls.Add(cboClient);
            pnlCustomProperties.Controls.Add(cboClassification);
            pnlCustomProperties.Controls.Add(cboWorkflowStatus);
            pnlCustomProperties.Controls.Add(cboSubject);
            pnlCustomProperties.Controls.Add(cboRemark);
            pnlCustomProperties.Controls.Add(cboLabel);
            pnlCustomProperties.Controls.Add(cboIdentifier);
            pnlCustomProperties.Controls.Add(txtMultilineText);
            pnlCustomProperties.Controls.Add(btnCopyWorkflowStatus);
            pnlCustomProperties.Controls.Add(btnCopySubject);
            pnlCustomProperties.Controls.Add(btnCopyRemark);
            pnlCustomProperties.Controls.Add(btnCopyMultilineText);
            pnlCustomProperties.Controls.Add(btnCopyLabel);
            pnlCustomProperties.Controls.Add(btnCopyIdentifier);
            pnlCustomProperties.Controls.Add(btnCopyDescription);
            pnlCustomProperties.Controls.Add(btnCopyComment);
            pnlCustomProperties.Controls.Add(btnCopyClient);
            pnlCustomProperties.Controls.Add(btnCopyClassification);
            pnlCustomProperties.Controls.Add(lblWorkflowStatus);
            pnlCustomProperties.Controls.Add(lblSubject);
            pnlCustomProperties.Controls.Add(lblRemark);
            pnlCustomProperties.Controls.Add(lblMultilineText);
            pnlCustomProperties.Controls.Add(lblLabel);
            pnlCustomProperties.Controls.Add(lblClassification);
            pnlCustomProperties.Controls.Add(lblIdentifier);
            pnlCustomProperties.Controls.Add(lblDescription);
            pnlCustomProperties.Controls.Add(lblClient);
            pnlCustomProperties.Controls.Add(lblComment);
            pnlCustomProperties.Location = new System.Drawing.Point(0, 2);
            pnlCustomProperties.Name = "pnlCustomProperties";
            pnlCustomProperties.Size = new System.Drawing.Size(585, 368);
            pnlCustomProperties.TabIndex = 0;
            // 
            // txtMultilineText
            // 
            txtMultilineText.Editable = true;
            txtMultilineText.Font = new System.Drawing.Font("Consolas", 9F);
            txtMultilineText.Location = new System.Drawing.Point(150, 180);
            txtMultilineText.Margin = new Padding(3, 3, 0, 3);
            txtMultilineText.Multiline = true;
            txtMultilineText.Name = "txtMultilineText";
            txtMultilineText.ScrollBars = ScrollBars.Vertical;
            txtMultilineText.Size = new System.Drawing.Size(400, 98);
            txtMultilineText.TabIndex = 19;
            // 
            // pnlDrawing
            // 
            pnlDrawing.Controls.Add(chkIsCustomTitle2);
            pnlDrawing.Controls.Add(chkIsCustomTitle1);
            pnlDrawing.Controls.Add(btnCopyCategory);
            pnlDrawing.Controls.Add(ctlCategory);
            pnlDrawing.Controls.Add(lblCategory);
            pnlDrawing.Controls.Add(lblId);
            pnlDrawing.Controls.Add(txtScaleDisplay);
            pnlDrawing.Controls.Add(chkOverrideScaleDisplay);
            pnlDrawing.Controls.Add(lblDrawingType);
            pnlDrawing.Controls.Add(lblNumber);
            pnlDrawing.Controls.Add(lblAlternativeNumber);
            pnlDrawing.Controls.Add(btnGenerateTitle4Numbers);
            pnlDrawing.Controls.Add(txtNumber);
            pnlDrawing.Controls.Add(btnGenerateTitle3Numbers);
            pnlDrawing.Controls.Add(txtAlternativeNumber);
            pnlDrawing.Controls.Add(btnGenerateAlternativeNumbers);
            pnlDrawing.Controls.Add(lblTitle4);
            pnlDrawing.Controls.Add(btnCopyScaleFactor);
            pnlDrawing.Controls.Add(lblTitle3);
            pnlDrawing.Controls.Add(btnCopyDrawingTypeId);
            pnlDrawing.Controls.Add(txtId);
            pnlDrawing.Controls.Add(btnCopySheetTotal);
            pnlDrawing.Controls.Add(cboDrawingType);
            pnlDrawing.Controls.Add(btnCopyTitle4);
            pnlDrawing.Controls.Add(txtCurrentRevision);
            pnlDrawing.Controls.Add(btnCopyTitle3);
            pnlDrawing.Controls.Add(btnCopyTitle2);
            pnlDrawing.Controls.Add(btnCopyTitle1);
            pnlDrawing.Controls.Add(btnCopyAlternativeNumber);
            pnlDrawing.Controls.Add(txtTitle2);
            pnlDrawing.Controls.Add(ctlSheetTotal);
            pnlDrawing.Controls.Add(txtTitle1);
            pnlDrawing.Controls.Add(lblSheetTotal);
            pnlDrawing.Controls.Add(cboTitle3);
            pnlDrawing.Controls.Add(ctlSheetNumber);
            pnlDrawing.Controls.Add(cboTitle4);
            pnlDrawing.Controls.Add(lblSheetNumber);
            pnlDrawing.Controls.Add(lblScaleFactor);
            pnlDrawing.Controls.Add(cboScaleFactor);
            pnlDrawing.Controls.Add(txtScaleFactor);
            pnlDrawing.Dock = DockStyle.Fill;
            pnlDrawing.Location = new System.Drawing.Point(0, 2);
            pnlDrawing.Name = "pnlDrawing";
            pnlDrawing.Size = new System.Drawing.Size(640, 542);
            pnlDrawing.TabIndex = 0;
            // 
            // txtScaleDisplay
            // 
            txtScaleDisplay.Editable = true;
            txtScaleDisplay.Location = new System.Drawing.Point(150, 379);
            txtScaleDisplay.Margin = new Padding(3, 3, 0, 3);
            txtScaleDisplay.MaxLength = 20;
            txtScaleDisplay.Name = "txtScaleDisplay";
            txtScaleDisplay.Size = new System.Drawing.Size(230, 23);
            txtScaleDisplay.TabIndex = 42;
            // 
            // txtNumber
            // 
            txtNumber.Editable = false;
            txtNumber.Location = new System.Drawing.Point(150, 118);
            txtNumber.Name = "txtNumber";
            txtNumber.ReadOnly = true;
            txtNumber.Size = new System.Drawing.Size(230, 23);
            txtNumber.TabIndex = 6;
            // 
            // txtAlternativeNumber
            // 
            txtAlternativeNumber.Editable = true;
            txtAlternativeNumber.Location = new System.Drawing.Point(150, 147);
            txtAlternativeNumber.Margin = new Padding(3, 3, 0, 3);
            txtAlternativeNumber.MaxLength = 50;
            txtAlternativeNumber.Name = "txtAlternativeNumber";
            txtAlternativeNumber.Size = new System.Drawing.Size(230, 23);
            txtAlternativeNumber.TabIndex = 9;
            // 
            // txtId
            // 
            txtId.Editable = false;
            txtId.Location = new System.Drawing.Point(150, 6);
            txtId.Name = "txtId";
            txtId.ReadOnly = true;
            txtId.Size = new System.Drawing.Size(230, 23);
            txtId.TabIndex = 1;
            // 
            // txtCurrentRevision
            // 
            txtCurrentRevision.Editable = false;
            txtCurrentRevision.Location = new System.Drawing.Point(386, 118);
            txtCurrentRevision.Name = "txtCurrentRevision";
            txtCurrentRevision.ReadOnly = true;
            txtCurrentRevision.Size = new System.Drawing.Size(50, 23);
            txtCurrentRevision.TabIndex = 7;
            toolTip.SetToolTip(txtCurrentRevision, "Current revision");
            // 
            // txtTitle2
            // 
            txtTitle2.Editable = true;
            txtTitle2.Location = new System.Drawing.Point(150, 205);
            txtTitle2.Margin = new Padding(3, 3, 0, 3);
            txtTitle2.MaxLength = 255;
            txtTitle2.Name = "txtTitle2";
            txtTitle2.Size = new System.Drawing.Size(400, 23);
            txtTitle2.TabIndex = 16;
            // 
            // txtTitle1
            // 
            txtTitle1.Editable = true;
            txtTitle1.Location = new System.Drawing.Point(150, 176);
            txtTitle1.Margin = new Padding(3, 3, 0, 3);
            txtTitle1.MaxLength = 255;
            txtTitle1.Name = "txtTitle1";
            txtTitle1.Size = new System.Drawing.Size(400, 23);
            txtTitle1.TabIndex = 13;
            // 
            // txtScaleFactor
            // 
            txtScaleFactor.AllowGroupSeparator = false;
            txtScaleFactor.Editable = true;
            txtScaleFactor.Location = new System.Drawing.Point(386, 350);
            txtScaleFactor.Margin = new Padding(3, 3, 0, 3);
            txtScaleFactor.Name = "txtScaleFactor";
            txtScaleFactor.Size = new System.Drawing.Size(50, 23);
            txtScaleFactor.TabIndex = 39;
            // 
            // pnlFileInfo
            // 
            pnlFileInfo.Controls.Add(txtCurrentName);
            pnlFileInfo.Controls.Add(btnTryScanForRelativePath);
            pnlFileInfo.Controls.Add(lblName);
            pnlFileInfo.Controls.Add(cboFolderType);
            pnlFileInfo.Controls.Add(txtBorderPath);
            pnlFileInfo.Controls.Add(btnBrowseFolder);
            pnlFileInfo.Controls.Add(lblBorderPath);
            pnlFileInfo.Controls.Add(lblFolder);
            pnlFileInfo.Controls.Add(lblFilePath);
            pnlFileInfo.Controls.Add(txtFolder);
            pnlFileInfo.Controls.Add(txtFileName);
            pnlFileInfo.Dock = DockStyle.Fill;
            pnlFileInfo.Location = new System.Drawing.Point(0, 2);
            pnlFileInfo.Name = "pnlFileInfo";
            pnlFileInfo.Size = new System.Drawing.Size(640, 544);
            pnlFileInfo.TabIndex = 0;
            // 
            // txtCurrentName
            // 
            txtCurrentName.Editable = false;
            txtCurrentName.Location = new System.Drawing.Point(150, 6);
            txtCurrentName.Name = "txtCurrentName";
            txtCurrentName.ReadOnly = true;
            txtCurrentName.Size = new System.Drawing.Size(400, 23);
            txtCurrentName.TabIndex = 12;
            // 
            // txtBorderPath
            // 
            txtBorderPath.Editable = false;
            txtBorderPath.Location = new System.Drawing.Point(150, 146);
            txtBorderPath.Multiline = true;
            txtBorderPath.Name = "txtBorderPath";
            txtBorderPath.ReadOnly = true;
            txtBorderPath.Size = new System.Drawing.Size(400, 39);
            txtBorderPath.TabIndex = 20;
            // 
            // txtFolder
            // 
            txtFolder.Editable = false;
            txtFolder.Location = new System.Drawing.Point(150, 56);
            txtFolder.Margin = new Padding(3, 3, 0, 3);
            txtFolder.MaxLength = 255;
            txtFolder.Multiline = true;
            txtFolder.Name = "txtFolder";
            txtFolder.ReadOnly = true;
            txtFolder.Size = new System.Drawing.Size(400, 39);
            txtFolder.TabIndex = 15;
            // 
            // txtFileName
            // 
            txtFileName.Editable = false;
            txtFileName.Location = new System.Drawing.Point(150, 101);
            txtFileName.Multiline = true;
            txtFileName.Name = "txtFileName";
            txtFileName.ReadOnly = true;
            txtFileName.Size = new System.Drawing.Size(400, 39);
            txtFileName.TabIndex = 18;
            // 
            // pnlGridRevisions
            // 
            pnlGridRevisions.Controls.Add(gridRevisions);
            pnlGridRevisions.Dock = DockStyle.Fill;
            pnlGridRevisions.Location = new System.Drawing.Point(0, 32);
            pnlGridRevisions.Name = "pnlGridRevisions";
            pnlGridRevisions.Padding = new Padding(6, 0, 6, 0);
            pnlGridRevisions.Size = new System.Drawing.Size(640, 117);
            pnlGridRevisions.TabIndex = 2;
            // 
            // pnlOutIssueHistory
            // 
            pnlOutIssueHistory.Controls.Add(gridOutIssueHistory);
            pnlOutIssueHistory.Dock = DockStyle.Fill;
            pnlOutIssueHistory.Location = new System.Drawing.Point(0, 2);
            pnlOutIssueHistory.Name = "pnlOutIssueHistory";
            pnlOutIssueHistory.Padding = new Padding(6);
            pnlOutIssueHistory.Size = new System.Drawing.Size(640, 544);
            pnlOutIssueHistory.TabIndex = 0;
            // 
            // pnlRelatedFileOutIssueHistory
            // 
            pnlRelatedFileOutIssueHistory.Controls.Add(gridRelatedFileOutIssueHistory);
            pnlRelatedFileOutIssueHistory.Dock = DockStyle.Bottom;
            pnlRelatedFileOutIssueHistory.Location = new System.Drawing.Point(0, 125);
            pnlRelatedFileOutIssueHistory.Name = "pnlRelatedFileOutIssueHistory";
            pnlRelatedFileOutIssueHistory.Padding = new Padding(6, 0, 6, 6);
            pnlRelatedFileOutIssueHistory.Size = new System.Drawing.Size(620, 106);
            pnlRelatedFileOutIssueHistory.TabIndex = 7;
            // 
            // pnlRelatedFiles
            // 
            pnlRelatedFiles.Controls.Add(pnlRelatedFilesGrid);
            pnlRelatedFiles.Controls.Add(pnlRelatedFilesButtons);
            pnlRelatedFiles.Controls.Add(pnlRelatedFilesEdit);
            pnlRelatedFiles.Dock = DockStyle.Fill;
            pnlRelatedFiles.Location = new System.Drawing.Point(0, 2);
            pnlRelatedFiles.Name = "pnlRelatedFiles";
            pnlRelatedFiles.Size = new System.Drawing.Size(620, 357);
            pnlRelatedFiles.TabIndex = 0;
            // 
            // pnlRelatedFilesGrid
            // 
            pnlRelatedFilesGrid.Controls.Add(gridRelatedFiles);
            pnlRelatedFilesGrid.Dock = DockStyle.Fill;
            pnlRelatedFilesGrid.Location = new System.Drawing.Point(0, 32);
            pnlRelatedFilesGrid.Name = "pnlRelatedFilesGrid";
            pnlRelatedFilesGrid.Padding = new Padding(6, 0, 6, 0);
            pnlRelatedFilesGrid.Size = new System.Drawing.Size(620, 94);
            pnlRelatedFilesGrid.TabIndex = 1;
            // 
            // pnlRelatedFilesButtons
            // 
            pnlRelatedFilesButtons.Controls.Add(btnOpenFileLocationRelatedFile);
            pnlRelatedFilesButtons.Controls.Add(btnDeleteRelatedFile);
            pnlRelatedFilesButtons.Controls.Add(btnAddRelatedFile);
            pnlRelatedFilesButtons.Controls.Add(btnPrintRelatedFile);
            pnlRelatedFilesButtons.Controls.Add(btnOpenRelatedFile);
            pnlRelatedFilesButtons.Dock = DockStyle.Top;
            pnlRelatedFilesButtons.Location = new System.Drawing.Point(0, 0);
            pnlRelatedFilesButtons.Name = "pnlRelatedFilesButtons";
            pnlRelatedFilesButtons.Size = new System.Drawing.Size(620, 32);
            pnlRelatedFilesButtons.TabIndex = 0;
            // 
            // pnlRelatedFilesEdit
            // 
            pnlRelatedFilesEdit.Controls.Add(cboRelatedFileFolderType);
            pnlRelatedFilesEdit.Controls.Add(pnlRelatedFileOutIssueHistory);
            pnlRelatedFilesEdit.Controls.Add(cboRelatedFileCode);
            pnlRelatedFilesEdit.Controls.Add(lblRelatedFileCode);
            pnlRelatedFilesEdit.Controls.Add(lblRelatedFileName);
            pnlRelatedFilesEdit.Controls.Add(btnBrowseRelatedFileName);
            pnlRelatedFilesEdit.Controls.Add(txtRelatedFileName);
            pnlRelatedFilesEdit.Controls.Add(lblIssuesOut);
            pnlRelatedFilesEdit.Dock = DockStyle.Bottom;
            pnlRelatedFilesEdit.Enabled = false;
            pnlRelatedFilesEdit.Location = new System.Drawing.Point(0, 126);
            pnlRelatedFilesEdit.Name = "pnlRelatedFilesEdit";
            pnlRelatedFilesEdit.Size = new System.Drawing.Size(620, 231);
            pnlRelatedFilesEdit.TabIndex = 2;
            // 
            // pnlRevision
            // 
            pnlRevision.Controls.Add(ctlRevisionNotesEdit);
            pnlRevision.Controls.Add(btnCopyRevTags);
            pnlRevision.Controls.Add(lblRevTags);
            pnlRevision.Controls.Add(ctlRevTagsEdit);
            pnlRevision.Controls.Add(btnCopyRevNotes);
            pnlRevision.Controls.Add(btnCopyRevDate);
            pnlRevision.Controls.Add(btnCopyRevIssueVerifiedBy);
            pnlRevision.Controls.Add(btnCopyRevIssueApprovedBy);
            pnlRevision.Controls.Add(btnCopyRevIssueCheckedBy);
            pnlRevision.Controls.Add(btnCopyRevIssueDrawnBy);
            pnlRevision.Controls.Add(btnCopyRevDescription);
            pnlRevision.Controls.Add(btnCopyRevStatus);
            pnlRevision.Controls.Add(btnCopyRevIsPublicIssue);
            pnlRevision.Controls.Add(btnCopyRevAsBuilt);
            pnlRevision.Controls.Add(btnCopyRevAlternativeCode);
            pnlRevision.Controls.Add(lblSuppressed);
            pnlRevision.Controls.Add(chkRevIsPublicIssue);
            pnlRevision.Controls.Add(lblAsBuilt);
            pnlRevision.Controls.Add(lblAlternativeCode);
            pnlRevision.Controls.Add(txtRevIssueApprovedBy);
            pnlRevision.Controls.Add(lblIssueVerifiedBy);
            pnlRevision.Controls.Add(lblStatus);
            pnlRevision.Controls.Add(lblDate);
            pnlRevision.Controls.Add(btnUseDefaultStatus);
            pnlRevision.Controls.Add(txtRevIssueVerifiedBy);
            pnlRevision.Controls.Add(lblIssueCheckedBy);
            pnlRevision.Controls.Add(btnUseDefaultDescription);
            pnlRevision.Controls.Add(lblIssueApprovedBy);
            pnlRevision.Controls.Add(lblRevNotes);
            pnlRevision.Controls.Add(txtRevAlternativeCode);
            pnlRevision.Controls.Add(chkRevAsBuilt);
            pnlRevision.Controls.Add(cboRevStatus);
            pnlRevision.Controls.Add(ctlRevDate);
            pnlRevision.Controls.Add(txtRevIssueCheckedBy);
            pnlRevision.Controls.Add(lblRevDescription);
            pnlRevision.Controls.Add(txtRevIssueDrawnBy);
            pnlRevision.Controls.Add(cboRevDescription);
            pnlRevision.Controls.Add(lblIssueDrawnBy);
            pnlRevision.Controls.Add(txtRevNotes);
            pnlRevision.Dock = DockStyle.Top;
            pnlRevision.Location = new System.Drawing.Point(0, 2);
            pnlRevision.Name = "pnlRevision";
            pnlRevision.Size = new System.Drawing.Size(603, 500);
            pnlRevision.TabIndex = 0;
            // 
            // ctlRevisionNotesEdit
            // 
            ctlRevisionNotesEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlRevisionNotesEdit.Location = new System.Drawing.Point(550, 390);
            ctlRevisionNotesEdit.Margin = new Padding(0);
            ctlRevisionNotesEdit.Name = "ctlRevisionNotesEdit";
            ctlRevisionNotesEdit.Size = new System.Drawing.Size(23, 23);
            ctlRevisionNotesEdit.TabIndex = 37;
            ctlRevisionNotesEdit.TextBox = txtRevNotes;
            // 
            // txtRevNotes
            // 
            txtRevNotes.Editable = true;
            txtRevNotes.Font = new System.Drawing.Font("Consolas", 9F);
            txtRevNotes.Location = new System.Drawing.Point(150, 390);
            txtRevNotes.Margin = new Padding(3, 3, 0, 3);
            txtRevNotes.Multiline = true;
            txtRevNotes.Name = "txtRevNotes";
            txtRevNotes.ScrollBars = ScrollBars.Vertical;
            txtRevNotes.Size = new System.Drawing.Size(400, 55);
            txtRevNotes.TabIndex = 36;
            // 
            // btnCopyRevTags
            // 
            btnCopyRevTags.Image = Resources.Copy16;
            btnCopyRevTags.IsLightweight = true;
            btnCopyRevTags.Location = new System.Drawing.Point(550, 296);
            btnCopyRevTags.Margin = new Padding(0);
            btnCopyRevTags.Name = "btnCopyRevTags";
            btnCopyRevTags.Size = new System.Drawing.Size(23, 23);
            btnCopyRevTags.TabIndex = 34;
            btnCopyRevTags.UseVisualStyleBackColor = true;
            // 
            // lblRevTags
            // 
            lblRevTags.AutoSize = true;
            lblRevTags.Location = new System.Drawing.Point(3, 299);
            lblRevTags.Name = "lblRevTags";
            lblRevTags.Size = new System.Drawing.Size(34, 15);
            lblRevTags.TabIndex = 32;
            lblRevTags.Text = "Tags:";
            // 
            // ctlRevTagsEdit
            // 
            ctlRevTagsEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlRevTagsEdit.Location = new System.Drawing.Point(150, 296);
            ctlRevTagsEdit.Margin = new Padding(3, 3, 0, 3);
            ctlRevTagsEdit.Name = "ctlRevTagsEdit";
            ctlRevTagsEdit.Size = new System.Drawing.Size(423, 88);
            ctlRevTagsEdit.TabIndex = 33;
            // 
            // txtRevIssueApprovedBy
            // 
            txtRevIssueApprovedBy.Editable = true;
            txtRevIssueApprovedBy.Location = new System.Drawing.Point(150, 209);
            txtRevIssueApprovedBy.Margin = new Padding(3, 3, 0, 3);
            txtRevIssueApprovedBy.MaxLength = 20;
            txtRevIssueApprovedBy.Name = "txtRevIssueApprovedBy";
            txtRevIssueApprovedBy.Size = new System.Drawing.Size(230, 23);
            txtRevIssueApprovedBy.TabIndex = 24;
            // 
            // txtRevIssueVerifiedBy
            // 
            txtRevIssueVerifiedBy.Editable = true;
            txtRevIssueVerifiedBy.Location = new System.Drawing.Point(150, 238);
            txtRevIssueVerifiedBy.Margin = new Padding(3, 3, 0, 3);
            txtRevIssueVerifiedBy.MaxLength = 20;
            txtRevIssueVerifiedBy.Name = "txtRevIssueVerifiedBy";
            txtRevIssueVerifiedBy.Size = new System.Drawing.Size(230, 23);
            txtRevIssueVerifiedBy.TabIndex = 27;
            // 
            // txtRevAlternativeCode
            // 
            txtRevAlternativeCode.Editable = true;
            txtRevAlternativeCode.Location = new System.Drawing.Point(150, 6);
            txtRevAlternativeCode.Margin = new Padding(3, 3, 0, 3);
            txtRevAlternativeCode.MaxLength = 20;
            txtRevAlternativeCode.Name = "txtRevAlternativeCode";
            txtRevAlternativeCode.Size = new System.Drawing.Size(230, 23);
            txtRevAlternativeCode.TabIndex = 1;
            // 
            // txtRevIssueCheckedBy
            // 
            txtRevIssueCheckedBy.Editable = true;
            txtRevIssueCheckedBy.Location = new System.Drawing.Point(150, 180);
            txtRevIssueCheckedBy.Margin = new Padding(3, 3, 0, 3);
            txtRevIssueCheckedBy.MaxLength = 20;
            txtRevIssueCheckedBy.Name = "txtRevIssueCheckedBy";
            txtRevIssueCheckedBy.Size = new System.Drawing.Size(230, 23);
            txtRevIssueCheckedBy.TabIndex = 21;
            // 
            // txtRevIssueDrawnBy
            // 
            txtRevIssueDrawnBy.Editable = true;
            txtRevIssueDrawnBy.Location = new System.Drawing.Point(150, 151);
            txtRevIssueDrawnBy.Margin = new Padding(3, 3, 0, 3);
            txtRevIssueDrawnBy.MaxLength = 20;
            txtRevIssueDrawnBy.Name = "txtRevIssueDrawnBy";
            txtRevIssueDrawnBy.Size = new System.Drawing.Size(230, 23);
            txtRevIssueDrawnBy.TabIndex = 18;
            // 
            // pnlRevisionButtons
            // 
            pnlRevisionButtons.Controls.Add(btnOpenRevisionFileLocation);
            pnlRevisionButtons.Controls.Add(btnPrintRevision);
            pnlRevisionButtons.Controls.Add(btnOpenRevision);
            pnlRevisionButtons.Dock = DockStyle.Top;
            pnlRevisionButtons.Location = new System.Drawing.Point(0, 0);
            pnlRevisionButtons.Name = "pnlRevisionButtons";
            pnlRevisionButtons.Size = new System.Drawing.Size(640, 32);
            pnlRevisionButtons.TabIndex = 1;
            // 
            // rapidSpellAsYouType
            // 
            rapidSpellAsYouType.AddMenuText = "Add";
            rapidSpellAsYouType.AllowAnyCase = false;
            rapidSpellAsYouType.AllowMixedCase = false;
            rapidSpellAsYouType.AutoCorrectEnabled = false;
            rapidSpellAsYouType.CheckAsYouType = true;
            rapidSpellAsYouType.CheckCompoundWords = false;
            rapidSpellAsYouType.CheckDisabledTextBoxes = false;
            rapidSpellAsYouType.CheckReadOnlyTextBoxes = false;
            rapidSpellAsYouType.ConsiderationRange = 500;
            rapidSpellAsYouType.ContextMenuStripEnabled = true;
            rapidSpellAsYouType.DictFilePath = null;
            rapidSpellAsYouType.FindCapitalizedSuggestions = true;
            rapidSpellAsYouType.GUILanguage = Keyoti.RapidSpell.LanguageType.ENGLISH;
            rapidSpellAsYouType.IgnoreAllMenuText = "Ignore All";
            rapidSpellAsYouType.IgnoreCapitalizedWords = false;
            rapidSpellAsYouType.IgnoreIncorrectSentenceCapitalization = false;
            rapidSpellAsYouType.IgnoreInEnglishLowerCaseI = false;
            rapidSpellAsYouType.IgnoreMenuText = "Ignore";
            rapidSpellAsYouType.IgnoreURLsAndEmailAddresses = true;
            rapidSpellAsYouType.IgnoreWordsWithDigits = true;
            rapidSpellAsYouType.IgnoreXML = false;
            rapidSpellAsYouType.IncludeUserDictionaryInSuggestions = false;
            rapidSpellAsYouType.LanguageParser = Keyoti.RapidSpell.LanguageType.ENGLISH;
            rapidSpellAsYouType.LookIntoHyphenatedText = true;
            rapidSpellAsYouType.OptionsEnabled = true;
            rapidSpellAsYouType.OptionsFileName = "RapidSpell_UserSettings.xml";
            rapidSpellAsYouType.OptionsStorageLocation = Keyoti.RapidSpell.Options.UserOptions.StorageType.IsolatedStorage;
            rapidSpellAsYouType.RemoveDuplicateWordText = "Remove duplicate word";
            rapidSpellAsYouType.SeparateHyphenWords = false;
            rapidSpellAsYouType.ShowAddMenuOption = true;
            rapidSpellAsYouType.ShowCutCopyPasteMenuOnTextBoxBase = true;
            rapidSpellAsYouType.ShowSuggestionsContextMenu = true;
            rapidSpellAsYouType.ShowSuggestionsWhenTextIsSelected = false;
            rapidSpellAsYouType.SuggestionsMethod = Keyoti.RapidSpell.SuggestionsMethodType.HashingSuggestions;
            rapidSpellAsYouType.SuggestSplitWords = true;
            rapidSpellAsYouType.TextBoxBase = null;
            rapidSpellAsYouType.TextComponent = null;
            rapidSpellAsYouType.UnderlineColor = System.Drawing.Color.Red;
            rapidSpellAsYouType.UnderlineStyle = Keyoti.RapidSpell.UnderlineStyle.Wavy;
            rapidSpellAsYouType.UpdateAllTextBoxes = true;
            rapidSpellAsYouType.UserDictionaryFile = null;
            rapidSpellAsYouType.V2Parser = true;
            rapidSpellAsYouType.WarnDuplicates = true;
            // 
            // splitRevisions
            // 
            splitRevisions.Dock = DockStyle.Fill;
            splitRevisions.Enabled = false;
            splitRevisions.FixedPanel = FixedPanel.Panel2;
            splitRevisions.IsSplitterFixed = true;
            splitRevisions.Location = new System.Drawing.Point(0, 2);
            splitRevisions.Name = "splitRevisions";
            splitRevisions.Orientation = Orientation.Horizontal;
            // 
            // splitRevisions.Panel1
            // 
            splitRevisions.Panel1.Controls.Add(pnlGridRevisions);
            splitRevisions.Panel1.Controls.Add(pnlRevisionButtons);
            splitRevisions.Panel1MinSize = 100;
            // 
            // splitRevisions.Panel2
            // 
            splitRevisions.Panel2.Controls.Add(tabsRevisions);
            splitRevisions.Panel2.Padding = new Padding(6, 0, 4, 5);
            splitRevisions.Size = new System.Drawing.Size(640, 544);
            splitRevisions.SplitterDistance = 149;
            splitRevisions.TabIndex = 0;
            splitRevisions.UseSettingsSplitContainer = true;
            // 
            // tabsRevisions
            // 
            tabsRevisions.Controls.Add(tabRevision);
            tabsRevisions.Controls.Add(tabRelatedFiles);
            tabsRevisions.Dock = DockStyle.Fill;
            tabsRevisions.Location = new System.Drawing.Point(6, 0);
            tabsRevisions.Name = "tabsRevisions";
            tabsRevisions.SelectedIndex = 0;
            tabsRevisions.Size = new System.Drawing.Size(630, 386);
            tabsRevisions.TabIndex = 0;
            // 
            // tabRevision
            // 
            tabRevision.AutoScroll = true;
            tabRevision.Controls.Add(pnlRevision);
            tabRevision.Location = new System.Drawing.Point(4, 24);
            tabRevision.Name = "tabRevision";
            tabRevision.Padding = new Padding(0, 2, 2, 1);
            tabRevision.Size = new System.Drawing.Size(622, 358);
            tabRevision.TabIndex = 0;
            tabRevision.Text = "Revision";
            tabRevision.UseVisualStyleBackColor = true;
            // 
            // tabRelatedFiles
            // 
            tabRelatedFiles.AutoScroll = true;
            tabRelatedFiles.AutoScrollMinSize = new System.Drawing.Size(0, 350);
            tabRelatedFiles.Controls.Add(pnlRelatedFiles);
            tabRelatedFiles.Location = new System.Drawing.Point(4, 24);
            tabRelatedFiles.Name = "tabRelatedFiles";
            tabRelatedFiles.Padding = new Padding(0, 2, 2, 1);
            tabRelatedFiles.Size = new System.Drawing.Size(622, 358);
            tabRelatedFiles.TabIndex = 1;
            tabRelatedFiles.Text = "Related files";
            tabRelatedFiles.UseVisualStyleBackColor = true;
            // 
            // tabCustomProperties
            // 
            tabCustomProperties.AutoScroll = true;
            tabCustomProperties.Controls.Add(pnlCustomProperties);
            tabCustomProperties.Location = new System.Drawing.Point(4, 24);
            tabCustomProperties.Name = "tabCustomProperties";
            tabCustomProperties.Padding = new Padding(0, 2, 2, 1);
            tabCustomProperties.Size = new System.Drawing.Size(642, 545);
            tabCustomProperties.TabIndex = 6;
            tabCustomProperties.Text = "Custom properties";
            tabCustomProperties.UseVisualStyleBackColor = true;
            // 
            // tabDrawing
            // 
            tabDrawing.AutoScroll = true;
            tabDrawing.AutoScrollMinSize = new System.Drawing.Size(0, 322);
            tabDrawing.Controls.Add(pnlDrawing);
            tabDrawing.Location = new System.Drawing.Point(4, 24);
            tabDrawing.Name = "tabDrawing";
            tabDrawing.Padding = new Padding(0, 2, 2, 1);
            tabDrawing.Size = new System.Drawing.Size(642, 545);
            tabDrawing.TabIndex = 0;
            tabDrawing.Text = "Drawing";
            tabDrawing.UseVisualStyleBackColor = true;
            // 
            // tabFileInfo
            // 
            tabFileInfo.Controls.Add(pnlFileInfo);
            tabFileInfo.Location = new System.Drawing.Point(4, 24);
            tabFileInfo.Name = "tabFileInfo";
            tabFileInfo.Padding = new Padding(0, 2, 2, 1);
            tabFileInfo.Size = new System.Drawing.Size(642, 545);
            tabFileInfo.TabIndex = 2;
            tabFileInfo.Text = "File info";
            tabFileInfo.UseVisualStyleBackColor = true;
            // 
            // tabOperators
            // 
            tabOperators.AutoScroll = true;
            tabOperators.Controls.Add(ctlDrawingOperators);
            tabOperators.Location = new System.Drawing.Point(4, 24);
            tabOperators.Name = "tabOperators";
            tabOperators.Padding = new Padding(0, 2, 2, 1);
            tabOperators.Size = new System.Drawing.Size(642, 545);
            tabOperators.TabIndex = 1;
            tabOperators.Text = "Operators";
            tabOperators.UseVisualStyleBackColor = true;
            // 
            // tabOutIssueHistory
            // 
            tabOutIssueHistory.Controls.Add(pnlOutIssueHistory);
            tabOutIssueHistory.Location = new System.Drawing.Point(4, 24);
            tabOutIssueHistory.Name = "tabOutIssueHistory";
            tabOutIssueHistory.Padding = new Padding(0, 2, 2, 1);
            tabOutIssueHistory.Size = new System.Drawing.Size(642, 545);
            tabOutIssueHistory.TabIndex = 5;
            tabOutIssueHistory.Text = "Issues out";
            tabOutIssueHistory.UseVisualStyleBackColor = true;
            // 
            // tabRevisions
            // 
            tabRevisions.Controls.Add(splitRevisions);
            tabRevisions.Location = new System.Drawing.Point(4, 24);
            tabRevisions.Name = "tabRevisions";
            tabRevisions.Padding = new Padding(0, 2, 2, 1);
            tabRevisions.Size = new System.Drawing.Size(642, 545);
            tabRevisions.TabIndex = 4;
            tabRevisions.Text = "Revisions";
            tabRevisions.UseVisualStyleBackColor = true;
            // 
            // tabs
            // 
            tabs.Controls.Add(tabDrawing);
            tabs.Controls.Add(tabTagsNotes);
            tabs.Controls.Add(tabOperators);
            tabs.Controls.Add(tabFileInfo);
            tabs.Controls.Add(tabCustomProperties);
            tabs.Controls.Add(tabRevisions);
            tabs.Controls.Add(tabOutIssueHistory);
            tabs.Dock = DockStyle.Fill;
            tabs.Location = new System.Drawing.Point(0, 0);
            tabs.Name = "tabs";
            tabs.SelectedIndex = 0;
            tabs.Size = new System.Drawing.Size(650, 573);
            tabs.TabIndex = 0;
            // 
            // tabTagsNotes
            // 
            tabTagsNotes.Controls.Add(ctlTagsNotesEdit);
            tabTagsNotes.Location = new System.Drawing.Point(4, 24);
            tabTagsNotes.Name = "tabTagsNotes";
            tabTagsNotes.Padding = new Padding(0, 2, 2, 1);
            tabTagsNotes.Size = new System.Drawing.Size(642, 545);
            tabTagsNotes.TabIndex = 7;
            tabTagsNotes.Text = "Tags + notes";
            tabTagsNotes.UseVisualStyleBackColor = true;
            // 
            // cboTitle3
            // 
            cboTitle3.DisplayMember = "Title";
            cboTitle3.FormattingEnabled = true;
            cboTitle3.Location = new System.Drawing.Point(150, 234);
            cboTitle3.Margin = new Padding(3, 3, 0, 3);
            cboTitle3.Name = "cboTitle3";
            cboTitle3.Size = new System.Drawing.Size(400, 23);
            cboTitle3.TabIndex = 19;
            cboTitle3.ValueMember = "Title";
            // 
            // cboTitle4
            // 
            cboTitle4.DisplayMember = "Title";
            cboTitle4.FormattingEnabled = true;
            cboTitle4.Location = new System.Drawing.Point(150, 263);
            cboTitle4.Margin = new Padding(3, 3, 0, 3);
            cboTitle4.Name = "cboTitle4";
            cboTitle4.Size = new System.Drawing.Size(400, 23);
            cboTitle4.TabIndex = 23;
            cboTitle4.ValueMember = "Title";
            // 
            // ctlTagsNotesEdit
            // 
            ctlTagsNotesEdit.Dock = DockStyle.Fill;
            ctlTagsNotesEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlTagsNotesEdit.Location = new System.Drawing.Point(0, 2);
            ctlTagsNotesEdit.Name = "ctlTagsNotesEdit";
            ctlTagsNotesEdit.Padding = new Padding(0, 0, 0, 6);
            ctlTagsNotesEdit.Size = new System.Drawing.Size(640, 542);
            ctlTagsNotesEdit.TabIndex = 1;
            // 
            // ctlDrawingOperators
            // 
            ctlDrawingOperators.Dock = DockStyle.Top;
            ctlDrawingOperators.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlDrawingOperators.Location = new System.Drawing.Point(0, 2);
            ctlDrawingOperators.MinimumSize = new System.Drawing.Size(615, 1049);
            ctlDrawingOperators.Name = "ctlDrawingOperators";
            ctlDrawingOperators.Size = new System.Drawing.Size(623, 1049);
            ctlDrawingOperators.TabIndex = 0;
            // 
            // cboDescription
            // 
            cboDescription.FormattingEnabled = true;
            cboDescription.Location = new System.Drawing.Point(150, 93);
            cboDescription.Margin = new Padding(3, 3, 0, 3);
            cboDescription.MaxLength = 255;
            cboDescription.Name = "cboDescription";
            cboDescription.Size = new System.Drawing.Size(400, 23);
            cboDescription.TabIndex = 10;
            // 
            // cboComment
            // 
            cboComment.FormattingEnabled = true;
            cboComment.Location = new System.Drawing.Point(150, 64);
            cboComment.Margin = new Padding(3, 3, 0, 3);
            cboComment.MaxLength = 255;
            cboComment.Name = "cboComment";
            cboComment.Size = new System.Drawing.Size(400, 23);
            cboComment.TabIndex = 7;
            // 
            // cboClient
            // 
            cboClient.FormattingEnabled = true;
            cboClient.Location = new System.Drawing.Point(150, 35);
            cboClient.Margin = new Padding(3, 3, 0, 3);
            cboClient.MaxLength = 255;
            cboClient.Name = "cboClient";
            cboClient.Size = new System.Drawing.Size(400, 23);
            cboClient.TabIndex = 4;
            // 
            // cboClassification
            // 
            cboClassification.FormattingEnabled = true;
            cboClassification.Location = new System.Drawing.Point(150, 6);
            cboClassification.Margin = new Padding(3, 3, 0, 3);
            cboClassification.MaxLength = 255;
            cboClassification.Name = "cboClassification";
            cboClassification.Size = new System.Drawing.Size(400, 23);
            cboClassification.TabIndex = 1;
            // 
            // cboWorkflowStatus
            // 
            cboWorkflowStatus.FormattingEnabled = true;
            cboWorkflowStatus.Location = new System.Drawing.Point(150, 342);
            cboWorkflowStatus.Margin = new Padding(3, 3, 0, 3);
            cboWorkflowStatus.MaxLength = 255;
            cboWorkflowStatus.Name = "cboWorkflowStatus";
            cboWorkflowStatus.Size = new System.Drawing.Size(400, 23);
            cboWorkflowStatus.TabIndex = 28;
            // 
            // cboSubject
            // 
            cboSubject.FormattingEnabled = true;
            cboSubject.Location = new System.Drawing.Point(150, 313);
            cboSubject.Margin = new Padding(3, 3, 0, 3);
            cboSubject.MaxLength = 255;
            cboSubject.Name = "cboSubject";
            cboSubject.Size = new System.Drawing.Size(400, 23);
            cboSubject.TabIndex = 25;
            // 
            // cboRemark
            // 
            cboRemark.FormattingEnabled = true;
            cboRemark.Location = new System.Drawing.Point(150, 284);
            cboRemark.Margin = new Padding(3, 3, 0, 3);
            cboRemark.MaxLength = 255;
            cboRemark.Name = "cboRemark";
            cboRemark.Size = new System.Drawing.Size(400, 23);
            cboRemark.TabIndex = 22;
            // 
            // cboLabel
            // 
            cboLabel.FormattingEnabled = true;
            cboLabel.Location = new System.Drawing.Point(150, 151);
            cboLabel.Margin = new Padding(3, 3, 0, 3);
            cboLabel.MaxLength = 255;
            cboLabel.Name = "cboLabel";
            cboLabel.Size = new System.Drawing.Size(400, 23);
            cboLabel.TabIndex = 16;
            // 
            // cboIdentifier
            // 
            cboIdentifier.FormattingEnabled = true;
            cboIdentifier.Location = new System.Drawing.Point(150, 122);
            cboIdentifier.Margin = new Padding(3, 3, 0, 3);
            cboIdentifier.MaxLength = 255;
            cboIdentifier.Name = "cboIdentifier";
            cboIdentifier.Size = new System.Drawing.Size(400, 23);
            cboIdentifier.TabIndex = 13;
            // 
            // cboRevStatus
            // 
            cboRevStatus.FormattingEnabled = true;
            cboRevStatus.Location = new System.Drawing.Point(150, 93);
            cboRevStatus.Margin = new Padding(3, 3, 0, 3);
            cboRevStatus.Name = "cboRevStatus";
            cboRevStatus.Size = new System.Drawing.Size(400, 23);
            cboRevStatus.TabIndex = 10;
            // 
            // cboRevDescription
            // 
            cboRevDescription.FormattingEnabled = true;
            cboRevDescription.Location = new System.Drawing.Point(150, 122);
            cboRevDescription.Margin = new Padding(3, 3, 0, 3);
            cboRevDescription.Name = "cboRevDescription";
            cboRevDescription.Size = new System.Drawing.Size(400, 23);
            cboRevDescription.TabIndex = 14;
            // 
            // CtlDrawingEdit
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabs);
            Name = "CtlDrawingEdit";
            Size = new System.Drawing.Size(650, 573);
            ((ISupportInitialize)bindOutIssueHistory).EndInit();
            ((ISupportInitialize)bindRelatedFileOutIssueHistory).EndInit();
            ((ISupportInitialize)bindRelatedFiles).EndInit();
            ((ISupportInitialize)bindRevisions).EndInit();
            menuOpenRevision.ResumeLayout(false);
            menuPrintRevision.ResumeLayout(false);
            ((ISupportInitialize)ctlSheetNumber).EndInit();
            ((ISupportInitialize)ctlSheetTotal).EndInit();
            ((ISupportInitialize)errorProviderRevisions).EndInit();
            ((ISupportInitialize)ewiRelatedFiles).EndInit();
            ((ISupportInitialize)gridOutIssueHistory).EndInit();
            ((ISupportInitialize)gridRelatedFileOutIssueHistory).EndInit();
            ((ISupportInitialize)gridRelatedFiles).EndInit();
            ((ISupportInitialize)gridRevisions).EndInit();
            pnlCustomProperties.ResumeLayout(false);
            pnlCustomProperties.PerformLayout();
            pnlDrawing.ResumeLayout(false);
            pnlDrawing.PerformLayout();
            pnlFileInfo.ResumeLayout(false);
            pnlFileInfo.PerformLayout();
            pnlGridRevisions.ResumeLayout(false);
            pnlOutIssueHistory.ResumeLayout(false);
            pnlRelatedFileOutIssueHistory.ResumeLayout(false);
            pnlRelatedFiles.ResumeLayout(false);
            pnlRelatedFilesGrid.ResumeLayout(false);
            pnlRelatedFilesButtons.ResumeLayout(false);
            pnlRelatedFilesEdit.ResumeLayout(false);
            pnlRelatedFilesEdit.PerformLayout();
            pnlRevision.ResumeLayout(false);
            pnlRevision.PerformLayout();
            pnlRevisionButtons.ResumeLayout(false);
            splitRevisions.Panel1.ResumeLayout(false);
            splitRevisions.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitRevisions).EndInit();
            splitRevisions.ResumeLayout(false);
            tabsRevisions.ResumeLayout(false);
            tabRevision.ResumeLayout(false);
            tabRelatedFiles.ResumeLayout(false);
            tabCustomProperties.ResumeLayout(false);
            tabDrawing.ResumeLayout(false);
            tabFileInfo.ResumeLayout(false);
            tabOperators.ResumeLayout(false);
            tabOutIssueHistory.ResumeLayout(false);
            tabRevisions.ResumeLayout(false);
            tabs.ResumeLayout(false);
            tabTagsNotes.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        #endregion
    }
}

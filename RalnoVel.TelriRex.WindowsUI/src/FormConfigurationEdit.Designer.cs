namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormConfigurationEdit : FormDockBaseEdit
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigurationEdit));
            helpProvider = new System.Windows.Forms.HelpProvider();
            btnBrowseProjectReport = new System.Windows.Forms.BtnLightweight();
            lblProjectTemplateFolder = new System.Windows.Forms.LblLabel();
            btnClearReportsFolder = new System.Windows.Forms.BtnLightweight();
            lblOutlookAutomaticSignatures = new System.Windows.Forms.LblLabel();
            lblSingleLetterRevisionCodePrefix = new System.Windows.Forms.LblLabel();
            txtSingleLetterRevisionCodePrefix = new System.Windows.Forms.TxtTextBox();
            cboForTenderRevisionCodeType = new System.Windows.Forms.CboComboBox();
            lblForTenderRevisionCodeType = new System.Windows.Forms.LblLabel();
            cboPreliminaryRevisionCodeType = new System.Windows.Forms.CboComboBox();
            lblPreliminaryRevisionCodeType = new System.Windows.Forms.LblLabel();
            lblAlternativeRevisionCodeSeed = new System.Windows.Forms.LblLabel();
            txtAlternativeRevisionCodeSeed = new System.Windows.Forms.TxtTextBox();
            lblOperatorAliases = new System.Windows.Forms.LblHeadingMed();
            lblDefaultPublicIssueOperators = new System.Windows.Forms.LblHeadingMed();
            txtJobDrawingsFolder = new System.Windows.Forms.TxtTextBox();
            cboJobDrawingsFolder = new System.Windows.Forms.CboComboBox();
            lblJobDrawingsFolder = new System.Windows.Forms.LblLabel();
            cboServerDriveLetter = new System.Windows.Forms.CboComboBox();
            chkMapServerDrive = new System.Windows.Forms.ChkCheckBox();
            lblServerFolder = new System.Windows.Forms.LblLabel();
            lblServer = new System.Windows.Forms.LblHeadingMed();
            cboProjectDriveLetter = new System.Windows.Forms.CboComboBox();
            chkMapProjectDrive = new System.Windows.Forms.ChkCheckBox();
            lblProject = new System.Windows.Forms.LblHeadingMed();
            txtIssueFolder = new System.Windows.Forms.TxtTextBox();
            cboIssueFolder = new System.Windows.Forms.CboComboBox();
            txtProjectReportFolder = new System.Windows.Forms.TxtTextBox();
            cboProjectReportFolderType = new System.Windows.Forms.CboComboBox();
            lblProjectReportsFolder = new System.Windows.Forms.LblLabel();
            lblIssueFolder = new System.Windows.Forms.LblLabel();
            chkConstructionRevsDisplayForTender = new System.Windows.Forms.ChkCheckBox();
            chkConstructionRevsDisplayForApproval = new System.Windows.Forms.ChkCheckBox();
            lblForConstructionRevisionsDisplay = new System.Windows.Forms.LblLabel();
            chkConstructionRevsDisplayPreliminary = new System.Windows.Forms.ChkCheckBox();
            lblRevisionCodeEg = new System.Windows.Forms.LblLabel();
            lblRevisionCode = new System.Windows.Forms.LblLabel();
            cboRevisionCodeSuffix = new System.Windows.Forms.CboComboBox();
            cboRevisionCodePrefix = new System.Windows.Forms.CboComboBox();
            lblRevisionCodeSuffix = new System.Windows.Forms.LblLabel();
            lblRevisionCodePrefix = new System.Windows.Forms.LblLabel();
            lblAsBuiltRevisionsDisplay = new System.Windows.Forms.LblLabel();
            ctlDisplayAllPublicIssueHistoryLines = new System.Windows.Forms.CtlRadioButton();
            ctlDisplayOnlyAsBuiltRevision = new System.Windows.Forms.CtlRadioButton();
            txtStaticRedundantRevisionCode = new System.Windows.Forms.TxtTextBox();
            chkIsStaticRedundantRevisionCode = new System.Windows.Forms.ChkCheckBox();
            txtStaticAsBuiltRevisionCode = new System.Windows.Forms.TxtTextBox();
            lblStaticRevisionCodes = new System.Windows.Forms.LblLabel();
            chkIsStaticAsBuiltRevisionCode = new System.Windows.Forms.ChkCheckBox();
            lblNewRevsDefaultTo = new System.Windows.Forms.LblLabel();
            ctlNewRevsDefaultToWorkInProgress = new System.Windows.Forms.CtlRadioButton();
            ctlNewRevsDefaultToCurrentType = new System.Windows.Forms.CtlRadioButton();
            lblCurrentRevisionType = new System.Windows.Forms.LblLabel();
            lblRevisionLettersToOmit = new System.Windows.Forms.LblLabel();
            txtRevisionLettersToOmit = new System.Windows.Forms.TxtTextBox();
            lblWorkInProgressChar = new System.Windows.Forms.LblLabel();
            lblCheckApprovedChar = new System.Windows.Forms.LblLabel();
            txtWorkInProgressChar = new System.Windows.Forms.TxtTextBox();
            txtCheckApprovedChar = new System.Windows.Forms.TxtTextBox();
            txtCheckPrintChar = new System.Windows.Forms.TxtTextBox();
            lblCheckPrintChar = new System.Windows.Forms.LblLabel();
            lblPreviewHandler = new System.Windows.Forms.LblHeadingMed();
            lblAutoCAD = new System.Windows.Forms.LblHeadingMed();
            lblEmailAccount = new System.Windows.Forms.LblHeadingMed();
            lblWebPortal = new System.Windows.Forms.LblHeadingMed();
            lblOutIssues = new System.Windows.Forms.LblHeadingMed();
            cboApprovalRevisionCodeType = new System.Windows.Forms.CboComboBox();
            lblApprovalRevisionCodeType = new System.Windows.Forms.LblLabel();
            txtApprovalRevPrefix = new System.Windows.Forms.TxtTextBox();
            cboApprovalRevMinDigits = new System.Windows.Forms.CboComboBox();
            lblApprovalRevMinDigits = new System.Windows.Forms.LblLabel();
            lblApprovalRevStartAt = new System.Windows.Forms.LblLabel();
            lblApprovalRevPrefixEg = new System.Windows.Forms.LblLabel();
            lblConstructionRevPrefixEg = new System.Windows.Forms.LblLabel();
            lblConstructionRevStartAt = new System.Windows.Forms.LblLabel();
            cboConstructionRevMinDigits = new System.Windows.Forms.CboComboBox();
            lblConstructionRevMinDigits = new System.Windows.Forms.LblLabel();
            txtConstructionRevPrefix = new System.Windows.Forms.TxtTextBox();
            cboConstructionRevisionCodeType = new System.Windows.Forms.CboComboBox();
            lblConstructionRevisionCodeType = new System.Windows.Forms.LblLabel();
            lblDrawingDisplayNames = new System.Windows.Forms.LblHeadingMed();
            lblEmailBox = new System.Windows.Forms.LblHeadingMed();
            lblJobsFolder = new System.Windows.Forms.LblLabel();
            cboJobsFolder = new System.Windows.Forms.CboComboBox();
            txtJobsFolder = new System.Windows.Forms.TxtTextBox();
            lblImportDocuments = new System.Windows.Forms.LblHeadingMed();
            lblDocumentRevisionDisplayNames = new System.Windows.Forms.LblHeadingMed();
            tabs = new System.Windows.Forms.TabControlWithoutTabs();
            tabDrawingRevision = new System.Windows.Forms.TabPage();
            pnlDrawingRevision = new System.Windows.Forms.Panel();
            lblOtherOptions = new System.Windows.Forms.LblHeadingMed();
            pnlConstructionNumeric = new System.Windows.Forms.Panel();
            ctlConstructionRevStartAtOne = new System.Windows.Forms.CtlRadioButtonLightweight();
            ctlConstructionRevStartAtZero = new System.Windows.Forms.CtlRadioButtonLightweight();
            lblConstructionNumericRevisions = new System.Windows.Forms.LblHeadingSml();
            lblConstructionRevPrefix = new System.Windows.Forms.LblLabel();
            lblForConstruction = new System.Windows.Forms.LblHeadingMed();
            pnlApprovalNumeric = new System.Windows.Forms.Panel();
            ctlApprovalRevStartAtOne = new System.Windows.Forms.CtlRadioButtonLightweight();
            ctlApprovalRevStartAtZero = new System.Windows.Forms.CtlRadioButtonLightweight();
            lblApprovalNumericRevisions = new System.Windows.Forms.LblHeadingSml();
            lblApprovalRevPrefix = new System.Windows.Forms.LblLabel();
            lblForApproval = new System.Windows.Forms.LblHeadingMed();
            lblForTender = new System.Windows.Forms.LblHeadingMed();
            lblPreliminary = new System.Windows.Forms.LblHeadingMed();
            lblRevisionOptions = new System.Windows.Forms.LblHeadingLrg();
            ctlDrawingNameFormat = new RalnoVel.TelriRex.WindowsUI.Controls.CtlDrawingNameFormat();
            ctlDrawingPlotNameFormat = new RalnoVel.TelriRex.WindowsUI.Controls.CtlDrawingPlotNameFormat();
            pnlNewRevsDefaultToCurrentType = new System.Windows.Forms.Panel();
            pnlAsBuiltRevisions = new System.Windows.Forms.Panel();
            tabFolders = new System.Windows.Forms.TabPage();
            pnlFolders = new System.Windows.Forms.Panel();
            ctlJobTemplateFolder = new Dravidor.Cooperative.WindowsUI.CtlFolderEditor();
            ctlStandardsTemplateFolder = new Dravidor.Cooperative.WindowsUI.CtlFolderEditor();
            ctlStandardsFolder = new Dravidor.Cooperative.WindowsUI.CtlFolderEditor();
            ctlServerFolder = new Dravidor.Cooperative.WindowsUI.CtlFolderEditor();
            ctlProjectTemplateFolder = new Dravidor.Cooperative.WindowsUI.CtlFolderEditor();
            btnBrowseSuperseded = new System.Windows.Forms.BtnLightweight();
            btnBrowseReport = new System.Windows.Forms.BtnLightweight();
            lblStandardsFolder = new System.Windows.Forms.LblLabel();
            lblSupersededFolder = new System.Windows.Forms.LblLabel();
            btnClearSupersededFolder = new System.Windows.Forms.BtnLightweight();
            btnClearJobReportsFolder = new System.Windows.Forms.BtnLightweight();
            lblJobReportsFolder = new System.Windows.Forms.LblLabel();
            cboJobReportsFolderType = new System.Windows.Forms.CboComboBox();
            txtJobReportFolder = new System.Windows.Forms.TxtTextBox();
            cboSupersededFolderType = new System.Windows.Forms.CboComboBox();
            txtSupersededFolder = new System.Windows.Forms.TxtTextBox();
            lblJobTemplateFolder = new System.Windows.Forms.LblLabel();
            cboJobDriveLetter = new System.Windows.Forms.CboComboBox();
            chkMapJobDrive = new System.Windows.Forms.ChkCheckBox();
            lblJob = new System.Windows.Forms.LblHeadingMed();
            cboStandardsDriveLetter = new System.Windows.Forms.CboComboBox();
            chkMapStandardsDrive = new System.Windows.Forms.ChkCheckBox();
            lblStandardsTemplateFolder = new System.Windows.Forms.LblLabel();
            lblStandards = new System.Windows.Forms.LblHeadingMed();
            tabOperators = new System.Windows.Forms.TabPage();
            pnlOperators = new System.Windows.Forms.Panel();
            lblVerifiedBy = new System.Windows.Forms.LblLabel();
            lblDrawnByOperator = new System.Windows.Forms.LblLabel();
            cboVerifiedByOperator = new System.Windows.Forms.CboComboBox();
            bindVerifiedByOperator = new System.Windows.Forms.BindingSource(components);
            lblCheckedByUser = new System.Windows.Forms.LblLabel();
            txtAuthorisedByAlias = new System.Windows.Forms.TxtTextBox();
            cboDrawnByOperator = new System.Windows.Forms.CboComboBox();
            bindDrawnByOperator = new System.Windows.Forms.BindingSource(components);
            lblAuthorisedByAlias = new System.Windows.Forms.LblLabel();
            cboCheckedByOperator = new System.Windows.Forms.CboComboBox();
            bindCheckedByOperator = new System.Windows.Forms.BindingSource(components);
            txtDirectedByAlias = new System.Windows.Forms.TxtTextBox();
            cboApprovedByOperator = new System.Windows.Forms.CboComboBox();
            bindApprovedByOperator = new System.Windows.Forms.BindingSource(components);
            lblDirectedByAlias = new System.Windows.Forms.LblLabel();
            lblApprovedByUser = new System.Windows.Forms.LblLabel();
            txtVerifiedByAlias = new System.Windows.Forms.TxtTextBox();
            lblDrawnByAlias = new System.Windows.Forms.LblLabel();
            lblVerifiedByAlias = new System.Windows.Forms.LblLabel();
            txtDrawnByAlias = new System.Windows.Forms.TxtTextBox();
            txtDesignedByAlias = new System.Windows.Forms.TxtTextBox();
            lblDesignedByAlias = new System.Windows.Forms.LblLabel();
            lblCheckedByAlias = new System.Windows.Forms.LblLabel();
            txtApprovedByAlias = new System.Windows.Forms.TxtTextBox();
            txtCheckedByAlias = new System.Windows.Forms.TxtTextBox();
            lblApprovedByAlias = new System.Windows.Forms.LblLabel();
            tabStatusDescriptions = new System.Windows.Forms.TabPage();
            pnlStatusDescriptions = new System.Windows.Forms.Panel();
            txtWorkInProgressStatus = new System.Windows.Forms.TxtTextBox();
            txtPreliminaryStatus = new System.Windows.Forms.TxtTextBox();
            txtAsBuiltStatus = new System.Windows.Forms.TxtTextBox();
            lblPreliminaryStatus = new System.Windows.Forms.LblLabel();
            txtForConstructionStatus = new System.Windows.Forms.TxtTextBox();
            txtForTenderStatus = new System.Windows.Forms.TxtTextBox();
            lblForConstructionStatus = new System.Windows.Forms.LblLabel();
            lblForTenderStatus = new System.Windows.Forms.LblLabel();
            lblForApprovalStatus = new System.Windows.Forms.LblLabel();
            lblNotForConstruction = new System.Windows.Forms.LblLabel();
            lblAsBuiltStatus = new System.Windows.Forms.LblLabel();
            txtNotForConstruction = new System.Windows.Forms.TxtTextBox();
            txtForApprovalStatus = new System.Windows.Forms.TxtTextBox();
            lblRedundantStatus = new System.Windows.Forms.LblLabel();
            txtCheckPrintSuffixStatus = new System.Windows.Forms.TxtTextBox();
            txtRedundantStatus = new System.Windows.Forms.TxtTextBox();
            lblWorkInProgressStatus = new System.Windows.Forms.LblLabel();
            lblCheckApprovedSuffixPreview = new System.Windows.Forms.LblLabel();
            lblCheckPrintSuffixStatus = new System.Windows.Forms.LblLabel();
            txtCheckApprovedSuffixPreview = new System.Windows.Forms.TxtTextBox();
            txtCheckApprovedSuffixStatus = new System.Windows.Forms.TxtTextBox();
            lblCheckPrintSuffixPreview = new System.Windows.Forms.LblLabel();
            lblCheckApprovedSuffixStatus = new System.Windows.Forms.LblLabel();
            txtCheckPrintSuffixPreview = new System.Windows.Forms.TxtTextBox();
            tabCustomProperties = new System.Windows.Forms.TabPage();
            pnlCustomProperties = new System.Windows.Forms.Panel();
            txtDrawingWorkflowStatusDisplayName = new System.Windows.Forms.TxtTextBox();
            lblDrawingWorkflowStatusDisplayName = new System.Windows.Forms.LblLabel();
            lblDocumentRevisionAlternativeCodeDisplayName = new System.Windows.Forms.LblLabel();
            txtDrawingSubjectDisplayName = new System.Windows.Forms.TxtTextBox();
            txtDocumentRevisionAlternativeCodeDisplayName = new System.Windows.Forms.TxtTextBox();
            lblDrawingSubjectDisplayName = new System.Windows.Forms.LblLabel();
            lblDocumentRevisionTransmittalNumberDisplayName = new System.Windows.Forms.LblLabel();
            txtDrawingRemarkDisplayName = new System.Windows.Forms.TxtTextBox();
            txtDocumentRevisionCommentDisplayName = new System.Windows.Forms.TxtTextBox();
            lblDrawingRemarkDisplayName = new System.Windows.Forms.LblLabel();
            txtDocumentRevisionTransmittalNumberDisplayName = new System.Windows.Forms.TxtTextBox();
            txtDrawingMultilineTextDisplayName = new System.Windows.Forms.TxtTextBox();
            lblDocumentRevisionCommentDisplayName = new System.Windows.Forms.LblLabel();
            lblDrawingMultilineTextDisplayName = new System.Windows.Forms.LblLabel();
            lblDrawingCommentDisplayName = new System.Windows.Forms.LblLabel();
            txtDrawingLabelDisplayName = new System.Windows.Forms.TxtTextBox();
            txtDrawingClientDisplayName = new System.Windows.Forms.TxtTextBox();
            lblDrawingLabelDisplayName = new System.Windows.Forms.LblLabel();
            txtDrawingCommentDisplayName = new System.Windows.Forms.TxtTextBox();
            txtDrawingIdentifierDisplayName = new System.Windows.Forms.TxtTextBox();
            lblDrawingClientDisplayName = new System.Windows.Forms.LblLabel();
            lblDrawingClassificationDisplayName = new System.Windows.Forms.LblLabel();
            lblDrawingDescriptionDisplayName = new System.Windows.Forms.LblLabel();
            lblDrawingIdentifierDisplayName = new System.Windows.Forms.LblLabel();
            txtDrawingDescriptionDisplayName = new System.Windows.Forms.TxtTextBox();
            txtDrawingClassificationDisplayName = new System.Windows.Forms.TxtTextBox();
            tabIssuesOut = new System.Windows.Forms.TabPage();
            pnlEmail = new System.Windows.Forms.Panel();
            ctlOutIssueAdviceOutlookTemplate = new Dravidor.Cooperative.WindowsUI.CtlFileNameEditor();
            txtWebPortalUrl = new System.Windows.Forms.TxtTextBox();
            lblWebPortalUrl = new System.Windows.Forms.LblLabel();
            txtWebServiceUrl = new System.Windows.Forms.TxtTextBox();
            lblWebServiceUrl = new System.Windows.Forms.LblLabel();
            txtWebServiceUserName = new System.Windows.Forms.TxtTextBox();
            lblWebServiceUserName = new System.Windows.Forms.LblLabel();
            txtWebServicePassword = new System.Windows.Forms.TxtTextBox();
            lblWebServicePassword = new System.Windows.Forms.LblLabel();
            txtEmail = new System.Windows.Forms.TxtTextBox();
            btnEnableAutomaticSignatures = new System.Windows.Forms.LinkLabel();
            lblEmail = new System.Windows.Forms.LblLabel();
            btnDisableAutomaticSignatures = new System.Windows.Forms.LinkLabel();
            txtEmailName = new System.Windows.Forms.TxtTextBox();
            lblDisplayName = new System.Windows.Forms.LblLabel();
            txtEmailUserName = new System.Windows.Forms.TxtTextBox();
            lblOutIssueAdviceOutlookTemplate = new System.Windows.Forms.LblLabel();
            lblEmailUserName = new System.Windows.Forms.LblLabel();
            txtEmailPassword = new System.Windows.Forms.TxtTextBox();
            lblEmailPassword = new System.Windows.Forms.LblLabel();
            lblOutIssueEmailType = new System.Windows.Forms.LblLabel();
            txtSmtpServer = new System.Windows.Forms.TxtTextBox();
            cboOutIssueEmailType = new System.Windows.Forms.CboComboBox();
            lblSmtpServer = new System.Windows.Forms.LblLabel();
            tabCompanyLogo = new System.Windows.Forms.TabPage();
            pnlReports = new System.Windows.Forms.Panel();
            ctlCompanyLogoFileName = new Dravidor.Cooperative.WindowsUI.CtlFileNameEditor();
            lblCompanyLogoFileName = new System.Windows.Forms.LblLabel();
            tabMiscellaneous = new System.Windows.Forms.TabPage();
            pnlMiscellaneous = new System.Windows.Forms.Panel();
            lblImportDocumentExcludeFolders = new System.Windows.Forms.LblLabel();
            ctlImportDocumentExcludeFolders = new CtlFolderNamesEdit();
            ctlImportDocumentIncludeFileTypes = new CtlFileExtensionsEdit();
            lblImportDocumentIncludeFileTypes = new System.Windows.Forms.LblLabel();
            ctlPreviewHandlerAssociationsText = new CtlFileExtensionsEdit();
            txtEmailBoxFolderName = new System.Windows.Forms.TxtTextBox();
            lblEmailBoxFolderName = new System.Windows.Forms.LblLabel();
            lblBorderLayerName = new System.Windows.Forms.LblLabel();
            lblPreviewHandlerAssociationsText = new System.Windows.Forms.LblLabel();
            txtBorderLayerName = new System.Windows.Forms.TxtTextBox();
            chkEnableSteelDetailerOptions = new System.Windows.Forms.ChkCheckBox();
            chkEnableDwfOptions = new System.Windows.Forms.ChkCheckBox();
            bindEmail = new System.Windows.Forms.BindingSource(components);
            bindPhone = new System.Windows.Forms.BindingSource(components);
            bindFax = new System.Windows.Forms.BindingSource(components);
            bindAddress = new System.Windows.Forms.BindingSource(components);
            toolTip = new System.Windows.Forms.ToolTip(components);
            dlgBrowse = new System.Windows.Forms.FolderBrowserDialog();
            dragDropperSupersededFolder = new System.Windows.Forms.FileDragDropper();
            dragDropperIssueFolder = new System.Windows.Forms.FileDragDropper();
            dragDropperReportFolder = new System.Windows.Forms.FileDragDropper();
            dragDropperProjectReportFolder = new System.Windows.Forms.FileDragDropper();
            dragDropperStandardsFolder = new System.Windows.Forms.FileDragDropper();
            dragDropperJobStandardFolder = new System.Windows.Forms.FileDragDropper();
            dragDropperStandardsStandardFolder = new System.Windows.Forms.FileDragDropper();
            tabControlPageSelector = new System.Windows.Forms.TabControlPageSelector();
            pnlLeft = new System.Windows.Forms.Panel();
            pnlTabs = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)bindObject).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ewiProvider).BeginInit();
            pnlMain.SuspendLayout();
            tabs.SuspendLayout();
            tabDrawingRevision.SuspendLayout();
            pnlDrawingRevision.SuspendLayout();
            pnlConstructionNumeric.SuspendLayout();
            pnlApprovalNumeric.SuspendLayout();
            pnlNewRevsDefaultToCurrentType.SuspendLayout();
            pnlAsBuiltRevisions.SuspendLayout();
            tabFolders.SuspendLayout();
            pnlFolders.SuspendLayout();
            tabOperators.SuspendLayout();
            pnlOperators.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bindVerifiedByOperator).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindDrawnByOperator).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindCheckedByOperator).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindApprovedByOperator).BeginInit();
            tabStatusDescriptions.SuspendLayout();
            pnlStatusDescriptions.SuspendLayout();
            tabCustomProperties.SuspendLayout();
            pnlCustomProperties.SuspendLayout();
            tabIssuesOut.SuspendLayout();
            pnlEmail.SuspendLayout();
            tabCompanyLogo.SuspendLayout();
            pnlReports.SuspendLayout();
            tabMiscellaneous.SuspendLayout();
            pnlMiscellaneous.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bindEmail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindPhone).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindFax).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindAddress).BeginInit();
            pnlLeft.SuspendLayout();
            pnlTabs.SuspendLayout();
            SuspendLayout();
            // 
            // bindObject
            // 
            bindObject.DataSource = typeof(Business.Configuration);
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(pnlTabs);
            pnlMain.Controls.Add(pnlLeft);
            pnlMain.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            pnlMain.Size = new System.Drawing.Size(964, 646);
            // 
            // pnlBottomBaseDialog
            // 
            pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
            pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
            // 
            // btnBrowseProjectReport
            // 
            btnBrowseProjectReport.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", bindObject, "IsProjectReportFolderAbsolute", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            helpProvider.SetHelpKeyword(btnBrowseProjectReport, "");
            helpProvider.SetHelpString(btnBrowseProjectReport, "");
            btnBrowseProjectReport.Image = Properties.Resources.Browse16;
            btnBrowseProjectReport.IsLightweight = true;
            btnBrowseProjectReport.Location = new System.Drawing.Point(550, 204);
            btnBrowseProjectReport.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            btnBrowseProjectReport.Name = "btnBrowseProjectReport";
            btnBrowseProjectReport.Size = new System.Drawing.Size(23, 23);
            btnBrowseProjectReport.TabIndex = 11;
            toolTip.SetToolTip(btnBrowseProjectReport, "Browse project reports");
            btnBrowseProjectReport.Click += BrowseProjectReportFolder;
            // 
            // lblProjectTemplateFolder
            // 
            lblProjectTemplateFolder.AutoSize = true;
            helpProvider.SetHelpKeyword(lblProjectTemplateFolder, "");
            helpProvider.SetHelpString(lblProjectTemplateFolder, "");
            lblProjectTemplateFolder.Location = new System.Drawing.Point(3, 31);
            lblProjectTemplateFolder.Name = "lblProjectTemplateFolder";
            lblProjectTemplateFolder.Size = new System.Drawing.Size(93, 30);
            lblProjectTemplateFolder.TabIndex = 1;
            lblProjectTemplateFolder.Text = "Template folder:\r\n(optional)";
            toolTip.SetToolTip(lblProjectTemplateFolder, "When a new project is created, you have the option to copy all folders\r\nand files from the project template folder into the new project's folder.");
            // 
            // btnClearReportsFolder
            // 
            helpProvider.SetHelpKeyword(btnClearReportsFolder, "");
            helpProvider.SetHelpString(btnClearReportsFolder, "");
            btnClearReportsFolder.Image = Properties.Resources.Cancel16;
            btnClearReportsFolder.IsLightweight = true;
            btnClearReportsFolder.Location = new System.Drawing.Point(573, 205);
            btnClearReportsFolder.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            btnClearReportsFolder.Name = "btnClearReportsFolder";
            btnClearReportsFolder.Size = new System.Drawing.Size(23, 23);
            btnClearReportsFolder.TabIndex = 12;
            toolTip.SetToolTip(btnClearReportsFolder, "Clear reports folder");
            btnClearReportsFolder.Click += ClearReportsFolder;
            // 
            // lblOutlookAutomaticSignatures
            // 
            lblOutlookAutomaticSignatures.AutoSize = true;
            helpProvider.SetHelpKeyword(lblOutlookAutomaticSignatures, "");
            helpProvider.SetHelpString(lblOutlookAutomaticSignatures, "");
            lblOutlookAutomaticSignatures.Location = new System.Drawing.Point(3, 475);
            lblOutlookAutomaticSignatures.Margin = new System.Windows.Forms.Padding(3, 15, 0, 0);
            lblOutlookAutomaticSignatures.Name = "lblOutlookAutomaticSignatures";
            lblOutlookAutomaticSignatures.Size = new System.Drawing.Size(339, 15);
            lblOutlookAutomaticSignatures.TabIndex = 24;
            lblOutlookAutomaticSignatures.Text = "Outlook automatic signatures on templates and custom forms:";
            toolTip.SetToolTip(lblOutlookAutomaticSignatures, resources.GetString("lblOutlookAutomaticSignatures.ToolTip"));
            // 
            // lblSingleLetterRevisionCodePrefix
            // 
            lblSingleLetterRevisionCodePrefix.AutoSize = true;
            helpProvider.SetHelpKeyword(lblSingleLetterRevisionCodePrefix, "revision-options.htm");
            helpProvider.SetHelpNavigator(lblSingleLetterRevisionCodePrefix, System.Windows.Forms.HelpNavigator.Topic);
            lblSingleLetterRevisionCodePrefix.Location = new System.Drawing.Point(3, 765);
            lblSingleLetterRevisionCodePrefix.Name = "lblSingleLetterRevisionCodePrefix";
            helpProvider.SetShowHelp(lblSingleLetterRevisionCodePrefix, true);
            lblSingleLetterRevisionCodePrefix.Size = new System.Drawing.Size(106, 15);
            lblSingleLetterRevisionCodePrefix.TabIndex = 38;
            lblSingleLetterRevisionCodePrefix.Text = "Single-letter prefix:";
            toolTip.SetToolTip(lblSingleLetterRevisionCodePrefix, "Some offices require single-letter revisions to be\r\npreceded by a specific character in file names,\r\nsuch as zero, to make files sort in a certain way.");
            // 
            // txtSingleLetterRevisionCodePrefix
            // 
            helpProvider.SetHelpKeyword(txtSingleLetterRevisionCodePrefix, "revision-options.htm");
            helpProvider.SetHelpNavigator(txtSingleLetterRevisionCodePrefix, System.Windows.Forms.HelpNavigator.Topic);
            txtSingleLetterRevisionCodePrefix.Location = new System.Drawing.Point(150, 762);
            txtSingleLetterRevisionCodePrefix.MaxLength = 4;
            txtSingleLetterRevisionCodePrefix.Name = "txtSingleLetterRevisionCodePrefix";
            helpProvider.SetShowHelp(txtSingleLetterRevisionCodePrefix, true);
            txtSingleLetterRevisionCodePrefix.Size = new System.Drawing.Size(50, 23);
            txtSingleLetterRevisionCodePrefix.TabIndex = 39;
            toolTip.SetToolTip(txtSingleLetterRevisionCodePrefix, "Some offices require single-letter revisions to be\r\npreceded by a specific character in file names,\r\nsuch as zero, to make files sort in a certain way.");
            // 
            // cboForTenderRevisionCodeType
            // 
            cboForTenderRevisionCodeType.DisplayMember = "Display";
            cboForTenderRevisionCodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboForTenderRevisionCodeType.FormattingEnabled = true;
            helpProvider.SetHelpKeyword(cboForTenderRevisionCodeType, "revision-options.htm");
            helpProvider.SetHelpNavigator(cboForTenderRevisionCodeType, System.Windows.Forms.HelpNavigator.Topic);
            helpProvider.SetHelpString(cboForTenderRevisionCodeType, "");
            cboForTenderRevisionCodeType.Location = new System.Drawing.Point(150, 337);
            cboForTenderRevisionCodeType.Name = "cboForTenderRevisionCodeType";
            helpProvider.SetShowHelp(cboForTenderRevisionCodeType, true);
            cboForTenderRevisionCodeType.Size = new System.Drawing.Size(230, 23);
            cboForTenderRevisionCodeType.TabIndex = 20;
            toolTip.SetToolTip(cboForTenderRevisionCodeType, "For tender revision code type");
            cboForTenderRevisionCodeType.ValueMember = "Value";
            // 
            // lblForTenderRevisionCodeType
            // 
            lblForTenderRevisionCodeType.AutoSize = true;
            helpProvider.SetHelpKeyword(lblForTenderRevisionCodeType, "revision-options.htm");
            helpProvider.SetHelpNavigator(lblForTenderRevisionCodeType, System.Windows.Forms.HelpNavigator.Topic);
            lblForTenderRevisionCodeType.Location = new System.Drawing.Point(3, 340);
            lblForTenderRevisionCodeType.Name = "lblForTenderRevisionCodeType";
            helpProvider.SetShowHelp(lblForTenderRevisionCodeType, true);
            lblForTenderRevisionCodeType.Size = new System.Drawing.Size(109, 15);
            lblForTenderRevisionCodeType.TabIndex = 19;
            lblForTenderRevisionCodeType.Text = "Revision code type:";
            toolTip.SetToolTip(lblForTenderRevisionCodeType, "For tender revision code type");
            // 
            // cboPreliminaryRevisionCodeType
            // 
            cboPreliminaryRevisionCodeType.DisplayMember = "Display";
            cboPreliminaryRevisionCodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboPreliminaryRevisionCodeType.FormattingEnabled = true;
            helpProvider.SetHelpKeyword(cboPreliminaryRevisionCodeType, "revision-options.htm");
            helpProvider.SetHelpNavigator(cboPreliminaryRevisionCodeType, System.Windows.Forms.HelpNavigator.Topic);
            helpProvider.SetHelpString(cboPreliminaryRevisionCodeType, "");
            cboPreliminaryRevisionCodeType.Location = new System.Drawing.Point(150, 275);
            cboPreliminaryRevisionCodeType.Name = "cboPreliminaryRevisionCodeType";
            helpProvider.SetShowHelp(cboPreliminaryRevisionCodeType, true);
            cboPreliminaryRevisionCodeType.Size = new System.Drawing.Size(230, 23);
            cboPreliminaryRevisionCodeType.TabIndex = 17;
            toolTip.SetToolTip(cboPreliminaryRevisionCodeType, "Preliminary revision code type");
            cboPreliminaryRevisionCodeType.ValueMember = "Value";
            // 
            // lblPreliminaryRevisionCodeType
            // 
            lblPreliminaryRevisionCodeType.AutoSize = true;
            helpProvider.SetHelpKeyword(lblPreliminaryRevisionCodeType, "revision-options.htm");
            helpProvider.SetHelpNavigator(lblPreliminaryRevisionCodeType, System.Windows.Forms.HelpNavigator.Topic);
            lblPreliminaryRevisionCodeType.Location = new System.Drawing.Point(3, 278);
            lblPreliminaryRevisionCodeType.Name = "lblPreliminaryRevisionCodeType";
            helpProvider.SetShowHelp(lblPreliminaryRevisionCodeType, true);
            lblPreliminaryRevisionCodeType.Size = new System.Drawing.Size(109, 15);
            lblPreliminaryRevisionCodeType.TabIndex = 16;
            lblPreliminaryRevisionCodeType.Text = "Revision code type:";
            toolTip.SetToolTip(lblPreliminaryRevisionCodeType, "Preliminary revision code type");
            // 
            // lblAlternativeRevisionCodeSeed
            // 
            lblAlternativeRevisionCodeSeed.AutoSize = true;
            helpProvider.SetHelpKeyword(lblAlternativeRevisionCodeSeed, "revision-options.htm");
            helpProvider.SetHelpNavigator(lblAlternativeRevisionCodeSeed, System.Windows.Forms.HelpNavigator.Topic);
            lblAlternativeRevisionCodeSeed.Location = new System.Drawing.Point(3, 888);
            lblAlternativeRevisionCodeSeed.Name = "lblAlternativeRevisionCodeSeed";
            helpProvider.SetShowHelp(lblAlternativeRevisionCodeSeed, true);
            lblAlternativeRevisionCodeSeed.Size = new System.Drawing.Size(123, 15);
            lblAlternativeRevisionCodeSeed.TabIndex = 45;
            lblAlternativeRevisionCodeSeed.Text = "Alternative code seed:";
            toolTip.SetToolTip(lblAlternativeRevisionCodeSeed, resources.GetString("lblAlternativeRevisionCodeSeed.ToolTip"));
            // 
            // txtAlternativeRevisionCodeSeed
            // 
            helpProvider.SetHelpKeyword(txtAlternativeRevisionCodeSeed, "revision-options.htm");
            helpProvider.SetHelpNavigator(txtAlternativeRevisionCodeSeed, System.Windows.Forms.HelpNavigator.Topic);
            txtAlternativeRevisionCodeSeed.Location = new System.Drawing.Point(150, 885);
            txtAlternativeRevisionCodeSeed.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            txtAlternativeRevisionCodeSeed.MaxLength = 20;
            txtAlternativeRevisionCodeSeed.Name = "txtAlternativeRevisionCodeSeed";
            helpProvider.SetShowHelp(txtAlternativeRevisionCodeSeed, true);
            txtAlternativeRevisionCodeSeed.Size = new System.Drawing.Size(50, 23);
            txtAlternativeRevisionCodeSeed.TabIndex = 46;
            toolTip.SetToolTip(txtAlternativeRevisionCodeSeed, resources.GetString("txtAlternativeRevisionCodeSeed.ToolTip"));
            // 
            // lblOperatorAliases
            // 
            lblOperatorAliases.AutoSize = true;
            helpProvider.SetHelpKeyword(lblOperatorAliases, "");
            helpProvider.SetHelpString(lblOperatorAliases, "");
            lblOperatorAliases.Location = new System.Drawing.Point(2, 4);
            lblOperatorAliases.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            lblOperatorAliases.Name = "lblOperatorAliases";
            lblOperatorAliases.Size = new System.Drawing.Size(123, 21);
            lblOperatorAliases.TabIndex = 0;
            lblOperatorAliases.Text = "Operator aliases";
            // 
            // lblDefaultPublicIssueOperators
            // 
            lblDefaultPublicIssueOperators.AutoSize = true;
            helpProvider.SetHelpKeyword(lblDefaultPublicIssueOperators, "");
            helpProvider.SetHelpString(lblDefaultPublicIssueOperators, "");
            lblDefaultPublicIssueOperators.Location = new System.Drawing.Point(2, 243);
            lblDefaultPublicIssueOperators.Margin = new System.Windows.Forms.Padding(3, 15, 0, 0);
            lblDefaultPublicIssueOperators.Name = "lblDefaultPublicIssueOperators";
            lblDefaultPublicIssueOperators.Size = new System.Drawing.Size(216, 21);
            lblDefaultPublicIssueOperators.TabIndex = 15;
            lblDefaultPublicIssueOperators.Text = "Default public issue operators";
            // 
            // txtJobDrawingsFolder
            // 
            txtJobDrawingsFolder.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindObject, "JobDrawingsFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            helpProvider.SetHelpKeyword(txtJobDrawingsFolder, "");
            helpProvider.SetHelpString(txtJobDrawingsFolder, "");
            txtJobDrawingsFolder.Location = new System.Drawing.Point(150, 815);
            txtJobDrawingsFolder.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            txtJobDrawingsFolder.MaxLength = 255;
            txtJobDrawingsFolder.Name = "txtJobDrawingsFolder";
            txtJobDrawingsFolder.Size = new System.Drawing.Size(400, 23);
            txtJobDrawingsFolder.TabIndex = 35;
            // 
            // cboJobDrawingsFolder
            // 
            cboJobDrawingsFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboJobDrawingsFolder.Enabled = false;
            cboJobDrawingsFolder.FormattingEnabled = true;
            helpProvider.SetHelpKeyword(cboJobDrawingsFolder, "");
            helpProvider.SetHelpString(cboJobDrawingsFolder, "");
            cboJobDrawingsFolder.Location = new System.Drawing.Point(6, 815);
            cboJobDrawingsFolder.Name = "cboJobDrawingsFolder";
            cboJobDrawingsFolder.Size = new System.Drawing.Size(138, 23);
            cboJobDrawingsFolder.TabIndex = 34;
            // 
            // lblJobDrawingsFolder
            // 
            lblJobDrawingsFolder.AutoSize = true;
            helpProvider.SetHelpKeyword(lblJobDrawingsFolder, "");
            helpProvider.SetHelpString(lblJobDrawingsFolder, "");
            lblJobDrawingsFolder.Location = new System.Drawing.Point(3, 797);
            lblJobDrawingsFolder.Name = "lblJobDrawingsFolder";
            lblJobDrawingsFolder.Size = new System.Drawing.Size(93, 15);
            lblJobDrawingsFolder.TabIndex = 33;
            lblJobDrawingsFolder.Text = "Drawings folder:";
            // 
            // cboServerDriveLetter
            // 
            cboServerDriveLetter.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bindObject, "ServerDriveLetter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cboServerDriveLetter.DisplayMember = "Display";
            cboServerDriveLetter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            helpProvider.SetHelpKeyword(cboServerDriveLetter, "");
            helpProvider.SetHelpString(cboServerDriveLetter, "");
            cboServerDriveLetter.Location = new System.Drawing.Point(150, 359);
            cboServerDriveLetter.Name = "cboServerDriveLetter";
            cboServerDriveLetter.Size = new System.Drawing.Size(50, 23);
            cboServerDriveLetter.TabIndex = 17;
            cboServerDriveLetter.ValueMember = "Value";
            // 
            // chkMapServerDrive
            // 
            chkMapServerDrive.AutoSize = true;
            chkMapServerDrive.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bindObject, "MapServerDrive", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            helpProvider.SetHelpKeyword(chkMapServerDrive, "");
            helpProvider.SetHelpString(chkMapServerDrive, "");
            chkMapServerDrive.Location = new System.Drawing.Point(6, 361);
            chkMapServerDrive.Name = "chkMapServerDrive";
            chkMapServerDrive.Size = new System.Drawing.Size(82, 19);
            chkMapServerDrive.TabIndex = 16;
            chkMapServerDrive.Text = "Map drive:";
            chkMapServerDrive.UseVisualStyleBackColor = true;
            // 
            // lblServerFolder
            // 
            lblServerFolder.AutoSize = true;
            helpProvider.SetHelpKeyword(lblServerFolder, "");
            helpProvider.SetHelpString(lblServerFolder, "");
            lblServerFolder.Location = new System.Drawing.Point(3, 289);
            lblServerFolder.Name = "lblServerFolder";
            lblServerFolder.Size = new System.Drawing.Size(43, 15);
            lblServerFolder.TabIndex = 14;
            lblServerFolder.Text = "Folder:";
            // 
            // lblServer
            // 
            lblServer.AutoSize = true;
            helpProvider.SetHelpKeyword(lblServer, "");
            helpProvider.SetHelpString(lblServer, "");
            lblServer.Location = new System.Drawing.Point(2, 262);
            lblServer.Margin = new System.Windows.Forms.Padding(3, 15, 0, 0);
            lblServer.Name = "lblServer";
            lblServer.Size = new System.Drawing.Size(55, 21);
            lblServer.TabIndex = 13;
            lblServer.Text = "Server";
            // 
            // cboProjectDriveLetter
            // 
            cboProjectDriveLetter.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bindObject, "ProjectDriveLetter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cboProjectDriveLetter.DisplayMember = "Display";
            cboProjectDriveLetter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            helpProvider.SetHelpKeyword(cboProjectDriveLetter, "");
            helpProvider.SetHelpString(cboProjectDriveLetter, "");
            cboProjectDriveLetter.Location = new System.Drawing.Point(150, 101);
            cboProjectDriveLetter.Name = "cboProjectDriveLetter";
            cboProjectDriveLetter.Size = new System.Drawing.Size(50, 23);
            cboProjectDriveLetter.TabIndex = 4;
            cboProjectDriveLetter.ValueMember = "Value";
            // 
            // chkMapProjectDrive
            // 
            chkMapProjectDrive.AutoSize = true;
            chkMapProjectDrive.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bindObject, "MapProjectDrive", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            helpProvider.SetHelpKeyword(chkMapProjectDrive, "");
            helpProvider.SetHelpString(chkMapProjectDrive, "");
            chkMapProjectDrive.Location = new System.Drawing.Point(6, 103);
            chkMapProjectDrive.Name = "chkMapProjectDrive";
            chkMapProjectDrive.Size = new System.Drawing.Size(82, 19);
            chkMapProjectDrive.TabIndex = 3;
            chkMapProjectDrive.Text = "Map drive:";
            chkMapProjectDrive.UseVisualStyleBackColor = true;
            // 
            // lblProject
            // 
            lblProject.AutoSize = true;
            helpProvider.SetHelpKeyword(lblProject, "");
            helpProvider.SetHelpString(lblProject, "");
            lblProject.Location = new System.Drawing.Point(2, 4);
            lblProject.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            lblProject.Name = "lblProject";
            lblProject.Size = new System.Drawing.Size(58, 21);
            lblProject.TabIndex = 0;
            lblProject.Text = "Project";
            // 
            // txtIssueFolder
            // 
            txtIssueFolder.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindObject, "ProjectIssueFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            helpProvider.SetHelpKeyword(txtIssueFolder, "");
            helpProvider.SetHelpString(txtIssueFolder, "");
            txtIssueFolder.Location = new System.Drawing.Point(150, 145);
            txtIssueFolder.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            txtIssueFolder.MaxLength = 255;
            txtIssueFolder.Name = "txtIssueFolder";
            txtIssueFolder.Size = new System.Drawing.Size(400, 23);
            txtIssueFolder.TabIndex = 7;
            // 
            // cboIssueFolder
            // 
            cboIssueFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboIssueFolder.Enabled = false;
            cboIssueFolder.FormattingEnabled = true;
            helpProvider.SetHelpKeyword(cboIssueFolder, "");
            helpProvider.SetHelpString(cboIssueFolder, "");
            cboIssueFolder.Location = new System.Drawing.Point(6, 145);
            cboIssueFolder.Name = "cboIssueFolder";
            cboIssueFolder.Size = new System.Drawing.Size(138, 23);
            cboIssueFolder.TabIndex = 6;
            // 
            // txtProjectReportFolder
            // 
            txtProjectReportFolder.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindObject, "ProjectReportFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            txtProjectReportFolder.DataBindings.Add(new System.Windows.Forms.Binding("Multiline", bindObject, "IsProjectReportFolderAbsolute", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            txtProjectReportFolder.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", bindObject, "IsProjectReportFolderAbsolute", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            helpProvider.SetHelpKeyword(txtProjectReportFolder, "");
            helpProvider.SetHelpString(txtProjectReportFolder, "");
            ewiProvider.SetIconPadding(txtProjectReportFolder, 46);
            txtProjectReportFolder.Location = new System.Drawing.Point(150, 205);
            txtProjectReportFolder.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            txtProjectReportFolder.MaxLength = 255;
            txtProjectReportFolder.Multiline = true;
            txtProjectReportFolder.Name = "txtProjectReportFolder";
            txtProjectReportFolder.Size = new System.Drawing.Size(400, 39);
            txtProjectReportFolder.TabIndex = 10;
            // 
            // cboProjectReportFolderType
            // 
            cboProjectReportFolderType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bindObject, "ProjectReportFolderType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cboProjectReportFolderType.DisplayMember = "Display";
            cboProjectReportFolderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboProjectReportFolderType.FormattingEnabled = true;
            helpProvider.SetHelpKeyword(cboProjectReportFolderType, "");
            helpProvider.SetHelpString(cboProjectReportFolderType, "");
            cboProjectReportFolderType.Location = new System.Drawing.Point(6, 205);
            cboProjectReportFolderType.Name = "cboProjectReportFolderType";
            cboProjectReportFolderType.Size = new System.Drawing.Size(138, 23);
            cboProjectReportFolderType.TabIndex = 9;
            cboProjectReportFolderType.ValueMember = "Value";
            // 
            // lblProjectReportsFolder
            // 
            lblProjectReportsFolder.AutoSize = true;
            helpProvider.SetHelpKeyword(lblProjectReportsFolder, "");
            helpProvider.SetHelpString(lblProjectReportsFolder, "");
            lblProjectReportsFolder.Location = new System.Drawing.Point(3, 187);
            lblProjectReportsFolder.Name = "lblProjectReportsFolder";
            lblProjectReportsFolder.Size = new System.Drawing.Size(84, 15);
            lblProjectReportsFolder.TabIndex = 8;
            lblProjectReportsFolder.Text = "Reports folder:";
            // 
            // lblIssueFolder
            // 
            lblIssueFolder.AutoSize = true;
            helpProvider.SetHelpKeyword(lblIssueFolder, "");
            helpProvider.SetHelpString(lblIssueFolder, "");
            lblIssueFolder.Location = new System.Drawing.Point(3, 127);
            lblIssueFolder.Name = "lblIssueFolder";
            lblIssueFolder.Size = new System.Drawing.Size(70, 15);
            lblIssueFolder.TabIndex = 5;
            lblIssueFolder.Text = "Issue folder:";
            // 
            // chkConstructionRevsDisplayForTender
            // 
            chkConstructionRevsDisplayForTender.AutoSize = true;
            helpProvider.SetHelpKeyword(chkConstructionRevsDisplayForTender, "revision-options.htm");
            helpProvider.SetHelpNavigator(chkConstructionRevsDisplayForTender, System.Windows.Forms.HelpNavigator.Topic);
            chkConstructionRevsDisplayForTender.Location = new System.Drawing.Point(6, 1073);
            chkConstructionRevsDisplayForTender.Name = "chkConstructionRevsDisplayForTender";
            helpProvider.SetShowHelp(chkConstructionRevsDisplayForTender, true);
            chkConstructionRevsDisplayForTender.Size = new System.Drawing.Size(80, 19);
            chkConstructionRevsDisplayForTender.TabIndex = 50;
            chkConstructionRevsDisplayForTender.Text = "For &tender";
            chkConstructionRevsDisplayForTender.UseVisualStyleBackColor = true;
            // 
            // chkConstructionRevsDisplayForApproval
            // 
            chkConstructionRevsDisplayForApproval.AutoSize = true;
            helpProvider.SetHelpKeyword(chkConstructionRevsDisplayForApproval, "revision-options.htm");
            helpProvider.SetHelpNavigator(chkConstructionRevsDisplayForApproval, System.Windows.Forms.HelpNavigator.Topic);
            chkConstructionRevsDisplayForApproval.Location = new System.Drawing.Point(6, 1098);
            chkConstructionRevsDisplayForApproval.Name = "chkConstructionRevsDisplayForApproval";
            helpProvider.SetShowHelp(chkConstructionRevsDisplayForApproval, true);
            chkConstructionRevsDisplayForApproval.Size = new System.Drawing.Size(92, 19);
            chkConstructionRevsDisplayForApproval.TabIndex = 51;
            chkConstructionRevsDisplayForApproval.Text = "&For approval";
            chkConstructionRevsDisplayForApproval.UseVisualStyleBackColor = true;
            // 
            // lblForConstructionRevisionsDisplay
            // 
            lblForConstructionRevisionsDisplay.AutoSize = true;
            helpProvider.SetHelpKeyword(lblForConstructionRevisionsDisplay, "revision-options.htm");
            helpProvider.SetHelpNavigator(lblForConstructionRevisionsDisplay, System.Windows.Forms.HelpNavigator.Topic);
            lblForConstructionRevisionsDisplay.Location = new System.Drawing.Point(3, 1030);
            lblForConstructionRevisionsDisplay.Name = "lblForConstructionRevisionsDisplay";
            helpProvider.SetShowHelp(lblForConstructionRevisionsDisplay, true);
            lblForConstructionRevisionsDisplay.Size = new System.Drawing.Size(335, 15);
            lblForConstructionRevisionsDisplay.TabIndex = 48;
            lblForConstructionRevisionsDisplay.Text = "For construction revisions display public issue history lines for:";
            // 
            // chkConstructionRevsDisplayPreliminary
            // 
            chkConstructionRevsDisplayPreliminary.AutoSize = true;
            helpProvider.SetHelpKeyword(chkConstructionRevsDisplayPreliminary, "revision-options.htm");
            helpProvider.SetHelpNavigator(chkConstructionRevsDisplayPreliminary, System.Windows.Forms.HelpNavigator.Topic);
            chkConstructionRevsDisplayPreliminary.Location = new System.Drawing.Point(6, 1048);
            chkConstructionRevsDisplayPreliminary.Name = "chkConstructionRevsDisplayPreliminary";
            helpProvider.SetShowHelp(chkConstructionRevsDisplayPreliminary, true);
            chkConstructionRevsDisplayPreliminary.Size = new System.Drawing.Size(86, 19);
            chkConstructionRevsDisplayPreliminary.TabIndex = 49;
            chkConstructionRevsDisplayPreliminary.Text = "&Preliminary";
            chkConstructionRevsDisplayPreliminary.UseVisualStyleBackColor = true;
            // 
            // lblRevisionCodeEg
            // 
            lblRevisionCodeEg.AutoSize = true;
            lblRevisionCodeEg.ForeColor = System.Drawing.SystemColors.GrayText;
            helpProvider.SetHelpKeyword(lblRevisionCodeEg, "revision-options.htm");
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }
    }
}

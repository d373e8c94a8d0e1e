using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Controls;
using Csla;
using Csla.Data;
using Csla.Rules;
using Keyoti.RapidSpell;
using Dravidor.Cooperative.Business;
using Dravidor.SqlClient;
using Dravidor.SqlClient.WindowsForms;
using Dravidor.Windows;
using System.Security.Cryptography.X509Certificates;
using Dravidor.Cooperative.WindowsUI;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormProjectEdit : FormDockBaseEdit
    {
        #region "Designer generated code"

        //WARNING: The following procedure is required by the Windows Forms Designer.
        //It can be modified using the Windows Forms Designer.
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tabs = new TabControlWithoutTabs();
            tabProject = new TabPage();
            pnlProject = new Panel();
            ctlExcludedContactsEdit = new CtlProjectExcludedContactsEdit();
            lblExcludedContacts = new LblLabel();
            pnlRelatedCompanies = new Panel();
            pnlRelatedCompaniesGrid = new Panel();
            gridRelatedCompanies = new Grid();
            pnlRelatedCompaniesTop = new Panel();
            btnAddRelatedCompany = new BtnLightweight();
            btnRemoveRelatedCompany = new BtnLightweight();
            pnlProjectTop = new Panel();
            ctlFolder = new Dravidor.Cooperative.WindowsUI.CtlFolderEditor();
            txtNumber = new TxtTextBox();
            lblInternalName = new LblLabel();
            btnRefreshCompanies = new BtnLightweight();
            txtName = new TxtTextBox();
            btnNewCompany = new BtnLightweight();
            lblName = new LblLabel();
            lblClient = new LblLabel();
            txtAlternativeNumber = new TxtTextBox();
            cboCompany = new CboComboBox();
            lblAlternativeNumber = new LblLabel();
            lblNumber = new LblLabel();
            lnkCopyProjectTemplateFolder = new LnkLabel();
            ctlTextBoxCaseChangerName = new Dravidor.Windows.CtlTextBoxCaseChanger();
            lnkCreateProjectFolder = new LnkLabel();
            ctlTextBoxCaseChangerInternalName = new Dravidor.Windows.CtlTextBoxCaseChanger();
            txtInternalName = new TxtTextBox();
            lblFolder = new LblLabel();
            lblRelatedCompanies = new LblLabel();
            tabTagsNotes = new TabPage();
            ctlTagsNotesEdit = new CtlTagsNotesEdit();
            tabExtendedData = new TabPage();
            pnlExtendedData = new Panel();
            ctlExtendedDataEdit = new Dravidor.Cooperative.WindowsUI.CtlExtendedDataEdit();
            pnlExtendedDataTop = new Panel();
            btnAddExtendedData = new BtnButton();
            btnRemoveExtendedData = new BtnButton();
            tabDrawingTitles = new TabPage();
            splitDrawingTitles = new SpltContainer();
            pnlDrawingTitles3 = new Panel();
            gridDrawingTitles3 = new Grid();
            pnlDrawingTitles1Top = new Panel();
            btnSortDrawingTitles3 = new BtnLightweight();
            lnkCopyStandardDrawingTitles3 = new LnkLabel();
            btnMoveDownDrawingTitle3 = new BtnLightweight();
            btnMoveUpDrawingTitle3 = new BtnLightweight();
            btnDeleteDrawingTitle3 = new BtnLightweight();
            btnAddDrawingTitle3 = new BtnLightweight();
            pnlDrawingTitles4 = new Panel();
            gridDrawingTitles4 = new Grid();
            pnlDrawingTitles2Top = new Panel();
            btnSortDrawingTitles4 = new BtnLightweight();
            lnkCopyStandardDrawingTitles4 = new LnkLabel();
            btnMoveDownDrawingTitle4 = new BtnLightweight();
            btnMoveUpDrawingTitle4 = new BtnLightweight();
            btnDeleteDrawingTitle4 = new BtnLightweight();
            btnAddDrawingTitle4 = new BtnLightweight();
            tabDrawingTypes = new TabPage();
            pnlDrawingTypes = new Panel();
            ctlDrawingTypesEdit = new CtlDrawingTypesEdit();
            tabDrawingRevision = new TabPage();
            pnlDrawingRevision = new Panel();
            lblOtherOptions = new LblHeadingMed();
            lblConstructionRevPrefixEg = new LblLabel();
            pnlConstructionNumeric = new Panel();
            ctlConstructionRevStartAtOne = new CtlRadioButtonLightweight();
            ctlConstructionRevStartAtZero = new CtlRadioButtonLightweight();
            lblConstructionRevStartAt = new LblLabel();
            lblConstructionNumericRevisions = new LblHeadingSml();
            cboConstructionRevMinDigits = new CboComboBox();
            lblConstructionRevMinDigits = new LblLabel();
            lblConstructionRevPrefix = new LblLabel();
            txtConstructionRevPrefix = new TxtTextBox();
            lblHeadingMed1 = new LblHeadingMed();
            cboConstructionRevisionCodeType = new CboComboBox();
            lblConstructionRevisionCodeType = new LblLabel();
            lblApprovalRevPrefixEg = new LblLabel();
            pnlApprovalNumeric = new Panel();
            ctlApprovalRevStartAtOne = new CtlRadioButtonLightweight();
            ctlApprovalRevStartAtZero = new CtlRadioButtonLightweight();
            lblApprovalRevStartAt = new LblLabel();
            lblApprovalNumericRevisions = new LblHeadingSml();
            cboApprovalRevMinDigits = new CboComboBox();
            lblApprovalRevMinDigits = new LblLabel();
            lblApprovalRevPrefix = new LblLabel();
            txtApprovalRevPrefix = new TxtTextBox();
            lblHeadingMed2 = new LblHeadingMed();
            cboApprovalRevisionCodeType = new CboComboBox();
            lblApprovalRevisionCodeType = new LblLabel();
            lblHeadingMed3 = new LblHeadingMed();
            lblHeadingMed4 = new LblHeadingMed();
            cboPreliminaryRevisionCodeType = new CboComboBox();
            lblPreliminaryRevisionCodeType = new LblLabel();
            cboForTenderRevisionCodeType = new CboComboBox();
            lblForTenderRevisionCodeType = new LblLabel();
            lblRevisionOptions = new LblHeadingLrg();
            chkConstructionRevsDisplayForTender = new ChkCheckBox();
            chkConstructionRevsDisplayForApproval = new ChkCheckBox();
            lblForConstructionRevs = new LblLabel();
            chkConstructionRevsDisplayPreliminary = new ChkCheckBox();
            lblSingleLetterRevisionCodePrefix = new LblLabel();
            txtSingleLetterRevisionCodePrefix = new TxtTextBox();
            lblRevisionCodeEg = new LblLabel();
            lblRevisionCode = new LblLabel();
            cboRevisionCodeSuffix = new CboComboBox();
            cboRevisionCodePrefix = new CboComboBox();
            lblRevisionCodeSuffix = new LblLabel();
            lblRevisionCodePrefix = new LblLabel();
            lblAlternativeCodeSeed = new LblLabel();
            txtAlternativeRevisionCodeSeed = new TxtTextBox();
            txtStaticRedundantRevisionCode = new TxtTextBox();
            chkIsStaticRedundantRevisionCode = new ChkCheckBox();
            txtStaticAsBuiltRevisionCode = new TxtTextBox();
            lblStaticRevisionCodes = new LblLabel();
            chkIsStaticAsBuiltRevisionCode = new ChkCheckBox();
            pnlAsBuiltRevisions = new Panel();
            lblAsBuiltRevisions = new LblLabel();
            ctlDisplayAllPublicIssueHistoryLines = new CtlRadioButton();
            ctlAsBuiltRevsDisplayAsBuiltOnly = new CtlRadioButton();
            ctlDrawingPlotNameFormat = new Controls.CtlDrawingPlotNameFormat();
            ctlDrawingNameFormat = new Controls.CtlDrawingNameFormat();
            lblRevisionLettersToOmit = new LblLabel();
            txtRevisionLettersToOmit = new TxtTextBox();
            lblWorkInProgressChar = new LblLabel();
            lblCheckApprovedChar = new LblLabel();
            txtWorkInProgressChar = new TxtTextBox();
            txtCheckApprovedChar = new TxtTextBox();
            txtCheckPrintChar = new TxtTextBox();
            lblCheckPrintChar = new LblLabel();
            tabIssuesOut = new TabPage();
            pnlIssuesOut = new Panel();
            ctlOutIssueAdviceOutlookTemplate = new Dravidor.Cooperative.WindowsUI.CtlFileNameEditor();
            cboOutIssueAdviceTemplate = new CboComboBox();
            lblOutIssueAdviceOutlookTemplate = new LblLabel();
            lblOutIssueEmailType = new LblLabel();
            lblOutIssueAdviceTemplate = new LblLabel();
            cboOutIssueEmailType = new CboComboBox();
            tabOperators = new TabPage();
            pnlOperators = new Panel();
            btnUseDefaultDesignedByAlias = new BtnLightweight();
            btnUseDefaultDirectedByAlias = new BtnLightweight();
            btnUseDefaultAuthorisedByAlias = new BtnLightweight();
            btnUseDefaultVerifiedByAlias = new BtnLightweight();
            btnUseDefaultApprovedByAlias = new BtnLightweight();
            btnUseDefaultCheckedByAlias = new BtnLightweight();
            btnUseDefaultDrawnByAlias = new BtnLightweight();
            txtAuthorisedByAlias = new TxtTextBox();
            lblAuthorisedByAlias = new LblLabel();
            txtDirectedByAlias = new TxtTextBox();
            lblDirectedByAlias = new LblLabel();
            txtVerifiedByAlias = new TxtTextBox();
            lblVerifiedByAlias = new LblLabel();
            txtDesignedByAlias = new TxtTextBox();
            lblDesignedByAlias = new LblLabel();
            txtApprovedByAlias = new TxtTextBox();
            lblApprovedByAlias = new LblLabel();
            txtCheckedByAlias = new TxtTextBox();
            lblCheckedByAlias = new LblLabel();
            lblOperatorAliases = new LblHeadingMed();
            txtDrawnByAlias = new TxtTextBox();
            lblDrawnByAlias = new LblLabel();
            tabOtherFolders = new TabPage();
            pnlOtherFolders = new Panel();
            cboJobsFolder = new CboComboBox();
            lblJobsFolder = new LblLabel();
            txtJobsFolder = new TxtTextBox();
            ctlStandardsFolder = new Dravidor.Cooperative.WindowsUI.CtlFolderEditor();
            lblStandardsFolder = new LblLabel();
            ctlServerFolder = new Dravidor.Cooperative.WindowsUI.CtlFolderEditor();
            cboJobDriveLetter = new CboComboBox();
            chkMapJobDrive = new ChkCheckBox();
            lblJob = new LblHeadingMed();
            btnStandardsDriveLabel = new BtnLightweight();
            lblStandardsDriveLabel = new LblLabel();
            txtStandardsDriveLabel = new TxtTextBox();
            cboStandardsDriveLetter = new CboComboBox();
            chkMapStandardsDrive = new ChkCheckBox();
            lnkCopyStandardsTemplateFolder = new LnkLabel();
            lnkCreateStandardsFolder = new LnkLabel();
            lblStandards = new LblHeadingMed();
            btnServerDriveLabel = new BtnLightweight();
            lblServerDriveLabel = new LblLabel();
            txtServerDriveLabel = new TxtTextBox();
            cboServerDriveLetter = new CboComboBox();
            chkMapServerDrive = new ChkCheckBox();
            lblServerFolder = new LblLabel();
            lblServer = new LblHeadingMed();
            txtReportFolder = new TxtTextBox();
            ctlReportFolder = new Dravidor.Windows.CtlFileFolderBrowser();
            cboReportFolderType = new CboComboBox();
            lblReportsFolder = new LblLabel();
            cboIssueFolder = new CboComboBox();
            lblIssueFolder = new LblLabel();
            txtIssueFolder = new TxtTextBox();
            lblProject = new LblHeadingMed();
            btnProjectDriveLabel = new BtnLightweight();
            lblProjectDriveLabel = new LblLabel();
            txtProjectDriveLabel = new TxtTextBox();
            cboProjectDriveLetter = new CboComboBox();
            chkMapProjectDrive = new ChkCheckBox();
            tabStatusDescriptions = new TabPage();
            pnlStatusDescriptions = new Panel();
            btnUseDefaultPreliminaryStatus = new BtnLightweight();
            lblPreliminary = new LblLabel();
            txtPreliminaryStatus = new TxtTextBox();
            btnUseDefaultForTenderStatus = new BtnLightweight();
            lblForTender = new LblLabel();
            txtForTenderStatus = new TxtTextBox();
            btnUseDefaultNotForConstructionStatus = new BtnLightweight();
            lblNotForConstruction = new LblLabel();
            txtNotForConstructionStatus = new TxtTextBox();
            btnUseDefaultRedundantStatus = new BtnLightweight();
            lblRedundantStatus = new LblLabel();
            txtRedundantStatus = new TxtTextBox();
            btnUseDefaultCheckApprovedSuffixStatus = new BtnLightweight();
            lblCheckApproved = new LblLabel();
            txtCheckApprovedSuffixStatus = new TxtTextBox();
            btnUseDefaultCheckPrintSuffixStatus = new BtnLightweight();
            lblCheckPrint = new LblLabel();
            txtCheckPrintSuffixStatus = new TxtTextBox();
            btnUseDefaultAsBuiltStatus = new BtnLightweight();
            lblAsBuilt = new LblLabel();
            txtAsBuiltStatus = new TxtTextBox();
            btnUseDefaultForConstructionStatus = new BtnLightweight();
            lblForConstruction = new LblLabel();
            txtForConstructionStatus = new TxtTextBox();
            btnUseDefaultForApprovalStatus = new BtnLightweight();
            lblForApproval = new LblLabel();
            txtForApprovalStatus = new TxtTextBox();
            btnUseDefaultWorkInProgressStatus = new BtnLightweight();
            lblWorkInProgress = new LblLabel();
            txtWorkInProgressStatus = new TxtTextBox();
            tabSites = new TabPage();
            ctlSitesEdit = new CtlProjectSitesEdit();
            tabAuthorisations = new TabPage();
            ctlAuthorisationsEdit = new CtlAuthorisationsEdit();
            tabInfo = new TabPage();
            pnlInfo = new Panel();
            lblId = new LblLabel();
            lblArchived = new LblLabel();
            txtId = new TxtTextBox();
            chkIsArchived = new ChkToggle();
            lblDateCreated = new LblLabel();
            txtDateCreated = new LblLabel();
            toolTip = new ToolTip(components);
            bindRelatedCompanies = new BindingSource(components);
            bindDrawingTitles3 = new BindingSource(components);
            bindDrawingTitles4 = new BindingSource(components);
            bindDrawingTypes = new BindingSource(components);
            pnlLeft = new Panel();
            tabControlPageSelector = new TabControlPageSelector();
            pnlTabs = new Panel();
            ((System.ComponentModel.ISupportInitialize)bindObject).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ewiProvider).BeginInit();
            this.pnlMain.SuspendLayout();
            tabs.SuspendLayout();
            tabProject.SuspendLayout();
            pnlProject.SuspendLayout();
            pnlRelatedCompanies.SuspendLayout();
            pnlRelatedCompaniesGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridRelatedCompanies).BeginInit();
            pnlRelatedCompaniesTop.SuspendLayout();
            pnlProjectTop.SuspendLayout();
            tabTagsNotes.SuspendLayout();
            tabExtendedData.SuspendLayout();
            pnlExtendedData.SuspendLayout();
            pnlExtendedDataTop.SuspendLayout();
            tabDrawingTitles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitDrawingTitles).BeginInit();
            splitDrawingTitles.Panel1.SuspendLayout();
            splitDrawingTitles.Panel2.SuspendLayout();
            splitDrawingTitles.SuspendLayout();
            pnlDrawingTitles3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridDrawingTitles3).BeginInit();
            pnlDrawingTitles1Top.SuspendLayout();
            pnlDrawingTitles4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridDrawingTitles4).BeginInit();
            pnlDrawingTitles2Top.SuspendLayout();
            tabDrawingTypes.SuspendLayout();
            pnlDrawingTypes.SuspendLayout();
            tabDrawingRevision.SuspendLayout();
            pnlDrawingRevision.SuspendLayout();
            pnlConstructionNumeric.SuspendLayout();
            pnlApprovalNumeric.SuspendLayout();
            pnlAsBuiltRevisions.SuspendLayout();
            tabIssuesOut.SuspendLayout();
            pnlIssuesOut.SuspendLayout();
            tabOperators.SuspendLayout();
            pnlOperators.SuspendLayout();
            tabOtherFolders.SuspendLayout();
            pnlOtherFolders.SuspendLayout();
            tabStatusDescriptions.SuspendLayout();
            pnlStatusDescriptions.SuspendLayout();
            tabSites.SuspendLayout();
            tabAuthorisations.SuspendLayout();
            tabInfo.SuspendLayout();
            pnlInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bindRelatedCompanies).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindDrawingTitles3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindDrawingTitles4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindDrawingTypes).BeginInit();
            pnlLeft.SuspendLayout();
            pnlTabs.SuspendLayout();
            SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.Project);
            // 
            //pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlTabs);
            this.pnlMain.Controls.Add(this.pnlLeft);
            this.pnlMain.Padding = new Padding(0, 0, 0, 6);
            this.pnlMain.Size = new Size(964, 646);

            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new Point(0, 646);
            this.pnlBottomBaseDialog.Size = new Size(964, 35);

            // 
            // tabs
            // 
            tabs.Controls.Add(this.tabProject);
            tabs.Controls.Add(this.tabTagsNotes);
            tabs.Controls.Add(this.tabExtendedData);
            tabs.Controls.Add(this.tabDrawingTitles);
            tabs.Controls.Add(this.tabDrawingTypes);
            tabs.Controls.Add(this.tabDrawingRevision);
            tabs.Controls.Add(this.tabIssuesOut);
            tabs.Controls.Add(this.tabOperators);
            tabs.Controls.Add(this.tabOtherFolders);
            tabs.Controls.Add(this.tabStatusDescriptions);
            tabs.Controls.Add(this.tabSites);
            tabs.Controls.Add(this.tabAuthorisations);
            tabs.Controls.Add(this.tabInfo);
            tabs.Dock = DockStyle.Fill;
            tabs.Location = new Point(6, 0);
            tabs.Name = "tabs";
            tabs.SelectedIndex = 0;
            tabs.Size = new Size(778, 640);
            tabs.TabIndex = 0;
            // 
            // tabProject
            // 
            this.tabProject.AutoScroll = true;
            this.tabProject.Controls.Add(this.pnlProject);
            this.tabProject.Location = new Point(4, 44);
            this.tabProject.Name = "tabProject";
            this.tabProject.Padding = new Padding(0, 6, 6, 0);
            this.tabProject.Size = new Size(770, 592);
            this.tabProject.TabIndex = 0;
            this.tabProject.Text = "Project";
            // 
            // pnlProject
            // 
            this.pnlProject.AutoScroll = true;
            this.pnlProject.Controls.Add(this.ctlExcludedContactsEdit);
            this.pnlProject.Controls.Add(this.lblExcludedContacts);
            this.pnlProject.Controls.Add(this.pnlRelatedCompanies);
            this.pnlProject.Controls.Add(this.pnlProjectTop);
            this.pnlProject.Controls.Add(this.lblRelatedCompanies);
            this.pnlProject.Dock = DockStyle.Fill;
            this.pnlProject.Location = new Point(0, 6);
            this.pnlProject.Name = "pnlProject";
            this.pnlProject.Size = new Size(764, 586);
            this.pnlProject.TabIndex = 0;
            // 
            // ctlExcludedContactsEdit
            // 
            this.ctlExcludedContactsEdit.Location = new Point(150, 464);
            this.ctlExcludedContactsEdit.Name = "ctlExcludedContactsEdit";
            this.ctlExcludedContactsEdit.Size = new Size(400, 180);
            this.ctlExcludedContactsEdit.TabIndex = 3;
            // 
            // lblExcludedContacts
            // 
            this.lblExcludedContacts.AutoSize = true;
            this.lblExcludedContacts.Location = new Point(3, 499);
            this.lblExcludedContacts.Margin = new Padding(3, 15, 3, 0);
            this.lblExcludedContacts.Name = "lblExcludedContacts";
            this.lblExcludedContacts.Size = new Size(105, 15);
            this.lblExcludedContacts.TabIndex = 2;
            this.lblExcludedContacts.Text = "Excluded contacts:";
            // 
            // pnlRelatedCompanies
            // 
            this.pnlRelatedCompanies.Controls.Add(this.pnlRelatedCompaniesGrid);
            this.pnlRelatedCompanies.Controls.Add(this.pnlRelatedCompaniesTop);
            this.pnlRelatedCompanies.Location = new Point(150, 278);
            this.pnlRelatedCompanies.Name = "pnlRelatedCompanies";
            this.pnlRelatedCompanies.Size = new Size(400, 180);
            this.pnlRelatedCompanies.TabIndex = 1;
            // 
            // pnlRelatedCompaniesGrid
            // 
            this.pnlRelatedCompaniesGrid.Controls.Add(this.gridRelatedCompanies);
            this.pnlRelatedCompaniesGrid.Dock = DockStyle.Fill;
            this.pnlRelatedCompaniesGrid.Location = new Point(0, 32);
            this.pnlRelatedCompaniesGrid.Name = "pnlRelatedCompaniesGrid";
            this.pnlRelatedCompaniesGrid.Size = new Size(400, 148);
            this.pnlRelatedCompaniesGrid.TabIndex = 1;
            // 
            // gridRelatedCompanies
            // 
            this.gridRelatedCompanies.ColumnHeadersVisible = false;
            this.gridRelatedCompanies.Dock = DockStyle.Fill;
            this.gridRelatedCompanies.Location = new Point(0, 0);
            this.gridRelatedCompanies.MultiSelect = true;
            this.gridRelatedCompanies.Name = "gridRelatedCompanies";
            this.gridRelatedCompanies.Size = new Size(400, 148);
            this.gridRelatedCompanies.TabIndex = 1;
            // 
            // pnlRelatedCompaniesTop
            // 
            this.pnlRelatedCompaniesTop.Controls.Add(this.btnAddRelatedCompany);
            this.pnlRelatedCompaniesTop.Controls.Add(this.btnRemoveRelatedCompany);
            this.pnlRelatedCompaniesTop.Dock = DockStyle.Top;
            this.pnlRelatedCompaniesTop.Location = new Point(0, 0);
            this.pnlRelatedCompaniesTop.Name = "pnlRelatedCompaniesTop";
            this.pnlRelatedCompaniesTop.Size = new Size(400, 32);
            this.pnlRelatedCompaniesTop.TabIndex = 0;
            // 
            // btnAddRelatedCompany
            // 
            this.btnAddRelatedCompany.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
            this.btnAddRelatedCompany.IsLightweight = true;
            this.btnAddRelatedCompany.Location = new Point(0, 6);
            this.btnAddRelatedCompany.Margin = new Padding(3, 3, 0, 0);
            this.btnAddRelatedCompany.Name = "btnAddRelatedCompany";
            this.btnAddRelatedCompany.Size = new Size(23, 23);
            this.btnAddRelatedCompany.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnAddRelatedCompany, "Select related companies...");
            this.btnAddRelatedCompany.Click += AddRelatedCompany;
            // 
            // btnRemoveRelatedCompany
            // 
            this.btnRemoveRelatedCompany.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnRemoveRelatedCompany.IsLightweight = true;
            this.btnRemoveRelatedCompany.Location = new Point(23, 6);
            this.btnRemoveRelatedCompany.Margin = new Padding(0, 3, 3, 0);
            this.btnRemoveRelatedCompany.Name = "btnRemoveRelatedCompany";
            this.btnRemoveRelatedCompany.Size = new Size(23, 23);
            this.btnRemoveRelatedCompany.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnRemoveRelatedCompany, "Remove company from this project");
            this.btnRemoveRelatedCompany.Click += RemoveRelatedCompany;
            // 
            // pnlProjectTop
            // 
            this.pnlProjectTop.Controls.Add(this.ctlFolder);
            this.pnlProjectTop.Controls.Add(this.txtNumber);
            this.pnlProjectTop.Controls.Add(this.lblInternalName);
            this.pnlProjectTop.Controls.Add(this.btnRefreshCompanies);
            this.pnlProjectTop.Controls.Add(this.txtName);
            this.pnlProjectTop.Controls.Add(this.btnNewCompany);
            this.pnlProjectTop.Controls.Add(this.lblName);
            this.pnlProjectTop.Controls.Add(this.lblClient);
            this.pnlProjectTop.Controls.Add(this.txtAlternativeNumber);
            this.pnlProjectTop.Controls.Add(this.cboCompany);
            this.pnlProjectTop.Controls.Add(this.lblAlternativeNumber);
            this.pnlProjectTop.Controls.Add(this.lblNumber);
            this.pnlProjectTop.Controls.Add(this.lnkCopyProjectTemplateFolder);
            this.pnlProjectTop.Controls.Add(this.ctlTextBoxCaseChangerName);
            this.pnlProjectTop.Controls.Add(this.lnkCreateProjectFolder);
            this.pnlProjectTop.Controls.Add(this.ctlTextBoxCaseChangerInternalName);
            this.pnlProjectTop.Controls.Add(this.lblFolder);
            this.pnlProjectTop.Controls.Add(this.txtInternalName);
            this.pnlProjectTop.Location = new Point(0, 0);
            this.pnlProjectTop.Name = "pnlProjectTop";
            this.pnlProjectTop.Size = new Size(612, 272);
            this.pnlProjectTop.TabIndex = 0;
            // 
            // ctlFolder
            // 
            this.ctlFolder.Font = new Font("Segoe UI", 9F);
            this.ctlFolder.Location = new Point(150, 122);
            this.ctlFolder.Name = "ctlFolder";
            this.ctlFolder.Size = new Size(439, 67);
            this.ctlFolder.TabIndex = 11;
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new Point(150, 6);
            this.txtNumber.MaxLength = 20;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new Size(230, 23);
            this.txtNumber.TabIndex = 1;
            // 
            // lblInternalName
            // 
            this.lblInternalName.AutoSize = true;
            this.lblInternalName.Location = new Point(3, 96);
            this.lblInternalName.Name = "lblInternalName";
            this.lblInternalName.Size = new Size(83, 15);
            this.lblInternalName.TabIndex = 7;
            this.lblInternalName.Text = "Internal name:";
            // 
            // btnRefreshCompanies
            // 
            this.btnRefreshCompanies.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;

            this.btnRefreshCompanies.IsLightweight = true;
            this.btnRefreshCompanies.Location = new Point(573, 249);
            this.btnRefreshCompanies.Margin = new Padding(0, 3, 3, 3);
            this.btnRefreshCompanies.Name = "btnRefreshCompanies";
            this.btnRefreshCompanies.Size = new Size(23, 23);
            this.btnRefreshCompanies.TabIndex = 17;
            this.toolTip.SetToolTip(this.btnRefreshCompanies, "Refresh companies");
            this.btnRefreshCompanies.Click += RefreshCompanies;
            // 
            // txtName
            // 
            ewiProvider.SetIconPadding(this.txtName, 23);
            this.txtName.Location = new Point(150, 64);
            this.txtName.Margin = new Padding(3, 3, 0, 3);
            this.txtName.MaxLength = 255;
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(400, 23);
            this.txtName.TabIndex = 5;
            // 
            // btnNewCompany
            // 
            this.btnNewCompany.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
            this.btnNewCompany.IsLightweight = true;
            this.btnNewCompany.Location = new Point(550, 249);
            this.btnNewCompany.Margin = new Padding(0, 3, 0, 3);
            this.btnNewCompany.Name = "btnNewCompany";
            this.btnNewCompany.Size = new Size(23, 23);
            this.btnNewCompany.TabIndex = 16;
            this.toolTip.SetToolTip(this.btnNewCompany, "New company...");
            this.btnNewCompany.UseVisualStyleBackColor = false;
            this.btnNewCompany.Click += NewCompany;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(3, 67);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(97, 15);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "Name (required):";
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new Point(3, 252);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new Size(41, 15);
            this.lblClient.TabIndex = 14;
            this.lblClient.Text = "Client:";
            // 
            // txtAlternativeNumber
            // 
            this.txtAlternativeNumber.Location = new Point(150, 35);
            this.txtAlternativeNumber.MaxLength = 20;
            this.txtAlternativeNumber.Name = "txtAlternativeNumber";
            this.txtAlternativeNumber.Size = new Size(230, 23);
            this.txtAlternativeNumber.TabIndex = 3;
            // 
            // cboCompany
            // 
            this.cboCompany.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cboCompany.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cboCompany.DisplayMember = "Name";
            this.cboCompany.DropDownStyle = ComboBoxStyle.DropDownList;
            ewiProvider.SetIconPadding(this.cboCompany, 58);
            this.cboCompany.ItemHeight = 15;
            this.cboCompany.Location = new Point(150, 249);
            this.cboCompany.Margin = new Padding(3, 15, 0, 3);
            this.cboCompany.Name = "cboCompany";
            this.cboCompany.Size = new Size(400, 23);
            this.cboCompany.TabIndex = 15;
            this.cboCompany.ValueMember = "Id";
            // 
            // lblAlternativeNumber
            // 
            this.lblAlternativeNumber.AutoSize = true;
            this.lblAlternativeNumber.Location = new Point(3, 38);
            this.lblAlternativeNumber.Name = "lblAlternativeNumber";
            this.lblAlternativeNumber.Size = new Size(112, 15);
            this.lblAlternativeNumber.TabIndex = 2;
            this.lblAlternativeNumber.Text = "Alternative number:";
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new Point(3, 9);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new Size(109, 15);
            this.lblNumber.TabIndex = 0;
            this.lblNumber.Text = "Number (required):";
            // 
            // lnkCopyProjectTemplateFolder
            // 
            this.lnkCopyProjectTemplateFolder.AutoSize = true;
            this.lnkCopyProjectTemplateFolder.Location = new Point(147, 216);
            this.lnkCopyProjectTemplateFolder.Margin = new Padding(3);
            this.lnkCopyProjectTemplateFolder.Name = "lnkCopyProjectTemplateFolder";
            this.lnkCopyProjectTemplateFolder.Size = new Size(294, 15);
            this.lnkCopyProjectTemplateFolder.TabIndex = 13;
            this.lnkCopyProjectTemplateFolder.TabStop = true;
            this.lnkCopyProjectTemplateFolder.Text = "Copy files and folders from the project template folder";
            this.lnkCopyProjectTemplateFolder.LinkClicked += CopyProjectTemplateFolder;
            // 
            // ctlTextBoxCaseChangerName
            // 
            this.ctlTextBoxCaseChangerName.Location = new Point(550, 64);
            this.ctlTextBoxCaseChangerName.Margin = new Padding(0, 3, 3, 3);
            this.ctlTextBoxCaseChangerName.Name = "ctlTextBoxCaseChangerName";
            this.ctlTextBoxCaseChangerName.Size = new Size(23, 23);
            this.ctlTextBoxCaseChangerName.TabIndex = 6;
            this.ctlTextBoxCaseChangerName.TabStop = false;
            this.ctlTextBoxCaseChangerName.TextBox = this.txtName;
            // 
            // lnkCreateProjectFolder
            // 
            this.lnkCreateProjectFolder.AutoSize = true;
            this.lnkCreateProjectFolder.Location = new Point(147, 195);
            this.lnkCreateProjectFolder.Margin = new Padding(3);
            this.lnkCreateProjectFolder.Name = "lnkCreateProjectFolder";
            this.lnkCreateProjectFolder.Size = new Size(115, 15);
            this.lnkCreateProjectFolder.TabIndex = 12;
            this.lnkCreateProjectFolder.TabStop = true;
            this.lnkCreateProjectFolder.Text = "Create project folder";
            this.lnkCreateProjectFolder.LinkClicked += CreateProjectFolder;
            // 
            // ctlTextBoxCaseChangerInternalName
            // 
            this.ctlTextBoxCaseChangerInternalName.Location = new Point(550, 93);
            this.ctlTextBoxCaseChangerInternalName.Margin = new Padding(0, 3, 3, 3);
            this.ctlTextBoxCaseChangerInternalName.Name = "ctlTextBoxCaseChangerInternalName";
            this.ctlTextBoxCaseChangerInternalName.Size = new Size(23, 23);
            this.ctlTextBoxCaseChangerInternalName.TabIndex = 9;
            this.ctlTextBoxCaseChangerInternalName.TabStop = false;
            this.ctlTextBoxCaseChangerInternalName.TextBox = this.txtInternalName;
            // 
            // txtInternalName
            // 
            ewiProvider.SetIconPadding(this.txtInternalName, 23);
            this.txtInternalName.Location = new Point(150, 93);
            this.txtInternalName.Margin = new Padding(3, 3, 0, 3);
            this.txtInternalName.MaxLength = 255;
            this.txtInternalName.Name = "txtInternalName";
            this.txtInternalName.Size = new Size(400, 23);
            this.txtInternalName.TabIndex = 8;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new Point(3, 125);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new Size(43, 15);
            this.lblFolder.TabIndex = 10;
            this.lblFolder.Text = "Folder:";
            // 
            // lblRelatedCompanies
            // 
            this.lblRelatedCompanies.AutoSize = true;
            this.lblRelatedCompanies.Location = new Point(3, 313);
            this.lblRelatedCompanies.Margin = new Padding(3, 15, 3, 0);
            this.lblRelatedCompanies.Name = "lblRelatedCompanies";
            this.lblRelatedCompanies.Size = new Size(110, 15);
            this.lblRelatedCompanies.TabIndex = 1;
            this.lblRelatedCompanies.Text = "Related companies:";
            // 
            // tabTagsNotes
            // 
            this.tabTagsNotes.Controls.Add(this.ctlTagsNotesEdit);
            this.tabTagsNotes.Location = new Point(4, 64);
            this.tabTagsNotes.Name = "tabTagsNotes";
            this.tabTagsNotes.Padding = new Padding(0, 6, 6, 0);
            this.tabTagsNotes.Size = new Size(430, 332);
            this.tabTagsNotes.TabIndex = 1;
            this.tabTagsNotes.Text = "Tags + notes";
            // 
            // ctlTagsNotesEdit
            // 
            this.ctlTagsNotesEdit.Dock = DockStyle.Fill;
            this.ctlTagsNotesEdit.Location = new Point(0, 6);
            this.ctlTagsNotesEdit.Name = "ctlTagsNotesEdit";
            this.ctlTagsNotesEdit.Size = new Size(424, 326);
            this.ctlTagsNotesEdit.TabIndex = 1;
            // 
            // tabExtendedData
            // 
            this.tabExtendedData.Controls.Add(this.pnlExtendedData);
            this.tabExtendedData.Location = new Point(4, 64);
            this.tabExtendedData.Name = "tabExtendedData";
            this.tabExtendedData.Padding = new Padding(0, 6, 6, 0);
            this.tabExtendedData.Size = new Size(430, 332);
            this.tabExtendedData.TabIndex = 8;
            this.tabExtendedData.Text = "Extended data";
            // 
            // pnlExtendedData
            // 
            this.pnlExtendedData.Controls.Add(this.ctlExtendedDataEdit);
            this.pnlExtendedData.Controls.Add(this.pnlExtendedDataTop);
            this.pnlExtendedData.Dock = DockStyle.Fill;
            this.pnlExtendedData.Location = new Point(0, 6);
            this.pnlExtendedData.Name = "pnlExtendedData";
            this.pnlExtendedData.Size = new Size(424, 326);
            this.pnlExtendedData.TabIndex = 0;
            // 
            // ctlExtendedDataEdit
            // 
            this.ctlExtendedDataEdit.Dock = DockStyle.Fill;
            this.ctlExtendedDataEdit.Location = new Point(0, 35);
            this.ctlExtendedDataEdit.Name = "ctlExtendedDataEdit";
            this.ctlExtendedDataEdit.Size = new Size(424, 291);
            this.ctlExtendedDataEdit.TabIndex = 2;
            this.ctlExtendedDataEdit.Visible = false;
            // 
            // pnlExtendedDataTop
            // 
            this.pnlExtendedDataTop.Controls.Add(this.btnAddExtendedData);
            this.pnlExtendedDataTop.Controls.Add(this.btnRemoveExtendedData);
            this.pnlExtendedDataTop.Dock = DockStyle.Top;
            this.pnlExtendedDataTop.Location = new Point(0, 0);
            this.pnlExtendedDataTop.Name = "pnlExtendedDataTop";
            this.pnlExtendedDataTop.Size = new Size(424, 35);
            this.pnlExtendedDataTop.TabIndex = 1;
            // 
            // btnAddExtendedData
            // 
            this.btnAddExtendedData.BackColor = SystemColors.Control;
            this.btnAddExtendedData.Location = new Point(6, 6);
            this.btnAddExtendedData.Name = "btnAddExtendedData";
            this.btnAddExtendedData.Size = new Size(150, 23);
            this.btnAddExtendedData.TabIndex = 0;
            this.btnAddExtendedData.Text = "Add &extended data";
            this.btnAddExtendedData.UseVisualStyleBackColor = false;
            this.btnAddExtendedData.Click += AddExtendedData;
            // 
            // btnRemoveExtendedData
            // 
            this.btnRemoveExtendedData.BackColor = SystemColors.Control;
            this.btnRemoveExtendedData.Location = new Point(162, 6);
            this.btnRemoveExtendedData.Name = "btnRemoveExtendedData";
            this.btnRemoveExtendedData.Size = new Size(150, 23);
            this.btnRemoveExtendedData.TabIndex = 1;
            this.btnRemoveExtendedData.Text = "&Remove extended data";
            this.btnRemoveExtendedData.UseVisualStyleBackColor = false;
            this.btnRemoveExtendedData.Click += RemoveExtendedData;
            // 
            // tabDrawingTitles
            // 
            this.tabDrawingTitles.Controls.Add(this.splitDrawingTitles);
            this.tabDrawingTitles.Location = new Point(4, 64);
            this.tabDrawingTitles.Name = "tabDrawingTitles";
            this.tabDrawingTitles.Padding = new Padding(0, 6, 6, 0);
            this.tabDrawingTitles.Size = new Size(430, 332);
            this.tabDrawingTitles.TabIndex = 3;
            this.tabDrawingTitles.Text = "Drawing titles";
            // 
            // splitDrawingTitles
            // 
            this.splitDrawingTitles.Dock = DockStyle.Fill;
            this.splitDrawingTitles.Location = new Point(0, 6);
            this.splitDrawingTitles.Name = "splitDrawingTitles";
            this.splitDrawingTitles.Orientation = Orientation.Horizontal;
            // 
            // splitDrawingTitles.Panel1
            // 
            this.splitDrawingTitles.Panel1.Controls.Add(this.pnlDrawingTitles3);
            this.splitDrawingTitles.Panel1.Controls.Add(this.pnlDrawingTitles1Top);
            this.splitDrawingTitles.Panel1.Padding = new Padding(0, 0, 0, 1);
            this.splitDrawingTitles.Panel1MinSize = 100;
            // 
            // splitDrawingTitles.Panel2
            // 
            this.splitDrawingTitles.Panel2.Controls.Add(this.pnlDrawingTitles4);
            this.splitDrawingTitles.Panel2.Controls.Add(this.pnlDrawingTitles2Top);
            this.splitDrawingTitles.Panel2.Padding = new Padding(0, 1, 0, 0);
            this.splitDrawingTitles.Panel2MinSize = 100;
            this.splitDrawingTitles.Size = new Size(424, 326);
            this.splitDrawingTitles.SplitterDistance = 142;
            this.splitDrawingTitles.TabIndex = 1;
            // 
            // pnlDrawingTitles3
            // 
            this.pnlDrawingTitles3.Controls.Add(this.gridDrawingTitles3);
            this.pnlDrawingTitles3.Dock = DockStyle.Fill;
            this.pnlDrawingTitles3.Location = new Point(0, 32);
            this.pnlDrawingTitles3.Name = "pnlDrawingTitles3";
            this.pnlDrawingTitles3.Padding = new Padding(6, 0, 6, 0);
            this.pnlDrawingTitles3.Size = new Size(424, 109);
            this.pnlDrawingTitles3.TabIndex = 9;
            // 
            // gridDrawingTitles3
            // 
            this.gridDrawingTitles3.AllowUserToDeleteRows = true;
            this.gridDrawingTitles3.Dock = DockStyle.Fill;
            this.gridDrawingTitles3.Location = new Point(6, 0);
            this.gridDrawingTitles3.MultiSelect = true;
            this.gridDrawingTitles3.Name = "gridDrawingTitles3";
            this.gridDrawingTitles3.ReadOnly = false;
            this.gridDrawingTitles3.RowHeadersVisible = true;
            this.gridDrawingTitles3.Size = new Size(412, 109);
            this.gridDrawingTitles3.TabIndex = 0;
            // 
            // pnlDrawingTitles1Top
            // 
            this.pnlDrawingTitles1Top.Controls.Add(this.btnSortDrawingTitles3);
            this.pnlDrawingTitles1Top.Controls.Add(this.lnkCopyStandardDrawingTitles3);
            this.pnlDrawingTitles1Top.Controls.Add(this.btnMoveDownDrawingTitle3);
            this.pnlDrawingTitles1Top.Controls.Add(this.btnMoveUpDrawingTitle3);
            this.pnlDrawingTitles1Top.Controls.Add(this.btnDeleteDrawingTitle3);
            this.pnlDrawingTitles1Top.Controls.Add(this.btnAddDrawingTitle3);
            this.pnlDrawingTitles1Top.Dock = DockStyle.Top;
            this.pnlDrawingTitles1Top.Location = new Point(0, 0);
            this.pnlDrawingTitles1Top.Name = "pnlDrawingTitles1Top";
            this.pnlDrawingTitles1Top.Size = new Size(424, 32);
            this.pnlDrawingTitles1Top.TabIndex = 8;
            // 
            // btnSortDrawingTitles3
            // 
            this.btnSortDrawingTitles3.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.SortAscending16;
            this.btnSortDrawingTitles3.IsLightweight = true;
            this.btnSortDrawingTitles3.Location = new Point(104, 6);
            this.btnSortDrawingTitles3.Margin = new Padding(0, 3, 3, 3);
            this.btnSortDrawingTitles3.Name = "btnSortDrawingTitles3";
            this.btnSortDrawingTitles3.Size = new Size(23, 23);
            this.btnSortDrawingTitles3.TabIndex = 4;
            this.toolTip.SetToolTip(this.btnSortDrawingTitles3, "Sort A to Z");
            this.btnSortDrawingTitles3.Click += SortDrawingTitles3;
            // 
            // lnkCopyStandardDrawingTitles3
            // 
            this.lnkCopyStandardDrawingTitles3.AutoSize = true;
            this.lnkCopyStandardDrawingTitles3.Location = new Point(133, 10);
            this.lnkCopyStandardDrawingTitles3.Margin = new Padding(3);
            this.lnkCopyStandardDrawingTitles3.Name = "lnkCopyStandardDrawingTitles3";
            this.lnkCopyStandardDrawingTitles3.Size = new Size(167, 15);
            this.lnkCopyStandardDrawingTitles3.TabIndex = 5;
            this.lnkCopyStandardDrawingTitles3.TabStop = true;
            this.lnkCopyStandardDrawingTitles3.Text = "Copy standard drawing titles...";
            this.lnkCopyStandardDrawingTitles3.LinkClicked += CopyStandardDrawingTitles3;
            // 
            // btnMoveDownDrawingTitle3
            // 
            this.btnMoveDownDrawingTitle3.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowDown16;
            this.btnMoveDownDrawingTitle3.IsLightweight = true;
            this.btnMoveDownDrawingTitle3.Location = new Point(81, 6);
            this.btnMoveDownDrawingTitle3.Margin = new Padding(0, 3, 0, 0);
            this.btnMoveDownDrawingTitle3.Name = "btnMoveDownDrawingTitle3";
            this.btnMoveDownDrawingTitle3.Size = new Size(23, 23);
            this.btnMoveDownDrawingTitle3.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnMoveDownDrawingTitle3, "Move down");
            this.btnMoveDownDrawingTitle3.Click += MoveDownDrawingTitle3;
            // 
            // btnMoveUpDrawingTitle3
            // 
            this.btnMoveUpDrawingTitle3.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowUp16;
            this.btnMoveUpDrawingTitle3.IsLightweight = true;
            this.btnMoveUpDrawingTitle3.Location = new Point(58, 6);
            this.btnMoveUpDrawingTitle3.Margin = new Padding(3, 3, 0, 0);
            this.btnMoveUpDrawingTitle3.Name = "btnMoveUpDrawingTitle3";
            this.btnMoveUpDrawingTitle3.Size = new Size(23, 23);
            this.btnMoveUpDrawingTitle3.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnMoveUpDrawingTitle3, "Move up");
            this.btnMoveUpDrawingTitle3.Click += MoveUpDrawingTitle3;
            // 
            // btnDeleteDrawingTitle3
            // 
            this.btnDeleteDrawingTitle3.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDeleteDrawingTitle3.IsLightweight = true;
            this.btnDeleteDrawingTitle3.Location = new Point(29, 6);
            this.btnDeleteDrawingTitle3.Margin = new Padding(0, 3, 3, 0);
            this.btnDeleteDrawingTitle3.Name = "btnDeleteDrawingTitle3";
            this.btnDeleteDrawingTitle3.Size = new Size(23, 23);
            this.btnDeleteDrawingTitle3.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnDeleteDrawingTitle3, "Delete");
            this.btnDeleteDrawingTitle3.Click += DeleteDrawingTitle3;
            // 
            // btnAddDrawingTitle3
            // 
            this.btnAddDrawingTitle3.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
            this.btnAddDrawingTitle3.IsLightweight = true;
            this.btnAddDrawingTitle3.Location = new Point(6, 6);
            this.btnAddDrawingTitle3.Margin = new Padding(3, 3, 0, 0);
            this.btnAddDrawingTitle3.Name = "btnAddDrawingTitle3";
            this.btnAddDrawingTitle3.Size = new Size(23, 23);
            this.btnAddDrawingTitle3.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnAddDrawingTitle3, "Add new");
            this.btnAddDrawingTitle3.Click += AddDrawingTitle3;
            // 
            // pnlDrawingTitles4
            // 
            this.pnlDrawingTitles4.Controls.Add(this.gridDrawingTitles4);
            this.pnlDrawingTitles4.Dock = DockStyle.Fill;
            this.pnlDrawingTitles4.Location = new Point(0, 27);
            this.pnlDrawingTitles4.Name = "pnlDrawingTitles4";
            this.pnlDrawingTitles4.Padding = new Padding(6, 0, 6, 0);
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }

        #endregion
    }
}

/*
 * A Windows Forms dialog, derived from FormDockBaseEdit, for editing application configuration.
 * The settings are split across tab pages: operators, status descriptions, out-issue email and web
 * portal, folders, drawing revision codes, company logo, miscellaneous options and custom display
 * names. The parameterless constructor builds the controls, fills the combo boxes with their
 * lists, adjusts one label's text, sets file-dialog filters, loads three single-entry folder
 * combos, and calls SetUpBindings last. The second constructor runs all of that first and then
 * records which control should receive focus.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Controls;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormConfigurationEdit : FormDockBaseEdit
    {
        /// <summary>
        /// Designer-created components. Fields in this block start as null and are assigned when
        /// InitializeComponent runs in the constructor.
        /// </summary>
        private HelpProvider helpProvider;
        /// <summary>
        /// A TabControlWithoutTabs that holds the settings pages. The TabPage fields below
        /// (tabOperators, tabFolders, tabDrawingRevision and the rest) are its pages.
        /// </summary>
        private TabControlWithoutTabs tabs;
        private ToolTip toolTip;
        private TabPage tabOperators;
        private TabPage tabStatusDescriptions;
        private TxtTextBox txtCheckApprovedSuffixStatus;
        private TxtTextBox txtWorkInProgressStatus;
        private TxtTextBox txtCheckPrintSuffixStatus;
        private TxtTextBox txtForApprovalStatus;
        private TxtTextBox txtForConstructionStatus;
        private TxtTextBox txtAsBuiltStatus;
        private TabPage tabIssuesOut;
        private TxtTextBox txtSmtpServer;
        private TxtTextBox txtEmailPassword;
        private TxtTextBox txtEmailUserName;
        private TxtTextBox txtEmailName;
        private TxtTextBox txtEmail;
        private TabPage tabFolders;
        private TxtTextBox txtJobReportFolder;
        private CboComboBox cboJobReportsFolderType;
        private CboComboBox cboIssueFolder;
        private TxtTextBox txtSupersededFolder;
        private CboComboBox cboSupersededFolderType;
        private TxtTextBox txtProjectReportFolder;
        private CboComboBox cboProjectReportFolderType;
        private CboComboBox cboDrawnByOperator;
        private LblLabel lblDrawnByOperator;
        private CboComboBox cboApprovedByOperator;
        private LblLabel lblApprovedByUser;
        private CboComboBox cboCheckedByOperator;
        private LblLabel lblCheckedByUser;
        private TabPage tabDrawingRevision;
        private LblLabel lblJobReportsFolder;
        private LblLabel lblIssueFolder;
        private LblLabel lblSupersededFolder;
        private BtnLightweight btnBrowseReport;
        private BtnLightweight btnBrowseSuperseded;
        private TxtTextBox txtIssueFolder;
        private LblLabel lblProjectReportsFolder;
        private BtnLightweight btnBrowseProjectReport;
        private LblLabel lblRevisionLettersToOmit;
        private LblLabel lblWorkInProgressChar;
        private LblLabel lblCheckApprovedChar;
        private TxtTextBox txtWorkInProgressChar;
        private TxtTextBox txtCheckApprovedChar;
        private TxtTextBox txtCheckPrintChar;
        private LblLabel lblCheckPrintChar;
        private TxtTextBox txtRevisionLettersToOmit;
        /// <summary>
        /// BindingSource components for the operator combo boxes. The constructor does not assign a
        /// data source to any of them.
        /// </summary>
        private BindingSource bindDrawnByOperator;
        private BindingSource bindCheckedByOperator;
        private BindingSource bindApprovedByOperator;
        private LblLabel lblCheckApprovedSuffixStatus;
        private LblLabel lblCheckPrintSuffixStatus;
        private LblLabel lblWorkInProgressStatus;
        private LblLabel lblAsBuiltStatus;
        private LblLabel lblForApprovalStatus;
        private LblLabel lblForConstructionStatus;
        private LblLabel lblSmtpServer;
        private LblLabel lblEmailPassword;
        private LblLabel lblEmailUserName;
        private LblLabel lblDisplayName;
        private LblLabel lblEmail;
        private LblLabel lblCheckPrintSuffixPreview;
        private TxtTextBox txtCheckPrintSuffixPreview;
        private LblLabel lblCheckApprovedSuffixPreview;
        private TxtTextBox txtCheckApprovedSuffixPreview;
        /// <summary>
        /// A single folder browser dialog field. The Btn...Browse buttons on the folders page sit
        /// alongside it.
        /// </summary>
        private FolderBrowserDialog dlgBrowse;
        /// <summary>
        /// FileDragDropper components for the folder fields. Seven are declared in this class:
        /// these four and three more further down.
        /// </summary>
        private FileDragDropper dragDropperSupersededFolder;
        private FileDragDropper dragDropperIssueFolder;
        private FileDragDropper dragDropperReportFolder;
        private FileDragDropper dragDropperProjectReportFolder;
        private TabPage tabCompanyLogo;
        /// <summary>
        /// BindingSource components for address, fax, phone and email. None of them is touched in
        /// the constructor.
        /// </summary>
        private BindingSource bindAddress;
        private BindingSource bindFax;
        private BindingSource bindPhone;
        private BindingSource bindEmail;
        private LblLabel lblProjectTemplateFolder;
        private LblHeadingMed lblProject;
        private CboComboBox cboProjectDriveLetter;
        private ChkCheckBox chkMapProjectDrive;
        private LblLabel lblServerFolder;
        private LblHeadingMed lblServer;
        private CboComboBox cboServerDriveLetter;
        private ChkCheckBox chkMapServerDrive;
        private LblLabel lblStandardsTemplateFolder;
        private LblHeadingMed lblStandards;
        private CboComboBox cboStandardsDriveLetter;
        private ChkCheckBox chkMapStandardsDrive;
        private CboComboBox cboJobDriveLetter;
        private ChkCheckBox chkMapJobDrive;
        private LblHeadingMed lblJob;
        private LblLabel lblJobTemplateFolder;
        private FileDragDropper dragDropperStandardsFolder;
        private FileDragDropper dragDropperJobStandardFolder;
        private TabPage tabMiscellaneous;
        private LblLabel lblCompanyLogoFileName;
        private FileDragDropper dragDropperStandardsStandardFolder;
        private ChkCheckBox chkEnableSteelDetailerOptions;
        private TxtTextBox txtBorderLayerName;
        private LblLabel lblBorderLayerName;
        private Panel pnlNewRevsDefaultToCurrentType;
        private LblLabel lblNewRevsDefaultTo;
        private CtlRadioButton ctlNewRevsDefaultToWorkInProgress;
        private CtlRadioButton ctlNewRevsDefaultToCurrentType;
        private ChkCheckBox chkEnableDwfOptions;
        private LblLabel lblCurrentRevisionType;
        private TxtTextBox txtStaticRedundantRevisionCode;
        private ChkCheckBox chkIsStaticRedundantRevisionCode;
        private TxtTextBox txtStaticAsBuiltRevisionCode;
        private LblLabel lblStaticRevisionCodes;
        private ChkCheckBox chkIsStaticAsBuiltRevisionCode;
        private Panel pnlAsBuiltRevisions;
        private LblLabel lblAsBuiltRevisionsDisplay;
        private CtlRadioButton ctlDisplayAllPublicIssueHistoryLines;
        private CtlRadioButton ctlDisplayOnlyAsBuiltRevision;
        private LblLabel lblRedundantStatus;
        private TxtTextBox txtRedundantStatus;
        private BtnLightweight btnClearReportsFolder;
        private BtnLightweight btnClearSupersededFolder;
        private BtnLightweight btnClearJobReportsFolder;
        private LblLabel lblOutIssueEmailType;
        private CboComboBox cboOutIssueEmailType;
        private LblLabel lblStandardsFolder;
        private LblLabel lblNotForConstruction;
        private TxtTextBox txtNotForConstruction;
        private LblHeadingMed lblOperatorAliases;
        private LblHeadingMed lblDefaultPublicIssueOperators;
        private TxtTextBox txtDrawnByAlias;
        private LblLabel lblDrawnByAlias;
        private TxtTextBox txtAuthorisedByAlias;
        private LblLabel lblAuthorisedByAlias;
        private TxtTextBox txtDirectedByAlias;
        private LblLabel lblDirectedByAlias;
        private TxtTextBox txtVerifiedByAlias;
        private LblLabel lblVerifiedByAlias;
        private TxtTextBox txtDesignedByAlias;
        private LblLabel lblDesignedByAlias;
        private TxtTextBox txtApprovedByAlias;
        private LblLabel lblApprovedByAlias;
        private TxtTextBox txtCheckedByAlias;
        private LblLabel lblCheckedByAlias;
        private LblLabel lblVerifiedBy;
        private CboComboBox cboVerifiedByOperator;
        private BindingSource bindVerifiedByOperator;
        private LblLabel lblOutIssueAdviceOutlookTemplate;
        private LblLabel lblOutlookAutomaticSignatures;
        private LinkLabel btnEnableAutomaticSignatures;
        private LinkLabel btnDisableAutomaticSignatures;
        private LblLabel lblRevisionCodePrefix;
        private LblLabel lblSingleLetterRevisionCodePrefix;
        private TxtTextBox txtSingleLetterRevisionCodePrefix;
        /// <summary>
        /// Prefix and suffix combos for revision codes. Unlike the four revision-code-type combos,
        /// the constructor gives these no data source.
        /// </summary>
        private CboComboBox cboRevisionCodeSuffix;
        private CboComboBox cboRevisionCodePrefix;
        private LblLabel lblRevisionCodeSuffix;
        private CboComboBox cboPreliminaryRevisionCodeType;
        private LblLabel lblPreliminaryRevisionCodeType;
        private CboComboBox cboForTenderRevisionCodeType;
        private LblLabel lblForTenderRevisionCodeType;
        private TxtTextBox txtPreliminaryStatus;
        private LblLabel lblPreliminaryStatus;
        private TxtTextBox txtForTenderStatus;
        private LblLabel lblForTenderStatus;
        private LblLabel lblAlternativeRevisionCodeSeed;
        private TxtTextBox txtAlternativeRevisionCodeSeed;
        private LblLabel lblRevisionCode;
        private LblLabel lblRevisionCodeEg;
        /// <summary>
        /// User controls for drawing name and plot name formats. Their setup is not done in this
        /// form's constructor.
        /// </summary>
        private CtlDrawingNameFormat ctlDrawingNameFormat;
        private CtlDrawingPlotNameFormat ctlDrawingPlotNameFormat;
        private LblHeadingMed lblAutoCAD;
        private LblHeadingMed lblPreviewHandler;
        private LblLabel lblPreviewHandlerAssociationsText;
        private DataGridViewTextBoxColumn colFileExtension;
        private TxtTextBox txtJobDrawingsFolder;
        private CboComboBox cboJobDrawingsFolder;
        private LblLabel lblJobDrawingsFolder;
        private ChkCheckBox chkConstructionRevsDisplayForTender;
        private ChkCheckBox chkConstructionRevsDisplayForApproval;
        private LblLabel lblForConstructionRevisionsDisplay;
        private ChkCheckBox chkConstructionRevsDisplayPreliminary;
        private Panel pnlDrawingRevision;
        private Panel pnlFolders;
        private Panel pnlOperators;
        private Panel pnlStatusDescriptions;
        private Panel pnlEmail;
        private Panel pnlReports;
        private Panel pnlMiscellaneous;
        private LblHeadingMed lblWebPortal;
        private LblHeadingMed lblEmailAccount;
        private TxtTextBox txtWebPortalUrl;
        private LblLabel lblWebPortalUrl;
        private TxtTextBox txtWebServiceUrl;
        private LblLabel lblWebServiceUrl;
        private TxtTextBox txtWebServiceUserName;
        private LblLabel lblWebServiceUserName;
        private TxtTextBox txtWebServicePassword;
        private LblLabel lblWebServicePassword;
        private LblHeadingMed lblOutIssues;
        private LblHeadingMed lblForTender;
        private LblHeadingMed lblPreliminary;
        private LblHeadingLrg lblRevisionOptions;
        private LblLabel lblApprovalRevPrefix;
        private TxtTextBox txtApprovalRevPrefix;
        private LblHeadingMed lblForApproval;
        private CboComboBox cboApprovalRevisionCodeType;
        private LblLabel lblApprovalRevisionCodeType;
        /// <summary>
        /// Panels grouping the numeric-revision options for approval and construction revisions.
        /// Each group has a minimum-digits combo and a pair of start-at radio buttons.
        /// </summary>
        private Panel pnlApprovalNumeric;
        private CboComboBox cboApprovalRevMinDigits;
        private LblLabel lblApprovalRevMinDigits;
        private LblHeadingSml lblApprovalNumericRevisions;
        private LblLabel lblApprovalRevStartAt;
        private LblLabel lblApprovalRevPrefixEg;
        private LblLabel lblConstructionRevPrefixEg;
        private Panel pnlConstructionNumeric;
        private LblLabel lblConstructionRevStartAt;
        private LblHeadingSml lblConstructionNumericRevisions;
        private CboComboBox cboConstructionRevMinDigits;
        private LblLabel lblConstructionRevMinDigits;
        private LblLabel lblConstructionRevPrefix;
        private TxtTextBox txtConstructionRevPrefix;
        private LblHeadingMed lblForConstruction;
        private CboComboBox cboConstructionRevisionCodeType;
        private LblLabel lblConstructionRevisionCodeType;
        private LblHeadingMed lblOtherOptions;
        /// <summary>
        /// Start-at radio buttons for numeric construction and approval revisions, one zero and one
        /// one option for each.
        /// </summary>
        private CtlRadioButtonLightweight ctlConstructionRevStartAtZero;
        private CtlRadioButtonLightweight ctlConstructionRevStartAtOne;
        private CtlRadioButtonLightweight ctlApprovalRevStartAtOne;
        private CtlRadioButtonLightweight ctlApprovalRevStartAtZero;
        /// <summary>
        /// CtlFolderEditor controls for the template, server and standards folders. Next to them
        /// are the map-drive checkboxes and drive letter combos declared above.
        /// </summary>
        private CtlFolderEditor ctlProjectTemplateFolder;
        private CtlFolderEditor ctlServerFolder;
        private CtlFolderEditor ctlStandardsFolder;
        private CtlFolderEditor ctlJobTemplateFolder;
        private CtlFolderEditor ctlStandardsTemplateFolder;
        private TabControlPageSelector tabControlPageSelector;
        private Panel pnlLeft;
        private Panel pnlTabs;
        private TabPage tabCustomProperties;
        private TxtTextBox txtDrawingWorkflowStatusDisplayName;
        private LblLabel lblDrawingWorkflowStatusDisplayName;
        private TxtTextBox txtDrawingSubjectDisplayName;
        private LblLabel lblDrawingSubjectDisplayName;
        private TxtTextBox txtDrawingRemarkDisplayName;
        private LblLabel lblDrawingRemarkDisplayName;
        private LblHeadingMed lblDrawingDisplayNames;
        private TxtTextBox txtDrawingMultilineTextDisplayName;
        private LblLabel lblDrawingMultilineTextDisplayName;
        private TxtTextBox txtDrawingLabelDisplayName;
        private LblLabel lblDrawingLabelDisplayName;
        private TxtTextBox txtDrawingIdentifierDisplayName;
        private LblLabel lblDrawingClassificationDisplayName;
        private LblLabel lblDrawingIdentifierDisplayName;
        private TxtTextBox txtDrawingClassificationDisplayName;
        private TxtTextBox txtDrawingDescriptionDisplayName;
        private LblLabel lblDrawingDescriptionDisplayName;
        private LblLabel lblDrawingClientDisplayName;
        private TxtTextBox txtDrawingCommentDisplayName;
        private TxtTextBox txtDrawingClientDisplayName;
        private LblLabel lblDrawingCommentDisplayName;
        private TxtTextBox txtEmailBoxFolderName;
        private LblLabel lblEmailBoxFolderName;
        private LblHeadingMed lblEmailBox;
        /// <summary>
        /// CtlFileNameEditor controls. The constructor gives each one its own file-dialog filter
        /// through SetFilters.
        /// </summary>
        private CtlFileNameEditor ctlOutIssueAdviceOutlookTemplate;
        private CtlFileNameEditor ctlCompanyLogoFileName;
        private LblLabel lblJobsFolder;
        private CboComboBox cboJobsFolder;
        private TxtTextBox txtJobsFolder;
        /// <summary>
        /// Editors for lists of file extensions and folder names, used for preview handler
        /// associations and document import.
        /// </summary>
        private CtlFileExtensionsEdit ctlPreviewHandlerAssociationsText;
        private CtlFileExtensionsEdit ctlImportDocumentIncludeFileTypes;
        private LblLabel lblImportDocumentIncludeFileTypes;
        private LblHeadingMed lblImportDocuments;
        private LblLabel lblImportDocumentExcludeFolders;
        private CtlFolderNamesEdit ctlImportDocumentExcludeFolders;
        private Panel pnlCustomProperties;
        private LblHeadingMed lblDocumentRevisionDisplayNames;
        private LblLabel lblDocumentRevisionAlternativeCodeDisplayName;
        private TxtTextBox txtDocumentRevisionAlternativeCodeDisplayName;
        private LblLabel lblDocumentRevisionTransmittalNumberDisplayName;
        private TxtTextBox txtDocumentRevisionCommentDisplayName;
        private TxtTextBox txtDocumentRevisionTransmittalNumberDisplayName;
        private LblLabel lblDocumentRevisionCommentDisplayName;

        /// <summary>
        /// The standard Windows Forms designer container for components that need disposal. It is
        /// declared null here.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Builds the form, then prepares every list-driven control before the data bindings are
        /// set up.
        /// </summary>
        public FormConfigurationEdit()
        {
            // Must run first. Every control used below is assigned by this call, and until then
            // the fields are null, so any earlier access would throw NullReferenceException.
            this.InitializeComponent();

            // Each revision-code-type combo is filled from the GetList of its own extensions type:
            // preliminary, for tender, approval and construction.
            this.cboPreliminaryRevisionCodeType.DataSource = PreliminaryRevisionCodeTypeExtensions.GetList();
            this.cboForTenderRevisionCodeType.DataSource = ForTenderRevisionCodeTypeExtensions.GetList();
            this.cboApprovalRevisionCodeType.DataSource = ApprovalRevisionCodeTypeExtensions.GetList();
            this.cboConstructionRevisionCodeType.DataSource = ConstructionRevisionCodeTypeExtensions.GetList();

            // The two combos each get the result of a separate call. If both were given one shared
            // list object, they would share a single currency position in the form's
            // BindingContext. Selecting a digit count on one would then silently change the other.
            this.cboApprovalRevMinDigits.DataSource = Business.Configuration.GetNumericRevsMinDigitsDisplayValueItems();
            this.cboConstructionRevMinDigits.DataSource = Business.Configuration.GetNumericRevsMinDigitsDisplayValueItems();
            
            // The same reasoning applies to these four drive letter combos. Four separate calls
            // give each one its own list, so that choosing a server drive does not move the
            // project, standards or job selection.
            this.cboServerDriveLetter.DataSource = PathHelper.GetDriveLettersDtoZ();
            this.cboProjectDriveLetter.DataSource = PathHelper.GetDriveLettersDtoZ();
            this.cboStandardsDriveLetter.DataSource = PathHelper.GetDriveLettersDtoZ();
            this.cboJobDriveLetter.DataSource = PathHelper.GetDriveLettersDtoZ();

            // Replaces the two-character ASCII arrow in the label's designer text with the single
            // Unicode arrow character. For example, "Preliminary -> Construction" becomes
            // "Preliminary → Construction". Text without "->" is left unchanged.
            this.lblCurrentRevisionType.Text = this.lblCurrentRevisionType.Text.Replace("->", '→'.ToString());

            // The project reports combo uses the FolderTypeAPS list, while the job reports and
            // superseded combos use the FolderTypeAPSJ list. Each GetList call is passed one value
            // of its enum.
            this.cboProjectReportFolderType.DataSource = FolderTypeAPSExtensions.GetList(FolderTypeAPS.Absolute);
            this.cboJobReportsFolderType.DataSource = FolderTypeAPSJExtensions.GetList(FolderTypeAPSJ.Job);
            this.cboSupersededFolderType.DataSource = FolderTypeAPSJExtensions.GetList(FolderTypeAPSJ.Job);

            // The out-issue email type combo is filled in the same way, with
            // OutIssueEmailType.DontSend passed to GetList.
            this.cboOutIssueEmailType.DataSource = OutIssueEmailTypeExtensions.GetList(OutIssueEmailType.DontSend);

            // Filters use the file dialog format of "description|patterns". The Outlook template
            // editor accepts only *.oft files.
            this.ctlOutIssueAdviceOutlookTemplate.SetFilters("Outlook template (*.oft)|*.oft");
            // The logo filter lists several image extensions separated by semicolons under one
            // description, so all of them appear under a single "Image files" choice.
            this.ctlCompanyLogoFileName.SetFilters("Image files|*.bmp;*.dib;*.msp;*.tif;*.tiff;*.jpg;*.jpeg;*.png;*.mac;*.pct");

            // The issue folder combo is not data-bound. It gets exactly one item, the friendly
            // name of FolderTypeAP.Project, added directly.
            this.cboIssueFolder.Items.Add(FolderTypeAPExtensions.GetFriendlyName(FolderTypeAP.Project));
            // Selecting index 0 is valid only because an item was just added. On an empty combo,
            // this assignment would throw ArgumentOutOfRangeException.
            this.cboIssueFolder.SelectedIndex = 0;

            // The jobs folder combo is handled the same way: one Project entry, selected at once.
            this.cboJobsFolder.Items.Add(FolderTypeAPExtensions.GetFriendlyName(FolderTypeAP.Project));
            this.cboJobsFolder.SelectedIndex = 0;

            // The job drawings folder combo also has one entry, here the friendly name of
            // FolderTypeAPJ.Job, and is selected the same way.
            this.cboJobDrawingsFolder.Items.Add(FolderTypeAPJExtensions.GetFriendlyName(FolderTypeAPJ.Job));
            this.cboJobDrawingsFolder.SelectedIndex = 0;

            // Called last, so that every combo above already has its data source or its single
            // item before bindings are set up.
            this.SetUpBindings();
        }

        /// <summary>
        /// Opens the form with a given control to be focused. All list and binding setup comes from
        /// the chained parameterless constructor.
        /// </summary>
        public FormConfigurationEdit(ControlEnum controlToFocus)
            : this()
        {
            // This body runs after the chained constructor's body has finished. The assignment
            // therefore keeps the caller's value and is not reset by any later setup step.
            this.m_controlToFocus = controlToFocus;
        }

        /// <summary>
        /// Defaults to ControlEnum.None, which is the value the parameterless constructor leaves in
        /// place. The field initializer runs before any constructor body, so the overload above can
        /// override it safely.
        /// </summary>
        private ControlEnum m_controlToFocus = ControlEnum.None;
    }
}

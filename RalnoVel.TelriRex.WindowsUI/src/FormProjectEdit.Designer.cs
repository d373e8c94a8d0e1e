using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// The rest of the project window: its construction, the controls its InitializeComponent
	/// (FormProjectEdit.ProjectLayout, .DrawingLayout, .IssuesLayout and .StatusLayout) lays
	/// out, and the handlers the layout wires up.
	/// </summary>
	public partial class FormProjectEdit
	{
		private Guid m_id;
		private ISortable m_sortedDrawingTitles3;
		private ISortable m_sortedDrawingTitles4;

		protected FormProjectEdit()
		{
			InitializeComponent();
			// The lists of the list combos, as FormConfigurationEdit gives its same-named combos
			// theirs (each its own list), before the bindings select the project's values in them.
			cboPreliminaryRevisionCodeType.DataSource = PreliminaryRevisionCodeTypeExtensions.GetList();
			cboForTenderRevisionCodeType.DataSource = ForTenderRevisionCodeTypeExtensions.GetList();
			cboApprovalRevisionCodeType.DataSource = ApprovalRevisionCodeTypeExtensions.GetList();
			cboConstructionRevisionCodeType.DataSource = ConstructionRevisionCodeTypeExtensions.GetList();
			cboApprovalRevMinDigits.DataSource = Business.Configuration.GetNumericRevsMinDigitsDisplayValueItems();
			cboConstructionRevMinDigits.DataSource = Business.Configuration.GetNumericRevsMinDigitsDisplayValueItems();
			cboProjectDriveLetter.DataSource = PathHelper.GetDriveLettersDtoZ();
			cboServerDriveLetter.DataSource = PathHelper.GetDriveLettersDtoZ();
			cboStandardsDriveLetter.DataSource = PathHelper.GetDriveLettersDtoZ();
			cboJobDriveLetter.DataSource = PathHelper.GetDriveLettersDtoZ();
			cboReportFolderType.DataSource = Dravidor.Cooperative.Business.FolderTypeAPSExtensions.GetList(Dravidor.Cooperative.Business.FolderTypeAPS.Absolute);
			cboOutIssueEmailType.DataSource = OutIssueEmailTypeExtensions.GetList(OutIssueEmailType.DontSend);
			cboIssueFolder.Items.Add(Dravidor.Cooperative.Business.FolderTypeAPExtensions.GetFriendlyName(Dravidor.Cooperative.Business.FolderTypeAP.Project));
			cboIssueFolder.SelectedIndex = 0;
			cboJobsFolder.Items.Add(Dravidor.Cooperative.Business.FolderTypeAPExtensions.GetFriendlyName(Dravidor.Cooperative.Business.FolderTypeAP.Project));
			cboJobsFolder.SelectedIndex = 0;
			// The drawing title grids show their titles, as FormDefaultDrawingTitlesEdit's grid does.
			foreach (var (grid, bindingSource) in new[] { (gridDrawingTitles3, bindDrawingTitles3), (gridDrawingTitles4, bindDrawingTitles4) })
			{
				DataGridViewColumn col = grid.AddTextBoxColumn(DrawingTitle.TitleProperty);
				col.ReadOnly = false;
				col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				grid.AutoGenerateColumns = false;
				grid.DataSource = bindingSource;
			}
			// The related companies grid shows their names, as CtlProjectSitesEdit's grid shows the sites'.
			gridRelatedCompanies.AddTextBoxColumn(RelatedCompany.NameProperty, true);
			gridRelatedCompanies.AddBlankFillColumn();
			gridRelatedCompanies.AutoGenerateColumns = false;
			gridRelatedCompanies.DataSource = bindRelatedCompanies;
			SetUpBindings();
			SetUpDrawingTypes();
		}

		public FormProjectEdit(Guid projectId) : this()
		{
			m_id = projectId;
		}

		public FormProjectEdit(Project project) : this()
		{
			m_id = project.Id;
			BusinessObject = project;
		}

		/// <summary>
		/// Checks again the border file of the project's drawing types that use the named border,
		/// as FormDefaultDrawingTypesEdit does for the default drawing types.
		/// </summary>
		public void RevalidateBorderFileName(string name)
		{
			Project project = Project;
			if (project == null) return;
			foreach (var drawingType in project.DrawingTypes)
			{
				string drawingTypeBorderName = Border.ExtractName(drawingType.BorderFileName.FileName);
				if (drawingTypeBorderName.Equals(name, StringComparison.CurrentCultureIgnoreCase))
					drawingType.ValidateBorderFileName();
			}
		}

		#region Operators: default aliases

		private void UseDefaultDrawnByAlias(object sender, EventArgs e)
		{
			Project?.UseDefaultDrawnByAlias();
		}

		private void UseDefaultCheckedByAlias(object sender, EventArgs e)
		{
			Project?.UseDefaultCheckedByAlias();
		}

		private void UseDefaultApprovedByAlias(object sender, EventArgs e)
		{
			Project?.UseDefaultApprovedByAlias();
		}

		private void UseDefaultDesignedByAlias(object sender, EventArgs e)
		{
			Project?.UseDefaultDesignedByAlias();
		}

		private void UseDefaultVerifiedByAlias(object sender, EventArgs e)
		{
			Project?.UseDefaultVerifiedByAlias();
		}

		private void UseDefaultDirectedByAlias(object sender, EventArgs e)
		{
			Project?.UseDefaultDirectedByAlias();
		}

		private void UseDefaultAuthorisedByAlias(object sender, EventArgs e)
		{
			Project?.UseDefaultAuthorisedByAlias();
		}

		#endregion

		#region Status descriptions: defaults

		private void UseDefaultWorkInProgressStatus(object sender, EventArgs e)
		{
			Project?.UseDefaultWorkInProgressStatus();
		}

		private void UseDefaultPreliminaryStatus(object sender, EventArgs e)
		{
			Project?.UseDefaultPreliminaryStatus();
		}

		private void UseDefaultForApprovalStatus(object sender, EventArgs e)
		{
			Project?.UseDefaultForApprovalStatus();
		}

		private void UseDefaultForTenderStatus(object sender, EventArgs e)
		{
			Project?.UseDefaultForTenderStatus();
		}

		private void UseDefaultForConstructionStatus(object sender, EventArgs e)
		{
			Project?.UseDefaultForConstructionStatus();
		}

		private void UseDefaultNotForConstructionStatus(object sender, EventArgs e)
		{
			Project?.UseDefaultNotForConstructionStatus();
		}

		private void UseDefaultAsBuiltStatus(object sender, EventArgs e)
		{
			Project?.UseDefaultAsBuiltStatus();
		}

		private void UseDefaultRedundantStatus(object sender, EventArgs e)
		{
			Project?.UseDefaultRedundantStatus();
		}

		private void UseDefaultCheckPrintSuffixStatus(object sender, EventArgs e)
		{
			Project?.UseDefaultCheckPrintSuffixStatus();
		}

		private void UseDefaultCheckApprovedSuffixStatus(object sender, EventArgs e)
		{
			Project?.UseDefaultCheckApprovedSuffixStatus();
		}

		#endregion

		#region Standards folder

		private void CreateStandardsFolder(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Project.CreateStandardsFolder();
				CtlStatus.SetStatusAndTimeOutAndHideProgressSpinner(StringsCtw.FolderCreatedSuccessfully);
			}
			catch (Exception x)
			{
				FormMessage.ShowError(x);
			}
		}

		private async void CopyStandardsStandardFolder(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Project project = Project;
				CtlStatus.SetStatusAndShowProgressSpinner(StringsBiz.Copying, true);
				await System.Threading.Tasks.Task.Run(() => { project.CopyStandardsTemplateFolder(); });
				CtlStatus.SetStatusAndTimeOutAndHideProgressSpinner(StringsBiz.CopyCompleted);
			}
			catch (Exception x)
			{
				CtlStatus.ClearStatusAndHideProgressSpinner();
				FormMessage.ShowError(x);
			}
		}

		#endregion

		#region Windows Form Designer generated code

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private TabControlWithoutTabs tabs;
		private TabPage tabProject;
		private Panel pnlProject;
		private CtlProjectExcludedContactsEdit ctlExcludedContactsEdit;
		private LblLabel lblExcludedContacts;
		private Panel pnlRelatedCompanies;
		private Panel pnlRelatedCompaniesGrid;
		private Grid gridRelatedCompanies;
		private Panel pnlRelatedCompaniesTop;
		private BtnLightweight btnAddRelatedCompany;
		private BtnLightweight btnRemoveRelatedCompany;
		private Panel pnlProjectTop;
		private Dravidor.Cooperative.WindowsUI.CtlFolderEditor ctlFolder;
		private TxtTextBox txtNumber;
		private LblLabel lblInternalName;
		private BtnLightweight btnRefreshCompanies;
		private TxtTextBox txtName;
		private BtnLightweight btnNewCompany;
		private LblLabel lblName;
		private LblLabel lblClient;
		private TxtTextBox txtAlternativeNumber;
		private CboComboBox cboCompany;
		private LblLabel lblAlternativeNumber;
		private LblLabel lblNumber;
		private LnkLabel lnkCopyProjectTemplateFolder;
		private Dravidor.Windows.CtlTextBoxCaseChanger ctlTextBoxCaseChangerName;
		private LnkLabel lnkCreateProjectFolder;
		private Dravidor.Windows.CtlTextBoxCaseChanger ctlTextBoxCaseChangerInternalName;
		private TxtTextBox txtInternalName;
		private LblLabel lblFolder;
		private LblLabel lblRelatedCompanies;
		private TabPage tabTagsNotes;
		private CtlTagsNotesEdit ctlTagsNotesEdit;
		private TabPage tabExtendedData;
		private Panel pnlExtendedData;
		private Dravidor.Cooperative.WindowsUI.CtlExtendedDataEdit ctlExtendedDataEdit;
		private Panel pnlExtendedDataTop;
		private BtnButton btnAddExtendedData;
		private BtnButton btnRemoveExtendedData;
		private TabPage tabDrawingTitles;
		private SpltContainer splitDrawingTitles;
		private Panel pnlDrawingTitles3;
		private Grid gridDrawingTitles3;
		private Panel pnlDrawingTitles1Top;
		private BtnLightweight btnSortDrawingTitles3;
		private LnkLabel lnkCopyStandardDrawingTitles3;
		private BtnLightweight btnMoveDownDrawingTitle3;
		private BtnLightweight btnMoveUpDrawingTitle3;
		private BtnLightweight btnDeleteDrawingTitle3;
		private BtnLightweight btnAddDrawingTitle3;
		private Panel pnlDrawingTitles4;
		private Grid gridDrawingTitles4;
		private Panel pnlDrawingTitles2Top;
		private BtnLightweight btnSortDrawingTitles4;
		private LnkLabel lnkCopyStandardDrawingTitles4;
		private BtnLightweight btnMoveDownDrawingTitle4;
		private BtnLightweight btnMoveUpDrawingTitle4;
		private BtnLightweight btnDeleteDrawingTitle4;
		private BtnLightweight btnAddDrawingTitle4;
		private TabPage tabDrawingTypes;
		private Panel pnlDrawingTypes;
		private CtlDrawingTypesEdit ctlDrawingTypesEdit;
		private TabPage tabDrawingRevision;
		private Panel pnlDrawingRevision;
		private LblHeadingMed lblOtherOptions;
		private LblLabel lblConstructionRevPrefixEg;
		private Panel pnlConstructionNumeric;
		private CtlRadioButtonLightweight ctlConstructionRevStartAtOne;
		private CtlRadioButtonLightweight ctlConstructionRevStartAtZero;
		private LblLabel lblConstructionRevStartAt;
		private LblHeadingSml lblConstructionNumericRevisions;
		private CboComboBox cboConstructionRevMinDigits;
		private LblLabel lblConstructionRevMinDigits;
		private LblLabel lblConstructionRevPrefix;
		private TxtTextBox txtConstructionRevPrefix;
		private LblHeadingMed lblHeadingMed1;
		private CboComboBox cboConstructionRevisionCodeType;
		private LblLabel lblConstructionRevisionCodeType;
		private LblLabel lblApprovalRevPrefixEg;
		private Panel pnlApprovalNumeric;
		private CtlRadioButtonLightweight ctlApprovalRevStartAtOne;
		private CtlRadioButtonLightweight ctlApprovalRevStartAtZero;
		private LblLabel lblApprovalRevStartAt;
		private LblHeadingSml lblApprovalNumericRevisions;
		private CboComboBox cboApprovalRevMinDigits;
		private LblLabel lblApprovalRevMinDigits;
		private LblLabel lblApprovalRevPrefix;
		private TxtTextBox txtApprovalRevPrefix;
		private LblHeadingMed lblHeadingMed2;
		private CboComboBox cboApprovalRevisionCodeType;
		private LblLabel lblApprovalRevisionCodeType;
		private LblHeadingMed lblHeadingMed3;
		private LblHeadingMed lblHeadingMed4;
		private CboComboBox cboPreliminaryRevisionCodeType;
		private LblLabel lblPreliminaryRevisionCodeType;
		private CboComboBox cboForTenderRevisionCodeType;
		private LblLabel lblForTenderRevisionCodeType;
		private LblHeadingLrg lblRevisionOptions;
		private ChkCheckBox chkConstructionRevsDisplayForTender;
		private ChkCheckBox chkConstructionRevsDisplayForApproval;
		private LblLabel lblForConstructionRevs;
		private ChkCheckBox chkConstructionRevsDisplayPreliminary;
		private LblLabel lblSingleLetterRevisionCodePrefix;
		private TxtTextBox txtSingleLetterRevisionCodePrefix;
		private LblLabel lblRevisionCodeEg;
		private LblLabel lblRevisionCode;
		private CboComboBox cboRevisionCodeSuffix;
		private CboComboBox cboRevisionCodePrefix;
		private LblLabel lblRevisionCodeSuffix;
		private LblLabel lblRevisionCodePrefix;
		private LblLabel lblAlternativeCodeSeed;
		private TxtTextBox txtAlternativeRevisionCodeSeed;
		private TxtTextBox txtStaticRedundantRevisionCode;
		private ChkCheckBox chkIsStaticRedundantRevisionCode;
		private TxtTextBox txtStaticAsBuiltRevisionCode;
		private LblLabel lblStaticRevisionCodes;
		private ChkCheckBox chkIsStaticAsBuiltRevisionCode;
		private Panel pnlAsBuiltRevisions;
		private LblLabel lblAsBuiltRevisions;
		private CtlRadioButton ctlDisplayAllPublicIssueHistoryLines;
		private CtlRadioButton ctlAsBuiltRevsDisplayAsBuiltOnly;
		private RalnoVel.TelriRex.WindowsUI.Controls.CtlDrawingPlotNameFormat ctlDrawingPlotNameFormat;
		private RalnoVel.TelriRex.WindowsUI.Controls.CtlDrawingNameFormat ctlDrawingNameFormat;
		private LblLabel lblRevisionLettersToOmit;
		private TxtTextBox txtRevisionLettersToOmit;
		private LblLabel lblWorkInProgressChar;
		private LblLabel lblCheckApprovedChar;
		private TxtTextBox txtWorkInProgressChar;
		private TxtTextBox txtCheckApprovedChar;
		private TxtTextBox txtCheckPrintChar;
		private LblLabel lblCheckPrintChar;
		private TabPage tabIssuesOut;
		private Panel pnlIssuesOut;
		private Dravidor.Cooperative.WindowsUI.CtlFileNameEditor ctlOutIssueAdviceOutlookTemplate;
		private CboComboBox cboOutIssueAdviceTemplate;
		private LblLabel lblOutIssueAdviceOutlookTemplate;
		private LblLabel lblOutIssueEmailType;
		private LblLabel lblOutIssueAdviceTemplate;
		private CboComboBox cboOutIssueEmailType;
		private TabPage tabOperators;
		private Panel pnlOperators;
		private BtnLightweight btnUseDefaultDesignedByAlias;
		private BtnLightweight btnUseDefaultDirectedByAlias;
		private BtnLightweight btnUseDefaultAuthorisedByAlias;
		private BtnLightweight btnUseDefaultVerifiedByAlias;
		private BtnLightweight btnUseDefaultApprovedByAlias;
		private BtnLightweight btnUseDefaultCheckedByAlias;
		private BtnLightweight btnUseDefaultDrawnByAlias;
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
		private LblHeadingMed lblOperatorAliases;
		private TxtTextBox txtDrawnByAlias;
		private LblLabel lblDrawnByAlias;
		private TabPage tabOtherFolders;
		private Panel pnlOtherFolders;
		private CboComboBox cboJobsFolder;
		private LblLabel lblJobsFolder;
		private TxtTextBox txtJobsFolder;
		private Dravidor.Cooperative.WindowsUI.CtlFolderEditor ctlStandardsFolder;
		private LblLabel lblStandardsFolder;
		private Dravidor.Cooperative.WindowsUI.CtlFolderEditor ctlServerFolder;
		private CboComboBox cboJobDriveLetter;
		private ChkCheckBox chkMapJobDrive;
		private LblHeadingMed lblJob;
		private BtnLightweight btnStandardsDriveLabel;
		private LblLabel lblStandardsDriveLabel;
		private TxtTextBox txtStandardsDriveLabel;
		private CboComboBox cboStandardsDriveLetter;
		private ChkCheckBox chkMapStandardsDrive;
		private LnkLabel lnkCopyStandardsTemplateFolder;
		private LnkLabel lnkCreateStandardsFolder;
		private LblHeadingMed lblStandards;
		private BtnLightweight btnServerDriveLabel;
		private LblLabel lblServerDriveLabel;
		private TxtTextBox txtServerDriveLabel;
		private CboComboBox cboServerDriveLetter;
		private ChkCheckBox chkMapServerDrive;
		private LblLabel lblServerFolder;
		private LblHeadingMed lblServer;
		private TxtTextBox txtReportFolder;
		private Dravidor.Windows.CtlFileFolderBrowser ctlReportFolder;
		private CboComboBox cboReportFolderType;
		private LblLabel lblReportsFolder;
		private CboComboBox cboIssueFolder;
		private LblLabel lblIssueFolder;
		private TxtTextBox txtIssueFolder;
		private LblHeadingMed lblProject;
		private BtnLightweight btnProjectDriveLabel;
		private LblLabel lblProjectDriveLabel;
		private TxtTextBox txtProjectDriveLabel;
		private CboComboBox cboProjectDriveLetter;
		private ChkCheckBox chkMapProjectDrive;
		private TabPage tabStatusDescriptions;
		private Panel pnlStatusDescriptions;
		private BtnLightweight btnUseDefaultPreliminaryStatus;
		private LblLabel lblPreliminary;
		private TxtTextBox txtPreliminaryStatus;
		private BtnLightweight btnUseDefaultForTenderStatus;
		private LblLabel lblForTender;
		private TxtTextBox txtForTenderStatus;
		private BtnLightweight btnUseDefaultNotForConstructionStatus;
		private LblLabel lblNotForConstruction;
		private TxtTextBox txtNotForConstructionStatus;
		private BtnLightweight btnUseDefaultRedundantStatus;
		private LblLabel lblRedundantStatus;
		private TxtTextBox txtRedundantStatus;
		private BtnLightweight btnUseDefaultCheckApprovedSuffixStatus;
		private LblLabel lblCheckApproved;
		private TxtTextBox txtCheckApprovedSuffixStatus;
		private BtnLightweight btnUseDefaultCheckPrintSuffixStatus;
		private LblLabel lblCheckPrint;
		private TxtTextBox txtCheckPrintSuffixStatus;
		private BtnLightweight btnUseDefaultAsBuiltStatus;
		private LblLabel lblAsBuilt;
		private TxtTextBox txtAsBuiltStatus;
		private BtnLightweight btnUseDefaultForConstructionStatus;
		private LblLabel lblForConstruction;
		private TxtTextBox txtForConstructionStatus;
		private BtnLightweight btnUseDefaultForApprovalStatus;
		private LblLabel lblForApproval;
		private TxtTextBox txtForApprovalStatus;
		private BtnLightweight btnUseDefaultWorkInProgressStatus;
		private LblLabel lblWorkInProgress;
		private TxtTextBox txtWorkInProgressStatus;
		private TabPage tabSites;
		private CtlProjectSitesEdit ctlSitesEdit;
		private TabPage tabAuthorisations;
		private CtlAuthorisationsEdit ctlAuthorisationsEdit;
		private TabPage tabInfo;
		private Panel pnlInfo;
		private LblLabel lblId;
		private LblLabel lblArchived;
		private TxtTextBox txtId;
		private ChkToggle chkIsArchived;
		private LblLabel lblDateCreated;
		private LblLabel txtDateCreated;
		private ToolTip toolTip;
		private BindingSource bindRelatedCompanies;
		private BindingSource bindDrawingTitles3;
		private BindingSource bindDrawingTitles4;
		private BindingSource bindDrawingTypes;
		private Panel pnlLeft;
		private TabControlPageSelector tabControlPageSelector;
		private Panel pnlTabs;

		#endregion
	}
}

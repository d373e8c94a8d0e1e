/*
 * Connects the project edit form's controls to the edited project and hooks up change notification
 * for its related lists. Each call pairs a control with the shared bindObject source and a
 * property descriptor from Project, ProjectBase<Project> or IdBusinessBase<Project>. Most controls
 * get one value binding. Others get extra Enabled, Visible or Text bindings, and one flag
 * property, such as MapProjectDrive, often feeds several controls at once. Seventeen further
 * binding sources then subscribe one shared OnCurrentItemChanged handler. bindObject must already
 * hold the project's source when this runs, since each call receives the field's value at that
 * moment.
 */
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormProjectEdit : FormDockBaseEdit
    {
        /// <summary>
        /// Call this once per form instance. The += subscriptions at the end add a new delegate on
        /// every call, so a second call would make OnCurrentItemChanged run twice for each change.
        /// </summary>
        private void SetUpBindings()
        {
            // Number, Name, InternalName, CanCreateFolder, JobsFolder and IsArchived descriptors
            // are reached through ProjectBase<Project>, and Id through IdBusinessBase<Project>.
            // Every other descriptor is reached through Project itself.
            txtNumber.Bind(bindObject, Dravidor.Cooperative.Business.ProjectBase<Project>.NumberProperty);
            txtAlternativeNumber.Bind(bindObject, Project.AlternativeNumberProperty);
            txtName.Bind(bindObject, Dravidor.Cooperative.Business.ProjectBase<Project>.NameProperty);
            txtInternalName.Bind(bindObject, Dravidor.Cooperative.Business.ProjectBase<Project>.InternalNameProperty);

            // Only the Enabled state of this link is bound; it gets no value binding.
            lnkCreateProjectFolder.BindEnabled
                (bindObject, Dravidor.Cooperative.Business.ProjectBase<Project>.CanCreateFolderProperty);
            lnkCopyProjectTemplateFolder.BindEnabled(bindObject, Project.CanCopyProjectTemplateFolderProperty);

            // The company combo is bound to an id property rather than to a company object.
            cboCompany.Bind(bindObject, Project.CompanyIdProperty);

            // Only visibility is bound here. The control's contents are tracked through
            // bindExtendedData, which is subscribed at the end of this method.
            ctlExtendedDataEdit.BindVisible(bindObject, Project.HasExtendedDataProperty);

            // The prefix and suffix combos use BindText, so their text is what gets bound. The
            // example label reads a separate RevisionCodeEg property, and it refreshes only when
            // Project reports a change to that property.
            cboRevisionCodePrefix.BindText(bindObject, Project.RevisionCodePrefixProperty);
            cboRevisionCodeSuffix.BindText(bindObject, Project.RevisionCodeSuffixProperty);
            lblRevisionCodeEg.BindText(bindObject, Project.RevisionCodeEgProperty);

            // These three character settings are bound through BindText, not Bind.
            txtWorkInProgressChar.BindText(bindObject, Project.WorkInProgressCharProperty);
            txtCheckPrintChar.BindText(bindObject, Project.CheckPrintCharProperty);
            txtCheckApprovedChar.BindText(bindObject, Project.CheckApprovedCharProperty);

            // Each revision stage (preliminary, for tender, approval, construction) has its own
            // code-type combo.
            cboPreliminaryRevisionCodeType.Bind(bindObject, Project.PreliminaryRevisionCodeTypeProperty);

            cboForTenderRevisionCodeType.Bind(bindObject, Project.ForTenderRevisionCodeTypeProperty);

            cboApprovalRevisionCodeType.Bind(bindObject, Project.ApprovalRevisionCodeTypeProperty);

            // The prefix text and its example label are bound to separate properties, so the label
            // shows whatever Project computes for RevisionCodeEg-style display.
            txtApprovalRevPrefix.Bind(bindObject, Project.ApprovalRevPrefixProperty);
            lblApprovalRevPrefixEg.Bind(bindObject, Project.ApprovalRevPrefixEgProperty);

            // The panel is passed a boolean descriptor through Bind, so its state follows
            // IsApprovalRevisionCodeTypeNumbers rather than a value the user types.
            pnlApprovalNumeric.Bind(bindObject, Project.IsApprovalRevisionCodeTypeNumbersProperty);

            ctlApprovalRevStartAtOne.Bind(bindObject, Project.ApprovalRevStartAtOneProperty);
            cboApprovalRevMinDigits.Bind(bindObject, Project.ApprovalRevMinDigitsProperty);

            // The construction group mirrors the approval group: type combo, prefix with example,
            // numeric panel, start-at-one control and minimum digits.
            cboConstructionRevisionCodeType.Bind(bindObject, Project.ConstructionRevisionCodeTypeProperty);

            txtConstructionRevPrefix.Bind(bindObject, Project.ConstructionRevPrefixProperty);
            lblConstructionRevPrefixEg.Bind(bindObject, Project.ConstructionRevPrefixEgProperty);

            pnlConstructionNumeric.Bind(bindObject, Project.IsConstructionRevisionCodeTypeNumbersProperty);
            ctlConstructionRevStartAtOne.Bind(bindObject, Project.ConstructionRevStartAtOneProperty);
            cboConstructionRevMinDigits.Bind(bindObject, Project.ConstructionRevMinDigitsProperty);

            txtRevisionLettersToOmit.Bind(bindObject, Project.RevisionLettersToOmitProperty);
            txtSingleLetterRevisionCodePrefix.Bind(bindObject, Project.SingleLetterRevisionCodePrefixProperty);

            // The text box is bound twice: its value to StaticAsBuiltRevisionCode, and its Enabled
            // state to the same flag the checkbox edits. The code field is therefore editable only
            // while that flag is set.
            chkIsStaticAsBuiltRevisionCode.Bind(bindObject, Project.IsStaticAsBuiltRevisionCodeProperty);
            txtStaticAsBuiltRevisionCode.Bind(bindObject, Project.StaticAsBuiltRevisionCodeProperty);
            txtStaticAsBuiltRevisionCode.BindEnabled(bindObject, Project.IsStaticAsBuiltRevisionCodeProperty);

            // Same pairing as the as-built code: the checkbox flag drives both its own value and
            // the text box's Enabled state.
            chkIsStaticRedundantRevisionCode.Bind(bindObject, Project.IsStaticRedundantRevisionCodeProperty);
            txtStaticRedundantRevisionCode.Bind(bindObject, Project.StaticRedundantRevisionCodeProperty);
            txtStaticRedundantRevisionCode.BindEnabled(bindObject, Project.IsStaticRedundantRevisionCodeProperty);

            txtAlternativeRevisionCodeSeed.Bind(bindObject, Project.AlternativeRevisionCodeSeedProperty);

            // Four display options, each bound directly to its own boolean property.
            chkConstructionRevsDisplayPreliminary.Bind(bindObject, Project.ConstructionRevsDisplayPreliminaryProperty);
            chkConstructionRevsDisplayForApproval.Bind(bindObject, Project.ConstructionRevsDisplayForApprovalProperty);
            chkConstructionRevsDisplayForTender.Bind(bindObject, Project.ConstructionRevsDisplayForTenderProperty);
            ctlAsBuiltRevsDisplayAsBuiltOnly.Bind(bindObject, Project.AsBuiltRevsDisplayAsBuiltOnlyProperty);

            cboOutIssueAdviceTemplate.Bind(bindObject, Project.OutIssueAdviceTemplateIdProperty);

            cboOutIssueEmailType.Bind(bindObject, Project.OutIssueEmailTypeProperty);

            // Seven role alias text boxes, one per role, each bound to its own alias property.
            txtDrawnByAlias.Bind(bindObject, Project.DrawnByAliasProperty);
            txtCheckedByAlias.Bind(bindObject, Project.CheckedByAliasProperty);
            txtApprovedByAlias.Bind(bindObject, Project.ApprovedByAliasProperty);
            txtDesignedByAlias.Bind(bindObject, Project.DesignedByAliasProperty);
            txtVerifiedByAlias.Bind(bindObject, Project.VerifiedByAliasProperty);
            txtDirectedByAlias.Bind(bindObject, Project.DirectedByAliasProperty);
            txtAuthorisedByAlias.Bind(bindObject, Project.AuthorisedByAliasProperty);

            // These buttons go through Bind with the IsCustom alias flags, while the matching
            // status buttons further down use BindEnabled. Keep each group's form of call when
            // adding a role, because the two helpers are separate methods.
            btnUseDefaultDrawnByAlias.Bind(bindObject, Project.IsCustomDrawnByAliasProperty);
            btnUseDefaultCheckedByAlias.Bind(bindObject, Project.IsCustomCheckedByAliasProperty);
            btnUseDefaultApprovedByAlias.Bind(bindObject, Project.IsCustomApprovedByAliasProperty);
            btnUseDefaultDesignedByAlias.Bind(bindObject, Project.IsCustomDesignedByAliasProperty);
            btnUseDefaultVerifiedByAlias.Bind(bindObject, Project.IsCustomVerifiedByAliasProperty);
            btnUseDefaultDirectedByAlias.Bind(bindObject, Project.IsCustomDirectedByAliasProperty);
            btnUseDefaultAuthorisedByAlias.Bind(bindObject, Project.IsCustomAuthorisedByAliasProperty);

            // One MapProjectDrive flag feeds the checkbox value and the Enabled state of the
            // letter combo, label, label text box and label button. A new control added to this
            // group needs its own BindEnabled call to follow the flag.
            chkMapProjectDrive.Bind(bindObject, Project.MapProjectDriveProperty);
            cboProjectDriveLetter.Bind(bindObject, Project.ProjectDriveLetterProperty);
            cboProjectDriveLetter.BindEnabled(bindObject, Project.MapProjectDriveProperty);
            lblProjectDriveLabel.BindEnabled(bindObject, Project.MapProjectDriveProperty);
            txtProjectDriveLabel.Bind(bindObject, Project.ProjectDriveLabelProperty);
            txtProjectDriveLabel.BindEnabled(bindObject, Project.MapProjectDriveProperty);
            btnProjectDriveLabel.BindEnabled(bindObject, Project.MapProjectDriveProperty);

            // The issue folder is a plain text binding. The report folder is handled below,
            // together with its folder type.
            txtIssueFolder.Bind(bindObject, Project.IssueFolderProperty);
            cboReportFolderType.Bind(bindObject, Project.ReportFolderTypeProperty);
            // The text box and ctlReportFolder edit the same ReportFolder value. Each has its own
            // visibility flag, so which one the user sees depends on how Project sets
            // IsReportFolderNotAbsolute and IsReportFolderAbsolute.
            txtReportFolder.Bind(bindObject, Project.ReportFolderProperty);
            txtReportFolder.BindVisible(bindObject, Project.IsReportFolderNotAbsoluteProperty);
            ctlReportFolder.Bind(bindObject, Project.ReportFolderProperty);
            ctlReportFolder.BindVisible(bindObject, Project.IsReportFolderAbsoluteProperty);

            // The server drive group repeats the project drive pattern, keyed on MapServerDrive.
            chkMapServerDrive.Bind(bindObject, Project.MapServerDriveProperty);
            cboServerDriveLetter.Bind(bindObject, Project.ServerDriveLetterProperty);
            cboServerDriveLetter.BindEnabled(bindObject, Project.MapServerDriveProperty);
            lblServerDriveLabel.BindEnabled(bindObject, Project.MapServerDriveProperty);
            txtServerDriveLabel.Bind(bindObject, Project.ServerDriveLabelProperty);
            txtServerDriveLabel.BindEnabled(bindObject, Project.MapServerDriveProperty);
            btnServerDriveLabel.BindEnabled(bindObject, Project.MapServerDriveProperty);

            // The standards folder links bind only their Enabled state, as the project folder
            // links do.
            lnkCreateStandardsFolder.BindEnabled(bindObject, Project.CanCreateStandardsFolderProperty);
            lnkCopyStandardsTemplateFolder.BindEnabled(bindObject, Project.CanCopyStandardStandardsFolderProperty);

            // The standards drive group repeats the same pattern, keyed on MapStandardsDrive.
            chkMapStandardsDrive.Bind(bindObject, Project.MapStandardsDriveProperty);
            cboStandardsDriveLetter.Bind(bindObject, Project.StandardsDriveLetterProperty);
            cboStandardsDriveLetter.BindEnabled(bindObject, Project.MapStandardsDriveProperty);
            lblStandardsDriveLabel.BindEnabled(bindObject, Project.MapStandardsDriveProperty);
            txtStandardsDriveLabel.Bind(bindObject, Project.StandardsDriveLabelProperty);
            txtStandardsDriveLabel.BindEnabled(bindObject, Project.MapStandardsDriveProperty);
            btnStandardsDriveLabel.BindEnabled(bindObject, Project.MapStandardsDriveProperty);

            // In the job drive group only the letter combo is gated by MapJobDrive; txtJobsFolder
            // gets no Enabled binding.
            chkMapJobDrive.Bind(bindObject, Project.MapJobDriveProperty);
            cboJobDriveLetter.Bind(bindObject, Project.JobDriveLetterProperty);
            cboJobDriveLetter.BindEnabled(bindObject, Project.MapJobDriveProperty);
            txtJobsFolder.Bind(bindObject, Dravidor.Cooperative.Business.ProjectBase<Project>.JobsFolderProperty);

            // Ten status text boxes. Each has a use-default button below, enabled through its
            // matching IsCustom flag.
            txtWorkInProgressStatus.Bind(bindObject, Project.WorkInProgressStatusProperty);
            txtPreliminaryStatus.Bind(bindObject, Project.PreliminaryStatusProperty);
            txtForApprovalStatus.Bind(bindObject, Project.ForApprovalStatusProperty);
            txtForTenderStatus.Bind(bindObject, Project.ForTenderStatusProperty);
            txtForConstructionStatus.Bind(bindObject, Project.ForConstructionStatusProperty);
            txtNotForConstructionStatus.Bind(bindObject, Project.NotForConstructionStatusProperty);
            txtAsBuiltStatus.Bind(bindObject, Project.AsBuiltStatusProperty);
            txtRedundantStatus.Bind(bindObject, Project.RedundantStatusProperty);
            txtCheckPrintSuffixStatus.Bind(bindObject, Project.CheckPrintSuffixStatusProperty);
            txtCheckApprovedSuffixStatus.Bind(bindObject, Project.CheckApprovedSuffixStatusProperty);
            btnUseDefaultWorkInProgressStatus.BindEnabled(bindObject, Project.IsCustomWorkInProgressStatusProperty);
            btnUseDefaultPreliminaryStatus.BindEnabled(bindObject, Project.IsCustomPreliminaryStatusProperty);
            btnUseDefaultForApprovalStatus.BindEnabled(bindObject, Project.IsCustomForApprovalStatusProperty);
            btnUseDefaultForTenderStatus.BindEnabled(bindObject, Project.IsCustomForTenderStatusProperty);
            btnUseDefaultForConstructionStatus.BindEnabled(bindObject, Project.IsCustomForConstructionStatusProperty);
            btnUseDefaultNotForConstructionStatus.BindEnabled(bindObject, Project.IsCustomNotForConstructionStatusProperty);
            btnUseDefaultAsBuiltStatus.BindEnabled(bindObject, Project.IsCustomAsBuiltStatusProperty);
            btnUseDefaultRedundantStatus.BindEnabled(bindObject, Project.IsCustomRedundantStatusProperty);
            btnUseDefaultCheckPrintSuffixStatus.BindEnabled(bindObject, Project.IsCustomCheckPrintSuffixStatusProperty);
            btnUseDefaultCheckApprovedSuffixStatus.BindEnabled(bindObject, Project.IsCustomCheckApprovedSuffixStatusProperty);

            // The creation date is bound to a display-form property, not to a raw date value.
            txtId.Bind(bindObject, Dravidor.Business.Csla.IdBusinessBase<Project>.IdProperty);
            txtDateCreated.Bind(bindObject, Project.DateCreatedFriendlyProperty);
            chkIsArchived.Bind(bindObject, Dravidor.Cooperative.Business.ProjectBase<Project>.IsArchivedProperty);

            // The drawing types control is given its own binding source rather than bindObject.
            // That source is also among those subscribed below.
            ctlDrawingTypesEdit.SetBindingSource(bindDrawingTypes);

            #region Bind Events to Keep State
            /* Update the Bound objects state via their .Current proxies.
             * Note: Only bind those which are a part of this project object
             */
            bindDrawingNameFormat.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            // Every source in this list shares the one OnCurrentItemChanged handler. A binding
            // source added to the form but left off this list will not trigger it.
            bindDrawingPlotNameFormat.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            bindTagsNotes.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            bindExtendedData.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            bindRelatedCompanies.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            bindExcludedContacts.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            bindDrawingTitles3.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            bindDrawingTitles4.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            bindBorderFileName.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            bindSitePlotSettings.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            bindDrawingTypes.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            bindFolder.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            bindServerFolder.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            bindStandardsFolder.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            bindOutIssueAdviceOutlookTemplate.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            bindSites.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            bindAuthorisations.CurrentItemChanged += new System.EventHandler(OnCurrentItemChanged);
            #endregion
        }
    }
}

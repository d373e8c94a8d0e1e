/*
 * Loads, binds and wires the configuration edit form so that its controls read and write a
 * Configuration business object. TryLoadAsync fills the four operator lists and replaces
 * BusinessObject with a freshly fetched configuration. It then builds the address, phone, fax and
 * email lookup lists from the company record, and closes the form if loading the operators,
 * configuration or company throws. BindUI must run after BusinessObject holds a Configuration: it
 * opens an edit on that object and hands it, and its nested values, to the form's and child
 * controls' binding sources. SetUpBindings ties each control to one configuration property and
 * routes every child binding source's CurrentItemChanged event to OnCurrentItemChanged.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Windows;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Edit Form for <see cref="Configuration"/>
    /// </summary>
    public partial class FormConfigurationEdit : FormDockBaseEdit
    {
        #region Controls
        /// <summary>
        /// Each property reads the binding source owned by a child control on every access, so data
        /// sources and handlers set through it land on the child's own binding source.
        /// </summary>
        private BindingSource bindDrawingNameFormat => ctlDrawingNameFormat.bindDrawingNameFormat;
        private BindingSource bindDrawingPlotNameFormat => ctlDrawingPlotNameFormat.bindDrawingPlotNameFormat;
        private BindingSource bindProjectTemplateFolder => ctlProjectTemplateFolder.bindObject;
        private BindingSource bindServerFolder => ctlServerFolder.bindObject;
        private BindingSource bindStandardsFolder => ctlStandardsFolder.bindObject;
        private BindingSource bindStandardsTemplateFolder => ctlStandardsTemplateFolder.bindObject;
        private BindingSource bindJobTemplateFolder => ctlJobTemplateFolder.bindObject;
        private BindingSource bindOutIssueAdviceOutlookTemplate => ctlOutIssueAdviceOutlookTemplate.bindObject;
        private BindingSource bindCompanyLogoFileName => ctlCompanyLogoFileName.bindObject;
        /// <summary>
        /// The three list controls expose bindList rather than bindObject, which the folder and
        /// file controls above use.
        /// </summary>
        private BindingSource bindPreviewHandlerAssociationsText => ctlPreviewHandlerAssociationsText.bindList;
        private BindingSource bindImportDocumentIncludeFileTypes => ctlImportDocumentIncludeFileTypes.bindList;
        private BindingSource bindImportDocumentExcludeFolders => ctlImportDocumentExcludeFolders.bindList;
        #endregion

        /// <summary>
        /// Gets the business object as a <see cref="Configuration"/>
        /// </summary>
        private Configuration Configuration => BusinessObject as Configuration;

        /// <summary>
        /// Puts focus on a child control
        /// </summary>
        /// <param name="control"></param>
        public void FocusControl(ControlEnum control)
        {
            // Only EmailBoxDefaultFolderName is handled; any other value leaves the focus and the
            // selected tab unchanged.
            switch (control)
            {
                case ControlEnum.EmailBoxDefaultFolderName:
                    // The tab page is selected first because a control on a hidden tab page is not
                    // visible, and Focus does not move focus to a control that is not visible.
                    tabs.SelectedTab = tabMiscellaneous;
                    txtEmailBoxFolderName.Focus();
                    break;
            }
        }

        /// <summary>
        /// Try to load the form asynchronously
        /// </summary>
        /// <returns></returns>
        public async Task TryLoadAsync()
        {
            try
            {
                // Operators are loaded before the configuration, so a failure here closes the form
                // without touching BusinessObject.
                OperatorList operators = await OperatorList.GetListAsync(true, false);
                // Each of the four operator binding sources gets its own clone rather than one
                // shared list instance.
                bindDrawnByOperator.DataSource = operators.Clone();
                bindCheckedByOperator.DataSource = operators.Clone();
                bindApprovedByOperator.DataSource = operators.Clone();
                bindVerifiedByOperator.DataSource = operators.Clone();

                // The cache is invalidated just before the fetch, so the instance assigned to
                // BusinessObject comes from a call made after that point.
                Configuration.InvalidateCache();
                BusinessObject = await Configuration.GetInstanceAsync();
            }
            catch (Exception ex)
            {
                // The return stops the method before the company lookups run, so none of the
                // address, phone, fax or email lists is filled.
                FormMessage.ShowError(ex);
                Close();
                return;
            }

            // Declared outside the try block so the loaded company is still in scope for the list
            // building below.
            Company company;
            try
            {
                // The company load has its own try block so that its failure message names the
                // company through StringsBiz.Company rather than showing the raw error.
                Company.InvalidateCache();
                company = await Company.GetMyCompanyAsync();
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsBiz.Company, ex);
                Close();
                return;
            }

            // Each lookup list starts with a not-used entry whose value is Guid.Empty, so the
            // setting can stay unassigned; a company with two addresses gives three entries, the
            // not-used entry first.
            DisplayValueItems list = new DisplayValueItems();
            list.Add(new DisplayValueItem(StringsBiz.NotUsedBrackets, Guid.Empty));
            foreach (CompanyAddress address in company.Addresses)
                list.Add(new DisplayValueItem(address.Description, address.Id));
            bindAddress.DataSource = list;

            // A new list instance is created for each binding source instead of reusing the
            // previous one.
            list = new DisplayValueItems();
            list.Add(new DisplayValueItem(StringsBiz.NotUsedBrackets, Guid.Empty));
            foreach (CompanyPhoneNumber phone in company.PhoneNumbers)
                list.Add(new DisplayValueItem(phone.Description, phone.Id));
            bindPhone.DataSource = list;

            // Fax choices come from the same PhoneNumbers collection as the phone list, copied
            // into a separate list instance.
            list = new DisplayValueItems();
            list.Add(new DisplayValueItem(StringsBiz.NotUsedBrackets, Guid.Empty));
            foreach (CompanyPhoneNumber phone in company.PhoneNumbers)
                list.Add(new DisplayValueItem(phone.Description, phone.Id));
            bindFax.DataSource = list;

            // Email choices follow the same pattern, built from the company's EmailAddresses.
            list = new DisplayValueItems();
            list.Add(new DisplayValueItem(StringsBiz.NotUsedBrackets, Guid.Empty));
            foreach (CompanyEmailAddress email in company.EmailAddresses)
                list.Add(new DisplayValueItem(email.Description, email.Id));
            bindEmail.DataSource = list;
        }

        /// <summary>
        /// Requires BusinessObject to be a Configuration; otherwise the as cast yields null and the
        /// BeginEdit call throws a NullReferenceException.
        /// </summary>
        private void BindUI()
        {
            Configuration bo = Configuration;
            // The edit is opened before any binding source receives the object, so values written
            // back through the controls fall within that edit.
            bo.BeginEdit();
            bindObject.DataSource = bo;
            // The drawing name and plot name formats are nested objects, so they get their own
            // binding sources instead of being reached through bindObject.
            bindDrawingNameFormat.DataSource = bo.DrawingNameFormat;
            bindDrawingPlotNameFormat.DataSource = bo.DrawingPlotNameFormat;
            // The three list properties go to the list controls' bindList sources, which present
            // each collection's items.
            bindPreviewHandlerAssociationsText.DataSource = bo.PreviewHandlerAssociationsText;
            bindImportDocumentIncludeFileTypes.DataSource = bo.ImportDocumentIncludeFileTypes;
            bindImportDocumentExcludeFolders.DataSource = bo.ImportDocumentExcludeFolders;
            // The folder and file values are passed to each control's BindUI rather than set as a
            // DataSource, leaving the control to bind its own bindObject.
            ctlProjectTemplateFolder.BindUI(bo.ProjectTemplateFolder);
            ctlServerFolder.BindUI(bo.ServerFolder);
            ctlStandardsFolder.BindUI(bo.StandardsFolder);
            ctlStandardsTemplateFolder.BindUI(bo.StandardsTemplateFolder);
            ctlJobTemplateFolder.BindUI(bo.JobTemplateFolder);
            ctlOutIssueAdviceOutlookTemplate.BindUI(bo.OutIssueAdviceOutlookTemplate);
            ctlCompanyLogoFileName.BindUI(bo.CompanyLogoFileName);
        }

        /// <summary>
        /// Each Bind call pairs one control with one Configuration property through the form's
        /// bindObject, so these bindings follow whatever object BindUI later assigns to that
        /// source.
        /// </summary>
        private void SetUpBindings()
        {
            this.cboRevisionCodePrefix.Bind(this.bindObject, Business.Configuration.RevisionCodePrefixProperty);
            this.cboRevisionCodeSuffix.Bind(this.bindObject, Business.Configuration.RevisionCodeSuffixProperty);
            // Label is bound like the inputs, so it shows the value of RevisionCodeEgProperty
            // through the same binding source.
            this.lblRevisionCodeEg.Bind(this.bindObject, Business.Configuration.RevisionCodeEgProperty);
            this.txtWorkInProgressChar.Bind(this.bindObject, Business.Configuration.WorkInProgressCharProperty);
            this.txtCheckPrintChar.Bind(this.bindObject, Business.Configuration.CheckPrintCharProperty);
            this.txtCheckApprovedChar.Bind(this.bindObject, Business.Configuration.CheckApprovedCharProperty);
            this.cboPreliminaryRevisionCodeType.Bind(this.bindObject, Business.Configuration.PreliminaryRevisionCodeTypeProperty);
            this.cboForTenderRevisionCodeType.Bind(this.bindObject, Business.Configuration.ForTenderRevisionCodeTypeProperty);
            this.cboApprovalRevisionCodeType.Bind(this.bindObject, Business.Configuration.ApprovalRevisionCodeTypeProperty);
            this.txtApprovalRevPrefix.Bind(this.bindObject, Business.Configuration.ApprovalRevPrefixProperty);
            this.lblApprovalRevPrefixEg.Bind(this.bindObject, Business.Configuration.ApprovalRevPrefixEgProperty);
            // The panel is bound to IsApprovalRevisionCodeTypeNumbersProperty, the same way the
            // numeric options after it are bound to their properties.
            this.pnlApprovalNumeric.Bind(this.bindObject, Business.Configuration.IsApprovalRevisionCodeTypeNumbersProperty);
            this.ctlApprovalRevStartAtOne.Bind(this.bindObject, Business.Configuration.ApprovalRevStartAtOneProperty);
            this.cboApprovalRevMinDigits.Bind(this.bindObject, Business.Configuration.ApprovalRevMinDigitsProperty);
            this.cboConstructionRevisionCodeType.Bind(this.bindObject, Business.Configuration.ConstructionRevisionCodeTypeProperty);
            this.txtConstructionRevPrefix.Bind(this.bindObject, Business.Configuration.ConstructionRevPrefixProperty);
            this.lblConstructionRevPrefixEg.Bind(this.bindObject, Business.Configuration.ConstructionRevPrefixEgProperty);
            this.pnlConstructionNumeric.Bind(this.bindObject, Business.Configuration.IsConstructionRevisionCodeTypeNumbersProperty);
            this.ctlConstructionRevStartAtOne.Bind(this.bindObject, Business.Configuration.ConstructionRevStartAtOneProperty);
            this.cboConstructionRevMinDigits.Bind(this.bindObject, Business.Configuration.ConstructionRevMinDigitsProperty);
            this.txtRevisionLettersToOmit.Bind(this.bindObject, Business.Configuration.RevisionLettersToOmitProperty);
            this.txtSingleLetterRevisionCodePrefix.Bind(this.bindObject, Business.Configuration.SingleLetterRevisionCodePrefixProperty);
            this.chkIsStaticAsBuiltRevisionCode.Bind(this.bindObject, Business.Configuration.IsStaticAsBuiltRevisionCodeProperty);
            this.txtStaticAsBuiltRevisionCode.Bind(this.bindObject, Business.Configuration.StaticAsBuiltRevisionCodeProperty);
            // The text box is bound a second time, with its Enabled state tied to
            // IsStaticAsBuiltRevisionCodeProperty, the same property the check box above edits.
            this.txtStaticAsBuiltRevisionCode.BindEnabled(this.bindObject, Business.Configuration.IsStaticAsBuiltRevisionCodeProperty);
            this.chkIsStaticRedundantRevisionCode.Bind(this.bindObject, Business.Configuration.IsStaticRedundantRevisionCodeProperty);
            this.txtStaticRedundantRevisionCode.Bind(this.bindObject, Business.Configuration.StaticRedundantRevisionCodeProperty);
            // Same pairing as the as-built code: the text value and its Enabled state come from
            // two different properties.
            this.txtStaticRedundantRevisionCode.BindEnabled(this.bindObject, Business.Configuration.IsStaticRedundantRevisionCodeProperty);
            this.txtAlternativeRevisionCodeSeed.Bind(this.bindObject, Business.Configuration.AlternativeRevisionCodeSeedProperty);
            this.ctlNewRevsDefaultToCurrentType.Bind(this.bindObject, Business.Configuration.NewRevsDefaultToCurrentTypeProperty);
            this.chkConstructionRevsDisplayPreliminary.Bind(this.bindObject, Business.Configuration.ConstructionRevsDisplayPreliminaryProperty);
            this.chkConstructionRevsDisplayForTender.Bind(this.bindObject, Business.Configuration.ConstructionRevsDisplayForTenderProperty);
            this.chkConstructionRevsDisplayForApproval.Bind(this.bindObject, Business.Configuration.ConstructionRevsDisplayForApprovalProperty);
            this.ctlDisplayOnlyAsBuiltRevision.Bind(this.bindObject, Business.Configuration.AsBuiltRevsDisplayAsBuiltOnlyProperty);
            this.txtJobsFolder.Bind(this.bindObject, Business.Configuration.JobsFolderProperty);
            this.txtDrawnByAlias.Bind(this.bindObject, Business.Configuration.DrawnByAliasProperty);
            this.txtCheckedByAlias.Bind(this.bindObject, Business.Configuration.CheckedByAliasProperty);
            this.txtApprovedByAlias.Bind(this.bindObject, Business.Configuration.ApprovedByAliasProperty);
            this.txtDesignedByAlias.Bind(this.bindObject, Business.Configuration.DesignedByAliasProperty);
            this.txtVerifiedByAlias.Bind(this.bindObject, Business.Configuration.VerifiedByAliasProperty);
            this.txtDirectedByAlias.Bind(this.bindObject, Business.Configuration.DirectedByAliasProperty);
            this.txtAuthorisedByAlias.Bind(this.bindObject, Business.Configuration.AuthorisedByAliasProperty);
            this.txtDocumentRevisionAlternativeCodeDisplayName.Bind(this.bindObject, Business.Configuration.DocumentRevisionAlternativeCodeDisplayNameProperty);
            this.txtDocumentRevisionTransmittalNumberDisplayName.Bind(this.bindObject, Business.Configuration.DocumentRevisionTransmittalNumberDisplayNameProperty);
            this.txtDocumentRevisionCommentDisplayName.Bind(this.bindObject, Business.Configuration.DocumentRevisionCommentDisplayNameProperty);
            this.txtDrawingClassificationDisplayName.Bind(this.bindObject, Business.Configuration.DrawingClassificationDisplayNameProperty);
            this.txtDrawingClientDisplayName.Bind(this.bindObject, Business.Configuration.DrawingClientDisplayNameProperty);
            this.txtDrawingCommentDisplayName.Bind(this.bindObject, Business.Configuration.DrawingCommentDisplayNameProperty);
            this.txtDrawingDescriptionDisplayName.Bind(this.bindObject, Business.Configuration.DrawingDescriptionDisplayNameProperty);
            this.txtDrawingIdentifierDisplayName.Bind(this.bindObject, Business.Configuration.DrawingIdentifierDisplayNameProperty);
            this.txtDrawingLabelDisplayName.Bind(this.bindObject, Business.Configuration.DrawingLabelDisplayNameProperty);
            this.txtDrawingMultilineTextDisplayName.Bind(this.bindObject, Business.Configuration.DrawingMultilineTextDisplayNameProperty);
            this.txtDrawingRemarkDisplayName.Bind(this.bindObject, Business.Configuration.DrawingRemarkDisplayNameProperty);
            this.txtDrawingSubjectDisplayName.Bind(this.bindObject, Business.Configuration.DrawingSubjectDisplayNameProperty);
            this.txtDrawingWorkflowStatusDisplayName.Bind(this.bindObject, Business.Configuration.DrawingWorkflowStatusDisplayNameProperty);
            this.txtWebPortalUrl.Bind(this.bindObject, Business.Configuration.WebPortalUrlProperty);
            this.txtWebServiceUrl.Bind(this.bindObject, Business.Configuration.WebServiceUrlProperty);
            this.txtWebServiceUserName.Bind(this.bindObject, Business.Configuration.WebServiceUserNameProperty);
            this.txtWebServicePassword.Bind(this.bindObject, Business.Configuration.WebServicePasswordProperty);
            this.txtBorderLayerName.Bind(this.bindObject, Business.Configuration.BorderLayerNameProperty);
            this.chkEnableDwfOptions.Bind(this.bindObject, Business.Configuration.EnableDwfOptionsProperty);
            this.chkEnableSteelDetailerOptions.Bind(this.bindObject, Business.Configuration.EnableSteelDetailerOptionsProperty);
            // Bound to the same text box that FocusControl focuses for EmailBoxDefaultFolderName.
            this.txtEmailBoxFolderName.Bind(this.bindObject, Business.Configuration.EmailBoxFolderNameProperty);

            // All twelve child binding sources share the single OnCurrentItemChanged handler;
            // calling SetUpBindings twice would subscribe it twice, and the handler would then run
            // twice per change.
            this.bindDrawingNameFormat.CurrentItemChanged += OnCurrentItemChanged;
            this.bindDrawingPlotNameFormat.CurrentItemChanged += OnCurrentItemChanged;
            this.bindProjectTemplateFolder.CurrentItemChanged += OnCurrentItemChanged;
            this.bindServerFolder.CurrentItemChanged += OnCurrentItemChanged;
            this.bindStandardsFolder.CurrentItemChanged += OnCurrentItemChanged;
            this.bindStandardsTemplateFolder.CurrentItemChanged += OnCurrentItemChanged;
            this.bindJobTemplateFolder.CurrentItemChanged += OnCurrentItemChanged;
            this.bindOutIssueAdviceOutlookTemplate.CurrentItemChanged += OnCurrentItemChanged;
            this.bindCompanyLogoFileName.CurrentItemChanged += OnCurrentItemChanged;
            // The three list controls' bindList sources are included, so changes in those lists
            // raise the same handler as the folder and format controls.
            this.bindPreviewHandlerAssociationsText.CurrentItemChanged += OnCurrentItemChanged;
            this.bindImportDocumentIncludeFileTypes.CurrentItemChanged += OnCurrentItemChanged;
            this.bindImportDocumentExcludeFolders.CurrentItemChanged += OnCurrentItemChanged;
        }
    }
}

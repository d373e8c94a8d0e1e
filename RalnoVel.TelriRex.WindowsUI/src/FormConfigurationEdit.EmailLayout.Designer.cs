#pragma warning disable IDE0007 // Use implicit type - too annoying here.
#pragma warning disable CS1574 // XML comment has cref attribute that could not be resolved - too annoying here.
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member - hardly needed here.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormConfigurationEdit : FormDockBaseEdit
    {
        /// <summary>
        ///     Initialize the Designer controls.
        /// </summary>
        private void InitializeComponentPart4()
        {
            ComponentResourceManager resources = new(typeof(FormConfigurationEdit));

            // Tab status page
            txtForConstructionStatus.MaxLength = 50;
            txtForConstructionStatus.Name = "txtForConstructionStatus";
            txtForConstructionStatus.Size = new Size(230, 23);
            txtForConstructionStatus.TabIndex = 9;

            txtForTenderStatus.DataBindings.Add(new Binding("Text", bindObject, "ForTenderStatus", true, DataSourceUpdateMode.OnPropertyChanged));
            txtForTenderStatus.Location = new Point(150, 93);
            txtForTenderStatus.MaxLength = 50;
            txtForTenderStatus.Name = "txtForTenderStatus";
            txtForTenderStatus.Size = new Size(230, 23);
            txtForTenderStatus.TabIndex = 7;

            lblForConstructionStatus.AutoSize = true;
            lblForConstructionStatus.Location = new Point(3, 125);
            lblForConstructionStatus.Name = "lblForConstructionStatus";
            lblForConstructionStatus.Size = new Size(97, 15);
            lblForConstructionStatus.TabIndex = 8;
            lblForConstructionStatus.Text = "For construction:";

            lblForTenderStatus.AutoSize = true;
            lblForTenderStatus.Location = new Point(3, 96);
            lblForTenderStatus.Name = "lblForTenderStatus";
            lblForTenderStatus.Size = new Size(64, 15);
            lblForTenderStatus.TabIndex = 6;
            lblForTenderStatus.Text = "For tender:";

            lblForApprovalStatus.AutoSize = true;
            lblForApprovalStatus.Location = new Point(3, 67);
            lblForApprovalStatus.Name = "lblForApprovalStatus";
            lblForApprovalStatus.Size = new Size(76, 15);
            lblForApprovalStatus.TabIndex = 4;
            lblForApprovalStatus.Text = "For approval:";

            lblNotForConstruction.AutoSize = true;
            lblNotForConstruction.Location = new Point(3, 154);
            lblNotForConstruction.Name = "lblNotForConstruction";
            lblNotForConstruction.Size = new Size(118, 15);
            lblNotForConstruction.TabIndex = 10;
            lblNotForConstruction.Text = "Not for construction:";

            lblAsBuiltStatus.AutoSize = true;
            lblAsBuiltStatus.Location = new Point(3, 183);
            lblAsBuiltStatus.Name = "lblAsBuiltStatus";
            lblAsBuiltStatus.Size = new Size(50, 15);
            lblAsBuiltStatus.TabIndex = 12;
            lblAsBuiltStatus.Text = "As built:";

            txtNotForConstruction.DataBindings.Add(new Binding("Text", bindObject, "NotForConstructionStatus", true, DataSourceUpdateMode.OnPropertyChanged));
            txtNotForConstruction.Location = new Point(150, 151);
            txtNotForConstruction.MaxLength = 50;
            txtNotForConstruction.Name = "txtNotForConstruction";
            txtNotForConstruction.Size = new Size(230, 23);
            txtNotForConstruction.TabIndex = 11;

            txtForApprovalStatus.DataBindings.Add(new Binding("Text", bindObject, "ForApprovalStatus", true, DataSourceUpdateMode.OnPropertyChanged));
            txtForApprovalStatus.Location = new Point(150, 64);
            txtForApprovalStatus.MaxLength = 50;
            txtForApprovalStatus.Name = "txtForApprovalStatus";
            txtForApprovalStatus.Size = new Size(230, 23);
            txtForApprovalStatus.TabIndex = 5;

            lblRedundantStatus.AutoSize = true;
            lblRedundantStatus.Location = new Point(3, 212);
            lblRedundantStatus.Name = "lblRedundantStatus";
            lblRedundantStatus.Size = new Size(68, 15);
            lblRedundantStatus.TabIndex = 14;
            lblRedundantStatus.Text = "Redundant:";

            txtCheckPrintSuffixStatus.DataBindings.Add(new Binding("Text", bindObject, "CheckPrintSuffixStatus", true, DataSourceUpdateMode.OnPropertyChanged));
            txtCheckPrintSuffixStatus.Location = new Point(150, 238);
            txtCheckPrintSuffixStatus.MaxLength = 50;
            txtCheckPrintSuffixStatus.Name = "txtCheckPrintSuffixStatus";
            txtCheckPrintSuffixStatus.Size = new Size(230, 23);
            txtCheckPrintSuffixStatus.TabIndex = 17;
            toolTip.SetToolTip(txtCheckPrintSuffixStatus, "The text appended to the current status description\r\nfor drawings that are being checked.");

            txtRedundantStatus.DataBindings.Add(new Binding("Text", bindObject, "RedundantStatus", true, DataSourceUpdateMode.OnPropertyChanged));
            txtRedundantStatus.Location = new Point(150, 209);
            txtRedundantStatus.MaxLength = 50;
            txtRedundantStatus.Name = "txtRedundantStatus";
            txtRedundantStatus.Size = new Size(230, 23);
            txtRedundantStatus.TabIndex = 15;

            lblWorkInProgressStatus.AutoSize = true;
            lblWorkInProgressStatus.Location = new Point(3, 9);
            lblWorkInProgressStatus.Name = "lblWorkInProgressStatus";
            lblWorkInProgressStatus.Size = new Size(99, 15);
            lblWorkInProgressStatus.TabIndex = 0;
            lblWorkInProgressStatus.Text = "Work in progress:";

            lblCheckApprovedSuffixPreview.AutoSize = true;
            lblCheckApprovedSuffixPreview.ForeColor = SystemColors.GrayText;
            lblCheckApprovedSuffixPreview.Location = new Point(21, 328);
            lblCheckApprovedSuffixPreview.Name = "lblCheckApprovedSuffixPreview";
            lblCheckApprovedSuffixPreview.Size = new Size(51, 15);
            lblCheckApprovedSuffixPreview.TabIndex = 22;
            lblCheckApprovedSuffixPreview.Text = "Preview:";

            lblCheckPrintSuffixStatus.AutoSize = true;
            lblCheckPrintSuffixStatus.Location = new Point(3, 241);
            lblCheckPrintSuffixStatus.Name = "lblCheckPrintSuffixStatus";
            lblCheckPrintSuffixStatus.Size = new Size(102, 15);
            lblCheckPrintSuffixStatus.TabIndex = 16;
            lblCheckPrintSuffixStatus.Text = "Check print suffix:";
            toolTip.SetToolTip(lblCheckPrintSuffixStatus, "The text appended to the current status description\r\nfor drawings that are being checked.");

            txtCheckApprovedSuffixPreview.DataBindings.Add(new Binding("Text", bindObject, "CheckApprovedSuffixStatusPreview", true, DataSourceUpdateMode.OnPropertyChanged));
            txtCheckApprovedSuffixPreview.Location = new Point(150, 325);
            txtCheckApprovedSuffixPreview.MaxLength = 50;
            txtCheckApprovedSuffixPreview.Name = "txtCheckApprovedSuffixPreview";
            txtCheckApprovedSuffixPreview.ReadOnly = true;
            txtCheckApprovedSuffixPreview.Size = new Size(230, 23);
            txtCheckApprovedSuffixPreview.TabIndex = 23;

            txtCheckApprovedSuffixStatus.DataBindings.Add(new Binding("Text", bindObject, "CheckApprovedSuffixStatus", true, DataSourceUpdateMode.OnPropertyChanged));
            txtCheckApprovedSuffixStatus.Location = new Point(150, 296);
            txtCheckApprovedSuffixStatus.MaxLength = 50;
            txtCheckApprovedSuffixStatus.Name = "txtCheckApprovedSuffixStatus";
            txtCheckApprovedSuffixStatus.Size = new Size(230, 23);
            txtCheckApprovedSuffixStatus.TabIndex = 21;
            toolTip.SetToolTip(txtCheckApprovedSuffixStatus, "The text appended to the current status description\r\nfor drawings that have been checked and approved.");

            lblCheckPrintSuffixPreview.AutoSize = true;
            lblCheckPrintSuffixPreview.ForeColor = SystemColors.GrayText;
            lblCheckPrintSuffixPreview.Location = new Point(21, 270);
            lblCheckPrintSuffixPreview.Name = "lblCheckPrintSuffixPreview";
            lblCheckPrintSuffixPreview.Size = new Size(51, 15);
            lblCheckPrintSuffixPreview.TabIndex = 18;
            lblCheckPrintSuffixPreview.Text = "Preview:";

            lblCheckApprovedSuffixStatus.AutoSize = true;
            lblCheckApprovedSuffixStatus.Location = new Point(3, 299);
            lblCheckApprovedSuffixStatus.Name = "lblCheckApprovedSuffixStatus";
            lblCheckApprovedSuffixStatus.Size = new Size(127, 15);
            lblCheckApprovedSuffixStatus.TabIndex = 20;
            lblCheckApprovedSuffixStatus.Text = "Check approved suffix:";
            toolTip.SetToolTip(lblCheckApprovedSuffixStatus, "The text appended to the current status description\r\nfor drawings that have been checked and approved.");

            txtCheckPrintSuffixPreview.DataBindings.Add(new Binding("Text", bindObject, "CheckPrintSuffixStatusPreview", true, DataSourceUpdateMode.OnPropertyChanged));
            txtCheckPrintSuffixPreview.Location = new Point(150, 267);
            txtCheckPrintSuffixPreview.MaxLength = 50;
            txtCheckPrintSuffixPreview.Name = "txtCheckPrintSuffixPreview";
            txtCheckPrintSuffixPreview.ReadOnly = true;
            txtCheckPrintSuffixPreview.Size = new Size(230, 23);
            txtCheckPrintSuffixPreview.TabIndex = 19;

            // Custom properties page
            tabCustomProperties.AutoScroll = true;
            tabCustomProperties.Controls.Add(pnlCustomProperties);
            tabCustomProperties.Location = new Point(4, 44);
            tabCustomProperties.Name = "tabCustomProperties";
            tabCustomProperties.Size = new Size(430, 352);
            tabCustomProperties.TabIndex = 8;
            tabCustomProperties.Text = "Custom properties";
            pnlCustomProperties.Controls.Add(txtDrawingWorkflowStatusDisplayName);
            pnlCustomProperties.Controls.Add(lblDocumentRevisionDisplayNames);
            pnlCustomProperties.Controls.Add(lblDrawingWorkflowStatusDisplayName);
            pnlCustomProperties.Controls.Add(lblDocumentRevisionAlternativeCodeDisplayName);
            pnlCustomProperties.Controls.Add(txtDrawingSubjectDisplayName);
            pnlCustomProperties.Controls.Add(txtDocumentRevisionAlternativeCodeDisplayName);
            pnlCustomProperties.Controls.Add(lblDrawingSubjectDisplayName);
            pnlCustomProperties.Controls.Add(lblDocumentRevisionTransmittalNumberDisplayName);
            pnlCustomProperties.Controls.Add(txtDrawingRemarkDisplayName);
            pnlCustomProperties.Controls.Add(txtDocumentRevisionCommentDisplayName);
            pnlCustomProperties.Controls.Add(lblDrawingRemarkDisplayName);
            pnlCustomProperties.Controls.Add(txtDocumentRevisionTransmittalNumberDisplayName);
            pnlCustomProperties.Controls.Add(lblDrawingDisplayNames);
            pnlCustomProperties.Controls.Add(txtDrawingMultilineTextDisplayName);
            pnlCustomProperties.Controls.Add(lblDocumentRevisionCommentDisplayName);
            pnlCustomProperties.Controls.Add(lblDrawingMultilineTextDisplayName);
            pnlCustomProperties.Controls.Add(lblDrawingCommentDisplayName);
            pnlCustomProperties.Controls.Add(txtDrawingLabelDisplayName);
            pnlCustomProperties.Controls.Add(txtDrawingClientDisplayName);
            pnlCustomProperties.Controls.Add(lblDrawingLabelDisplayName);
            pnlCustomProperties.Controls.Add(txtDrawingCommentDisplayName);
            pnlCustomProperties.Controls.Add(txtDrawingIdentifierDisplayName);
            pnlCustomProperties.Controls.Add(lblDrawingClientDisplayName);
            pnlCustomProperties.Controls.Add(lblDrawingClassificationDisplayName);
            pnlCustomProperties.Controls.Add(lblDrawingDescriptionDisplayName);
            pnlCustomProperties.Controls.Add(lblDrawingIdentifierDisplayName);
            pnlCustomProperties.Controls.Add(txtDrawingDescriptionDisplayName);
            pnlCustomProperties.Controls.Add(txtDrawingClassificationDisplayName);
            pnlCustomProperties.Location = new Point(0, 6);
            pnlCustomProperties.Name = "pnlCustomProperties";
            pnlCustomProperties.Size = new Size(396, 438);
            pnlCustomProperties.TabIndex = 1;

            txtDrawingWorkflowStatusDisplayName.Location = new Point(150, 412);
            txtDrawingWorkflowStatusDisplayName.MaxLength = 50;
            txtDrawingWorkflowStatusDisplayName.Name = "txtDrawingWorkflowStatusDisplayName";
            txtDrawingWorkflowStatusDisplayName.Size = new Size(230, 23);
            txtDrawingWorkflowStatusDisplayName.TabIndex = 27;

            lblDrawingWorkflowStatusDisplayName.AutoSize = true;
            lblDrawingWorkflowStatusDisplayName.Location = new Point(3, 415);
            lblDrawingWorkflowStatusDisplayName.Name = "lblDrawingWorkflowStatusDisplayName";
            lblDrawingWorkflowStatusDisplayName.Size = new Size(95, 15);
            lblDrawingWorkflowStatusDisplayName.TabIndex = 26;
            lblDrawingWorkflowStatusDisplayName.Text = "Workflow status:";

            lblDocumentRevisionAlternativeCodeDisplayName.AutoSize = true;
            lblDocumentRevisionAlternativeCodeDisplayName.Location = new Point(3, 31);
            lblDocumentRevisionAlternativeCodeDisplayName.Name = "lblDocumentRevisionAlternativeCodeDisplayName";
            lblDocumentRevisionAlternativeCodeDisplayName.Size = new Size(96, 15);
            lblDocumentRevisionAlternativeCodeDisplayName.TabIndex = 1;
            lblDocumentRevisionAlternativeCodeDisplayName.Text = "Alternative code:";

            txtDrawingSubjectDisplayName.Location = new Point(150, 383);
            txtDrawingSubjectDisplayName.MaxLength = 50;
            txtDrawingSubjectDisplayName.Name = "txtDrawingSubjectDisplayName";
            txtDrawingSubjectDisplayName.Size = new Size(230, 23);
            txtDrawingSubjectDisplayName.TabIndex = 25;

            txtDocumentRevisionAlternativeCodeDisplayName.Location = new Point(150, 28);
            txtDocumentRevisionAlternativeCodeDisplayName.MaxLength = 50;
            txtDocumentRevisionAlternativeCodeDisplayName.Name = "txtDocumentRevisionAlternativeCodeDisplayName";
            txtDocumentRevisionAlternativeCodeDisplayName.Size = new Size(230, 23);
            txtDocumentRevisionAlternativeCodeDisplayName.TabIndex = 2;

            lblDrawingSubjectDisplayName.AutoSize = true;
            lblDrawingSubjectDisplayName.Location = new Point(3, 386);
            lblDrawingSubjectDisplayName.Name = "lblDrawingSubjectDisplayName";
            lblDrawingSubjectDisplayName.Size = new Size(49, 15);
            lblDrawingSubjectDisplayName.TabIndex = 24;
            lblDrawingSubjectDisplayName.Text = "Subject:";

            lblDocumentRevisionTransmittalNumberDisplayName.AutoSize = true;
            lblDocumentRevisionTransmittalNumberDisplayName.Location = new Point(3, 60);
            lblDocumentRevisionTransmittalNumberDisplayName.Name = "lblDocumentRevisionTransmittalNumberDisplayName";
            lblDocumentRevisionTransmittalNumberDisplayName.Size = new Size(114, 15);
            lblDocumentRevisionTransmittalNumberDisplayName.TabIndex = 3;
            lblDocumentRevisionTransmittalNumberDisplayName.Text = "Transmittal number:";

            txtDrawingRemarkDisplayName.Location = new Point(150, 354);
            txtDrawingRemarkDisplayName.MaxLength = 50;
            txtDrawingRemarkDisplayName.Name = "txtDrawingRemarkDisplayName";
            txtDrawingRemarkDisplayName.Size = new Size(230, 23);
            txtDrawingRemarkDisplayName.TabIndex = 23;

            txtDocumentRevisionCommentDisplayName.Location = new Point(150, 86);
            txtDocumentRevisionCommentDisplayName.MaxLength = 50;
            txtDocumentRevisionCommentDisplayName.Name = "txtDocumentRevisionCommentDisplayName";
            txtDocumentRevisionCommentDisplayName.Size = new Size(230, 23);
            txtDocumentRevisionCommentDisplayName.TabIndex = 6;

            lblDrawingRemarkDisplayName.AutoSize = true;
            lblDrawingRemarkDisplayName.Location = new Point(3, 357);
            lblDrawingRemarkDisplayName.Name = "lblDrawingRemarkDisplayName";
            lblDrawingRemarkDisplayName.Size = new Size(50, 15);
            lblDrawingRemarkDisplayName.TabIndex = 22;
            lblDrawingRemarkDisplayName.Text = "Remark:";

            txtDocumentRevisionTransmittalNumberDisplayName.Location = new Point(150, 57);
            txtDocumentRevisionTransmittalNumberDisplayName.MaxLength = 50;
            txtDocumentRevisionTransmittalNumberDisplayName.Name = "txtDocumentRevisionTransmittalNumberDisplayName";
            txtDocumentRevisionTransmittalNumberDisplayName.Size = new Size(230, 23);
            txtDocumentRevisionTransmittalNumberDisplayName.TabIndex = 4;

            txtDrawingMultilineTextDisplayName.Location = new Point(150, 325);
            txtDrawingMultilineTextDisplayName.MaxLength = 50;
            txtDrawingMultilineTextDisplayName.Name = "txtDrawingMultilineTextDisplayName";
            txtDrawingMultilineTextDisplayName.Size = new Size(230, 23);
            txtDrawingMultilineTextDisplayName.TabIndex = 21;

            lblDocumentRevisionCommentDisplayName.AutoSize = true;
            lblDocumentRevisionCommentDisplayName.Location = new Point(3, 89);
            lblDocumentRevisionCommentDisplayName.Name = "lblDocumentRevisionCommentDisplayName";
            lblDocumentRevisionCommentDisplayName.Size = new Size(64, 15);
            lblDocumentRevisionCommentDisplayName.TabIndex = 5;
            lblDocumentRevisionCommentDisplayName.Text = "Comment:";

            lblDrawingMultilineTextDisplayName.AutoSize = true;
            lblDrawingMultilineTextDisplayName.Location = new Point(3, 328);
            lblDrawingMultilineTextDisplayName.Name = "lblDrawingMultilineTextDisplayName";
            lblDrawingMultilineTextDisplayName.Size = new Size(84, 15);
            lblDrawingMultilineTextDisplayName.TabIndex = 20;
            lblDrawingMultilineTextDisplayName.Text = "Multi-line text:";

            lblDrawingCommentDisplayName.AutoSize = true;
            lblDrawingCommentDisplayName.Location = new Point(3, 212);
            lblDrawingCommentDisplayName.Name = "lblDrawingCommentDisplayName";
            lblDrawingCommentDisplayName.Size = new Size(64, 15);
            lblDrawingCommentDisplayName.TabIndex = 12;
            lblDrawingCommentDisplayName.Text = "Comment:";

            txtDrawingLabelDisplayName.Location = new Point(150, 296);
            txtDrawingLabelDisplayName.MaxLength = 50;
            txtDrawingLabelDisplayName.Name = "txtDrawingLabelDisplayName";
            txtDrawingLabelDisplayName.Size = new Size(230, 23);
            txtDrawingLabelDisplayName.TabIndex = 19;

            txtDrawingClientDisplayName.Location = new Point(150, 180);
            txtDrawingClientDisplayName.MaxLength = 50;
            txtDrawingClientDisplayName.Name = "txtDrawingClientDisplayName";
            txtDrawingClientDisplayName.Size = new Size(230, 23);
            txtDrawingClientDisplayName.TabIndex = 11;

            lblDrawingLabelDisplayName.AutoSize = true;
            lblDrawingLabelDisplayName.Location = new Point(3, 299);
            lblDrawingLabelDisplayName.Name = "lblDrawingLabelDisplayName";
            lblDrawingLabelDisplayName.Size = new Size(38, 15);
            lblDrawingLabelDisplayName.TabIndex = 18;
            lblDrawingLabelDisplayName.Text = "Label:";

            txtDrawingCommentDisplayName.Location = new Point(150, 209);
            txtDrawingCommentDisplayName.MaxLength = 50;
            txtDrawingCommentDisplayName.Name = "txtDrawingCommentDisplayName";
            txtDrawingCommentDisplayName.Size = new Size(230, 23);
            txtDrawingCommentDisplayName.TabIndex = 13;

            txtDrawingIdentifierDisplayName.Location = new Point(150, 267);
            txtDrawingIdentifierDisplayName.MaxLength = 50;
            txtDrawingIdentifierDisplayName.Name = "txtDrawingIdentifierDisplayName";
            txtDrawingIdentifierDisplayName.Size = new Size(230, 23);
            txtDrawingIdentifierDisplayName.TabIndex = 17;

            lblDrawingClientDisplayName.AutoSize = true;
            lblDrawingClientDisplayName.Location = new Point(3, 183);
            lblDrawingClientDisplayName.Name = "lblDrawingClientDisplayName";
            lblDrawingClientDisplayName.Size = new Size(41, 15);
            lblDrawingClientDisplayName.TabIndex = 10;
            lblDrawingClientDisplayName.Text = "Client:";

            lblDrawingClassificationDisplayName.AutoSize = true;
            lblDrawingClassificationDisplayName.Location = new Point(3, 154);
            lblDrawingClassificationDisplayName.Name = "lblDrawingClassificationDisplayName";
            lblDrawingClassificationDisplayName.Size = new Size(80, 15);
            lblDrawingClassificationDisplayName.TabIndex = 8;
            lblDrawingClassificationDisplayName.Text = "Classification:";

            lblDrawingDescriptionDisplayName.AutoSize = true;
            lblDrawingDescriptionDisplayName.Location = new Point(3, 241);
            lblDrawingDescriptionDisplayName.Name = "lblDrawingDescriptionDisplayName";
            lblDrawingDescriptionDisplayName.Size = new Size(70, 15);
            lblDrawingDescriptionDisplayName.TabIndex = 14;
            lblDrawingDescriptionDisplayName.Text = "Description:";

            lblDrawingIdentifierDisplayName.AutoSize = true;
            lblDrawingIdentifierDisplayName.Location = new Point(3, 270);
            lblDrawingIdentifierDisplayName.Name = "lblDrawingIdentifierDisplayName";
            lblDrawingIdentifierDisplayName.Size = new Size(57, 15);
            lblDrawingIdentifierDisplayName.TabIndex = 16;
            lblDrawingIdentifierDisplayName.Text = "Identifier:";

            txtDrawingDescriptionDisplayName.Location = new Point(150, 238);
            txtDrawingDescriptionDisplayName.MaxLength = 50;
            txtDrawingDescriptionDisplayName.Name = "txtDrawingDescriptionDisplayName";
            txtDrawingDescriptionDisplayName.Size = new Size(230, 23);
            txtDrawingDescriptionDisplayName.TabIndex = 15;

            txtDrawingClassificationDisplayName.Location = new Point(150, 151);
            txtDrawingClassificationDisplayName.MaxLength = 50;
            txtDrawingClassificationDisplayName.Name = "txtDrawingClassificationDisplayName";
            txtDrawingClassificationDisplayName.Size = new Size(230, 23);
            txtDrawingClassificationDisplayName.TabIndex = 9;

            // Tab issues out page
            tabIssuesOut.AutoScroll = true;
            tabIssuesOut.Controls.Add(pnlEmail);
            tabIssuesOut.Location = new Point(4, 44);
            tabIssuesOut.Name = "tabIssuesOut";
            tabIssuesOut.Size = new Size(430, 352);
            tabIssuesOut.TabIndex = 2;
            tabIssuesOut.Text = "Issues out";
            pnlEmail.Controls.Add(ctlOutIssueAdviceOutlookTemplate);
            pnlEmail.Controls.Add(lblOutIssues);
            pnlEmail.Controls.Add(txtWebPortalUrl);
            pnlEmail.Controls.Add(lblWebPortalUrl);
            pnlEmail.Controls.Add(txtWebServiceUrl);
            pnlEmail.Controls.Add(lblWebServiceUrl);
            pnlEmail.Controls.Add(txtWebServiceUserName);
            pnlEmail.Controls.Add(lblWebServiceUserName);
            pnlEmail.Controls.Add(txtWebServicePassword);
            pnlEmail.Controls.Add(lblWebServicePassword);
            pnlEmail.Controls.Add(lblWebPortal);
            pnlEmail.Controls.Add(lblEmailAccount);
            pnlEmail.Controls.Add(txtEmail);
            pnlEmail.Controls.Add(btnEnableAutomaticSignatures);
            pnlEmail.Controls.Add(lblEmail);
            pnlEmail.Controls.Add(btnDisableAutomaticSignatures);
            pnlEmail.Controls.Add(txtEmailName);
            pnlEmail.Controls.Add(lblOutlookAutomaticSignatures);
            pnlEmail.Controls.Add(lblDisplayName);
            pnlEmail.Controls.Add(txtEmailUserName);
            pnlEmail.Controls.Add(lblOutIssueAdviceOutlookTemplate);
            pnlEmail.Controls.Add(lblEmailUserName);
            pnlEmail.Controls.Add(txtEmailPassword);
            pnlEmail.Controls.Add(lblEmailPassword);
            pnlEmail.Controls.Add(lblOutIssueEmailType);
            pnlEmail.Controls.Add(txtSmtpServer);
            pnlEmail.Controls.Add(cboOutIssueEmailType);
            pnlEmail.Controls.Add(lblSmtpServer);
            pnlEmail.Location = new Point(0, 6);
            pnlEmail.Name = "pnlEmail";
            pnlEmail.Size = new Size(612, 538);
            pnlEmail.TabIndex = 0;

            ctlOutIssueAdviceOutlookTemplate.Font = new Font("Segoe UI", 9F);
            ctlOutIssueAdviceOutlookTemplate.Location = new Point(150, 390);
            ctlOutIssueAdviceOutlookTemplate.Name = "ctlOutIssueAdviceOutlookTemplate";
            ctlOutIssueAdviceOutlookTemplate.Size = new Size(439, 67);
            ctlOutIssueAdviceOutlookTemplate.TabIndex = 23;

            txtWebPortalUrl.Location = new Point(150, 209);
            txtWebPortalUrl.MaxLength = 255;
            txtWebPortalUrl.Name = "txtWebPortalUrl";
            txtWebPortalUrl.Size = new Size(400, 23);
            txtWebPortalUrl.TabIndex = 12;

            lblWebPortalUrl.AutoSize = true;
            lblWebPortalUrl.Location = new Point(3, 212);
            lblWebPortalUrl.Name = "lblWebPortalUrl";
            lblWebPortalUrl.Size = new Size(92, 15);
            lblWebPortalUrl.TabIndex = 11;
            lblWebPortalUrl.Text = "Web portal URL:";

            txtWebServiceUrl.Location = new Point(150, 238);
            txtWebServiceUrl.MaxLength = 255;
            txtWebServiceUrl.Name = "txtWebServiceUrl";
            txtWebServiceUrl.Size = new Size(400, 23);
            txtWebServiceUrl.TabIndex = 14;

            lblWebServiceUrl.AutoSize = true;
            lblWebServiceUrl.Location = new Point(3, 241);
            lblWebServiceUrl.Name = "lblWebServiceUrl";
            lblWebServiceUrl.Size = new Size(97, 15);
            lblWebServiceUrl.TabIndex = 13;
            lblWebServiceUrl.Text = "Web service URL:";

            txtWebServiceUserName.Location = new Point(150, 267);
            txtWebServiceUserName.MaxLength = 255;
            txtWebServiceUserName.Name = "txtWebServiceUserName";
            txtWebServiceUserName.Size = new Size(400, 23);
            txtWebServiceUserName.TabIndex = 16;

            lblWebServiceUserName.AutoSize = true;
            lblWebServiceUserName.Location = new Point(3, 270);
            lblWebServiceUserName.Name = "lblWebServiceUserName";
            lblWebServiceUserName.Size = new Size(66, 15);
            lblWebServiceUserName.TabIndex = 15;
            lblWebServiceUserName.Text = "User name:";

            txtWebServicePassword.Location = new Point(150, 296);
            txtWebServicePassword.MaxLength = 30;
            txtWebServicePassword.Name = "txtWebServicePassword";
            txtWebServicePassword.Size = new Size(230, 23);
            txtWebServicePassword.TabIndex = 18;
            txtWebServicePassword.UseSystemPasswordChar = true;

            lblWebServicePassword.AutoSize = true;
            lblWebServicePassword.Location = new Point(3, 299);
            lblWebServicePassword.Name = "lblWebServicePassword";
            lblWebServicePassword.Size = new Size(60, 15);
            lblWebServicePassword.TabIndex = 17;
            lblWebServicePassword.Text = "Password:";

            txtEmail.DataBindings.Add(new Binding("Text", bindObject, "EmailAddress", true, DataSourceUpdateMode.OnPropertyChanged));
            txtEmail.Location = new Point(150, 28);
            txtEmail.MaxLength = 255;
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(400, 23);
            txtEmail.TabIndex = 1;

            btnEnableAutomaticSignatures.AutoSize = true;
            btnEnableAutomaticSignatures.LinkBehavior = LinkBehavior.HoverUnderline;
            btnEnableAutomaticSignatures.LinkColor = SystemColors.HotTrack;
            btnEnableAutomaticSignatures.Location = new Point(3, 517);
            btnEnableAutomaticSignatures.Name = "btnEnableAutomaticSignatures";
            btnEnableAutomaticSignatures.Size = new Size(260, 15);
            btnEnableAutomaticSignatures.TabIndex = 26;
            btnEnableAutomaticSignatures.TabStop = true;
            btnEnableAutomaticSignatures.Text = "Enable automatic signatures for the current user";
            toolTip.SetToolTip(btnEnableAutomaticSignatures, resources.GetString("btnEnableAutomaticSignatures.ToolTip"));
            btnEnableAutomaticSignatures.LinkClicked += EnableAutomaticSignatures;

            lblEmail.AutoSize = true;
            lblEmail.Location = new Point(3, 31);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new Size(82, 15);
            lblEmail.TabIndex = 0;
            lblEmail.Text = "Email address:";

            btnDisableAutomaticSignatures.AutoSize = true;
            btnDisableAutomaticSignatures.LinkBehavior = LinkBehavior.HoverUnderline;
            btnDisableAutomaticSignatures.LinkColor = SystemColors.HotTrack;
            btnDisableAutomaticSignatures.Location = new Point(3, 496);
            btnDisableAutomaticSignatures.Name = "btnDisableAutomaticSignatures";
            btnDisableAutomaticSignatures.Size = new Size(263, 15);
            btnDisableAutomaticSignatures.TabIndex = 25;
            btnDisableAutomaticSignatures.TabStop = true;
            btnDisableAutomaticSignatures.Text = "Disable automatic signatures for the current user";
            toolTip.SetToolTip(btnDisableAutomaticSignatures, resources.GetString("btnDisableAutomaticSignatures.ToolTip"));
            btnDisableAutomaticSignatures.LinkClicked += DisableAutomaticSignatures;

            txtEmailName.DataBindings.Add(new Binding("Text", bindObject, "EmailDisplayName", true, DataSourceUpdateMode.OnPropertyChanged));
            txtEmailName.Location = new Point(150, 57);
            txtEmailName.MaxLength = 255;
            txtEmailName.Name = "txtEmailName";
            txtEmailName.Size = new Size(400, 23);
            txtEmailName.TabIndex = 3;

            lblDisplayName.AutoSize = true;
            lblDisplayName.Location = new Point(3, 60);
            lblDisplayName.Name = "lblDisplayName";
            lblDisplayName.Size = new Size(81, 15);
            lblDisplayName.TabIndex = 2;
            lblDisplayName.Text = "Display name:";

            txtEmailUserName.DataBindings.Add(new Binding("Text", bindObject, "EmailUserName", true, DataSourceUpdateMode.OnPropertyChanged));
            txtEmailUserName.Location = new Point(150, 86);
            txtEmailUserName.MaxLength = 255;
            txtEmailUserName.Name = "txtEmailUserName";
            txtEmailUserName.Size = new Size(400, 23);
            txtEmailUserName.TabIndex = 5;

            lblOutIssueAdviceOutlookTemplate.AutoSize = true;
            lblOutIssueAdviceOutlookTemplate.Location = new Point(2, 393);
            lblOutIssueAdviceOutlookTemplate.Name = "lblOutIssueAdviceOutlookTemplate";
            lblOutIssueAdviceOutlookTemplate.Size = new Size(103, 30);
            lblOutIssueAdviceOutlookTemplate.TabIndex = 22;
            lblOutIssueAdviceOutlookTemplate.Text = "Issue advice\r\nOutlook template:";

            lblEmailUserName.AutoSize = true;
            lblEmailUserName.Location = new Point(3, 89);
            lblEmailUserName.Name = "lblEmailUserName";
            lblEmailUserName.Size = new Size(66, 15);
            lblEmailUserName.TabIndex = 4;
            lblEmailUserName.Text = "User name:";

            txtEmailPassword.DataBindings.Add(new Binding("Text", bindObject, "EmailPassword", true, DataSourceUpdateMode.OnPropertyChanged));
            txtEmailPassword.Location = new Point(150, 115);
            txtEmailPassword.MaxLength = 20;
            txtEmailPassword.Name = "txtEmailPassword";
            txtEmailPassword.Size = new Size(230, 23);
            txtEmailPassword.TabIndex = 7;
            txtEmailPassword.UseSystemPasswordChar = true;

            lblEmailPassword.AutoSize = true;
            lblEmailPassword.Location = new Point(3, 118);
            lblEmailPassword.Name = "lblEmailPassword";
            lblEmailPassword.Size = new Size(60, 15);
            lblEmailPassword.TabIndex = 6;
            lblEmailPassword.Text = "Password:";

            lblOutIssueEmailType.AutoSize = true;
            lblOutIssueEmailType.Location = new Point(2, 364);
            lblOutIssueEmailType.Name = "lblOutIssueEmailType";
            lblOutIssueEmailType.Size = new Size(94, 15);
            lblOutIssueEmailType.TabIndex = 20;
            lblOutIssueEmailType.Text = "Issue email type:";

            txtSmtpServer.DataBindings.Add(new Binding("Text", bindObject, "SmtpServer", true, DataSourceUpdateMode.OnPropertyChanged));
            txtSmtpServer.Location = new Point(150, 144);
            txtSmtpServer.MaxLength = 255;
            txtSmtpServer.Name = "txtSmtpServer";
            txtSmtpServer.Size = new Size(400, 23);
            txtSmtpServer.TabIndex = 9;

            cboOutIssueEmailType.DataBindings.Add(new Binding("SelectedValue", bindObject, "OutIssueEmailType", true, DataSourceUpdateMode.OnPropertyChanged));
            cboOutIssueEmailType.DisplayMember = "Display";
            cboOutIssueEmailType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboOutIssueEmailType.Location = new Point(150, 361);
            cboOutIssueEmailType.Name = "cboOutIssueEmailType";
            cboOutIssueEmailType.Size = new Size(230, 23);
            cboOutIssueEmailType.TabIndex = 21;
            cboOutIssueEmailType.ValueMember = "Value";

            lblSmtpServer.AutoSize = true;
            lblSmtpServer.Location = new Point(3, 147);
            lblSmtpServer.Name = "lblSmtpServer";
            lblSmtpServer.Size = new Size(75, 15);
            lblSmtpServer.TabIndex = 8;
            lblSmtpServer.Text = "SMTP server:";

            // Tab company logo page
            tabCompanyLogo.AutoScroll = true;
            tabCompanyLogo.Controls.Add(pnlReports);
            tabCompanyLogo.Location = new Point(4, 44);
            tabCompanyLogo.Name = "tabCompanyLogo";
            tabCompanyLogo.Size = new Size(430, 352);
            tabCompanyLogo.TabIndex = 6;
            tabCompanyLogo.Text = "Company logo";
            pnlReports.Controls.Add(ctlCompanyLogoFileName);
            pnlReports.Controls.Add(lblCompanyLogoFileName);
            pnlReports.Location = new Point(0, 6);
            pnlReports.Name = "pnlReports";
            pnlReports.Size = new Size(612, 332);
            pnlReports.TabIndex = 0;

            ctlCompanyLogoFileName.Font = new Font("Segoe UI", 9F);
            ctlCompanyLogoFileName.Location = new Point(150, 6);
            ctlCompanyLogoFileName.Name = "ctlCompanyLogoFileName";
            ctlCompanyLogoFileName.Size = new Size(439, 67);
            ctlCompanyLogoFileName.TabIndex = 24;

            lblCompanyLogoFileName.AutoSize = true;
            lblCompanyLogoFileName.Location = new Point(3, 9);
            lblCompanyLogoFileName.Name = "lblCompanyLogoFileName";
            lblCompanyLogoFileName.Size = new Size(141, 15);
            lblCompanyLogoFileName.TabIndex = 0;
            lblCompanyLogoFileName.Text = "Company logo file name:";

            // Miscellaneous page
            tabMiscellaneous.AutoScroll = true;
            tabMiscellaneous.Controls.Add(pnlMiscellaneous);
            tabMiscellaneous.Location = new Point(4, 44);
            tabMiscellaneous.Name = "tabMiscellaneous";
            tabMiscellaneous.Size = new Size(430, 352);
            tabMiscellaneous.TabIndex = 7;
            tabMiscellaneous.Text = "Miscellaneous";
            pnlMiscellaneous.Controls.Add(lblImportDocumentExcludeFolders);
            pnlMiscellaneous.Controls.Add(ctlImportDocumentExcludeFolders);
            pnlMiscellaneous.Controls.Add(ctlImportDocumentIncludeFileTypes);
            pnlMiscellaneous.Controls.Add(lblImportDocumentIncludeFileTypes);
        }
    }
}

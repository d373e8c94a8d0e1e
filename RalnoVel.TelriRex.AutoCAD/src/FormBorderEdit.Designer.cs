using Dravidor.Windows.Csla;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace RalnoVel.TelriRex.AutoCAD
{
    public partial class FormBorderEdit : FormBaseEdit
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tabs = new System.Windows.Forms.TabControlWithoutTabs();
            this.tabBorder = new System.Windows.Forms.TabPage();
            this.pnlBorder = new System.Windows.Forms.Panel();
            this.txtName = new System.Windows.Forms.TxtTextBox();
            this.ctlPaperSize = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.txtLastFilePath = new System.Windows.Forms.TxtTextBox();
            this.cboBorderPaperSize = new System.Windows.Forms.CboComboBox();
            this.tabProject = new System.Windows.Forms.TabPage();
            this.ctlProjectExtendedData = new RalnoVel.TelriRex.AutoCAD.CtlBorderExtendedDataPropertiesEdit();
            this.pnlProjectTop = new System.Windows.Forms.Panel();
            this.ctlProjectInternalName = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlProjectName = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlProjectAlternativeNumber = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlProjectNumber = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.lblProjectExtendedData = new System.Windows.Forms.LblHeadingMed();
            this.tabJob = new System.Windows.Forms.TabPage();
            this.pnlJobTop = new System.Windows.Forms.Panel();
            this.ctlJobNumberDashName = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlJobInternalName = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlJobName = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlJobAlternativeNumber = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlJobNumber = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.lblJobExtendedData = new System.Windows.Forms.LblHeadingMed();
            this.tabDrawing = new System.Windows.Forms.TabPage();
            this.pnlDrawingTop = new System.Windows.Forms.Panel();
            this.ctlDrawingFileFullPath = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDrawingFileRelativePath = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDrawingFileNameOnly = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDrawingNotes = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlScaleFactor = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDrawingType = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlSheetNSlashM = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlSheetTotal = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlSheetNumber = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlTitle4 = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlTitle3 = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlTitle2 = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlTitle1 = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDrawingAlternativeNumber = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDrawingNumber = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDrawingCategory = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.lblDrawingDateExample = new System.Windows.Forms.LblLabel();
            this.cboDrawingDateFormat = new System.Windows.Forms.CboComboBox();
            this.lblDrawingExtendedData = new System.Windows.Forms.LblHeadingMed();
            this.tabOperators = new System.Windows.Forms.TabPage();
            this.pnlOperatorsTop = new System.Windows.Forms.Panel();
            this.pnlOperators = new System.Windows.Forms.Panel();
            this.lblDrawnBy = new System.Windows.Forms.LblHeadingMed();
            this.ctlAuthorisedSignature = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlAuthorisedCertification = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlAuthorisedDate = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlAuthorisedBy = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDirectedSignature = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDirectedCertification = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDirectedDate = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.lblCheckedBy = new System.Windows.Forms.LblHeadingMed();
            this.ctlDirectedBy = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlVerifiedSignature = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlVerifiedCertification = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlVerifiedDate = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlVerifiedBy = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.lblApprovedBy = new System.Windows.Forms.LblHeadingMed();
            this.ctlDesignedSignature = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDesignedCertification = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDesignedDate = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDesignedBy = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlApprovedSignature = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.lblDesignedBy = new System.Windows.Forms.LblHeadingMed();
            this.ctlApprovedCertification = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlApprovedDate = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlApprovedBy = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlCheckedSignature = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlCheckedCertification = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.lblVerifiedBy = new System.Windows.Forms.LblHeadingMed();
            this.ctlCheckedDate = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlCheckedBy = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDrawnSignature = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDrawnCertification = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDrawnDate = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.lblDirectedBy = new System.Windows.Forms.LblHeadingMed();
            this.ctlDrawnBy = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.lblAuthorisedBy = new System.Windows.Forms.LblHeadingMed();
            this.tabCurrentRevision = new System.Windows.Forms.TabPage();
            this.pnlCurrentRevision = new System.Windows.Forms.Panel();
            this.ctlRevisionCode = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlRevisionNotForConstruction = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlRevisionStatus = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlRevisionAlternativeCode = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.tabCustomProperties = new System.Windows.Forms.TabPage();
            this.pnlCustomProperties = new System.Windows.Forms.Panel();
            this.lblClassification = new System.Windows.Forms.LblLabel();
            this.ctlWorkflowStatus = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlClassification = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.lblWorkflowStatus = new System.Windows.Forms.LblLabel();
            this.lblClient = new System.Windows.Forms.LblLabel();
            this.ctlSubject = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlClient = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.lblSubject = new System.Windows.Forms.LblLabel();
            this.lblComment = new System.Windows.Forms.LblLabel();
            this.ctlRemark = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlComment = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.lblRemark = new System.Windows.Forms.LblLabel();
            this.lblDescription = new System.Windows.Forms.LblLabel();
            this.ctlMultilineText = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlDescription = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.lblMultilineText = new System.Windows.Forms.LblLabel();
            this.lblIdentifier = new System.Windows.Forms.LblLabel();
            this.ctlLabel = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlIdentifier = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.lblLabel = new System.Windows.Forms.LblLabel();
            this.tabIssueLines = new System.Windows.Forms.TabPage();
            this.pnlIssueLinesGrid = new System.Windows.Forms.Panel();
            this.gridIssueLines = new Dravidor.Windows.Grid();
            this.menuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlIssueLinesBottom = new System.Windows.Forms.Panel();
            this.ctlILNotes = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlILDate = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlILVerifiedBy = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlILApprovedBy = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlILCheckedBy = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlILDrawnBy = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlILDescription = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlILRevisionAlternativeCode = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.ctlILRevisionCode = new RalnoVel.TelriRex.AutoCAD.CtlBorderAttributeEdit();
            this.pnlIssueLinesTop = new System.Windows.Forms.Panel();
            this.lblRevisionDateExample = new System.Windows.Forms.LblLabel();
            this.cboRevisionDateFormat = new System.Windows.Forms.CboComboBox();
            this.btnDelete = new System.Windows.Forms.BtnLightweight();
            this.btnNew = new System.Windows.Forms.BtnLightweight();
            this.bindIssueLines = new System.Windows.Forms.BindingSource(this.components);
            this.errorProviderIssueLines = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lnkCreateBorderAttributes = new System.Windows.Forms.LnkLabel();
            this.lnkCopyFromAnotherBorder = new System.Windows.Forms.LnkLabel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlTopRight = new System.Windows.Forms.Panel();
            this.lnkPickMultipleBorderAttributes = new System.Windows.Forms.LnkLabel();
            this.lblMessage = new System.Windows.Forms.LblLabel();
            this.lblInstruction = new System.Windows.Forms.LblHeadingMed();
            this.pnlMiddle = new System.Windows.Forms.Panel();
            this.pnlTabs = new System.Windows.Forms.Panel();
            this.lblLineLeft = new System.Windows.Forms.LblLine();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.tabControlPageSelector = new System.Windows.Forms.TabControlPageSelector();
            this.lblLineTop = new System.Windows.Forms.LblLine();
            this.lblLineBottom = new System.Windows.Forms.LblLine();
            LblLabel lblPaperSize = new LblLabel();
            LblLabel lblBorderPaperSize = new LblLabel();
            LblLabel lblName = new LblLabel();
            LblLabel lblProjectNumber = new LblLabel();
            LblLabel lblProjectAlternativeNumber = new LblLabel();
            LblLabel lblProjectInternalName = new LblLabel();
            LblLabel lblProjectName = new LblLabel();
            LblLabel lblJobNumber = new LblLabel();
            LblLabel lblJobAlternativeNumber = new LblLabel();
            LblLabel lblJobInternalName = new LblLabel();
            LblLabel lblJobName = new LblLabel();
            LblLabel lblJobNumberDashName = new LblLabel();
            LblLabel lblDrawingDateFormat = new LblLabel();
            LblLabel lblTitle2 = new LblLabel();
            LblLabel lblDrawingNumber = new LblLabel();
            LblLabel lblDrawingAlternativeNumber = new LblLabel();
            LblLabel lblTitle4 = new LblLabel();
            LblLabel lblDrawingType = new LblLabel();
            LblLabel lblTitle1 = new LblLabel();
            LblLabel lblSheetNumber = new LblLabel();
            LblLabel lblTitle3 = new LblLabel();
            LblLabel lblDrawingNotes = new LblLabel();
            LblLabel lblSheetTotal = new LblLabel();
            LblLabel lblDrawingCategory = new LblLabel();
            LblLabel lblScaleFactor = new LblLabel();
            LblLabel lblAuthorisedCertification = new LblLabel();
            LblLabel lblAuthorisedSignature = new LblLabel();
            LblLabel lblAuthorisedByName = new LblLabel();
            LblLabel lblAuthorisedDate = new LblLabel();
            LblLabel lblDirectedCertification = new LblLabel();
            LblLabel lblDirectedSignature = new LblLabel();
            LblLabel lblDirectedByName = new LblLabel();
            LblLabel lblDirectedDate = new LblLabel();
            LblLabel lblVerifiedCertification = new LblLabel();
            LblLabel lblVerifiedSignature = new LblLabel();
            LblLabel lblVerifiedByName = new LblLabel();
            LblLabel lblVerifiedDate = new LblLabel();
            LblLabel lblDesignedCertification = new LblLabel();
            LblLabel lblDesignedSignature = new LblLabel();
            LblLabel lblDesignedByName = new LblLabel();
            LblLabel lblDesignedDate = new LblLabel();
            LblLabel lblApprovedCertification = new LblLabel();
            LblLabel lblApprovedSignature = new LblLabel();
            LblLabel lblApprovedByName = new LblLabel();
            LblLabel lblApprovedDate = new LblLabel();
            LblLabel lblCheckedCertification = new LblLabel();
            LblLabel lblCheckedSignature = new LblLabel();
            LblLabel lblDrawnCertification = new LblLabel();
            LblLabel lblDrawnSignature = new LblLabel();
            LblLabel lblDrawnByName = new LblLabel();
            LblLabel lblDrawnDate = new LblLabel();
            LblLabel lblCheckedByName = new LblLabel();
            LblLabel lblCheckedDate = new LblLabel();
            LblLabel lblRevisionNotForConstruction = new LblLabel();
            LblLabel lblRevisionAlternativeCode = new LblLabel();
            LblLabel lblRevisionStatus = new LblLabel();
            LblLabel lblRevisionCode = new LblLabel();
            LblLabel lblIssueVerifiedBy = new LblLabel();
            LblLabel lblIssueNotes = new LblLabel();
            LblLabel lblIssueRevisionAlternativeCode = new LblLabel();
            LblLabel lblIssueDescription = new LblLabel();
            LblLabel lblIssueDate = new LblLabel();
            LblLabel lblIssueRevisionCode = new LblLabel();
            LblLabel lblIssueApprovedBy = new LblLabel();
            LblLabel lblIssueDrawnBy = new LblLabel();
            LblLabel lblIssueCheckedBy = new LblLabel();
            LblLabel lblRevisionDateFormat = new LblLabel();
            LblLabel lblLastFilePath = new LblLabel();
            LblLabel lblSheetNSlashM = new LblLabel();
            LblLabel lblDrawingFileNameOnly = new LblLabel();
            LblLabel lblDrawingFileFullPath = new LblLabel();
            LblLabel lblDrawingFileRelativePath = new LblLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.tabs.SuspendLayout();
            this.tabBorder.SuspendLayout();
            this.pnlBorder.SuspendLayout();
            this.tabProject.SuspendLayout();
            this.pnlProjectTop.SuspendLayout();
            this.tabJob.SuspendLayout();
            this.pnlJobTop.SuspendLayout();
            this.tabDrawing.SuspendLayout();
            this.pnlDrawingTop.SuspendLayout();
            this.tabOperators.SuspendLayout();
            this.pnlOperatorsTop.SuspendLayout();
            this.pnlOperators.SuspendLayout();
            this.tabCurrentRevision.SuspendLayout();
            this.pnlCurrentRevision.SuspendLayout();
            this.tabCustomProperties.SuspendLayout();
            this.pnlCustomProperties.SuspendLayout();
            this.tabIssueLines.SuspendLayout();
            this.pnlIssueLinesGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridIssueLines)).BeginInit();
            this.menuGrid.SuspendLayout();
            this.pnlIssueLinesBottom.SuspendLayout();
            this.pnlIssueLinesTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindIssueLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderIssueLines)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlTopRight.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.pnlTabs.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.Border);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlMiddle);
            this.pnlMain.Controls.Add(this.lblLineBottom);
            this.pnlMain.Controls.Add(this.lblLineTop);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.pnlMain.Size = new System.Drawing.Size(964, 646);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
            // 
            // lblPaperSize
            // 
            lblPaperSize.AutoSize = true;
            lblPaperSize.Location = new System.Drawing.Point(3, 96);
            lblPaperSize.Name = "lblPaperSize";
            lblPaperSize.Size = new System.Drawing.Size(110, 15);
            lblPaperSize.TabIndex = 6;
            lblPaperSize.Text = "Paper size attribute:";
            // 
            // lblBorderPaperSize
            // 
            lblBorderPaperSize.AutoSize = true;
            lblBorderPaperSize.Location = new System.Drawing.Point(3, 67);
            lblBorderPaperSize.Name = "lblBorderPaperSize";
            lblBorderPaperSize.Size = new System.Drawing.Size(62, 15);
            lblBorderPaperSize.TabIndex = 4;
            lblBorderPaperSize.Text = "Paper size:";
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new System.Drawing.Point(3, 9);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(42, 15);
            lblName.TabIndex = 0;
            lblName.Text = "Name:";
            // 
            // lblProjectNumber
            // 
            lblProjectNumber.AutoSize = true;
            lblProjectNumber.Location = new System.Drawing.Point(3, 9);
            lblProjectNumber.Name = "lblProjectNumber";
            lblProjectNumber.Size = new System.Drawing.Size(54, 15);
            lblProjectNumber.TabIndex = 0;
            lblProjectNumber.Text = "Number:";
            // 
            // lblProjectAlternativeNumber
            // 
            lblProjectAlternativeNumber.AutoSize = true;
            lblProjectAlternativeNumber.Location = new System.Drawing.Point(3, 38);
            lblProjectAlternativeNumber.Name = "lblProjectAlternativeNumber";
            lblProjectAlternativeNumber.Size = new System.Drawing.Size(112, 15);
            lblProjectAlternativeNumber.TabIndex = 2;
            lblProjectAlternativeNumber.Text = "Alternative number:";
            // 
            // lblProjectInternalName
            // 
            lblProjectInternalName.AutoSize = true;
            lblProjectInternalName.Location = new System.Drawing.Point(3, 96);
            lblProjectInternalName.Name = "lblProjectInternalName";
            lblProjectInternalName.Size = new System.Drawing.Size(83, 15);
            lblProjectInternalName.TabIndex = 6;
            lblProjectInternalName.Text = "Internal name:";
            // 
            // lblProjectName
            // 
            lblProjectName.AutoSize = true;
            lblProjectName.Location = new System.Drawing.Point(3, 67);
            lblProjectName.Name = "lblProjectName";
            lblProjectName.Size = new System.Drawing.Size(42, 15);
            lblProjectName.TabIndex = 4;
            lblProjectName.Text = "Name:";
            // 
            // lblJobNumber
            // 
            lblJobNumber.AutoSize = true;
            lblJobNumber.Location = new System.Drawing.Point(3, 9);
            lblJobNumber.Name = "lblJobNumber";
            lblJobNumber.Size = new System.Drawing.Size(54, 15);
            lblJobNumber.TabIndex = 0;
            lblJobNumber.Text = "Number:";
            // 
            // lblJobAlternativeNumber
            // 
            lblJobAlternativeNumber.AutoSize = true;
            lblJobAlternativeNumber.Location = new System.Drawing.Point(3, 38);
            lblJobAlternativeNumber.Name = "lblJobAlternativeNumber";
            lblJobAlternativeNumber.Size = new System.Drawing.Size(112, 15);
            lblJobAlternativeNumber.TabIndex = 2;
            lblJobAlternativeNumber.Text = "Alternative number:";
            // 
            // lblJobInternalName
            // 
            lblJobInternalName.AutoSize = true;
            lblJobInternalName.Location = new System.Drawing.Point(3, 96);
            lblJobInternalName.Name = "lblJobInternalName";
            lblJobInternalName.Size = new System.Drawing.Size(83, 15);
            lblJobInternalName.TabIndex = 6;
            lblJobInternalName.Text = "Internal name:";
            // 
            // lblJobName
            // 
            lblJobName.AutoSize = true;
            lblJobName.Location = new System.Drawing.Point(3, 67);
            lblJobName.Name = "lblJobName";
            lblJobName.Size = new System.Drawing.Size(42, 15);
            lblJobName.TabIndex = 4;
            lblJobName.Text = "Name:";
            // 
            // lblJobNumberDashName
            // 
            lblJobNumberDashName.AutoSize = true;
            lblJobNumberDashName.Location = new System.Drawing.Point(3, 125);
            lblJobNumberDashName.Name = "lblJobNumberDashName";
            lblJobNumberDashName.Size = new System.Drawing.Size(95, 15);
            lblJobNumberDashName.TabIndex = 8;
            lblJobNumberDashName.Text = "Number - name:";
            // 
            // lblDrawingDateFormat
            // 
            lblDrawingDateFormat.AutoSize = true;
            lblDrawingDateFormat.Location = new System.Drawing.Point(3, 9);
            lblDrawingDateFormat.Name = "lblDrawingDateFormat";
            lblDrawingDateFormat.Size = new System.Drawing.Size(119, 15);
            lblDrawingDateFormat.TabIndex = 0;
            lblDrawingDateFormat.Text = "Drawing date format:";
            // 
            // lblTitle2
            // 
            lblTitle2.AutoSize = true;
            lblTitle2.Location = new System.Drawing.Point(3, 154);
            lblTitle2.Name = "lblTitle2";
            lblTitle2.Size = new System.Drawing.Size(42, 15);
            lblTitle2.TabIndex = 11;
            lblTitle2.Text = "Title 2:";
            // 
            // lblDrawingNumber
            // 
            lblDrawingNumber.AutoSize = true;
            lblDrawingNumber.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblDrawingNumber.Location = new System.Drawing.Point(3, 67);
            lblDrawingNumber.Name = "lblDrawingNumber";
            lblDrawingNumber.Size = new System.Drawing.Size(149, 15);
            lblDrawingNumber.TabIndex = 5;
            lblDrawingNumber.Text = "Number (recommended):";
            // 
            // lblDrawingAlternativeNumber
            // 
            lblDrawingAlternativeNumber.AutoSize = true;
            lblDrawingAlternativeNumber.Location = new System.Drawing.Point(3, 96);
            lblDrawingAlternativeNumber.Name = "lblDrawingAlternativeNumber";
            lblDrawingAlternativeNumber.Size = new System.Drawing.Size(112, 15);
            lblDrawingAlternativeNumber.TabIndex = 7;
            lblDrawingAlternativeNumber.Text = "Alternative number:";
            // 
            // lblTitle4
            // 
            lblTitle4.AutoSize = true;
            lblTitle4.Location = new System.Drawing.Point(3, 212);
            lblTitle4.Name = "lblTitle4";
            lblTitle4.Size = new System.Drawing.Size(42, 15);
            lblTitle4.TabIndex = 15;
            lblTitle4.Text = "Title 4:";
            // 
            // lblDrawingType
            // 
            lblDrawingType.AutoSize = true;
            lblDrawingType.Location = new System.Drawing.Point(3, 328);
            lblDrawingType.Name = "lblDrawingType";
            lblDrawingType.Size = new System.Drawing.Size(80, 15);
            lblDrawingType.TabIndex = 23;
            lblDrawingType.Text = "Drawing type:";
            // 
            // lblTitle1
            // 
            lblTitle1.AutoSize = true;
            lblTitle1.Location = new System.Drawing.Point(3, 125);
            lblTitle1.Name = "lblTitle1";
            lblTitle1.Size = new System.Drawing.Size(42, 15);
            lblTitle1.TabIndex = 9;
            lblTitle1.Text = "Title 1:";
            // 
            // lblSheetNumber
            // 
            lblSheetNumber.AutoSize = true;
            lblSheetNumber.Location = new System.Drawing.Point(3, 241);
            lblSheetNumber.Name = "lblSheetNumber";
            lblSheetNumber.Size = new System.Drawing.Size(84, 15);
            lblSheetNumber.TabIndex = 17;
            lblSheetNumber.Text = "Sheet number:";
            // 
            // lblTitle3
            // 
            lblTitle3.AutoSize = true;
            lblTitle3.Location = new System.Drawing.Point(3, 183);
            lblTitle3.Name = "lblTitle3";
            lblTitle3.Size = new System.Drawing.Size(42, 15);
            lblTitle3.TabIndex = 13;
            lblTitle3.Text = "Title 3:";
            // 
            // lblDrawingNotes
            // 
            lblDrawingNotes.AutoSize = true;
            lblDrawingNotes.Location = new System.Drawing.Point(3, 386);
            lblDrawingNotes.Name = "lblDrawingNotes";
            lblDrawingNotes.Size = new System.Drawing.Size(41, 15);
            lblDrawingNotes.TabIndex = 27;
            lblDrawingNotes.Text = "Notes:";
            // 
            // lblSheetTotal
            // 
            lblSheetTotal.AutoSize = true;
            lblSheetTotal.Location = new System.Drawing.Point(3, 270);
            lblSheetTotal.Name = "lblSheetTotal";
            lblSheetTotal.Size = new System.Drawing.Size(66, 15);
            lblSheetTotal.TabIndex = 19;
            lblSheetTotal.Text = "Sheet total:";
            // 
            // lblDrawingCategory
            // 
            lblDrawingCategory.AutoSize = true;
            lblDrawingCategory.Location = new System.Drawing.Point(3, 38);
            lblDrawingCategory.Name = "lblDrawingCategory";
            lblDrawingCategory.Size = new System.Drawing.Size(58, 15);
            lblDrawingCategory.TabIndex = 3;
            lblDrawingCategory.Text = "Category:";
            // 
            // lblScaleFactor
            // 
            lblScaleFactor.AutoSize = true;
            lblScaleFactor.Location = new System.Drawing.Point(3, 357);
            lblScaleFactor.Name = "lblScaleFactor";
            lblScaleFactor.Size = new System.Drawing.Size(71, 15);
            lblScaleFactor.TabIndex = 25;
            lblScaleFactor.Text = "Scale factor:";
            // 
            // lblAuthorisedCertification
            // 
            lblAuthorisedCertification.AutoSize = true;
            lblAuthorisedCertification.Location = new System.Drawing.Point(3, 988);
            lblAuthorisedCertification.Name = "lblAuthorisedCertification";
            lblAuthorisedCertification.Size = new System.Drawing.Size(75, 15);
            lblAuthorisedCertification.TabIndex = 59;
            lblAuthorisedCertification.Text = "Certification:";
            // 
            // lblAuthorisedSignature
            // 
            lblAuthorisedSignature.AutoSize = true;
            lblAuthorisedSignature.Location = new System.Drawing.Point(3, 1013);
            lblAuthorisedSignature.Name = "lblAuthorisedSignature";
            lblAuthorisedSignature.Size = new System.Drawing.Size(60, 15);
            lblAuthorisedSignature.TabIndex = 61;
            lblAuthorisedSignature.Text = "Signature:";
            // 
            // lblAuthorisedByName
            // 
            lblAuthorisedByName.AutoSize = true;
            lblAuthorisedByName.Location = new System.Drawing.Point(3, 930);
            lblAuthorisedByName.Name = "lblAuthorisedByName";
            lblAuthorisedByName.Size = new System.Drawing.Size(42, 15);
            lblAuthorisedByName.TabIndex = 55;
            lblAuthorisedByName.Text = "Name:";
            // 
            // lblAuthorisedDate
            // 
            lblAuthorisedDate.AutoSize = true;
            lblAuthorisedDate.Location = new System.Drawing.Point(3, 959);
            lblAuthorisedDate.Name = "lblAuthorisedDate";
            lblAuthorisedDate.Size = new System.Drawing.Size(34, 15);
            lblAuthorisedDate.TabIndex = 57;
            lblAuthorisedDate.Text = "Date:";
            // 
            // lblDirectedCertification
            // 
            lblDirectedCertification.AutoSize = true;
            lblDirectedCertification.Location = new System.Drawing.Point(3, 839);
            lblDirectedCertification.Name = "lblDirectedCertification";
            lblDirectedCertification.Size = new System.Drawing.Size(75, 15);
            lblDirectedCertification.TabIndex = 50;
            lblDirectedCertification.Text = "Certification:";
            // 
            // lblDirectedSignature
            // 
            lblDirectedSignature.AutoSize = true;
            lblDirectedSignature.Location = new System.Drawing.Point(3, 868);
            lblDirectedSignature.Name = "lblDirectedSignature";
            lblDirectedSignature.Size = new System.Drawing.Size(60, 15);
            lblDirectedSignature.TabIndex = 52;
            lblDirectedSignature.Text = "Signature:";
            // 
            // lblDirectedByName
            // 
            lblDirectedByName.AutoSize = true;
            lblDirectedByName.Location = new System.Drawing.Point(3, 781);
            lblDirectedByName.Name = "lblDirectedByName";
            lblDirectedByName.Size = new System.Drawing.Size(42, 15);
            lblDirectedByName.TabIndex = 46;
            lblDirectedByName.Text = "Name:";
            // 
            // lblDirectedDate
            // 
            lblDirectedDate.AutoSize = true;
            lblDirectedDate.Location = new System.Drawing.Point(3, 810);
            lblDirectedDate.Name = "lblDirectedDate";
            lblDirectedDate.Size = new System.Drawing.Size(34, 15);
            lblDirectedDate.TabIndex = 48;
            lblDirectedDate.Text = "Date:";
            // 
            // lblVerifiedCertification
            // 
            lblVerifiedCertification.AutoSize = true;
            lblVerifiedCertification.Location = new System.Drawing.Point(3, 690);
            lblVerifiedCertification.Name = "lblVerifiedCertification";
            lblVerifiedCertification.Size = new System.Drawing.Size(75, 15);
            lblVerifiedCertification.TabIndex = 41;
            lblVerifiedCertification.Text = "Certification:";
            // 
            // lblVerifiedSignature
            // 
            lblVerifiedSignature.AutoSize = true;
            lblVerifiedSignature.Location = new System.Drawing.Point(3, 719);
            lblVerifiedSignature.Name = "lblVerifiedSignature";
            lblVerifiedSignature.Size = new System.Drawing.Size(60, 15);
            lblVerifiedSignature.TabIndex = 43;
            lblVerifiedSignature.Text = "Signature:";
            // 
            // lblVerifiedByName
            // 
            lblVerifiedByName.AutoSize = true;
            lblVerifiedByName.Location = new System.Drawing.Point(3, 632);
            lblVerifiedByName.Name = "lblVerifiedByName";
            lblVerifiedByName.Size = new System.Drawing.Size(42, 15);
            lblVerifiedByName.TabIndex = 37;
            lblVerifiedByName.Text = "Name:";
            // 
            // lblVerifiedDate
            // 
            lblVerifiedDate.AutoSize = true;
            lblVerifiedDate.Location = new System.Drawing.Point(3, 661);
            lblVerifiedDate.Name = "lblVerifiedDate";
            lblVerifiedDate.Size = new System.Drawing.Size(34, 15);
            lblVerifiedDate.TabIndex = 39;
            lblVerifiedDate.Text = "Date:";
            // 
            // lblDesignedCertification
            // 
            lblDesignedCertification.AutoSize = true;
            lblDesignedCertification.Location = new System.Drawing.Point(3, 541);
            lblDesignedCertification.Name = "lblDesignedCertification";
            lblDesignedCertification.Size = new System.Drawing.Size(75, 15);
            lblDesignedCertification.TabIndex = 32;
            lblDesignedCertification.Text = "Certification:";
            // 
            // lblDesignedSignature
            // 
            lblDesignedSignature.AutoSize = true;
            lblDesignedSignature.Location = new System.Drawing.Point(3, 570);
            lblDesignedSignature.Name = "lblDesignedSignature";
            lblDesignedSignature.Size = new System.Drawing.Size(60, 15);
            lblDesignedSignature.TabIndex = 34;
            lblDesignedSignature.Text = "Signature:";
            // 
            // lblDesignedByName
            // 
            lblDesignedByName.AutoSize = true;
            lblDesignedByName.Location = new System.Drawing.Point(3, 483);
            lblDesignedByName.Name = "lblDesignedByName";
            lblDesignedByName.Size = new System.Drawing.Size(42, 15);
            lblDesignedByName.TabIndex = 28;
            lblDesignedByName.Text = "Name:";
            // 
            // lblDesignedDate
            // 
            lblDesignedDate.AutoSize = true;
            lblDesignedDate.Location = new System.Drawing.Point(3, 512);
            lblDesignedDate.Name = "lblDesignedDate";
            lblDesignedDate.Size = new System.Drawing.Size(34, 15);
            lblDesignedDate.TabIndex = 30;
            lblDesignedDate.Text = "Date:";
            // 
            // lblApprovedCertification
            // 
            lblApprovedCertification.AutoSize = true;
            lblApprovedCertification.Location = new System.Drawing.Point(3, 392);
            lblApprovedCertification.Name = "lblApprovedCertification";
            lblApprovedCertification.Size = new System.Drawing.Size(75, 15);
            lblApprovedCertification.TabIndex = 23;
            lblApprovedCertification.Text = "Certification:";
            // 
            // lblApprovedSignature
            // 
            lblApprovedSignature.AutoSize = true;
            lblApprovedSignature.Location = new System.Drawing.Point(3, 421);
            lblApprovedSignature.Name = "lblApprovedSignature";
            lblApprovedSignature.Size = new System.Drawing.Size(60, 15);
            lblApprovedSignature.TabIndex = 25;
            lblApprovedSignature.Text = "Signature:";
            // 
            // lblApprovedByName
            // 
            lblApprovedByName.AutoSize = true;
            lblApprovedByName.Location = new System.Drawing.Point(3, 334);
            lblApprovedByName.Name = "lblApprovedByName";
            lblApprovedByName.Size = new System.Drawing.Size(42, 15);
            lblApprovedByName.TabIndex = 19;
            lblApprovedByName.Text = "Name:";
            // 
            // lblApprovedDate
            // 
            lblApprovedDate.AutoSize = true;
            lblApprovedDate.Location = new System.Drawing.Point(3, 363);
            lblApprovedDate.Name = "lblApprovedDate";
            lblApprovedDate.Size = new System.Drawing.Size(34, 15);
            lblApprovedDate.TabIndex = 21;
            lblApprovedDate.Text = "Date:";
            // 
            // lblCheckedCertification
            // 
            lblCheckedCertification.AutoSize = true;
            lblCheckedCertification.Location = new System.Drawing.Point(3, 243);
            lblCheckedCertification.Name = "lblCheckedCertification";
            lblCheckedCertification.Size = new System.Drawing.Size(75, 15);
            lblCheckedCertification.TabIndex = 14;
            lblCheckedCertification.Text = "Certification:";
            // 
            // lblCheckedSignature
            // 
            lblCheckedSignature.AutoSize = true;
            lblCheckedSignature.Location = new System.Drawing.Point(3, 272);
            lblCheckedSignature.Name = "lblCheckedSignature";
            lblCheckedSignature.Size = new System.Drawing.Size(60, 15);
            lblCheckedSignature.TabIndex = 16;
            lblCheckedSignature.Text = "Signature:";
            // 
            // lblDrawnCertification
            // 
            lblDrawnCertification.AutoSize = true;
            lblDrawnCertification.Location = new System.Drawing.Point(3, 94);
            lblDrawnCertification.Name = "lblDrawnCertification";
            lblDrawnCertification.Size = new System.Drawing.Size(75, 15);
            lblDrawnCertification.TabIndex = 5;
            lblDrawnCertification.Text = "Certification:";
            // 
            // lblDrawnSignature
            // 
            lblDrawnSignature.AutoSize = true;
            lblDrawnSignature.Location = new System.Drawing.Point(3, 123);
            lblDrawnSignature.Name = "lblDrawnSignature";
            lblDrawnSignature.Size = new System.Drawing.Size(60, 15);
            lblDrawnSignature.TabIndex = 7;
            lblDrawnSignature.Text = "Signature:";
            // 
            // lblDrawnByName
            // 
            lblDrawnByName.AutoSize = true;
            lblDrawnByName.Location = new System.Drawing.Point(3, 36);
            lblDrawnByName.Name = "lblDrawnByName";
            lblDrawnByName.Size = new System.Drawing.Size(42, 15);
            lblDrawnByName.TabIndex = 1;
            lblDrawnByName.Text = "Name:";
            // 
            // lblDrawnDate
            // 
            lblDrawnDate.AutoSize = true;
            lblDrawnDate.Location = new System.Drawing.Point(3, 65);
            lblDrawnDate.Name = "lblDrawnDate";
            lblDrawnDate.Size = new System.Drawing.Size(34, 15);
            lblDrawnDate.TabIndex = 3;
            lblDrawnDate.Text = "Date:";
            // 
            // lblCheckedByName
            // 
            lblCheckedByName.AutoSize = true;
            lblCheckedByName.Location = new System.Drawing.Point(3, 185);
            lblCheckedByName.Name = "lblCheckedByName";
            lblCheckedByName.Size = new System.Drawing.Size(42, 15);
            lblCheckedByName.TabIndex = 10;
            lblCheckedByName.Text = "Name:";
            // 
            // lblCheckedDate
            // 
            lblCheckedDate.AutoSize = true;
            lblCheckedDate.Location = new System.Drawing.Point(3, 214);
            lblCheckedDate.Name = "lblCheckedDate";
            lblCheckedDate.Size = new System.Drawing.Size(34, 15);
            lblCheckedDate.TabIndex = 12;
            lblCheckedDate.Text = "Date:";
            // 
            // lblRevisionNotForConstruction
            // 
            lblRevisionNotForConstruction.AutoSize = true;
            lblRevisionNotForConstruction.Location = new System.Drawing.Point(3, 96);
            lblRevisionNotForConstruction.Name = "lblRevisionNotForConstruction";
            lblRevisionNotForConstruction.Size = new System.Drawing.Size(118, 15);
            lblRevisionNotForConstruction.TabIndex = 6;
            lblRevisionNotForConstruction.Text = "Not for construction:";
            // 
            // lblRevisionAlternativeCode
            // 
            lblRevisionAlternativeCode.AutoSize = true;
            lblRevisionAlternativeCode.Location = new System.Drawing.Point(3, 38);
            lblRevisionAlternativeCode.Name = "lblRevisionAlternativeCode";
            lblRevisionAlternativeCode.Size = new System.Drawing.Size(96, 15);
            lblRevisionAlternativeCode.TabIndex = 2;
            lblRevisionAlternativeCode.Text = "Alternative code:";
            // 
            // lblRevisionStatus
            // 
            lblRevisionStatus.AutoSize = true;
            lblRevisionStatus.Location = new System.Drawing.Point(3, 67);
            lblRevisionStatus.Name = "lblRevisionStatus";
            lblRevisionStatus.Size = new System.Drawing.Size(42, 15);
            lblRevisionStatus.TabIndex = 4;
            lblRevisionStatus.Text = "Status:";
            // 
            // lblRevisionCode
            // 
            lblRevisionCode.AutoSize = true;
            lblRevisionCode.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblRevisionCode.Location = new System.Drawing.Point(3, 9);
            lblRevisionCode.Name = "lblRevisionCode";
            lblRevisionCode.Size = new System.Drawing.Size(180, 15);
            lblRevisionCode.TabIndex = 0;
            lblRevisionCode.Text = "Revision code (recommended):";
            // 
            // lblIssueVerifiedBy
            // 
            lblIssueVerifiedBy.AutoSize = true;
            lblIssueVerifiedBy.Location = new System.Drawing.Point(3, 180);
            lblIssueVerifiedBy.Name = "lblIssueVerifiedBy";
            lblIssueVerifiedBy.Size = new System.Drawing.Size(65, 15);
            lblIssueVerifiedBy.TabIndex = 12;
            lblIssueVerifiedBy.Text = "Verified by:";
            // 
            // lblIssueNotes
            // 
            lblIssueNotes.AutoSize = true;
            lblIssueNotes.Location = new System.Drawing.Point(3, 240);
            lblIssueNotes.Name = "lblIssueNotes";
            lblIssueNotes.Size = new System.Drawing.Size(41, 15);
            lblIssueNotes.TabIndex = 16;
            lblIssueNotes.Text = "Notes:";
            // 
            // lblIssueRevisionAlternativeCode
            // 
            lblIssueRevisionAlternativeCode.AutoSize = true;
            lblIssueRevisionAlternativeCode.Location = new System.Drawing.Point(3, 38);
            lblIssueRevisionAlternativeCode.Name = "lblIssueRevisionAlternativeCode";
            lblIssueRevisionAlternativeCode.Size = new System.Drawing.Size(96, 15);
            lblIssueRevisionAlternativeCode.TabIndex = 2;
            lblIssueRevisionAlternativeCode.Text = "Alternative code:";
            // 
            // lblIssueDescription
            // 
            lblIssueDescription.AutoSize = true;
            lblIssueDescription.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblIssueDescription.Location = new System.Drawing.Point(3, 66);
            lblIssueDescription.Name = "lblIssueDescription";
            lblIssueDescription.Size = new System.Drawing.Size(167, 15);
            lblIssueDescription.TabIndex = 4;
            lblIssueDescription.Text = "Description (recommended):";
            // 
            // lblIssueDate
            // 
            lblIssueDate.AutoSize = true;
            lblIssueDate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblIssueDate.Location = new System.Drawing.Point(3, 211);
            lblIssueDate.Name = "lblIssueDate";
            lblIssueDate.Size = new System.Drawing.Size(130, 15);
            lblIssueDate.TabIndex = 14;
            lblIssueDate.Text = "Date (recommended):";
            // 
            // lblIssueRevisionCode
            // 
            lblIssueRevisionCode.AutoSize = true;
            lblIssueRevisionCode.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblIssueRevisionCode.Location = new System.Drawing.Point(3, 9);
            lblIssueRevisionCode.Name = "lblIssueRevisionCode";
            lblIssueRevisionCode.Size = new System.Drawing.Size(180, 15);
            lblIssueRevisionCode.TabIndex = 0;
            lblIssueRevisionCode.Text = "Revision code (recommended):";
            // 
            // lblIssueApprovedBy
            // 
            lblIssueApprovedBy.AutoSize = true;
            lblIssueApprovedBy.Location = new System.Drawing.Point(3, 151);
            lblIssueApprovedBy.Name = "lblIssueApprovedBy";
            lblIssueApprovedBy.Size = new System.Drawing.Size(78, 15);
            lblIssueApprovedBy.TabIndex = 10;
            lblIssueApprovedBy.Text = "Approved by:";
            // 
            // lblIssueDrawnBy
            // 
            lblIssueDrawnBy.AutoSize = true;
            lblIssueDrawnBy.Location = new System.Drawing.Point(3, 93);
            lblIssueDrawnBy.Name = "lblIssueDrawnBy";
            lblIssueDrawnBy.Size = new System.Drawing.Size(60, 15);
            lblIssueDrawnBy.TabIndex = 6;
            lblIssueDrawnBy.Text = "Drawn by:";
            // 
            // lblIssueCheckedBy
            // 
            lblIssueCheckedBy.AutoSize = true;
            lblIssueCheckedBy.Location = new System.Drawing.Point(3, 122);
            lblIssueCheckedBy.Name = "lblIssueCheckedBy";
            lblIssueCheckedBy.Size = new System.Drawing.Size(72, 15);
            lblIssueCheckedBy.TabIndex = 8;
            lblIssueCheckedBy.Text = "Checked by:";
            // 
            // lblRevisionDateFormat
            // 
            lblRevisionDateFormat.AutoSize = true;
            lblRevisionDateFormat.Location = new System.Drawing.Point(3, 9);
            lblRevisionDateFormat.Name = "lblRevisionDateFormat";
            lblRevisionDateFormat.Size = new System.Drawing.Size(119, 15);
            lblRevisionDateFormat.TabIndex = 0;
            lblRevisionDateFormat.Text = "Revision date format:";
            // 
            // lblLastFilePath
            // 
            lblLastFilePath.AutoSize = true;
            lblLastFilePath.Location = new System.Drawing.Point(3, 38);
            lblLastFilePath.Name = "lblLastFilePath";
            lblLastFilePath.Size = new System.Drawing.Size(77, 15);
            lblLastFilePath.TabIndex = 2;
            lblLastFilePath.Text = "Last file path:";
            // 
            // lblSheetNSlashM
            // 
            lblSheetNSlashM.AutoSize = true;
            lblSheetNSlashM.Location = new System.Drawing.Point(3, 299);
            lblSheetNSlashM.Name = "lblSheetNSlashM";
            lblSheetNSlashM.Size = new System.Drawing.Size(119, 15);
            lblSheetNSlashM.TabIndex = 21;
            lblSheetNSlashM.Text = "Sheet number / total:";
            // 
            // lblDrawingFileNameOnly
            // 
            lblDrawingFileNameOnly.AutoSize = true;
            lblDrawingFileNameOnly.Location = new System.Drawing.Point(3, 415);
            lblDrawingFileNameOnly.Name = "lblDrawingFileNameOnly";
            lblDrawingFileNameOnly.Size = new System.Drawing.Size(87, 15);
            lblDrawingFileNameOnly.TabIndex = 30;
            lblDrawingFileNameOnly.Text = "File name only:";
            // 
            // lblDrawingFileFullPath
            // 
            lblDrawingFileFullPath.AutoSize = true;
            lblDrawingFileFullPath.Location = new System.Drawing.Point(3, 473);
            lblDrawingFileFullPath.Name = "lblDrawingFileFullPath";
            lblDrawingFileFullPath.Size = new System.Drawing.Size(120, 15);
            lblDrawingFileFullPath.TabIndex = 34;
            lblDrawingFileFullPath.Text = "Drawing file full path:";
            // 
            // lblDrawingFileRelativePath
            // 
            lblDrawingFileRelativePath.AutoSize = true;
            lblDrawingFileRelativePath.Location = new System.Drawing.Point(3, 444);
            lblDrawingFileRelativePath.Name = "lblDrawingFileRelativePath";
            lblDrawingFileRelativePath.Size = new System.Drawing.Size(141, 15);
            lblDrawingFileRelativePath.TabIndex = 32;
            lblDrawingFileRelativePath.Text = "Drawing file relative path:";
            // 
            // tabs
            // 
            this.tabs.Controls.Add(this.tabBorder);
            this.tabs.Controls.Add(this.tabProject);
            this.tabs.Controls.Add(this.tabJob);
            this.tabs.Controls.Add(this.tabDrawing);
            this.tabs.Controls.Add(this.tabOperators);
            this.tabs.Controls.Add(this.tabCurrentRevision);
            this.tabs.Controls.Add(this.tabCustomProperties);
            this.tabs.Controls.Add(this.tabIssueLines);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(6, 0);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(777, 563);
            this.tabs.TabIndex = 1;
            this.tabs.SelectedIndexChanged += new System.EventHandler(this.OnTabsSelectedIndexChanged);
            // 
            // tabBorder
            // 
            this.tabBorder.AutoScroll = true;
            this.tabBorder.Controls.Add(this.pnlBorder);
            this.tabBorder.Location = new System.Drawing.Point(4, 24);
            this.tabBorder.Name = "tabBorder";
            this.tabBorder.Size = new System.Drawing.Size(763, 529);
            this.tabBorder.TabIndex = 0;
            this.tabBorder.Text = "Border";
            // 
            // pnlBorder
            // 
            this.pnlBorder.Controls.Add(this.txtName);
            this.pnlBorder.Controls.Add(this.ctlPaperSize);
            this.pnlBorder.Controls.Add(lblName);
            this.pnlBorder.Controls.Add(this.txtLastFilePath);
            this.pnlBorder.Controls.Add(lblBorderPaperSize);
            this.pnlBorder.Controls.Add(lblLastFilePath);
            this.pnlBorder.Controls.Add(lblPaperSize);
            this.pnlBorder.Controls.Add(this.cboBorderPaperSize);
            this.pnlBorder.Location = new System.Drawing.Point(0, 0);
            this.pnlBorder.Name = "pnlBorder";
            this.pnlBorder.Size = new System.Drawing.Size(662, 119);
            this.pnlBorder.TabIndex = 0;
            // 
            // txtName
            // 
            this.txtName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtName.Editable = false;
            this.txtName.Location = new System.Drawing.Point(200, 6);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(400, 23);
            this.txtName.TabIndex = 1;
            // 
            // ctlPaperSize
            // 
            this.ctlPaperSize.AttributeList = null;
            this.ctlPaperSize.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlPaperSize.Location = new System.Drawing.Point(200, 93);
            this.ctlPaperSize.Name = "ctlPaperSize";
            this.ctlPaperSize.Size = new System.Drawing.Size(446, 23);
            this.ctlPaperSize.TabIndex = 7;
            this.ctlPaperSize.TagValue = null;
            // 
            // txtLastFilePath
            // 
            this.txtLastFilePath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "LastFilePath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtLastFilePath.Editable = false;
            this.txtLastFilePath.Location = new System.Drawing.Point(200, 35);
            this.txtLastFilePath.Name = "txtLastFilePath";
            this.txtLastFilePath.ReadOnly = true;
            this.txtLastFilePath.Size = new System.Drawing.Size(400, 23);
            this.txtLastFilePath.TabIndex = 3;
            // 
            // cboBorderPaperSize
            // 
            this.cboBorderPaperSize.FormattingEnabled = true;
            this.cboBorderPaperSize.Items.AddRange(new object[] { "A0", "A1", "A2", "A3", "A4", "A5", "B0", "B1", "B2", "B3", "B4", "B5" });
            this.cboBorderPaperSize.Location = new System.Drawing.Point(200, 64);
            this.cboBorderPaperSize.MaxLength = 20;
            this.cboBorderPaperSize.Name = "cboBorderPaperSize";
            this.cboBorderPaperSize.Size = new System.Drawing.Size(150, 23);
            this.cboBorderPaperSize.TabIndex = 5;
            // 
            // tabProject
            // 
            this.tabProject.Controls.Add(this.ctlProjectExtendedData);
            this.tabProject.Controls.Add(this.pnlProjectTop);
            this.tabProject.Location = new System.Drawing.Point(4, 44);
            this.tabProject.Name = "tabProject";
            this.tabProject.Size = new System.Drawing.Size(423, 269);
            this.tabProject.TabIndex = 2;
            this.tabProject.Text = "Project";
            // 
            // ctlProjectExtendedData
            // 
            this.ctlProjectExtendedData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlProjectExtendedData.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlProjectExtendedData.Location = new System.Drawing.Point(0, 155);
            this.ctlProjectExtendedData.Name = "ctlProjectExtendedData";
            this.ctlProjectExtendedData.Size = new System.Drawing.Size(423, 114);
            this.ctlProjectExtendedData.TabIndex = 1;
            // 
            // pnlProjectTop
            // 
            this.pnlProjectTop.Controls.Add(this.ctlProjectInternalName);
            this.pnlProjectTop.Controls.Add(this.ctlProjectName);
            this.pnlProjectTop.Controls.Add(this.ctlProjectAlternativeNumber);
            this.pnlProjectTop.Controls.Add(this.ctlProjectNumber);
            this.pnlProjectTop.Controls.Add(this.lblProjectExtendedData);
            this.pnlProjectTop.Controls.Add(lblProjectNumber);
            this.pnlProjectTop.Controls.Add(lblProjectAlternativeNumber);
            this.pnlProjectTop.Controls.Add(lblProjectInternalName);
            this.pnlProjectTop.Controls.Add(lblProjectName);
            this.pnlProjectTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProjectTop.Location = new System.Drawing.Point(0, 0);
            this.pnlProjectTop.Name = "pnlProjectTop";
            this.pnlProjectTop.Size = new System.Drawing.Size(423, 155);
            this.pnlProjectTop.TabIndex = 0;
            // 
            // ctlProjectInternalName
            // 
            this.ctlProjectInternalName.AttributeList = null;
            this.ctlProjectInternalName.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlProjectInternalName.Location = new System.Drawing.Point(200, 93);
            this.ctlProjectInternalName.Name = "ctlProjectInternalName";
            this.ctlProjectInternalName.Size = new System.Drawing.Size(446, 23);
            this.ctlProjectInternalName.TabIndex = 7;
            this.ctlProjectInternalName.TagValue = null;
            // 
            // ctlProjectName
            // 
            this.ctlProjectName.AttributeList = null;
            this.ctlProjectName.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlProjectName.Location = new System.Drawing.Point(200, 64);
            this.ctlProjectName.Name = "ctlProjectName";
            this.ctlProjectName.Size = new System.Drawing.Size(446, 23);
            this.ctlProjectName.TabIndex = 5;
            this.ctlProjectName.TagValue = null;
            // 
            // ctlProjectAlternativeNumber
            // 
            this.ctlProjectAlternativeNumber.AttributeList = null;
            this.ctlProjectAlternativeNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlProjectAlternativeNumber.Location = new System.Drawing.Point(200, 35);
            this.ctlProjectAlternativeNumber.Name = "ctlProjectAlternativeNumber";
            this.ctlProjectAlternativeNumber.Size = new System.Drawing.Size(446, 23);
            this.ctlProjectAlternativeNumber.TabIndex = 3;
            this.ctlProjectAlternativeNumber.TagValue = null;
            // 
            // ctlProjectNumber
            // 
            this.ctlProjectNumber.AttributeList = null;
            this.ctlProjectNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlProjectNumber.Location = new System.Drawing.Point(200, 6);
            this.ctlProjectNumber.Name = "ctlProjectNumber";
            this.ctlProjectNumber.Size = new System.Drawing.Size(446, 23);
            this.ctlProjectNumber.TabIndex = 1;
            this.ctlProjectNumber.TagValue = null;
            // 
            // lblProjectExtendedData
            // 
            this.lblProjectExtendedData.AutoSize = true;
            this.lblProjectExtendedData.Location = new System.Drawing.Point(2, 131);
            this.lblProjectExtendedData.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblProjectExtendedData.Name = "lblProjectExtendedData";
            this.lblProjectExtendedData.Size = new System.Drawing.Size(107, 21);
            this.lblProjectExtendedData.TabIndex = 8;
            this.lblProjectExtendedData.Text = "Extended data";
            // 
            // tabJob
            // 
            this.tabJob.Controls.Add(this.pnlJobTop);
            this.tabJob.Location = new System.Drawing.Point(4, 44);
            this.tabJob.Name = "tabJob";
            this.tabJob.Size = new System.Drawing.Size(423, 269);
            this.tabJob.TabIndex = 3;
            this.tabJob.Text = "Job";
            // 
            // pnlJobTop
            // 
            this.pnlJobTop.Controls.Add(this.ctlJobNumberDashName);
            this.pnlJobTop.Controls.Add(this.ctlJobInternalName);
            this.pnlJobTop.Controls.Add(this.ctlJobName);
            this.pnlJobTop.Controls.Add(this.ctlJobAlternativeNumber);
            this.pnlJobTop.Controls.Add(this.ctlJobNumber);
            this.pnlJobTop.Controls.Add(this.lblJobExtendedData);
            this.pnlJobTop.Controls.Add(lblJobNumber);
            this.pnlJobTop.Controls.Add(lblJobAlternativeNumber);
            this.pnlJobTop.Controls.Add(lblJobInternalName);
            this.pnlJobTop.Controls.Add(lblJobName);
            this.pnlJobTop.Controls.Add(lblJobNumberDashName);
            this.pnlJobTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlJobTop.Location = new System.Drawing.Point(0, 0);
            this.pnlJobTop.Name = "pnlJobTop";
            this.pnlJobTop.Size = new System.Drawing.Size(423, 184);
            this.pnlJobTop.TabIndex = 0;
            // 
            // ctlJobNumberDashName
            // 
            this.ctlJobNumberDashName.AttributeList = null;
            this.ctlJobNumberDashName.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlJobNumberDashName.Location = new System.Drawing.Point(200, 122);
            this.ctlJobNumberDashName.Name = "ctlJobNumberDashName";
            this.ctlJobNumberDashName.Size = new System.Drawing.Size(446, 23);
            this.ctlJobNumberDashName.TabIndex = 9;
            this.ctlJobNumberDashName.TagValue = null;
            // 
            // ctlJobInternalName
            // 
            this.ctlJobInternalName.AttributeList = null;
            this.ctlJobInternalName.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlJobInternalName.Location = new System.Drawing.Point(200, 93);
            this.ctlJobInternalName.Name = "ctlJobInternalName";
            this.ctlJobInternalName.Size = new System.Drawing.Size(446, 23);
            this.ctlJobInternalName.TabIndex = 7;
            this.ctlJobInternalName.TagValue = null;
            // 
            // ctlJobName
            // 
            this.ctlJobName.AttributeList = null;
            this.ctlJobName.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlJobName.Location = new System.Drawing.Point(200, 64);
            this.ctlJobName.Name = "ctlJobName";
            this.ctlJobName.Size = new System.Drawing.Size(446, 23);
            this.ctlJobName.TabIndex = 5;
            this.ctlJobName.TagValue = null;
            // 
            // ctlJobAlternativeNumber
            // 
            this.ctlJobAlternativeNumber.AttributeList = null;
            this.ctlJobAlternativeNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlJobAlternativeNumber.Location = new System.Drawing.Point(200, 35);
            this.ctlJobAlternativeNumber.Name = "ctlJobAlternativeNumber";
            this.ctlJobAlternativeNumber.Size = new System.Drawing.Size(446, 23);
            this.ctlJobAlternativeNumber.TabIndex = 3;
            this.ctlJobAlternativeNumber.TagValue = null;
            // 
            // ctlJobNumber
            // 
            this.ctlJobNumber.AttributeList = null;
            this.ctlJobNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlJobNumber.Location = new System.Drawing.Point(200, 6);
            this.ctlJobNumber.Name = "ctlJobNumber";
            this.ctlJobNumber.Size = new System.Drawing.Size(446, 23);
            this.ctlJobNumber.TabIndex = 1;
            this.ctlJobNumber.TagValue = null;
            // 
            // lblJobExtendedData
            // 
            this.lblJobExtendedData.AutoSize = true;
            this.lblJobExtendedData.Location = new System.Drawing.Point(2, 160);
            this.lblJobExtendedData.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblJobExtendedData.Name = "lblJobExtendedData";
            this.lblJobExtendedData.Size = new System.Drawing.Size(192, 21);
            this.lblJobExtendedData.TabIndex = 10;
            this.lblJobExtendedData.Text = "Extended data - not visible";
            this.lblJobExtendedData.Visible = false;
            // 
            // tabDrawing
            // 
            this.tabDrawing.AutoScroll = true;
            this.tabDrawing.Controls.Add(this.pnlDrawingTop);
            this.tabDrawing.Location = new System.Drawing.Point(4, 24);
            this.tabDrawing.Name = "tabDrawing";
            this.tabDrawing.Size = new System.Drawing.Size(769, 535);
            this.tabDrawing.TabIndex = 4;
            this.tabDrawing.Text = "Drawing";
            // 
            // pnlDrawingTop
            // 
            this.pnlDrawingTop.Controls.Add(this.ctlDrawingFileFullPath);
            this.pnlDrawingTop.Controls.Add(this.ctlDrawingFileRelativePath);
            this.pnlDrawingTop.Controls.Add(this.ctlDrawingFileNameOnly);
            this.pnlDrawingTop.Controls.Add(lblDrawingFileNameOnly);
            this.pnlDrawingTop.Controls.Add(lblDrawingFileFullPath);
            this.pnlDrawingTop.Controls.Add(this.ctlDrawingNotes);
            this.pnlDrawingTop.Controls.Add(this.ctlScaleFactor);
            this.pnlDrawingTop.Controls.Add(this.ctlDrawingType);
            this.pnlDrawingTop.Controls.Add(this.ctlSheetNSlashM);
            this.pnlDrawingTop.Controls.Add(this.ctlSheetTotal);
            this.pnlDrawingTop.Controls.Add(this.ctlSheetNumber);
            this.pnlDrawingTop.Controls.Add(this.ctlTitle4);
            this.pnlDrawingTop.Controls.Add(this.ctlTitle3);
            this.pnlDrawingTop.Controls.Add(this.ctlTitle2);
            this.pnlDrawingTop.Controls.Add(this.ctlTitle1);
            this.pnlDrawingTop.Controls.Add(this.ctlDrawingAlternativeNumber);
            this.pnlDrawingTop.Controls.Add(this.ctlDrawingNumber);
            this.pnlDrawingTop.Controls.Add(this.ctlDrawingCategory);
            this.pnlDrawingTop.Controls.Add(lblSheetNSlashM);
            this.pnlDrawingTop.Controls.Add(this.lblDrawingDateExample);
            this.pnlDrawingTop.Controls.Add(this.cboDrawingDateFormat);
            this.pnlDrawingTop.Controls.Add(lblDrawingDateFormat);
            this.pnlDrawingTop.Controls.Add(this.lblDrawingExtendedData);
            this.pnlDrawingTop.Controls.Add(lblTitle2);
            this.pnlDrawingTop.Controls.Add(lblDrawingNumber);
            this.pnlDrawingTop.Controls.Add(lblDrawingAlternativeNumber);
            this.pnlDrawingTop.Controls.Add(lblTitle4);
            this.pnlDrawingTop.Controls.Add(lblDrawingType);
            this.pnlDrawingTop.Controls.Add(lblTitle1);
            this.pnlDrawingTop.Controls.Add(lblSheetNumber);
            this.pnlDrawingTop.Controls.Add(lblTitle3);
            this.pnlDrawingTop.Controls.Add(lblDrawingNotes);
            this.pnlDrawingTop.Controls.Add(lblSheetTotal);
            this.pnlDrawingTop.Controls.Add(lblDrawingCategory);
            this.pnlDrawingTop.Controls.Add(lblScaleFactor);
            this.pnlDrawingTop.Controls.Add(lblDrawingFileRelativePath);
            this.pnlDrawingTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDrawingTop.Location = new System.Drawing.Point(0, 0);
            this.pnlDrawingTop.Name = "pnlDrawingTop";
            this.pnlDrawingTop.Size = new System.Drawing.Size(769, 532);
            this.pnlDrawingTop.TabIndex = 0;
            // 
            // ctlDrawingFileFullPath
            // 
            this.ctlDrawingFileFullPath.AttributeList = null;
            this.ctlDrawingFileFullPath.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawingFileFullPath.Location = new System.Drawing.Point(200, 470);
            this.ctlDrawingFileFullPath.Name = "ctlDrawingFileFullPath";
            this.ctlDrawingFileFullPath.Size = new System.Drawing.Size(446, 23);
            this.ctlDrawingFileFullPath.TabIndex = 35;
            this.ctlDrawingFileFullPath.TagValue = null;
            // 
            // ctlDrawingFileRelativePath
            // 
            this.ctlDrawingFileRelativePath.AttributeList = null;
            this.ctlDrawingFileRelativePath.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawingFileRelativePath.Location = new System.Drawing.Point(200, 441);
            this.ctlDrawingFileRelativePath.Name = "ctlDrawingFileRelativePath";
            this.ctlDrawingFileRelativePath.Size = new System.Drawing.Size(446, 23);
            this.ctlDrawingFileRelativePath.TabIndex = 33;
            this.ctlDrawingFileRelativePath.TagValue = null;
            // 
            // ctlDrawingFileNameOnly
            // 
            this.ctlDrawingFileNameOnly.AttributeList = null;
            this.ctlDrawingFileNameOnly.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawingFileNameOnly.Location = new System.Drawing.Point(200, 412);
            this.ctlDrawingFileNameOnly.Name = "ctlDrawingFileNameOnly";
            this.ctlDrawingFileNameOnly.Size = new System.Drawing.Size(446, 23);
            this.ctlDrawingFileNameOnly.TabIndex = 31;
            this.ctlDrawingFileNameOnly.TagValue = null;
            // 
            // ctlDrawingNotes
            // 
            this.ctlDrawingNotes.AttributeList = null;
            this.ctlDrawingNotes.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawingNotes.Location = new System.Drawing.Point(200, 383);
            this.ctlDrawingNotes.Name = "ctlDrawingNotes";
            this.ctlDrawingNotes.Size = new System.Drawing.Size(446, 23);
            this.ctlDrawingNotes.TabIndex = 28;
            this.ctlDrawingNotes.TagValue = null;
            // 
            // ctlScaleFactor
            // 
            this.ctlScaleFactor.AttributeList = null;
            this.ctlScaleFactor.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlScaleFactor.Location = new System.Drawing.Point(200, 354);
            this.ctlScaleFactor.Name = "ctlScaleFactor";
            this.ctlScaleFactor.Size = new System.Drawing.Size(446, 23);
            this.ctlScaleFactor.TabIndex = 26;
            this.ctlScaleFactor.TagValue = null;
            // 
            // ctlDrawingType
            // 
            this.ctlDrawingType.AttributeList = null;
            this.ctlDrawingType.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawingType.Location = new System.Drawing.Point(200, 325);
            this.ctlDrawingType.Name = "ctlDrawingType";
            this.ctlDrawingType.Size = new System.Drawing.Size(446, 23);
            this.ctlDrawingType.TabIndex = 24;
            this.ctlDrawingType.TagValue = null;
            // 
            // ctlSheetNSlashM
            // 
            this.ctlSheetNSlashM.AttributeList = null;
            this.ctlSheetNSlashM.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlSheetNSlashM.Location = new System.Drawing.Point(200, 296);
            this.ctlSheetNSlashM.Name = "ctlSheetNSlashM";
            this.ctlSheetNSlashM.Size = new System.Drawing.Size(446, 23);
            this.ctlSheetNSlashM.TabIndex = 22;
            this.ctlSheetNSlashM.TagValue = null;
            // 
            // ctlSheetTotal
            // 
            this.ctlSheetTotal.AttributeList = null;
            this.ctlSheetTotal.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlSheetTotal.Location = new System.Drawing.Point(200, 267);
            this.ctlSheetTotal.Name = "ctlSheetTotal";
            this.ctlSheetTotal.Size = new System.Drawing.Size(446, 23);
            this.ctlSheetTotal.TabIndex = 20;
            this.ctlSheetTotal.TagValue = null;
            // 
            // ctlSheetNumber
            // 
            this.ctlSheetNumber.AttributeList = null;
            this.ctlSheetNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlSheetNumber.Location = new System.Drawing.Point(200, 238);
            this.ctlSheetNumber.Name = "ctlSheetNumber";
            this.ctlSheetNumber.Size = new System.Drawing.Size(446, 23);
            this.ctlSheetNumber.TabIndex = 18;
            this.ctlSheetNumber.TagValue = null;
            // 
            // ctlTitle4
            // 
            this.ctlTitle4.AttributeList = null;
            this.ctlTitle4.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlTitle4.Location = new System.Drawing.Point(200, 209);
            this.ctlTitle4.Name = "ctlTitle4";
            this.ctlTitle4.Size = new System.Drawing.Size(446, 23);
            this.ctlTitle4.TabIndex = 16;
            this.ctlTitle4.TagValue = null;
            // 
            // ctlTitle3
            // 
            this.ctlTitle3.AttributeList = null;
            this.ctlTitle3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlTitle3.Location = new System.Drawing.Point(200, 180);
            this.ctlTitle3.Name = "ctlTitle3";
            this.ctlTitle3.Size = new System.Drawing.Size(446, 23);
            this.ctlTitle3.TabIndex = 14;
            this.ctlTitle3.TagValue = null;
            // 
            // ctlTitle2
            // 
            this.ctlTitle2.AttributeList = null;
            this.ctlTitle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlTitle2.Location = new System.Drawing.Point(200, 151);
            this.ctlTitle2.Name = "ctlTitle2";
            this.ctlTitle2.Size = new System.Drawing.Size(446, 23);
            this.ctlTitle2.TabIndex = 12;
            this.ctlTitle2.TagValue = null;
            // 
            // ctlTitle1
            // 
            this.ctlTitle1.AttributeList = null;
            this.ctlTitle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlTitle1.Location = new System.Drawing.Point(200, 122);
            this.ctlTitle1.Name = "ctlTitle1";
            this.ctlTitle1.Size = new System.Drawing.Size(446, 23);
            this.ctlTitle1.TabIndex = 10;
            this.ctlTitle1.TagValue = null;
            // 
            // ctlDrawingAlternativeNumber
            // 
            this.ctlDrawingAlternativeNumber.AttributeList = null;
            this.ctlDrawingAlternativeNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawingAlternativeNumber.Location = new System.Drawing.Point(200, 93);
            this.ctlDrawingAlternativeNumber.Name = "ctlDrawingAlternativeNumber";
            this.ctlDrawingAlternativeNumber.Size = new System.Drawing.Size(446, 23);
            this.ctlDrawingAlternativeNumber.TabIndex = 8;
            this.ctlDrawingAlternativeNumber.TagValue = null;
            // 
            // ctlDrawingNumber
            // 
            this.ctlDrawingNumber.AttributeList = null;
            this.ctlDrawingNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawingNumber.Location = new System.Drawing.Point(200, 64);
            this.ctlDrawingNumber.Name = "ctlDrawingNumber";
            this.ctlDrawingNumber.Size = new System.Drawing.Size(446, 23);
            this.ctlDrawingNumber.TabIndex = 6;
            this.ctlDrawingNumber.TagValue = null;
            // 
            // ctlDrawingCategory
            // 
            this.ctlDrawingCategory.AttributeList = null;
            this.ctlDrawingCategory.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawingCategory.Location = new System.Drawing.Point(200, 35);
            this.ctlDrawingCategory.Name = "ctlDrawingCategory";
            this.ctlDrawingCategory.Size = new System.Drawing.Size(446, 23);
            this.ctlDrawingCategory.TabIndex = 4;
            this.ctlDrawingCategory.TagValue = null;
            // 
            // lblDrawingDateExample
            // 
            this.lblDrawingDateExample.AutoSize = true;
            this.lblDrawingDateExample.Location = new System.Drawing.Point(366, 9);
            this.lblDrawingDateExample.Name = "lblDrawingDateExample";
            this.lblDrawingDateExample.Size = new System.Drawing.Size(26, 15);
            this.lblDrawingDateExample.TabIndex = 2;
            this.lblDrawingDateExample.Text = "e.g.";
            // 
            // cboDrawingDateFormat
            // 
            this.cboDrawingDateFormat.FormattingEnabled = true;
            this.cboDrawingDateFormat.Items.AddRange(new object[] { "dd.MM.yy", "dd/MM/yy", "dd-MM-yy", "dd.MM.yyyy", "dd/MM/yyyy", "dd-MM-yyyy", "MM.dd.yy", "MM/dd/yy", "MM-dd-yy", "MM.dd.yyyy", "MM/dd/yyyy", "MM-dd-yyyy", "yy.MM.dd", "yy/MM/dd", "yy-MM-dd", "yyyy.MM.dd", "yyyy/MM/dd", "yyyy-MM-dd", "dd MMM yyyy", "dd MMM, yyyy", "dd MMMM yyyy", "dd MMMM, yyyy", "MMM dd yyyy", "MMM dd, yyyy", "MMMM dd yyyy", "MMMM dd, yyyy" });
            this.cboDrawingDateFormat.Location = new System.Drawing.Point(200, 6);
            this.cboDrawingDateFormat.MaxLength = 20;
            this.cboDrawingDateFormat.Name = "cboDrawingDateFormat";
            this.cboDrawingDateFormat.Size = new System.Drawing.Size(150, 23);
            this.cboDrawingDateFormat.TabIndex = 1;
            // 
            // lblDrawingExtendedData
            // 
            this.lblDrawingExtendedData.AutoSize = true;
            this.lblDrawingExtendedData.Location = new System.Drawing.Point(2, 508);
            this.lblDrawingExtendedData.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblDrawingExtendedData.Name = "lblDrawingExtendedData";
            this.lblDrawingExtendedData.Size = new System.Drawing.Size(192, 21);
            this.lblDrawingExtendedData.TabIndex = 29;
            this.lblDrawingExtendedData.Text = "Extended data - not visible";
            this.lblDrawingExtendedData.Visible = false;
            // 
            // tabOperators
            // 
            this.tabOperators.AutoScroll = true;
            this.tabOperators.Controls.Add(this.pnlOperatorsTop);
            this.tabOperators.Location = new System.Drawing.Point(4, 44);
            this.tabOperators.Name = "tabOperators";
            this.tabOperators.Size = new System.Drawing.Size(423, 269);
            this.tabOperators.TabIndex = 6;
            this.tabOperators.Text = "Operators";
            // 
            // pnlOperatorsTop
            // 
            this.pnlOperatorsTop.Controls.Add(this.pnlOperators);
            this.pnlOperatorsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOperatorsTop.Location = new System.Drawing.Point(0, 0);
            this.pnlOperatorsTop.Name = "pnlOperatorsTop";
            this.pnlOperatorsTop.Size = new System.Drawing.Size(406, 1043);
            this.pnlOperatorsTop.TabIndex = 0;
            // 
            // pnlOperators
            // 
            this.pnlOperators.Controls.Add(this.lblDrawnBy);
            this.pnlOperators.Controls.Add(this.ctlAuthorisedSignature);
            this.pnlOperators.Controls.Add(lblCheckedDate);
            this.pnlOperators.Controls.Add(this.ctlAuthorisedCertification);
            this.pnlOperators.Controls.Add(lblCheckedByName);
            this.pnlOperators.Controls.Add(this.ctlAuthorisedDate);
            this.pnlOperators.Controls.Add(lblDrawnDate);
            this.pnlOperators.Controls.Add(this.ctlAuthorisedBy);
            this.pnlOperators.Controls.Add(lblDrawnByName);
            this.pnlOperators.Controls.Add(this.ctlDirectedSignature);
            this.pnlOperators.Controls.Add(lblDrawnSignature);
            this.pnlOperators.Controls.Add(this.ctlDirectedCertification);
            this.pnlOperators.Controls.Add(lblDrawnCertification);
            this.pnlOperators.Controls.Add(this.ctlDirectedDate);
            this.pnlOperators.Controls.Add(this.lblCheckedBy);
            this.pnlOperators.Controls.Add(this.ctlDirectedBy);
            this.pnlOperators.Controls.Add(lblCheckedSignature);
            this.pnlOperators.Controls.Add(this.ctlVerifiedSignature);
            this.pnlOperators.Controls.Add(lblCheckedCertification);
            this.pnlOperators.Controls.Add(this.ctlVerifiedCertification);
            this.pnlOperators.Controls.Add(lblApprovedDate);
            this.pnlOperators.Controls.Add(this.ctlVerifiedDate);
            this.pnlOperators.Controls.Add(lblApprovedByName);
            this.pnlOperators.Controls.Add(this.ctlVerifiedBy);
            this.pnlOperators.Controls.Add(this.lblApprovedBy);
            this.pnlOperators.Controls.Add(this.ctlDesignedSignature);
            this.pnlOperators.Controls.Add(lblApprovedSignature);
            this.pnlOperators.Controls.Add(this.ctlDesignedCertification);
            this.pnlOperators.Controls.Add(lblApprovedCertification);
            this.pnlOperators.Controls.Add(this.ctlDesignedDate);
            this.pnlOperators.Controls.Add(lblDesignedDate);
            this.pnlOperators.Controls.Add(this.ctlDesignedBy);
            this.pnlOperators.Controls.Add(lblDesignedByName);
            this.pnlOperators.Controls.Add(this.ctlApprovedSignature);
            this.pnlOperators.Controls.Add(this.lblDesignedBy);
            this.pnlOperators.Controls.Add(this.ctlApprovedCertification);
            this.pnlOperators.Controls.Add(lblDesignedSignature);
            this.pnlOperators.Controls.Add(this.ctlApprovedDate);
            this.pnlOperators.Controls.Add(lblDesignedCertification);
            this.pnlOperators.Controls.Add(this.ctlApprovedBy);
            this.pnlOperators.Controls.Add(lblVerifiedDate);
            this.pnlOperators.Controls.Add(this.ctlCheckedSignature);
            this.pnlOperators.Controls.Add(lblVerifiedByName);
            this.pnlOperators.Controls.Add(this.ctlCheckedCertification);
            this.pnlOperators.Controls.Add(this.lblVerifiedBy);
            this.pnlOperators.Controls.Add(this.ctlCheckedDate);
            this.pnlOperators.Controls.Add(lblVerifiedSignature);
            this.pnlOperators.Controls.Add(this.ctlCheckedBy);
            this.pnlOperators.Controls.Add(lblVerifiedCertification);
            this.pnlOperators.Controls.Add(this.ctlDrawnSignature);
            this.pnlOperators.Controls.Add(lblDirectedDate);
            this.pnlOperators.Controls.Add(this.ctlDrawnCertification);
            this.pnlOperators.Controls.Add(lblDirectedByName);
            this.pnlOperators.Controls.Add(this.ctlDrawnDate);
            this.pnlOperators.Controls.Add(this.lblDirectedBy);
            this.pnlOperators.Controls.Add(this.ctlDrawnBy);
            this.pnlOperators.Controls.Add(lblDirectedSignature);
            this.pnlOperators.Controls.Add(lblAuthorisedCertification);
            this.pnlOperators.Controls.Add(lblDirectedCertification);
            this.pnlOperators.Controls.Add(lblAuthorisedSignature);
            this.pnlOperators.Controls.Add(lblAuthorisedDate);
            this.pnlOperators.Controls.Add(this.lblAuthorisedBy);
            this.pnlOperators.Controls.Add(lblAuthorisedByName);
            this.pnlOperators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOperators.Location = new System.Drawing.Point(0, 0);
            this.pnlOperators.Name = "pnlOperators";
            this.pnlOperators.Size = new System.Drawing.Size(406, 1043);
            this.pnlOperators.TabIndex = 0;
            // 
            // lblDrawnBy
            // 
            this.lblDrawnBy.AutoSize = true;
            this.lblDrawnBy.Location = new System.Drawing.Point(2, 9);
            this.lblDrawnBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
            this.lblDrawnBy.Name = "lblDrawnBy";
            this.lblDrawnBy.Size = new System.Drawing.Size(77, 21);
            this.lblDrawnBy.TabIndex = 0;
            this.lblDrawnBy.Text = "Drawn by";
            // 
            // ctlAuthorisedSignature
            // 
            this.ctlAuthorisedSignature.AttributeList = null;
            this.ctlAuthorisedSignature.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlAuthorisedSignature.Location = new System.Drawing.Point(200, 1014);
            this.ctlAuthorisedSignature.Name = "ctlAuthorisedSignature";
            this.ctlAuthorisedSignature.Size = new System.Drawing.Size(446, 23);
            this.ctlAuthorisedSignature.TabIndex = 62;
            this.ctlAuthorisedSignature.TagValue = null;
            // 
            // ctlAuthorisedCertification
            // 
            this.ctlAuthorisedCertification.AttributeList = null;
            this.ctlAuthorisedCertification.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlAuthorisedCertification.Location = new System.Drawing.Point(200, 985);
            this.ctlAuthorisedCertification.Name = "ctlAuthorisedCertification";
            this.ctlAuthorisedCertification.Size = new System.Drawing.Size(446, 23);
            this.ctlAuthorisedCertification.TabIndex = 60;
            this.ctlAuthorisedCertification.TagValue = null;
            // 
            // ctlAuthorisedDate
            // 
            this.ctlAuthorisedDate.AttributeList = null;
            this.ctlAuthorisedDate.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlAuthorisedDate.Location = new System.Drawing.Point(200, 956);
            this.ctlAuthorisedDate.Name = "ctlAuthorisedDate";
            this.ctlAuthorisedDate.Size = new System.Drawing.Size(446, 23);
            this.ctlAuthorisedDate.TabIndex = 58;
            this.ctlAuthorisedDate.TagValue = null;
            // 
            // ctlAuthorisedBy
            // 
            this.ctlAuthorisedBy.AttributeList = null;
            this.ctlAuthorisedBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlAuthorisedBy.Location = new System.Drawing.Point(200, 927);
            this.ctlAuthorisedBy.Name = "ctlAuthorisedBy";
            this.ctlAuthorisedBy.Size = new System.Drawing.Size(446, 23);
            this.ctlAuthorisedBy.TabIndex = 56;
            this.ctlAuthorisedBy.TagValue = null;
            // 
            // ctlDirectedSignature
            // 
            this.ctlDirectedSignature.AttributeList = null;
            this.ctlDirectedSignature.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDirectedSignature.Location = new System.Drawing.Point(200, 865);
            this.ctlDirectedSignature.Name = "ctlDirectedSignature";
            this.ctlDirectedSignature.Size = new System.Drawing.Size(446, 23);
            this.ctlDirectedSignature.TabIndex = 53;
            this.ctlDirectedSignature.TagValue = null;
            // 
            // ctlDirectedCertification
            // 
            this.ctlDirectedCertification.AttributeList = null;
            this.ctlDirectedCertification.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDirectedCertification.Location = new System.Drawing.Point(200, 836);
            this.ctlDirectedCertification.Name = "ctlDirectedCertification";
            this.ctlDirectedCertification.Size = new System.Drawing.Size(446, 23);
            this.ctlDirectedCertification.TabIndex = 51;
            this.ctlDirectedCertification.TagValue = null;
            // 
            // ctlDirectedDate
            // 
            this.ctlDirectedDate.AttributeList = null;
            this.ctlDirectedDate.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDirectedDate.Location = new System.Drawing.Point(200, 807);
            this.ctlDirectedDate.Name = "ctlDirectedDate";
            this.ctlDirectedDate.Size = new System.Drawing.Size(446, 23);
            this.ctlDirectedDate.TabIndex = 49;
            this.ctlDirectedDate.TagValue = null;
            // 
            // lblCheckedBy
            // 
            this.lblCheckedBy.AutoSize = true;
            this.lblCheckedBy.Location = new System.Drawing.Point(2, 158);
            this.lblCheckedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
            this.lblCheckedBy.Name = "lblCheckedBy";
            this.lblCheckedBy.Size = new System.Drawing.Size(90, 21);
            this.lblCheckedBy.TabIndex = 9;
            this.lblCheckedBy.Text = "Checked by";
            // 
            // ctlDirectedBy
            // 
            this.ctlDirectedBy.AttributeList = null;
            this.ctlDirectedBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDirectedBy.Location = new System.Drawing.Point(200, 778);
            this.ctlDirectedBy.Name = "ctlDirectedBy";
            this.ctlDirectedBy.Size = new System.Drawing.Size(446, 23);
            this.ctlDirectedBy.TabIndex = 47;
            this.ctlDirectedBy.TagValue = null;
            // 
            // ctlVerifiedSignature
            // 
            this.ctlVerifiedSignature.AttributeList = null;
            this.ctlVerifiedSignature.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlVerifiedSignature.Location = new System.Drawing.Point(200, 716);
            this.ctlVerifiedSignature.Name = "ctlVerifiedSignature";
            this.ctlVerifiedSignature.Size = new System.Drawing.Size(446, 23);
            this.ctlVerifiedSignature.TabIndex = 44;
            this.ctlVerifiedSignature.TagValue = null;
            // 
            // ctlVerifiedCertification
            // 
            this.ctlVerifiedCertification.AttributeList = null;
            this.ctlVerifiedCertification.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlVerifiedCertification.Location = new System.Drawing.Point(200, 687);
            this.ctlVerifiedCertification.Name = "ctlVerifiedCertification";
            this.ctlVerifiedCertification.Size = new System.Drawing.Size(446, 23);
            this.ctlVerifiedCertification.TabIndex = 42;
            this.ctlVerifiedCertification.TagValue = null;
            // 
            // ctlVerifiedDate
            // 
            this.ctlVerifiedDate.AttributeList = null;
            this.ctlVerifiedDate.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlVerifiedDate.Location = new System.Drawing.Point(200, 658);
            this.ctlVerifiedDate.Name = "ctlVerifiedDate";
            this.ctlVerifiedDate.Size = new System.Drawing.Size(446, 23);
            this.ctlVerifiedDate.TabIndex = 40;
            this.ctlVerifiedDate.TagValue = null;
            // 
            // ctlVerifiedBy
            // 
            this.ctlVerifiedBy.AttributeList = null;
            this.ctlVerifiedBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlVerifiedBy.Location = new System.Drawing.Point(200, 629);
            this.ctlVerifiedBy.Name = "ctlVerifiedBy";
            this.ctlVerifiedBy.Size = new System.Drawing.Size(446, 23);
            this.ctlVerifiedBy.TabIndex = 38;
            this.ctlVerifiedBy.TagValue = null;
            // 
            // lblApprovedBy
            // 
            this.lblApprovedBy.AutoSize = true;
            this.lblApprovedBy.Location = new System.Drawing.Point(2, 307);
            this.lblApprovedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
            this.lblApprovedBy.Name = "lblApprovedBy";
            this.lblApprovedBy.Size = new System.Drawing.Size(99, 21);
            this.lblApprovedBy.TabIndex = 18;
            this.lblApprovedBy.Text = "Approved by";
            // 
            // ctlDesignedSignature
            // 
            this.ctlDesignedSignature.AttributeList = null;
            this.ctlDesignedSignature.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDesignedSignature.Location = new System.Drawing.Point(200, 567);
            this.ctlDesignedSignature.Name = "ctlDesignedSignature";
            this.ctlDesignedSignature.Size = new System.Drawing.Size(446, 23);
            this.ctlDesignedSignature.TabIndex = 35;
            this.ctlDesignedSignature.TagValue = null;
            // 
            // ctlDesignedCertification
            // 
            this.ctlDesignedCertification.AttributeList = null;
            this.ctlDesignedCertification.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDesignedCertification.Location = new System.Drawing.Point(200, 538);
            this.ctlDesignedCertification.Name = "ctlDesignedCertification";
            this.ctlDesignedCertification.Size = new System.Drawing.Size(446, 23);
            this.ctlDesignedCertification.TabIndex = 33;
            this.ctlDesignedCertification.TagValue = null;
            // 
            // ctlDesignedDate
            // 
            this.ctlDesignedDate.AttributeList = null;
            this.ctlDesignedDate.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDesignedDate.Location = new System.Drawing.Point(200, 509);
            this.ctlDesignedDate.Name = "ctlDesignedDate";
            this.ctlDesignedDate.Size = new System.Drawing.Size(446, 23);
            this.ctlDesignedDate.TabIndex = 31;
            this.ctlDesignedDate.TagValue = null;
            // 
            // ctlDesignedBy
            // 
            this.ctlDesignedBy.AttributeList = null;
            this.ctlDesignedBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDesignedBy.Location = new System.Drawing.Point(200, 480);
            this.ctlDesignedBy.Name = "ctlDesignedBy";
            this.ctlDesignedBy.Size = new System.Drawing.Size(446, 23);
            this.ctlDesignedBy.TabIndex = 29;
            this.ctlDesignedBy.TagValue = null;
            // 
            // ctlApprovedSignature
            // 
            this.ctlApprovedSignature.AttributeList = null;
            this.ctlApprovedSignature.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlApprovedSignature.Location = new System.Drawing.Point(200, 418);
            this.ctlApprovedSignature.Name = "ctlApprovedSignature";
            this.ctlApprovedSignature.Size = new System.Drawing.Size(446, 23);
            this.ctlApprovedSignature.TabIndex = 26;
            this.ctlApprovedSignature.TagValue = null;
            // 
            // lblDesignedBy
            // 
            this.lblDesignedBy.AutoSize = true;
            this.lblDesignedBy.Location = new System.Drawing.Point(2, 456);
            this.lblDesignedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
            this.lblDesignedBy.Name = "lblDesignedBy";
            this.lblDesignedBy.Size = new System.Drawing.Size(96, 21);
            this.lblDesignedBy.TabIndex = 27;
            this.lblDesignedBy.Text = "Designed by";
            // 
            // ctlApprovedCertification
            // 
            this.ctlApprovedCertification.AttributeList = null;
            this.ctlApprovedCertification.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlApprovedCertification.Location = new System.Drawing.Point(200, 389);
            this.ctlApprovedCertification.Name = "ctlApprovedCertification";
            this.ctlApprovedCertification.Size = new System.Drawing.Size(446, 23);
            this.ctlApprovedCertification.TabIndex = 24;
            this.ctlApprovedCertification.TagValue = null;
            // 
            // ctlApprovedDate
            // 
            this.ctlApprovedDate.AttributeList = null;
            this.ctlApprovedDate.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlApprovedDate.Location = new System.Drawing.Point(200, 360);
            this.ctlApprovedDate.Name = "ctlApprovedDate";
            this.ctlApprovedDate.Size = new System.Drawing.Size(446, 23);
            this.ctlApprovedDate.TabIndex = 22;
            this.ctlApprovedDate.TagValue = null;
            // 
            // ctlApprovedBy
            // 
            this.ctlApprovedBy.AttributeList = null;
            this.ctlApprovedBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlApprovedBy.Location = new System.Drawing.Point(200, 331);
            this.ctlApprovedBy.Name = "ctlApprovedBy";
            this.ctlApprovedBy.Size = new System.Drawing.Size(446, 23);
            this.ctlApprovedBy.TabIndex = 20;
            this.ctlApprovedBy.TagValue = null;
            // 
            // ctlCheckedSignature
            // 
            this.ctlCheckedSignature.AttributeList = null;
            this.ctlCheckedSignature.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlCheckedSignature.Location = new System.Drawing.Point(200, 269);
            this.ctlCheckedSignature.Name = "ctlCheckedSignature";
            this.ctlCheckedSignature.Size = new System.Drawing.Size(446, 23);
            this.ctlCheckedSignature.TabIndex = 17;
            this.ctlCheckedSignature.TagValue = null;
            // 
            // ctlCheckedCertification
            // 
            this.ctlCheckedCertification.AttributeList = null;
            this.ctlCheckedCertification.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlCheckedCertification.Location = new System.Drawing.Point(200, 240);
            this.ctlCheckedCertification.Name = "ctlCheckedCertification";
            this.ctlCheckedCertification.Size = new System.Drawing.Size(446, 23);
            this.ctlCheckedCertification.TabIndex = 15;
            this.ctlCheckedCertification.TagValue = null;
            // 
            // lblVerifiedBy
            // 
            this.lblVerifiedBy.AutoSize = true;
            this.lblVerifiedBy.Location = new System.Drawing.Point(2, 605);
            this.lblVerifiedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
            this.lblVerifiedBy.Name = "lblVerifiedBy";
            this.lblVerifiedBy.Size = new System.Drawing.Size(84, 21);
            this.lblVerifiedBy.TabIndex = 36;
            this.lblVerifiedBy.Text = "Verified by";
            // 
            // ctlCheckedDate
            // 
            this.ctlCheckedDate.AttributeList = null;
            this.ctlCheckedDate.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlCheckedDate.Location = new System.Drawing.Point(200, 211);
            this.ctlCheckedDate.Name = "ctlCheckedDate";
            this.ctlCheckedDate.Size = new System.Drawing.Size(446, 23);
            this.ctlCheckedDate.TabIndex = 13;
            this.ctlCheckedDate.TagValue = null;
            // 
            // ctlCheckedBy
            // 
            this.ctlCheckedBy.AttributeList = null;
            this.ctlCheckedBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlCheckedBy.Location = new System.Drawing.Point(200, 182);
            this.ctlCheckedBy.Name = "ctlCheckedBy";
            this.ctlCheckedBy.Size = new System.Drawing.Size(446, 23);
            this.ctlCheckedBy.TabIndex = 11;
            this.ctlCheckedBy.TagValue = null;
            // 
            // ctlDrawnSignature
            // 
            this.ctlDrawnSignature.AttributeList = null;
            this.ctlDrawnSignature.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawnSignature.Location = new System.Drawing.Point(200, 120);
            this.ctlDrawnSignature.Name = "ctlDrawnSignature";
            this.ctlDrawnSignature.Size = new System.Drawing.Size(446, 23);
            this.ctlDrawnSignature.TabIndex = 8;
            this.ctlDrawnSignature.TagValue = null;
            // 
            // ctlDrawnCertification
            // 
            this.ctlDrawnCertification.AttributeList = null;
            this.ctlDrawnCertification.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawnCertification.Location = new System.Drawing.Point(200, 91);
            this.ctlDrawnCertification.Name = "ctlDrawnCertification";
            this.ctlDrawnCertification.Size = new System.Drawing.Size(446, 23);
            this.ctlDrawnCertification.TabIndex = 6;
            this.ctlDrawnCertification.TagValue = null;
            // 
            // ctlDrawnDate
            // 
            this.ctlDrawnDate.AttributeList = null;
            this.ctlDrawnDate.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawnDate.Location = new System.Drawing.Point(200, 62);
            this.ctlDrawnDate.Name = "ctlDrawnDate";
            this.ctlDrawnDate.Size = new System.Drawing.Size(446, 23);
            this.ctlDrawnDate.TabIndex = 4;
            this.ctlDrawnDate.TagValue = null;
            // 
            // lblDirectedBy
            // 
            this.lblDirectedBy.AutoSize = true;
            this.lblDirectedBy.Location = new System.Drawing.Point(2, 754);
            this.lblDirectedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
            this.lblDirectedBy.Name = "lblDirectedBy";
            this.lblDirectedBy.Size = new System.Drawing.Size(89, 21);
            this.lblDirectedBy.TabIndex = 45;
            this.lblDirectedBy.Text = "Directed by";
            // 
            // ctlDrawnBy
            // 
            this.ctlDrawnBy.AttributeList = null;
            this.ctlDrawnBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawnBy.Location = new System.Drawing.Point(200, 33);
            this.ctlDrawnBy.Name = "ctlDrawnBy";
            this.ctlDrawnBy.Size = new System.Drawing.Size(446, 23);
            this.ctlDrawnBy.TabIndex = 2;
            this.ctlDrawnBy.TagValue = null;
            // 
            // lblAuthorisedBy
            // 
            this.lblAuthorisedBy.AutoSize = true;
            this.lblAuthorisedBy.Location = new System.Drawing.Point(2, 903);
            this.lblAuthorisedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
            this.lblAuthorisedBy.Name = "lblAuthorisedBy";
            this.lblAuthorisedBy.Size = new System.Drawing.Size(107, 21);
            this.lblAuthorisedBy.TabIndex = 54;
            this.lblAuthorisedBy.Text = "Authorised by";
            // 
            // tabCurrentRevision
            // 
            this.tabCurrentRevision.Controls.Add(this.pnlCurrentRevision);
            this.tabCurrentRevision.Location = new System.Drawing.Point(4, 44);
            this.tabCurrentRevision.Name = "tabCurrentRevision";
            this.tabCurrentRevision.Size = new System.Drawing.Size(423, 269);
            this.tabCurrentRevision.TabIndex = 5;
            this.tabCurrentRevision.Text = "Current revision";
            // 
            // pnlCurrentRevision
            // 
            this.pnlCurrentRevision.Controls.Add(this.ctlRevisionCode);
            this.pnlCurrentRevision.Controls.Add(this.ctlRevisionNotForConstruction);
            this.pnlCurrentRevision.Controls.Add(lblRevisionCode);
            this.pnlCurrentRevision.Controls.Add(this.ctlRevisionStatus);
            this.pnlCurrentRevision.Controls.Add(lblRevisionStatus);
            this.pnlCurrentRevision.Controls.Add(this.ctlRevisionAlternativeCode);
            this.pnlCurrentRevision.Controls.Add(lblRevisionAlternativeCode);
            this.pnlCurrentRevision.Controls.Add(lblRevisionNotForConstruction);
            this.pnlCurrentRevision.Location = new System.Drawing.Point(0, 0);
            this.pnlCurrentRevision.Name = "pnlCurrentRevision";
            this.pnlCurrentRevision.Size = new System.Drawing.Size(662, 119);
            this.pnlCurrentRevision.TabIndex = 0;
            // 
            // ctlRevisionCode
            // 
            this.ctlRevisionCode.AttributeList = null;
            this.ctlRevisionCode.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlRevisionCode.Location = new System.Drawing.Point(200, 6);
            this.ctlRevisionCode.Name = "ctlRevisionCode";
            this.ctlRevisionCode.Size = new System.Drawing.Size(446, 23);
            this.ctlRevisionCode.TabIndex = 1;
            this.ctlRevisionCode.TagValue = null;
            // 
            // ctlRevisionNotForConstruction
            // 
            this.ctlRevisionNotForConstruction.AttributeList = null;
            this.ctlRevisionNotForConstruction.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlRevisionNotForConstruction.Location = new System.Drawing.Point(200, 93);
            this.ctlRevisionNotForConstruction.Name = "ctlRevisionNotForConstruction";
            this.ctlRevisionNotForConstruction.Size = new System.Drawing.Size(446, 23);
            this.ctlRevisionNotForConstruction.TabIndex = 7;
            this.ctlRevisionNotForConstruction.TagValue = null;
            // 
            // ctlRevisionStatus
            // 
            this.ctlRevisionStatus.AttributeList = null;
            this.ctlRevisionStatus.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlRevisionStatus.Location = new System.Drawing.Point(200, 64);
            this.ctlRevisionStatus.Name = "ctlRevisionStatus";
            this.ctlRevisionStatus.Size = new System.Drawing.Size(446, 23);
            this.ctlRevisionStatus.TabIndex = 5;
            this.ctlRevisionStatus.TagValue = null;
            // 
            // ctlRevisionAlternativeCode
            // 
            this.ctlRevisionAlternativeCode.AttributeList = null;
            this.ctlRevisionAlternativeCode.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlRevisionAlternativeCode.Location = new System.Drawing.Point(200, 35);
            this.ctlRevisionAlternativeCode.Name = "ctlRevisionAlternativeCode";
            this.ctlRevisionAlternativeCode.Size = new System.Drawing.Size(446, 23);
            this.ctlRevisionAlternativeCode.TabIndex = 3;
            this.ctlRevisionAlternativeCode.TagValue = null;
            // 
            // tabCustomProperties
            // 
            this.tabCustomProperties.Controls.Add(this.pnlCustomProperties);
            this.tabCustomProperties.Location = new System.Drawing.Point(4, 44);
            this.tabCustomProperties.Name = "tabCustomProperties";
            this.tabCustomProperties.Size = new System.Drawing.Size(423, 269);
            this.tabCustomProperties.TabIndex = 7;
            this.tabCustomProperties.Text = "Custom properties";
            // 
            // pnlCustomProperties
            // 
            this.pnlCustomProperties.Controls.Add(this.lblClassification);
            this.pnlCustomProperties.Controls.Add(this.ctlWorkflowStatus);
            this.pnlCustomProperties.Controls.Add(this.ctlClassification);
            this.pnlCustomProperties.Controls.Add(this.lblWorkflowStatus);
            this.pnlCustomProperties.Controls.Add(this.lblClient);
            this.pnlCustomProperties.Controls.Add(this.ctlSubject);
            this.pnlCustomProperties.Controls.Add(this.ctlClient);
            this.pnlCustomProperties.Controls.Add(this.lblSubject);
            this.pnlCustomProperties.Controls.Add(this.lblComment);
            this.pnlCustomProperties.Controls.Add(this.ctlRemark);
            this.pnlCustomProperties.Controls.Add(this.ctlComment);
            this.pnlCustomProperties.Controls.Add(this.lblRemark);
            this.pnlCustomProperties.Controls.Add(this.lblDescription);
            this.pnlCustomProperties.Controls.Add(this.ctlMultilineText);
            this.pnlCustomProperties.Controls.Add(this.ctlDescription);
            this.pnlCustomProperties.Controls.Add(this.lblMultilineText);
            this.pnlCustomProperties.Controls.Add(this.lblIdentifier);
            this.pnlCustomProperties.Controls.Add(this.ctlLabel);
            this.pnlCustomProperties.Controls.Add(this.ctlIdentifier);
            this.pnlCustomProperties.Controls.Add(this.lblLabel);
            this.pnlCustomProperties.Location = new System.Drawing.Point(0, 0);
            this.pnlCustomProperties.Name = "pnlCustomProperties";
            this.pnlCustomProperties.Size = new System.Drawing.Size(662, 293);
            this.pnlCustomProperties.TabIndex = 0;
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
            // ctlWorkflowStatus
            // 
            this.ctlWorkflowStatus.AttributeList = null;
            this.ctlWorkflowStatus.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlWorkflowStatus.Location = new System.Drawing.Point(200, 267);
            this.ctlWorkflowStatus.Name = "ctlWorkflowStatus";
            this.ctlWorkflowStatus.Size = new System.Drawing.Size(446, 23);
            this.ctlWorkflowStatus.TabIndex = 19;
            this.ctlWorkflowStatus.TagValue = null;
            // 
            // ctlClassification
            // 
            this.ctlClassification.AttributeList = null;
            this.ctlClassification.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlClassification.Location = new System.Drawing.Point(200, 6);
            this.ctlClassification.Name = "ctlClassification";
            this.ctlClassification.Size = new System.Drawing.Size(446, 23);
            this.ctlClassification.TabIndex = 1;
            this.ctlClassification.TagValue = null;
            // 
            // lblWorkflowStatus
            // 
            this.lblWorkflowStatus.AutoSize = true;
            this.lblWorkflowStatus.Location = new System.Drawing.Point(3, 270);
            this.lblWorkflowStatus.Name = "lblWorkflowStatus";
            this.lblWorkflowStatus.Size = new System.Drawing.Size(95, 15);
            this.lblWorkflowStatus.TabIndex = 18;
            this.lblWorkflowStatus.Text = "Workflow status:";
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
            // ctlSubject
            // 
            this.ctlSubject.AttributeList = null;
            this.ctlSubject.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlSubject.Location = new System.Drawing.Point(200, 238);
            this.ctlSubject.Name = "ctlSubject";
            this.ctlSubject.Size = new System.Drawing.Size(446, 23);
            this.ctlSubject.TabIndex = 17;
            this.ctlSubject.TagValue = null;
            // 
            // ctlClient
            // 
            this.ctlClient.AttributeList = null;
            this.ctlClient.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlClient.Location = new System.Drawing.Point(200, 35);
            this.ctlClient.Name = "ctlClient";
            this.ctlClient.Size = new System.Drawing.Size(446, 23);
            this.ctlClient.TabIndex = 3;
            this.ctlClient.TagValue = null;
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Location = new System.Drawing.Point(3, 241);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(49, 15);
            this.lblSubject.TabIndex = 16;
            this.lblSubject.Text = "Subject:";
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
            // ctlRemark
            // 
            this.ctlRemark.AttributeList = null;
            this.ctlRemark.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlRemark.Location = new System.Drawing.Point(200, 209);
            this.ctlRemark.Name = "ctlRemark";
            this.ctlRemark.Size = new System.Drawing.Size(446, 23);
            this.ctlRemark.TabIndex = 15;
            this.ctlRemark.TagValue = null;
            // 
            // ctlComment
            // 
            this.ctlComment.AttributeList = null;
            this.ctlComment.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlComment.Location = new System.Drawing.Point(200, 64);
            this.ctlComment.Name = "ctlComment";
            this.ctlComment.Size = new System.Drawing.Size(446, 23);
            this.ctlComment.TabIndex = 5;
            this.ctlComment.TagValue = null;
            // 
            // lblRemark
            // 
            this.lblRemark.AutoSize = true;
            this.lblRemark.Location = new System.Drawing.Point(3, 212);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new System.Drawing.Size(50, 15);
            this.lblRemark.TabIndex = 14;
            this.lblRemark.Text = "Remark:";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(3, 96);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(70, 15);
            this.lblDescription.TabIndex = 6;
            this.lblDescription.Text = "Description:";
            // 
            // ctlMultilineText
            // 
            this.ctlMultilineText.AttributeList = null;
            this.ctlMultilineText.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlMultilineText.Location = new System.Drawing.Point(200, 180);
            this.ctlMultilineText.Name = "ctlMultilineText";
            this.ctlMultilineText.Size = new System.Drawing.Size(446, 23);
            this.ctlMultilineText.TabIndex = 13;
            this.ctlMultilineText.TagValue = null;
            // 
            // ctlDescription
            // 
            this.ctlDescription.AttributeList = null;
            this.ctlDescription.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDescription.Location = new System.Drawing.Point(200, 93);
            this.ctlDescription.Name = "ctlDescription";
            this.ctlDescription.Size = new System.Drawing.Size(446, 23);
            this.ctlDescription.TabIndex = 7;
            this.ctlDescription.TagValue = null;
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
            // lblIdentifier
            // 
            this.lblIdentifier.AutoSize = true;
            this.lblIdentifier.Location = new System.Drawing.Point(3, 125);
            this.lblIdentifier.Name = "lblIdentifier";
            this.lblIdentifier.Size = new System.Drawing.Size(57, 15);
            this.lblIdentifier.TabIndex = 8;
            this.lblIdentifier.Text = "Identifier:";
            // 
            // ctlLabel
            // 
            this.ctlLabel.AttributeList = null;
            this.ctlLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlLabel.Location = new System.Drawing.Point(200, 151);
            this.ctlLabel.Name = "ctlLabel";
            this.ctlLabel.Size = new System.Drawing.Size(446, 23);
            this.ctlLabel.TabIndex = 11;
            this.ctlLabel.TagValue = null;
            // 
            // ctlIdentifier
            // 
            this.ctlIdentifier.AttributeList = null;
            this.ctlIdentifier.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlIdentifier.Location = new System.Drawing.Point(200, 122);
            this.ctlIdentifier.Name = "ctlIdentifier";
            this.ctlIdentifier.Size = new System.Drawing.Size(446, 23);
            this.ctlIdentifier.TabIndex = 9;
            this.ctlIdentifier.TagValue = null;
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
            // tabIssueLines
            // 
            this.tabIssueLines.Controls.Add(this.pnlIssueLinesGrid);
            this.tabIssueLines.Controls.Add(this.pnlIssueLinesBottom);
            this.tabIssueLines.Controls.Add(this.pnlIssueLinesTop);
            this.tabIssueLines.Location = new System.Drawing.Point(4, 44);
            this.tabIssueLines.Name = "tabIssueLines";
            this.tabIssueLines.Size = new System.Drawing.Size(423, 269);
            this.tabIssueLines.TabIndex = 1;
            this.tabIssueLines.Text = "Public issue history lines";
            // 
            // pnlIssueLinesGrid
            // 
            this.pnlIssueLinesGrid.Controls.Add(this.gridIssueLines);
            this.pnlIssueLinesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIssueLinesGrid.Location = new System.Drawing.Point(0, 61);
            this.pnlIssueLinesGrid.Name = "pnlIssueLinesGrid";
            this.pnlIssueLinesGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.pnlIssueLinesGrid.Size = new System.Drawing.Size(423, 0);
            this.pnlIssueLinesGrid.TabIndex = 1;
            // 
            // gridIssueLines
            // 
            this.gridIssueLines.ContextMenuStrip = this.menuGrid;
            this.gridIssueLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridIssueLines.Location = new System.Drawing.Point(6, 0);
            this.gridIssueLines.MultiSelect = true;
            this.gridIssueLines.Name = "gridIssueLines";
            this.gridIssueLines.Size = new System.Drawing.Size(411, 0);
            this.gridIssueLines.TabIndex = 0;
            // 
            // menuGrid
            // 
            this.menuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuNew, this.menuDelete });
            this.menuGrid.Name = "menuGrid";
            this.menuGrid.Size = new System.Drawing.Size(108, 48);
            // 
            // menuNew
            // 
            this.menuNew.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.New16;
            this.menuNew.Name = "menuNew";
            this.menuNew.Size = new System.Drawing.Size(107, 22);
            this.menuNew.Text = "&New";
            this.menuNew.Click += new System.EventHandler(this.NewIssueLine);
            // 
            // menuDelete
            // 
            this.menuDelete.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Delete16;
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Size = new System.Drawing.Size(107, 22);
            this.menuDelete.Text = "&Delete";
            this.menuDelete.Click += new System.EventHandler(this.DeleteIssueLine);
            // 
            // pnlIssueLinesBottom
            // 
            this.pnlIssueLinesBottom.Controls.Add(this.ctlILNotes);
            this.pnlIssueLinesBottom.Controls.Add(this.ctlILDate);
            this.pnlIssueLinesBottom.Controls.Add(this.ctlILVerifiedBy);
            this.pnlIssueLinesBottom.Controls.Add(this.ctlILApprovedBy);
            this.pnlIssueLinesBottom.Controls.Add(this.ctlILCheckedBy);
            this.pnlIssueLinesBottom.Controls.Add(this.ctlILDrawnBy);
            this.pnlIssueLinesBottom.Controls.Add(this.ctlILDescription);
            this.pnlIssueLinesBottom.Controls.Add(this.ctlILRevisionAlternativeCode);
            this.pnlIssueLinesBottom.Controls.Add(this.ctlILRevisionCode);
            this.pnlIssueLinesBottom.Controls.Add(lblIssueVerifiedBy);
            this.pnlIssueLinesBottom.Controls.Add(lblIssueNotes);
            this.pnlIssueLinesBottom.Controls.Add(lblIssueRevisionAlternativeCode);
            this.pnlIssueLinesBottom.Controls.Add(lblIssueDescription);
            this.pnlIssueLinesBottom.Controls.Add(lblIssueDate);
            this.pnlIssueLinesBottom.Controls.Add(lblIssueRevisionCode);
            this.pnlIssueLinesBottom.Controls.Add(lblIssueApprovedBy);
            this.pnlIssueLinesBottom.Controls.Add(lblIssueDrawnBy);
            this.pnlIssueLinesBottom.Controls.Add(lblIssueCheckedBy);
            this.pnlIssueLinesBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlIssueLinesBottom.Enabled = false;
            this.pnlIssueLinesBottom.Location = new System.Drawing.Point(0, 2);
            this.pnlIssueLinesBottom.Name = "pnlIssueLinesBottom";
            this.pnlIssueLinesBottom.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlIssueLinesBottom.Size = new System.Drawing.Size(423, 267);
            this.pnlIssueLinesBottom.TabIndex = 2;
            // 
            // ctlILNotes
            // 
            this.ctlILNotes.AttributeList = null;
            this.ctlILNotes.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlILNotes.Location = new System.Drawing.Point(200, 236);
            this.ctlILNotes.Name = "ctlILNotes";
            this.ctlILNotes.Size = new System.Drawing.Size(446, 23);
            this.ctlILNotes.TabIndex = 17;
            this.ctlILNotes.TagValue = null;
            // 
            // ctlILDate
            // 
            this.ctlILDate.AttributeList = null;
            this.ctlILDate.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlILDate.Location = new System.Drawing.Point(200, 207);
            this.ctlILDate.Name = "ctlILDate";
            this.ctlILDate.Size = new System.Drawing.Size(446, 23);
            this.ctlILDate.TabIndex = 15;
            this.ctlILDate.TagValue = null;
            // 
            // ctlILVerifiedBy
            // 
            this.ctlILVerifiedBy.AttributeList = null;
            this.ctlILVerifiedBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlILVerifiedBy.Location = new System.Drawing.Point(200, 178);
            this.ctlILVerifiedBy.Name = "ctlILVerifiedBy";
            this.ctlILVerifiedBy.Size = new System.Drawing.Size(446, 23);
            this.ctlILVerifiedBy.TabIndex = 13;
            this.ctlILVerifiedBy.TagValue = null;
            // 
            // ctlILApprovedBy
            // 
            this.ctlILApprovedBy.AttributeList = null;
            this.ctlILApprovedBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlILApprovedBy.Location = new System.Drawing.Point(200, 150);
            this.ctlILApprovedBy.Name = "ctlILApprovedBy";
            this.ctlILApprovedBy.Size = new System.Drawing.Size(446, 23);
            this.ctlILApprovedBy.TabIndex = 11;
            this.ctlILApprovedBy.TagValue = null;
            // 
            // ctlILCheckedBy
            // 
            this.ctlILCheckedBy.AttributeList = null;
            this.ctlILCheckedBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlILCheckedBy.Location = new System.Drawing.Point(200, 121);
            this.ctlILCheckedBy.Name = "ctlILCheckedBy";
            this.ctlILCheckedBy.Size = new System.Drawing.Size(446, 23);
            this.ctlILCheckedBy.TabIndex = 9;
            this.ctlILCheckedBy.TagValue = null;
            // 
            // ctlILDrawnBy
            // 
            this.ctlILDrawnBy.AttributeList = null;
            this.ctlILDrawnBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlILDrawnBy.Location = new System.Drawing.Point(200, 92);
            this.ctlILDrawnBy.Name = "ctlILDrawnBy";
            this.ctlILDrawnBy.Size = new System.Drawing.Size(446, 23);
            this.ctlILDrawnBy.TabIndex = 7;
            this.ctlILDrawnBy.TagValue = null;
            // 
            // ctlILDescription
            // 
            this.ctlILDescription.AttributeList = null;
            this.ctlILDescription.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlILDescription.Location = new System.Drawing.Point(200, 63);
            this.ctlILDescription.Name = "ctlILDescription";
            this.ctlILDescription.Size = new System.Drawing.Size(446, 23);
            this.ctlILDescription.TabIndex = 5;
            this.ctlILDescription.TagValue = null;
            // 
            // ctlILRevisionAlternativeCode
            // 
            this.ctlILRevisionAlternativeCode.AttributeList = null;
            this.ctlILRevisionAlternativeCode.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlILRevisionAlternativeCode.Location = new System.Drawing.Point(200, 35);
            this.ctlILRevisionAlternativeCode.Name = "ctlILRevisionAlternativeCode";
            this.ctlILRevisionAlternativeCode.Size = new System.Drawing.Size(446, 23);
            this.ctlILRevisionAlternativeCode.TabIndex = 3;
            this.ctlILRevisionAlternativeCode.TagValue = null;
            // 
            // ctlILRevisionCode
            // 
            this.ctlILRevisionCode.AttributeList = null;
            this.ctlILRevisionCode.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlILRevisionCode.Location = new System.Drawing.Point(200, 6);
            this.ctlILRevisionCode.Name = "ctlILRevisionCode";
            this.ctlILRevisionCode.Size = new System.Drawing.Size(446, 23);
            this.ctlILRevisionCode.TabIndex = 1;
            this.ctlILRevisionCode.TagValue = null;
            // 
            // pnlIssueLinesTop
            // 
            this.pnlIssueLinesTop.Controls.Add(this.lblRevisionDateExample);
            this.pnlIssueLinesTop.Controls.Add(this.cboRevisionDateFormat);
            this.pnlIssueLinesTop.Controls.Add(lblRevisionDateFormat);
            this.pnlIssueLinesTop.Controls.Add(this.btnDelete);
            this.pnlIssueLinesTop.Controls.Add(this.btnNew);
            this.pnlIssueLinesTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlIssueLinesTop.Location = new System.Drawing.Point(0, 0);
            this.pnlIssueLinesTop.Name = "pnlIssueLinesTop";
            this.pnlIssueLinesTop.Size = new System.Drawing.Size(423, 61);
            this.pnlIssueLinesTop.TabIndex = 0;
            // 
            // lblRevisionDateExample
            // 
            this.lblRevisionDateExample.AutoSize = true;
            this.lblRevisionDateExample.Location = new System.Drawing.Point(366, 9);
            this.lblRevisionDateExample.Name = "lblRevisionDateExample";
            this.lblRevisionDateExample.Size = new System.Drawing.Size(26, 15);
            this.lblRevisionDateExample.TabIndex = 2;
            this.lblRevisionDateExample.Text = "e.g.";
            // 
            // cboRevisionDateFormat
            // 
            this.cboRevisionDateFormat.FormattingEnabled = true;
            this.cboRevisionDateFormat.Items.AddRange(new object[] { "dd.MM.yy", "dd/MM/yy", "dd-MM-yy", "dd.MM.yyyy", "dd/MM/yyyy", "dd-MM-yyyy", "MM.dd.yy", "MM/dd/yy", "MM-dd-yy", "MM.dd.yyyy", "MM/dd/yyyy", "MM-dd-yyyy", "yy.MM.dd", "yy/MM/dd", "yy-MM-dd", "yyyy.MM.dd", "yyyy/MM/dd", "yyyy-MM-dd", "dd MMM yyyy", "dd MMM, yyyy", "dd MMMM yyyy", "dd MMMM, yyyy", "MMM dd yyyy", "MMM dd, yyyy", "MMMM dd yyyy", "MMMM dd, yyyy" });
            this.cboRevisionDateFormat.Location = new System.Drawing.Point(200, 6);
            this.cboRevisionDateFormat.MaxLength = 20;
            this.cboRevisionDateFormat.Name = "cboRevisionDateFormat";
            this.cboRevisionDateFormat.Size = new System.Drawing.Size(150, 23);
            this.cboRevisionDateFormat.TabIndex = 1;
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Delete16;
            this.btnDelete.IsLightweight = true;
            this.btnDelete.Location = new System.Drawing.Point(29, 35);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 23);
            this.btnDelete.TabIndex = 4;
            this.toolTip.SetToolTip(this.btnDelete, "Delete");
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.DeleteIssueLine);
            // 
            // btnNew
            // 
            this.btnNew.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Plus16;
            this.btnNew.IsLightweight = true;
            this.btnNew.Location = new System.Drawing.Point(6, 35);
            this.btnNew.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 23);
            this.btnNew.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnNew, "Add new");
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.NewIssueLine);
            // 
            // bindIssueLines
            // 
            this.bindIssueLines.AllowNew = true;
            this.bindIssueLines.DataSource = typeof(RalnoVel.TelriRex.Business.BorderIssueLines);
            // 
            // errorProviderIssueLines
            // 
            this.errorProviderIssueLines.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProviderIssueLines.ContainerControl = this;
            this.errorProviderIssueLines.DataSource = this.bindIssueLines;
            // 
            // lnkCreateBorderAttributes
            // 
            this.lnkCreateBorderAttributes.AutoSize = true;
            this.lnkCreateBorderAttributes.Location = new System.Drawing.Point(12, 51);
            this.lnkCreateBorderAttributes.Margin = new System.Windows.Forms.Padding(3);
            this.lnkCreateBorderAttributes.Name = "lnkCreateBorderAttributes";
            this.lnkCreateBorderAttributes.Size = new System.Drawing.Size(141, 15);
            this.lnkCreateBorderAttributes.TabIndex = 2;
            this.lnkCreateBorderAttributes.TabStop = true;
            this.lnkCreateBorderAttributes.Text = "Create border attributes...";
            this.toolTip.SetToolTip(this.lnkCreateBorderAttributes, "Create new border attributes in the current DWG\r\nwith the recommended tags and pr" +
                    "ompts");
            this.lnkCreateBorderAttributes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CreateBorderAttributes);
            // 
            // lnkCopyFromAnotherBorder
            // 
            this.lnkCopyFromAnotherBorder.AutoSize = true;
            this.lnkCopyFromAnotherBorder.Location = new System.Drawing.Point(12, 9);
            this.lnkCopyFromAnotherBorder.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lnkCopyFromAnotherBorder.Name = "lnkCopyFromAnotherBorder";
            this.lnkCopyFromAnotherBorder.Size = new System.Drawing.Size(155, 15);
            this.lnkCopyFromAnotherBorder.TabIndex = 0;
            this.lnkCopyFromAnotherBorder.TabStop = true;
            this.lnkCopyFromAnotherBorder.Text = "Copy from another border...";
            this.toolTip.SetToolTip(this.lnkCopyFromAnotherBorder, "Copy attribute mappings\r\nfrom another border");
            this.lnkCopyFromAnotherBorder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CopyFromAnotherBorder);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pnlTopRight);
            this.pnlTop.Controls.Add(this.lblMessage);
            this.pnlTop.Controls.Add(this.lblInstruction);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(964, 75);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlTopRight
            // 
            this.pnlTopRight.Controls.Add(this.lnkCopyFromAnotherBorder);
            this.pnlTopRight.Controls.Add(this.lnkCreateBorderAttributes);
            this.pnlTopRight.Controls.Add(this.lnkPickMultipleBorderAttributes);
            this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTopRight.Location = new System.Drawing.Point(764, 0);
            this.pnlTopRight.Name = "pnlTopRight";
            this.pnlTopRight.Size = new System.Drawing.Size(200, 75);
            this.pnlTopRight.TabIndex = 10;
            // 
            // lnkPickMultipleBorderAttributes
            // 
            this.lnkPickMultipleBorderAttributes.AutoSize = true;
            this.lnkPickMultipleBorderAttributes.Location = new System.Drawing.Point(12, 30);
            this.lnkPickMultipleBorderAttributes.Margin = new System.Windows.Forms.Padding(3);
            this.lnkPickMultipleBorderAttributes.Name = "lnkPickMultipleBorderAttributes";
            this.lnkPickMultipleBorderAttributes.Size = new System.Drawing.Size(176, 15);
            this.lnkPickMultipleBorderAttributes.TabIndex = 1;
            this.lnkPickMultipleBorderAttributes.TabStop = true;
            this.lnkPickMultipleBorderAttributes.Text = "Pick multiple border attributes...";
            this.lnkPickMultipleBorderAttributes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PickMultipleBorderAttributes);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(9, 48);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(3, 18, 3, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(342, 15);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "Properties may be left unmapped, but some are recommended.";
            // 
            // lblInstruction
            // 
            this.lblInstruction.AutoSize = true;
            this.lblInstruction.Location = new System.Drawing.Point(8, 9);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(356, 21);
            this.lblInstruction.TabIndex = 0;
            this.lblInstruction.Text = "Map properties to the appropriate DWG attributes";
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMiddle.Controls.Add(this.pnlTabs);
            this.pnlMiddle.Controls.Add(this.lblLineLeft);
            this.pnlMiddle.Controls.Add(this.pnlLeft);
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMiddle.Location = new System.Drawing.Point(0, 76);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.Size = new System.Drawing.Size(964, 563);
            this.pnlMiddle.TabIndex = 1;
            // 
            // pnlTabs
            // 
            this.pnlTabs.Controls.Add(this.tabs);
            this.pnlTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTabs.Location = new System.Drawing.Point(181, 0);
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.pnlTabs.Size = new System.Drawing.Size(783, 563);
            this.pnlTabs.TabIndex = 2;
            // 
            // lblLineLeft
            // 
            this.lblLineLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblLineLeft.Location = new System.Drawing.Point(180, 0);
            this.lblLineLeft.Name = "lblLineLeft";
            this.lblLineLeft.Size = new System.Drawing.Size(1, 563);
            this.lblLineLeft.TabIndex = 2;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.tabControlPageSelector);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(180, 563);
            this.pnlLeft.TabIndex = 0;
            // 
            // tabControlPageSelector
            // 
            this.tabControlPageSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPageSelector.Location = new System.Drawing.Point(0, 0);
            this.tabControlPageSelector.Name = "tabControlPageSelector";
            this.tabControlPageSelector.RadioButtonPaddingLeft = 6;
            this.tabControlPageSelector.Size = new System.Drawing.Size(180, 563);
            this.tabControlPageSelector.TabControl = this.tabs;
            this.tabControlPageSelector.TabIndex = 2;
            this.tabControlPageSelector.Text = "tabControlPageSelector1";
            // 
            // lblLineTop
            // 
            this.lblLineTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLineTop.Location = new System.Drawing.Point(0, 75);
            this.lblLineTop.Name = "lblLineTop";
            this.lblLineTop.Size = new System.Drawing.Size(964, 1);
            this.lblLineTop.TabIndex = 2;
            // 
            // lblLineBottom
            // 
            this.lblLineBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblLineBottom.Location = new System.Drawing.Point(0, 639);
            this.lblLineBottom.Name = "lblLineBottom";
            this.lblLineBottom.Size = new System.Drawing.Size(964, 1);
            this.lblLineBottom.TabIndex = 3;
            // 
            // FormBorderEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.MinimumSize = new System.Drawing.Size(980, 600);
            this.Name = "FormBorderEdit";
            this.Text = "Set Up Border";
            this.Controls.SetChildIndex(this.pnlBottomBaseDialog, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.tabs.ResumeLayout(false);
            this.tabBorder.ResumeLayout(false);
            this.pnlBorder.ResumeLayout(false);
            this.pnlBorder.PerformLayout();
            this.tabProject.ResumeLayout(false);
            this.pnlProjectTop.ResumeLayout(false);
            this.pnlProjectTop.PerformLayout();
            this.tabJob.ResumeLayout(false);
            this.pnlJobTop.ResumeLayout(false);
            this.pnlJobTop.PerformLayout();
            this.tabDrawing.ResumeLayout(false);
            this.pnlDrawingTop.ResumeLayout(false);
            this.pnlDrawingTop.PerformLayout();
            this.tabOperators.ResumeLayout(false);
            this.pnlOperatorsTop.ResumeLayout(false);
            this.pnlOperators.ResumeLayout(false);
            this.pnlOperators.PerformLayout();
            this.tabCurrentRevision.ResumeLayout(false);
            this.pnlCurrentRevision.ResumeLayout(false);
            this.pnlCurrentRevision.PerformLayout();
            this.tabCustomProperties.ResumeLayout(false);
            this.pnlCustomProperties.ResumeLayout(false);
            this.pnlCustomProperties.PerformLayout();
            this.tabIssueLines.ResumeLayout(false);
            this.pnlIssueLinesGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridIssueLines)).EndInit();
            this.menuGrid.ResumeLayout(false);
            this.pnlIssueLinesBottom.ResumeLayout(false);
            this.pnlIssueLinesBottom.PerformLayout();
            this.pnlIssueLinesTop.ResumeLayout(false);
            this.pnlIssueLinesTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindIssueLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderIssueLines)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlTopRight.ResumeLayout(false);
            this.pnlTopRight.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.pnlTabs.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

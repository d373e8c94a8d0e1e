/*
 * Lays out the status description rows, the Sites, Authorisation and Info tabs and the outer
 * panels, then ends initialization and resumes layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Summary description for FormProjectEdit.
    /// </summary>
    public partial class FormProjectEdit : RalnoVel.TelriRex.WindowsUI.FormDockBaseEdit
    {
		#region InitializeComponentPart4
		/// <summary>
		/// EndInit and ResumeLayout come after every property assignment, so initialization and
		/// layout run once, with final values.
		/// </summary>
		void InitializeComponentPart4() {
			//
			// btnUseDefaultPreliminaryStatus
			//
			this.btnUseDefaultPreliminaryStatus.Location = new System.Drawing.Point(380, 35);
			this.btnUseDefaultPreliminaryStatus.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnUseDefaultPreliminaryStatus.Name = "btnUseDefaultPreliminaryStatus";
			this.btnUseDefaultPreliminaryStatus.Size = new System.Drawing.Size(23, 23);
			this.btnUseDefaultPreliminaryStatus.TabIndex = 5;
			this.toolTip.SetToolTip(this.btnUseDefaultPreliminaryStatus, "Use default preliminary status description");
			this.btnUseDefaultPreliminaryStatus.Click += new System.EventHandler(this.UseDefaultPreliminaryStatus);
			//
			// lblPreliminary
			//
			this.lblPreliminary.AutoSize = true;
			this.lblPreliminary.Location = new System.Drawing.Point(3, 38);
			this.lblPreliminary.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.lblPreliminary.Name = "lblPreliminary";
			this.lblPreliminary.Size = new System.Drawing.Size(70, 15);
			this.lblPreliminary.TabIndex = 3;
			this.lblPreliminary.Text = "Preliminary:";
			//
			// txtPreliminaryStatus
			//
			this.txtPreliminaryStatus.Location = new System.Drawing.Point(150, 35);
			this.txtPreliminaryStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtPreliminaryStatus.Name = "txtPreliminaryStatus";
			this.txtPreliminaryStatus.Size = new System.Drawing.Size(230, 23);
			this.txtPreliminaryStatus.TabIndex = 4;
			//
			// btnUseDefaultForTenderStatus
			//
			this.btnUseDefaultForTenderStatus.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
			this.btnUseDefaultForTenderStatus.IsLightweight = true;
			this.btnUseDefaultForTenderStatus.Location = new System.Drawing.Point(380, 93);
			this.btnUseDefaultForTenderStatus.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnUseDefaultForTenderStatus.Name = "btnUseDefaultForTenderStatus";
			this.btnUseDefaultForTenderStatus.Size = new System.Drawing.Size(23, 23);
			this.btnUseDefaultForTenderStatus.TabIndex = 11;
			this.toolTip.SetToolTip(this.btnUseDefaultForTenderStatus, "Use default for tender status description");
			this.btnUseDefaultForTenderStatus.Click += new System.EventHandler(this.UseDefaultForTenderStatus);
			//
			// lblForTender
			//
			this.lblForTender.AutoSize = true;
			this.lblForTender.Location = new System.Drawing.Point(3, 96);
			this.lblForTender.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.lblForTender.Name = "lblForTender";
			this.lblForTender.Size = new System.Drawing.Size(64, 15);
			this.lblForTender.TabIndex = 9;
			this.lblForTender.Text = "For tender:";
			//
			// txtForTenderStatus
			//
			this.txtForTenderStatus.Location = new System.Drawing.Point(150, 93);
			this.txtForTenderStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtForTenderStatus.Name = "txtForTenderStatus";
			this.txtForTenderStatus.Size = new System.Drawing.Size(230, 23);
			this.txtForTenderStatus.TabIndex = 10;
			//
			// btnUseDefaultNotForConstructionStatus
			//
			this.btnUseDefaultNotForConstructionStatus.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
			this.btnUseDefaultNotForConstructionStatus.IsLightweight = true;
			this.btnUseDefaultNotForConstructionStatus.Location = new System.Drawing.Point(380, 151);
			this.btnUseDefaultNotForConstructionStatus.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnUseDefaultNotForConstructionStatus.Name = "btnUseDefaultNotForConstructionStatus";
			this.btnUseDefaultNotForConstructionStatus.Size = new System.Drawing.Size(23, 23);
			this.btnUseDefaultNotForConstructionStatus.TabIndex = 17;
			this.toolTip.SetToolTip(this.btnUseDefaultNotForConstructionStatus, "Use default not for construction status description");
			this.btnUseDefaultNotForConstructionStatus.Click += new System.EventHandler(this.UseDefaultNotForConstructionStatus);
			//
			// lblNotForConstruction
			//
			this.lblNotForConstruction.AutoSize = true;
			this.lblNotForConstruction.Location = new System.Drawing.Point(3, 154);
			this.lblNotForConstruction.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.lblNotForConstruction.Name = "lblNotForConstruction";
			this.lblNotForConstruction.Size = new System.Drawing.Size(118, 15);
			this.lblNotForConstruction.TabIndex = 15;
			this.lblNotForConstruction.Text = "Not for construction:";
			//
			// txtNotForConstructionStatus
			//
			this.txtNotForConstructionStatus.Location = new System.Drawing.Point(150, 151);
			this.txtNotForConstructionStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtNotForConstructionStatus.Name = "txtNotForConstructionStatus";
			this.txtNotForConstructionStatus.Size = new System.Drawing.Size(230, 23);
			this.txtNotForConstructionStatus.TabIndex = 16;
			//
			// btnUseDefaultRedundantStatus
			//
			this.btnUseDefaultRedundantStatus.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
			this.btnUseDefaultRedundantStatus.IsLightweight = true;
			this.btnUseDefaultRedundantStatus.Location = new System.Drawing.Point(380, 209);
			this.btnUseDefaultRedundantStatus.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnUseDefaultRedundantStatus.Name = "btnUseDefaultRedundantStatus";
			this.btnUseDefaultRedundantStatus.Size = new System.Drawing.Size(23, 23);
			this.btnUseDefaultRedundantStatus.TabIndex = 23;
			this.toolTip.SetToolTip(this.btnUseDefaultRedundantStatus, "Use default redundant status description");
			this.btnUseDefaultRedundantStatus.Click += new System.EventHandler(this.UseDefaultRedundantStatus);
			//
			// lblRedundantStatus
			//
			this.lblRedundantStatus.AutoSize = true;
			this.lblRedundantStatus.Location = new System.Drawing.Point(3, 212);
			this.lblRedundantStatus.Name = "lblRedundantStatus";
			this.lblRedundantStatus.Size = new System.Drawing.Size(68, 15);
			this.lblRedundantStatus.TabIndex = 21;
			this.lblRedundantStatus.Text = "Redundant:";
			//
			// txtRedundantStatus
			//
			this.txtRedundantStatus.Location = new System.Drawing.Point(150, 209);
			this.txtRedundantStatus.MaxLength = 50;
			this.txtRedundantStatus.Name = "txtRedundantStatus";
			this.txtRedundantStatus.Size = new System.Drawing.Size(230, 23);
			this.txtRedundantStatus.TabIndex = 22;
			//
			// btnUseDefaultCheckApprovedSuffixStatus
			//
			this.btnUseDefaultCheckApprovedSuffixStatus.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
			this.btnUseDefaultCheckApprovedSuffixStatus.IsLightweight = true;
			this.btnUseDefaultCheckApprovedSuffixStatus.Location = new System.Drawing.Point(380, 267);
			this.btnUseDefaultCheckApprovedSuffixStatus.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnUseDefaultCheckApprovedSuffixStatus.Name = "btnUseDefaultCheckApprovedSuffixStatus";
			this.btnUseDefaultCheckApprovedSuffixStatus.Size = new System.Drawing.Size(23, 23);
			this.btnUseDefaultCheckApprovedSuffixStatus.TabIndex = 29;
			this.toolTip.SetToolTip(this.btnUseDefaultCheckApprovedSuffixStatus, "Use default check approved suffix status description");
			this.btnUseDefaultCheckApprovedSuffixStatus.Click += new System.EventHandler(this.UseDefaultCheckApprovedSuffixStatus);
			//
			// lblCheckApproved
			//
			this.lblCheckApproved.AutoSize = true;
			this.lblCheckApproved.Location = new System.Drawing.Point(3, 270);
			this.lblCheckApproved.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.lblCheckApproved.Name = "lblCheckApproved";
			this.lblCheckApproved.Size = new System.Drawing.Size(127, 15);
			this.lblCheckApproved.TabIndex = 27;
			this.lblCheckApproved.Text = "Check approved suffix:";
			//
			// txtCheckApprovedSuffixStatus
			//
			this.txtCheckApprovedSuffixStatus.Location = new System.Drawing.Point(150, 267);
			this.txtCheckApprovedSuffixStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtCheckApprovedSuffixStatus.Name = "txtCheckApprovedSuffixStatus";
			this.txtCheckApprovedSuffixStatus.Size = new System.Drawing.Size(230, 23);
			this.txtCheckApprovedSuffixStatus.TabIndex = 28;
			//
			// btnUseDefaultCheckPrintSuffixStatus
			//
			this.btnUseDefaultCheckPrintSuffixStatus.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
			this.btnUseDefaultCheckPrintSuffixStatus.IsLightweight = true;
			this.btnUseDefaultCheckPrintSuffixStatus.Location = new System.Drawing.Point(380, 238);
			this.btnUseDefaultCheckPrintSuffixStatus.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnUseDefaultCheckPrintSuffixStatus.Name = "btnUseDefaultCheckPrintSuffixStatus";
			this.btnUseDefaultCheckPrintSuffixStatus.Size = new System.Drawing.Size(23, 23);
			this.btnUseDefaultCheckPrintSuffixStatus.TabIndex = 26;
			this.toolTip.SetToolTip(this.btnUseDefaultCheckPrintSuffixStatus, "Use default check print suffix status description");
			this.btnUseDefaultCheckPrintSuffixStatus.Click += new System.EventHandler(this.UseDefaultCheckPrintSuffixStatus);
			//
			// lblCheckPrint
			//
			this.lblCheckPrint.AutoSize = true;
			this.lblCheckPrint.Location = new System.Drawing.Point(3, 241);
			this.lblCheckPrint.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.lblCheckPrint.Name = "lblCheckPrint";
			this.lblCheckPrint.Size = new System.Drawing.Size(102, 15);
			this.lblCheckPrint.TabIndex = 24;
			this.lblCheckPrint.Text = "Check print suffix:";
			//
			// txtCheckPrintSuffixStatus
			//
			this.txtCheckPrintSuffixStatus.Location = new System.Drawing.Point(150, 238);
			this.txtCheckPrintSuffixStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtCheckPrintSuffixStatus.Name = "txtCheckPrintSuffixStatus";
			this.txtCheckPrintSuffixStatus.Size = new System.Drawing.Size(230, 23);
			this.txtCheckPrintSuffixStatus.TabIndex = 25;
			//
			// btnUseDefaultAsBuiltStatus
			//
			this.btnUseDefaultAsBuiltStatus.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
			this.btnUseDefaultAsBuiltStatus.IsLightweight = true;
			this.btnUseDefaultAsBuiltStatus.Location = new System.Drawing.Point(380, 180);
			this.btnUseDefaultAsBuiltStatus.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnUseDefaultAsBuiltStatus.Name = "btnUseDefaultAsBuiltStatus";
			this.btnUseDefaultAsBuiltStatus.Size = new System.Drawing.Size(23, 23);
			this.btnUseDefaultAsBuiltStatus.TabIndex = 20;
			this.toolTip.SetToolTip(this.btnUseDefaultAsBuiltStatus, "Use default as built status description");
			this.btnUseDefaultAsBuiltStatus.Click += new System.EventHandler(this.UseDefaultAsBuiltStatus);
			//
			// lblAsBuilt
			//
			this.lblAsBuilt.AutoSize = true;
			this.lblAsBuilt.Location = new System.Drawing.Point(3, 183);
			this.lblAsBuilt.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.lblAsBuilt.Name = "lblAsBuilt";
			this.lblAsBuilt.Size = new System.Drawing.Size(50, 15);
			this.lblAsBuilt.TabIndex = 18;
			this.lblAsBuilt.Text = "As built:";
			//
			// txtAsBuiltStatus
			//
			this.txtAsBuiltStatus.Location = new System.Drawing.Point(150, 180);
			this.txtAsBuiltStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtAsBuiltStatus.Name = "txtAsBuiltStatus";
			this.txtAsBuiltStatus.Size = new System.Drawing.Size(230, 23);
			this.txtAsBuiltStatus.TabIndex = 19;
			//
			// btnUseDefaultForConstructionStatus
			//
			this.btnUseDefaultForConstructionStatus.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
			this.btnUseDefaultForConstructionStatus.IsLightweight = true;
			this.btnUseDefaultForConstructionStatus.Location = new System.Drawing.Point(380, 122);
			this.btnUseDefaultForConstructionStatus.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnUseDefaultForConstructionStatus.Name = "btnUseDefaultForConstructionStatus";
			this.btnUseDefaultForConstructionStatus.Size = new System.Drawing.Size(23, 23);
			this.btnUseDefaultForConstructionStatus.TabIndex = 14;
			this.toolTip.SetToolTip(this.btnUseDefaultForConstructionStatus, "Use default for construction status description");
			this.btnUseDefaultForConstructionStatus.Click += new System.EventHandler(this.UseDefaultForConstructionStatus);
			//
			// lblForConstruction
			//
			this.lblForConstruction.AutoSize = true;
			this.lblForConstruction.Location = new System.Drawing.Point(3, 125);
			this.lblForConstruction.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.lblForConstruction.Name = "lblForConstruction";
			this.lblForConstruction.Size = new System.Drawing.Size(97, 15);
			this.lblForConstruction.TabIndex = 12;
			this.lblForConstruction.Text = "For construction:";
			//
			// txtForConstructionStatus
			//
			this.txtForConstructionStatus.Location = new System.Drawing.Point(150, 122);
			this.txtForConstructionStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtForConstructionStatus.Name = "txtForConstructionStatus";
			this.txtForConstructionStatus.Size = new System.Drawing.Size(230, 23);
			this.txtForConstructionStatus.TabIndex = 13;
			//
			// btnUseDefaultForApprovalStatus
			//
			this.btnUseDefaultForApprovalStatus.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
			this.btnUseDefaultForApprovalStatus.IsLightweight = true;
			this.btnUseDefaultForApprovalStatus.Location = new System.Drawing.Point(380, 64);
			this.btnUseDefaultForApprovalStatus.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnUseDefaultForApprovalStatus.Name = "btnUseDefaultForApprovalStatus";
			this.btnUseDefaultForApprovalStatus.Size = new System.Drawing.Size(23, 23);
			this.btnUseDefaultForApprovalStatus.TabIndex = 8;
			this.toolTip.SetToolTip(this.btnUseDefaultForApprovalStatus, "Use default for approval status description");
			this.btnUseDefaultForApprovalStatus.Click += new System.EventHandler(this.UseDefaultForApprovalStatus);
			//
			// lblForApproval
			//
			this.lblForApproval.AutoSize = true;
			this.lblForApproval.Location = new System.Drawing.Point(3, 67);
			this.lblForApproval.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.lblForApproval.Name = "lblForApproval";
			this.lblForApproval.Size = new System.Drawing.Size(76, 15);
			this.lblForApproval.TabIndex = 6;
			this.lblForApproval.Text = "For approval:";
			//
			// txtForApprovalStatus
			//
			this.txtForApprovalStatus.Location = new System.Drawing.Point(150, 64);
			this.txtForApprovalStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtForApprovalStatus.Name = "txtForApprovalStatus";
			this.txtForApprovalStatus.Size = new System.Drawing.Size(230, 23);
			this.txtForApprovalStatus.TabIndex = 7;
			//
			// btnUseDefaultWorkInProgressStatus
			//
			this.btnUseDefaultWorkInProgressStatus.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
			this.btnUseDefaultWorkInProgressStatus.IsLightweight = true;
			this.btnUseDefaultWorkInProgressStatus.Location = new System.Drawing.Point(380, 6);
			this.btnUseDefaultWorkInProgressStatus.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnUseDefaultWorkInProgressStatus.Name = "btnUseDefaultWorkInProgressStatus";
			this.btnUseDefaultWorkInProgressStatus.Size = new System.Drawing.Size(23, 23);
			this.btnUseDefaultWorkInProgressStatus.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnUseDefaultWorkInProgressStatus, "Use default work in progress status description");
			this.btnUseDefaultWorkInProgressStatus.Click += new System.EventHandler(this.UseDefaultWorkInProgressStatus);
			//
			// lblWorkInProgress
			//
			this.lblWorkInProgress.AutoSize = true;
			this.lblWorkInProgress.Location = new System.Drawing.Point(3, 9);
			this.lblWorkInProgress.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.lblWorkInProgress.Name = "lblWorkInProgress";
			this.lblWorkInProgress.Size = new System.Drawing.Size(99, 15);
			this.lblWorkInProgress.TabIndex = 0;
			this.lblWorkInProgress.Text = "Work in progress:";
			//
			// txtWorkInProgressStatus
			//
			this.txtWorkInProgressStatus.Location = new System.Drawing.Point(150, 6);
			this.txtWorkInProgressStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtWorkInProgressStatus.Name = "txtWorkInProgressStatus";
			this.txtWorkInProgressStatus.Size = new System.Drawing.Size(230, 23);
			this.txtWorkInProgressStatus.TabIndex = 1;
			//
			// tabSites
			//
			this.tabSites.Controls.Add(this.ctlSitesEdit);
			this.tabSites.Location = new System.Drawing.Point(4, 64);
			this.tabSites.Name = "tabSites";
			this.tabSites.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
			this.tabSites.Size = new System.Drawing.Size(430, 332);
			this.tabSites.TabIndex = 10;
			this.tabSites.Text = "Sites";
			//
			// ctlSitesEdit
			//
			this.ctlSitesEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlSitesEdit.Location = new System.Drawing.Point(0, 6);
			this.ctlSitesEdit.Name = "ctlSitesEdit";
			this.ctlSitesEdit.Size = new System.Drawing.Size(424, 326);
			this.ctlSitesEdit.TabIndex = 0;
			//
			// tabAuthorisations
			//
			this.tabAuthorisations.Controls.Add(this.ctlAuthorisationsEdit);
			this.tabAuthorisations.Location = new System.Drawing.Point(4, 64);
			this.tabAuthorisations.Name = "tabAuthorisations";
			this.tabAuthorisations.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
			this.tabAuthorisations.Size = new System.Drawing.Size(430, 332);
			this.tabAuthorisations.TabIndex = 10;
			this.tabAuthorisations.Text = "Authorisation";
			//
			// ctlAuthorisationsEdit
			//
			this.ctlAuthorisationsEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlAuthorisationsEdit.Location = new System.Drawing.Point(0, 6);
			this.ctlAuthorisationsEdit.Name = "ctlAuthorisationsEdit";
			this.ctlAuthorisationsEdit.Size = new System.Drawing.Size(424, 326);
			this.ctlAuthorisationsEdit.TabIndex = 0;
			//
			// tabInfo
			//
			this.tabInfo.Controls.Add(this.pnlInfo);
			this.tabInfo.Location = new System.Drawing.Point(4, 64);
			this.tabInfo.Name = "tabInfo";
			this.tabInfo.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
			this.tabInfo.Size = new System.Drawing.Size(430, 332);
			this.tabInfo.TabIndex = 2;
			this.tabInfo.Text = "Info";
			//
			// pnlInfo
			//
			this.pnlInfo.Controls.Add(this.lblId);
			this.pnlInfo.Controls.Add(this.lblArchived);
			this.pnlInfo.Controls.Add(this.txtId);
			this.pnlInfo.Controls.Add(this.chkIsArchived);
			this.pnlInfo.Controls.Add(this.lblDateCreated);
			this.pnlInfo.Controls.Add(this.txtDateCreated);
			this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlInfo.Location = new System.Drawing.Point(0, 6);
			this.pnlInfo.Name = "pnlInfo";
			this.pnlInfo.Size = new System.Drawing.Size(424, 326);
			this.pnlInfo.TabIndex = 0;
			//
			// lblId
			//
			this.lblId.AutoSize = true;
			this.lblId.Location = new System.Drawing.Point(3, 7);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(20, 15);
			this.lblId.TabIndex = 0;
			this.lblId.Text = "Id:";
			//
			// lblArchived
			//
			this.lblArchived.AutoSize = true;
			this.lblArchived.Location = new System.Drawing.Point(3, 63);
			this.lblArchived.Name = "lblArchived";
			this.lblArchived.Size = new System.Drawing.Size(57, 15);
			this.lblArchived.TabIndex = 4;
			this.lblArchived.Text = "Archived:";
			//
			// txtId
			//
			this.txtId.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtId.Font = new System.Drawing.Font("Consolas", 9F);
			this.txtId.Location = new System.Drawing.Point(150, 10);
			this.txtId.Name = "txtId";
			this.txtId.ReadOnly = true;
			this.txtId.Size = new System.Drawing.Size(400, 15);
			this.txtId.TabIndex = 1;
			this.txtId.Text = "(Id)";
			//
			// chkIsArchived
			//
			this.chkIsArchived.BackColor = System.Drawing.SystemColors.Control;
			this.chkIsArchived.Location = new System.Drawing.Point(150, 61);
			this.chkIsArchived.Name = "chkIsArchived";
			this.chkIsArchived.Size = new System.Drawing.Size(75, 23);
			this.chkIsArchived.TabIndex = 5;
			this.chkIsArchived.Text = "No";
			this.chkIsArchived.TextDisplay = Dravidor.Business.BoolDisplay.YesNoCaps;
			this.chkIsArchived.UseVisualStyleBackColor = false;
			//
			// lblDateCreated
			//
			this.lblDateCreated.AutoSize = true;
			this.lblDateCreated.Location = new System.Drawing.Point(3, 35);
			this.lblDateCreated.Name = "lblDateCreated";
			this.lblDateCreated.Size = new System.Drawing.Size(76, 15);
			this.lblDateCreated.TabIndex = 2;
			this.lblDateCreated.Text = "Date created:";
			//
			// txtDateCreated
			//
			this.txtDateCreated.AutoSize = true;
			this.txtDateCreated.Location = new System.Drawing.Point(147, 35);
			this.txtDateCreated.Name = "txtDateCreated";
			this.txtDateCreated.Size = new System.Drawing.Size(81, 15);
			this.txtDateCreated.TabIndex = 3;
			this.txtDateCreated.Text = "(Date created)";
			//
			// bindRelatedCompanies
			//
			this.bindRelatedCompanies.DataSource = typeof(RalnoVel.TelriRex.Business.RelatedCompany);
			//
			// bindDrawingTitles3
			//
			this.bindDrawingTitles3.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingTitle);
			//
			// bindDrawingTitles4
			//
			this.bindDrawingTitles4.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingTitle);
			//
			// bindDrawingTypes
			//
			this.bindDrawingTypes.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingType);
			//
			// pnlLeft
			//
			this.pnlLeft.Controls.Add(this.tabControlPageSelector);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
			this.pnlLeft.Size = new System.Drawing.Size(180, 640);
			this.pnlLeft.TabIndex = 0;
			//
			// tabControlPageSelector
			//
			this.tabControlPageSelector.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPageSelector.Location = new System.Drawing.Point(0, 12);
			this.tabControlPageSelector.Name = "tabControlPageSelector";
			this.tabControlPageSelector.RadioButtonPaddingLeft = 9;
			this.tabControlPageSelector.Size = new System.Drawing.Size(180, 628);
			this.tabControlPageSelector.TabControl = this.tabs;
			this.tabControlPageSelector.TabIndex = 0;
			//
			// pnlTabs
			//
			this.pnlTabs.Controls.Add(this.tabs);
			this.pnlTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTabs.Location = new System.Drawing.Point(180, 0);
			this.pnlTabs.Name = "pnlTabs";
			this.pnlTabs.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.pnlTabs.Size = new System.Drawing.Size(784, 640);
			this.pnlTabs.TabIndex = 1;
			//
			// FormProjectEdit
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(964, 681);
			this.MinimumSize = new System.Drawing.Size(500, 480);
			this.Name = "FormProjectEdit";
			this.Text = "Edit Project";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.tabs.ResumeLayout(false);
			this.tabProject.ResumeLayout(false);
			this.pnlProject.ResumeLayout(false);
			this.pnlProject.PerformLayout();
			this.pnlRelatedCompanies.ResumeLayout(false);
			this.pnlRelatedCompaniesGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridRelatedCompanies)).EndInit();
			this.pnlRelatedCompaniesTop.ResumeLayout(false);
			this.pnlProjectTop.ResumeLayout(false);
			this.pnlProjectTop.PerformLayout();
			this.tabTagsNotes.ResumeLayout(false);
			this.tabExtendedData.ResumeLayout(false);
			this.pnlExtendedData.ResumeLayout(false);
			this.pnlExtendedDataTop.ResumeLayout(false);
			this.tabDrawingTitles.ResumeLayout(false);
			this.splitDrawingTitles.Panel1.ResumeLayout(false);
			this.splitDrawingTitles.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitDrawingTitles)).EndInit();
			this.splitDrawingTitles.ResumeLayout(false);
			this.pnlDrawingTitles3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridDrawingTitles3)).EndInit();
			this.pnlDrawingTitles1Top.ResumeLayout(false);
			this.pnlDrawingTitles1Top.PerformLayout();
			this.pnlDrawingTitles4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridDrawingTitles4)).EndInit();
			this.pnlDrawingTitles2Top.ResumeLayout(false);
			this.pnlDrawingTitles2Top.PerformLayout();
			this.tabDrawingTypes.ResumeLayout(false);
			this.pnlDrawingTypes.ResumeLayout(false);
			this.tabDrawingRevision.ResumeLayout(false);
			this.pnlDrawingRevision.ResumeLayout(false);
			this.pnlDrawingRevision.PerformLayout();
			this.pnlConstructionNumeric.ResumeLayout(false);
			this.pnlConstructionNumeric.PerformLayout();
			this.pnlApprovalNumeric.ResumeLayout(false);
			this.pnlApprovalNumeric.PerformLayout();
			this.pnlAsBuiltRevisions.ResumeLayout(false);
			this.pnlAsBuiltRevisions.PerformLayout();
			this.tabIssuesOut.ResumeLayout(false);
			this.pnlIssuesOut.ResumeLayout(false);
			this.pnlIssuesOut.PerformLayout();
			this.tabOperators.ResumeLayout(false);
			this.pnlOperators.ResumeLayout(false);
			this.pnlOperators.PerformLayout();
			this.tabOtherFolders.ResumeLayout(false);
			this.pnlOtherFolders.ResumeLayout(false);
			this.pnlOtherFolders.PerformLayout();
			this.tabStatusDescriptions.ResumeLayout(false);
			this.pnlStatusDescriptions.ResumeLayout(false);
			this.pnlStatusDescriptions.PerformLayout();
			this.tabSites.ResumeLayout(false);
			this.tabAuthorisations.ResumeLayout(false);
			this.tabInfo.ResumeLayout(false);
			this.pnlInfo.ResumeLayout(false);
			this.pnlInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindRelatedCompanies)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindDrawingTitles3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindDrawingTitles4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindDrawingTypes)).EndInit();
			this.pnlLeft.ResumeLayout(false);
			this.pnlTabs.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

    }
}

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormConfigurationEdit
    {
        /// <summary>
        /// Final setup step; keep EndInit and ResumeLayout calls after all property assignments.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(FormConfigurationEdit));

            this.pnlMiscellaneous.Controls.Add(this.lblImportDocuments);
            this.pnlMiscellaneous.Controls.Add(this.ctlPreviewHandlerAssociationsText);
            this.pnlMiscellaneous.Controls.Add(this.txtEmailBoxFolderName);
            this.pnlMiscellaneous.Controls.Add(this.lblEmailBoxFolderName);
            this.pnlMiscellaneous.Controls.Add(this.lblEmailBox);
            this.pnlMiscellaneous.Controls.Add(this.lblBorderLayerName);
            this.pnlMiscellaneous.Controls.Add(this.lblPreviewHandlerAssociationsText);
            this.pnlMiscellaneous.Controls.Add(this.txtBorderLayerName);
            this.pnlMiscellaneous.Controls.Add(this.chkEnableSteelDetailerOptions);
            this.pnlMiscellaneous.Controls.Add(this.lblPreviewHandler);
            this.pnlMiscellaneous.Controls.Add(this.chkEnableDwfOptions);
            this.pnlMiscellaneous.Controls.Add(this.lblAutoCAD);
            this.pnlMiscellaneous.Location = new System.Drawing.Point(0, 6);
            this.pnlMiscellaneous.Name = "pnlMiscellaneous";
            this.pnlMiscellaneous.Size = new System.Drawing.Size(612, 771);
            this.pnlMiscellaneous.TabIndex = 0;

            this.lblImportDocumentExcludeFolders.AutoSize = true;
            this.lblImportDocumentExcludeFolders.Location = new System.Drawing.Point(3, 618);
            this.lblImportDocumentExcludeFolders.Name = "lblImportDocumentExcludeFolders";
            this.lblImportDocumentExcludeFolders.Size = new System.Drawing.Size(105, 15);
            this.lblImportDocumentExcludeFolders.TabIndex = 16;
            this.lblImportDocumentExcludeFolders.Text = "Folders to exclude:";

            this.ctlImportDocumentExcludeFolders.Location = new System.Drawing.Point(150, 592);
            this.ctlImportDocumentExcludeFolders.Name = "ctlImportDocumentExcludeFolders";
            this.ctlImportDocumentExcludeFolders.Size = new System.Drawing.Size(230, 176);
            this.ctlImportDocumentExcludeFolders.TabIndex = 17;

            this.ctlImportDocumentIncludeFileTypes.Location = new System.Drawing.Point(150, 410);
            this.ctlImportDocumentIncludeFileTypes.Name = "ctlImportDocumentIncludeFileTypes";
            this.ctlImportDocumentIncludeFileTypes.Size = new System.Drawing.Size(230, 176);
            this.ctlImportDocumentIncludeFileTypes.TabIndex = 15;

            this.lblImportDocumentIncludeFileTypes.AutoSize = true;
            this.lblImportDocumentIncludeFileTypes.Location = new System.Drawing.Point(3, 436);
            this.lblImportDocumentIncludeFileTypes.Name = "lblImportDocumentIncludeFileTypes";
            this.lblImportDocumentIncludeFileTypes.Size = new System.Drawing.Size(115, 15);
            this.lblImportDocumentIncludeFileTypes.TabIndex = 14;
            this.lblImportDocumentIncludeFileTypes.Text = "File types to include:";

            this.ctlPreviewHandlerAssociationsText.Location = new System.Drawing.Point(150, 193);
            this.ctlPreviewHandlerAssociationsText.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.ctlPreviewHandlerAssociationsText.Name = "ctlPreviewHandlerAssociationsText";
            this.ctlPreviewHandlerAssociationsText.Size = new System.Drawing.Size(230, 176);
            this.ctlPreviewHandlerAssociationsText.TabIndex = 12;

            this.txtEmailBoxFolderName.Location = new System.Drawing.Point(150, 152);
            this.txtEmailBoxFolderName.MaxLength = 50;
            this.txtEmailBoxFolderName.Name = "txtEmailBoxFolderName";
            this.txtEmailBoxFolderName.Size = new System.Drawing.Size(230, 23);
            this.txtEmailBoxFolderName.TabIndex = 7;

            this.lblEmailBoxFolderName.AutoSize = true;
            this.lblEmailBoxFolderName.Location = new System.Drawing.Point(3, 155);
            this.lblEmailBoxFolderName.Name = "lblEmailBoxFolderName";
            this.lblEmailBoxFolderName.Size = new System.Drawing.Size(115, 15);
            this.lblEmailBoxFolderName.TabIndex = 6;
            this.lblEmailBoxFolderName.Text = "Default folder name:";

            this.lblBorderLayerName.AutoSize = true;
            this.lblBorderLayerName.Location = new System.Drawing.Point(3, 31);
            this.lblBorderLayerName.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.lblBorderLayerName.Name = "lblBorderLayerName";
            this.lblBorderLayerName.Size = new System.Drawing.Size(106, 15);
            this.lblBorderLayerName.TabIndex = 1;
            this.lblBorderLayerName.Text = "Border layer name:";

            this.lblPreviewHandlerAssociationsText.AutoSize = true;
            this.lblPreviewHandlerAssociationsText.Location = new System.Drawing.Point(3, 219);
            this.lblPreviewHandlerAssociationsText.Name = "lblPreviewHandlerAssociationsText";
            this.lblPreviewHandlerAssociationsText.Size = new System.Drawing.Size(83, 30);
            this.lblPreviewHandlerAssociationsText.TabIndex = 11;
            this.lblPreviewHandlerAssociationsText.Text = "File types to\r\ndisplay as text:";

            this.txtBorderLayerName.Location = new System.Drawing.Point(150, 28);
            this.txtBorderLayerName.MaxLength = 50;
            this.txtBorderLayerName.Name = "txtBorderLayerName";
            this.txtBorderLayerName.Size = new System.Drawing.Size(230, 23);
            this.txtBorderLayerName.TabIndex = 2;

            this.chkEnableSteelDetailerOptions.AutoSize = true;
            this.chkEnableSteelDetailerOptions.Location = new System.Drawing.Point(6, 94);
            this.chkEnableSteelDetailerOptions.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this.chkEnableSteelDetailerOptions.Name = "chkEnableSteelDetailerOptions";
            this.chkEnableSteelDetailerOptions.Size = new System.Drawing.Size(175, 19);
            this.chkEnableSteelDetailerOptions.TabIndex = 4;
            this.chkEnableSteelDetailerOptions.Text = "Enable Steel Detailer options";
            this.chkEnableSteelDetailerOptions.UseVisualStyleBackColor = true;

            this.chkEnableDwfOptions.AutoSize = true;
            this.chkEnableDwfOptions.Location = new System.Drawing.Point(6, 63);
            this.chkEnableDwfOptions.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this.chkEnableDwfOptions.Name = "chkEnableDwfOptions";
            this.chkEnableDwfOptions.Size = new System.Drawing.Size(132, 19);
            this.chkEnableDwfOptions.TabIndex = 3;
            this.chkEnableDwfOptions.Text = "Enable DWF options";
            this.toolTip.SetToolTip(this.chkEnableDwfOptions, resources.GetString("chkEnableDwfOptions.ToolTip"));
            this.chkEnableDwfOptions.UseVisualStyleBackColor = true;

            this.bindEmail.DataSource = typeof(Dravidor.Business.DisplayValueItem);
            this.bindPhone.DataSource = typeof(Dravidor.Business.DisplayValueItem);
            this.bindFax.DataSource = typeof(Dravidor.Business.DisplayValueItem);
            this.bindAddress.DataSource = typeof(Dravidor.Business.DisplayValueItem);

            // toolTip
            this.toolTip.AutoPopDelay = 7000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;

            // dragDroppers
            this.dragDropperSupersededFolder.AllowedFileTypes = new string[] { "\\" };
            this.dragDropperSupersededFolder.Control = this.txtSupersededFolder;
            this.dragDropperSupersededFolder.DropOnText = true;
            this.dragDropperIssueFolder.AllowedFileTypes = new string[] { "\\" };
            this.dragDropperIssueFolder.Control = this.txtIssueFolder;
            this.dragDropperIssueFolder.DropOnText = true;
            this.dragDropperReportFolder.AllowedFileTypes = new string[] { "\\" };
            this.dragDropperReportFolder.Control = this.txtJobReportFolder;
            this.dragDropperReportFolder.DropOnText = true;
            this.dragDropperProjectReportFolder.AllowedFileTypes = new string[] { "\\" };
            this.dragDropperProjectReportFolder.Control = this.txtProjectReportFolder;
            this.dragDropperProjectReportFolder.DropOnText = true;
            this.dragDropperStandardsFolder.AllowedFileTypes = new string[] { "\\" };
            this.dragDropperStandardsFolder.DropOnText = true;
            this.dragDropperJobStandardFolder.AllowedFileTypes = new string[] { "\\" };
            this.dragDropperJobStandardFolder.DropOnText = true;
            this.dragDropperStandardsStandardFolder.AllowedFileTypes = new string[] { "\\" };
            this.dragDropperStandardsStandardFolder.DropOnText = true;

            // tabControlPageSelector
            this.tabControlPageSelector.Dock = DockStyle.Fill;
            this.tabControlPageSelector.Location = new System.Drawing.Point(0, 12);
            this.tabControlPageSelector.Name = "tabControlPageSelector";
            this.tabControlPageSelector.RadioButtonPaddingLeft = 9;
            this.tabControlPageSelector.Size = new System.Drawing.Size(180, 628);
            this.tabControlPageSelector.TabControl = this.tabs;
            this.tabControlPageSelector.TabIndex = 1;

            // panel Left
            this.pnlLeft.Controls.Add(this.tabControlPageSelector);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.pnlLeft.Size = new System.Drawing.Size(180, 640);
            this.pnlLeft.TabIndex = 0;

            // panel Tabs
            this.pnlTabs.Controls.Add(this.tabs);
            this.pnlTabs.Dock = DockStyle.Fill;
            this.pnlTabs.Location = new System.Drawing.Point(180, 0);
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.pnlTabs.Size = new System.Drawing.Size(784, 640);
            this.pnlTabs.TabIndex = 1;

            // main form
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.MinimumSize = new System.Drawing.Size(480, 320);
            this.Name = "FormConfigurationEdit";
            this.ShowIcon = false;
            this.Text = "Configuration";

            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.tabs.ResumeLayout(false);
            this.tabDrawingRevision.ResumeLayout(false);
            this.pnlDrawingRevision.ResumeLayout(false);
            this.pnlDrawingRevision.PerformLayout();
            this.pnlConstructionNumeric.ResumeLayout(false);
            this.pnlConstructionNumeric.PerformLayout();
            this.pnlApprovalNumeric.ResumeLayout(false);
            this.pnlApprovalNumeric.PerformLayout();
            this.pnlNewRevsDefaultToCurrentType.ResumeLayout(false);
            this.pnlNewRevsDefaultToCurrentType.PerformLayout();
            this.pnlAsBuiltRevisions.ResumeLayout(false);
            this.pnlAsBuiltRevisions.PerformLayout();
            this.tabFolders.ResumeLayout(false);
            this.pnlFolders.ResumeLayout(false);
            this.pnlFolders.PerformLayout();
            this.tabOperators.ResumeLayout(false);
            this.pnlOperators.ResumeLayout(false);
            this.pnlOperators.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindVerifiedByOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDrawnByOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindCheckedByOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindApprovedByOperator)).EndInit();
            this.tabStatusDescriptions.ResumeLayout(false);
            this.pnlStatusDescriptions.ResumeLayout(false);
            this.pnlStatusDescriptions.PerformLayout();
            this.tabCustomProperties.ResumeLayout(false);
            this.pnlCustomProperties.ResumeLayout(false);
            this.pnlCustomProperties.PerformLayout();

            this.tabIssuesOut.ResumeLayout(false);
            this.pnlEmail.ResumeLayout(false);
            this.pnlEmail.PerformLayout();

            this.tabCompanyLogo.ResumeLayout(false);

            this.pnlReports.ResumeLayout(false);
            this.pnlReports.PerformLayout();

            this.tabMiscellaneous.ResumeLayout(false);
            this.pnlMiscellaneous.ResumeLayout(false);
            this.pnlMiscellaneous.PerformLayout();

            ((System.ComponentModel.ISupportInitialize)(this.bindEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindFax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindAddress)).EndInit();

            this.pnlLeft.ResumeLayout(false);
            this.pnlTabs.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

using Microsoft.Office.Core;

namespace RalnoVel.TelriRex.ExcelAddIn
{
    partial class Ribbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //--------------------------------------------------------------------------------------------------

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabAddIns = this.Factory.CreateRibbonTab();
            this.grpDocuments = this.Factory.CreateRibbonGroup();
            this.btnFileDocument = this.Factory.CreateRibbonButton();
            this.btnFileRevision = this.Factory.CreateRibbonButton();
            this.btnRevUp = this.Factory.CreateRibbonButton();
            this.btnEdit = this.Factory.CreateRibbonButton();
            this.btnRenumber = this.Factory.CreateRibbonButton();
            this.grpFields = this.Factory.CreateRibbonGroup();
            this.btnInsertField = this.Factory.CreateRibbonButton();
            this.btnUpdateFields = this.Factory.CreateRibbonButton();
            this.grpPDF = this.Factory.CreateRibbonGroup();
            this.btnSavePdf = this.Factory.CreateRibbonButton();
            this.boxPDF = this.Factory.CreateRibbonBox();
            this.chkPdfOnSave = this.Factory.CreateRibbonCheckBox();
            this.chkPdfOnClose = this.Factory.CreateRibbonCheckBox();
            this.grpDatabase = this.Factory.CreateRibbonGroup();
            this.btnConnectToDatabase = this.Factory.CreateRibbonButton();
            this.tabTelriRex = this.Factory.CreateRibbonTab();
            this.grpTemplates = this.Factory.CreateRibbonGroup();
            this.btnNewDocumentFromTemplate = this.Factory.CreateRibbonButton();
            this.btnSaveAsTemplate = this.Factory.CreateRibbonButton();
            this.tabAddIns.SuspendLayout();
            this.grpDocuments.SuspendLayout();
            this.grpFields.SuspendLayout();
            this.grpPDF.SuspendLayout();
            this.boxPDF.SuspendLayout();
            this.grpDatabase.SuspendLayout();
            this.tabTelriRex.SuspendLayout();
            this.grpTemplates.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAddIns
            // 
            this.tabAddIns.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tabAddIns.Label = "TabAddIns";
            this.tabAddIns.Name = "tabAddIns";
            // 
            // grpDocuments
            // 
            this.grpDocuments.Items.Add(this.btnFileDocument);
            this.grpDocuments.Items.Add(this.btnFileRevision);
            this.grpDocuments.Items.Add(this.btnRevUp);
            this.grpDocuments.Items.Add(this.btnEdit);
            this.grpDocuments.Items.Add(this.btnRenumber);
            this.grpDocuments.Label = "Documents";
            this.grpDocuments.Name = "grpDocuments";
            // 
            // btnFileDocument
            // 
            this.btnFileDocument.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            this.btnFileDocument.Label = "File document";
            this.btnFileDocument.Name = "btnFileDocument";
            this.btnFileDocument.ScreenTip = "File document to TelriRex";
            this.btnFileDocument.ShowImage = true;
            this.btnFileDocument.SuperTip = "File this workbook in a document collection in the TelriRex database.";
            this.btnFileDocument.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.FileDocument);
            // 
            // btnFileRevision
            // 
            this.btnFileRevision.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            this.btnFileRevision.Label = "File revision";
            this.btnFileRevision.Name = "btnFileRevision";
            this.btnFileRevision.ScreenTip = "File document as new revision";
            this.btnFileRevision.ShowImage = true;
            this.btnFileRevision.SuperTip = "File this workbook as a new revision for an existing document record and supersed" +
    "es the current file.";
            this.btnFileRevision.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.FileRevision);
            // 
            // btnRevUp
            // 
            this.btnRevUp.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            this.btnRevUp.Label = "Rev up";
            this.btnRevUp.Name = "btnRevUp";
            this.btnRevUp.ScreenTip = "Rev up this document";
            this.btnRevUp.ShowImage = true;
            this.btnRevUp.SuperTip = "Creates a new revision record for the workbook and supersedes the current file.";
            this.btnRevUp.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.RevUp);
            // 
            // btnEdit
            // 
            this.btnEdit.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            this.btnEdit.Label = "Edit";
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.ScreenTip = "Edit the document record";
            this.btnEdit.ShowImage = true;
            this.btnEdit.SuperTip = "Edit this document\'s properties stored in the TelriRex database.";
            this.btnEdit.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Edit);
            // 
            // btnRenumber
            // 
            this.btnRenumber.Label = "Renumber";
            this.btnRenumber.Name = "btnRenumber";
            this.btnRenumber.ScreenTip = "Renumber document";
            this.btnRenumber.ShowImage = true;
            this.btnRenumber.SuperTip = "Renumber the document, rename the file and optionally move it to a new folder.";
            this.btnRenumber.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Renumber);
            // 
            // grpFields
            // 
            this.grpFields.Items.Add(this.btnInsertField);
            this.grpFields.Items.Add(this.btnUpdateFields);
            this.grpFields.Label = "Fields";
            this.grpFields.Name = "grpFields";
            // 
            // btnInsertField
            // 
            this.btnInsertField.Label = "Insert field";
            this.btnInsertField.Name = "btnInsertField";
            this.btnInsertField.ScreenTip = "Insert TelriRex field";
            this.btnInsertField.ShowImage = true;
            this.btnInsertField.SuperTip = "Insert a TelriRex document property as a field, which will automatically update" +
    ".";
            this.btnInsertField.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.InsertField);
            // 
            // btnUpdateFields
            // 
            this.btnUpdateFields.Label = "Update all fields";
            this.btnUpdateFields.Name = "btnUpdateFields";
            this.btnUpdateFields.ScreenTip = "Update all TelriRex fields";
            this.btnUpdateFields.ShowImage = true;
            this.btnUpdateFields.SuperTip = "Refreshes all documenty property fields with their values from the TelriRex dat" +
    "abase.";
            this.btnUpdateFields.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.UpdateAllFields);
            // 
            // grpPDF
            // 
            this.grpPDF.Items.Add(this.btnSavePdf);
            this.grpPDF.Items.Add(this.boxPDF);
            this.grpPDF.Label = "PDF";
            this.grpPDF.Name = "grpPDF";
            // 
            // btnSavePdf
            // 
            this.btnSavePdf.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            this.btnSavePdf.Label = "Save as PDF";
            this.btnSavePdf.Name = "btnSavePdf";
            this.btnSavePdf.ScreenTip = "Save as PDF";
            this.btnSavePdf.ShowImage = true;
            this.btnSavePdf.SuperTip = "Saves the current workbook, including all sheets, as a PDF.";
            this.btnSavePdf.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SavePdf);
            // 
            // boxPDF
            // 
            this.boxPDF.BoxStyle = Microsoft.Office.Tools.Ribbon.RibbonBoxStyle.Vertical;
            this.boxPDF.Items.Add(this.chkPdfOnSave);
            this.boxPDF.Items.Add(this.chkPdfOnClose);
            this.boxPDF.Name = "boxPDF";
            // 
            // chkPdfOnSave
            // 
            this.chkPdfOnSave.Label = "PDF on save";
            this.chkPdfOnSave.Name = "chkPdfOnSave";
            this.chkPdfOnSave.ScreenTip = "PDF on save";
            this.chkPdfOnSave.SuperTip = "Save this workbook as a PDF each time it is saved.";
            this.chkPdfOnSave.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.PdfOnSave);
            // 
            // chkPdfOnClose
            // 
            this.chkPdfOnClose.Label = "PDF on close";
            this.chkPdfOnClose.Name = "chkPdfOnClose";
            this.chkPdfOnClose.ScreenTip = "PDF on close";
            this.chkPdfOnClose.SuperTip = "Save this workbook as a PDF when the file is closed.";
            this.chkPdfOnClose.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.PdfOnClose);
            // 
            // grpDatabase
            // 
            this.grpDatabase.Items.Add(this.btnConnectToDatabase);
            this.grpDatabase.Label = "Database";
            this.grpDatabase.Name = "grpDatabase";
            // 
            // btnConnectToDatabase
            // 
            this.btnConnectToDatabase.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            this.btnConnectToDatabase.Label = "Connect to database";
            this.btnConnectToDatabase.Name = "btnConnectToDatabase";
            this.btnConnectToDatabase.ScreenTip = "Connect to TelriRex database";
            this.btnConnectToDatabase.ShowImage = true;
            this.btnConnectToDatabase.SuperTip = "Select a TelriRex database to connect to.";
            this.btnConnectToDatabase.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ConnectToDatabase);
            // 
            // tabTelriRex
            // 
            this.tabTelriRex.Groups.Add(this.grpDocuments);
            this.tabTelriRex.Groups.Add(this.grpPDF);
            this.tabTelriRex.Groups.Add(this.grpTemplates);
            this.tabTelriRex.Groups.Add(this.grpFields);
            this.tabTelriRex.Groups.Add(this.grpDatabase);
            this.tabTelriRex.Label = "TelriRex";
            this.tabTelriRex.Name = "tabTelriRex";
            // 
            // grpTemplates
            // 
            this.grpTemplates.Items.Add(this.btnNewDocumentFromTemplate);
            this.grpTemplates.Items.Add(this.btnSaveAsTemplate);
            this.grpTemplates.Label = "Templates";
            this.grpTemplates.Name = "grpTemplates";
            // 
            // btnNewDocumentFromTemplate
            // 
            this.btnNewDocumentFromTemplate.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            this.btnNewDocumentFromTemplate.Label = "New document from template";
            this.btnNewDocumentFromTemplate.Name = "btnNewDocumentFromTemplate";
            this.btnNewDocumentFromTemplate.ScreenTip = "New document from template";
            this.btnNewDocumentFromTemplate.ShowImage = true;
            this.btnNewDocumentFromTemplate.SuperTip = "Create a new workbook based on a TelriRex document template.";
            this.btnNewDocumentFromTemplate.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.NewDocumentFromTemplate);
            // 
            // btnSaveAsTemplate
            // 
            this.btnSaveAsTemplate.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            this.btnSaveAsTemplate.Label = "Save as template";
            this.btnSaveAsTemplate.Name = "btnSaveAsTemplate";
            this.btnSaveAsTemplate.ScreenTip = "Save as template";
            this.btnSaveAsTemplate.ShowImage = true;
            this.btnSaveAsTemplate.SuperTip = "Save the current workbook to TelriRex as a template, which can be used to quick" +
    "ly create new documents in the future.";
            this.btnSaveAsTemplate.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SaveAsTemplate);
            // 
            // Ribbon
            // 
            this.Name = "Ribbon";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.tabAddIns);
            this.Tabs.Add(this.tabTelriRex);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon_Load);
            this.tabAddIns.ResumeLayout(false);
            this.tabAddIns.PerformLayout();
            this.grpDocuments.ResumeLayout(false);
            this.grpDocuments.PerformLayout();
            this.grpFields.ResumeLayout(false);
            this.grpFields.PerformLayout();
            this.grpPDF.ResumeLayout(false);
            this.grpPDF.PerformLayout();
            this.boxPDF.ResumeLayout(false);
            this.boxPDF.PerformLayout();
            this.grpDatabase.ResumeLayout(false);
            this.grpDatabase.PerformLayout();
            this.tabTelriRex.ResumeLayout(false);
            this.tabTelriRex.PerformLayout();
            this.grpTemplates.ResumeLayout(false);
            this.grpTemplates.PerformLayout();
            this.ResumeLayout(false);

        }
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal Ribbon Ribbon
        {
            get { return this.GetRibbon<Ribbon>(); }
        }

        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory)
            : base(factory)
        {
        }
    }
}

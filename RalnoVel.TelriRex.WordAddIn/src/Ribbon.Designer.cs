using System;
using System.Runtime.CompilerServices;
using Dravidor.Office;

namespace RalnoVel.TelriRex.WordAddIn
{
	public partial class Ribbon : Microsoft.Office.Tools.Ribbon.RibbonBase
	{
	    internal Microsoft.Office.Tools.Ribbon.RibbonTab tabAddIns;
	    internal Microsoft.Office.Tools.Ribbon.RibbonTab tabTelriRex;
	    internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpDocuments;
	    internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpPDF;
	    internal Microsoft.Office.Tools.Ribbon.RibbonBox boxPDF;
	    internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox chkPdfOnSave;
	    internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox chkPdfOnClose;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpDatabase;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpFields;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpTemplates;

        private System.ComponentModel.IContainer components = null;
	    
	    public Ribbon() : base(Globals.Factory.GetRibbonFactory())
		{
			this.InitializeComponent();
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support, do not modify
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
            this.btnToggleFieldCodes = this.Factory.CreateRibbonButton();
            this.btnSaveAsTemplate = this.Factory.CreateRibbonButton();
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
            this.btnFileDocument.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnFileDocument.Label = "File document";
            this.btnFileDocument.Name = "btnFileDocument";
            this.btnFileDocument.ScreenTip = "File document to TelriRex";
            this.btnFileDocument.ShowImage = true;
            this.btnFileDocument.SuperTip = "File this document in a document collection in the TelriRex database.";
            this.btnFileDocument.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.FileDocument);
            // 
            // btnFileRevision
            // 
            this.btnFileRevision.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnFileRevision.Label = "File revision";
            this.btnFileRevision.Name = "btnFileRevision";
            this.btnFileRevision.ScreenTip = "File document as new revision";
            this.btnFileRevision.ShowImage = true;
            this.btnFileRevision.SuperTip = "File this document as a new revision for an existing document record and supersed" +
    "es the current file.";
            this.btnFileRevision.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.FileRevision);
            // 
            // btnRevUp
            // 
            this.btnRevUp.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnRevUp.Label = "Rev up";
            this.btnRevUp.Name = "btnRevUp";
            this.btnRevUp.ScreenTip = "Rev up this document";
            this.btnRevUp.ShowImage = true;
            this.btnRevUp.SuperTip = "Create a new revision record for the document and supersedes the current file.";
            this.btnRevUp.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.RevUp);
            // 
            // btnEdit
            // 
            this.btnEdit.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnEdit.Label = "Edit";
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.ScreenTip = "Edit document record";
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
            this.grpFields.Items.Add(this.btnToggleFieldCodes);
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
            this.btnUpdateFields.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.UpdateFields);
            // 
            // btnToggleFieldCodes
            // 
            this.btnToggleFieldCodes.Label = "Toggle field codes";
            this.btnToggleFieldCodes.Name = "btnToggleFieldCodes";
            this.btnToggleFieldCodes.ScreenTip = "Toggle field codes";
            this.btnToggleFieldCodes.ShowImage = true;
            this.btnToggleFieldCodes.SuperTip = "If field codes are visible, they will be hidden, and field values will be displayed. " +
    "If field values are displayed, field codes will be shown instead.";
            this.btnToggleFieldCodes.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ToggleFieldCodes);
            // 
            // btnSaveAsTemplate
            // 
            this.btnSaveAsTemplate.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnSaveAsTemplate.Label = "Save as template";
            this.btnSaveAsTemplate.Name = "btnSaveAsTemplate";
            this.btnSaveAsTemplate.ScreenTip = "Save as template";
            this.btnSaveAsTemplate.ShowImage = true;
            this.btnSaveAsTemplate.SuperTip = "Save the current document to TelriRex as a template, which can be used to quic" +
    "kly create new documents in the future.";
            this.btnSaveAsTemplate.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SaveAsTemplate);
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
            this.btnSavePdf.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnSavePdf.Label = "Save as PDF";
            this.btnSavePdf.Name = "btnSavePdf";
            this.btnSavePdf.ScreenTip = "Save as PDF";
            this.btnSavePdf.ShowImage = true;
            this.btnSavePdf.SuperTip = "Save the current document as a PDF.";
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
            this.chkPdfOnSave.SuperTip = "Save this document as a PDF each time the it is saved.";
            this.chkPdfOnSave.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.PDFOnSave);
            // 
            // chkPdfOnClose
            // 
            this.chkPdfOnClose.Label = "PDF on close";
            this.chkPdfOnClose.Name = "chkPdfOnClose";
            this.chkPdfOnClose.ScreenTip = "PDF on close";
            this.chkPdfOnClose.SuperTip = "Save this document as a PDF when the file is closed.";
            this.chkPdfOnClose.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.PDFOnClose);
            // 
            // grpDatabase
            // 
            this.grpDatabase.Items.Add(this.btnConnectToDatabase);
            this.grpDatabase.Label = "Database";
            this.grpDatabase.Name = "grpDatabase";
            // 
            // btnConnectToDatabase
            // 
            this.btnConnectToDatabase.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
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
            this.btnNewDocumentFromTemplate.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnNewDocumentFromTemplate.Label = "New document from template";
            this.btnNewDocumentFromTemplate.Name = "btnNewDocumentFromTemplate";
            this.btnNewDocumentFromTemplate.ScreenTip = "New document from template";
            this.btnNewDocumentFromTemplate.ShowImage = true;
            this.btnNewDocumentFromTemplate.SuperTip = "Create a new document based on a TelriRex document template.";
            this.btnNewDocumentFromTemplate.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.NewDocumentFromTemplate);
            // 
            // Ribbon
            // 
            this.Name = "Ribbon";
            this.RibbonType = "Microsoft.Word.Document";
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
		#endregion
        
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnFileDocument;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnFileRevision;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnRevUp;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnRenumber;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnEdit;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSavePdf;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnNewDocumentFromTemplate;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSaveAsTemplate;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnInsertField;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnUpdateFields;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnToggleFieldCodes;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnConnectToDatabase;
        
        public static Microsoft.Office.Core.IRibbonUI Current { get; private set; }
        
        public static Microsoft.Office.Interop.Word.Document GetActiveDocument()
        {
            try
            {
                var app = Globals.ThisAddIn.Application;
                if (app.Documents.Count > 0) return app.ActiveDocument;
            }
            catch (System.Exception err)
            {
                err.Dump();
            }
            return null;
        }
        
        /// <summary>
        /// Keeps the ribbon shown by Word and follows the active document from then on.
        /// </summary>
        private void Ribbon_Load(object sender, Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs e)
        {
            Current = e.RibbonUI;
            Globals.ThisAddIn.Application.DocumentChange += OnDocumentChange;
        }

        private void OnDocumentChange()
        {
	        RefreshPdfOptions();
        }
        
        private void FileDocument(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
	        WindowsUI.OfficeDocumentFiler.FileNewDocumentAsync(Office.OfficeDocumentApplications.GetWordDocumentApplication(), GetActiveDocument());
        }
        
        private void FileRevision(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
	        WindowsUI.OfficeDocumentFiler.FileNewRevision(Office.OfficeDocumentApplications.GetWordDocumentApplication(), GetActiveDocument());
        }
        
        private void RevUp(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
	        WindowsUI.OfficeDocumentFiler.RevUp(Office.OfficeDocumentApplications.GetWordDocumentApplication(), GetActiveDocument());
        }
        
        private void Edit(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
	        WindowsUI.OfficeDocumentFiler.EditDocumentDetails(Office.OfficeDocumentApplications.GetWordDocumentApplication(), GetActiveDocument());
        }
		
        private void Renumber(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try
            {
                var document = GetActiveDocument();
                if (document == null) return;
                var wdapp = Office.OfficeDocumentApplications.GetWordDocumentApplication();

                var id = document.GetCustomGuidProperty("CT_DocumentId");
                if (id.HasValue && RalnoVel.TelriRex.DocumentManagement.Document.Exists(id.Value))
                {
                    WindowsUI.OfficeDocumentRenumberer.Renumber(wdapp, document, id.Value);
                }
            }
            catch(System.Exception err) { Dravidor.Windows.FormMessage.ShowError(err); }
        }

        public void RefreshPdfOptions(Microsoft.Office.Interop.Word.Document document = null)
        {
            if (document == null) document = GetActiveDocument();
            if (document != null)
            {
                chkPdfOnSave.Checked = document.GetCustomBoolProperty("CT_PdfOnSave") == true;
                chkPdfOnClose.Checked = document.GetCustomBoolProperty("CT_PdfOnClose") == true;
            }
        }

        private void SavePdf(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
	        WindowsUI.OfficeDocumentFiler.SavePdf(Office.OfficeDocumentApplications.GetWordDocumentApplication(), GetActiveDocument());
        }

        private void PDFOnSave(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            var document = GetActiveDocument();
            if (document == null) return;
            document.SetCustomBoolProperty("CT_PdfOnSave", chkPdfOnSave.Checked);
        }

        private void PDFOnClose(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            var document = GetActiveDocument();
            if (document == null) return;
            document.SetCustomBoolProperty("CT_PdfOnClose", chkPdfOnClose.Checked);
        }

        
        private void NewDocumentFromTemplate(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // Must sign-in first
            if (!WindowsUI.OperatorHelper.LogIn(true)) return;

            // Show the form to select which template the new document will be based on
            var form = new WindowsUI.FormDocumentTemplateSelect((int)Business.ApplicationType.Word);
            if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            var template = form.Selected;
            if (template == null) return;

            // Create a new Word document from the selected template
            Dravidor.Windows.ProcessHelper.TryStart(template.FilePath);
        }

        
        private void SaveAsTemplate(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // Must sign-in first
            if (!WindowsUI.OperatorHelper.LogIn(true)) return;

            // Show the form to create the new template
            var form = new WindowsUI.FormDocumentTemplateEdit(Business.ApplicationType.Word);
            if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            var template = form.DocumentTemplate;

            try
            {
                var document = GetActiveDocument();
                if (document != null)
                {
                    // Clear clear the document of managed properties before saving it as the template
                    Office.OfficeField.ClearAllWordProperties(document);
                    document.SaveAs(template.FilePath, Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatXMLTemplate);
                }
            }
            catch (System.Exception err)
            {
                Dravidor.Windows.FormMessage.ShowError(err);
            }
        }


        private void InsertField(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            var document = GetActiveDocument();
            var wdapp = Office.OfficeDocumentApplications.GetWordDocumentApplication();
            var documentRevision = wdapp.GetDocumentRevision(document);
            if (documentRevision == null)
            {
                var form = new WindowsUI.FormDocumentFieldTypeSelect();
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
                var selected = form.Selected;
                if (selected == null) return;
                Office.OfficeField.InsertFieldAtCursor(document, selected.Type, null);
            }
            else
            {
                var revision = documentRevision.Document;
                if (!WindowsUI.OfficeDocumentFiler.CanUpdateFields(wdapp, document, revision)) return;
                // Show the form to enable the field type and value to be selected
                var form = new WindowsUI.FormDocumentPropertyValueSelect(revision);
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
                var selected = form.Selected;
                if (selected == null) return;
                Office.OfficeField.InsertFieldAtCursor(document, selected.Type, selected.Value);
            }
        }
        
        private void UpdateFields(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try
            {
                var document = GetActiveDocument();
                var wdapp = Office.OfficeDocumentApplications.GetWordDocumentApplication();
                RalnoVel.TelriRex.DocumentManagement.Document revision = null;
                var documentRevision = wdapp.GetDocumentRevision(document);
                if (documentRevision != null) revision = documentRevision.Document;
                if (!WindowsUI.OfficeDocumentFiler.CanUpdateFields(wdapp, document, revision)) return;
                wdapp.UpdateAllFields(document, revision, documentRevision);
            }
            catch (System.Exception err)
            {
                Dravidor.Windows.FormMessage.ShowError(err);
            }
        }


        private void ToggleFieldCodes(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
	        var view = Globals.ThisAddIn.Application.ActiveWindow.View;
	        view.ShowFieldCodes = !view.ShowFieldCodes;
        }
        	    
        private void ConnectToDatabase(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            WindowsUI.CtUIHelper.SelectConnectionStringAndConnectToDatabase(false, true);
        }
		
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
		internal Ribbon Ribbon
		{
			get { return this.GetRibbon<Ribbon>(); }
		}

		internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory) : base(factory)
		{
		}
	}
}

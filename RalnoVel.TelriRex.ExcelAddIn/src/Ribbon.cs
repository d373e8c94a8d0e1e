/*
 * Ribbon handlers that act on the active workbook. Each button gets the workbook from
 * GetActiveWorkbook and passes it, usually with the Excel document application, to the filing,
 * renumbering, PDF, template and field helpers. Ribbon_Load keeps the ribbon UI in the static
 * Current and subscribes to workbook activation, so the two PDF check boxes always show the flags
 * stored as custom properties of the workbook that just became active. Clicking a check box writes
 * its flag back to the active workbook. Several handlers catch failures and show them in an error
 * message, so the exception does not reach Excel.
 */
using System;
using System.Reflection;
using Microsoft.Office.Interop.Excel;
using Dravidor.Office;
using RalnoVel.TelriRex.Office;
using RalnoVel.TelriRex.WindowsUI;

using DocumentProperties = RalnoVel.TelriRex.DocumentManagement.Document;

namespace RalnoVel.TelriRex.ExcelAddIn
{
    public partial class Ribbon
    {
        /// <summary>
        /// Holds the ribbon UI captured by Ribbon_Load; it stays null until Load has run.
        /// </summary>
        public static Microsoft.Office.Core.IRibbonUI Current { get; private set; }

        /// <summary>
        /// Returns null in two cases: when no workbook is open, and when the COM lookup throws (the
        /// exception is dumped first). Callers therefore receive null rather than an exception.
        /// </summary>
        public static Workbook GetActiveWorkbook()
        {
            try
            {
                Application application = Globals.ThisAddIn.Application;

                // Count is checked before ActiveWorkbook is read, so an application with no open
                // workbooks yields null here.
                if (application.Workbooks.Count > 0)
                    return application.ActiveWorkbook;
            }
            catch (Exception ex)
            {
                ex.Dump();
            }

            return null;
        }

        /// <summary>
        /// Keeps the ribbon shown by Excel and follows the active workbook from then on.
        /// </summary>
        private void Ribbon_Load(object sender, Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs e)
        {
            Current = e.RibbonUI;
            // From here on, every workbook activation refreshes the PDF check boxes from that
            // workbook's own properties.
            Globals.ThisAddIn.Application.WorkbookActivate += OnWorkbookActivate;
        }

        private void OnWorkbookActivate(Workbook workbook)
        {
            RefreshPdfOptions(workbook);
        }

        #region Document

        private void FileDocument(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            OfficeDocumentFiler.FileNewDocumentAsync(OfficeDocumentApplications.GetExcelDocumentApplication(), GetActiveWorkbook());
        }

        private void FileRevision(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            OfficeDocumentFiler.FileNewRevision(OfficeDocumentApplications.GetExcelDocumentApplication(), GetActiveWorkbook());
        }

        private void RevUp(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            OfficeDocumentFiler.RevUp(OfficeDocumentApplications.GetExcelDocumentApplication(), GetActiveWorkbook());
        }

        private void Edit(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            OfficeDocumentFiler.EditDocumentDetails(OfficeDocumentApplications.GetExcelDocumentApplication(), GetActiveWorkbook());
        }

        private void Renumber(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try
            {
	            Workbook workbook = Ribbon.GetActiveWorkbook();

	            if (workbook == null)
	                return;

	            ExcelDocumentApplication officeApplication = OfficeDocumentApplications.GetExcelDocumentApplication();

	            if (officeApplication == null)
	                return;

	            // Renumbering needs the CT_DocumentId custom property and a matching document
	            // record. A workbook that lacks either returns silently, with no message.
	            Guid? documentId = workbook.GetCustomGuidProperty("CT_DocumentId");

	            if (documentId != null)
	            {
	                // The nullable id is cast to Guid only after the null test above, so the cast
	                // cannot fail here.
	                if (DocumentProperties.Exists((Guid)documentId))
	                    OfficeDocumentRenumberer.Renumber(officeApplication, workbook, (Guid)documentId);
	            }
            }
            catch (Exception ex)
            {
                Dravidor.Windows.FormMessage.ShowError(ex);
            }
        }

        private void SavePdf(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            OfficeDocumentFiler.SavePdf(OfficeDocumentApplications.GetExcelDocumentApplication(), GetActiveWorkbook());
        }

        private void PdfOnSave(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // The check box state is stored on the workbook, not in the ribbon. It follows the
            // workbook through saves and is read back by RefreshPdfOptions whenever the workbook
            // is activated.
            Workbook workbook = GetActiveWorkbook();
            if (workbook == null) return;
            workbook.SetCustomBoolProperty("CT_PdfOnSave", this.chkPdfOnSave.Checked);
        }

        private void PdfOnClose(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Workbook workbook = GetActiveWorkbook();
            if (workbook == null) return;
            workbook.SetCustomBoolProperty("CT_PdfOnClose", this.chkPdfOnClose.Checked);
        }

        /// <summary>
        /// Defaults to the active workbook when none is passed, as when called from outside the
        /// activation event. If that lookup throws, the check boxes are left unchanged.
        /// </summary>
        public void RefreshPdfOptions(Workbook workbook = null)
        {
            if (workbook == null)
            {
                try
                {
                    workbook = GetActiveWorkbook();
                }
                catch (Exception ex)
                {
                    ex.Dump();
                    return;
                }
            }

            bool? savePdf = workbook.GetCustomBoolProperty("CT_PdfOnSave");
            // A missing property (null) and a stored false both clear the box; only a stored true
            // checks it. For example, null gives false && ..., which is unchecked.
            this.chkPdfOnSave.Checked = savePdf != null && (bool)savePdf;

            bool? closePdf = workbook.GetCustomBoolProperty("CT_PdfOnClose");
            this.chkPdfOnClose.Checked = closePdf != null && (bool)closePdf;
        }

        private void NewDocumentFromTemplate(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // Both template actions require a successful log-in first; if LogIn returns false,
            // nothing else happens.
            if (!OperatorHelper.LogIn(true))
                return;

            // The picker is limited to Excel templates by passing the Excel application type as an
            // int.
            FormDocumentTemplateSelect form = new FormDocumentTemplateSelect((int)RalnoVel.TelriRex.Business.ApplicationType.Excel);

            if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            RalnoVel.TelriRex.Business.DocumentTemplateInfo documentTemplateInfo = form.Selected;

            if (documentTemplateInfo == null)
                return;

            // The template is opened by handing its file path to ProcessHelper.TryStart, not
            // through this Application object.
            Dravidor.Windows.ProcessHelper.TryStart(documentTemplateInfo.FilePath);
        }

        private void SaveAsTemplate(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            if (!OperatorHelper.LogIn(true))
                return;

            // The form supplies the DocumentTemplate, whose FilePath becomes the save target
            // below.
            FormDocumentTemplateEdit form = new FormDocumentTemplateEdit(RalnoVel.TelriRex.Business.ApplicationType.Excel);

            if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            RalnoVel.TelriRex.Business.DocumentTemplate documentTemplate = form.DocumentTemplate;

            try
            {
                Workbook workbook = GetActiveWorkbook();

                if (workbook != null)
                {
                    //  Clear any metadata
                    OfficeField.ClearAllWorkbookProperties(workbook);

                    // Properties are cleared before this call, so the template file carries none
                    // of the document's metadata. The workbook is saved in Open XML template
                    // format with its access mode unchanged. After SaveAs, the open workbook
                    // refers to the template path rather than the original file.
                    workbook.SaveAs(documentTemplate.FilePath, XlFileFormat.xlOpenXMLTemplate, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                            XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
            }
            catch (Exception ex)
            {
                Dravidor.Windows.FormMessage.ShowError(ex);
            }
        }

        #endregion  //  Document

        #region Fields

        /// <summary>
        /// Makes the active cell a field: a defined name of the field (a further one of the same field
        /// gets an instance suffix, e.g. "Title1.2"), holding the document's value, which Update all
        /// fields refreshes. A workbook that is not filed gets an empty field of the type picked.
        /// </summary>
        private void InsertField(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try
            {
                Workbook workbook = Ribbon.GetActiveWorkbook();
                if (workbook == null)
                    return;

                ExcelDocumentApplication officeApplication = OfficeDocumentApplications.GetExcelDocumentApplication();
                RalnoVel.TelriRex.Business.DocumentRevision documentRevision = officeApplication.GetDocumentRevision(workbook);

                RalnoVel.TelriRex.DocumentManagement.DocumentFieldType fieldType;
                object value = null;
                // Without a filed revision there are no values to offer, so the user only picks a
                // field type and the field gets a null value. A filed workbook must first pass
                // CanUpdateFields, and then the user picks a property together with its current
                // value.
                if (documentRevision == null)
                {
                    FormDocumentFieldTypeSelect form = new FormDocumentFieldTypeSelect();
                    if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK || form.Selected == null)
                        return;
                    fieldType = form.Selected.Type;
                }
                else
                {
                    DocumentProperties documentProperties = documentRevision.Document;
                    if (!OfficeDocumentFiler.CanUpdateFields(officeApplication, workbook, documentProperties))
                        return;

                    FormDocumentPropertyValueSelect form = new FormDocumentPropertyValueSelect(documentProperties);
                    if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK || form.Selected == null)
                        return;
                    fieldType = form.Selected.Type;
                    value = form.Selected.Value;
                }

                // The workbook's existing fields are collected first, so AddNewField sees them
                // when it forms the new field's range name.
                ExcelFieldsDictionary excelFields = new ExcelFieldsDictionary();
                excelFields.BuildAll(workbook);
                ExcelField excelField = excelFields.AddNewField(fieldType, null, ExcelStorageType.Name, value);
                // The field is anchored to whatever cell is active when the button is clicked.
                Range cell = workbook.Application.ActiveCell;
                // The workbook-level Name links the range name to that cell. StoreFieldName then
                // records the field's details on the Name, so Update all fields can find the field
                // again later.
                Name name = workbook.Names.Add(excelField.RangeName, cell);
                ExcelFieldsDictionary.StoreFieldName(name, excelField);
            }
            catch (Exception ex)
            {
                Dravidor.Windows.FormMessage.ShowError(ex);
            }
        }

        private void UpdateAllFields(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try
            {
                Workbook workbook = Ribbon.GetActiveWorkbook();

                ExcelDocumentApplication officeApplication = OfficeDocumentApplications.GetExcelDocumentApplication();

                DocumentProperties documentProperties = null;

                // Unlike InsertField, an unfiled workbook is not handled separately here.
                // documentRevision and documentProperties stay null and are passed on, and
                // CanUpdateFields decides whether the update proceeds.
                RalnoVel.TelriRex.Business.DocumentRevision documentRevision = officeApplication.GetDocumentRevision(workbook);

                if (documentRevision != null)
                    documentProperties = documentRevision.Document;

                if (!OfficeDocumentFiler.CanUpdateFields(officeApplication, workbook, documentProperties))
                    return;

                // All fields in the workbook are refreshed in one call, using the document record
                // and revision found above.
                officeApplication.UpdateAllFields(workbook, documentProperties, documentRevision);
            }
            catch (Exception ex)
            {
                Dravidor.Windows.FormMessage.ShowError(ex);
            }
        }

        #endregion  //  Fields

        #region Database

        private void ConnectToDatabase(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            CtUIHelper.SelectConnectionStringAndConnectToDatabase(false, true);
        }

        #endregion  //  Database
    }
}

/*
 * Ribbon button and checkbox handlers that act on Excel's active workbook, passing it to the
 * shared document, field, PDF and template helpers. GetActiveWorkbook is the common entry point
 * and yields null when no workbook is open or the Excel call throws. The two PDF checkboxes have
 * no state of their own: each click writes a boolean custom property into the active workbook, and
 * RefreshPdfOptions reads those properties back whenever a workbook is activated. Most handlers
 * that do several steps catch exceptions and show them to the user, while the single-call handlers
 * leave error handling to the helper they call.
 */
using System;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Office;
using RalnoVel.TelriRex.WindowsUI;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Ribbon;
using Office = Microsoft.Office.Interop.Excel;
using Dravidor.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Office;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.ExcelAddIn
{
    public partial class Ribbon
    {


        //--------------------------------------------------------------------------------------------------

        public static Workbook GetActiveWorkbook()
        {
            // Callers get null in two cases, no open workbooks or an exception from the interop
            // call (logged through Dump), so every caller has to cope with null.
            try
            {
                var excel = Globals.ThisAddIn.Application;
                // The count check means ActiveWorkbook is only read when at least one workbook is
                // open.
                if (excel.Workbooks.Count > 0)
                    return excel.ActiveWorkbook;
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
            return null;
        }

        //--------------------------------------------------------------------------------------------------

        private void OnWorkbookActivate(Workbook workbook)
        {
            // PDF options live in each workbook's properties, so the checkboxes must be reloaded
            // whenever another workbook becomes active.
            RefreshPdfOptions(workbook);
        }

        //--------------------------------------------------------------------------------------------------
        // TelriRex Ribbon
        //--------------------------------------------------------------------------------------------------

        private void FileDocument(object sender, RibbonControlEventArgs e) //  TelriRex
        {
            // The active workbook is passed on even when it is null; the filer call decides how to
            // handle that.
            OfficeDocumentFiler.FileNewDocumentAsync(OfficeDocumentApplications.GetExcelDocumentApplication(), GetActiveWorkbook());
        }

        //--------------------------------------------------------------------------------------------------

        private void FileRevision(object sender, RibbonControlEventArgs e) //  TelriRex
        {
            OfficeDocumentFiler.FileNewRevision(OfficeDocumentApplications.GetExcelDocumentApplication(), GetActiveWorkbook());
        }

        //--------------------------------------------------------------------------------------------------

        private void RevUp(object sender, RibbonControlEventArgs e) //  TelriRex
        {
            OfficeDocumentFiler.RevUp(OfficeDocumentApplications.GetExcelDocumentApplication(), GetActiveWorkbook());
        }

        //--------------------------------------------------------------------------------------------------

        private void Edit(object sender, RibbonControlEventArgs e) //  TelriRex
        {
            OfficeDocumentFiler.EditDocumentDetails(OfficeDocumentApplications.GetExcelDocumentApplication(), GetActiveWorkbook());
        }

        //--------------------------------------------------------------------------------------------------

        private void Renumber(object sender, RibbonControlEventArgs e) //  TelriRex
        {
            try
            {
                var workbook = GetActiveWorkbook();
                if (workbook == null)
                {
                    return;
                }
                var documentApplication = OfficeDocumentApplications.GetExcelDocumentApplication();
                if (documentApplication == null)
                    return;
                // Renumbering runs only when the workbook carries a document id property and that
                // id still exists in the database; otherwise the handler returns without any
                // message.
                var documentId = workbook.GetCustomGuidProperty("CT_DocumentId");
                if (documentId != null)
                {
                    if (Document.Exists(documentId.Value))
                        OfficeDocumentRenumberer.Renumber(documentApplication, workbook, documentId.Value);
                }
            }
            catch (Exception ex)
            {
                // Any failure along the way, including in the renumberer, ends up in an error
                // dialog rather than escaping the ribbon event.
                FormMessage.ShowError(ex);
            }
        }

        //--------------------------------------------------------------------------------------------------

        private void SavePdf(object sender, RibbonControlEventArgs e) //  TelriRex
        {
            OfficeDocumentFiler.SavePdf(OfficeDocumentApplications.GetExcelDocumentApplication(), GetActiveWorkbook());
        }

        //--------------------------------------------------------------------------------------------------

        private void PdfOnSave(object sender, RibbonControlEventArgs e)  //  TelriRex
        {
            var workbook = GetActiveWorkbook();
            if (workbook == null) return;
            // Storing the flag in the workbook makes the setting travel with the file;
            // RefreshPdfOptions turns it back into the checkbox state.
            workbook.SetCustomBoolProperty("CT_PdfOnSave", chkPdfOnSave.Checked);
        }

        //--------------------------------------------------------------------------------------------------

        private void PdfOnClose(object sender, RibbonControlEventArgs e)  //  TelriRex
        {
            var document = GetActiveWorkbook();
            if (document == null) return;
            document.SetCustomBoolProperty("CT_PdfOnClose", chkPdfOnClose.Checked);
        }

        //--------------------------------------------------------------------------------------------------

        public void RefreshPdfOptions(Workbook workbook = null)
        {
            // Without an argument the active workbook is used, and a failure to get it leaves the
            // checkboxes as they were.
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

            var pdfOnSave = workbook.GetCustomBoolProperty("CT_PdfOnSave");
            // A missing property counts as false, so a workbook whose checkbox was never clicked
            // shows both options unchecked.
            chkPdfOnSave.Checked = pdfOnSave != null && pdfOnSave.Value;

            var pdfOnClose = workbook.GetCustomBoolProperty("CT_PdfOnClose");
            chkPdfOnClose.Checked = pdfOnClose != null && pdfOnClose.Value;
        }

        //--------------------------------------------------------------------------------------------------

        private void NewDocumentFromTemplate(object sender, RibbonControlEventArgs e) //  TelriRex
        {
            // Nothing happens unless the operator login succeeds.
            if (!OperatorHelper.LogIn(true))
                return;

            var form = new FormDocumentTemplateSelect(ApplicationType.Excel);
            // Cancelling the dialog, or confirming with nothing selected, ends the handler
            // silently.
            if (form.ShowDialog() != DialogResult.OK)
                return;

            var template = form.Selected;
            if (template == null)
                return;

            // The template is opened by passing its file path to ProcessHelper.TryStart, not
            // through the Excel object model.
            ProcessHelper.TryStart(template.FilePath);
        }

        //--------------------------------------------------------------------------------------------------

        private void SaveAsTemplate(object sender, RibbonControlEventArgs e) //  TelriRex
        {
            if (!OperatorHelper.LogIn(true))
                return;

            // The edit form supplies the target FilePath; the workbook is saved only after the
            // dialog returns OK.
            var form = new FormDocumentTemplateEdit(ApplicationType.Excel);
            if (form.ShowDialog() != DialogResult.OK)
                return;

            var documentTemplate = form.DocumentTemplate;
            try
            {
                var workbook = GetActiveWorkbook();

                if (workbook != null)
                {
                    // Properties are cleared before SaveAs so the template file is written without
                    // them; the open workbook also loses them and afterwards refers to the
                    // template path.
                    OfficeField.ClearAllWorkbookProperties(workbook);
                    // xlOpenXMLTemplate writes an Excel template format, and xlNoChange keeps the
                    // current access mode; every other argument is Type.Missing so Excel uses its
                    // defaults.
                    workbook.SaveAs(documentTemplate.FilePath, XlFileFormat.xlOpenXMLTemplate, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        //--------------------------------------------------------------------------------------------------

        private void UpdateAllFields(object sender, RibbonControlEventArgs e) //  TelriRex
        {
            try
            {
                var workbook = GetActiveWorkbook();
                var documentApplication = OfficeDocumentApplications.GetExcelDocumentApplication();
                Document document = null;
                // An unfiled workbook has no revision, so both the revision and the document stay
                // null, and CanUpdateFields receives that null document.
                DocumentRevision documentRevision = documentApplication.GetDocumentRevision(workbook);
                if (documentRevision != null)
                    document = documentRevision.Document;
                if (!OfficeDocumentFiler.CanUpdateFields(documentApplication, workbook, document))
                    return;
                // The revision found above is passed along with its document, so the update runs
                // only after CanUpdateFields has agreed.
                documentApplication.UpdateAllFields(workbook, document, documentRevision);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        //--------------------------------------------------------------------------------------------------

        private void ConnectToDatabase(object sender, RibbonControlEventArgs e) //  TelriRex
        {
            CtUIHelper.SelectConnectionStringAndConnectToDatabase(false, true);
        }

    }
}

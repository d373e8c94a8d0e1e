/*
 * Handles document work started from an Office-style host application through
 * IDocumentApplication: filing a new document, making a new revision, editing details, saving a
 * PDF and updating fields. The methods that open dialogs first require OperatorHelper.LogIn(true)
 * and return null or nothing if login fails. Most methods catch exceptions, show them with
 * FormMessage.ShowError, and return null instead of throwing. FileNewRevision builds on RevUp, and
 * both use CanRevUp and ShowCantRevUpMessage to block read-only documents.
 */
using System;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using RalnoVel.TelriRex.Office;
using System.IO;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
    public static class OfficeDocumentFiler
    {
        /// <summary>
        /// Returns null without logging in when either argument is null.
        /// </summary>
        public static Document FileNewDocumentAsync(IDocumentApplication application, object applicationDocument)
        {
            if ((application == null) || (applicationDocument == null))
                return null;

            if (false == OperatorHelper.LogIn(true))
                return null;


            FormDocumentWizard wizard = null;

            try
            {
                // If the open document already has a revision, its Document is passed to the
                // wizard as the parent. Otherwise the wizard gets null.
                Document parentDocument = null;
                DocumentRevision parentRevision = application.GetDocumentRevision(applicationDocument);
                if (parentRevision != null)
                    parentDocument = parentRevision.Document;

                wizard = new FormDocumentWizard(application, applicationDocument, parentDocument);

                // Any result other than OK, including Cancel, returns null.
                if (wizard.ShowDialog() != DialogResult.OK)
                    return null;

                return wizard.Document;
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            finally
            {
                // Runs on every path out of the try, including the early return and the return of
                // wizard.Document, so the wizard is always disposed.
                if (wizard != null)
                    wizard.Dispose();
            }

            return null;
        }

        public static bool CanRevUp(IDocumentApplication application, object applicationDocument)
        {
            // Revising is allowed only when the host application does not report the document as
            // read-only.
            return false == application.IsReadOnly(applicationDocument);
        }

        public static void ShowCantRevUpMessage(IDocumentApplication application, object applicationDocument)
        {
            // Only the file name without folder or extension appears in the message; for example,
            // "C:\Jobs\Plan.docx" gives "Plan".
            string CadName = System.IO.Path.GetFileNameWithoutExtension(application.GetFilePath(applicationDocument));
            string message = string.Format(StringsCto.CantRevUp, CadName);
            FormMessage.Show(message);
        }

        public static Document RevUp(IDocumentApplication application, object applicationDocument)
        {
            if (false == OperatorHelper.LogIn(true))
                return null;

            try
            {
                if (false == CanRevUp(application, applicationDocument))
                {
                    ShowCantRevUpMessage(application, applicationDocument);
                    return null;
                }

                // When the open document has no stored revision, this returns null without showing
                // any message.
                DocumentRevision documentRevision = application.GetDocumentRevision(applicationDocument);
                if (documentRevision != null)
                {
                    Document parentDocument = documentRevision.Document;

                    FormDocumentRevUp form = new FormDocumentRevUp(parentDocument);
                    if (form.ShowDialog() != DialogResult.OK)
                        return null;

                    // Captures the path before the rev-up, because the revision's file path can
                    // differ afterwards.
                    string oldPath = application.GetFilePath(applicationDocument);

                    parentDocument = form.RevUpManager.RevUp(parentDocument, applicationDocument);

                    // Don't need to reverse, because this is not a backup.
                    if (parentDocument != null)
                    {
                        string newPath = parentDocument.RevisionFilePath;
                        // Tells OfficeFileLock that the file moved from the old path to the new
                        // revision path, so the open file can be tracked under its new name.
                        OfficeFileLock.OnFileRenamed(oldPath, newPath, true);
                    }

                    return parentDocument;
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            return null;
        }

        public static Document FileNewRevision(IDocumentApplication application, object applicationDocument)
        {
            Document document = null;

            if (false == OperatorHelper.LogIn(true))
                return document;

            try
            {
                // Checks read-only before any dialog opens. RevUp checks again later.
                if (false == CanRevUp(application, applicationDocument))
                {
                    ShowCantRevUpMessage(application, applicationDocument);
                    return document;
                }

                // The user picks a collection first and then a document within it. Cancel or an
                // empty selection at either step returns null.
                FormDocumentCollectionSelect formDocumentCollectionSelect = new FormDocumentCollectionSelect(false);
                if (formDocumentCollectionSelect.ShowDialog() != DialogResult.OK)
                    return document;

                DocumentCollectionInfo documentCollectionInfo = formDocumentCollectionSelect.SelectedDocumentCollectionInfo;
                if (documentCollectionInfo == null)
                    return document;

                FormDocumentSelect formDocumentSelect = new FormDocumentSelect(documentCollectionInfo, false, null);
                if (formDocumentSelect.ShowDialog() != DialogResult.OK)
                    return document;

                DocumentInfo documentInfo = formDocumentSelect.Selected;
                if (documentInfo == null)
                    return document;

                // Writes the chosen document and revision ids into the open document before RevUp,
                // which then gets its revision by calling GetDocumentRevision on that same
                // document.
                application.StoreIds(applicationDocument, documentInfo.Id, documentInfo.RevisionId);

                // RevUp logs in again, repeats the read-only check and shows its own dialog, and
                // its result, possibly null, is returned here.
                document = RevUp(application, applicationDocument);
                return document;
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            return null;
        }

        public static void EditDocumentDetails(IDocumentApplication application, object applicationDocument)
        {
            if (false == OperatorHelper.LogIn(true))
                return;

            try
            {
                DocumentRevision documentRevision = application.GetDocumentRevision(applicationDocument);
                if (documentRevision != null)
                {
                    Document document = documentRevision.Document;

                    FormDocumentEdit form = new FormDocumentEdit(document);
                    // The dialog result is ignored, so the fields below are refreshed whether the
                    // user confirmed or cancelled.
                    form.ShowDialog();

                    application.UpdateAllFields(applicationDocument, document, documentRevision);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            return;
        }

        /// <summary>
        /// Does not require login and works even when the document has no revision.
        /// </summary>
        public static void SavePdf(IDocumentApplication application, object applicationDocument)
        {
            try
            {
                Document document = null;
                DocumentRevision documentRevision = application.GetDocumentRevision(applicationDocument);
                string cadFilePath = application.GetFilePath(applicationDocument);

                string pdfFilePath;
                if (documentRevision != null)
                {
                    string directoryPath = Path.GetDirectoryName(documentRevision.FilePath);
                    document = documentRevision.Document;
                    // A linked document's PDF is placed in the folder of the revision's FilePath,
                    // and its name comes from MakePdfFilePath with the revision code.
                    pdfFilePath = document.MakePdfFilePath(directoryPath, documentRevision.Code);
                }
                else
                {
                    // An unlinked document's PDF sits beside the source file; for example,
                    // "C:\a\b.dwg" gives "C:\a\b.pdf".
                    pdfFilePath = Path.ChangeExtension(cadFilePath, ".pdf");
                }
                application.SaveAsPdf(cadFilePath, pdfFilePath);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        public static void UpdateFields(IDocumentApplication application, object applicationDocument)
        {
            try
            {
                Document document = null;

                DocumentRevision documentRevision = application.GetDocumentRevision(applicationDocument);

                // If the document is not linked, a null document and null revision are passed on
                // to UpdateAllFields.
                if (documentRevision != null)
                    document = documentRevision.Document;

                application.UpdateAllFields(applicationDocument, document, documentRevision);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        public static bool CanUpdateFields(IDocumentApplication application, object applicationDocument, Document document)
        {
            // A null document returns true without asking the application. Otherwise a refusal
            // shows a message and returns false.
            if (document != null)
            {
                if (false == application.CanUpdateFields(applicationDocument, document))
                {
                    FormMessage.Show(StringsCto.CantUpdateFields);
                    return false;
                }
            }

            return true;
        }
    }
}

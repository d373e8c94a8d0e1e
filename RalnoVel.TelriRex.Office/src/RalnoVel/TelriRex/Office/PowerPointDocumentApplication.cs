/*
 * Connects PowerPoint presentations to tracked documents by storing a document id and a revision
 * id as the custom properties CT_DocumentId and CT_RevisionId and reading them back later.
 * StoreIds writes both ids, and GetDocument and the two GetDocumentRevision methods recover the
 * Document and revision from them. CanUpdateFields compares the stored revision id with the
 * document's current revision. UpdateAllFields pushes one revision's field values into named
 * shapes through a PowerPointFieldsDictionary and then into the built-in document properties.
 * Saving and PDF export are passed on to extension methods together with the held Application.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Business;
using Dravidor.Office;
using System;
using System.ComponentModel.Design;
using o = Microsoft.Office.Interop;

namespace RalnoVel.TelriRex.Office
{
    /// <summary>
    /// Adapts a PowerPoint presentation to the document tracker; every method taking an object
    /// argument does nothing, or returns a default, when it is not a Presentation.
    /// </summary>
    public class PowerPointDocumentApplication : IDocumentApplication
    {
        /// <summary>
        /// Used only by the saving and PDF helpers; it is null when the constructor gets no
        /// argument, and none of the field or id methods read it.
        /// </summary>
        public o.PowerPoint.Application Application { get; private set; }

        public PowerPointDocumentApplication(o.PowerPoint.Application application = null)
        {
            Application = application;
        }

        public int ApplicationType { get { return (int)RalnoVel.TelriRex.Business.ApplicationType.PowerPoint; } }

        public string DefaultExtension { get { return ".pptx"; } }

        public void SaveAs(string oldFileName, string newFileName, object applicationDocument)
        {
            // The document object goes to the helper as given, together with the held Application.
            PowerPointExtensions.SaveAs(oldFileName, newFileName, Application, applicationDocument);
        }

        public void SaveAsPdf(string fileName, string pdfFileName)
        {
            fileName.SaveAsPdf(pdfFileName, Application);
        }

        public bool UpdateAllFields(object applicationDocument, Document document, DocumentRevision revision)
        {
            o.PowerPoint.Presentation presentation = applicationDocument as o.PowerPoint.Presentation;
            // Stays false when the argument is not a presentation or the document is null; after
            // that it is only ever set to true, so one change anywhere makes the whole call report
            // true.
            bool isReadWrite = false;

            // The order matters: shapes are found first, then given values, then written back.
            if (presentation != null)
            {
                if (document != null)
                {
                    // The values are read once for the given revision and shared by the shape
                    // update and the built-in property update below.
                    DocumentFieldTypeValueDictionary values = document.GetAllValues(revision);

                    PowerPointFieldsDictionary fields = new PowerPointFieldsDictionary();

                    // 1 Build
                    fields.BuildNames(presentation);

                    // 2 Update Values
                    fields.UpdateValues(values);

                    // 3 Store
                    isReadWrite = fields.StoreFields(presentation);

                    // Update built in properties
                    if (UpdateBuiltinProperties(presentation, values))
                        isReadWrite = true;
                }
            }
            return isReadWrite;
        }

        public static bool UpdateBuiltinProperties(o.PowerPoint.Presentation presentation, DocumentFieldTypeValueDictionary values)
        {
            Microsoft.Office.Core.DocumentProperties properties = presentation.BuiltInDocumentProperties;
            // The result says whether any built-in property changed; UpdateAllFields ORs it into
            // its own result, so a change to properties alone still counts.
            return OfficeField.UpdateBuiltinProperties(properties, values);
        }

        /// <summary>
        /// Only a presentation already tagged with a different revision id is refused; untagged or
        /// non-presentation input returns true.
        /// </summary>
        public bool CanUpdateFields(object applicationDocument, Document document)
        {
            o.PowerPoint.Presentation presentation = applicationDocument as o.PowerPoint.Presentation;

            if (presentation != null)
            {
                if (document != null)
                {
                    // This is the id StoreIds wrote; when none is stored the check falls through
                    // to true.
                    Guid? revisionId = presentation.GetCustomGuidProperty("CT_RevisionId");
                    // If the presentation holds revision A and the document's current revision is
                    // B, this returns false; only a match returns true.
                    if (revisionId != null)
                        return (revisionId.Value == document.Revision.Id);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns null when the presentation carries no document id or the document no longer
        /// exists.
        /// </summary>
        public static Document GetDocument(o.PowerPoint.Presentation presentation)
        {
            Guid? documentId = presentation.GetCustomGuidProperty("CT_DocumentId");
            if (documentId != null)
            {
                // Exists is checked first, so an id left over from a document that is gone yields
                // null instead of being looked up.
                if (Document.Exists(documentId.Value))
                    return Document.GetDocument(documentId.Value);
            }
            return null;
        }

        /// <summary>
        /// Get the document revision based upon information currently held within the presentation
        /// </summary>
        /// <returns></returns>
        public static DocumentRevision GetDocumentRevision(o.PowerPoint.Presentation presentation, Document document)
        {
            // The document must not be null here because its Revisions are read; the instance
            // overload below calls GetDocument first and only continues with a non-null result.
            Guid? revisionId = presentation.GetCustomGuidProperty("CT_RevisionId");
            if (revisionId == null)
                return null;

            // Return the revision
            return document.Revisions.GetDocumentRevision(revisionId.Value);
        }

        public DocumentRevision GetDocumentRevision(object applicationDocument)
        {
            o.PowerPoint.Presentation presentation = applicationDocument as  o.PowerPoint.Presentation;
            if (presentation != null)
            {
                // Any missing step ends in null: not a presentation, no stored document id, an
                // unknown document, or no stored revision id.
                Document document = GetDocument(presentation);
                if (document != null)
                    return GetDocumentRevision(presentation, document);
            }
            return null;
        }

        public string GetFilePath(object applicationDocument)
        {
            o.PowerPoint.Presentation presentation = applicationDocument as o.PowerPoint.Presentation;
            // The empty string, not null, is returned for input that is not a presentation.
            if (presentation != null)
                return presentation.FullName;
            else return string.Empty;
        }

        /// <summary>
        /// Store the Document and Revision into the presentation
        /// </summary>
        /// <param name="applicationDocument"></param>
        public void StoreIds(object applicationDocument, Guid documentId, Guid revisionId)
        {
            o.PowerPoint.Presentation presentation = applicationDocument as o.PowerPoint.Presentation;
            if (presentation != null)
            {
                // Both ids are written together so that GetDocument, GetDocumentRevision and
                // CanUpdateFields later read a matching pair.
                presentation.SetCustomGuidProperty("CT_DocumentId", documentId);
                presentation.SetCustomGuidProperty("CT_RevisionId", revisionId);
            }
        }

        public bool IsReadOnly(object applicationDocument)
        {
            o.PowerPoint.Presentation presentation = applicationDocument as o.PowerPoint.Presentation;
            // Only msoTrue counts as read-only; every other tri-state value, msoFalse included,
            // gives false.
            if (presentation != null)
                return presentation.ReadOnly == Microsoft.Office.Core.MsoTriState.msoTrue;
            else return false;
        }
    }
}

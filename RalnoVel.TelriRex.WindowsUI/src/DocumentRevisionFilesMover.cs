using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Windows;
using System;
using System.Linq;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class DocumentRevisionFilesMover : BackgroundWorker
    {
        public DocumentRevisionInfo[] DocumentRevisionInfos { get; private set; }
        public string DestinationFolder { get; private set; }

        public DocumentRevisionFilesMover(DocumentRevisionInfo[] documentRevisionInfos, string destinationFolder)
        {
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;

            DocumentRevisionInfos = documentRevisionInfos;
            DestinationFolder = destinationFolder;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);

            MoveFiles();
        }

        private void MoveFiles()
        {
            // Sorting by number then sort order gives a stable order, so progress moves through
            // the documents in the same sequence on every run.
            DocumentRevisionInfo[] revisionInfos = DocumentRevisionInfos.OrderBy(r => r.Number).ThenBy(r => r.SortOrder).ToArray();
            // Each document is loaded once and then reused for all of its revisions; it is
            // replaced after every save so later revisions edit the saved instance.
            Dictionary<Guid, Document> docs = new Dictionary<Guid, Document>();
            Directory.CreateDirectory(DestinationFolder);

            for (int i = 0; i < revisionInfos.Length; i++)
            {
                // Cancellation is checked only between revisions, so a file move that has already
                // started always finishes along with its save.
                if (CancellationPending) return;

                DocumentRevisionInfo revisionInfo = revisionInfos[i];
                Document doc;

                if (!docs.TryGetValue(revisionInfo.DocumentId, out doc))
                {
                    doc = Document.GetDocument(revisionInfo.DocumentId);
                    docs[doc.Id] = doc;
                }

                DocumentRevision revision = doc.Revisions.GetDocumentRevision(revisionInfo.Id);

                if (revision == null) // If user has refreshed the document
                    continue;

                string originalFilePath = revisionInfo.RevisionFilePath;
                string updatedFilePath = MoveFile(originalFilePath);

                // A string comparison is enough here because MoveFile returns its input unchanged
                // when the file does not exist.
                if (originalFilePath != updatedFilePath) // If file has been moved, save updated revision.
                {
                    revision.FileName = updatedFilePath;

                    // The PDF is moved only when the revision file itself moved, and the return
                    // value is ignored because the PDF path is not stored on the revision. (This
                    // version has no Microstation document type, whose DWG and PDF share a file.)
                    {
                        string pdfFilePath = revision.PdfFilePath;

                        MoveFile(pdfFilePath);
                    }

                    doc = doc.Save();
                    docs[doc.Id] = doc;
                    ObjectEventHelper.Instance.OnObjectSaved(this, doc);
                }

                // Integer arithmetic keeps the percentage between 1 and 100, for example 3 of 7
                // items gives 300 / 7 = 42.
                ReportProgress((100 * (i + 1) / revisionInfos.Length), revisionInfo.RevisionFileName);
            }
        }

        private string MoveFile(string filePath)
        {
            // Returning the same path tells the caller that nothing moved and that no save is
            // needed.
            if (!File.Exists(filePath)) // If we are moving a bulk, some files won't exist
                return filePath;

            string fileName = Path.GetFileName(filePath);
            string updatedFilePath = Path.Combine(DestinationFolder, fileName);

            // File.Move throws if a file with the same name is already in the destination, which
            // ends the worker run.
            File.Move(filePath, updatedFilePath);

            return updatedFilePath;
        }
    }
}

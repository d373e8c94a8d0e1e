/*
 * Clones each entry of a document work list into the target collection on a background thread. For
 * each entry, CloneDocuments loads the original document by id, creates a new document in
 * DocumentCollection and copies its non-empty values. It then copies each revision's values and
 * its file on disk, saves the new document and marks the entry completed. A failure marks only
 * that entry as errored and logs the exception text into its output, and the loop goes on to the
 * next entry. Progress is reported once per entry, with the entry as user state.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public class DocumentCloner : BackgroundWorker
    {
        #region "Public properties"

        public IDocumentCollection DocumentCollection { get; private set; }
        public DocumentList DocumentList { get; private set; }
        public DocumentsToClone DocumentsToClone { get; private set; }
        #endregion

        #region "Constructor"

        public DocumentCloner(IDocumentCollection documentCollection, DocumentList documentList)
        {
            // Both flags are needed: ReportProgress throws unless progress reporting is on, and
            // CancelAsync throws unless cancellation is supported.
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;

            DocumentCollection = documentCollection;
            DocumentList = documentList;
            DocumentsToClone = new DocumentsToClone(documentList);
        }

        #endregion

        #region "Protected methods"

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // The base call raises any DoWork handlers first, and the cloning then runs on the
            // same worker thread.
            base.OnDoWork(e);
            CloneDocuments();
        }

        #endregion

        #region "Private methods"

        private void CloneDocuments()
        {
            for (int i = 0; i < DocumentsToClone.Count; i++)
            {
                // Cancellation is only checked between documents, so a document already being
                // copied is finished first.
                if (CancellationPending) 
                    return;

                var docToClone = DocumentsToClone[i];

                try
                {
                    var origDoc = Document.GetDocument(docToClone.DocumentId);
                    var origDocRevisions = origDoc.Revisions;

                    var newDoc = Document.NewDocument(DocumentCollection, 0);
                    var newDocRevisions = newDoc.Revisions;

                    newDoc.CopyValuesThatAreNotEmpty(origDoc);

                    for (int j = 0; j < origDocRevisions.Count; j++)
                    {
                        var origDocRevision = origDocRevisions[j];
                        // The new document already holds one revision at index 0, which receives
                        // the first original revision; each later revision is appended with
                        // AddNew.
                        var newDocRevision = (j == 0) ? newDocRevisions[0] : newDocRevisions.AddNew();

                        var origFilePath = origDocRevision.FilePath;

                        newDocRevision.CopyFrom(origDocRevision);

                        //
                        //  need to sort out the file name now
                        //
                        string newFilePath;

                        // A rooted original name keeps only its file name and is placed in the
                        // StringsBiz.Documents subfolder of the collection's folder.
                        // DocumentCollection must implement IOwnedFolder here, or the cast throws
                        // and the entry is marked as errored.
                        if (Path.IsPathRooted(origDocRevision.FileName))
                        {
                            var filename = Path.GetFileName(origFilePath);
                            var newDirPath = Path.Combine(((IOwnedFolder)DocumentCollection).FolderPath, StringsBiz.Documents);
                            newFilePath = Path.Combine(newDirPath, filename);

                            Directory.CreateDirectory(newDirPath);
                            newDocRevision.FileName = newFilePath;
                        }
                        else
                        {
                            // A relative name is kept as is, and FilePath resolves it for the new
                            // document, whose directory is created if absent.
                            newDocRevision.FileName = origDocRevision.FileName;
                            newFilePath = newDocRevision.FilePath;

                            var newDirPath = Path.GetDirectoryName(newFilePath);
                            Directory.CreateDirectory(newDirPath);
                        }

                        // File.Copy does not overwrite, so an existing target throws; the catch
                        // marks the entry and Save is not reached for that document.
                        File.Copy(origFilePath, newFilePath);

                        docToClone.AddToOutput($"{origFilePath} -> {newFilePath}");
                    }

                    // Save returns the saved instance, so the reference is replaced.
                    newDoc = newDoc.Save();
                    docToClone.IsCompleted = true;

                    // Integer percent of entries done: with 3 entries this reports 33, 66 and 100.
                    ReportProgress(100 * (i + 1) / DocumentsToClone.Count, docToClone);
                }
                catch (Exception x)
                {
                    // The error path also reports progress, so the percentage still reaches 100
                    // when some entries fail.
                    docToClone.HasError = true;
                    docToClone.AddToOutput(x.ToString());
                    ReportProgress(100 * (i + 1) / DocumentsToClone.Count, docToClone);
                }
            }
        }

        #endregion

    }
}

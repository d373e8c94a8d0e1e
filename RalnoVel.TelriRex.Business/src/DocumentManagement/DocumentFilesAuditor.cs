/*
 * Checks on a background thread which revisions of the given documents point to files that are not
 * on disk. OnDoWork loads the documents by id and gathers every revision of each. It then runs
 * File.Exists on each FilePath and adds an entry to DocumentRevisionAuditItems for each missing
 * file. Progress is reported per revision, with the path as user state. The results can be read
 * from DocumentRevisionAuditItems when the worker completes.
 */
using RalnoVel.TelriRex.Business;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public class DocumentFilesAuditor : BackgroundWorker
    {
        #region "Public properties"

        public Guid[] DocumentIds { get; private set; }
        public IDocumentCollection DocumentCollection { get; private set; }

        public Documents Documents { get; private set; }
        public DocumentRevisionAuditItems DocumentRevisionAuditItems { get; private set; }

        #endregion

        #region "Constructor"

        public DocumentFilesAuditor(Guid[] documentIds, IDocumentCollection documentCollection = null)
        {
            DocumentIds = documentIds;
            DocumentCollection = documentCollection;
            DocumentRevisionAuditItems = DocumentRevisionAuditItems.NewDocumentRevisionAuditItems();
            WorkerReportsProgress = true;
        }
        #endregion

        #region "Protected methods"

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);

            Documents = DocumentManagement.Documents.GetDocuments(DocumentIds);

            var revisions = new List<DocumentRevision>();

            foreach (Document doc in Documents)
                revisions.AddRange(doc.Revisions);

            for (int i = 0; i < revisions.Count; i++)
            {
                var revision = revisions[i];

                // File.Exists also returns false for an empty path or one that cannot be accessed,
                // so such revisions are listed as missing too.
                if (!File.Exists(revision.FilePath))
                    DocumentRevisionAuditItems.AddNew(revision);

                // With 4 revisions this reports 25, 50, 75 and 100; when there are no revisions
                // the loop body never runs, so there is no division by zero.
                ReportProgress(100 * (i + 1) / revisions.Count, revision.FilePath);
            }
        }

        #endregion

    }
}

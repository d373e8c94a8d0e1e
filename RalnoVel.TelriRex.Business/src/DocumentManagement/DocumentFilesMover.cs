/*
 * Moves a prepared list of files on a background thread, in list order, creating each destination
 * folder first. Cancellation is checked before each file. Progress is reported after each one with
 * the moved item or, on failure, the exception as user state; a failed move does not stop the
 * rest.
 */
using System;
using System.ComponentModel;
using System.IO;
using Dravidor.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public class DocumentFilesMover : BackgroundWorker
    {
        public DocumentFilesToMove FilesToMove { get; private set; }

        public DocumentFilesMover(DocumentFilesToMove filesToMove)
        {
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;

            FilesToMove = filesToMove;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);
            MoveFiles();
            // A run stopped on request completes as cancelled.
            e.Cancel = CancellationPending;
        }

        private void MoveFiles()
        {
            for (int i = 0; i < FilesToMove.Count; i++)
            {
                if (CancellationPending) return;
                DocumentFileToMove fileToMove = FilesToMove[i];
                try
                {
                    Directory.CreateDirectory(fileToMove.DestinationFolder);
                    // File.Move throws if the destination file exists. Like any other failure
                    // here, that is reported, and the item stays not completed.
                    File.Move(fileToMove.SourceFilePath, fileToMove.DestinationFilePath);
                    fileToMove.IsCompleted = true;
                    ReportProgress(100 * (i + 1) / FilesToMove.Count, fileToMove);
                }
                catch (Exception exception)
                {
                    ReportProgress(100 * (i + 1) / FilesToMove.Count, exception);
                }
            }
        }
    }
}

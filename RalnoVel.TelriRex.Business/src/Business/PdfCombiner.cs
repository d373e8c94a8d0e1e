/*
 * Merges PDF files, in the order given, into one PDF on a BackgroundWorker thread, copying every
 * page of each source. The constructor fixes the sources and the target name. Running the worker
 * calls OnDoWork, which checks for cancellation before each page and reports progress after each
 * file. A cancelled or failed run deletes the partly written target, and a failure is rethrown.
 */
using Dravidor.Cooperative.Business;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// This class can be used to combine multiple PDF FileGroups into a single PDF. 
    /// </summary>
    public class PdfCombiner : BackgroundWorker
    {
        /// <summary>
        /// Created fresh in each OnDoWork run: the document opened over the target stream, and the
        /// copier that appends imported pages to it.
        /// </summary>
        private Document m_document;
        private PdfCopy m_pdfCopy;

        public string[] SourceFileNames { get; private set; }

        public string TargetFileName { get; private set; }

        /// <summary>
        /// Constructor for background processing. Invokes the overloaded constructor, which creates
        /// a temporary target file name.
        /// </summary>
        public PdfCombiner(IEnumerable<string> sourceFileNames) : this(sourceFileNames, null)
        {
        }

        /// <summary>
        /// Constructor for background processing. Copies the source FileGroups and sets the target
        /// file name for background path.
        /// </summary>
        public PdfCombiner(IEnumerable<string> sourceFileNames, string targetFileName)
        {
            // Copied to an array so the set of sources is fixed at construction.
            SourceFileNames = sourceFileNames.ToArray();
            TargetFileName = targetFileName;
            if (string.IsNullOrEmpty(targetFileName))
            {
                // GetTempFileName creates an empty file to reserve a unique name. That file is
                // deleted so only the name is kept, and a failed delete is ignored.
                TargetFileName = Path.GetTempFileName();
                try
                {
                    File.Delete(TargetFileName);
                }
                catch { }
            }
            // Also applies to caller-given names; for example, report.tmp becomes report.pdf.
            TargetFileName = Path.ChangeExtension(TargetFileName, ".pdf");
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Performs the path to create the final PDF.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);
            // File.Create overwrites any existing file at the target.
            Stream fileStream = File.Create(TargetFileName);
            PdfReader reader = null;
            try
            {
                m_document = new Document();
                m_pdfCopy = new PdfCopy(m_document, fileStream);
                m_document.Open();
                for (int fileCounter = 0; fileCounter < SourceFileNames.Length; fileCounter++)
                {
                    string sourceFileName = SourceFileNames[fileCounter];
                    reader = new PdfReader(sourceFileName);
                    // PdfReader page numbers start at 1.
                    for (int readerPageCounter = 1; readerPageCounter <= reader.NumberOfPages; readerPageCounter++)
                    {
                        if (this.CancellationPending)
                        {
                            // Stops mid-file: the partial target is deleted, and e.Cancel tells
                            // the completion handler that the run was cancelled.
                            m_document.Close();
                            reader.Close();
                            File.Delete(TargetFileName);
                            e.Cancel = true;
                            return;
                        }
                        // Each page takes its own size including rotation, so sources with mixed
                        // page sizes keep them in the output.
                        Rectangle size = reader.GetPageSizeWithRotation(readerPageCounter);
                        m_document.SetPageSize(size);
                        m_document.NewPage();
                        PdfImportedPage page = m_pdfCopy.GetImportedPage(reader, readerPageCounter);
                        m_pdfCopy.AddPage(page);
                    }
                    reader.Close();
                    // Progress is reported per file using integer division; with 3 sources it
                    // reports 33, 66 and then 100.
                    if (WorkerReportsProgress) this.ReportProgress(100 * (fileCounter + 1) / SourceFileNames.Length);
                }
                m_document.Close();
            }
            catch
            {
                // After cleanup the exception is rethrown, and BackgroundWorker hands it to
                // RunWorkerCompleted as its Error.
                if (reader != null) reader.Close();
                fileStream.Close();
                File.Delete(TargetFileName);
                throw;
            }
        }
    }
}

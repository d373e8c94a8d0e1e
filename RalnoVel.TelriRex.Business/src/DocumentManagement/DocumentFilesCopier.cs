/*
 * Plans an export of document files, then copies them on a background thread. The constructor
 * builds the whole plan at once. It takes either the current revision or every revision of each
 * document, works out each destination folder and name, and, when superseding is on, scans the
 * destination for earlier revision files to move aside. OnDoWork then goes through FilesToCopy in
 * order and reports progress per file. FilesToMove is only collected here; nothing in this class
 * moves a file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Dravidor.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public class DocumentFilesCopier : BackgroundWorker
    {
        public Documents Documents { get; private set; }
        public DocumentFilesCopyOptions Options { get; private set; }
        public DocumentFilesToCopy FilesToCopy { get; private set; }
        public DocumentFilesToMove FilesToMove { get; private set; }

        public DocumentFilesCopier(Documents documents, DocumentFilesCopyOptions options)
        {
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;

            Documents = documents;
            Options = options;
            FilesToCopy = new DocumentFilesToCopy();
            FilesToMove = new DocumentFilesToMove();
            // Runs synchronously in the constructor, so both the copy plan and the scan of
            // existing destination files reflect the disk at construction time, before anything is
            // copied.
            FindFilesToMoveAndCopy();
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);
            CopyFiles();
        }

        private void FindFilesToMoveAndCopy()
        {
            List<Business.DocumentRevision> revisions = new List<Business.DocumentRevision>();
            if (Options.CopyAllRevisions)
            {
                foreach (Document document in Documents)
                    revisions.AddRange(document.Revisions);
            }
            else
            {
                foreach (Document document in Documents)
                    revisions.Add(document.Revision);
            }

            // Used as a set of document IDs. With CopyAllRevisions a document contributes several
            // revisions, but its destination folder is scanned for superseded files only once.
            Dictionary<Guid, Guid> supersededDocumentIds = new Dictionary<Guid, Guid>();
            for (int i = 0; i < revisions.Count; i++)
            {
                Business.DocumentRevision revision = revisions[i];
                Document document = revision.Document;
                string sourceFilePath = revision.FilePath;
                string destinationFolder = Options.DestinationFolder;
                string fileName = Path.GetFileName(sourceFilePath);
                string destinationFilePath;
                // With a category subfolder, destination D:\Out and category Civil give
                // D:\Out\Civil. The category text first goes through ReplaceIllegalChar.
                if (Options.UseCategorySubfolder)
                {
                    string categorySubFolder = Dravidor.Business.PathHelper.ReplaceIllegalChar(document.Category, true, false);
                    destinationFolder = Path.Combine(destinationFolder, categorySubFolder);
                }

                fileName = AppendRevisionCode(fileName, revision.Code);
                destinationFilePath = Path.Combine(destinationFolder, fileName);

                // The destination folder is stored with each item so CopyFiles can create it just
                // before copying.
                FilesToCopy.Add(revision.Id, document.NumberSort, revision.Code, sourceFilePath, destinationFolder, destinationFilePath);

                if (Options.SupersedeExistingFiles && !supersededDocumentIds.ContainsKey(document.Id))
                {
                    FindFilesToMove(document, destinationFolder);
                    supersededDocumentIds.Add(document.Id, document.Id);
                }
            }
        }

        /// <summary>
        /// Adds the revision code before the extension unless the option is off, the code is empty
        /// or "-", or the name already ends with "[code]" or "_code". For Plan.pdf and code B this
        /// gives Plan_B.pdf by default, Plan[B].pdf with square brackets, or Plan [B].pdf with
        /// space and brackets. A name ending in " [B]" also ends with "[B]", so it is left as is.
        /// </summary>
        private string AppendRevisionCode(string fileName, string revisionCode)
        {
            if (!Options.AppendRevisionCode) return fileName;
            if (revisionCode == string.Empty) return fileName;
            if (revisionCode == "-") return fileName;

            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);
            string squareBracketsTag = "[" + revisionCode + "]";
            string spaceSquareBracketsTag = " " + squareBracketsTag;
            string underscoreTag = "_" + revisionCode;

            if (fileNameWithoutExtension.EndsWith(squareBracketsTag))
                return fileName;

            if (fileNameWithoutExtension.EndsWith(underscoreTag))
                return fileName;

            string extension = Path.GetExtension(fileName);
            if (Options.AppendSquareBracketsRevisionCode)
                fileName = fileNameWithoutExtension + squareBracketsTag + extension;
            else if (Options.AppendSpaceSquareBracketsRevisionCode)
                fileName = fileNameWithoutExtension + spaceSquareBracketsTag + extension;
            else
                fileName = fileNameWithoutExtension + underscoreTag + extension;
            return fileName;
        }

        /// <summary>
        /// Adds to FilesToMove each file directly in the destination subfolder whose name equals
        /// the name some revision of the document would be copied under. It uses the same
        /// AppendRevisionCode naming as the copy plan, so only files named by this export's rules
        /// are found. A missing subfolder means there is nothing to supersede.
        /// </summary>
        private void FindFilesToMove(Document document, string destinationSubfolder)
        {
            if (!Directory.Exists(destinationSubfolder)) return;

            // get unqualified folder path to roll back to in superseded folder
            string rootOwnedFolderPath = Dravidor.Business.PathHelper.AppendDirectorySeparator(Options.DestinationFolder);

            List<string> parentFiles = Dravidor.Business.PathHelper.GetFilesExcludingHiddenDirectories(destinationSubfolder, "*.*", SearchOption.TopDirectoryOnly);
            foreach (Business.DocumentRevision revision in document.Revisions)
            {
                string fileName = Path.GetFileName(revision.FilePath);
                fileName = AppendRevisionCode(fileName, revision.Code);
                string destinationFilePath = Path.Combine(destinationSubfolder, fileName);
                foreach (string sourceFilePath in parentFiles)
                {
                    // Paths match case-insensitively, and a file already planned for moving is not
                    // added twice.
                    if (!s_comparer.Equals(sourceFilePath, destinationFilePath)) continue;
                    if (FilesToMove.Contains(sourceFilePath)) continue;

                    string sourceFolder = Path.GetDirectoryName(sourceFilePath);
                    // Keeps the file's position below the destination root. With root D:\Out\ and
                    // a file in D:\Out\Civil, the relative part is Civil, so the file goes to
                    // SupersededFolder\Civil. A file directly in D:\Out gives a path shorter than
                    // the root with its separator, so it goes to SupersededFolder itself.
                    sourceFolder = sourceFolder.Length < rootOwnedFolderPath.Length ? string.Empty : sourceFolder.Substring(rootOwnedFolderPath.Length);
                    sourceFolder = Path.Combine(Options.SupersededFolder, sourceFolder);
                    string destinationFilePath2 = Path.Combine(sourceFolder, fileName);

                    // increment filename to check if it exists already
                    int i = 2;
                    if (File.Exists(destinationFilePath2))
                    {
                        // Tries A (2).pdf, then A (3).pdf, and so on. The suffix is always built
                        // from the unsuffixed name, because destinationFilePath2 changes only once
                        // a free name is found.
                        while (true)
                        {
                            // add a suffix e.g. " (2)"
                            string extension = Path.GetExtension(destinationFilePath2);
                            string destinationFilePathWithoutExtension = destinationFilePath2.Substring(0, destinationFilePath2.Length - extension.Length);
                            string destinationFilePathWithSuffix = destinationFilePathWithoutExtension + " (" + i.ToString() + ")" + extension;
                            if (!File.Exists(destinationFilePathWithSuffix))
                            {
                                destinationFilePath2 = destinationFilePathWithSuffix;
                                break;
                            }
                            i++;
                        }
                    }

                    FilesToMove.Add(sourceFilePath, sourceFolder, destinationFilePath2);
                }
            }
        }

        /// <summary>
        /// Copies in list order, creating the destination folder first and overwriting any existing
        /// file. A failure does not stop the run: the exception is passed as the progress user
        /// state in place of the item, and the next file is tried. Progress uses integer division,
        /// so 3 files report 33, 66 and 100.
        /// </summary>
        private void CopyFiles()
        {
            for (int i = 0; i < FilesToCopy.Count; i++)
            {
                if (CancellationPending) return;
                DocumentFileToCopy fileToCopy = FilesToCopy[i];
                try
                {
                    Directory.CreateDirectory(fileToCopy.DestinationFolder);
                    File.Copy(fileToCopy.SourceFilePath, fileToCopy.DestinationFilePath, true);
                    fileToCopy.IsCompleted = true;
                    ReportProgress(100 * (i + 1) / FilesToCopy.Count, fileToCopy);
                }
                catch (Exception exception)
                {
                    ReportProgress(100 * (i + 1) / FilesToCopy.Count, exception);
                }
            }
        }

        static StringComparer s_comparer = StringComparer.CurrentCultureIgnoreCase;
    }
}

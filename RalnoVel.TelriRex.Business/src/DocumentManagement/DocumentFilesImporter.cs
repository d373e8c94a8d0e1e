/*
 * Collects the files to import into a document collection and turns some of them into other files
 * first. Archives are unpacked with an external 7za.exe, multi-page PDFs are split into one file
 * per page, and in-memory streams are written to disk. Each result is added to Files as a temp
 * file, and where the source was a listed file, that entry is removed. All this output goes under
 * one per-instance folder in the system temp path, named by a GUID chosen on first use, which
 * DeleteTempFiles later empties and removes. Assigning DocumentDatas copies matching metadata onto
 * the listed files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Csla;
using Csla.Data;
using iTextSharp.text.pdf;

using Dravidor.Business.Csla;
using Dravidor.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    [Serializable]
    public class DocumentFilesImporter : CoreBusinessBase<DocumentFilesImporter>
    {
        #region Business Methods

        /// <summary>
        /// Set once from the collection's FolderPath at creation and passed to every file added to
        /// Files.
        /// </summary>
        public string DocumentCollectionFolderPath { get; private set; }

        private DocumentDatas m_datas = null;
        public DocumentDatas DocumentDatas
        {
            get { return m_datas; }
            set
            {
                // Values are applied only to files already in Files when this is assigned; files
                // added later need another call to LoadValuesFromDocumentDatas.
                m_datas = value;
                LoadValuesFromDocumentDatas();
            }
        }

        /// <summary>
        /// Matches each listed file to a DocumentData by its FileName and overwrites the file's
        /// values; unmatched files stay unchanged. The two dates are copied only when present, so a
        /// missing date keeps the file's current value. A received date also sets HasDateReceived.
        /// </summary>
        public void LoadValuesFromDocumentDatas()
        {
            if (m_datas == null)
                return;

            foreach (DocumentFileToImport fileToImport in Files)
            {
                DocumentData data = m_datas.GetDocumentDataByFileName(fileToImport.FileName);
                if (data != null)
                {
                    fileToImport.IsValuesEditable = true;
                    fileToImport.Number = data.Number;
                    fileToImport.RevisionCode = data.RevisionCode;
                    fileToImport.Title1 = data.Title1;
                    fileToImport.Title2 = data.Title2;
                    fileToImport.Title3 = data.Title3;
                    fileToImport.Title4 = data.Title4;
                    fileToImport.AlternativeCode = data.RevisionAlternativeCode;
                    fileToImport.Description = data.RevisionDescription;
                    fileToImport.TransmittalNumber = data.RevisionTransmittalNumber;
                    fileToImport.Status = data.RevisionStatus;
                    fileToImport.Comment = data.RevisionComment;
                    if (data.RevisionDate.HasValue)
                        fileToImport.Date = data.RevisionDate.Value;
                    if (data.RevisionDateReceived.HasValue)
                    {
                        fileToImport.HasDateReceived = true;
                        fileToImport.DateReceived = data.RevisionDateReceived.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Registered as lazy-loaded. The getter creates an empty child list the first time Files
        /// is read.
        /// </summary>
        public static readonly PropertyInfo<DocumentFilesToImport> FilesProperty = RegisterProperty<DocumentFilesToImport>(p => p.Files, StringsBiz.Files, RelationshipTypes.LazyLoad);
        public DocumentFilesToImport Files
        {
            get
            {
                if (!FieldManager.FieldExists(FilesProperty))
                    LoadProperty<DocumentFilesToImport>(FilesProperty, DocumentFilesToImport.NewDocumentFilesToImport());
                return GetProperty<DocumentFilesToImport>(FilesProperty);
            }
        }

        /// <summary>
        /// Deletes the temp files of both current and removed list items first, then deletes the
        /// instance temp folder only if nothing is left in it.
        /// </summary>
        public void DeleteTempFiles()
        {
            Files.DeleteTempFiles();

            string folderPath = TempFolderPath;
            if (Directory.Exists(folderPath))
            {
                if (!Directory.EnumerateFileSystemEntries(folderPath).Any())
                    Directory.Delete(folderPath);
            }
        }

        private void DeleteTempFileAndFolder(DocumentFileToImport file)
        {
            if (!file.IsTempFile) return;

            if (File.Exists(file.FileName))
            {
                string folderPath = Path.GetDirectoryName(file.FileName);
                File.Delete(file.FileName);

                if (!Directory.EnumerateFileSystemEntries(folderPath).Any())
                    Directory.Delete(folderPath);
            }
        }

        /// <summary>
        /// The GUID is assigned on first use and kept in m_id, so later calls on this instance
        /// resolve to the same folder.
        /// </summary>
        private string TempFolderPath
        {
            get
            {
                if (m_id.IsEmpty()) m_id = Guid.NewGuid();
                string path = Path.GetTempPath();
                string fullPath = Path.Combine(path, m_id.ToString());
                return fullPath;
            }
        }

        public string CreateTempFolder()
        {
            string path = TempFolderPath;
            Directory.CreateDirectory(path);
            return path;
        }

        private Guid m_id = Guid.Empty;


        #region Main Methods

        /// <summary>
        /// Unpacks the archive into a subfolder named after it, trimmed of surrounding spaces, and
        /// replaces the archive entry in Files with one temp entry per extracted file. Returns null
        /// and leaves Files unchanged when nothing is extracted or only macOS metadata files were.
        /// </summary>
        public DocumentFileToImport[] ExtractArchive(DocumentFileToImport documentFileToImport)
        {
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(documentFileToImport.FileName).Trim();
            string path = CreateTempFolder();
            path = Path.Combine(path, fileNameWithoutExtension);
            Directory.CreateDirectory(path);

            Process process = new Process();

            ProcessStartInfo processStartInfo = process.StartInfo;
            processStartInfo.FileName = "7za.exe";
            // 7-Zip's x command extracts with full paths into the folder given by -o; -bd turns
            // off its progress indicator.
            processStartInfo.Arguments = string.Format("x -bd -o\"{0}\" \"{1}\"", path, documentFileToImport.FileName);
            processStartInfo.WorkingDirectory = path;
            processStartInfo.CreateNoWindow = true;
            processStartInfo.UseShellExecute = false;
            processStartInfo.RedirectStandardOutput = true;
            process.Start();
            // Standard output is drained line by line until the tool closes it, so the tool cannot
            // block on a full pipe before the folder is listed.
            while (!process.StandardOutput.EndOfStream)
            {
                process.StandardOutput.ReadLine();
            }
            process.Close();

            List <string> paths = PathHelper.GetFilesExcludingHiddenDirectories(path, "*.*", SearchOption.AllDirectories);

            if (paths.Count == 0)
                return null;

            foreach (string filePath in paths)
            {
                string fileName = Path.GetFileName(filePath);
                // .DS_Store and "._" files are macOS metadata that archives made on a Mac often
                // carry. Failures to delete them are ignored, and the folder is listed again
                // afterwards.
                if (fileName == ".DS_Store" || fileName.StartsWith("._"))
                {
                    try
                    {
                        File.Delete(filePath);
                    }
                    catch
                    {
                    }
                }
            }
            paths = PathHelper.GetFilesExcludingHiddenDirectories(path, "*.*", SearchOption.AllDirectories);

            if (paths.Count == 0)
                return null;


            Files.Remove(documentFileToImport);
            List<DocumentFileToImport> fileToImports = new List<DocumentFileToImport>();
            foreach (string filePath in paths)
            {
                // AddNew returns the existing entry, not a duplicate, when the same path is
                // already listed.
                DocumentFileToImport fileToImport = Files.AddNew(filePath, true, DocumentCollectionFolderPath);
                fileToImports.Add(fileToImport);
            }

            return fileToImports.ToArray();
        }

        /// <summary>
        /// Writes each page of a PDF to its own file and replaces the original entry in Files with
        /// the page files. The original is removed only after all pages are written. A PDF with
        /// fewer than two pages returns null and stays in Files.
        /// </summary>
        public DocumentFileToImport[] ExtractPdfPages(DocumentFileToImport documentFileToImport)
        {
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(documentFileToImport.FileName);
            string path = CreateTempFolder();
            path = Path.Combine(path, fileNameWithoutExtension);
            Directory.CreateDirectory(path);

            PdfReader reader = new PdfReader(documentFileToImport.FileName);
            int numberOfPages = reader.NumberOfPages;
            if (numberOfPages < 2)
                return null;
            // The width passed to PadWithZeroes is the digit count of the page total: 12 pages
            // give 2, and 150 pages give 3.
            int paddingWidth = numberOfPages.ToString().Length;
            List<DocumentFileToImport> fileToImports = new List<DocumentFileToImport>();
            for (int pageNumber = 1; pageNumber <= numberOfPages; pageNumber++)
            {
                // Each single-page document takes the page's size with rotation, so rotated pages
                // keep their orientation. Closing the document finishes the file written through
                // PdfCopy.
                iTextSharp.text.Document document = new iTextSharp.text.Document(reader.GetPageSizeWithRotation(pageNumber));
                string pageFileName = fileNameWithoutExtension + "-" + Dravidor.Business.NumberHelper.PadWithZeroes(pageNumber, paddingWidth) + ".pdf";
                string pageFilePath = Path.Combine(path, pageFileName);
                FileStream fileStream = File.Create(pageFilePath);
                PdfCopy pdfCopy = new PdfCopy(document, fileStream);
                document.Open();
                PdfImportedPage pdfImportedPage = pdfCopy.GetImportedPage(reader, pageNumber);
                pdfCopy.AddPage(pdfImportedPage);
                document.Close();
                DocumentFileToImport fileToImport = Files.AddNew(pageFilePath, true, DocumentCollectionFolderPath);
                fileToImports.Add(fileToImport);
            }
            reader.Close();
            Files.Remove(documentFileToImport);
            return fileToImports.ToArray();
        }

        /// <summary>
        /// Writes the streams into a new GUID subfolder of the temp folder, so names from separate
        /// calls cannot clash, and adds each file to Files with the given received date. Returns
        /// null for a null or empty array.
        /// </summary>
        public DocumentFileToImport[] WriteMemoryStreams(FileNameMemoryStream[] fileNameMemoryStreams, DateTime? dateReceivedOrNull)
        {
            if (fileNameMemoryStreams == null || fileNameMemoryStreams.Length == 0)
                return null;

            Guid guid = Guid.NewGuid();
            string path = CreateTempFolder();
            path = Path.Combine(path, guid.ToString());
            Directory.CreateDirectory(path);

            List<DocumentFileToImport> fileToImports = new List<DocumentFileToImport>();

            foreach (FileNameMemoryStream fileNameMemoryStream in fileNameMemoryStreams)
            {
                // Only the file name part is kept. Within one call a repeated name gets a number
                // before the extension: two Memo.pdf streams become Memo.pdf and Memo 2.pdf.
                string actualFileName = Path.GetFileName(fileNameMemoryStream.FileName);
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(actualFileName);
                string extension = Path.GetExtension(actualFileName);
                string filePath = Path.Combine(path, actualFileName);
                int i = 2;
                while (File.Exists(filePath))
                {
                    string fileName = fileNameWithoutExtension + " " + i.ToString() + extension;
                    filePath = Path.Combine(path, fileName);
                    i++;
                }
                using (FileStream fileStream = File.Create(filePath))
                {
                    fileNameMemoryStream.MemoryStream.WriteTo(fileStream);
                }
                DocumentFileToImport fileToImport = Files.AddNew(filePath, true, DocumentCollectionFolderPath);
                fileToImport.DateReceivedOrNull = dateReceivedOrNull;
                fileToImports.Add(fileToImport);
            }
            return fileToImports.ToArray();
        }
        #endregion

        #endregion

        #region Factory Methods

        public static DocumentFilesImporter NewDocumentFilesImporter(Business.IDocumentCollection documentCollection)
        {
            return DataPortal.Create<DocumentFilesImporter>(documentCollection);
        }

        /// <summary>
        /// Called by DataPortal.Create with the collection as criteria; only its folder path is
        /// kept.
        /// </summary>
        private void DataPortal_Create(Business.IDocumentCollection documentCollection)
        {
            this.DocumentCollectionFolderPath = documentCollection.FolderPath;
        }
        #endregion

        #region Protected members
        /// <summary>
        /// Singular and plural friendly names return the same string.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return RalnoVel.TelriRex.Business.StringsCtb.DocumentFilesImporter; }
        }

        protected override string FriendlyNamePlural
        {
            get { return RalnoVel.TelriRex.Business.StringsCtb.DocumentFilesImporter; }
        }
        #endregion

    }
}

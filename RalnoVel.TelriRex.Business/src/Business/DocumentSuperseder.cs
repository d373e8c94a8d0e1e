using System;
using System.IO;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// A utility for performing supersede operations to the file system.
    /// CAUTION: These operations can delete files.
    /// </summary>
    public static class DocumentSuperseder
    {
        public static void SupersedeFiles(RalnoVel.TelriRex.DocumentManagement.Document document, DocumentRevision oldRevision, bool updateRevisionRecord = true)
        {
            // Where is the superseded folder located?
            DocumentCollection documentCollection = DocumentCollection.GetDocumentCollection(document.DocumentCollectionId);
            // By default the folder is used exactly as stored. It is combined with the document's
            // own folder only when the collection marks it as relative.
            string supersededFolder = documentCollection.SupersededFolder;
            string filePath = oldRevision.FilePath;
            string documentFolderPath = Path.GetDirectoryName(filePath);
            if (documentCollection.SupersededFolderType == FolderTypeAR.Relative)
                supersededFolder = Path.Combine(documentFolderPath, supersededFolder);
            // The target name is built before any folder is created, so a failed lookup leaves
            // nothing on disk.
            string supersededFilePath = GetSupersededFilePath(supersededFolder, filePath, oldRevision.Id);

            // Ensure that the superseded folder exists.
            Directory.CreateDirectory(supersededFolder);

            // Copy the old document file.
            File.Copy(filePath, supersededFilePath, true);

            // Update the path to the superseded file.
            if (updateRevisionRecord)
                oldRevision.FileName = supersededFilePath;

            // Move any .pdf file to the superseded folder.
            string pdfFilePath = document.MakePdfFilePath(documentFolderPath, oldRevision.Code);
            // The PDF is moved, but the source file above is only copied. The original revision
            // file stays in place.
            if (File.Exists(pdfFilePath))
            {
                // The revision id is added to the name in braces, the same way as for the main
                // file, so PDFs from different revisions never share a name.
                string supersededPdfFileName = Path.GetFileNameWithoutExtension(pdfFilePath) + "{" + oldRevision.Id.ToString() + "}" + ".pdf";
                string supersededPdfFilePath = Path.Combine(supersededFolder, supersededPdfFileName);
                // File.Move throws if the target exists, so an earlier superseded copy of the same
                // revision is deleted first.
                if (File.Exists(supersededPdfFilePath))
                    File.Delete(supersededPdfFilePath);
                File.Move(pdfFilePath, supersededPdfFilePath);
            }
        }

        public static string GetSupersededFilePath(string supersededFolder, string filePath, Guid revisionId)
        {
            string extension = Path.GetExtension(filePath);

            // The superseded file name incorporates the revision id, to ensure that it is a unique name
            // in the case where a user is trying to supersede all revisions (ie.delete the whole document).
            string supersededFileName = Path.GetFileNameWithoutExtension(filePath) + "{" + revisionId.ToString() + "}" + extension;

            string supersededFilePath = Path.Combine(supersededFolder, supersededFileName);

            return supersededFilePath;
        }

        /// <summary>
        /// Extract the revision id from a file path.
        /// </summary>
        /// <param name="supersededFilePath"></param>
        /// <returns></returns>
        /// <remarks>Previously superseded files will have a string of the form {<guid>} injected into their file name.</remarks>
        public static Guid ExtractRevisionId(string supersededFilePath)
        {
            string fileName = Path.GetFileNameWithoutExtension(supersededFilePath);
            // The first brace pair is used. A name that already held braces before the id was
            // added yields that earlier text, which usually fails to parse and returns Guid.Empty.
            int start = fileName.IndexOf("{");
            int end = fileName.IndexOf("}");
            // The check needs at least one character between the braces, so "{}" is rejected.
            if (start >= 0 && end > start + 1)
            {
                string guidStr = fileName.Substring(start, end - start);
                guidStr = guidStr.TrimStart(new char[] { '{' }).TrimEnd(new char[] { '}' });
                Guid id;
                if (Guid.TryParse(guidStr, out id))
                    return id;
            }
            // Guid.Empty means no readable id was found.
            return Guid.Empty;
        }
    }
}

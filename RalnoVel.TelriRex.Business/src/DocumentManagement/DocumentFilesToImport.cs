/*
 * Holds the files chosen for import as a CSLA child list in which each path appears once. AddNew
 * and Get compare FileName case-insensitively under the current culture, so adding a path already
 * present returns the existing item. DeleteTempFiles removes files created for import, covering
 * both listed items and those removed from the list.
 */
#region Using statements

using System;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Business;
using System.IO;
using System.Linq;

#endregion

namespace RalnoVel.TelriRex.DocumentManagement
{
    [Serializable]
    public class DocumentFilesToImport : CoreBusinessListBase<DocumentFilesToImport, DocumentFileToImport>
    {
        #region Properties & Methods

        #region Methods

        public DocumentFileToImport AddNew(string fileName, bool isTempFile, string destinationFolder)
        {
            DocumentFileToImport item = this.Get(fileName);
            if (item != null)
                return item;

            item = DocumentFileToImport.NewDocumentFileToImport(fileName, isTempFile, destinationFolder);
            this.Add(item);
            return item;
        }

        public DocumentFileToImport Get(string fileName)
        {
            foreach (DocumentFileToImport item in this)
                if (item.FileName.Equals(fileName, StringComparison.CurrentCultureIgnoreCase))
                    return item;
            return null;
        }

        public bool Contains(string fileName)
        {
            foreach (DocumentFileToImport item in this)
                if (item.FileName.Equals(fileName, StringComparison.CurrentCultureIgnoreCase))
                    return true;
            return false;
        }

        internal void DeleteTempFiles()
        {
            // DeletedList holds items removed from the list, such as an archive or PDF replaced by
            // its extracted files, so their temp files are deleted too.
            foreach (DocumentFileToImport fileToImport in DeletedList)
                DeleteTempFileAndFolder(fileToImport);

            foreach (DocumentFileToImport fileToImport in this)
                DeleteTempFileAndFolder(fileToImport);
        }

        /// <summary>
        /// Skips files not marked as temp or already gone. After deleting, it removes the file's
        /// own folder only when that folder is empty; parent folders are left in place.
        /// </summary>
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
        #endregion

        #endregion


        #region Factory Methods

        public static DocumentFilesToImport NewDocumentFilesToImport()
        {
            return DataPortal.CreateChild<DocumentFilesToImport>();
        }

        #endregion
    }
}

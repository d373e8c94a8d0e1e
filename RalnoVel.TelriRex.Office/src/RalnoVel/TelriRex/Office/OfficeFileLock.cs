/*
 * Keeps a sidecar lock file next to a document, named by appending ".TelriRex" to the document
 * path. The lock is an XML-serialized DataSet whose FileLock table holds one row with machine
 * name, user name and acquisition time. Property getters read the first row and return empty or
 * minimum values when none exists, while setters create the row on demand. Static helpers create a
 * lock filled with the current machine, user and time, move a lock when its document is renamed,
 * and reject web addresses.
 */
using System;
using System.IO;
using DS = RalnoVel.TelriRex.Business.DsFileLock;

namespace RalnoVel.TelriRex.Office
{
    public class OfficeFileLock
    {
        public const string EXTENSION = ".TelriRex";
        protected DS m_dsFileLock = null;

        /// <summary>
        /// The argument is the document path; FileName is always the derived lock path, so "a.pptx"
        /// becomes "a.pptx.TelriRex".
        /// </summary>
        public OfficeFileLock(string fileName)
        {
            this.FileName = MakeFileName(fileName);
            this.m_dsFileLock = new DS();
        }

        /// <summary>
        /// Nothing is read when the lock file is missing, so the DataSet stays empty and HasData
        /// stays false.
        /// </summary>
        public void ReadFile()
        {
            if (IsValidFileName(this.FileName))
                if (File.Exists(this.FileName))
                    this.m_dsFileLock.ReadXml(this.FileName, System.Data.XmlReadMode.InferSchema);
        }

        /// <summary>
        /// Writes even when no row exists, producing a lock file with no lock data.
        /// </summary>
        public void WriteFile()
        {
            if (IsValidFileName(this.FileName))
                this.m_dsFileLock.WriteXml(this.FileName);
        }

        public void DeleteFile()
        {
            if (IsValidFileName(this.FileName))
                File.Delete(this.FileName);
        }

        /// <summary>
        /// Returns true only when the old lock existed and the new name is valid, including when
        /// both names refer to the same lock file and nothing is moved. A missing old lock with
        /// autoCreate set makes a fresh lock for the new name but still returns false.
        /// </summary>
        public static bool OnFileRenamed(string oldFileName, string newFileName, bool autoCreate = false)
        {
            string lockOldFilename = MakeFileName(oldFileName);
            if (IsValidFileName(oldFileName))
            {
                if (File.Exists(lockOldFilename))
                {
                    string lockNewFilename = MakeFileName(newFileName);
                    if (IsValidFileName(newFileName))
                    {
                        // Any lock already at the destination is overwritten by deleting it before
                        // the move, since File.Move does not replace files.
                        if (!Dravidor.Business.PathHelper.IsSameFile(lockOldFilename, lockNewFilename))
                        {
                            // Delete the destination if it exists
                            if (File.Exists(lockNewFilename))
                                File.Delete(lockNewFilename);

                            // Move the file
                            File.Move(lockOldFilename, lockNewFilename);
                        }
                        return true;
                    }
                }
                else
                {
                    if (autoCreate)
                        CreateFileLock(newFileName);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null for names rejected by IsValidFileName; otherwise the lock is written to
        /// disk before it is returned.
        /// </summary>
        public static OfficeFileLock CreateFileLock(string fileName)
        {
            if (!IsValidFileName(fileName))
                return null;

            OfficeFileLock fileLock = new OfficeFileLock(fileName);
            fileLock.SetDefaultValues();
            fileLock.WriteFile();
            return fileLock;
        }

        /// <summary>
        /// Only the first row is used; with create set, an empty table gets a placeholder row of
        /// empty strings and DateTime.MinValue that the setters then fill in.
        /// </summary>
        protected DS.FileLockRow GetRow(bool create = false)
        {
            DS.FileLockDataTable dataTable = this.m_dsFileLock.FileLock;
            if (dataTable.Count == 0)
            {
                if (create)
                    dataTable.AddFileLockRow(string.Empty, string.Empty, DateTime.MinValue);
            }
            if (dataTable.Count > 0)
                return (DS.FileLockRow)dataTable.Rows[0];
            else return null;
        }

        #region Properties

        public string FileName { get; protected set; }

        public string MachineName
        {
            get
            {
                DS.FileLockRow row = GetRow();
                if (row != null)
                    return row.MachineName;
                else return string.Empty;
            }
            set
            {
                DS.FileLockRow row = GetRow(true);
                row.MachineName = value;
            }
        }

        public bool IsLockedByCurrentMachineName
        {
            get
            {
                // Case-insensitive, so "PC1" matches "pc1"; with no row MachineName is empty and
                // never matches.
                return string.Compare(MachineName, Environment.MachineName, true)==0;
            }
        }

        public string UserName
        {
            get
            {
                DS.FileLockRow row = GetRow();
                if (row != null)
                    return row.UserName;
                else return string.Empty;
            }
            set
            {
                DS.FileLockRow row = GetRow(true);
                row.UserName = value;
            }
        }

        public DateTime DateAcquired
        {
            get
            {
                DS.FileLockRow row = GetRow();
                if (row != null)
                    return row.DataAcquired;
                else return DateTime.MinValue;
            }
            set
            {
                DS.FileLockRow row = GetRow(true);
                row.DataAcquired = value;
            }
        }

        public bool HasData
        {
            get
            {
                return GetRow() != null;
            }
        }

        #endregion Properties

        public void SetDefaultValues()
        {
            this.MachineName = Environment.MachineName;
            this.UserName = Environment.UserName;
            this.DateAcquired = DateTime.Now;
        }

        public static string MakeFileName(string fileName)
        {
            return fileName + EXTENSION;
        }

        /// <summary>
        /// A colon only disqualifies names that begin with "http" in any case, so "C:\a.pptx"
        /// passes while web addresses fail.
        /// </summary>
        public static bool IsValidFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return false;

            int colonIndex = fileName.IndexOf(':');
            if (colonIndex >= 0)
            {
                if (fileName.StartsWith("http", StringComparison.CurrentCultureIgnoreCase)) return false;
            }
            return true;
        }
    }
}

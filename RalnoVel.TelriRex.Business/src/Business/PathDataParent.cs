/*
 * Resolves file and folder paths relative to a parent folder whose path is stored already resolved
 * as site-folder-relative. A null or blank path resolves to the parent folder itself or to an
 * empty string, depending on the method. TryScanForRelativePath reverses the mapping, turning a
 * full file name into a path relative to the parent, and subclasses can override it to scan
 * against more roots.
 */
using System;
using Dravidor.Cooperative.Business;
using Csla;
using Dravidor.Business.Csla;
using System.Runtime.CompilerServices;
using System.IO;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class PathDataParent : IPathDataParent
    {
        #region Lookup data from sql

        public Guid ParentId { get; private set; }
        public string ParentFolderPath { get; private set; }

        #endregion

        #region Constructors

        public PathDataParent(Guid parentId, string parentFolderPath)
        {
            // A null folder becomes an empty string before being resolved as site-folder-relative.
            if (parentFolderPath == null)
                parentFolderPath = string.Empty;

            this.ParentId = parentId;
            this.ParentFolderPath = FolderTypeAF.SiteFolderRelative.GetPath(parentFolderPath);
        }

        #endregion

        /// <summary>
        /// relativePath is set to the input first, so a false result hands back the file name
        /// unchanged. Any exception from the scan is swallowed and reported as false, and the
        /// detected folder type is discarded.
        /// </summary>
        public virtual bool TryScanForRelativePath(string fileName, out string relativePath)
        {
            relativePath = fileName;

            try
            {
                FolderTypeAR folderType = 0;
                String rp;
                bool exists = fileName.ScanForRelativePath(this.ParentFolderPath, out folderType, out rp);
                if (exists)
                {
                    relativePath = rp;
                    return true;
                }
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// A null, empty or whitespace-only path returns the parent folder itself; for example "  "
        /// trims to "" and yields ParentFolderPath.
        /// </summary>
        public string GetFolderPath(string path)
        {
            if (path == null)
                return this.ParentFolderPath;

            path = path.Trim();
            if (path == string.Empty)
                return this.ParentFolderPath;

            var fp = FolderTypeAR.Relative.GetPath(path, this.ParentFolderPath);
            return fp;
        }

        /// <summary>
        /// Unlike GetFolderPath, a blank input gives an empty string here, and a rooted path is
        /// returned trimmed but otherwise untouched instead of being combined with the parent
        /// folder.
        /// </summary>
        public string GetFilePath(string path)
        {
            if (path == null)
                return string.Empty;

            path = path.Trim();
            if (path == string.Empty)
                return string.Empty;

            if (Path.IsPathRooted(path))
                return path;

            var fp = FolderTypeAR.Relative.GetPath(path, this.ParentFolderPath);
            return fp;
        }
    }
}

/*
 * Resolves file and folder paths against an owner's folder, which the constructor converts once
 * through the site-folder-relative rule. Relative inputs are joined to that stored folder by the
 * external path helpers. Blank inputs fall back to defaults, and scan failures become a false
 * result.
 */
using System.IO;

namespace RalnoVel.TelriRex.Business
{

    [System.Serializable]
    public class PathDataOwner : IPathDataOwner
    {
        public System.Guid OwnerId { get; private set; }

        public string OwnerFolder { get; private set; }

        /// <summary>
        /// If the scan throws or reports a non-relative name, the result is false and relativePath
        /// keeps the original fileName.
        /// </summary>
        public bool TryScanForRelativePath(string fileName, out string relativePath)
        {
            relativePath = fileName;
            try
            {
                Dravidor.Cooperative.Business.FolderTypeAR folderTypeAR;
                var isRelative = Dravidor.Cooperative.Business.FolderTypeARExtensions.ScanForRelativePath(fileName, OwnerFolder, out folderTypeAR, out fileName);
                if (isRelative) { relativePath = fileName; return true; }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Null or whitespace-only input, such as "  ", returns OwnerFolder itself instead of a
        /// combined path.
        /// </summary>
        public string GetFolderPath(string path)
        {
            if (path == null) return OwnerFolder;
            path = path.Trim();
            if (path == string.Empty) return OwnerFolder;
            return Dravidor.Cooperative.Business.FolderTypeARExtensions.GetPath(Dravidor.Cooperative.Business.FolderTypeAR.Relative, path, OwnerFolder);
        }

        public string GetFilePath(string path)
        {
            if (path == null) return string.Empty;
            path = path.Trim();
            if (path == string.Empty) return string.Empty;
            // A rooted path comes back only trimmed and is not joined to OwnerFolder.
            if (Path.IsPathRooted(path)) return path;
            return Dravidor.Cooperative.Business.FolderTypeARExtensions.GetPath(Dravidor.Cooperative.Business.FolderTypeAR.Relative, path, OwnerFolder);
        }

        public PathDataOwner(System.Guid ownerId, string ownerFolder)
        {
            this.OwnerId = ownerId;
            // OwnerFolder holds the converted folder, not the raw argument, so later joins start
            // from the converted value.
            this.OwnerFolder = Dravidor.Cooperative.Business.FolderTypeAFExtensions.GetPath(Dravidor.Cooperative.Business.FolderTypeAF.SiteFolderRelative, ownerFolder);
        }
    }

}

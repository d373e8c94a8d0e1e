using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    public static class FolderTypeARExtensions
    {
        public static string GetPath(this FolderTypeAR value, string path, string ownerFolder)
        {
            return FolderTypeHelper.GetPath((FolderTypeAPSJF)value, path, ownerFolder: ownerFolder);
        }

        /// <summary>
        /// A file or folder in or below ownerFolder becomes Relative with the rest of its path;
        /// anything else stays Absolute as it is.
        /// </summary>
        public static bool ScanForRelativePath(this string fileName, string ownerFolder, out FolderTypeAR folderType, out string relativePath)
        {
            if (FolderTypeHelper.ScanForRelativePath(fileName, ownerFolder, out relativePath))
            {
                folderType = FolderTypeAR.Relative;
                return true;
            }
            folderType = FolderTypeAR.Absolute;
            relativePath = fileName;
            return false;
        }

        public static bool IsAbsolute(this FolderTypeAR value)
        {
            return FolderTypeHelper.IsAbsolute((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Null when path fits the folder type, else the message.
        /// </summary>
        public static string ValidatePath(this FolderTypeAR value, string path, string friendlyName)
        {
            return FolderTypeHelper.ValidatePath((FolderTypeAPSJF)value, path, friendlyName);
        }

        public static string GetFriendlyName(this FolderTypeAR value)
        {
            return FolderTypeHelper.GetFriendlyName((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Every FolderTypeAR with its friendly name (the value it is called on only picks the type).
        /// </summary>
        public static DisplayValueItems GetList(this FolderTypeAR value)
        {
            return FolderTypeHelper.GetList<FolderTypeAR>();
        }

        public static FolderTypeAPSJF ToFolderTypeAPSJF(this FolderTypeAR value)
        {
            return (FolderTypeAPSJF)value;
        }
    }
}

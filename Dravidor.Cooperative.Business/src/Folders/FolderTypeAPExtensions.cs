using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    public static class FolderTypeAPExtensions
    {
        public static string GetPath(this FolderTypeAP value, string path, string projectFolderPath)
        {
            return FolderTypeHelper.GetPath((FolderTypeAPSJF)value, path, projectFolder: projectFolderPath);
        }

        /// <summary>
        /// A file in or below the project folder, reached through the mapped project drive or the
        /// folder itself, becomes Project with the rest of its path; anything else stays Absolute.
        /// </summary>
        public static bool ScanForRelativePath(this string fileName, string projectDrive, string projectFolderPath, out FolderTypeAP folderType, out string relativePath)
        {
            if (FolderTypeHelper.ScanForRelativePath(fileName, projectDrive, out relativePath) ||
                FolderTypeHelper.ScanForRelativePath(fileName, projectFolderPath, out relativePath))
            {
                folderType = FolderTypeAP.Project;
                return true;
            }
            folderType = FolderTypeAP.Absolute;
            relativePath = fileName;
            return false;
        }

        public static bool IsAbsolute(this FolderTypeAP value)
        {
            return FolderTypeHelper.IsAbsolute((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Null when path fits the folder type, else the message.
        /// </summary>
        public static string ValidatePath(this FolderTypeAP value, string path, string friendlyName)
        {
            return FolderTypeHelper.ValidatePath((FolderTypeAPSJF)value, path, friendlyName);
        }

        public static string GetFriendlyName(this FolderTypeAP value)
        {
            return FolderTypeHelper.GetFriendlyName((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Every FolderTypeAP with its friendly name (the value it is called on only picks the type).
        /// </summary>
        public static DisplayValueItems GetList(this FolderTypeAP value)
        {
            return FolderTypeHelper.GetList<FolderTypeAP>();
        }

        public static FolderTypeAPSJF ToFolderTypeAPSJF(this FolderTypeAP value)
        {
            return (FolderTypeAPSJF)value;
        }
    }
}

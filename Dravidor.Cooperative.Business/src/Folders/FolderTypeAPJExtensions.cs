using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    public static class FolderTypeAPJExtensions
    {
        public static string GetPath(this FolderTypeAPJ value, string path, string projectFolderPath, string jobFolderPath)
        {
            return FolderTypeHelper.GetPath((FolderTypeAPSJF)value, path, projectFolder: projectFolderPath, jobFolder: jobFolderPath);
        }

        /// <summary>
        /// A file in or below the job folder (through the job drive or the folder) becomes Job, else
        /// one in or below the project folder (drive or folder) becomes Project, each with the rest
        /// of its path; anything else stays Absolute.
        /// </summary>
        public static bool ScanForRelativePath(this string fileName, string projectDrive, string projectFolderPath,
            string jobDrive, string jobFolderPath, out FolderTypeAPJ folderType, out string relativePath)
        {
            if (FolderTypeHelper.ScanForRelativePath(fileName, jobDrive, out relativePath) ||
                FolderTypeHelper.ScanForRelativePath(fileName, jobFolderPath, out relativePath))
            {
                folderType = FolderTypeAPJ.Job;
                return true;
            }
            if (FolderTypeHelper.ScanForRelativePath(fileName, projectDrive, out relativePath) ||
                FolderTypeHelper.ScanForRelativePath(fileName, projectFolderPath, out relativePath))
            {
                folderType = FolderTypeAPJ.Project;
                return true;
            }
            folderType = FolderTypeAPJ.Absolute;
            relativePath = fileName;
            return false;
        }

        public static bool IsAbsolute(this FolderTypeAPJ value)
        {
            return FolderTypeHelper.IsAbsolute((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Null when path fits the folder type, else the message.
        /// </summary>
        public static string ValidatePath(this FolderTypeAPJ value, string path, string friendlyName)
        {
            return FolderTypeHelper.ValidatePath((FolderTypeAPSJF)value, path, friendlyName);
        }

        public static string GetFriendlyName(this FolderTypeAPJ value)
        {
            return FolderTypeHelper.GetFriendlyName((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Every FolderTypeAPJ with its friendly name (the value it is called on only picks the type).
        /// </summary>
        public static DisplayValueItems GetList(this FolderTypeAPJ value)
        {
            return FolderTypeHelper.GetList<FolderTypeAPJ>();
        }

        public static FolderTypeAPSJF ToFolderTypeAPSJF(this FolderTypeAPJ value)
        {
            return (FolderTypeAPSJF)value;
        }
    }
}

using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    public static class FolderTypeAPSJFExtensions
    {
        public static string GetPath(this FolderTypeAPSJF value, string path, string ownerFolder, string projectFolderPath, string serverFolderPath, string jobFolderPath)
        {
            return FolderTypeHelper.GetPath((FolderTypeAPSJF)value, path, ownerFolder, projectFolderPath, serverFolderPath, jobFolderPath);
        }

        public static bool IsAbsolute(this FolderTypeAPSJF value)
        {
            return FolderTypeHelper.IsAbsolute((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Null when path fits the folder type, else the message.
        /// </summary>
        public static string ValidatePath(this FolderTypeAPSJF value, string path, string friendlyName)
        {
            return FolderTypeHelper.ValidatePath((FolderTypeAPSJF)value, path, friendlyName);
        }

        public static string GetFriendlyName(this FolderTypeAPSJF value)
        {
            return FolderTypeHelper.GetFriendlyName((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Every FolderTypeAPSJF with its friendly name (the value it is called on only picks the type).
        /// </summary>
        public static DisplayValueItems GetList(this FolderTypeAPSJF value)
        {
            return FolderTypeHelper.GetList<FolderTypeAPSJF>();
        }
    }
}

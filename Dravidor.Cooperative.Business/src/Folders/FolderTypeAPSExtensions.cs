using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    public static class FolderTypeAPSExtensions
    {
        public static string GetPath(this FolderTypeAPS value, string path, string projectFolderPath, string serverFolderPath)
        {
            return FolderTypeHelper.GetPath((FolderTypeAPSJF)value, path, projectFolder: projectFolderPath, serverFolder: serverFolderPath);
        }

        public static bool IsAbsolute(this FolderTypeAPS value)
        {
            return FolderTypeHelper.IsAbsolute((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Null when path fits the folder type, else the message.
        /// </summary>
        public static string ValidatePath(this FolderTypeAPS value, string path, string friendlyName)
        {
            return FolderTypeHelper.ValidatePath((FolderTypeAPSJF)value, path, friendlyName);
        }

        public static string GetFriendlyName(this FolderTypeAPS value)
        {
            return FolderTypeHelper.GetFriendlyName((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Every FolderTypeAPS with its friendly name (the value it is called on only picks the type).
        /// </summary>
        public static DisplayValueItems GetList(this FolderTypeAPS value)
        {
            return FolderTypeHelper.GetList<FolderTypeAPS>();
        }

        public static FolderTypeAPSJF ToFolderTypeAPSJF(this FolderTypeAPS value)
        {
            return (FolderTypeAPSJF)value;
        }
    }
}

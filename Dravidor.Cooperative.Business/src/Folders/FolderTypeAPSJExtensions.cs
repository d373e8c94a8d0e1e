using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    public static class FolderTypeAPSJExtensions
    {
        public static string GetPath(this FolderTypeAPSJ value, string path, string projectFolderPath, string serverFolderPath, string jobFolderPath)
        {
            return FolderTypeHelper.GetPath((FolderTypeAPSJF)value, path, projectFolder: projectFolderPath, serverFolder: serverFolderPath, jobFolder: jobFolderPath);
        }

        public static bool IsAbsolute(this FolderTypeAPSJ value)
        {
            return FolderTypeHelper.IsAbsolute((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Null when path fits the folder type, else the message.
        /// </summary>
        public static string ValidatePath(this FolderTypeAPSJ value, string path, string friendlyName)
        {
            return FolderTypeHelper.ValidatePath((FolderTypeAPSJF)value, path, friendlyName);
        }

        public static string GetFriendlyName(this FolderTypeAPSJ value)
        {
            return FolderTypeHelper.GetFriendlyName((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Every FolderTypeAPSJ with its friendly name (the value it is called on only picks the type).
        /// </summary>
        public static DisplayValueItems GetList(this FolderTypeAPSJ value)
        {
            return FolderTypeHelper.GetList<FolderTypeAPSJ>();
        }

        public static FolderTypeAPSJF ToFolderTypeAPSJF(this FolderTypeAPSJ value)
        {
            return (FolderTypeAPSJF)value;
        }
    }
}

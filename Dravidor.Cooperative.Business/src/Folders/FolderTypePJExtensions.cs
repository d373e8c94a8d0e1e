using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    public static class FolderTypePJExtensions
    {
        public static string GetPath(this FolderTypePJ value, string path, string projectFolderPath, string jobFolderPath)
        {
            return FolderTypeHelper.GetPath((FolderTypeAPSJF)value, path, projectFolder: projectFolderPath, jobFolder: jobFolderPath);
        }

        public static bool IsAbsolute(this FolderTypePJ value)
        {
            return FolderTypeHelper.IsAbsolute((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Null when path fits the folder type, else the message.
        /// </summary>
        public static string ValidatePath(this FolderTypePJ value, string path, string friendlyName)
        {
            return FolderTypeHelper.ValidatePath((FolderTypeAPSJF)value, path, friendlyName);
        }

        public static string GetFriendlyName(this FolderTypePJ value)
        {
            return FolderTypeHelper.GetFriendlyName((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Every FolderTypePJ with its friendly name (the value it is called on only picks the type).
        /// </summary>
        public static DisplayValueItems GetList(this FolderTypePJ value)
        {
            return FolderTypeHelper.GetList<FolderTypePJ>();
        }

        public static FolderTypeAPSJF ToFolderTypeAPSJF(this FolderTypePJ value)
        {
            return (FolderTypeAPSJF)value;
        }
    }
}

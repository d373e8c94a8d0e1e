using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    public static class FolderTypeAPFExtensions
    {
        public static string GetPath(this FolderTypeAPF value, string path, string projectFolderPath)
        {
            return FolderTypeHelper.GetPath((FolderTypeAPSJF)value, path, projectFolder: projectFolderPath);
        }

        public static bool IsAbsolute(this FolderTypeAPF value)
        {
            return FolderTypeHelper.IsAbsolute((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Null when path fits the folder type, else the message.
        /// </summary>
        public static string ValidatePath(this FolderTypeAPF value, string path, string friendlyName)
        {
            return FolderTypeHelper.ValidatePath((FolderTypeAPSJF)value, path, friendlyName);
        }

        public static string GetFriendlyName(this FolderTypeAPF value)
        {
            return FolderTypeHelper.GetFriendlyName((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Every FolderTypeAPF with its friendly name (the value it is called on only picks the type).
        /// </summary>
        public static DisplayValueItems GetList(this FolderTypeAPF value)
        {
            return FolderTypeHelper.GetList<FolderTypeAPF>();
        }

        public static FolderTypeAPSJF ToFolderTypeAPSJF(this FolderTypeAPF value)
        {
            return (FolderTypeAPSJF)value;
        }
    }
}

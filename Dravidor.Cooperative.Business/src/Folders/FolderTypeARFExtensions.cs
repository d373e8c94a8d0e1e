using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    public static class FolderTypeARFExtensions
    {
        public static string GetPath(this FolderTypeARF value, string folder, string ownerFolder)
        {
            return FolderTypeHelper.GetPath((FolderTypeAPSJF)value, folder, ownerFolder: ownerFolder);
        }

        /// <summary>
        /// The folder already split from its site folder name (see FolderEditor.LoadSiteFolderNameAndFolder).
        /// </summary>
        public static string GetPath(this FolderTypeARF value, string folder, string ownerFolder, string siteFolderName)
        {
            if (value == FolderTypeARF.SiteFolderRelative)
                return FolderTypeHelper.GetSiteFolderPath(folder, siteFolderName ?? string.Empty);
            return value.GetPath(folder, ownerFolder);
        }

        public static bool IsAbsolute(this FolderTypeARF value)
        {
            return FolderTypeHelper.IsAbsolute((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Null when path fits the folder type, else the message.
        /// </summary>
        public static string ValidatePath(this FolderTypeARF value, string path, string friendlyName)
        {
            return FolderTypeHelper.ValidatePath((FolderTypeAPSJF)value, path, friendlyName);
        }

        public static string GetFriendlyName(this FolderTypeARF value)
        {
            return FolderTypeHelper.GetFriendlyName((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Every FolderTypeARF with its friendly name (the value it is called on only picks the type).
        /// </summary>
        public static DisplayValueItems GetList(this FolderTypeARF value)
        {
            return FolderTypeHelper.GetList<FolderTypeARF>();
        }

        public static FolderTypeAPSJF ToFolderTypeAPSJF(this FolderTypeARF value)
        {
            return (FolderTypeAPSJF)value;
        }
    }
}

using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    public static class FolderTypeAFExtensions
    {
        /// <summary>
        /// A site-relative folder ("SiteFolderName/Folder") through the site folders of the
        /// current site; an absolute one as it is.
        /// </summary>
        public static string GetPath(this FolderTypeAF value, string folder)
        {
            return value == FolderTypeAF.SiteFolderRelative ? FolderTypeHelper.GetSiteFolderPath(folder) : FolderTypeHelper.GetPath(FolderTypeAPSJF.Absolute, folder);
        }

        public static bool IsAbsolute(this FolderTypeAF value)
        {
            return FolderTypeHelper.IsAbsolute((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Null when path fits the folder type, else the message.
        /// </summary>
        public static string ValidatePath(this FolderTypeAF value, string path, string friendlyName)
        {
            return FolderTypeHelper.ValidatePath((FolderTypeAPSJF)value, path, friendlyName);
        }

        public static string GetFriendlyName(this FolderTypeAF value)
        {
            return FolderTypeHelper.GetFriendlyName((FolderTypeAPSJF)value);
        }

        /// <summary>
        /// Every FolderTypeAF with its friendly name (the value it is called on only picks the type).
        /// </summary>
        public static DisplayValueItems GetList(this FolderTypeAF value)
        {
            return FolderTypeHelper.GetList<FolderTypeAF>();
        }

        public static FolderTypeAPSJF ToFolderTypeAPSJF(this FolderTypeAF value)
        {
            return (FolderTypeAPSJF)value;
        }
    }
}

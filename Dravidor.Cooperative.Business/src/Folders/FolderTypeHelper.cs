using System;
using System.IO;
using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// What the folder types share, worked on FolderTypeAPSJF (every other folder type has the
    /// same values): where a kept folder or file name points to, its check, and the scan that turns
    /// a full path into one kept relative to a folder.
    /// </summary>
    internal static class FolderTypeHelper
    {
        /// <summary>
        /// A relative kind combined with the folder it is relative to (a rooted path stays as it
        /// is, an empty one gives the folder); Absolute as it is; SiteFolderRelative through the
        /// site folders of the current site. Null counts as empty.
        /// </summary>
        internal static string GetPath(FolderTypeAPSJF folderType, string path,
            string ownerFolder = null, string projectFolder = null, string serverFolder = null, string jobFolder = null)
        {
            path = path == null ? string.Empty : path.Trim();
            switch (folderType)
            {
                case FolderTypeAPSJF.Relative:
                    return Combine(ownerFolder, path);
                case FolderTypeAPSJF.Project:
                    return Combine(projectFolder, path);
                case FolderTypeAPSJF.Server:
                    return Combine(serverFolder, path);
                case FolderTypeAPSJF.Job:
                    return Combine(jobFolder, path);
                case FolderTypeAPSJF.SiteFolderRelative:
                    return GetSiteFolderPath(path);
                default:
                    return path;
            }
        }

        /// <summary>
        /// "SiteFolderName/Folder" (as FolderEditor keeps it) or, with siteFolderName given, the
        /// folder below that site folder. A site folder the current site does not know leaves the
        /// folder as it is.
        /// </summary>
        internal static string GetSiteFolderPath(string path, string siteFolderName = null)
        {
            path = path == null ? string.Empty : path.Trim();
            string folder = path;
            if (siteFolderName == null)
                FolderEditor.LoadSiteFolderNameAndFolder(path, out siteFolderName, out folder);
            if (string.IsNullOrEmpty(siteFolderName)) return folder;
            string siteFolder = SiteConfigurationFolderList.Instance.GetFolder(siteFolderName);
            if (siteFolder == null) return folder;
            return Combine(siteFolder, folder);
        }

        internal static string Combine(string folder, string path)
        {
            if (string.IsNullOrEmpty(path)) return folder ?? string.Empty;
            if (string.IsNullOrEmpty(folder) || Path.IsPathRooted(path)) return path;
            return PathHelper.GetFileOrFolderPath(folder, path);
        }

        internal static bool IsAbsolute(FolderTypeAPSJF folderType)
        {
            return folderType == FolderTypeAPSJF.Absolute;
        }

        /// <summary>
        /// Null when the path fits the folder type: no invalid characters, rooted when absolute,
        /// not rooted when kept relative. An empty path is left to the Required rule.
        /// </summary>
        internal static string ValidatePath(FolderTypeAPSJF folderType, string path, string friendlyName)
        {
            if (string.IsNullOrWhiteSpace(path)) return null;
            path = path.Trim();
            if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || path.IndexOfAny(new[] { '*', '?', '"', '<', '>', '|' }) >= 0)
                return string.Format(StringsScb.PathContainsInvalidCharacters, friendlyName);
            if (folderType == FolderTypeAPSJF.Absolute)
            {
                if (!Path.IsPathRooted(path))
                    return string.Format(StringsScb.PathMustBeAbsolute, friendlyName);
            }
            else if (folderType != FolderTypeAPSJF.SiteFolderRelative)
            {
                if (Path.IsPathRooted(path))
                    return string.Format(StringsScb.PathMustBeRelative, friendlyName, GetFriendlyName(folderType));
            }
            return null;
        }

        /// <summary>
        /// True when fileName lies in or below folder; relativePath is then the rest of it ("" for
        /// the folder itself).
        /// </summary>
        internal static bool ScanForRelativePath(string fileName, string folder, out string relativePath)
        {
            relativePath = fileName;
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(folder)) return false;
            if (!Path.IsPathRooted(fileName)) return false;
            return PathHelper.ScanForRelativePath(PathHelper.RemoveDirectorySeparator(folder.Trim()), fileName.Trim(), out relativePath);
        }

        internal static string GetFriendlyName(FolderTypeAPSJF folderType)
        {
            switch (folderType)
            {
                case FolderTypeAPSJF.Absolute: return StringsScb.FolderTypeAbsolute;
                case FolderTypeAPSJF.Relative: return StringsScb.FolderTypeRelative;
                case FolderTypeAPSJF.Project: return StringsScb.FolderTypeProject;
                case FolderTypeAPSJF.Server: return StringsScb.FolderTypeServer;
                case FolderTypeAPSJF.Job: return StringsScb.FolderTypeJob;
                case FolderTypeAPSJF.SiteFolderRelative: return StringsScb.FolderTypeSiteFolderRelative;
                default: return folderType.ToString();
            }
        }

        /// <summary>
        /// Every value of the folder type with its friendly name, in the order of the values.
        /// </summary>
        internal static DisplayValueItems GetList<TFolderType>() where TFolderType : struct
        {
            var list = new DisplayValueItems();
            foreach (TFolderType value in Enum.GetValues(typeof(TFolderType)))
                list.Add(GetFriendlyName((FolderTypeAPSJF)Convert.ToByte(value)), value);
            return list;
        }
    }
}

/*
 * Finds the shell icon for a file extension. It scans HKEY_CLASSES_ROOT for keys starting with a
 * dot and follows each one's class name to a DefaultIcon value, either directly or through its
 * CLSID. The resulting map from extension to a "path,index" string is built once, on first use.
 * TryGetIcon parses that string, extracts the icon with ExtractIconEx and caches it per extension
 * and size, falling back to a shared default icon. TryGetBitmap adds a second cache of bitmaps
 * converted from those icons.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

//https://www.codeproject.com/Questions/451642/How-to-get-icons-that-Windows-shows-for-each-exist

namespace Dravidor.Windows
{
    public static class FileTypeIconHelper
    {
        [DllImport("shell32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        static extern IntPtr ExtractIcon(int hInst, string lpszExeFileName, int nIconIndex);

        [DllImport("Shell32.dll", CharSet = CharSet.Auto)]
        static extern uint ExtractIconEx(string szFileName,
                                        int nIconIndex,
                                        IntPtr[] phiconLarge,
                                        IntPtr[] phiconSmall,
                                        uint nIcons);

        [DllImport("user32.dll", SetLastError = true)]
        static extern int DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Built on first read of FileExtensionAndIconPathDictionary. Keys are lower-case
        /// extensions including the dot.
        /// </summary>
        private static Dictionary<string, string> s_fileExtensionAndIconPathDictionary = null;
        /// <summary>
        /// Icon caches for each size, keyed by lower-case extension with a leading dot. An entry
        /// may hold the default icon, so a failed lookup is not tried again until InvalidateCache.
        /// </summary>
        private static Dictionary<string, Icon> s_smallIcons = new Dictionary<string, Icon>();
        private static Dictionary<string, Icon> s_largeIcons = new Dictionary<string, Icon>();

        private static Dictionary<string, Bitmap> s_smallBitmaps = new Dictionary<string, Bitmap>();
        private static Dictionary<string, Bitmap> s_largeBitmaps = new Dictionary<string, Bitmap>();

        /// <summary>
        /// Each size's default icon is built at most once and then reused for every extension
        /// without its own icon.
        /// </summary>
        private static Icon s_defaultSmallIcon = null;
        private static Icon s_defaultLargeIcon = null;

        public static Dictionary<string, string> FileExtensionAndIconPathDictionary
        {
            get
            {
                if (s_fileExtensionAndIconPathDictionary == null)
                    s_fileExtensionAndIconPathDictionary = TryGetFileExtensionAndIconPathDictionary();
                return s_fileExtensionAndIconPathDictionary;
            }
        }

        public static Icon TryGetIcon(string fileExtension, bool getLargeVersion = false)
        {
            if (string.IsNullOrEmpty(fileExtension))
                return null;

            // Normalises the input so "PDF" and ".pdf" both look up ".pdf".
            if (fileExtension[0] != '.')
                fileExtension = "." + fileExtension;
            fileExtension = fileExtension.ToLower();

            Dictionary<string, Icon> dictionary = (getLargeVersion) ? s_largeIcons : s_smallIcons;

            Icon icon = null;

            // Each size has its own lock, so a small and a large lookup can run at the same time.
            lock (dictionary)
            {
                if (!dictionary.TryGetValue(fileExtension, out icon))
                {
                    string iconPath;
                    if (FileExtensionAndIconPathDictionary.TryGetValue(fileExtension, out iconPath))
                        icon = TryExtractIconFromFile(iconPath, getLargeVersion);
                    // Null is returned only for a null or empty extension. Otherwise a missing or
                    // unreadable icon falls back to the default.
                    if (icon == null)
                        icon = GetDefaultIcon(getLargeVersion);
                    dictionary[fileExtension] = icon;
                }
            }

            return icon;
        }

        public static Bitmap TryGetBitmap(string fileExtension, bool getLargeVersion = false)
        {
            // The bitmap cache key is the lower-cased input as passed. "pdf" and ".pdf" therefore
            // get separate bitmaps, although both come from the same cached icon.
            fileExtension = fileExtension.ToLower();

            Dictionary<string, Bitmap> dictionary = (getLargeVersion) ? s_largeBitmaps : s_smallBitmaps;

            Bitmap bitmap = null;

            lock (dictionary)
            {
                if (!dictionary.TryGetValue(fileExtension, out bitmap))
                {
                    var icon = TryGetIcon(fileExtension, getLargeVersion);
                    if (icon == null)
                        return null;
                    bitmap = icon.ToBitmap();
                    dictionary[fileExtension] = bitmap;
                }
            }

            return bitmap;
        }

        private static Icon GetDefaultIcon(bool getLargeVersion = false)
        {
            Icon icon;

            if (getLargeVersion && s_defaultLargeIcon != null)
                return s_defaultLargeIcon;
            if (!getLargeVersion && s_defaultSmallIcon != null)
                return s_defaultSmallIcon;

            // A negative index in ExtractIconEx selects an icon by resource identifier rather than
            // by position.
            icon = TryExtractIconFromFile(@"%SystemRoot%\system32\imageres.dll,-2", getLargeVersion);
            if (icon == null)
            {
                // If that fails, an empty bitmap of the right size (32 or 16 pixels square) is
                // turned into an icon, so a non-null default is always returned.
                Bitmap bitmap;
                if (getLargeVersion)
                    bitmap = new Bitmap(32, 32);
                else
                    bitmap = new Bitmap(16, 16);
                icon = Icon.FromHandle(bitmap.GetHicon());
            }

            if (getLargeVersion)
                s_defaultLargeIcon = icon;
            else
                s_defaultSmallIcon = icon;

            return icon;
        }

        public static void InvalidateCache()
        {
            s_fileExtensionAndIconPathDictionary = null;
            s_smallIcons.Clear();
            s_largeIcons.Clear();
        }

        /// <summary>
        /// Any exception stops the scan, and the entries gathered so far are returned.
        /// </summary>
        public static Dictionary<string, string> TryGetFileExtensionAndIconPathDictionary()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            try
            {
                var keyClassesRoot = Registry.ClassesRoot;
                var subKeys = keyClassesRoot.GetSubKeyNames();
                foreach (var subKeyName in subKeys)
                {
                    if (string.IsNullOrEmpty(subKeyName))
                    {
                        continue;
                    }

                    // Only extension keys are wanted. Other root keys are class names and are
                    // reached through the lookups below.
                    if (subKeyName[0] != '.')
                    {
                        continue;
                    }

                    var subKey = keyClassesRoot.OpenSubKey(subKeyName);
                    if (subKey == null)
                    {
                        continue;
                    }

                    // The unnamed default value of an extension key holds the class name whose
                    // DefaultIcon is wanted.
                    var subKeyValue = subKey.GetValue(string.Empty);
                    if (subKeyValue == null)
                    {
                        continue;
                    }

                    var className = subKeyValue.ToString();

                    string[] classNames = GetKnownAlternativeClassNames(className);

                    string defaultIconFilePathCommaIndex = null;
                    // The first candidate class name that gives a DefaultIcon value wins.
                    foreach (var className2 in classNames)
                    {
                        var defaultIconFilePathCommaIndex2 = GetDefaultIconFilePathCommaIndex(keyClassesRoot, className2);
                        if (defaultIconFilePathCommaIndex2 == null)
                        {
                            continue;
                        }

                        defaultIconFilePathCommaIndex = defaultIconFilePathCommaIndex2;
                        break;
                    }

                    if (string.IsNullOrEmpty(defaultIconFilePathCommaIndex))
                    {
                        continue;
                    }

                    var fileExtension = subKeyName.ToLower();
                    dictionary.Add(fileExtension, defaultIconFilePathCommaIndex);
                }
            }
            catch (Exception e)
            {
                e.Dump();
            }
            return dictionary;
        }

        /// <summary>
        /// Tries three places in order: the class key's own DefaultIcon, then the DefaultIcon of
        /// its CLSID under CLSID, then under the Wow6432Node 32-bit registry view.
        /// </summary>
        private static string GetDefaultIconFilePathCommaIndex(RegistryKey keyClassesRoot, string className)
        {
            string path;

            path = GetDefaultIconFilePathCommaIndexValue(keyClassesRoot, className);
            if (path != null)
                return path;

            var classId = GetClassId(keyClassesRoot, className);

            path = @"CLSID\" + classId;
            path = GetDefaultIconFilePathCommaIndexValue(keyClassesRoot, path);
            if (path != null)
                return path;

            path = @"Wow6432Node\CLSID\" + classId;
            path = GetDefaultIconFilePathCommaIndexValue(keyClassesRoot, path);
            return path;
        }

        private static string GetDefaultIconFilePathCommaIndexValue(RegistryKey keyClassesRoot, string subkeyPath)
        {
            // Returns null unless the key exists. Without this check, a missing key would be
            // indistinguishable from a key that has no DefaultIcon.
            var subKey1 = keyClassesRoot.OpenSubKey(subkeyPath);
            if (subKey1 == null)
                return null;

            var subKeyPath = subkeyPath + @"\DefaultIcon";

            var subKey = keyClassesRoot.OpenSubKey(subKeyPath);
            if (subKey == null)
                return null;
            var subKeyValue = subKey.GetValue(string.Empty);
            if (subKeyValue == null)
                return null;
            // Quotes are removed, so "\"app.exe\",1" becomes app.exe,1, which GetEmbeddedIconInfo
            // can then split.
            return subKeyValue.ToString().Replace("\"", string.Empty);
        }

        /// <summary>
        /// Reads the unnamed default value of the class's CLSID subkey. Returns null if the subkey
        /// or the value is missing.
        /// </summary>
        private static string GetClassId(RegistryKey keyClassesRoot, string subkeyPath)
        {
            var subKeyPath = subkeyPath + @"\CLSID";
            var subKey = keyClassesRoot.OpenSubKey(subKeyPath);
            if (subKey == null)
                return null;
            var subKeyValue = subKey.GetValue(string.Empty);
            if (subKeyValue == null)
                return null;
            return subKeyValue.ToString();
        }

        /// <summary>
        /// The given name always comes first. For one specific class name, two more names follow in
        /// the listed order.
        /// </summary>
        private static string[] GetKnownAlternativeClassNames(string className)
        {
            string lowerClassName = className.ToLower();
            List<string> classNames = new List<string>();

            classNames.Add(className);

            switch (lowerClassName)
            {
                case "acroexch.document.11":
                    classNames.Add("AcroExch.Document");
                    classNames.Add("AcroExch.Document.7");
                    break;
            }

            return classNames.ToArray();
        }

        public static Icon TryExtractIconFromFile(string filePathCommaIconIndex, bool getLargeVersion = false)
        {
            // https://stackoverflow.com/questions/42928965/c-sharp-getting-icon-from-extracticonex-function-is-distorted

            int iconIndex;

            // ExtractIconEx fills one large and one small handle. The array picked by
            // getLargeVersion supplies the result.
            IntPtr[] hDummy = new IntPtr[] { IntPtr.Zero };
            IntPtr[] hIconEx = new IntPtr[] { IntPtr.Zero };

            try
            {
                var info = GetEmbeddedIconInfo(filePathCommaIconIndex);
                iconIndex = info.IconIndex;

                uint readIconCount = ExtractIconEx(info.FilePath, iconIndex, hIconEx, hDummy, 1);
                if (readIconCount == 0)
                    return null;

                var hIcon = (getLargeVersion) ? hIconEx : hDummy;

                if (hIcon[0] == IntPtr.Zero)
                    return null;

                // FromHandle does not take ownership of the handle, so the clone gives the caller
                // its own copy before the finally block destroys both extracted handles.
                var icon = (Icon)Icon.FromHandle(hIcon[0]).Clone();

                return icon;
            }
            catch (Exception e)
            {
                e.Dump();
            }
            finally
            {
                // Runs on success, on failure and on every early return, so no extracted handle is
                // left undestroyed.
                foreach (var i in hIconEx)
                    if (i != IntPtr.Zero) DestroyIcon(i);

                foreach (var i in hDummy)
                    if (i != IntPtr.Zero) DestroyIcon(i);
            }

            return null;
        }

        private static EmbeddedIconInfo GetEmbeddedIconInfo(string filePathCommaIconIndex)
        {
            EmbeddedIconInfo info;
            info = new EmbeddedIconInfo();

            if (string.IsNullOrEmpty(filePathCommaIconIndex))
                return info;

            var filePath = string.Empty;
            int iconIndex = 0;

            string iconIndexString = string.Empty;
            // Splits at the first comma, so "app.exe,-101" gives path app.exe and index -101. A
            // string with no comma, or one that starts with a comma, is used whole as the path
            // with index 0.
            int indexOfComma = filePathCommaIconIndex.IndexOf(",");
            if (indexOfComma > 0)
            {
                filePath = filePathCommaIconIndex.Substring(0, indexOfComma);
                iconIndexString = filePathCommaIconIndex.Substring(indexOfComma + 1);
            }
            else
                filePath = filePathCommaIconIndex;

            if (!string.IsNullOrEmpty(iconIndexString))
                int.TryParse(iconIndexString, out iconIndex);

            info.FilePath = filePath;
            info.IconIndex = iconIndex;
            return info;
        }
    }
}

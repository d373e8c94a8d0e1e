using System;
using Microsoft.Win32;

namespace Dravidor.Business
{
    /// <summary>
    /// Reads the program registered to open a file type (HKEY_CLASSES_ROOT).
    /// </summary>
    public static class FileAssociationHelper
    {
        /// <summary>
        /// True when the extension (e.g. ".pdf") is registered. associatedExecutable is then the
        /// path of the program its "open" command starts, or empty when it has none; it is also
        /// empty when the extension is not registered.
        /// </summary>
        public static bool TryGetFileAssociation(string extension, out string associatedExecutable)
        {
            associatedExecutable = string.Empty;
            if (string.IsNullOrEmpty(extension))
                return false;
            if (!extension.StartsWith("."))
                extension = "." + extension;

            using (RegistryKey extensionKey = Registry.ClassesRoot.OpenSubKey(extension))
            {
                if (extensionKey == null)
                    return false;
                string progId = extensionKey.GetValue(null) as string;
                if (string.IsNullOrEmpty(progId))
                    return true;
                using (RegistryKey commandKey = Registry.ClassesRoot.OpenSubKey(progId + @"\shell\open\command"))
                {
                    string command = commandKey == null ? null : commandKey.GetValue(null) as string;
                    associatedExecutable = GetExecutable(command);
                }
            }
            return true;
        }

        /// <summary>
        /// The program of a command line: "\"C:\a b\x.exe\" \"%1\"" gives "C:\a b\x.exe", and
        /// "C:\x.exe %1" gives "C:\x.exe".
        /// </summary>
        private static string GetExecutable(string command)
        {
            if (string.IsNullOrEmpty(command))
                return string.Empty;
            command = Environment.ExpandEnvironmentVariables(command.Trim());
            if (command.StartsWith("\""))
            {
                int end = command.IndexOf('"', 1);
                return end < 0 ? command.Substring(1) : command.Substring(1, end - 1);
            }
            int space = command.IndexOf(' ');
            return space < 0 ? command : command.Substring(0, space);
        }
    }
}

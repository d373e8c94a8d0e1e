using System;
using System.IO;
using System.Reflection;

namespace Dravidor.Business
{
    /// <summary>
    /// Where a program keeps its per-user files: a folder per company and product under the
    /// user's application data folder.
    /// </summary>
    public static class AppDataHelper
    {
        /// <summary>
        /// E.g. "%APPDATA%\TeldaLin Software\TelriRex". The folder may not exist yet.
        /// </summary>
        public static string ToAppDataFolder(string companyName, string productName)
        {
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(appData, companyName, productName);
        }

        /// <summary>
        /// The folder of the company and product named in the assembly's attributes.
        /// </summary>
        public static string ToAppDataFolder(Assembly assembly)
        {
            return ToAppDataFolder(assembly.GetCompany(), assembly.GetProduct());
        }

        /// <summary>
        /// E.g. ("TeldaLin Software", "TelriRex", "Grid", ".config") gives
        /// "TeldaLin Software.TelriRex.Grid.config".
        /// </summary>
        public static string ToFileName(string companyName, string productName, string name, string extension)
        {
            if (!string.IsNullOrEmpty(extension) && !extension.StartsWith("."))
                extension = "." + extension;
            return companyName + "." + productName + "." + name + extension;
        }
    }
}

namespace System.Reflection
{
    /// <summary>
    /// Assembly versioning info.
    /// </summary>
    public static class AssemblyExtensions
    {
        /// <summary>
        /// Get the assembly version.
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static Version GetVersion(this Assembly assembly)
        {
            // Returns the assembly version, which need not be the file or informational version.
            return assembly.GetName().Version;
        }



        /// <summary>
        /// Get the assembly company.
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static string GetCompany(this Assembly assembly)
        {
            // Inherited attributes are not searched; only the first match is used.
            object[] customAttributes = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            if (customAttributes.Length > 0)
                return ((AssemblyCompanyAttribute)customAttributes[0]).Company;
            // A missing attribute gives an empty string, never null, which GetCompanyDotProduct
            // relies on.
            return string.Empty;
        }
        /// <summary>
        /// Get the assembly product.
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static string GetProduct(this Assembly assembly)
        {
            object[] customAttributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (customAttributes.Length > 0)
                return ((AssemblyProductAttribute)customAttributes[0]).Product;
            return string.Empty;
        }

        /// <summary>
        /// Get the company + '.' + product.
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static string GetCompanyDotProduct(this Assembly assembly)
        {
            // Either part may be empty; the dot is added only when both are present.
            string company = assembly.GetCompany();
            string product = assembly.GetProduct();

            if (company != string.Empty)
            {
                // E.g. company "Acme" and product "Books" give "Acme.Books"; when both are empty
                // the result is empty.
                if (product != string.Empty)
                    return company + "." + product;

                return company;
            }

            return product;
        }

        /// <summary>
        /// Get the assembly copyright.
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static string GetCopyright(this Assembly assembly)
        {
            object[] customAttributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

            if (customAttributes.Length > 0)
                return ((AssemblyCopyrightAttribute)customAttributes[0]).Copyright;

            return string.Empty;
        }

        /// <summary>
        /// Get the assembly date last modified.
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static DateTime GetDateModified(this Assembly assembly)
        {
            // Depends on the assembly having a file location on disk.
            System.IO.FileInfo file = new System.IO.FileInfo(assembly.Location);

            // LastWriteTime is local time.
            return file.LastWriteTime;
        }

        /// <summary>
        /// Is 64-bit?
        /// </summary>
        public static bool IsX64
        {
            get
            {
                // Pointer size reflects the process, not the OS: a 32-bit process on 64-bit
                // Windows reports false.
                return (System.IntPtr.Size == 8);
            }
        }

        /// <summary>
        /// 32-bit apps can run on 64-bit windows, but in a WOW64 environment.
        /// MSDN: Detecting Whether Your Application Is Running Under WOW64
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/ee426591(v=VS.85).aspx.
        /// </summary>
        public static string Get32bitOr64bit()
        {
            // This reports the bitness of the process, so a WOW64 process shows "32-bit".
            if (IsX64)
                return "64-bit";
            else
                return "32-bit";
        }



        /// <summary>
        /// Win XP?
        /// See The NSIS Development Team. NSIS Documentation.
        /// </summary>
        public static bool IsWinXP
        {
            get
            {
                // XP is 5.1.
                OperatingSystem os = Environment.OSVersion;

                // Versions 5.x on non-NT platforms are excluded by this check.
                if (os.Platform != PlatformID.Win32NT)
                    return false;

                // Minor >= 1 matches 5.1 and also 5.2.
                return (os.Version.Major == 5) && (os.Version.Minor >= 1);
            }
        }
    }
}

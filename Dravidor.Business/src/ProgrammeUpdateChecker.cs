/*
 * Decides whether a newer build of a program is available and, if so, describes it. The static
 * entry point creates a checker and runs Execute, which reads the installed version from the given
 * assembly file. It then takes the candidate version either from the first line of a text document
 * fetched from a URI or from the file version of a setup executable. A ProgrammeUpdateInfo comes
 * back only when the candidate is strictly newer; otherwise the result is null, while errors from
 * the web request or from parsing a version are not caught here.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;

namespace Dravidor.Business
{
    public class ProgrammeUpdateChecker
    {
        /// <summary>
        /// Return value null indicates no updates
        /// </summary>
        public static ProgrammeUpdateInfo CheckForProgrammeUpdates(string productName, string assemblyPath,
            ProgrammeUpdateTypeEnum updateType, string updateInfoUri, string setupExePath, int timeoutInMilliseconds)
        {
            var checker = new ProgrammeUpdateChecker();
            return checker.Execute(productName, assemblyPath, updateType, updateInfoUri, setupExePath, timeoutInMilliseconds);
        }

        public ProgrammeUpdateInfo Execute(string productName, string assemblyPath,
            ProgrammeUpdateTypeEnum updateType, string updateInfoUri, string setupExePath, int timeoutInMilliseconds)
        {
            if (updateType == ProgrammeUpdateTypeEnum.None)
                // Should not even have called this function
                return null;

            var assemblyFileVersion = FileVersionInfo.GetVersionInfo(assemblyPath);
            var thisVersion = new Version(assemblyFileVersion.FileVersion);

            // Get new version
            Version newVersion = null;
            string uri = null;
            if (updateType == ProgrammeUpdateTypeEnum.UpdateInfoUri) // Read update info file from internet
            {
                if (!string.IsNullOrEmpty(updateInfoUri))
                {
                    WebRequest wrq = WebRequest.Create(updateInfoUri);
                    wrq.Timeout = timeoutInMilliseconds;
                    // To login through corporate gateway as well
                    wrq.UseDefaultCredentials = true;
                    wrq.Proxy.Credentials = wrq.Credentials;
                    WebResponse wrp = wrq.GetResponse();
                    using (StreamReader sr = new StreamReader(wrp.GetResponseStream()))
                    {
                        var line1 = sr.ReadLine();
                        newVersion = new Version(line1); // line 1
                        var line2Uri = sr.ReadLine(); // line 2
                        var line3Uri = sr.ReadLine(); // line 3
                        if (string.IsNullOrEmpty(line3Uri))
                            line3Uri = line2Uri;
                        uri = AssemblyExtensions.IsX64 ? line2Uri : line3Uri;
                    }
                }
            }
            else if (updateType == ProgrammeUpdateTypeEnum.LocalOrNetworkSetupExe)
            {
                if (!string.IsNullOrEmpty(setupExePath))
                {
                    // A configured path that does not exist ends the check with null before any
                    // version is read.
                    if (!File.Exists(setupExePath))
                        return null;

                    var setupExeFileVersionInfo = FileVersionInfo.GetVersionInfo(setupExePath);
                    newVersion = new Version(setupExeFileVersionInfo.FileVersion);
                    uri = setupExePath;
                }
            }

            if (newVersion != null && newVersion > thisVersion)
            {
                var updateInfo = new ProgrammeUpdateInfo(productName, thisVersion.ToString(), newVersion.ToString(), updateType, uri);
                return updateInfo;
            }
            else
                return null;
        }
    }
}

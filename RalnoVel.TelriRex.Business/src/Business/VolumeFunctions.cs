/*
 * Maps and unmaps drive letters, either to network resources through the Windows networking API or
 * to local folders through subst.exe and DOS device definitions, and reports what a drive letter
 * currently points to. The internal entry points first normalize the drive letter and folder name,
 * then dispatch on MapType to a private routine. Mapping and unmapping return an empty string when
 * there is nothing to report, and otherwise a one-line message of the form "drive => target -
 * text". Win32 error codes are turned into text through Win32Exception and trimmed by
 * FormatStatusMessage.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using Dravidor.Business;
using System.Diagnostics;
using System.ComponentModel;

namespace RalnoVel.TelriRex.Business
{
    public static class VolumeFunctions
    {
        /// <summary>
        /// Field order and sequential layout must match the native network resource structure that
        /// is passed by reference to WNetAddConnection2, and CharSet.Auto gives the strings the
        /// same width as the Auto-imported functions.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet= CharSet.Auto)]
        private struct NETRESOURCE
        {
            internal int dwScope;
            internal int dwType;
            internal int dwDisplayType;
            internal int dwUsage;
            internal string LocalName;
            internal string RemoteName;
            internal string Comment;
            internal string Provider;
        }

        /// <summary>
        /// Filled from the buffer that WNetGetUniversalName writes, and its three pointers point to
        /// strings inside that same buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct _REMOTE_NAME_INFO
        {
            internal IntPtr lpUniversalName;
            internal IntPtr lpConnectionName;
            internal IntPtr lpRemainingPath;
        }
            
        /// <summary>
        /// SetLastError lets UnmapSubst read the failure code with Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool DefineDosDevice(uint dwFlags, string lpDeviceName, string lpTargetPath);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern uint QueryDosDevice(string lpDeviceName, StringBuilder lpTargetPath, uint ucchMax);

        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        private static extern int WNetAddConnection2
            (ref NETRESOURCE lpNetResource, string lpPassword, string lpUserName, int dwFlags);

        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        private static extern int WNetCancelConnection2
            (string lpName, int dwFlags, bool bForce);

        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.U4)]
        private static extern int WNetGetUniversalName
            (string lpLocalPath, [MarshalAs(UnmanagedType.U4)] int dwInfoLevel, IntPtr lpBuffer, [MarshalAs(UnmanagedType.U4)] ref int lpBufferSize);

        private const int NO_ERROR = 0;
        private const int UNIVERSAL_NAME_INFO_LEVEL = 0x00000001;
        private const int REMOTE_NAME_INFO_LEVEL = 0x00000002;
        private const int ERROR_MORE_DATA = 234;

        private const int RESOURCETYPE_ANY = 0;
        private const int CONNECT_UPDATE_PROFILE = 0x00000001;
        private const int CONNECT_INTERACTIVE = 0x00000008;
        private const int CONNECT_PROMPT = 0x00000010;

        private const uint DDD_RAW_TARGET_PATH = 0x00000001;
        private const uint DDD_REMOVE_DEFINITION = 0x00000002;
        private const uint DDD_EXACT_MATCH_ON_REMOVE = 0x00000004;
        private const uint DDD_NO_BROADCAST_SYSTEM = 0x00000008;

        /// <summary>
        /// A DOS device target with this prefix marks a subst mapping, for example "\??\C:\Work".
        /// </summary>
        private const string MAPPED_FOLDER_INDICATOR = @"\??\";
        /// <summary>
        /// FormatStatusMessage compares against these texts to drop messages that mean nothing went
        /// wrong.
        /// </summary>
        private const string SUCCESS = "The operation completed successfully";
        private const string CANNOT_FIND_FILE = "The system cannot find the file specified";

        public enum MapType { NetUse, Subst }

        /// <summary>
        /// Normalizes both arguments before dispatching, so "E:\" becomes "E:" and "C:\Work\"
        /// becomes "C:\Work", and returns the chosen routine's message.
        /// </summary>
        internal static string MapDrive(MapType type, string driveLetter, string folderName)
        {
            driveLetter = FormatDriveLetter(driveLetter);
            folderName = FormatFolderName(folderName);

            string result = string.Empty;
            if (type == MapType.NetUse)
                result = MapNetUse(driveLetter, folderName);
            else
                result = MapSubst(driveLetter, folderName);

            return result;
        }

        /// <summary>
        /// For Subst the target folder is passed as null, so removal goes by the drive letter
        /// alone.
        /// </summary>
        internal static string UnmapDrive(MapType type, string driveLetter)
        {
            driveLetter = FormatDriveLetter(driveLetter);

            string result = string.Empty;
            if (type == MapType.NetUse)
                result = UnmapNetUse(driveLetter);
            else
                result = UnmapSubst(driveLetter, null);

            return result;
        }

        internal static string IsMappedToSubst(string driveLetter)
        {
            driveLetter = FormatDriveLetter(driveLetter);

            StringBuilder lpTargetPath = new StringBuilder(512);
            string actual = string.Empty;

            // A zero return means the query failed or the name is unknown, and in either case the
            // result stays empty.
            uint resultQueryDosDevice = QueryDosDevice(driveLetter, lpTargetPath, 512);

            if (resultQueryDosDevice != 0 && lpTargetPath.ToString().StartsWith(MAPPED_FOLDER_INDICATOR))
            {
                // Substring(4) removes the prefix, so "\??\C:\Work" gives "C:\Work"; a bare volume
                // such as "C:" is then passed through PathHelper.AppendDirectorySeparator.
                actual = lpTargetPath.ToString().Substring(4);
                if (actual.EndsWith(Path.VolumeSeparatorChar.ToString()))
                    actual = PathHelper.AppendDirectorySeparator(actual);
            }

            return actual;
        }

        /// <summary>
        /// Returns the universal name behind a mapped drive or path, or an empty string when either
        /// lookup call fails. Paths that start with a backslash (UNC paths) are used as given, and
        /// anything else is normalized as a drive letter.
        /// </summary>
        internal static string IsMappedToNetUse(string localPath)
        {
            if (localPath.Length > 0 && localPath[0] != '\\')
                localPath = FormatDriveLetter(localPath);

            _REMOTE_NAME_INFO remoteName;
            IntPtr buffer = IntPtr.Zero;
            try
            {
                int bufferSize = 0;
                // This first call only probes for the needed size: it must report ERROR_MORE_DATA
                // and fill bufferSize, and any other result treats the path as not network-mapped.
                int result = WNetGetUniversalName(localPath, REMOTE_NAME_INFO_LEVEL, (IntPtr)IntPtr.Size, ref bufferSize);
                if (result != ERROR_MORE_DATA)
                    return string.Empty;
                buffer = Marshal.AllocCoTaskMem(bufferSize);
                result = WNetGetUniversalName(localPath, REMOTE_NAME_INFO_LEVEL, buffer, ref bufferSize);
                if (result != NO_ERROR)
                    return string.Empty;

                // The structure at the start of the buffer points into the rest of that buffer, so
                // the string is copied out here, before the finally block frees it.
                remoteName = (_REMOTE_NAME_INFO)Marshal.PtrToStructure(buffer, typeof(_REMOTE_NAME_INFO));

                return Marshal.PtrToStringAuto(remoteName.lpUniversalName);
            }
            finally
            {
                // Runs on every return path, including the early return before allocation, where
                // buffer is still IntPtr.Zero and freeing it does nothing.
                Marshal.FreeCoTaskMem(buffer);
            }
        }

        private static string MapSubst(string driveLetter, string folderName)
        {
            StringBuilder lpTargetPath = new StringBuilder(1024);
            // A target with the subst prefix means the letter is already taken by a subst mapping,
            // and that mapping is left unchanged.
            QueryDosDevice(driveLetter, lpTargetPath, 1024);
            if (lpTargetPath.ToString().StartsWith(MAPPED_FOLDER_INDICATOR))
                return string.Format("{0} => {1} - Volume is already mapped; map not changed", driveLetter, folderName);

            // The drive letter and folder are placed into the subst.exe command-line arguments,
            // with the folder inside quotes, so quotes, spaces and tabs there would split or break
            // the arguments.
            if (driveLetter.IndexOfAny(new[] { '"', ' ', '\t' }) >= 0 || folderName.IndexOf('"') >= 0)
                return string.Format("{0} => {1} - Invalid drive letter or folder name", driveLetter, folderName);

            Process process = new Process();
            ProcessStartInfo processInfo = process.StartInfo;
            string homeFolder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            processInfo.UseShellExecute = false;
            processInfo.RedirectStandardOutput = true;
            processInfo.CreateNoWindow = true;
            processInfo.WorkingDirectory = homeFolder;
            processInfo.FileName = "subst.exe";
            processInfo.Arguments = string.Format("{0} \"{1}\"", driveLetter, folderName);
            process.Start();
            process.WaitForExit();
            // An empty output is treated as success, and any text subst.exe prints is returned as
            // the message.
            string output = process.StandardOutput.ReadToEnd();
            if (output != string.Empty)
                return string.Format("{0} => {1} - {2}", driveLetter, folderName, output);
            else
                return string.Empty;
        }

        private static string UnmapSubst(string driveLetter, string folderName)
        {
            // Only a letter currently mapped by subst is removed; for any other letter nothing is
            // reported.
            string mapped = IsMappedToSubst(driveLetter);
            if (mapped == string.Empty)
                return string.Empty; // no match; already unmapped (or mapped differently)

            string status = string.Empty;
            // With only DDD_REMOVE_DEFINITION set and a null target, the definition is removed
            // without matching a target path; on failure the text comes from the last Win32 error.
            if (!DefineDosDevice(DDD_REMOVE_DEFINITION, driveLetter, folderName))
                status = new Win32Exception(Marshal.GetLastWin32Error()).ToString();
            return FormatStatusMessage(driveLetter, folderName, status);
        }


        private static string MapNetUse(string driveLetter, string resourceName)
        {
            NETRESOURCE netResource = new NETRESOURCE();
            netResource.dwType = RESOURCETYPE_ANY;
            netResource.LocalName = driveLetter;
            netResource.RemoteName = resourceName;
            // use CONNECT_INTERACTIVE for a dialog box if access problems occur

            var result = WNetAddConnection2(ref netResource, null, null, 0);
            if (result != NO_ERROR)
            {
                string status = new Win32Exception(result).ToString();
                return FormatStatusMessage(driveLetter, resourceName, status);
            }
            else return string.Empty;
        }

        private static string UnmapNetUse(string driveLetter)
        {
            // CONNECT_UPDATE_PROFILE also drops a remembered connection from the profile, and
            // bForce true disconnects even when files are open.
            int result = WNetCancelConnection2(driveLetter, CONNECT_UPDATE_PROFILE, true);
            if (result != NO_ERROR)
            {
                string status = new Win32Exception(result).ToString();
                return FormatStatusMessage(driveLetter, null, status);
            }
            else return string.Empty;
        }

        /// <summary>
        /// Win32Exception.ToString puts the type name and error code before a colon, so only the
        /// text after the first colon is kept. An empty text, the success text, and "cannot find
        /// the file" when folderName is null (the unmap calls) all count as nothing to report.
        /// </summary>
        private static string FormatStatusMessage(string driveLetter, string folderName, string message)
        {
            message = message.Substring(message.IndexOf(":") + 1).Trim();
            if (message == string.Empty || message == SUCCESS ||
                (folderName == null && message == CANNOT_FIND_FILE))
                return string.Empty;
            else return string.Format("{0} => {1} - {2}", driveLetter, folderName, message);
        }

        /// <summary>
        /// Strips trailing backslashes and ensures a trailing colon, so "E" and "E:\" both become
        /// "E:".
        /// </summary>
        private static string FormatDriveLetter(string driveLetter)
        {
            driveLetter = driveLetter.TrimEnd('\\');
            if (!driveLetter.EndsWith(":"))
                driveLetter += ":";
            return driveLetter;
        }

        /// <summary>
        /// Trailing backslashes are removed only beyond three characters, so a root such as "C:\"
        /// keeps its separator while "C:\Work\" becomes "C:\Work".
        /// </summary>
        private static string FormatFolderName(string folderName)
        {
            if (folderName.Length > 3)
                return folderName.TrimEnd('\\');
            else
                return folderName;
        }
    }
}

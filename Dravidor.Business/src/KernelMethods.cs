/*
 * Win32 interop that opens a file or folder without asking for read or write access, asks Windows
 * for the final path of that handle, and closes the handle in every case.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Dravidor.Business
{
    /// <summary>
    /// kernel32 calls.
    /// </summary>
    public static class KernelMethods
    {
        const uint FILE_SHARE_READ = 0x1;
        const uint FILE_SHARE_WRITE = 0x2;
        const uint FILE_SHARE_DELETE = 0x4;
        const uint OPEN_EXISTING = 3;
        /// <summary>
        /// Lets CreateFile open folders as well as files.
        /// </summary>
        const uint FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;
        static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode,
            IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern uint GetFinalPathNameByHandle(IntPtr hFile, StringBuilder lpszFilePath, uint cchFilePath, uint dwFlags);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// The path of the file or folder as the file system holds it, with links resolved and in
        /// its stored case, in the "\\?\C:\..." form. Null when it cannot be opened.
        /// </summary>
        public static string GetFinalPathName(string path)
        {
            // Desired access 0 only queries the object, and sharing read, write and delete avoids
            // conflicts with handles that others hold.
            IntPtr handle = CreateFile(path, 0, FILE_SHARE_READ | FILE_SHARE_WRITE | FILE_SHARE_DELETE,
                IntPtr.Zero, OPEN_EXISTING, FILE_FLAG_BACKUP_SEMANTICS, IntPtr.Zero);
            if (handle == INVALID_HANDLE_VALUE)
                return null;
            try
            {
                var builder = new StringBuilder(1024);
                // Flags 0 ask for the normalized path with a drive-letter volume name. The result
                // is the length without the terminating null on success, 0 on failure, or the
                // buffer size needed, null included, when the buffer is too small.
                uint length = GetFinalPathNameByHandle(handle, builder, (uint)builder.Capacity, 0);
                if (length == 0)
                    return null;
                // A result at or above the capacity means the buffer was too small, so the call is
                // repeated once with a buffer one larger than the reported size.
                if (length >= builder.Capacity)
                {
                    builder = new StringBuilder((int)length + 1);
                    length = GetFinalPathNameByHandle(handle, builder, (uint)builder.Capacity, 0);
                    if (length == 0 || length >= builder.Capacity)
                        return null;
                }
                return builder.ToString();
            }
            finally
            {
                // Closed in finally, so failed lookups also release the handle.
                CloseHandle(handle);
            }
        }
    }
}

/*
 * Tells whether two paths lead to the same file by comparing a key built from the volume serial
 * number and the file index that Windows reports for an open handle. GetVolumeAndFileIndexKey
 * opens the file, asks kernel32 for its handle information and joins the two numbers into a
 * string. IsSameVolumeAndFileIndex compares the keys of both paths and turns any failure into
 * false. The ntdll declarations and their supporting types are kept alongside for querying file
 * information at a lower level.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace RalnoVel.TelriRex.Business
{
    public static class PathComparer
    {
        /// <summary>
        /// Members count up from 1, so FileInternalInformation has the value 6.
        /// </summary>
        public enum FILE_INFORMATION_CLASS
        {
            FileDirectoryInformation = 1,
            FileFullDirectoryInformation,
            FileBothDirectoryInformation,
            FileBasicInformation,
            FileStandardInformation,
            FileInternalInformation
        }

        public struct IO_STATUS_BLOCK
        {
            uint status;
            UInt64 information;
        }

        public struct _FILE_INTERNAL_INFORMATION
        {
            public UInt64 IndexNumber;
        };

        [DllImport("ntdll.dll", SetLastError = true)]
        public static extern IntPtr NtQueryInformationFile(
        IntPtr fileHandle,
        ref IO_STATUS_BLOCK IoStatusBlock,
        IntPtr pInfoBlock,
        uint length,
        FILE_INFORMATION_CLASS fileInformation);

        [DllImport("KERNEL32.DLL", SetLastError = true)]
        public static extern Boolean GetFileInformationByHandle(SafeFileHandle hFile, out BY_HANDLE_FILE_INFORMATION lpFileInformation);

        /// <summary>
        /// Sequential layout keeps the field order the kernel32 call writes into; the index is
        /// split into high and low 32-bit halves.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct BY_HANDLE_FILE_INFORMATION
        {
            public UInt32 FileAttributes;
            public System.Runtime.InteropServices.ComTypes.FILETIME CreationTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastWriteTime;
            public UInt32 VolumeSerialNumber;
            public UInt32 FileSizeHigh;
            public UInt32 FileSizeLow;
            public UInt32 NumberOfLinks;
            public UInt32 FileIndexHigh;
            public UInt32 FileIndexLow;
        }

        /// <summary>
        /// Gives a string of the form "volume|index", for example volume 7, FileIndexHigh 1 and
        /// FileIndexLow 5 give "7|4294967301".
        /// </summary>
        public static string GetVolumeAndFileIndexKey(string path)
        {
            BY_HANDLE_FILE_INFORMATION info = default(BY_HANDLE_FILE_INFORMATION);

            System.IO.FileInfo f = new System.IO.FileInfo(path);
            // FileMode.Open throws if the file does not exist, and FileShare.ReadWrite lets the
            // open succeed while other processes hold the file open for writing.
            using (FileStream fileStream = f.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                GetFileInformationByHandle(fileStream.SafeFileHandle, out info);
            }

            UInt32 i1 = info.VolumeSerialNumber;
            // The high half is shifted left by 32 bits and the low half is added, giving a single
            // 64-bit index.
            UInt64 i2 = ((UInt64)info.FileIndexHigh << 32) + (UInt64)info.FileIndexLow;
            var k = i1.ToString() + "|" + i2.ToString();

            return k;
        }

        /// <summary>
        /// Different spellings, relative forms or hard links to one file give equal keys, because
        /// the comparison uses file identity rather than text.
        /// </summary>
        public static bool IsSameVolumeAndFileIndex(string path1, string path2)
        {
            try
            {
                var f1 = Path.GetFullPath(path1);
                var f2 = Path.GetFullPath(path2);

                var a = GetVolumeAndFileIndexKey(path1);
                var b = GetVolumeAndFileIndexKey(path2);

                var s = (a == b);

                return s;
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing file or an access error, is logged through Dump
                // and the method answers false.
                ex.Dump();
            }

            return false;
        }
    }
}

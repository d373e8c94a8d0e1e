/*
 * The managed layout of the shell's file information structure. Its sequential order, field types
 * and fixed string sizes must match the native structure for marshalling to work.
 */
using System.Runtime.InteropServices;

namespace System.Windows.Forms
{
    /// <summary>
    /// The shell's SHFILEINFO structure filled by SHGetFileInfo (Win32Helper).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        /// <summary>
        /// Both strings are marshalled as fixed inline character arrays of 260 and 80 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }
}

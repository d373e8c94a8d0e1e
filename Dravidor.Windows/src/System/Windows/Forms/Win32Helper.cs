using System.Runtime.InteropServices;

namespace System.Windows.Forms;

public class Win32Helper
{
    public const uint SHGFI_ICON = 0x000000100; // get icon
    public const uint SHGFI_LARGEICON = 0x000000000; // get large icon
    public const uint SHGFI_SMALLICON = 0x000000001; // get small icon

    // Use system-defined size for more control over the icon size
    public const uint SHELLICONSIZE = 4;

    // Add (link pointing symbol) to the icon
    public const uint LINKOVERLAY = 0x000008000;

    [DllImport("shell32.dll")]
    public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);
}

/*
 * P/Invoke wrappers for two Cdecl exports of the native ARX module named in NATIVE_ARX.
 */
using System.Runtime.InteropServices;

namespace Dravidor.AutoCAD
{
    public static class LayoutManagerUtility
    {
        private const string NATIVE_ARX = "Dravidor.AutoCAD.Native.arx";

        [DllImport(NATIVE_ARX, CallingConvention = CallingConvention.Cdecl, EntryPoint = "UpdateLayoutTabs")]
        public static extern void UpdateLayoutTabs();

        /// <summary>
        /// CharSet.Unicode marshals the title argument as a UTF-16 wide string.
        /// </summary>
        [DllImport(NATIVE_ARX, CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetDocTitle", CharSet = CharSet.Unicode)]
        public static extern void SetDocTitle(string newDocTitle);
    }
}

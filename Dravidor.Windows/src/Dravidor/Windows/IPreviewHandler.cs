/*
 * Declares the shell's preview handler COM interface for interop. As an IUnknown-based ComImport
 * interface, its methods must stay in this order, because calls go by their slot in the COM
 * vtable.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    /// <summary>
    /// The Windows shell's preview handler COM interface, as CtlPreviewHandler drives it.
    /// </summary>
    [ComImport]
    [Guid("8895b1c6-b41f-4c1c-a562-0d564250836f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPreviewHandler
    {
        void SetWindow(IntPtr hwnd, ref Rectangle rect);
        void SetRect(ref Rectangle rect);
        void DoPreview();
        void Unload();
        void SetFocus();
        void QueryFocus(out IntPtr phwnd);
        /// <summary>
        /// The HRESULT comes back as the return value instead of being thrown as an exception, so a
        /// caller can test it.
        /// </summary>
        [PreserveSig]
        uint TranslateAccelerator(ref Message pmsg);
    }
}

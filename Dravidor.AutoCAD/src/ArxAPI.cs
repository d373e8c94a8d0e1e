using System;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.AutoCAD
{
    /// <summary>
    /// The host's native entry points: queued LISP expressions and commands, the command prompt,
    /// the status bar progress meter, and the Windows calls that keep the host window responsive.
    /// </summary>
    public static class ArxAPI
    {
        private const string ACCORE = "accore.dll";
        private const string USER32 = "user32.dll";
        private const uint PM_NOREMOVE = 0;

        [StructLayout(LayoutKind.Sequential)]
        private struct MSG
        {
            public IntPtr hwnd;
            public uint message;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public int x;
            public int y;
        }

        /// <summary>
        /// Queues a LISP expression, run when the current command has ended.
        /// </summary>
        [DllImport(ACCORE, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, EntryPoint = "ads_queueexpr")]
        public static extern int ads_queueexpr(string expression);

        [DllImport(ACCORE, CallingConvention = CallingConvention.Cdecl, EntryPoint = "acedCmdS")]
        private static extern int acedCmdS(IntPtr resbuf, bool forFutureUse, IntPtr pForFutureUse);

        /// <summary>
        /// Runs a command (its name and arguments in the buffer) in the current command context.
        /// </summary>
        public static int acedCmd(ResultBuffer resultBuffer)
        {
            return acedCmdS(resultBuffer.UnmanagedObject, false, IntPtr.Zero);
        }

        [DllImport(ACCORE, CallingConvention = CallingConvention.Cdecl, EntryPoint = "acedPostCommandPrompt")]
        public static extern void acedPostCommandPrompt();

        [DllImport(ACCORE, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, EntryPoint = "acedSetStatusBarProgressMeter")]
        public static extern int acedSetStatusBarProgressMeter(string label, int minPosition, int maxPosition);

        [DllImport(ACCORE, CallingConvention = CallingConvention.Cdecl, EntryPoint = "acedSetStatusBarProgressMeterPos")]
        public static extern int acedSetStatusBarProgressMeterPos(int position);

        [DllImport(ACCORE, CallingConvention = CallingConvention.Cdecl, EntryPoint = "acedRestoreStatusBar")]
        public static extern void acedRestoreStatusBar();

        [DllImport(USER32, EntryPoint = "PeekMessageW")]
        private static extern bool PeekMessage(out MSG message, IntPtr hwnd, uint filterMin, uint filterMax, uint removeMessage);

        [DllImport(USER32, EntryPoint = "SetFocus")]
        private static extern IntPtr SetFocus(IntPtr hwnd);

        /// <summary>
        /// Looks at the message queue without removing anything, which lets the host repaint during
        /// long loops.
        /// </summary>
        public static void PeekMessage()
        {
            PeekMessage(out MSG message, IntPtr.Zero, 0, 0, PM_NOREMOVE);
        }

        /// <summary>
        /// Gives the keyboard focus back to the host's main window.
        /// </summary>
        public static void SetAutoCADFocus()
        {
            SetFocus(Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle);
        }
    }
}

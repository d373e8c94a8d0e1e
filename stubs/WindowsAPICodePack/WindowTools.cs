// Stand-in for Microsoft.WindowsAPICodePack.Shell.WindowTools: window rectangle and showing a
// window without activating it, for the WinForms windows of this process.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Shell
{
    public static class WindowTools
    {
        /// <summary>
        /// Screen rectangle of the window; all zero for a handle that is no window of this
        /// process (as for IntPtr.Zero).
        /// </summary>
        public static void GetWindowRect(IntPtr hwnd, out int left, out int top, out int right, out int bottom)
        {
            Control control = hwnd == IntPtr.Zero ? null : Control.FromHandle(hwnd);
            Rectangle bounds = Rectangle.Empty;
            if (control != null)
                bounds = control.Parent == null ? control.Bounds : control.RectangleToScreen(control.ClientRectangle);
            left = bounds.Left;
            top = bounds.Top;
            right = bounds.Right;
            bottom = bounds.Bottom;
        }

        /// <summary>
        /// Shows the form at the given screen position; whether it takes activation is the
        /// form's own ShowWithoutActivation.
        /// </summary>
        public static void ShowInactive(Form form, int x, int y)
        {
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(x, y);
            form.Show();
        }
    }
}

/*
 * Estimates the text scaling of the display behind a window by dividing two GDI device
 * capabilities read from the window's device context.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Dravidor.Windows
{
    public static class DpiHelper
    {
        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        public enum DeviceCap
        {
            //http://www.pinvoke.net/default.aspx/gdi32/GetDeviceCaps.html

            VERTRES = 10,
            LOGPIXELSY = 90,
            DESKTOPVERTRES = 117
        };

        public static float GetTextScalingFactor(IntPtr hwnd)
        {
            using (Graphics g = Graphics.FromHwnd(hwnd))
            {
                IntPtr desktop = g.GetHdc();
                int screenResolution = GetDeviceCaps(desktop, (int)DeviceCap.VERTRES);
                int actualResolution = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);
                // Desktop vertical resolution divided by the reported vertical resolution. For
                // example, 1440 over 960 gives 1.5, and equal values give 1.
                float textScaling = (float)actualResolution / (float)screenResolution;
                // The handle taken by GetHdc is released before the Graphics is disposed, since
                // the two calls must be paired.
                g.ReleaseHdc();
                return textScaling;
            }
        }
    }
}

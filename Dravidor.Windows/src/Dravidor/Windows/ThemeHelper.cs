/*
 * Maps ThemeHelperState values to back colour mix fractions and darkens a control's back colour.
 * The fractions are multiples of 1/64.
 */
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Business;

namespace Dravidor.Windows;

public static class ThemeHelper
{
    /// <summary>
    /// Each pair doubles: mouse-down (40/64) is twice mouse-over (20/64), checked-mouse-over
    /// (30/64) is twice checked (15/64), and Highlight32 (8/64) is twice Highlight16 (4/64).
    /// </summary>
    public const float BACK_COLOUR_MIX_MOUSE_OVER= 0.3125f;
    public const float BACK_COLOUR_MIX_MOUSE_DOWN = 0.625f;
    public const float BACK_COLOUR_MIX_CHECKED = 0.234375f;
    public const float BACK_COLOUR_MIX_CHECKED_MOUSE_OVER = 0.46875f;
    public const float BACK_COLOUR_MIX_HIGHLIGHT_16 = 0.0625f;
    public const float BACK_COLOUR_MIX_HIGHLIGHT_32 = 0.125f;

    public static float ToBackColourMixPercentage(this ThemeHelperState value)
    {
        switch (value)
        {
            case ThemeHelperState.MouseOver: return BACK_COLOUR_MIX_MOUSE_OVER;
            case ThemeHelperState.MouseDown: return BACK_COLOUR_MIX_MOUSE_DOWN;
            case ThemeHelperState.Checked: return BACK_COLOUR_MIX_CHECKED;
            case ThemeHelperState.CheckedMouseOver:  return BACK_COLOUR_MIX_CHECKED_MOUSE_OVER;
            case ThemeHelperState.Highlight16: return BACK_COLOUR_MIX_HIGHLIGHT_16;
            case ThemeHelperState.Highlight32: return BACK_COLOUR_MIX_HIGHLIGHT_32;
        }
        // Any state not listed above returns 1.0.
        return 1.0f;
    }

    public const double  DEFAULT_DARKEN_LUMINANCE_PERCENTAGE = 3;
    /// <summary>
    /// Reads the current BackColor each time, so repeated calls compound: two calls darken twice,
    /// by 3 each with the default.
    /// </summary>
    public static void DarkenBackColor(this Control control, double luminancePercentage = DEFAULT_DARKEN_LUMINANCE_PERCENTAGE) =>
        control.BackColor = control.BackColor.Darken(luminancePercentage);
}

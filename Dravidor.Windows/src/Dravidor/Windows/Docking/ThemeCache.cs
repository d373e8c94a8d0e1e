/*
 * Keeps one ThemeBase per DockPanelTheme value for the whole process, so every dock panel asking
 * for the same theme shares a single instance.
 */
using System.Collections.Generic;
using WeifenLuo.WinFormsUI.Docking;

namespace Dravidor.Windows.Docking
{
    /// <summary>
    /// One theme object per DockPanelTheme, made when first asked for.
    /// </summary>
    public static class ThemeCache
    {
        private static readonly Dictionary<DockPanelTheme, ThemeBase> s_themes = new Dictionary<DockPanelTheme, ThemeBase>();

        public static ThemeBase GetTheme(DockPanelTheme theme)
        {
            // The lock means that concurrent first calls build the theme only once.
            lock (s_themes)
            {
                if (!s_themes.TryGetValue(theme, out ThemeBase result))
                {
                    // Blue gets the docking library's VS2015BlueTheme. Every other value gets a
                    // DockPanelColourTheme built from that theme's colour.
                    result = theme == DockPanelTheme.Blue ? new VS2015BlueTheme() : new DockPanelColourTheme(theme.GetColour());
                    s_themes[theme] = result;
                }
                return result;
            }
        }
    }
}

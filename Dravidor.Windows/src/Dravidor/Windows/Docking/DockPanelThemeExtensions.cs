using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

namespace Dravidor.Windows.Docking
{
    public static class DockPanelThemeExtensions
    {
        /// <summary>
        /// The back colour of the theme's windows and menus.
        /// </summary>
        public static Color GetColour(this DockPanelTheme value)
        {
            switch (value)
            {
                case DockPanelTheme.Office2003: return Color.FromArgb(216, 228, 248);
                case DockPanelTheme.Blue: return Color.FromArgb(207, 214, 229);
                case DockPanelTheme.Light: return Color.FromArgb(245, 245, 245);
                case DockPanelTheme.Dark: return Color.FromArgb(45, 45, 48);
                default: return SystemColors.Control;
            }
        }

        /// <summary>
        /// "Office2003" becomes "Office 2003".
        /// </summary>
        public static string GetFriendlyName(this DockPanelTheme value) =>
            Regex.Replace(value.ToString(), @"(?<=[a-z])(?=[A-Z0-9])", " ");

        /// <summary>
        /// The themes to choose from; the dark theme and the system colours only when asked for.
        /// </summary>
        public static List<ColourInfo> GetColourInfos(bool includeDark, bool includeSystem)
        {
            var list = new List<ColourInfo>();
            foreach (DockPanelTheme theme in new[] { DockPanelTheme.Office2003, DockPanelTheme.Blue, DockPanelTheme.Light, DockPanelTheme.Dark, DockPanelTheme.System })
            {
                if (theme == DockPanelTheme.Dark && !includeDark) continue;
                if (theme == DockPanelTheme.System && !includeSystem) continue;
                list.Add(new ColourInfo(theme, theme.GetFriendlyName(), theme.GetColour()));
            }
            return list;
        }
    }
}

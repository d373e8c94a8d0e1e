namespace Dravidor.Windows.Docking
{
    /// <summary>
    /// The colour themes of the dock panel (ThemeCache.GetTheme gives the theme of each).
    /// </summary>
    public enum DockPanelTheme
    {
        Office2003,
        Blue,
        Light,
        Dark,
        System,
    }
}

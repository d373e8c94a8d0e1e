namespace Dravidor.Windows
{
    /// <summary>
    /// Where a details pane is shown (saved in SettingsDetailsPane).
    /// </summary>
    public enum DetailsPaneDock
    {
        Unknown,
        Off,
        Right,
        Bottom,
        Float,
    }
}

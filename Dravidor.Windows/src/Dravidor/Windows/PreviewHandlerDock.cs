namespace Dravidor.Windows
{
    /// <summary>
    /// Where a preview pane is shown (saved in SettingsPreviewHandler).
    /// </summary>
    public enum PreviewHandlerDock
    {
        Unknown,
        Off,
        Right,
        Bottom,
        Top,
        Float,
    }
}

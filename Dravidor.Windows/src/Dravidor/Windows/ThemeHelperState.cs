namespace Dravidor.Windows
{
    /// <summary>
    /// Visual states whose back colour is mixed with the highlight colour (ThemeHelper).
    /// </summary>
    public enum ThemeHelperState
    {
        MouseOver,
        MouseDown,
        Checked,
        CheckedMouseOver,
        Highlight16,
        Highlight32,
        Focused,
        Hot,
        Hover,
        Selected,
    }
}

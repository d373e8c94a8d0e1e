namespace System.Windows.Forms
{
    /// <summary>
    /// How the grid column auto-size helpers treat the current column widths.
    /// </summary>
    public enum DataGridViewAutoSizeOption
    {
        Default,
        None,
        Header,
        DisplayedCells,
        DisplayedRows,
        IncreaseWidthOnly,
        PlusMargin,
    }
}

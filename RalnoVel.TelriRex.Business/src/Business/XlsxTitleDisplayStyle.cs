/*
 * Spreadsheet title layouts, numbered 0 to 3 implicitly.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum XlsxTitleDisplayStyle
    {
        SeparateCellsInColumns,
        SeparateCellsInRows,
        OneCellSeparatedByHyphens,
        OneCellWithMultipleLines,
    }
}

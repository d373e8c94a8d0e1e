/*
 * OneCellWithMultipleLines is pinned at 3, which matches its value in XlsxTitleDisplayStyle.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum OutIssueAdviceTitleDisplayStyle
    {
        SeparateCellsInColumns,
        OneCellWithMultipleLines = 3,
    }
}

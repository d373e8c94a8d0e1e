/*
 * Drawing register option keys 0 to 4; RevisionSortStyle is 4 here but 6 in the document register
 * options.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum ReportTemplateDrawingRegisterXlsxOption
    {
        RevisionsToShow = 0,
        TitleDisplayStyle = 1,
        TransmittalDisplayStyle = 2,
        DrawingDataDisplayStyle = 3,
        RevisionSortStyle = 4,
    }
}

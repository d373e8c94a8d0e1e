/*
 * Document register option keys 0 to 6; the first three names and values match
 * ReportTemplateDrawingRegisterXlsxOption.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum ReportTemplateDocumentRegisterXlsxOption
    {
        RevisionsToShow = 0,
        TitleDisplayStyle = 1,
        TransmittalDisplayStyle = 2,
        RevisionFileNameDisplayStyle = 3,
        RelatedFileNameDisplayStyle = 4,
        DocumentDataDisplayStyle = 5,
        RevisionSortStyle = 6,
    }
}

/*
 * Report template kinds; None is zero and the default.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum ReportTemplateTypeKey
    {
        None,
        DrawingRegisterXlsx,
        DocumentRegisterXlsx,
        IssueRegisterByRecipientXlsx,
    }
}

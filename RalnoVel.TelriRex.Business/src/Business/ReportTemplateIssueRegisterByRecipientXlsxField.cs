/*
 * Issue-by-recipient columns grouped by tens: project 10 to 11, issue 20 to 27, recipient 30 to
 * 34. No member is zero, so default(...) names nothing.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum ReportTemplateIssueRegisterByRecipientXlsxField
    {
        ProjectNumber = 10,
        ProjectName = 11,

        OutIssueCategory = 20,
        OutIssueNumber = 21,
        OutIssueDate = 22,
        OutIssueSubject = 23,
        OutIssueAdviceMemo = 24,
        OutIssueEmailMessage = 25,
        NumberOfTransmittals = 26,
        OutIssueAlternativeNumber = 27,

        CompanyName = 30,
        ContactName = 31,
        Address = 32,
        Type = 33,
        EmailToCcBcc = 34,
    }
}

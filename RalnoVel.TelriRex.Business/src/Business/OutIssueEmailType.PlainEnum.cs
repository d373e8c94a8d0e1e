/*
 * Email handling for an outgoing issue; DontSend is zero and the default.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum OutIssueEmailType
    {
        DontSend,
        SendNowWithTelriRex,
        SendWithOutlook,
    }
}

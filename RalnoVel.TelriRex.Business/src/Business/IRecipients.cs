/*
 * Exposes the OutIssue that a set of recipients is tied to.
 */
namespace RalnoVel.TelriRex.Business
{
    public interface IRecipients
    {
        OutIssue OutIssue { get; }
    }
}

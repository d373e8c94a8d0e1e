/*
 * Turns numeric issue and transmittal numbers into display strings through the project's
 * formatting. The transmittal number is built from the already formatted issue number, so the
 * issue number must be set first.
 */
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.Reports
{
    internal class IssueNumberData
    {
        public string IssueNumber { get; private set; }
        public string TransmittalNumber { get; private set; }

        public IssueNumberData(int issueNumber, int transmittalNumber, Project project)
        {
            IssueNumber = project.FormatOutIssueNumber(issueNumber);
            TransmittalNumber = OutTransmittal.FormatNumber(IssueNumber, transmittalNumber);
        }
    }
}

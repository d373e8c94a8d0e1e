/*
 * Describes one issue of a document revision to recipients. It records the revision and out-issue
 * it belongs to, the transmittal number and file name, the date, and the recipients grouped as
 * company addresses, company emails and contact emails, along with receipt and transmittal counts.
 * It is serializable and has no behaviour of its own.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class OutIssueHistoryDocumentDto
    {
        public IProjectConfig Project { get; set; }
        public Guid Id { get; set; }
        public Guid DocumentId { get; set; }
        public Guid DocumentRevisionId { get; set; }
        public string RevisionCode { get; set; }
        public Guid OutIssueId { get; set; }
        public int OutIssueNumber { get; set; }
        public string OutIssueAlternativeNumber { get; set; }
        public string OutIssueSubject { get; set; }
        public int OutTransmittalNumber { get; set; }
        public string ItemFileName { get; set; }
        public DateTime DateUtc { get; set; }
        /// <summary>
        /// The three recipient arrays have no initialiser, so they are null until set.
        /// </summary>
        public OutIssueRecipientData[] CompanyAddresses { get; set; }
        public OutIssueRecipientData[] CompanyEmails { get; set; }
        public OutIssueRecipientData[] ContactEmails { get; set; }
        public int ActualReceipts { get; set; }
        public int NumberOfRecipientsCanHaveReceipts { get; set; }
        public int NumberOfTransmittals { get; set; }
    }
}

/*
 * Describes one issue of a drawing revision, with the same out-issue, transmittal, date, recipient
 * and count fields as the document history record. It adds short values named Construction,
 * Tender, Approval, Preliminary and WorkInProgress, a CheckPrint value, and as-built and redundant
 * flags. It is serializable and holds data only.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class OutIssueHistoryDrawingDto
    {
        public IProjectConfig Project { get; set; }
        public Guid Id { get; set; }
        public Guid DrawingId { get; set; }
        public Guid DrawingRevisionId { get; set; }
        public short Construction { get; set; }
        public short Tender { get; set; }
        public short Approval { get; set; }
        public short Preliminary { get; set; }
        public short WorkInProgress { get; set; }
        public CheckPrint CheckPrint { get; set; }
        public bool AsBuilt { get; set; }
        public bool IsRedundant { get; set; }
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

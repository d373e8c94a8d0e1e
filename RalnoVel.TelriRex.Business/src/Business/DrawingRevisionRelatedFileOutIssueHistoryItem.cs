/*
 * Holds a read-only record of one out issue in which a drawing revision related file was sent,
 * filled by Child_Fetch from a DTO. Child_Fetch formats the issue number through the project and
 * then builds the transmittal number from that formatted value. It also converts the UTC issue
 * date to local time. SetRecipients joins three recipient arrays into one sorted,
 * semicolon-separated string. SetReceiptsConfirmedAndOutstanding turns receipt counts into a
 * display text and an outstanding count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Rules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Poco;
using Dravidor.Geometry;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DrawingRevisionRelatedFileOutIssueHistoryItem : CoreReadOnlyBase<DrawingRevisionRelatedFileOutIssueHistoryItem>, IHasId
    {
        #region Business Methods

        public Guid Id { get; private set; }
        public Guid OutIssueId { get; private set; }
        public Guid DrawingRevisionRelatedFileId { get; private set; }

        public string IssueNumber { get; private set; }
        public string IssueSubject { get; private set; }
        public string TransmittalNumber { get; private set; }
        public string ItemFileName { get; private set; }
        public DateTime Date { get; private set; }
        public string Recipients { get; private set; }
        public string ReceiptsConfirmed { get; private set; }
        public int ReceiptsOutstanding { get; private set; }

        public DrawingRevisionRelatedFileOutIssueHistoryItem()
        { }

        #endregion

        #region Business Rules and Authorization

        #endregion

        #region Data Access

        /// <summary>
        /// All three arrays go into one list, so a recipient appears in the string whichever kind
        /// it is. List.AddRange throws ArgumentNullException if any array is null.
        /// </summary>
        private void SetRecipients(
            OutIssueRecipientData[] companyAddresses,
            OutIssueRecipientData[] companyEmails,
            OutIssueRecipientData[] contactEmails)
        {
            var allRecipients = new List<OutIssueRecipientData>();
            allRecipients.AddRange(companyAddresses);
            allRecipients.AddRange(companyEmails);
            allRecipients.AddRange(contactEmails);

            // Recipients are sorted by contact name, then address description, then company name.
            // LINQ ordering is stable, so exact ties keep the order company addresses, company
            // emails, contact emails.
            var all = allRecipients
                .OrderBy(r => r.ContactName)
                .ThenBy(r => r.AddressDescription)
                .ThenBy(r => r.CompanyName);

            StringBuilder sb = new StringBuilder();
            foreach (OutIssueRecipientData r in all)
            {
                // A separator is added only when the builder already has text, so three entries
                // give "A; B; C" with no leading or trailing separator.
                if (sb.Length > 0)
                    sb.Append("; ");
                r.AppendToStringBuilder(sb);
            }
            Recipients = sb.ToString();
        }

        /// <summary>
        /// The possible receipt count is the number of recipients that can give receipts times the
        /// number of transmittals. For example, 3 recipients and 2 transmittals with 4 actual
        /// receipts give 6 possible and 2 outstanding. The result is not clamped, so more actual
        /// receipts than possible gives a negative value.
        /// </summary>
        private void SetReceiptsConfirmedAndOutstanding(int actualReceipts, int numberOfRecipientsCanHaveReceipts, int numberOfTransmittals)
        {
            var possible = numberOfRecipientsCanHaveReceipts * numberOfTransmittals;
            ReceiptsConfirmed = OutIssue.FormatReceiptsConfirmed(actualReceipts, possible);
            ReceiptsOutstanding = possible - actualReceipts;
        }

        private void Child_Fetch(DrawingRevisionRelatedFileOutIssueHistoryItemDto dto)
        {
            Id = dto.Id;
            OutIssueId = dto.OutIssueId;
            DrawingRevisionRelatedFileId = dto.DrawingRevisionRelatedFileId;

            // This must run before TransmittalNumber, which is built from the formatted issue
            // number rather than the raw integer.
            IssueNumber = dto.Project.FormatOutIssueNumber(dto.OutIssueNumber);
            IssueSubject = dto.OutIssueSubject;

            TransmittalNumber = OutTransmittal.FormatNumber(IssueNumber, dto.OutTransmittalNumber);

            ItemFileName = dto.ItemFileName;
            // The date is stored in local time. DateTime.ToLocalTime treats a value of unspecified
            // kind as UTC.
            Date = dto.OutIssueDateUtc.ToLocalTime();
            SetRecipients(dto.CompanyAddresses, dto.CompanyEmails, dto.ContactEmails);
            SetReceiptsConfirmedAndOutstanding(dto.ActualReceipts, dto.NumberOfRecipientsCanHaveReceipts, dto.NumberOfTransmittals);
        }

        #endregion

        #region Friendly Name

        /// <summary>
        /// Singular and plural both use the same resource string.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.OutIssueHistory; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.OutIssueHistory; }
        }

        #endregion
    }

    /// <summary>
    /// Carries raw values into Child_Fetch. Project and all three recipient arrays must be
    /// non-null, because Child_Fetch calls into Project and passes each array to AddRange.
    /// </summary>
    [Serializable]
    public class DrawingRevisionRelatedFileOutIssueHistoryItemDto
    {
        public Project Project { get; set; }
        public Guid Id { get; set; }
        public Guid DrawingRevisionRelatedFileId { get; set; }
        public Guid OutIssueId { get; set; }
        public int OutIssueNumber { get; set; }
        public string OutIssueSubject { get; set; }
        public int OutTransmittalNumber { get; set; }
        public string ItemFileName { get; set; }
        public DateTime OutIssueDateUtc { get; set; }
        public OutIssueRecipientData[] CompanyAddresses { get; set; }
        public OutIssueRecipientData[] CompanyEmails { get; set; }
        public OutIssueRecipientData[] ContactEmails { get; set; }
        public int ActualReceipts { get; set; }
        public int NumberOfRecipientsCanHaveReceipts { get; set; }
        public int NumberOfTransmittals { get; set; }
    }
}

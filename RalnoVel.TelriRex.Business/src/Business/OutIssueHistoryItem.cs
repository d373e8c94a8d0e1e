/*
 * Builds read-only history rows, each linking one out-issue to one drawing revision or one
 * document revision, from one of two DTO kinds passed to a CSLA child fetch. Each Child_Fetch
 * copies the ids and derives several values: the issue number from the project number and the
 * issue's number or alternative number, the transmittal number from that issue number, and a local
 * date from the stored UTC date. It also joins all recipients into one display string and works
 * out receipt totals. OutIssueRecipientData holds one recipient's names and formats them, and
 * MapOutIssueRecipientData groups such recipients by out-issue id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;


namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// One row of out-issue history; a drawing row and a document row share every field except the
    /// id pair each Child_Fetch fills.
    /// </summary>
    [Serializable]
    public class OutIssueHistoryItem : CoreReadOnlyBase<OutIssueHistoryItem>, IHasId
    {
        public Guid Id { get; private set; }
        public Guid OutIssueId { get; private set; }

        /// <summary>
        /// Set only by the drawing Child_Fetch; on a document row these stay Guid.Empty.
        /// </summary>
        public Guid DrawingId { get; private set; }
        public Guid DrawingRevisionId { get; private set; }

        /// <summary>
        /// Set only by the document Child_Fetch; on a drawing row these stay Guid.Empty.
        /// </summary>
        public Guid DocumentId { get; private set; }
        public Guid DocumentRevisionId { get; private set; }

        public static readonly PropertyInfo<string> RevisionCodeProperty = RP<string>(p => p.RevisionCode, StringsCtb.RevisionCode);
        public string RevisionCode { get; private set; }

        public static readonly PropertyInfo<string> IssueNumberProperty = RP<string>(p => p.IssueNumber, StringsCtb.Issue);
        public string IssueNumber { get; private set; }

        public static readonly PropertyInfo<string> IssueSubjectProperty = RP<string>(p => p.IssueSubject, StringsCtb.Subject);
        public string IssueSubject { get; private set; }

        public static readonly PropertyInfo<string> TransmittalNumberProperty = RP<string>(p => p.TransmittalNumber, StringsCtb.Transmittal);
        public string TransmittalNumber { get; private set; }

        public static readonly PropertyInfo<string> ItemFileNameProperty = RP<string>(p => p.ItemFileName, StringsBiz.Item);
        public string ItemFileName { get; private set; }

        public static readonly PropertyInfo<string> DateProperty = RP<string>(p => p.Date, StringsBiz.Date);
        public DateTime Date { get; private set; }

        public static readonly PropertyInfo<string> RecipientsProperty = RP<string>(p => p.Recipients, StringsCtb.Recipients);
        public string Recipients { get; private set; }

        public static readonly PropertyInfo<string> ReceiptsConfirmedProperty = RP<string>(p => p.ReceiptsConfirmed, StringsCtb.ReceiptsConfirmed);
        public string ReceiptsConfirmed { get; private set; }

        public static readonly PropertyInfo<string> ReceiptsOutstandingProperty = RP<string>(p => p.ReceiptsOutstanding, StringsCtb.ReceiptsOutstanding);
        public int ReceiptsOutstanding { get; private set; }

        /// <summary>
        /// Merges the three recipient arrays and sorts them by contact name, then address
        /// description, then company name. It joins them with "; " into Recipients. Each array must
        /// be non-null, since List.AddRange throws on null.
        /// </summary>
        private void SetRecipients(OutIssueRecipientData[] companyAddresses, OutIssueRecipientData[] companyEmails, OutIssueRecipientData[] contactEmails)
        {
            var list = new List<OutIssueRecipientData>();
            list.AddRange(companyAddresses);
            list.AddRange(companyEmails);
            list.AddRange(contactEmails);
            var ordered = list.OrderBy(r => r.ContactName).ThenBy(r => r.AddressDescription).ThenBy(r => r.CompanyName);
            var b = new System.Text.StringBuilder();
            foreach (OutIssueRecipientData recipient in ordered)
            {
                // The separator goes only between entries, so there is no leading "; ", and three
                // empty arrays leave Recipients as an empty string.
                if (b.Length != 0) b.Append("; ");
                recipient.AppendToStringBuilder(b);
            }
            this.Recipients = b.ToString();
        }

        /// <summary>
        /// Every recipient that can confirm receipt may do so once per transmittal. For example, 3
        /// such recipients and 2 transmittals give 6 possible receipts, and with 4 actual receipts
        /// ReceiptsOutstanding is 2.
        /// </summary>
        private void SetReceiptsConfirmedAndOutstanding(int actualReceipts, int numberOfRecipientsCanHaveReceipts, int numberOfTransmittals)
        {
            int maximumPossibleReceipts = numberOfRecipientsCanHaveReceipts * numberOfTransmittals;
            this.ReceiptsConfirmed = OutIssue.FormatReceiptsConfirmed(actualReceipts, maximumPossibleReceipts);
            this.ReceiptsOutstanding = maximumPossibleReceipts - actualReceipts;
        }

        /// <summary>
        /// Fills a drawing-revision row; the revision code is composed here from the DTO's project
        /// and status flags rather than read as text.
        /// </summary>
        private void Child_Fetch(OutIssueHistoryDrawingDto dto)
        {
            this.Id = dto.Id;
            this.DrawingId = dto.DrawingId;
            this.DrawingRevisionId = dto.DrawingRevisionId;
            this.RevisionCode = DrawingRevision.FormatCode(dto.Project, dto.Construction, dto.Tender, dto.Approval, dto.Preliminary, dto.WorkInProgress, dto.CheckPrint, dto.AsBuilt, dto.IsRedundant);
            this.OutIssueId = dto.OutIssueId;
            this.IssueNumber = OutIssue.GetNumberOrAlternativeNumber(((IProjectInfo)dto.Project).Number, dto.OutIssueNumber, dto.OutIssueAlternativeNumber);
            this.IssueSubject = dto.OutIssueSubject;
            // Must run after IssueNumber is assigned, because the transmittal number is formatted
            // from it.
            this.TransmittalNumber = OutTransmittal.FormatNumber(this.IssueNumber, dto.OutTransmittalNumber);
            this.ItemFileName = dto.ItemFileName;
            // Dates are held in UTC and shown in the local time of the machine running the fetch.
            this.Date = dto.DateUtc.ToLocalTime();
            this.SetRecipients(dto.CompanyAddresses, dto.CompanyEmails, dto.ContactEmails);
            this.SetReceiptsConfirmedAndOutstanding(dto.ActualReceipts, dto.NumberOfRecipientsCanHaveReceipts, dto.NumberOfTransmittals);
        }

        /// <summary>
        /// Fills a document-revision row; unlike the drawing case, the revision code arrives
        /// already formatted in the DTO.
        /// </summary>
        private void Child_Fetch(OutIssueHistoryDocumentDto dto)
        {
            this.Id = dto.Id;
            this.DocumentId = dto.DocumentId;
            this.DocumentRevisionId = dto.DocumentRevisionId;
            this.RevisionCode = dto.RevisionCode;
            this.OutIssueId = dto.OutIssueId;
            this.IssueNumber = OutIssue.GetNumberOrAlternativeNumber(((IProjectInfo)dto.Project).Number, dto.OutIssueNumber, dto.OutIssueAlternativeNumber);
            this.IssueSubject = dto.OutIssueSubject;
            // Same ordering rule as the drawing case: IssueNumber has to be set first.
            this.TransmittalNumber = OutTransmittal.FormatNumber(this.IssueNumber, dto.OutTransmittalNumber);
            this.ItemFileName = dto.ItemFileName;
            this.Date = dto.DateUtc.ToLocalTime();
            this.SetRecipients(dto.CompanyAddresses, dto.CompanyEmails, dto.ContactEmails);
            this.SetReceiptsConfirmedAndOutstanding(dto.ActualReceipts, dto.NumberOfRecipientsCanHaveReceipts, dto.NumberOfTransmittals);
        }



        #region Overrides of ReadOnlyBase<OutIssueHistoryItem>

        /// <summary>
        /// Singular and plural share one label.
        /// </summary>
        protected override string FriendlyNameSingular { get { return StringsCtb.OutIssueHistory; } }
        protected override string FriendlyNamePlural { get { return StringsCtb.OutIssueHistory; } }

        #endregion
    }

    /// <summary>
    /// One recipient's company, formatted contact name and address description, used to build the
    /// Recipients text and as a sort key.
    /// </summary>
    public class OutIssueRecipientData
    {
        public string CompanyName { get; private set; }
        public string ContactName { get; private set; }
        public string AddressDescription { get; private set; }

        /// <summary>
        /// Writes the contact name, or the address description when the contact name is empty, then
        /// " - " and the company only when a company name is present. For example, an empty
        /// contact, the address "Head office" and the company "X" give "Head office - X".
        /// </summary>
        public void AppendToStringBuilder(System.Text.StringBuilder builder)
        {
            if (this.ContactName != string.Empty)
                builder.Append(this.ContactName);
            else
                builder.Append(this.AddressDescription);

            if (this.CompanyName != string.Empty)
            {
                builder.Append(" - ");
                builder.Append(this.CompanyName);
            }
        }

        public OutIssueRecipientData(string companyName, string contactSurname, string contactFirstName, string addressDescription)
        {
            this.CompanyName = companyName;
            // The surname and first name are combined once here, so sorting and output both use
            // the formatted name.
            this.ContactName = ContactBase<Contact>.FormatSurnameFirstName(contactSurname, contactFirstName);
            this.AddressDescription = addressDescription;
        }
    }

    /// <summary>
    /// Groups recipients by out-issue id, with one list per id that keeps the order in which they
    /// were added.
    /// </summary>
    public class MapOutIssueRecipientData : Dictionary<Guid, List<OutIssueRecipientData>>
    {
        public void Add(Guid outIssueId, string companyName, string contactSurname, string contactFirstName, string addressDescription)
        {
            List<OutIssueRecipientData> list;
            // The first recipient for an id creates and stores its list, and later calls for the
            // same id append to that stored list.
            if (!this.TryGetValue(outIssueId, out list))
            {
                list = new List<OutIssueRecipientData>();
                base.Add(outIssueId, list);
            }

            var o = new OutIssueRecipientData(companyName, contactSurname, contactFirstName, addressDescription);
            list.Add(o);
        }
    }
}

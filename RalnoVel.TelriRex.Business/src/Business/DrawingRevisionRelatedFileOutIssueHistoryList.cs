/*
 * Builds a read-only history of the out-transmittal items that carry one drawing revision related
 * file, each item enriched with recipient and receipt data for its out issue. GetHistory passes
 * the project and file id to the CSLA data portal inside a private Criteria, which reaches
 * DataPortal_Fetch. The fetch reads item rows through an EF context, sorts them in memory, then
 * runs further queries for each row's issue and turns each filled DTO into a child item with
 * FetchChild. The project is never used to filter; it is only attached to each DTO.
 */
using System.IO.Compression;
using Csla;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Poco;
using System;
using System.Linq;
using System.Collections.Generic;
namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// DrawingRevisionRelatedFileOutIssueHistoryList (Read Only List object).
    /// </summary>
    [Serializable]
    public class DrawingRevisionRelatedFileOutIssueHistoryList : CoreReadOnlyListBase<DrawingRevisionRelatedFileOutIssueHistoryList, DrawingRevisionRelatedFileOutIssueHistoryItem>
    {
        #region Properties

        #endregion

        #region Methods
        /// <summary>
        /// The list comes back already read-only, so callers cannot add or remove items.
        /// </summary>
        public static DrawingRevisionRelatedFileOutIssueHistoryList GetHistory(Project project, Guid drawingRevisionRelatedFileId)
        {
            return DataPortal.Fetch<DrawingRevisionRelatedFileOutIssueHistoryList>(new Criteria(project, drawingRevisionRelatedFileId));
        }
        #endregion

        #region Factory Methods

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DrawingRevisionRelatedFileOutIssueHistoryList"/> class.
        /// </summary>
        public DrawingRevisionRelatedFileOutIssueHistoryList()
        {
            // Use factory methods and do not use direct creation.
        }

        #endregion

        #region Internal Factory Methods
        /// <summary>
        /// Marked Serializable so the data portal can carry the project and id to DataPortal_Fetch.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public Project Project { get; private set; }
            public System.Guid Id { get; private set; }
            public Criteria(Project project, Guid id)
            {
                Project = project;
                Id = id;
            }
        }
        #endregion

        #region Data Access

        /// <summary>
        /// One row per transmittal item of the file, by issue date, issue number and transmittal
        /// number, each with its issue's recipients and receipt counts. A recipient can have
        /// receipts unless it is an advice-only e-mail recipient (as OutIssue counts them).
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // Change notifications stay off while the list fills and are turned back on at the end
            // of the fetch.
            RaiseListChangedEvents = false;
            using (var ctx = new EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
            {
                // The projection runs in the database and is materialised before sorting, so
                // ordering happens in memory.
                var rows = ctx.OutTransmittalItems
                    .Where(i => i.DrawingRevisionRelatedFileId == criteria.Id)
                    .Select(i => new DrawingRevisionRelatedFileOutIssueHistoryItemDto
                    {
                        Id = i.Id,
                        DrawingRevisionRelatedFileId = criteria.Id,
                        OutIssueId = i.OutTransmittal.OutIssueId,
                        OutIssueNumber = i.OutTransmittal.OutIssue.Number,
                        OutIssueSubject = i.OutTransmittal.OutIssue.Subject,
                        OutTransmittalNumber = i.OutTransmittal.Number,
                        ItemFileName = i.FileName,
                        OutIssueDateUtc = i.OutTransmittal.OutIssue.Date
                    }).ToArray();
                IsReadOnly = false;
                // Ties on issue date fall back to issue number, then transmittal number, so two
                // items in one issue come out by transmittal number.
                foreach (var dto in rows.OrderBy(r => r.OutIssueDateUtc).ThenBy(r => r.OutIssueNumber).ThenBy(r => r.OutTransmittalNumber))
                {
                    var issueId = dto.OutIssueId;
                    dto.Project = criteria.Project;
                    // Rows are materialised as anonymous objects first, so the
                    // OutIssueRecipientData constructor and the empty-string substitutes run in
                    // memory. Surnames and first names pass through unchanged.
                    dto.CompanyAddresses = ctx.OutIssueRecipientCompanyAddresses.Where(a => a.OutIssueRecipient.OutIssueId == issueId)
                        .Select(a => new { CompanyName = a.Company.Name, a.Contact.Surname, a.Contact.FirstName, a.CompanyAddress.Address.Description }).ToArray()
                        .Select(a => new OutIssueRecipientData(a.CompanyName ?? string.Empty, a.Surname, a.FirstName, a.Description ?? string.Empty)).ToArray();
                    var emails = ctx.OutIssueRecipientEmails.Where(e => e.OutIssueRecipient.OutIssueId == issueId)
                        .Select(e => new { e.ContactId, CompanyName = e.Company.Name, e.Contact.Surname, e.Contact.FirstName, e.Email }).ToArray();
                    // An e-mail recipient with no contact id counts as a company e-mail, and one
                    // with a contact id counts as a contact e-mail.
                    dto.CompanyEmails = emails.Where(e => e.ContactId == null)
                        .Select(e => new OutIssueRecipientData(e.CompanyName ?? string.Empty, e.Surname, e.FirstName, e.Email ?? string.Empty)).ToArray();
                    dto.ContactEmails = emails.Where(e => e.ContactId != null)
                        .Select(e => new OutIssueRecipientData(e.CompanyName ?? string.Empty, e.Surname, e.FirstName, e.Email ?? string.Empty)).ToArray();
                    // Receipts are counted across every transmittal of the issue, not just the
                    // transmittal holding this item.
                    dto.ActualReceipts = ctx.OutTransmittalReceipts.Count(r => r.OutTransmittal.OutIssueId == issueId);
                    // Example: an issue with three recipients, one of which has an advice-only
                    // e-mail, gives two.
                    dto.NumberOfRecipientsCanHaveReceipts = ctx.OutIssueRecipients
                        .Count(r => r.OutIssueId == issueId && (r.OutIssueRecipientEmail == null || !r.OutIssueRecipientEmail.IsAdviceOnly));
                    dto.NumberOfTransmittals = ctx.OutTransmittals.Count(t => t.OutIssueId == issueId);
                    Add(DataPortal.FetchChild<DrawingRevisionRelatedFileOutIssueHistoryItem>(dto));
                }
                // The list is locked again once every row has been added.
                IsReadOnly = true;
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}

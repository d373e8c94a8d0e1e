/*
 * Loads the outgoing issue history of drawings or documents as a read-only CSLA list. The public
 * factories wrap the ids in a Criteria and go through the data portal, which runs
 * DataPortal_Fetch. That method queries transmittal items in id batches and gathers each
 * referenced issue's recipients, receipts and transmittals once through IssueRecipients. It then
 * sorts the rows, completes each DTO and turns it into a child item. The list is unlocked and its
 * change events are silenced only while it is being filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business.Csla;
using Csla;


namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Serializable so that the list can be carried by the CSLA data portal.
    /// </summary>
    [Serializable()]
    public class OutIssueHistoryList : CoreReadOnlyListBase<OutIssueHistoryList, OutIssueHistoryItem>
    {
        /// <summary>
        /// Only the drawing id is set in the criteria; the document ids stay null, so no document
        /// rows are queried.
        /// </summary>
        public static OutIssueHistoryList GetDrawingHistory(Project project, Guid drawingId)
        {
            return DataPortal.Fetch<OutIssueHistoryList>(new Criteria(project, new [] { drawingId }, null));
        }

        /// <summary>
        /// Only the document id is set; the drawing ids stay null, so no drawing rows are queried.
        /// </summary>
        public static OutIssueHistoryList GetDocumentHistory(IProjectConfig project, Guid documentId)
        {
            return DataPortal.Fetch<OutIssueHistoryList>(new Criteria(project, null, new[] { documentId }));
        }

        /// <summary>
        /// Same criteria as the synchronous document overload, fetched through the portal's async
        /// path.
        /// </summary>
        public static async Task<OutIssueHistoryList> GetDocumentHistoryAsync(IProjectConfig project, Guid documentId)
        {
            return await DataPortal.FetchAsync<OutIssueHistoryList>(new Criteria(project, null, new[] { documentId }));
        }

        /// <summary>
        /// Builds a list from items already loaded, with no portal call. The read-only flag is
        /// lifted only for the AddRange, and change events are suppressed so that none are raised
        /// per item.
        /// </summary>
        internal static OutIssueHistoryList GetDocumentHistory(IEnumerable<OutIssueHistoryItem> items)
        {
            var result = new OutIssueHistoryList();
            result.RaiseListChangedEvents = false;
            result.IsReadOnly = false;
            result.AddRange(items);
            result.RaiseListChangedEvents = true;
            result.IsReadOnly = true;
            return result;
        }

        /// <summary>
        /// Rows come back grouped in the order of documentIds. An empty array matches nothing,
        /// because Criteria turns it into Guid.Empty. A null array leaves both kinds unqueried, so
        /// the list is empty.
        /// </summary>
        public static OutIssueHistoryList GetDocumentsHistories(IProjectConfig project, Guid[] documentIds)
        {
            return DataPortal.Fetch<OutIssueHistoryList>(new Criteria(project, null, documentIds));
        }

        /// <summary>
        /// One row per transmittal item of the drawings' or documents' revisions, grouped by
        /// drawing or document in the order of the criteria's ids (as Documents.LoadOutIssueHistoryLists
        /// reads them), then by issue date, issue number and transmittal number; each with the
        /// issue's recipients and its receipt counts.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // Both flags are set back, in reverse order, after the database context is disposed.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var ctx = new EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
            {
                var drawingRows = new List<OutIssueHistoryDrawingDto>();
                var documentRows = new List<OutIssueHistoryDocumentDto>();
                // Each batch from GuidArraySplitter runs its own query, and its rows are appended.
                // A null id array is passed as an empty one.
                foreach (var ids in Dravidor.Cooperative.Business.GuidArraySplitter.SplitIfGT2000(criteria.DrawingIds ?? new Guid[0]))
                {
                    // Only items that point at a drawing revision are kept. IsRedundant == true
                    // turns a null flag into false, and ToArray runs the query while the context
                    // is still open.
                    drawingRows.AddRange(ctx.OutTransmittalItems
                        .Where(i => i.DrawingRevisionId != null && ids.Contains(i.DrawingRevision.DrawingId))
                        .Select(i => new OutIssueHistoryDrawingDto
                        {
                            Id = i.Id,
                            DrawingId = i.DrawingRevision.DrawingId,
                            DrawingRevisionId = i.DrawingRevisionId.Value,
                            Construction = i.DrawingRevision.Construction,
                            Tender = i.DrawingRevision.Tender,
                            Approval = i.DrawingRevision.Approval,
                            Preliminary = i.DrawingRevision.Preliminary,
                            WorkInProgress = i.DrawingRevision.WorkInProgress,
                            CheckPrint = (CheckPrint)i.DrawingRevision.CheckPrint,
                            AsBuilt = i.DrawingRevision.AsBuilt,
                            IsRedundant = i.DrawingRevision.IsRedundant == true,
                            OutIssueId = i.OutTransmittal.OutIssueId,
                            OutIssueNumber = i.OutTransmittal.OutIssue.Number,
                            OutIssueAlternativeNumber = i.OutTransmittal.OutIssue.AlternativeNumber,
                            OutIssueSubject = i.OutTransmittal.OutIssue.Subject,
                            OutTransmittalNumber = i.OutTransmittal.Number,
                            ItemFileName = i.FileName,
                            DateUtc = i.OutTransmittal.OutIssue.Date,
                        }).ToArray());
                }
                foreach (var ids in Dravidor.Cooperative.Business.GuidArraySplitter.SplitIfGT2000(criteria.DocumentIds ?? new Guid[0]))
                {
                    // Same shape as the drawing query but for document revisions, carrying the
                    // revision code instead of the drawing status flags.
                    documentRows.AddRange(ctx.OutTransmittalItems
                        .Where(i => i.DocumentRevisionId != null && ids.Contains(i.DocumentRevision.DocumentId))
                        .Select(i => new OutIssueHistoryDocumentDto
                        {
                            Id = i.Id,
                            DocumentId = i.DocumentRevision.DocumentId,
                            DocumentRevisionId = i.DocumentRevisionId.Value,
                            RevisionCode = i.DocumentRevision.Code,
                            OutIssueId = i.OutTransmittal.OutIssueId,
                            OutIssueNumber = i.OutTransmittal.OutIssue.Number,
                            OutIssueAlternativeNumber = i.OutTransmittal.OutIssue.AlternativeNumber,
                            OutIssueSubject = i.OutTransmittal.OutIssue.Subject,
                            OutTransmittalNumber = i.OutTransmittal.Number,
                            ItemFileName = i.FileName,
                            DateUtc = i.OutTransmittal.OutIssue.Date,
                        }).ToArray());
                }

                // Issue ids from both kinds are merged and made distinct, so an issue shared by
                // several items has its recipient data loaded once.
                var issues = new IssueRecipients(ctx, drawingRows.Select(r => r.OutIssueId).Concat(documentRows.Select(r => r.OutIssueId)).Distinct().ToArray());

                // Gives each drawing id the position of its first occurrence in the criteria.
                // Every row's DrawingId came from those ids, so the lookup always succeeds. For
                // ids [B, A], B's rows sort before A's.
                var drawingOrder = IndexOf(criteria.DrawingIds);
                foreach (var dto in drawingRows.OrderBy(r => drawingOrder[r.DrawingId]).ThenBy(r => r.DateUtc).ThenBy(r => r.OutIssueNumber).ThenBy(r => r.OutTransmittalNumber))
                {
                    dto.Project = criteria.Project;
                    // The ILookup indexer yields an empty sequence for a missing key, so an issue
                    // with no recipients gets empty arrays and zero counts rather than an
                    // exception.
                    dto.CompanyAddresses = issues.CompanyAddresses[dto.OutIssueId].ToArray();
                    dto.CompanyEmails = issues.CompanyEmails[dto.OutIssueId].ToArray();
                    dto.ContactEmails = issues.ContactEmails[dto.OutIssueId].ToArray();
                    // Receipts holds the issue id once per receipt row, so this count is the
                    // number of receipts for the whole issue, not just for this item.
                    dto.ActualReceipts = issues.Receipts[dto.OutIssueId].Count();
                    dto.NumberOfRecipientsCanHaveReceipts = issues.RecipientsCanHaveReceipts[dto.OutIssueId].Count();
                    // Counts every transmittal of the issue, not only the one that holds this
                    // item.
                    dto.NumberOfTransmittals = issues.Transmittals[dto.OutIssueId].Count();
                    Add(DataPortal.FetchChild<OutIssueHistoryItem>(dto));
                }
                // Document rows are added only after all drawing rows, using the same ordering
                // rule.
                var documentOrder = IndexOf(criteria.DocumentIds);
                foreach (var dto in documentRows.OrderBy(r => documentOrder[r.DocumentId]).ThenBy(r => r.DateUtc).ThenBy(r => r.OutIssueNumber).ThenBy(r => r.OutTransmittalNumber))
                {
                    dto.Project = criteria.Project;
                    dto.CompanyAddresses = issues.CompanyAddresses[dto.OutIssueId].ToArray();
                    dto.CompanyEmails = issues.CompanyEmails[dto.OutIssueId].ToArray();
                    dto.ContactEmails = issues.ContactEmails[dto.OutIssueId].ToArray();
                    dto.ActualReceipts = issues.Receipts[dto.OutIssueId].Count();
                    dto.NumberOfRecipientsCanHaveReceipts = issues.RecipientsCanHaveReceipts[dto.OutIssueId].Count();
                    dto.NumberOfTransmittals = issues.Transmittals[dto.OutIssueId].Count();
                    Add(DataPortal.FetchChild<OutIssueHistoryItem>(dto));
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Duplicate ids keep their first position: [X, Y, X] gives X→0, Y→1. A null array gives an
        /// empty dictionary, which is then never read because no rows of that kind were queried.
        /// </summary>
        private static Dictionary<Guid, int> IndexOf(Guid[] ids)
        {
            var result = new Dictionary<Guid, int>();
            if (ids != null)
                for (int i = 0; i < ids.Length; i++)
                    if (!result.ContainsKey(ids[i])) result[ids[i]] = i;
            return result;
        }

        /// <summary>
        /// The recipients, receipts and transmittals of a set of issues, by issue id. A recipient
        /// can have receipts unless it is an advice-only e-mail recipient (as OutIssueList counts
        /// them).
        /// </summary>
        private class IssueRecipients
        {
            /// <summary>
            /// Recipient data keyed by issue id, one entry per recipient row.
            /// </summary>
            public ILookup<Guid, OutIssueRecipientData> CompanyAddresses;
            /// <summary>
            /// E-mail recipients with no contact id; those with a contact go to ContactEmails.
            /// </summary>
            public ILookup<Guid, OutIssueRecipientData> CompanyEmails;
            public ILookup<Guid, OutIssueRecipientData> ContactEmails;
            /// <summary>
            /// The issue id repeated once per receipt and keyed by itself, so Count gives the
            /// receipt total.
            /// </summary>
            public ILookup<Guid, Guid> Receipts;
            /// <summary>
            /// One entry per recipient that can have receipts, counted the same way as Receipts.
            /// </summary>
            public ILookup<Guid, Guid> RecipientsCanHaveReceipts;
            /// <summary>
            /// One entry per transmittal of the issue.
            /// </summary>
            public ILookup<Guid, Guid> Transmittals;

            public IssueRecipients(EfDbContext ctx, Guid[] issueIds)
            {
                var addresses = new List<KeyValuePair<Guid, OutIssueRecipientData>>();
                var companyEmails = new List<KeyValuePair<Guid, OutIssueRecipientData>>();
                var contactEmails = new List<KeyValuePair<Guid, OutIssueRecipientData>>();
                var receipts = new List<Guid>();
                var recipients = new List<Guid>();
                var transmittals = new List<Guid>();
                // The issue ids are distinct, so each issue falls in one batch only, and the
                // lookups built after the loop hold each issue's complete data.
                foreach (var ids in Dravidor.Cooperative.Business.GuidArraySplitter.SplitIfGT2000(issueIds))
                {
                    // Null company names and descriptions become empty strings, while surname and
                    // first name are passed through as read.
                    foreach (var a in ctx.OutIssueRecipientCompanyAddresses.Where(a => ids.Contains(a.OutIssueRecipient.OutIssueId))
                        .Select(a => new { a.OutIssueRecipient.OutIssueId, CompanyName = a.Company.Name, a.Contact.Surname, a.Contact.FirstName, a.CompanyAddress.Address.Description }).ToArray())
                        addresses.Add(new KeyValuePair<Guid, OutIssueRecipientData>(a.OutIssueId, new OutIssueRecipientData(a.CompanyName ?? string.Empty, a.Surname, a.FirstName, a.Description ?? string.Empty)));
                    // The null test on ContactId picks which list receives the entry.
                    foreach (var e in ctx.OutIssueRecipientEmails.Where(e => ids.Contains(e.OutIssueRecipient.OutIssueId))
                        .Select(e => new { e.OutIssueRecipient.OutIssueId, e.ContactId, CompanyName = e.Company.Name, e.Contact.Surname, e.Contact.FirstName, e.Email }).ToArray())
                        (e.ContactId == null ? companyEmails : contactEmails).Add(new KeyValuePair<Guid, OutIssueRecipientData>(e.OutIssueId,
                            new OutIssueRecipientData(e.CompanyName ?? string.Empty, e.Surname, e.FirstName, e.Email ?? string.Empty)));
                    receipts.AddRange(ctx.OutTransmittalReceipts.Where(r => ids.Contains(r.OutIssueRecipient.OutIssueId)).Select(r => r.OutIssueRecipient.OutIssueId).ToArray());
                    // The e-mail navigation is projected next to the recipient so that the filter
                    // can test it. A recipient with no e-mail row is counted, and so is one whose
                    // e-mail is not advice-only.
                    recipients.AddRange(ctx.OutIssueRecipients.Select(r => new { r, r.OutIssueRecipientEmail })
                        .Where(h => ids.Contains(h.r.OutIssueId) && (h.OutIssueRecipientEmail == null || !h.OutIssueRecipientEmail.IsAdviceOnly))
                        .Select(h => h.r.OutIssueId).ToArray());
                    transmittals.AddRange(ctx.OutTransmittals.Where(t => ids.Contains(t.OutIssueId)).Select(t => t.OutIssueId).ToArray());
                }
                // Lookups are built only once every batch has been read.
                CompanyAddresses = addresses.ToLookup(p => p.Key, p => p.Value);
                CompanyEmails = companyEmails.ToLookup(p => p.Key, p => p.Value);
                ContactEmails = contactEmails.ToLookup(p => p.Key, p => p.Value);
                Receipts = receipts.ToLookup(id => id);
                RecipientsCanHaveReceipts = recipients.ToLookup(id => id);
                Transmittals = transmittals.ToLookup(id => id);
            }
        }

        /// <summary>
        /// A null id array means that kind is not queried at all.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            /// <summary>
            /// Properties are set only in the constructor, so the criteria cannot change once they
            /// have been passed to the portal.
            /// </summary>
            public IProjectConfig Project { get; private set; }
            public Guid[] DrawingIds { get; private set; }
            public Guid[] DocumentIds { get; private set; }

            /// <summary>
            /// Null arrays are kept as null; only empty ones are replaced.
            /// </summary>
            public Criteria(IProjectConfig project, Guid[] drawingIds, Guid[] documentIds)
            {
                this.Project = project;
                this.DrawingIds = drawingIds;
                this.DocumentIds = documentIds;
                // An empty array is replaced by one Guid.Empty. The fetch then still filters by
                // that id kind and matches no rows, rather than being treated like null.
                if (drawingIds != null)
                {
                    if (drawingIds.Length == 0) this.DrawingIds = new Guid[] { Guid.Empty };
                }
                if (documentIds != null)
                {
                    if (documentIds.Length == 0) this.DocumentIds = new Guid[] { Guid.Empty };
                }
            }
        }
    }
}

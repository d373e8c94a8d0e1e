/*
 * Loads every out-issue of one project into a read-only list of OutIssueInfo. GetList and
 * GetListAsync go through the CSLA DataPortal, which runs DataPortal_Fetch. That method runs three
 * queries: issue rows with their transmittal counts, one out-issue id per receipt, and one
 * out-issue id per recipient that is not advice-only email. The last two are counted per issue in
 * memory, the counts are written into each DTO, and the children are built in query order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;


namespace RalnoVel.TelriRex.Business
{
    [Serializable()]
    public class OutIssueList : CategoryReadOnlyListBase<OutIssueList, OutIssueInfo>
    {
        public Guid ProjectId { get; private set; }

        /// <summary>
        /// Linear scan of the loaded items; returns null when no item has that id.
        /// </summary>
        public OutIssueInfo GetOutIssueInfo(Guid id)
        {
            foreach (OutIssueInfo info in this)
            {
                if (info.Id == id) return info;
            }
            return null;
        }

        /// <summary>
        /// For example, "P1" gives "P1 " followed by the lower-cased out-issues label.
        /// </summary>
        public string ToString(string projectNumber)
        {
            return projectNumber + " " + StringsCtb.OutIssues.ToLower();
        }

        public static OutIssueList GetList(Guid projectId)
        {
            return DataPortal.Fetch<OutIssueList>(projectId);
        }


        public static async Task<OutIssueList> GetListAsync(Guid projectId)
        {
            return await DataPortal.FetchAsync<OutIssueList>(projectId);
        }

        private void DataPortal_Fetch(Guid projectId)
        {
            // List-changed events are suppressed while items are added in bulk and turned back on
            // at the end of the fetch.
            this.RaiseListChangedEvents = false;
            this.ProjectId = projectId;
            // Loaded once, and the same config object is given to every child.
            var projectConfig = ProjectConfig.GetProjectConfig(this.ProjectId);
            using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // The list is opened for the Adds below and made read-only again once all children
                // are added.
                this.IsReadOnly = false;
                // The list order comes from this query: category, then alternative number, then
                // number.
                var queryIssues = context.OutIssues
                    .Where(i => i.ProjectId == projectId)
                    .OrderBy(i => i.Category)
                    .ThenBy(i => i.AlternativeNumber)
                    .ThenBy(i => i.Number)
                    .Select(i => new OutIssueInfoDto
                    {
                        Id = i.Id,
                        Category = i.Category,
                        Number = i.Number,
                        AlternativeNumber = i.AlternativeNumber,
                        DateUtc = i.Date,
                        Subject = i.Subject,
                        AdviceMemo = i.AdviceMemo,
                        UseDrawingAlternativeNumbers = i.UseDrawingAlternativeNumbers,
                        IsCancelled = i.IsCancelled,
                        NumberOfTransmittals = i.OutTransmittals.Count
                    });

                // Yields one id per receipt row, so an issue's id repeats once for each receipt it
                // has.
                var queryReceipts = context.OutTransmittalReceipts
                   .Where(r => r.OutIssueRecipient.OutIssue.ProjectId == projectId)
                   .Select(r => r.OutIssueRecipient.OutIssueId);

                // To be able to access the OutIssueRecipientEmail property
                var queryRecipients = context.OutIssueRecipients.Select(r => new { r, r.OutIssueRecipientEmail })
                    .Where(h => h.r.OutIssue.ProjectId == projectId && (h.OutIssueRecipientEmail == null || !h.OutIssueRecipientEmail.IsAdviceOnly))
                    .Select(h => h.r.OutIssueId);

                // All three queries run here, each as its own database read, before any counting
                // is done.
                var issues = queryIssues.ToArray();
                var receipts = queryReceipts.ToArray();
                var recipients = queryRecipients.ToArray();

                // TryGetValue leaves count at 0 for an unseen id, so the first occurrence stores
                // 1. For example, ids A, A, B give A=2 and B=1.
                var mapReceipts = new Dictionary<Guid, int>();
                foreach (var id in receipts)
                {
                    int count;
                    mapReceipts.TryGetValue(id, out count);
                    count++;
                    mapReceipts[id] = count;
                }

                // Counted the same way; a recipient with no email row is counted, and one whose
                // email is advice-only is not.
                var mapRecipients = new Dictionary<Guid, int>();
                foreach (var id in recipients)
                {
                    int count;
                    mapRecipients.TryGetValue(id, out count);
                    count++;
                    mapRecipients[id] = count;
                }

                // An issue with no receipts or no eligible recipients is absent from a map and
                // gets 0, which makes its maximum possible receipts 0.
                foreach (var issue in issues)
                {
                    int actualReceipts;
                    mapReceipts.TryGetValue(issue.Id, out actualReceipts);
                    int numberOfRecipientsCanHaveReceipts;
                    mapRecipients.TryGetValue(issue.Id, out numberOfRecipientsCanHaveReceipts);
                    issue.Project = projectConfig;
                    issue.ActualReceipts = actualReceipts;
                    issue.NumberOfRecipientsCanHaveReceipts = numberOfRecipientsCanHaveReceipts;
                    // FetchChild runs OutIssueInfo.Child_Fetch with the completed DTO.
                    var outIssueInfo = DataPortal.FetchChild<OutIssueInfo>(issue);
                    this.Add(outIssueInfo);
                }
                this.IsReadOnly = true;
            }
            this.RaiseListChangedEvents = true;
        }
    }
}

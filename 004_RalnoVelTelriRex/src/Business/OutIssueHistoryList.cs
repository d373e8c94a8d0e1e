using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business.Csla;
using Csla;


namespace RalnoVel.TelriRex.Business
{
    [Serializable()]
    public class OutIssueHistoryList : CoreReadOnlyListBase<OutIssueHistoryList, OutIssueHistoryItem>
    {
        public static OutIssueHistoryList GetDrawingHistory(Project project, Guid drawingId)
        {
            return DataPortal.Fetch<OutIssueHistoryList>(new Criteria(project, new [] { drawingId }, null));
        }

        public static OutIssueHistoryList GetDocumentHistory(IProjectConfig project, Guid documentId)
        {
            return DataPortal.Fetch<OutIssueHistoryList>(new Criteria(project, null, new[] { documentId }));
        }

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

        public static OutIssueHistoryList GetDocumentsHistories(IProjectConfig project, Guid[] documentIds)
        {
            return DataPortal.Fetch<OutIssueHistoryList>(new Criteria(project, null, documentIds));
        }

        /// <summary>
        /// A null id array means that kind is not queried at all.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public IProjectConfig Project { get; private set; }
            public Guid[] DrawingIds { get; private set; }
            public Guid[] DocumentIds { get; private set; }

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

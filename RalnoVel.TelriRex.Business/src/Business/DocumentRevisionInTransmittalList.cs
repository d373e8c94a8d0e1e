/*
 * Loads the received transmittals linked to one revision, or to all revisions of a set of
 * documents, as a read-only list. Factory methods build a Criteria and go through DataPortal,
 * whose DataPortal_Fetch queries the link rows, projects them into dtos, sorts them in memory and
 * hands each dto to DocumentRevisionInTransmittalInfo.Child_Fetch. A separate internal GetList
 * wraps items that were already fetched without touching the database. The list is unlocked only
 * while items are added, then made read-only again.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Data;
using CsDal = RalnoVel.TelriRex.DalEf;
using System.Linq;
using System.Threading.Tasks;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// DocumentRevisionInTransmittalList (read only list).
    /// </summary>
    [Serializable]
    public class DocumentRevisionInTransmittalList : CoreReadOnlyListBase<DocumentRevisionInTransmittalList, DocumentRevisionInTransmittalInfo>
    {
        /// <summary>
        /// Copies the items into an array and lets the given display style produce the text, so the
        /// formatting rules live in the style, not here.
        /// </summary>
        public string ToString(XlsxTransmittalDisplayStyle style)
        {
            return style.ToString(this.ToArray());
        }

        #region Factory Methods

        public static DocumentRevisionInTransmittalList GetList(Guid[] documentIds)
        {
            var criteria = new Criteria(documentIds);
            return DataPortal.Fetch<DocumentRevisionInTransmittalList>(criteria);
        }

        public static DocumentRevisionInTransmittalList GetList(Guid documentRevisionId)
        {
            var criteria = new Criteria(documentRevisionId);
            return DataPortal.Fetch<DocumentRevisionInTransmittalList>(criteria);
        }

        public static async Task<DocumentRevisionInTransmittalList> GetListAsync(Guid documentRevisionId)
        {
            var criteria = new Criteria(documentRevisionId);
            return await DataPortal.FetchAsync<DocumentRevisionInTransmittalList>(criteria);
        }

        /// <summary>
        /// Builds a list straight from existing items, with no data portal call. The read-only flag
        /// and change events are switched off only for the AddRange and restored afterwards.
        /// </summary>
        internal static DocumentRevisionInTransmittalList GetList(IEnumerable<DocumentRevisionInTransmittalInfo> items)
        {
            var list = new DocumentRevisionInTransmittalList();
            list.RaiseListChangedEvents = false;
            list.IsReadOnly = false;
            list.AddRange(items);
            list.RaiseListChangedEvents = true;
            list.IsReadOnly = true;
            return list;
        }

        /// <summary>
        /// Each dto becomes a child object through DataPortal.FetchChild, which runs Child_Fetch on
        /// a new DocumentRevisionInTransmittalInfo before it is added.
        /// </summary>
        private void AddRange(IQueryable<DocumentRevisionInTransmittalInfoDto> dtos)
        {
            foreach (var dto in dtos)
            {
                var revision = DataPortal.FetchChild<DocumentRevisionInTransmittalInfo>(dto);
                Add(revision);
            }
        }
        #endregion
        
        #region Data Access

        /// <summary>
        /// Serializable so it can travel through the data portal. Exactly one mode is set:
        /// DocumentIds null means fetch by DocumentRevisionId, otherwise DocumentRevisionId is
        /// Guid.Empty.
        /// </summary>
        [Serializable]
        class Criteria
        {
            public Guid[] DocumentIds { get; private set; }
            public Guid DocumentRevisionId { get; private set; }
            
            public Criteria(Guid[] documentIds)
            {
                DocumentIds = documentIds;
                DocumentRevisionId = Guid.Empty;
            }

            public Criteria(Guid documentRevisionId)
            {
                DocumentIds = null;
                DocumentRevisionId = documentRevisionId;
            }
        }

        /// <summary>
        /// The received transmittals that hold the revision, or the revisions of the documents,
        /// ordered by document (in the order of the ids, as Documents.LoadDocumentRevisionInTransmittalLists
        /// reads them), revision sort order and date received.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var ctx = new CsDal.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
            {
                var rows = new List<KeyValuePair<int, DocumentRevisionInTransmittalInfoDto>>();
                var links = ctx.InTransmittalDocumentRevisions.AsQueryable();
                // In revision mode a single null entry makes the loop below run once with the
                // revision filter. In document mode the ids are split by
                // GuidArraySplitter.SplitIfGT2000 and each batch is queried on its own, with the
                // results gathered in rows.
                var idsList = criteria.DocumentIds == null ? new List<Guid[]> { null } : Dravidor.Cooperative.Business.GuidArraySplitter.SplitIfGT2000(criteria.DocumentIds);
                foreach (var ids in idsList)
                {
                    Guid revisionId = criteria.DocumentRevisionId;
                    var part = ids == null ? links.Where(l => l.DocumentRevisionId == revisionId) : links.Where(l => ids.Contains(l.DocumentRevision.DocumentId));
                    // ToArray runs the database query for this batch; the KeyValuePair projection
                    // that follows then runs in memory, pairing each dto with its revision
                    // SortOrder for the ordering step.
                    rows.AddRange(part.Select(l => new
                    {
                        l.DocumentRevision.SortOrder,
                        Dto = new DocumentRevisionInTransmittalInfoDto
                        {
                            DocumentId = l.DocumentRevision.DocumentId,
                            DocumentRevisionId = l.DocumentRevisionId,
                            InIssueId = l.InTransmittal.InIssueId,
                            InTransmittalId = l.InTransmittalId,
                            Number = l.InTransmittal.Number,
                            DateReceivedUtc = l.InTransmittal.DateReceived,
                        }
                    }).ToArray().Select(r => new KeyValuePair<int, DocumentRevisionInTransmittalInfoDto>(r.SortOrder, r.Dto)));
                }
                // Maps each document id to the position where it first appears, so duplicates keep
                // their earliest index. For example, ids [B, A, B] give {B: 0, A: 1}, so B's rows
                // sort first. In revision mode the map stays empty and every row ranks 0.
                var order = new Dictionary<Guid, int>();
                for (int i = 0; criteria.DocumentIds != null && i < criteria.DocumentIds.Length; i++)
                    if (!order.ContainsKey(criteria.DocumentIds[i])) order[criteria.DocumentIds[i]] = i;
                // AsQueryable makes overload resolution pick the private AddRange that fetches
                // each dto as a child. Ties on document rank are broken by revision sort order,
                // then revision id, then UTC date received.
                AddRange(rows.OrderBy(r => order.TryGetValue(r.Value.DocumentId, out int n) ? n : 0)
                    .ThenBy(r => r.Key).ThenBy(r => r.Value.DocumentRevisionId).ThenBy(r => r.Value.DateReceivedUtc)
                    .Select(r => r.Value).AsQueryable());
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
        #endregion
    }
}

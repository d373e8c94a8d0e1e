using System;
using System.Collections.Generic;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Holds the rows read for one drawing's revisions; each entry becomes one DrawingRevision when
    /// DrawingRevisions is fetched.
    /// </summary>
    internal class DalEfDrawingRevisions : System.Collections.Generic.List<DalEfDrawingRevision>
    {
        /// <summary>
        /// One drawing's revision rows from the first to the current one (the current revision is
        /// the last, see Drawing.CurrentRevision): by date, then by the revision code counters,
        /// which only ever move on, and the check print state.
        /// </summary>
        internal static DalEf.DrawingRevision[] Order(IEnumerable<DalEf.DrawingRevision> revisions)
        {
            return revisions.OrderBy(r => r.Date).ThenBy(r => r.Construction).ThenBy(r => r.Tender).ThenBy(r => r.Approval)
                .ThenBy(r => r.Preliminary).ThenBy(r => r.WorkInProgress).ThenBy(r => r.CheckPrint).ToArray();
        }

        /// <summary>
        /// The current revision row of each of the given drawings that has one, by drawing id.
        /// </summary>
        internal static Dictionary<Guid, DalEf.DrawingRevision> GetCurrentRevisions(DalEf.EfDbContext ctx, IQueryable<Guid> drawingIds)
        {
            return ctx.DrawingRevisions.Where(r => drawingIds.Contains(r.DrawingId)).ToArray()
                .GroupBy(r => r.DrawingId)
                .ToDictionary(g => g.Key, g => Order(g).Last());
        }
    }

    internal class DalEfDrawingRevision
    {
        #region Properties

        public DalEf.DrawingRevision Revision { get; private set; }

        public DalLinqDrawingRevisionRelatedFiles RelatedFiles { get; private set; }

        #endregion 

        #region Constructors

        /// <summary>
        /// RelatedFiles always starts as an empty list, so readers can enumerate it without a null
        /// check.
        /// </summary>
        public DalEfDrawingRevision(DalEf.DrawingRevision revision)
        {
            Revision = revision;
            RelatedFiles = new DalLinqDrawingRevisionRelatedFiles(); 
        }

        #endregion
    }
}

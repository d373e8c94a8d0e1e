/*
 * Loads the drawings of one job into a read-only list. DataPortal_Fetch reads the ids, project,
 * model and number of each drawing, sorts them in memory by number, and adds a CoDrawingInfo for
 * each. The list is unlocked and its events paused while it fills.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The drawings of a job, in number order.
    /// </summary>
    [Serializable]
    public class CoDrawingInfoList : SelectableReadOnlyListBase<CoDrawingInfoList, CoDrawingInfo>, IHasJobId
    {
        public Guid JobId { get; private set; }

        public static CoDrawingInfoList GetList(Guid jobId)
        {
            return DataPortal.Fetch<CoDrawingInfoList>(jobId);
        }

        public static async Task<CoDrawingInfoList> GetListAsync(Guid jobId)
        {
            return await DataPortal.FetchAsync<CoDrawingInfoList>(jobId);
        }

        public CoDrawingInfoList()
        {
        }

        private void DataPortal_Fetch(Guid jobId)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            // JobId is kept even when the job has no drawings and the list stays empty.
            JobId = jobId;
            using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // The project id comes through each drawing's JobBase. ToArray ends the query, so
                // the sort by SortValueItem below runs in memory.
                var drawings = context.DrawingBases
                    .Where(d => d.JobId == jobId)
                    .Select(d => new { d.Id, d.JobBase.ProjectId, d.JobId, d.ModelId, d.Number })
                    .ToArray()
                    // Numbers sort as SortValueItems do, e.g. "S2" before "S10".
                    .OrderBy(d => new SortValueItem(d.Number));
                foreach (var d in drawings)
                    Add(CoDrawingInfo.GetCoDrawingInfo(d.Id, d.ProjectId, d.JobId, d.ModelId, d.Number));
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}

/*
 * Fetches the jobs of one project, or of all projects when given Guid.Empty, as read-only JobInfo
 * items. The fetch queries the rows through JobInfoDto and builds each item. It then reorders the
 * list by job number while change events are off and read-only is switched off.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The jobs of a project (or of all projects), in number order.
    /// </summary>
    [Serializable]
    public class JobList : SelectableReadOnlyListBase<JobList, JobInfo>, IHasProjectId
    {
        /// <summary>
        /// Guid.Empty for the jobs of all projects.
        /// </summary>
        public Guid ProjectId { get; private set; }

        public JobInfo GetJobInfo(Guid id)
        {
            // Looks the item up by job id; GetItem decides what comes back for an id not in the
            // list.
            return GetItem(id);
        }

        public static JobList GetList()
        {
            // Guid.Empty in the criteria means no project filter.
            return DataPortal.Fetch<JobList>(new Criteria(Guid.Empty));
        }

        public static async Task<JobList> GetListAsync()
        {
            return await DataPortal.FetchAsync<JobList>(new Criteria(Guid.Empty));
        }

        public static JobList GetList(Guid projectId)
        {
            return DataPortal.Fetch<JobList>(new Criteria(projectId));
        }

        public static async Task<JobList> GetListAsync(Guid projectId)
        {
            return await DataPortal.FetchAsync<JobList>(new Criteria(projectId));
        }

        public JobList()
        {
        }

        [Serializable]
        private class Criteria
        {
            public Guid ProjectId { get; private set; }

            public Criteria(Guid projectId)
            {
                ProjectId = projectId;
            }
        }

        /// <summary>
        /// Change events and read-only are switched off while items are added and reordered, and
        /// are restored only at the end, so listeners see the finished list.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            ProjectId = criteria.ProjectId;
            using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                IQueryable<Dravidor.Cooperative.DalEf.JobBase> jobs = context.JobBases;
                // Only a real project id adds the filter; Guid.Empty leaves every job row in the
                // query.
                if (criteria.ProjectId != Guid.Empty)
                {
                    var projectId = criteria.ProjectId;
                    jobs = jobs.Where(j => j.ProjectId == projectId);
                }
                // ToArray runs the query fully before any item is built, so the items are built
                // from rows already read.
                foreach (var dto in JobInfoDto.Query(jobs).ToArray())
                    Add(JobInfo.GetJobInfo(dto));
            }
            // Numbers sort as SortValueItems do, e.g. "J2" before "J10".
            var sorted = this.OrderBy(j => j.Number).ToArray();
            // The items are already built, so reordering only clears and re-adds them in sorted
            // order.
            Clear();
            foreach (var item in sorted) Add(item);
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}

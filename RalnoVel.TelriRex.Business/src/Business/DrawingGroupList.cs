/*
 * Loads a read-only list of drawing groups through the CSLA data portal, filtered by project, by
 * jobs or by both. Each factory method builds a Criteria holding a project id and an array of job
 * ids, where Guid.Empty turns off the project filter and an empty array turns off the job filter.
 * DataPortal_Fetch runs one EF query that pairs each group with its job, orders by job number then
 * by group name, and fills the list. If no project was given, the fetch works out ProjectId
 * afterwards. The lookup methods scan the loaded items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Csla;
using Dravidor.Business.Csla;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;
using System.Linq;
using System.Linq.Expressions;
using Dravidor.Cooperative.Business;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// DrawingGroupList (read only list).
    /// </summary>
    [Serializable]
    public class DrawingGroupList : SelectableReadOnlyListBase<DrawingGroupList, DrawingGroupInfo>, IHasProjectId
    {
        #region Properties

        /// <summary>
        /// Set during fetch, either from the criteria or derived from the loaded rows or jobs when
        /// the criteria held Guid.Empty.
        /// </summary>
        public Guid ProjectId { get; private set; }

        /// <summary>
        /// Linear scan that returns the first item with a matching id, or null when there is none.
        /// </summary>
        public DrawingGroupInfo GetDrawingGroupInfo(Guid id)
        {
            foreach (var item in this)
                if (item.Id == id)
                    return item;
            return null;
        }

        /// <summary>
        /// Compares the name's string form case-insensitively under the current culture, so "Level
        /// 1" matches "LEVEL 1". The first match wins, and null is returned when nothing matches.
        /// </summary>
        public DrawingGroupInfo GetDrawingGroupInfo(string name)
        {
            foreach (var item in this)
                if (item.Name.ToString().Equals(name, StringComparison.CurrentCultureIgnoreCase))
                    return item;
            return null;
        }
        #endregion

        #region Factory Methods

        public static DrawingGroupList GetListByJob(Guid jobId)
        {
            // Guid.Empty removes the project filter, so only the job id restricts the rows.
            return GetListByJob(Guid.Empty, jobId);
        }

        public static async Task<DrawingGroupList> GetListByJobAsync(Guid jobId)
        {
            return await DataPortal.FetchAsync<DrawingGroupList>(new Criteria(Guid.Empty, new Guid[] { jobId }));
        }

        public static DrawingGroupList GetListByJob(Guid projectId, Guid jobId)
        {
            return GetList(projectId, new Guid[] { jobId });
        }

        public static DrawingGroupList GetListByJobs(Guid[] jobIds)
        {
            return GetList(Guid.Empty, jobIds);
        }

        public static DrawingGroupList GetListByProject(Guid projectId)
        {
            // An empty job array disables the job filter, which returns every group in the
            // project.
            return GetList(projectId, new Guid[] { });
        }

        public static async Task<DrawingGroupList> GetListByProjectAsync(Guid projectId)
        {
            return await DataPortal.FetchAsync<DrawingGroupList>(new Criteria(projectId, new Guid[] { }));
        }

        private static DrawingGroupList GetList(Guid projectId, Guid[] jobIds)
        {
            return DataPortal.Fetch<DrawingGroupList>(new Criteria(projectId, jobIds));
        }

        private DrawingGroupList() { /* require use of factory method */ }
        #endregion

        #region Data Access - Fetch

        /// <summary>
        /// Loads a collection of <see cref="DrawingGroupList"/> collection from the database.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // List-changed notifications are paused for the bulk load and switched back on once
            // loading finishes.
            this.RaiseListChangedEvents = false;

            using (var db = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {

                this.ProjectId = criteria.ProjectId;
                var jobIds = criteria.JobIds;

                // Filters that are empty or Guid.Empty drop out of the where clause. Ordering by
                // job number first groups the rows by job.
                var data = from g in db.DrawingGroups
                           select new { g, j = g.Job }
                               into j
                               where (ProjectId == Guid.Empty || j.j.JobBase.ProjectId == ProjectId) &&
                                     (jobIds.Length == 0 || jobIds.Contains(j.g.JobId))
                               orderby j.j.JobBase.Number, j.g.Name
                               select new DrawingGroupInfo(
                                   j.g.Id,
                                   j.j.JobBase.ProjectId,
                                   j.g.JobId,
                                   j.j.JobBase.Number,
                                   j.g.Category,
                                   j.g.Name,
                                   j.g.Notes);

                // The list is made writable so AddRange can add the rows, and it is locked again
                // once ProjectId is resolved.
                this.IsReadOnly = false;
                base.AddRange(data.ToArray());

                if (ProjectId.IsEmpty())
                {
                    // The first row belongs to the lowest job number. When no rows came back, the
                    // project is read from the Jobs table instead. With no job ids, FirstOrDefault
                    // yields Guid.Empty.
                    if (Count > 0)
                        ProjectId = this[0].ProjectId;
                    else
                    {
                        ProjectId = db.Jobs.Where(j => jobIds.Contains(j.Id)).Select(j => j.JobBase.ProjectId).FirstOrDefault();
                    }
                }


                this.IsReadOnly = true;

            }
            this.RaiseListChangedEvents = true;
        }
        #endregion

        #region Nested Classes

        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {

            public Guid ProjectId { get; private set; }
            public Guid[] JobIds { get; private set; }
            /// <summary>
            /// Carries the filter values from the factory methods to DataPortal_Fetch.
            /// </summary>
            public Criteria(Guid projectId, Guid[] jobIds)
            {
                this.ProjectId = projectId;
                this.JobIds = jobIds;
            }
        }
        #endregion

    }
}

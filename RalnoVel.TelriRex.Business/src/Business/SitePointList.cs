/*
 * Loads a read-only list of the site points of one project. Both factory methods wrap the project
 * id in a serializable Criteria and hand it to the data portal, which runs DataPortal_Fetch with
 * it. The fetch queries site points through their model's job to the project, projects each row
 * into a SitePointInfoDto, and turns every DTO into a SitePointInfo child through FetchChild. The
 * list is unlocked only while these children are added, then locked again.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Dravidor.Business.Csla;
using DalEf = RalnoVel.TelriRex.DalEf;
using Csla;
using System.Threading.Tasks;
using Csla.Serialization;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Read-only, categorised list of site points for one project.
    /// </summary>
    [Serializable]
    public class SitePointList : SelectableCategoryReadOnlyListBase<SitePointList, SitePointInfo>
    {
        /// <summary>
        /// Set from the criteria during the fetch, so the loaded list records which project it
        /// belongs to.
        /// </summary>
        public Guid ProjectId { get; private set; }

        #region Factory method

        /// <summary>
        /// Synchronous fetch through the CSLA data portal using the project id criteria.
        /// </summary>
        public static SitePointList GetListByProject(Guid projectId)
        {
            var criteria = new Criteria() { ProjectId = projectId };
            return DataPortal.Fetch<SitePointList>(criteria);
        }

        public static async Task<SitePointList> GetListByProjectAsync(Guid projectId)
        {
            var criteria = new Criteria() { ProjectId = projectId };
            // Same criteria as the synchronous fetch; the data portal call is awaited instead of
            // blocking.
            return await DataPortal.FetchAsync<SitePointList>(criteria);
        }

        #endregion

        #region Constructors

        public SitePointList()
        {
        }

        #endregion

        #region Data Access

        /// <summary>
        /// The site points of all the project's models, by model, datum and number.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            ProjectId = criteria.ProjectId;
            // Events stay off while the list is filled so bound views are not refreshed once per
            // point; they are switched back on after loading.
            RaiseListChangedEvents = false;
            using (var ctx = new DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
            {
                var projectId = criteria.ProjectId;
                // Only points whose model's job belongs to the project are kept, sorted by model
                // file name, then datum name, then point number.
                var query = from p in ctx.SitePoints
                            let m = p.Model.ModelBase
                            let d = p.SiteDatum
                            where m.JobBase.ProjectId == projectId
                            orderby m.FileName, d.Name, p.Number
                            select new SitePointInfoDto
                            {
                                Id = p.Id,
                                ModelId = p.ModelId,
                                ModelFileName = m.FileName,
                                SiteDatumId = p.SiteDatumId,
                                SiteDatumName = d.Name,
                                SiteDatumNumber = d.Number,
                                NumberPadding = d.NumberPadding,
                                Number = p.Number,
                                InsertionPointX = p.InsertionPointX,
                                InsertionPointY = p.InsertionPointY,
                                InsertionPointZ = p.InsertionPointZ,
                                Comments = p.Comments
                            };
                // The read-only flag must be cleared for Add to succeed and is set again so
                // callers cannot change the list.
                IsReadOnly = false;
                // ToArray runs the query once, before any child object is created.
                foreach (var dto in query.ToArray())
                    Add(DataPortal.FetchChild<SitePointInfo>(dto));
                IsReadOnly = true;
            }
            RaiseListChangedEvents = true;
        }

        #endregion

        /// <summary>
        /// Criteria must be serializable so the data portal can carry it across tiers.
        /// </summary>
        [Serializable]
        class Criteria
        {
            public Guid ProjectId { get; set; }
        }
    }
}

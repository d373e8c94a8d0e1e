using System;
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
            return await DataPortal.FetchAsync<SitePointList>(criteria);
        }

        #endregion

        #region Constructors

        public SitePointList()
        {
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

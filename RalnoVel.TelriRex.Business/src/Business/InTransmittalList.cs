/*
 * A read-only list of summary rows for the incoming transmittals of one incoming issue, loaded
 * through the CSLA data portal. The criteria carry a project id and an issue id. The fetch queries
 * EF for transmittals with that issue id, ordered by Number, and projects each into a DTO stamped
 * with the criteria's project id. It attaches one shared path-data object to each DTO and builds
 * the child with FetchChild. IsReadOnly is lifted only while the list is filled.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class InTransmittalList : ReadOnlyListBaseHasId<InTransmittalList, InTransmittalInfo>, IHasProjectId
    {
        #region Properties

        public Guid ProjectId { get; private set; }

        public Guid InIssueId { get; private set; }

        #endregion


        /// <summary>
        /// Linear search; returns null when no item has the id.
        /// </summary>
        public InTransmittalInfo GetInTransmittalInfo(Guid id)
        {
            foreach (InTransmittalInfo item in this)
                if (item.Id == id)
                    return item;

            return null;
        }

        #region Factory Methods
        public static InTransmittalList GetList(Guid projectId, Guid inIssueId)
        {
            return DataPortal.Fetch<InTransmittalList>(new Criteria(projectId, inIssueId));
        } 
        #endregion


        #region Data Access
        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;

            ProjectId = criteria.ProjectId;
            InIssueId = criteria.InIssueId;

            // The query is deferred, so it is enumerated inside this block while the context is
            // still open.
            using (EfDbContext context = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                this.IsReadOnly = false;

                // ProjectId comes from the criteria, not from the row.
                var list = context.InTransmittals.Where(t => t.InIssueId == InIssueId).OrderBy(t => t.Number).Select(t => new InTransmittalInfoDto { Id = t.Id, ProjectId = ProjectId, Number = t.Number, DateReceivedUtc = t.DateReceived, AdviceFileName = t.AdviceFileName });

                // Path data is loaded once and the same object is given to every DTO.
                PathDataProject pathData = PathDataProject.GetPathDataProject(ProjectId);

                foreach (InTransmittalInfoDto dto in list)
                {
                    dto.PathData = pathData;
                    InTransmittalInfo childObject = DataPortal.FetchChild<InTransmittalInfo>(dto);
                    Add(childObject);
                }

                // Read-only is restored once filling is done; list-changed events are turned back
                // on after the context closes.
                this.IsReadOnly = true;
            }

            RaiseListChangedEvents = true;
        } 
        #endregion

        #region Criteria
        /// <summary>
        /// Serializable so the criteria can cross the data portal.
        /// </summary>
        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            #region Properties

            public Guid ProjectId { get; private set; }

            public Guid InIssueId { get; private set; }

            #endregion

            public Criteria(Guid projectId, Guid inIssueId)
            {
                ProjectId = projectId;
                InIssueId = inIssueId;
            }
        } 
        #endregion
    }
}

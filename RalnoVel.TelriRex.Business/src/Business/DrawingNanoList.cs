using System;
using System.Collections.Generic;
using System.Linq;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{

    [Serializable()]
    public class DrawingNanoList : ReadOnlyListBaseHasId<DrawingNanoList, DrawingNano>, IHasProjectId
    {
        public Guid ProjectId { get; private set; }

        public DrawingNano GetDrawingNano(Guid id)
        {
            foreach (DrawingNano di in this)
            {
                if (di.Id == id) return di;
            }

            return null;
        }

        public DrawingNano GetDrawingNanoByRevisionId(Guid revisionId)
        {
            foreach (DrawingNano di in this)
            {
                if (di.CurrentRevisionId == revisionId) return di;
            }

            return null; 
        }

#if (!SILVERLIGHT && !NETFX_CORE)
        #region called from root list

        [Serializable]
        class Criteria
        {
            public Project Project { get; private set; }
            public Guid[] DrawingIds { get; private set; }

            public Criteria(Project project, Guid[] drawingIds)
            {
                this.Project = project;
                if (drawingIds == null)
                    this.DrawingIds = new Guid[0];
                else
                {
                    if (drawingIds.Length == 0)
                        this.DrawingIds = new Guid[] { Guid.Empty };
                    else
                        this.DrawingIds = drawingIds;
                }
            }
        }
        #endregion
#endif

#if (!SILVERLIGHT && !NETFX_CORE)
        public static DrawingNanoList GetList(Project project, Guid[] drawingIds=null)
        {
            var crit = new Criteria(project, drawingIds);
            return Csla.DataPortal.Fetch<DrawingNanoList>(crit);
        }
#endif

#if (!SILVERLIGHT && !NETFX_CORE)
        private DrawingNanoList()
        { /* require use of factory method */ }

        /// <summary>
        /// The project's drawings (only those with the given ids when ids are given), each with its
        /// job.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;
            var project = criteria.Project;
            ProjectId = project.Id;
            var jobs = new Dictionary<Guid, Job>();
            using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                var dtos = DrawingInfoDto.Load(ctx, project, null, false, false, criteria.DrawingIds);
                IsReadOnly = false;
                foreach (var d in dtos)
                {
                    if (!jobs.TryGetValue(d.JobId, out var job))
                        jobs.Add(d.JobId, job = Job.GetJob(d.JobId));
                    Add(new DrawingNano(project, job, d.Id, d.ModelId, d.ModelFolderType, d.ModelFileName, d.Number, d.CurrentRevisionId,
                        d.Construction, d.Tender, d.Approval, d.Preliminary, d.WorkInProgress, d.AsBuilt, d.IsRedundant, d.CheckPrint,
                        d.FolderType, d.Folder, d.NameFormat));
                }
                IsReadOnly = true;
            }
            RaiseListChangedEvents = true;
        }
#endif
    }
}

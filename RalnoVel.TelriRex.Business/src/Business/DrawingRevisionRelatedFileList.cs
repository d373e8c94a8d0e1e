/*
 * Builds a read-only list of related-file rows for one project. Both factory methods send a
 * Criteria holding the project config through the data portal. DataPortal_Fetch then opens an EF
 * context, loads path data per job and finds each drawing's current revision. It queries every
 * related file whose drawing's job belongs to the project, maps each row to a DTO and adds a child
 * info object built from it. List change events are switched off and the list is made writable
 * only while it fills.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Csla;
using Csla.Data;

using Dravidor.Business.Csla;
using Dravidor.Poco;
using Dravidor.Geometry;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Read-only list of every revision-related file row, fetched per project through the data
    /// portal.
    /// </summary>
    [Serializable]
    public class DrawingRevisionRelatedFileList : SelectableReadOnlyListBase<DrawingRevisionRelatedFileList, DrawingRevisionRelatedFileInfo>, IHasProjectId
    {
        #region Business Methods

        /// <summary>
        /// Set in DataPortal_Fetch from the criteria's project id before any rows are loaded.
        /// </summary>
        public Guid ProjectId { get; private set; }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Runs a synchronous data portal fetch. The Criteria carries the project config, and the
        /// fetch code uses it to select rows.
        /// </summary>
        public static DrawingRevisionRelatedFileList GetList(IProjectConfig project)
        {
            return DataPortal.Fetch<DrawingRevisionRelatedFileList>(new Criteria(project));
        }

        public static async Task<DrawingRevisionRelatedFileList> GetListAsync(IProjectConfig project)
        {
            // The awaitable counterpart of GetList, built from the same kind of Criteria.
            return await DataPortal.FetchAsync<DrawingRevisionRelatedFileList>(new Criteria(project));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Marked Serializable so it can cross the data portal boundary.
        /// </summary>
        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public Criteria(IProjectConfig project)
            {
                Project = project;
            }

            /// <summary>
            /// The private setter means only the constructor assigns it.
            /// </summary>
            public IProjectConfig Project { get; private set; }
        }

        /// <summary>
        /// The related files of every revision of the project's drawings, each marked whether its
        /// revision is the drawing's current one.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // Turned off so no change event is raised for each Add during the fill, and turned
            // back on after the loop.
            RaiseListChangedEvents = false;
            var project = criteria.Project;
            var projectId = project.Id;
            ProjectId = projectId;
            using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // Keyed by JobId, so ToDictionary throws if a job appears twice. Each row later
                // reads this with the indexer, which throws KeyNotFoundException for a job with no
                // path data.
                var pathDatas = PathData.Load(ctx, ctx.JobBases.Where(j => j.ProjectId == projectId)).ToDictionary(p => p.JobId);
                // This query is not run on its own here; only its drawing ids are handed on.
                var drawings = ctx.Drawings.Where(d => d.DrawingBase.JobBase.ProjectId == projectId);
                // Maps a drawing id to its current revision and is read per row to set
                // IsCurrentRevision.
                var currentRevisions = DalEfDrawingRevisions.GetCurrentRevisions(ctx, drawings.Select(d => d.Id));
                // ToArray runs the join once and holds the results, so the loop below adds items
                // without further querying.
                var rows = (from f in ctx.DrawingRevisionRelatedFiles
                            let r = f.DrawingRevision
                            let d = r.Drawing
                            let b = d.DrawingBase
                            where b.JobBase.ProjectId == projectId
                            select new { f, r, d.Category, d.AlternativeNumber, b.JobId, JobNumber = b.JobBase.Number, DrawingNumber = b.Number }).ToArray();
                // Lifted so that Add is allowed, then set back to true once every row has been
                // added.
                IsReadOnly = false;
                foreach (var row in rows)
                {
                    var r = row.r;
                    // A null IsRedundant counts as false. IsCurrentRevision is true only when the
                    // drawing has a current revision whose id equals this revision's id; for
                    // example, a drawing with revisions A and B, where B is current, marks only
                    // B's files.
                    var dto = new DrawingRevisionRelatedFileInfoDto
                    {
                        Project = project,
                        Id = row.f.Id,
                        JobId = row.JobId,
                        DrawingId = r.DrawingId,
                        DrawingRevisionId = r.Id,
                        JobNumber = row.JobNumber,
                        Category = row.Category,
                        DrawingNumber = row.DrawingNumber,
                        Construction = r.Construction,
                        Tender = r.Tender,
                        Approval = r.Approval,
                        Preliminary = r.Preliminary,
                        WorkInProgress = r.WorkInProgress,
                        CheckPrint = (CheckPrint)r.CheckPrint,
                        AsBuilt = r.AsBuilt,
                        IsRedundant = r.IsRedundant ?? false,
                        IsCurrentRevision = currentRevisions.TryGetValue(r.DrawingId, out var current) && current.Id == r.Id,
                        AlternativeNumber = row.AlternativeNumber,
                        RevisionAlternativeCode = r.AlternativeCode,
                        Code = row.f.Code,
                        FolderType = (FolderTypeAPJ)row.f.FolderType,
                        FileName = row.f.FileName,
                        PathData = pathDatas[row.JobId]
                    };
                    // FetchChild passes the dto to the info row's Child_Fetch, which builds its
                    // sort keys from it.
                    Add(DataPortal.FetchChild<DrawingRevisionRelatedFileInfo>(dto));
                }
                IsReadOnly = true;
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}

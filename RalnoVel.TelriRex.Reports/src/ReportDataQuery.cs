using System;
using System.Collections.Generic;
using System.Linq;
using Dravidor.Business;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.Reports
{
    /// <summary>
    /// The reads the reports share: the project header, the drawings chosen for a report with their
    /// jobs, and each drawing's current revision. The public part also serves the material
    /// listings of RalnoVel.SteelDetailer.TelriRex.
    /// </summary>
    public static class ReportDataQuery
    {
        public class DrawingRow
        {
            public Guid Id { get; set; }
            public Guid JobId { get; set; }
            public string JobNumber { get; set; }
            public string JobName { get; set; }
            public string Number { get; set; }
            public string AlternativeNumber { get; set; }
            public string Title3 { get; set; }
            public string Title4 { get; set; }
        }

        internal static ProjectData GetProjectData(DalEf.EfDbContext db, IProjectConfig project)
        {
            var clientName = string.Empty;
            if (project.CompanyId.IsNotEmpty())
                clientName = db.Companies.Where(c => c.Id == project.CompanyId).Select(c => c.Name).FirstOrDefault() ?? string.Empty;

            return new ProjectData
            {
                Id = project.Id,
                Number = project.Number,
                Name = project.Name,
                ClientName = clientName,
            };
        }

        /// <summary>
        /// The given drawings, or with none given every drawing of the project (of one job when
        /// jobId is set), ordered by job number and drawing number.
        /// </summary>
        public static List<DrawingRow> GetDrawings(DalEf.EfDbContext db, Guid projectId, Guid? jobId, Guid[] drawingIds)
        {
            var query = db.Drawings.Where(d => d.DrawingBase.JobBase.ProjectId == projectId);
            if (jobId.HasValue)
                query = query.Where(d => d.DrawingBase.JobId == jobId.Value);

            var rows = new List<DrawingRow>();
            var idChunks = drawingIds != null && drawingIds.Length > 0 ? GetChunks(drawingIds) : new List<Guid[]> { null };
            foreach (var ids in idChunks)
            {
                var chunk = ids == null ? query : query.Where(d => ids.Contains(d.Id));
                rows.AddRange(chunk.Select(d => new DrawingRow
                {
                    Id = d.Id,
                    JobId = d.DrawingBase.JobId,
                    JobNumber = d.DrawingBase.JobBase.Number,
                    JobName = d.DrawingBase.JobBase.Name,
                    Number = d.DrawingBase.Number,
                    AlternativeNumber = d.AlternativeNumber,
                    Title3 = d.Title3,
                    Title4 = d.Title4,
                }).ToList());
            }

            return rows
                .OrderBy(d => new SortValueItem(d.JobNumber))
                .ThenBy(d => new SortValueItem(d.Number))
                .ToList();
        }

        /// <summary>
        /// The jobs of the drawings, in the drawings' order.
        /// </summary>
        internal static List<JobData> GetJobDatas(IEnumerable<DrawingRow> drawings, Guid projectId)
        {
            return drawings
                .GroupBy(d => d.JobId)
                .Select(g => new JobData { Id = g.Key, ProjectId = projectId, Number = g.First().JobNumber, Name = g.First().JobName })
                .ToList();
        }

        /// <summary>
        /// Every revision of the drawings, drawing by drawing and, within a drawing, from the first
        /// to the current one.
        /// </summary>
        public static List<DalEf.DrawingRevision> GetRevisions(DalEf.EfDbContext db, Guid[] drawingIds)
        {
            var revisions = new List<DalEf.DrawingRevision>();
            foreach (var ids in GetChunks(drawingIds))
                revisions.AddRange(db.DrawingRevisions.Where(r => ids.Contains(r.DrawingId)).ToList());
            return OrderRevisions(revisions).ToList();
        }

        /// <summary>
        /// Each drawing's revisions from the first to the current one, in the order the business
        /// objects use (RalnoVel.TelriRex.Business DalEfDrawingRevisions.Order): by date, then by the revision code
        /// counters and the check print state.
        /// </summary>
        private static IEnumerable<DalEf.DrawingRevision> OrderRevisions(IEnumerable<DalEf.DrawingRevision> revisions)
        {
            return revisions
                .OrderBy(r => r.DrawingId)
                .ThenBy(r => r.Date)
                .ThenBy(r => r.Construction)
                .ThenBy(r => r.Tender)
                .ThenBy(r => r.Approval)
                .ThenBy(r => r.Preliminary)
                .ThenBy(r => r.WorkInProgress)
                .ThenBy(r => r.CheckPrint);
        }

        internal static List<DrawingData> GetDrawingDatas(DalEf.EfDbContext db, IEnumerable<DrawingRow> drawings, IProjectConfig project)
        {
            var drawingList = drawings.ToList();
            var currentRevisions = GetRevisions(db, drawingList.Select(d => d.Id).ToArray())
                .GroupBy(r => r.DrawingId)
                .ToDictionary(g => g.Key, g => g.Last());

            var datas = new List<DrawingData>();
            foreach (var drawing in drawingList)
            {
                // A drawing always keeps at least one revision.
                var revision = currentRevisions[drawing.Id];
                datas.Add(new DrawingData(drawing.Id, drawing.JobId, drawing.Number, drawing.AlternativeNumber,
                    drawing.Title3, drawing.Title4, revision.Construction, revision.Tender, revision.Approval,
                    revision.Preliminary, revision.WorkInProgress, (CheckPrint)revision.CheckPrint, revision.AsBuilt,
                    revision.IsRedundant ?? false, project));
            }

            return datas;
        }

        public static List<Guid[]> GetChunks(Guid[] ids)
        {
            return Dravidor.Cooperative.Business.GuidArraySplitter.SplitIfGT2000(ids ?? new Guid[0]);
        }
    }
}

/*
 * DrawingInfoDto carries one drawing together with its current revision, flattened into plain
 * properties for listing. The public-facing Load builds a database query for a project, optionally
 * narrowed to one job, to model-hosted or independent drawings, and to given ids. It runs that
 * query chunk by chunk through the second Load. The second Load reads the drawing rows and their
 * current revisions, orders them by Number, and builds one DTO per drawing that has a revision.
 * GetProject picks the project a caller should pass in: the given one, else the job's.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DrawingInfoDto
    {
        public IProjectConfig Project { get; set; }
        public Dravidor.Cooperative.Business.IJobConfig Job { get; set; }
        public Guid Id { get; set; }
        public Guid JobId { get; set; }
        public Guid? ModelId { get; set; }
        public Dravidor.Cooperative.Business.FolderTypeAPJ ModelFolderType { get; set; }
        public string ModelFileName { get; set; }
        public string Category { get; set; }
        public string Number { get; set; }
        public Guid CurrentRevisionId { get; set; }
        public short Construction { get; set; }
        public short Tender { get; set; }
        public short Approval { get; set; }
        public short Preliminary { get; set; }
        public short WorkInProgress { get; set; }
        public bool AsBuilt { get; set; }
        public bool IsPublicIssue { get; set; }
        public bool IsRedundant { get; set; }
        public CheckPrint CheckPrint { get; set; }
        public string AlternativeNumber { get; set; }
        public string RevisionAlternativeCode { get; set; }
        public DateTime CurrentRevisionDateUtc { get; set; }
        public string RevisionStatus { get; set; }
        public string RevisionDescription { get; set; }
        public string RevisionTags { get; set; }
        public string RevisionNotes { get; set; }
        public Dravidor.Cooperative.Business.FolderTypeAPJ FolderType { get; set; }
        public string Folder { get; set; }
        public string NameFormat { get; set; }
        /// <summary>
        /// Passes each of the eleven string properties through ToStringEmpty; the second Load calls
        /// this on every DTO it builds, after all fields are set.
        /// </summary>
        public void SetNullStringsToEmpty()
        {
            ModelFileName = ModelFileName.ToStringEmpty();
            Category = Category.ToStringEmpty();
            Number = Number.ToStringEmpty();
            AlternativeNumber = AlternativeNumber.ToStringEmpty();
            RevisionAlternativeCode = RevisionAlternativeCode.ToStringEmpty();
            RevisionStatus = RevisionStatus.ToStringEmpty();
            RevisionDescription = RevisionDescription.ToStringEmpty();
            RevisionTags = RevisionTags.ToStringEmpty();
            RevisionNotes = RevisionNotes.ToStringEmpty();
            Folder = Folder.ToStringEmpty();
            NameFormat = NameFormat.ToStringEmpty();
        }

        /// <summary>
        /// The drawings of the job when one is given, else of the project: independent or
        /// model-hosted ones left out when asked, and only those with the given ids when ids are
        /// given.
        /// </summary>
        internal static List<DrawingInfoDto> Load(DalEf.EfDbContext ctx, IProjectConfig project, Dravidor.Cooperative.Business.IJobConfig job,
            bool excludeIndependentDrawings, bool excludeModelHostedDrawings, Guid[] drawingIds)
        {
            var projectId = project.Id;
            // The job list is fetched only when no job is given. The getJob lambda below can then
            // look up each drawing's job by JobId. With a job given, jobs stays null and is never
            // read, because job ?? short-circuits.
            var jobs = job == null ? Dravidor.Cooperative.Business.JobList.GetList(projectId) : null;
            var dtos = new List<DrawingInfoDto>();
            // A null or empty id array becomes a single null chunk, so the loop runs once with no
            // id filter and returns every drawing that matches; an empty array does not mean
            // "none". Otherwise the ids are split by GuidArraySplitter.SplitIfGT2000, and each
            // chunk is queried separately.
            var chunks = drawingIds == null || drawingIds.Length == 0
                ? new List<Guid[]> { null }
                : Dravidor.Cooperative.Business.GuidArraySplitter.SplitIfGT2000(drawingIds);
            foreach (var ids in chunks)
            {
                // The query is rebuilt for each chunk, and the filters are composed on IQueryable,
                // so they run in the database.
                var drawings = ctx.Drawings.Where(d => d.DrawingBase.JobBase.ProjectId == projectId);
                if (job != null)
                {
                    // Copied into a local Guid so that the query expression captures a plain
                    // value.
                    var jobId = job.Id;
                    drawings = drawings.Where(d => d.DrawingBase.JobId == jobId);
                }
                if (excludeIndependentDrawings)
                    drawings = drawings.Where(d => d.DrawingBase.ModelId != null);
                // If both exclude flags are true, ModelId must be both null and non-null, so
                // nothing is returned.
                if (excludeModelHostedDrawings)
                    drawings = drawings.Where(d => d.DrawingBase.ModelId == null);
                // Contains on the chunk's array becomes an id list inside the query.
                if (ids != null)
                    drawings = drawings.Where(d => ids.Contains(d.Id));
                // Each chunk's DTOs are appended. They are ordered by Number within a chunk, but
                // not across chunks.
                dtos.AddRange(Load(ctx, drawings, project, id => job ?? jobs.GetJobInfo(id)));
            }
            return dtos;
        }

        /// <summary>
        /// The project a list of drawings is fetched for: the given one, else the job's.
        /// </summary>
        internal static IProjectConfig GetProject(IProjectConfig project, Dravidor.Cooperative.Business.IJobConfig job)
        {
            // If project is null, job is cast to IHasProjectId. That cast throws
            // InvalidCastException if job does not implement it. If both are null, reading
            // ProjectId throws NullReferenceException.
            return project ?? ProjectConfig.GetProjectConfig(((Dravidor.Cooperative.Business.IHasProjectId)job).ProjectId);
        }

        /// <summary>
        /// The given drawings by number with their current revisions; the project is the one given
        /// and each drawing's job comes from getJob.
        /// </summary>
        internal static List<DrawingInfoDto> Load(DalEf.EfDbContext ctx, IQueryable<DalEf.Drawing> drawings,
            IProjectConfig project, Func<Guid, Dravidor.Cooperative.Business.IJobConfig> getJob)
        {
            // Only the needed columns are read, and ToArray runs the query here. FolderType is
            // read as byte? so that a drawing without a model gives null instead of failing.
            var rows = drawings.Select(d => new
            {
                d.Id,
                d.DrawingBase.JobId,
                d.DrawingBase.ModelId,
                ModelFolderType = (byte?)d.DrawingBase.ModelBase.FolderType,
                ModelFileName = d.DrawingBase.ModelBase.FileName,
                d.Category,
                d.DrawingBase.Number,
                d.AlternativeNumber,
                d.FolderType,
                d.Folder,
                d.NameFormat
            }).ToArray();
            // The same drawings query is reused as a subquery for the ids, so it is evaluated
            // again in the database. The result is looked up by drawing id below.
            var revisions = DalEfDrawingRevisions.GetCurrentRevisions(ctx, drawings.Select(d => d.Id));

            var dtos = new List<DrawingInfoDto>();
            // Ordering happens in memory with the default string comparer on Number.
            foreach (var row in rows.OrderBy(r => r.Number))
            {
                // A drawing keeps at least one revision; one without is not listed.
                if (!revisions.TryGetValue(row.Id, out var revision))
                    continue;
                var dto = new DrawingInfoDto
                {
                    Project = project,
                    Job = getJob(row.JobId),
                    Id = row.Id,
                    JobId = row.JobId,
                    ModelId = row.ModelId,
                    ModelFolderType = (Dravidor.Cooperative.Business.FolderTypeAPJ)(row.ModelFolderType ?? 0),
                    ModelFileName = row.ModelFileName,
                    Category = row.Category,
                    Number = row.Number,
                    CurrentRevisionId = revision.Id,
                    Construction = revision.Construction,
                    Tender = revision.Tender,
                    Approval = revision.Approval,
                    Preliminary = revision.Preliminary,
                    WorkInProgress = revision.WorkInProgress,
                    AsBuilt = revision.AsBuilt,
                    IsPublicIssue = revision.IsPublicIssue,
                    IsRedundant = revision.IsRedundant ?? false,
                    CheckPrint = (CheckPrint)revision.CheckPrint,
                    AlternativeNumber = row.AlternativeNumber,
                    RevisionAlternativeCode = revision.AlternativeCode,
                    CurrentRevisionDateUtc = revision.Date,
                    RevisionStatus = revision.Status,
                    RevisionDescription = revision.Description,
                    RevisionTags = revision.Tags,
                    RevisionNotes = revision.Notes,
                    FolderType = (Dravidor.Cooperative.Business.FolderTypeAPJ)row.FolderType,
                    Folder = row.Folder,
                    NameFormat = row.NameFormat
                };
                dto.SetNullStringsToEmpty();
                dtos.Add(dto);
            }
            return dtos;
        }
    }
}

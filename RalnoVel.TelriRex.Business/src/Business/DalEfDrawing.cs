/*
 * Loads a set of drawings together with their own rows, job details, model file and revisions with
 * related files, in a shape that is easy to walk per drawing. Load runs three database queries
 * over the same drawing query. The first gets one row per drawing, the second gets every revision
 * of those drawings, and the third gets every related file of those revisions. It then groups
 * revisions and files in memory and builds each DalEfDrawing from them. The constructor creates
 * the empty Revisions collection that Load fills.
 */
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using Dravidor.Geometry;
using Dravidor.Poco;
using System;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Moved from the DalEf assembly to the Business, which allows it to depend on Model and other assemblies.
    /// </summary>
    class DalEfDrawing
    {
        public Guid ProjectId { get; set; }

        public string JobNumber { get; set; }

        public Dravidor.Cooperative.DalEf.DrawingBase DrawingBase { get; set; }

        public RalnoVel.TelriRex.DalEf.Drawing Drawing { get; set; }

        public DalEfDrawingRevisions Revisions { get; set; }

        public FolderTypeAPJ ModelFolderType { get; set; }

        public string ModelFileName { get; set; }

        public DalEfDrawing()
        {
            // Revisions is never null after construction, so Load can Add to it directly.
            Revisions = new DalEfDrawingRevisions();
        }

        /// <summary>
        /// The given drawings with their own rows (null where there is none), their models' files
        /// and their revisions, first to current, each with its related files (by code) and
        /// whether each file has been issued.
        /// </summary>
        internal static DalEfDrawing[] Load(RalnoVel.TelriRex.DalEf.EfDbContext ctx, IQueryable<Dravidor.Cooperative.DalEf.DrawingBase> drawings)
        {
            // The group join with DefaultIfEmpty is a left join, so drawings without a row in
            // ctx.Drawings are kept and get a null Drawing.
            var rows = (from d in drawings
                        join x in ctx.Drawings on d.Id equals x.Id into xs
                        from x in xs.DefaultIfEmpty()
                        select new
                        {
                            DrawingBase = d,
                            Drawing = x,
                            d.JobBase.ProjectId,
                            JobNumber = d.JobBase.Number,
                            ModelFolderType = (byte?)d.ModelBase.FolderType,
                            ModelFileName = d.ModelBase.FileName
                        }).ToArray();
            // One query fetches the revisions of all drawings, and ToLookup groups them in memory;
            // looking up a drawing with no revisions gives an empty sequence, not an error.
            var revisions = (from r in ctx.DrawingRevisions
                             join d in drawings on r.DrawingId equals d.Id
                             select r).ToArray()
                            .ToLookup(r => r.DrawingId);
            // HasBeenIssued is true when the file has at least one OutTransmittalItems entry.
            // ToLookup keeps the Code, FileName ordering inside each revision's group.
            var relatedFiles = (from f in ctx.DrawingRevisionRelatedFiles
                                join r in ctx.DrawingRevisions on f.DrawingRevisionId equals r.Id
                                join d in drawings on r.DrawingId equals d.Id
                                orderby f.Code, f.FileName
                                select new { File = f, HasBeenIssued = f.OutTransmittalItems.Any() }).ToArray()
                               .ToLookup(f => f.File.DrawingRevisionId);

            return rows.Select(r =>
            {
                var data = new DalEfDrawing
                {
                    ProjectId = r.ProjectId,
                    JobNumber = r.JobNumber,
                    DrawingBase = r.DrawingBase,
                    Drawing = r.Drawing,
                    ModelFolderType = (FolderTypeAPJ)(r.ModelFolderType ?? 0),
                    ModelFileName = r.ModelFileName ?? string.Empty
                };
                // The revisions pass through DalEfDrawingRevisions.Order before being wrapped, so
                // the order added to Revisions is the order Order returns.
                foreach (var revision in DalEfDrawingRevisions.Order(revisions[r.DrawingBase.Id]))
                {
                    var item = new DalEfDrawingRevision(revision);
                    foreach (var file in relatedFiles[revision.Id])
                        item.RelatedFiles.Add(new DalEfDrawingRevisionRelatedFile { RelatedFile = file.File, HasBeenIssued = file.HasBeenIssued });
                    data.Revisions.Add(item);
                }
                return data;
            }).ToArray();
        }
    }
}

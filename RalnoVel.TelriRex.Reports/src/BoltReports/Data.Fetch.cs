/*
 * Loads everything the bolt report needs within one database context: the project header, the
 * chosen drawings with their jobs, and every bolt on those drawings. The bolts are then re-sorted
 * into drawing order and, within a drawing, by member mark.
 */
using System;
using System.Linq;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Reports.BoltReports
{
    public partial class Data
    {
        /// <summary>
        /// Reads the project header, the chosen drawings with their jobs and current revisions, and
        /// the drawings' bolts, in drawing order and, within a drawing, by member mark.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            var project = criteria.Project;
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var db = manager.DbContext;
                ProjectData = ReportDataQuery.GetProjectData(db, project);

                var drawings = ReportDataQuery.GetDrawings(db, project.Id, criteria.JobId, criteria.DrawingIds);
                JobDatas = ReportDataQuery.GetJobDatas(drawings, project.Id);
                DrawingDatas = ReportDataQuery.GetDrawingDatas(db, drawings, project);

                // Maps each drawing Id to its position in the drawing list, so bolts can follow
                // that order later. ToDictionary throws if two drawings share an Id.
                var drawingOrder = drawings.Select((d, i) => new { d.Id, i }).ToDictionary(d => d.Id, d => d.i);
                foreach (var ids in ReportDataQuery.GetChunks(drawings.Select(d => d.Id).ToArray()))
                {
                    // ToList runs the query before Select. Building BoltData and calling
                    // ToStringEmpty on the notes therefore happen in memory, not in the database
                    // query. Each chunk's results are appended to BoltDatas, which must already
                    // hold a list.
                    BoltDatas.AddRange(db.Bolts.Where(b => ids.Contains(b.DrawingId)).ToList().Select(b =>
                        new BoltData(b.Id, b.DrawingId, b.MemberMark, b.Location, b.Quantity, b.Description, b.Diameter,
                            b.Length, b.Grade, b.Tension, b.GripPly, b.Treatment, b.LoadWashers, b.ExtraWashers,
                            b.BevelWashers, b.LockNuts, b.NylocNuts, b.Note1.ToStringEmpty(), b.Note2.ToStringEmpty())));
                }
                // Bolts arrive grouped by chunk, so they are sorted again: first by drawing
                // position, then by member mark, ignoring case under the current culture. Every
                // DrawingId came from the drawing list, so the lookup always finds a key. OrderBy
                // is stable, so bolts with equal keys keep their fetched order.
                BoltDatas = BoltDatas
                    .OrderBy(b => drawingOrder[b.DrawingId])
                    .ThenBy(b => b.MemberMark, StringComparer.CurrentCultureIgnoreCase)
                    .ToList();
            }
        }
    }
}

/*
 * Loads the drawing register's data in one data portal call: the project's drawings, their
 * revisions and the transmittals that issued each revision, which are then linked to each other
 * through keyed dictionaries. Drawings and transmittals are queried in id chunks from
 * ReportDataQuery.GetChunks, and revisions come from ReportDataQuery.GetRevisions. The code
 * attaches transmittals to revisions, then revisions to drawings, and sets Result to the drawings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Cooperative.Business;
using Microsoft.EntityFrameworkCore;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.Reports.DrawingRegister
{
	public partial class DrawingRegisterXlsxReporter
	{
		private partial class CommandGetDrawingItems
		{
			/// <summary>
			/// Reads the project's drawings (limited to JobIds and DrawingIds when they hold any),
			/// each with its revisions from the first to the current one, and each revision with the
			/// transmittals of the issues, not cancelled, that sent it.
			/// </summary>
			protected override void DataPortal_Execute()
			{
				var project = Project;
				// A null JobIds is read as empty, which applies no job filter.
				var jobIds = JobIds ?? new Guid[0];
				using (var manager = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
				{
					var db = manager.DbContext;
					var query = db.Drawings.Where(d => d.DrawingBase.JobBase.ProjectId == project.Id);
					if (jobIds.Length > 0)
						query = query.Where(d => jobIds.Contains(d.DrawingBase.JobId));

					var rows = new List<DalEf.Drawing>();
					// With no DrawingIds, a single null chunk makes the loop run once over the
					// unfiltered query. Otherwise each chunk of ids is queried separately and its
					// rows are appended.
					var drawingIdChunks = DrawingIds != null && DrawingIds.Length > 0 ? ReportDataQuery.GetChunks(DrawingIds) : new List<Guid[]> { null };
					foreach (var ids in drawingIdChunks)
					{
						var chunk = ids == null ? query : query.Where(d => ids.Contains(d.Id));
						// DrawingBase with its JobBase and DrawingType are loaded eagerly so the
						// loop below can read them. DrawingType may still be null, hence the ?. on
						// its Name.
						rows.AddRange(chunk
							.Include(d => d.DrawingBase).ThenInclude(b => b.JobBase)
							.Include(d => d.DrawingType)
							.ToList());
					}

					var drawings = new DrawingItems(project.Id);
					foreach (var d in rows)
					{
						var jobBase = d.DrawingBase.JobBase;
						// The two flags passed after AlternativeNumber are true exactly when
						// Title1 or Title2 is non-null.
						drawings.Add(new DrawingItem(project, jobBase.Number, jobBase.Name, d.Id, d.Category, d.DrawingBase.Number,
							d.AlternativeNumber, d.Title1 != null, d.Title1, d.Title2 != null, d.Title2, d.Title3, d.Title4,
							d.DrawingType?.Name, d.DrawnBy, d.CheckedBy, d.Classification, d.Client, d.Comment, d.Description,
							d.Identifier, d.Label, d.MultilineText, d.Remark, d.Subject, d.WorkflowStatus, d.Notes));
					}

					var revisionRows = ReportDataQuery.GetRevisions(db, drawings.Select(d => d.Id).ToArray());
					var revisions = revisionRows.Select(r => new RevisionItem(r.Id, r.DrawingId, r.Construction, r.Tender,
						r.Approval, r.Preliminary, r.WorkInProgress, (CheckPrint)r.CheckPrint, r.AsBuilt, r.IsPublicIssue,
						r.IsRedundant ?? false, r.AlternativeCode, r.Description, r.Date, r.Notes, project)).ToList();

					var transmittals = new List<TransmittalItem>();
					// Transmittals are chunked by revision id. Only the columns listed in the
					// anonymous type are read, and ToList runs the query before the
					// TransmittalItem objects are built in memory.
					foreach (var ids in ReportDataQuery.GetChunks(revisions.Select(r => r.Id).ToArray()))
					{
						transmittals.AddRange(db.OutTransmittalItems
							.Where(i => i.DrawingRevisionId != null && ids.Contains(i.DrawingRevisionId.Value) && !i.OutTransmittal.OutIssue.IsCancelled)
							.Select(i => new
							{
								RevisionId = i.DrawingRevisionId.Value,
								IssueNumber = i.OutTransmittal.OutIssue.Number,
								IssueAlternativeNumber = i.OutTransmittal.OutIssue.AlternativeNumber,
								TransmittalNumber = i.OutTransmittal.Number,
								i.OutTransmittal.OutIssue.Date,
							})
							.ToList()
							.Select(t => new TransmittalItem(t.RevisionId, t.IssueNumber, t.IssueAlternativeNumber, t.TransmittalNumber, t.Date, project)));
					}

					// Both dictionaries need their items grouped by key.
					var transmittalDictionary = new TransmittalItemDictionary(transmittals.OrderBy(t => t.RevisionId).ThenBy(t => t.Date));
					// Sorting by RevisionId and then Date puts each revision's transmittals next
					// to each other, oldest first.
					foreach (var revision in revisions)
						revision.SetTransmittalItems(transmittalDictionary);

					// Revisions keep the order GetRevisions returned; they are not sorted here.
					var revisionDictionary = new RevisionItemDictionary(revisions);
					foreach (var drawing in drawings)
						drawing.SetRevisionItems(revisionDictionary);

					Result = drawings;
				}
			}
		}
	}
}

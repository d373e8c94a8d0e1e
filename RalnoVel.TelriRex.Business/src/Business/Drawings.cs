/*
 * Loads and saves a project's drawings as an editable CSLA list. The factory overloads all build a
 * Criteria object holding the project, an optional job and optional drawing ids. DataPortal_Fetch
 * turns that criteria into one or more Entity Framework queries, and each loaded row becomes a
 * Drawing child. DataPortal_Update saves the children inside one transaction, collecting the ids
 * of drawings and revisions whose last-changed timestamps must be reread. After the commit, two
 * nested command objects read those timestamps from the database and push them into the matching
 * drawings and revisions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using RalnoVel.TelriRex.DalEf;

using Csla;
using Csla.Data.EntityFrameworkCore;

using Microsoft.EntityFrameworkCore;

using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class Drawings : CoreBusinessListBase<Drawings, Drawing>, IHasProjectId
	{
		public Guid ProjectId { get; private set; }
		public Guid JobId { get; private set; }
		/// <summary>
		/// An empty JobId, as passed by GetDrawings(projectId), means drawings of every job in the
		/// project.
		/// </summary>
		public bool HasJobId => JobId.IsNotEmpty();

		/// <summary>
		/// Linear search of the loaded items; returns null when no drawing has that id.
		/// </summary>
		public Drawing GetDrawing(Guid id)
		{
			return this.FirstOrDefault(d => d.Id == id);
		}

		#region CriteriaBase

		[Serializable]
		private class Criteria : CriteriaBase<Criteria>
		{
			public Guid ProjectId { get; private set; }
			public Guid JobId { get; private set; }
			public Guid[] DrawingIds { get; private set; }
			public Criteria(Guid projectId, Guid jobId, Guid[] drawingIds)
			{
				ProjectId = projectId;
				JobId = jobId;
				// Null means no id filter and becomes an empty array. An explicitly empty array
				// becomes { Guid.Empty }, so the fetch still filters by id and keeps only a
				// drawing with the empty Guid, instead of dropping the filter and returning every
				// drawing.
				if (drawingIds == null)
					DrawingIds = new Guid[] { };
				else if (drawingIds.Length == 0)
					DrawingIds = new[] { Guid.Empty };
				else
					DrawingIds = drawingIds;
			}
		}

		#endregion CriteriaBase

		#region Factory Methods

		public static Drawings GetDrawings(Guid projectId)
		{
			return GetDrawings(projectId, Guid.Empty);
		}

		public static Drawings GetDrawings(Guid projectId, Guid jobId)
		{
			// Null ids mean no id filter.
			return GetDrawings(projectId, jobId, null);
		}

		public static Drawings GetDrawings(Guid projectId, Guid jobId, Guid[] drawingIds)
		{
			return DataPortal.Fetch<Drawings>(new Criteria(projectId, jobId, drawingIds));
		}

		public static async Task<Drawings> GetDrawingsAsync(Guid projectId, Guid jobId, Guid[] drawingIds)
		{
			// Same criteria as GetDrawings, run through the asynchronous data portal.
			return await DataPortal.FetchAsync<Drawings>(new Criteria(projectId, jobId, drawingIds));
		}

		#endregion Factory Methods

		#region Data Access

		[RunLocal]
		private void DataPortal_Create(Criteria criteria)
		{
			ProjectId = criteria.ProjectId;
		}

		/// <summary>
		/// The project's drawings, of the given job when one is given and with the given ids when
		/// ids are given, by number.
		/// </summary>
		private void DataPortal_Fetch(Criteria criteria)
		{
			ProjectId = criteria.ProjectId;
			JobId = criteria.JobId;
			// List change events are off while the items are added and are turned back on at the
			// end.
			RaiseListChangedEvents = false;
			using (DbContextManager<EfDbContext> dbContext = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var db = dbContext.DbContext;
				// Copied to locals so the query expressions capture plain values rather than this
				// list.
				var projectId = ProjectId;
				var jobId = JobId;
				// With no ids, one null chunk runs a single query with no id filter. Otherwise
				// each array returned by GuidArraySplitter.SplitIfGT2000 runs its own query, and
				// the results are appended in turn.
				var chunks = criteria.DrawingIds.Length == 0
					? new List<Guid[]> { null }
					: GuidArraySplitter.SplitIfGT2000(criteria.DrawingIds);
				foreach (var ids in chunks)
				{
					var drawings = db.DrawingBases.Where(d => d.JobBase.ProjectId == projectId);
					if (HasJobId)
						drawings = drawings.Where(d => d.JobId == jobId);
					if (ids != null)
						drawings = drawings.Where(d => ids.Contains(d.Id));
					// Ordering by number happens per chunk, so with several chunks the list is
					// sorted only within each chunk.
					foreach (var data in DalEfDrawing.Load(db, drawings).OrderBy(d => d.DrawingBase.Number))
						Add(Drawing.GetDrawing(data));
				}
			}
			RaiseListChangedEvents = true;
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			// Both lists are handed to Child_Update; any ids it adds have their last-changed
			// values reread after the commit.
			List<Guid> drawingsToRecalcLastChanged = new List<Guid>();
			List<Guid> revisionsToRecalcLastChanged = new List<Guid>();
			using (DbContextManager<EfDbContext> dbContext = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				// The five-minute scope matches the 300-second command timeout. If anything throws
				// before Complete, disposing the scope rolls the work back.
				using (var transaction = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, TimeSpan.FromMinutes(5)))
				{
					var db = dbContext.DbContext;
					db.Database.SetCommandTimeout(300);
					Child_Update(drawingsToRecalcLastChanged, revisionsToRecalcLastChanged);
					// All child changes go to the database in one save, after Child_Update has
					// finished.
					db.BatchProcessor.SaveChanges();
					transaction.Complete();
				}
			}

			// This runs after the transaction scope has closed, so the reread timestamps are the
			// committed ones. Only drawings in this list that have a returned row are updated.
			if (drawingsToRecalcLastChanged.Count > 0)
			{
				Dictionary<Guid, DrawingLastChangedDto> lastChangedData = GetDrawingLastChangedDatas(drawingsToRecalcLastChanged);
				foreach (Drawing drawing in this)
				{
					DrawingLastChangedDto lastChangedDto;
					if (lastChangedData.TryGetValue(drawing.Id, out lastChangedDto))
						drawing.LoadLastChanged(lastChangedDto.ThisLastChanged);
				}
			}
			if (revisionsToRecalcLastChanged.Count > 0)
			{
				// Revisions are matched by id across every drawing's Revisions collection.
				Dictionary<Guid, DrawingRevisionLastChangedData> lastChangedData = GetDrawingRevisionLastChangedDatas(revisionsToRecalcLastChanged);
				foreach (Drawing drawing in this)
				{
					foreach (DrawingRevision rev in drawing.Revisions)
					{
						DrawingRevisionLastChangedData lastChangedDto;
						if (lastChangedData.TryGetValue(rev.Id, out lastChangedDto))
							rev.LoadLastChanged(lastChangedDto.LastChanged);
					}
				}
			}
		}

		private static Dictionary<Guid, DrawingLastChangedDto> GetDrawingLastChangedDatas(List<Guid> ids)
		{
			return CommandGetDrawingLastChangedData.Execute(ids);
		}

		private static Dictionary<Guid, DrawingRevisionLastChangedData> GetDrawingRevisionLastChangedDatas(List<Guid> ids)
		{
			return CommandGetDrawingRevisionLastChangedData.Execute(ids);
		}

		#region ReloadLastChangedDrawing

		private class DrawingLastChangedDto
		{
			public Guid Id { get; set; }
			public DateTime BaseLastChanged { get; set; }
			public DateTime ThisLastChanged { get; set; }
		}

		[Serializable]
		private class CommandGetDrawingLastChangedData : CslaCommandBase<CommandGetDrawingLastChangedData>
		{
			public static Dictionary<Guid, DrawingLastChangedDto> Execute(List<Guid> drawingIds)
			{
				CommandGetDrawingLastChangedData cmd = new CommandGetDrawingLastChangedData(drawingIds);
				// DataPortal.Execute returns the executed command, so Result is read from the
				// returned copy.
				cmd = DataPortal.Execute(cmd);
				return cmd.Result;
			}

			public List<Guid> Ids { get; private set; }
			public Dictionary<Guid, DrawingLastChangedDto> Result { get; private set; }

			private void Create(List<Guid> ids)
			{
				Ids = ids;
			}

			private CommandGetDrawingLastChangedData(List<Guid> ids)
			{
				Create(ids);
			}

			/// <summary>
			/// Public parameterless constructor for the data portal to create the command.
			/// </summary>
			public CommandGetDrawingLastChangedData()
			{
			}

			protected override void DataPortal_Execute()
			{
				// Uses its own context rather than the DbContextManager. Each array from
				// SplitIfGT2000 is queried in turn, and results are keyed by drawing id, so a
				// repeated id keeps one entry.
				using (EfDbContext db = new EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					Result = new Dictionary<Guid, DrawingLastChangedDto>();
					foreach (Guid[] ids in GuidArraySplitter.SplitIfGT2000(Ids.ToArray()))
					{
						foreach (DrawingLastChangedDto dto in
							db.Drawings
								.Where(d => ids.Contains(d.Id))
								.Select(d => new DrawingLastChangedDto
								{
									Id = d.Id,
									BaseLastChanged = d.DrawingBase.LastChanged,
									ThisLastChanged = d.LastChanged
								})
								.ToList())
							Result[dto.Id] = dto;
					}
				}
			}
		}

		#endregion ReloadLastChangedDrawing

		#region ReloadLastChangedDrawingRevision

		private class DrawingRevisionLastChangedData
		{
			public Guid Id { get; set; }
			public DateTime LastChanged { get; set; }
		}

		[Serializable]
		private class CommandGetDrawingRevisionLastChangedData : CslaCommandBase<CommandGetDrawingRevisionLastChangedData>
		{
			public static Dictionary<Guid, DrawingRevisionLastChangedData> Execute(List<Guid> ids)
			{
				CommandGetDrawingRevisionLastChangedData cmd = new CommandGetDrawingRevisionLastChangedData(ids);
				cmd = DataPortal.Execute(cmd);
				return cmd.Result;
			}

			public List<Guid> Ids { get; private set; }
			public Dictionary<Guid, DrawingRevisionLastChangedData> Result { get; private set; }

			private void Create(List<Guid> ids)
			{
				Ids = ids;
			}

			private CommandGetDrawingRevisionLastChangedData(List<Guid> ids)
			{
				Create(ids);
			}

			public CommandGetDrawingRevisionLastChangedData()
			{
			}

			protected override void DataPortal_Execute()
			{
				// Same pattern as the drawing command, reading each revision's LastChanged.
				using (EfDbContext db = new EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					Result = new Dictionary<Guid, DrawingRevisionLastChangedData>();
					foreach (Guid[] ids in GuidArraySplitter.SplitIfGT2000(Ids.ToArray()))
					{
						foreach (DrawingRevisionLastChangedData dto in
							db.DrawingRevisions
								.Where(r => ids.Contains(r.Id))
								.Select(r => new DrawingRevisionLastChangedData
								{
									Id = r.Id,
									LastChanged = r.LastChanged
								})
								.ToList())
							Result[dto.Id] = dto;
					}
				}
			}
		}

		#endregion ReloadLastChangedDrawingRevision

		#endregion Data Access
	}
}

/*
 * Loads a read-only list of lightweight drawing records for one project or one job through the
 * CSLA data portal, and can then add extra data and issue numbers to each record. The public
 * factory overloads all lead to one private GetList or GetListAsync, which packs the arguments
 * into a Criteria. DataPortal_Fetch then resolves the project, loads drawing DTOs, drops redundant
 * drawings when asked, and adds a DrawingLite for each remaining DTO. Two nested commands look up
 * secondary data by job ids and issue numbers by current revision ids. Their results are matched
 * back to the items by drawing id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Microsoft.EntityFrameworkCore;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;
using System.Collections;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class DrawingLiteList :
		SelectableCategoryReadOnlyListBase<DrawingLiteList, DrawingLite>,
		IHasProjectId, IHasJobId
	{
		/// <summary>
		/// Set during the fetch from the resolved project, whether the list was requested by
		/// project or by job; LoadOutIssueNumbers uses it to look up the project number.
		/// </summary>
		public Guid ProjectId { get; private set; }
		/// <summary>
		/// Assigned only when the criteria carried a job, so a project-wide list leaves it at
		/// Guid.Empty.
		/// </summary>
		public Guid JobId { get; private set; }


		#region Public methods

		/// <summary>
		/// Linear scan that returns the first item with this drawing id, or null when none matches.
		/// </summary>
		public DrawingLite GetDrawingLite(Guid id)
		{
			foreach (DrawingLite dr in this)
				if (dr.Id == id) return dr;
			return null;
		}

		/// <summary>
		/// Compares only against each item's current revision id, so an older revision of a drawing
		/// returns null here.
		/// </summary>
		public DrawingLite GetDrawingLiteByRevisionId(Guid revisionId)
		{
			foreach (DrawingLite dr in this)
				if (dr.CurrentRevisionId == revisionId) return dr;
			return null;
		}

		public int SelectedDwgDwfOrPdfCount
		{
			get
			{
				int count = 0;
				foreach (DrawingLite drawing in this)
					if (drawing.DwgDwfOrPdfSelected) count++;
				return count;
			}
		}

		/// <summary>
		/// Returns at the first selected item, so it can stop sooner than checking
		/// SelectedDwgDwfOrPdfCount &gt; 0.
		/// </summary>
		public bool IsAnySelectedDwgDwfOrPdf
		{
			get
			{
				foreach (DrawingLite drawing in this)
					if (drawing.DwgDwfOrPdfSelected) return true;
				return false;
			}
		}

		/// <summary>
		/// Keyed by drawing Id, so a repeated id keeps the later item; returns an empty dictionary
		/// when nothing is selected.
		/// </summary>
		public Dictionary<Guid, DrawingLite> GetSelectedDwgDwfOrPdfDictionary()
		{
			Dictionary<Guid, DrawingLite> dictionary = new Dictionary<Guid, DrawingLite>();
			foreach (DrawingLite drawing in this)
			{
				if (!drawing.DwgDwfOrPdfSelected) continue;
				dictionary[drawing.Id] = drawing;
			}
			return dictionary;
		}

		public string ToString(string jobNumber)
		{
			return jobNumber + " " + StringsScb.Drawings.ToLower();
		}

		public string GetNextNumber(string lastNumber)
		{
			// Every loaded drawing's number is passed to the generator, not only selected ones.
			// The generated number is therefore checked against the whole list.
			var numbers = this.Select(d => d.Number.Value).ToList();
			string number = NumberGenerator.GetNextNumber(lastNumber, numbers);
			return number;
		}

		#endregion

		#region Static factory methods

		/// <summary>
		/// Project-wide list with every exclusion off. The synchronous overloads always load
		/// secondary data; the async overloads with a loadSecondaryData argument let the caller
		/// skip that second query.
		/// </summary>
		public static DrawingLiteList GetList(IProjectConfig project)
		{
			return GetList(project, (Job) null, false, false, false, false, true);
		}

		public static async System.Threading.Tasks.Task<DrawingLiteList> GetListAsync(IProjectConfig project, bool loadSecondaryData)
		{
			return await GetListAsync(project, (Job)null, false, false, false, false, loadSecondaryData);
		}

		public static DrawingLiteList GetList(IProjectConfig project, bool excludeModelHostedDrawings)
		{
			return GetList(project, (Job) null, false, excludeModelHostedDrawings, false, false, true);
		}

		public static DrawingLiteList GetList(IProjectConfig project, bool excludeModelHostedDrawings,
			bool excludeBorderPaths)
		{
			return GetList(project, (Job) null, false, excludeModelHostedDrawings, false, excludeBorderPaths, true);
		}

		public static async System.Threading.Tasks.Task<DrawingLiteList> GetListAsync(IProjectConfig project, bool excludeModelHostedDrawings, bool excludeBorderPaths, bool loadSecondaryData)
		{
			return await GetListAsync(project, (Job)null, false, excludeModelHostedDrawings, false, excludeBorderPaths, loadSecondaryData);
		}

		public static DrawingLiteList GetList(Job job)
		{
			return GetList(null, job, false, false, false, false, true);
		}

		public static async System.Threading.Tasks.Task<DrawingLiteList> GetListAsync(Job job, bool loadSecondaryData)
		{
			return await GetListAsync(null, job, false, false, false, false, loadSecondaryData);
		}

		public static DrawingLiteList GetList(Job job, bool excludeModelHostedDrawings, bool excludeRedundantDrawings)
		{
			return GetList(null, job, false, excludeModelHostedDrawings, excludeRedundantDrawings, false, true);
		}

		/// <summary>
		/// Unlike GetListAsync(Job, bool), this overload always requests secondary data.
		/// </summary>
		public static async System.Threading.Tasks.Task<DrawingLiteList> GetListAsync(Job job, bool excludeModelHostedDrawings, bool excludeRedundantDrawings)
		{
			return await GetListAsync(null, job, false, excludeModelHostedDrawings, excludeRedundantDrawings, false, true);
		}

		public static DrawingLiteList GetList(Job job, bool excludeModelHostedDrawings, bool excludeRedundantDrawings,
			bool excludeBorderPaths)
		{
			return GetList(null, job, false, excludeModelHostedDrawings, excludeRedundantDrawings, excludeBorderPaths, true);
		}

		public static DrawingLiteList GetList(Job job, bool excludeIndependentDrawings, bool excludeModelHostedDrawings, bool excludeRedundantDrawings,
			bool excludeBorderPaths)
		{
			return GetList(null, job, excludeIndependentDrawings, excludeModelHostedDrawings, excludeRedundantDrawings, excludeBorderPaths, true);
		}

		public static async System.Threading.Tasks.Task<DrawingLiteList> GetListAsync(Job job, bool excludeIndependentDrawings, bool excludeModelHostedDrawings, bool excludeRedundantDrawings,
			bool excludeBorderPaths)
		{
			return await GetListAsync(null, job, excludeIndependentDrawings, excludeModelHostedDrawings, excludeRedundantDrawings, excludeBorderPaths, true);
		}
		
		/// <summary>
		/// The public overloads pass either a project or a job and leave the other null.
		/// DataPortal.Fetch builds the list through the private constructor and runs
		/// DataPortal_Fetch with this criteria.
		/// </summary>
		private static DrawingLiteList GetList(IProjectConfig project, Job job, bool excludeIndependentDrawings,
			bool excludeModelHostedDrawings, bool excludeRedundantDrawings, bool excludeBorderPaths, bool loadSecondaryData)
		{
			var criteria = new Criteria(project, job, excludeIndependentDrawings, excludeModelHostedDrawings,
				excludeRedundantDrawings, excludeBorderPaths, loadSecondaryData);
			return DataPortal.Fetch<DrawingLiteList>(criteria);
		}

		private static async System.Threading.Tasks.Task<DrawingLiteList> GetListAsync(IProjectConfig project, Job job,
			bool excludeIndependentDrawings, bool excludeModelHostedDrawings, bool excludeRedundantDrawings,
			bool excludeBorderPaths, bool loadSecondaryData)
		{
			var criteria = new Criteria(project, job, excludeIndependentDrawings,
				excludeModelHostedDrawings, excludeRedundantDrawings,
				excludeBorderPaths, loadSecondaryData);
			return await DataPortal.FetchAsync<DrawingLiteList>(criteria);
		}
		#endregion

		/// <summary>
		/// Private, so lists are created only through the static factories and the data portal.
		/// </summary>
		private DrawingLiteList()
		{
		}

		/// <summary>
		/// Serializable so the data portal can carry it. A Job argument is stored in the IJobConfig
		/// property, so Job must implement that interface.
		/// </summary>
		[Serializable]
		private class Criteria
		{
			public IProjectConfig Project { get; private set; }
			public IJobConfig Job { get; private set; }
			public bool ExcludeIndependentDrawings { get; private set; }
			public bool ExcludeModelHostedDrawings { get; private set; }
			public bool ExcludeRedundantDrawings { get; private set; }
			public bool ExcludeBorderPaths { get; private set; }
			public bool LoadSecondaryData { get; private set; }

			public Criteria(IProjectConfig project, IJobConfig job, bool excludeIndependentDrawings,
				bool excludeModelHostedDrawings, bool excludeRedundantDrawings, bool excludeBorderPaths,
				bool loadSecondaryData)
			{
				this.Project = project;
				this.Job = job;
				ExcludeIndependentDrawings = excludeIndependentDrawings;
				ExcludeModelHostedDrawings = excludeModelHostedDrawings;
				ExcludeRedundantDrawings = excludeRedundantDrawings;
				ExcludeBorderPaths = excludeBorderPaths;
				LoadSecondaryData = loadSecondaryData;
			}
		}

		/// <summary>
		/// List-changed events are off during the bulk add, so no per-item notifications fire. The
		/// list is made writable only for the loop and then made read-only again.
		/// </summary>
		private void DataPortal_Fetch(Criteria criteria)
		{
			RaiseListChangedEvents = false;
			// The project comes from either the project or the job, because only one of them is
			// set.
			var project = DrawingInfoDto.GetProject(criteria.Project, criteria.Job);
			ProjectId = project.Id;
			if (criteria.Job != null)
				JobId = criteria.Job.Id;
			using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
			{
				// Independent and model-hosted drawings are filtered inside Load. Redundant
				// drawings are filtered in the loop below, using the IsRedundant flag on each DTO.
				var dtos = DrawingInfoDto.Load(ctx, project, criteria.Job, criteria.ExcludeIndependentDrawings,
					criteria.ExcludeModelHostedDrawings, null);
				IsReadOnly = false;
				foreach (var d in dtos)
				{
					if (criteria.ExcludeRedundantDrawings && d.IsRedundant)
						continue;
					Add(new DrawingLite(d.Project, d.Job, d.Id, d.ModelId, d.ModelFolderType, d.ModelFileName, d.Category, d.Number,
						d.CurrentRevisionId, d.Construction, d.Tender, d.Approval, d.Preliminary, d.WorkInProgress, d.AsBuilt,
						d.IsPublicIssue, d.IsRedundant, d.CheckPrint, d.AlternativeNumber, d.RevisionAlternativeCode,
						d.CurrentRevisionDateUtc, d.RevisionStatus, d.RevisionDescription, d.RevisionNotes, d.FolderType, d.Folder, d.NameFormat));
				}
				// Restored before the context is disposed, so callers cannot add or remove items.
				IsReadOnly = true;
			}
			RaiseListChangedEvents = true;
			// Runs after events are re-enabled, and needs the items already added because it
			// collects their job ids.
			if (criteria.LoadSecondaryData)
				LoadDrawingSecondaryData();
		}

		private class RevisionData
		{
			public Guid Id { get; set; }
			public Guid DrawingId { get; set; }
			public short Construction { get; set; }
			public short Tender { get; set; }
			public short Approval { get; set; }
			public short Preliminary { get; set; }
			public short WorkInProgress { get; set; }
			public bool AsBuilt { get; set; }
			public bool IsPublicIssue { get; set; }
			public bool IsRedundant { get; set; }
			public CheckPrint CheckPrintStatus { get; set; }
			public string AlternativeCode { get; set; }
			public DateTime CurrentRevisionDate { get; set; }
			public string Status { get; set; }
			public string Description { get; set; }
			public string RevisionNotes { get; set; }
		}

		/// <summary>
		/// Collects the job ids of the loaded items, fetches secondary data for those jobs with one
		/// command, then applies it to the items by drawing id.
		/// </summary>
		public void LoadDrawingSecondaryData()
		{
			var jobIds = GetJobIds();
			var dictionary = GetDrawingSecondaryDatas(jobIds);
			LoadDrawingSecondaryData(dictionary);
		}

		public async System.Threading.Tasks.Task LoadDrawingSecondaryDataAsync()
		{
			var jobIds = GetJobIds();
			var dictionary = await GetDrawingSecondaryDatasAsync(jobIds);
			LoadDrawingSecondaryData(dictionary);
		}

		private void LoadDrawingSecondaryData(Dictionary<Guid, DrawingSecondaryData> dictionary)
		{
			foreach (DrawingLite dr in this)
			{
				DrawingSecondaryData data;
				// Items with no entry in the dictionary are not called at all, so they keep
				// whatever secondary data they already had.
				if (dictionary.TryGetValue(dr.Id, out data)) dr.LoadDrawingSecondaryData(data);
			}
		}

		private Guid[] GetJobIds()
		{
			GuidCollector collector = new GuidCollector();
			foreach (DrawingLite dr in this) collector.Add(dr.JobId);
			return collector.ToArray();
		}

		private static Dictionary<Guid, DrawingSecondaryData> GetDrawingSecondaryDatas(Guid[] jobIds)
		{
			return CommandGetDrawingSecondaryDatas.GetDrawingSecondaryDatas(jobIds);
		}

		private static async System.Threading.Tasks.Task<Dictionary<Guid, DrawingSecondaryData>> GetDrawingSecondaryDatasAsync(Guid[] jobIds)
		{
			return await CommandGetDrawingSecondaryDatas.GetDrawingSecondaryDatasAsync(jobIds);
		}

		#region Command: CommandGetDrawingSecondaryDatas

		[Serializable]
		private class CommandGetDrawingSecondaryDatas : CommandBase<CommandGetDrawingSecondaryDatas>
		{
			public Guid[] JobIds { get; private set; }
			public Dictionary<Guid, DrawingSecondaryData> Datas { get; private set; }

			private CommandGetDrawingSecondaryDatas(Guid[] jobIds)
			{
				JobIds = jobIds;
			}

			/// <summary>
			/// The data portal returns the executed command, which may be a different instance from
			/// cmd. Datas is therefore read from the returned object.
			/// </summary>
			public static Dictionary<Guid, DrawingSecondaryData> GetDrawingSecondaryDatas(Guid[] jobIds)
			{
				CommandGetDrawingSecondaryDatas cmd = new CommandGetDrawingSecondaryDatas(jobIds);
				cmd = DataPortal.Execute(cmd);
				return cmd.Datas;
			}

			public static async System.Threading.Tasks.Task<Dictionary<Guid, DrawingSecondaryData>> GetDrawingSecondaryDatasAsync(Guid[] jobIds)
			{
				CommandGetDrawingSecondaryDatas cmd = new CommandGetDrawingSecondaryDatas(jobIds);
				cmd = await DataPortal.ExecuteAsync(cmd);
				return cmd.Datas;
			}

			protected override void DataPortal_Execute()
			{
				using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
				{
					var dc = ctx.DbContext;
					// A 300-second timeout, because the query covers every drawing in all the
					// given jobs at once.
					dc.Database.SetCommandTimeout(300);
					// Selects every drawing whose base belongs to one of the job ids, which can
					// include drawings left out of this list; only matching ids are used later. A
					// null Title1 or Title2 marks that title as not custom. ToDictionary throws if
					// a drawing id appears twice.
					Datas = dc.Drawings
						.Select(d => new {d, d.DrawingBase})
						.Where(h => JobIds.Contains(h.DrawingBase.JobId))
						.Select(h => new DrawingSecondaryData()
						{
							Id = h.d.Id,
							IsCustomTitle1 = h.d.Title1 != null,
							Title1 = h.d.Title1,
							IsCustomTitle2 = h.d.Title2 != null,
							Title2 = h.d.Title2,
							Title3 = h.d.Title3,
							Title4 = h.d.Title4,
							Notes = h.d.Notes,
							SheetNumber = h.d.SheetNumber,
							SheetTotal = h.d.SheetTotal,
							DrawingTypeId = h.d.DrawingTypeId,
							DrawingTypeName = h.d.DrawingType.Name,
							BorderPath = h.d.BorderPath,
							Classification = h.d.Classification,
							Client = h.d.Client,
							Comment = h.d.Comment,
							Description = h.d.Description,
							Identifier = h.d.Identifier,
							Label = h.d.Label,
							MultilineText = h.d.MultilineText,
							Remark = h.d.Remark,
							Subject = h.d.Subject,
							WorkflowStatus = h.d.WorkflowStatus
						})
						.ToDictionary(x => x.Id);
				}
			}
		}

		#endregion

		/// <summary>
		/// The current revision ids and the project number are both gathered before the command
		/// runs; the project number depends on ProjectId having been set by the fetch.
		/// </summary>
		public void LoadOutIssueNumbers()
		{
			var revisionIds = GetRevisionIds();
			string projectNumber = Project.GetNumber(ProjectId);
			var dictionary = GetOutIssueNumbers(revisionIds.ToArray());
			LoadOutIssueNumbers(projectNumber, dictionary);
		}

		public async System.Threading.Tasks.Task LoadOutIssueNumbersAsync()
		{
			var revisionIds = GetRevisionIds();
			string projectNumber = await Project.GetNumberAsync(ProjectId);
			var dictionary = await GetOutIssueNumbersAsync(revisionIds.ToArray());
			LoadOutIssueNumbers(projectNumber, dictionary);
		}

		
		/// <summary>
		/// Every item is called. Items with no issue numbers get null rather than being skipped.
		/// </summary>
		public void LoadOutIssueNumbers(string projectNumber,
			Dictionary<Guid, List<int>> dictionary)
		{
			foreach (DrawingLite dr in this)
			{
				List<int> issueNumbers;
				if (dictionary.TryGetValue(dr.Id, out issueNumbers))
					dr.LoadOutIssueNumbers(projectNumber, issueNumbers.ToArray());
				else
					dr.LoadOutIssueNumbers(projectNumber, null);
			}
		}

		/// <summary>
		/// Only current revision ids are sent, so issues of older revisions are not counted.
		/// </summary>
		private Guid[] GetRevisionIds()
		{
			GuidCollector collector = new GuidCollector();
			foreach (DrawingLite dr in this) collector.Add(dr.CurrentRevisionId);
			return collector.ToArray();
		}

		private static Dictionary<Guid, List<int>> GetOutIssueNumbers(Guid[] revisionIds)
		{
			return CommandGetOutIssueNumbers.GetOutIssueNumbers(revisionIds);
		}

		private static async System.Threading.Tasks.Task<Dictionary<Guid, List<int>>> GetOutIssueNumbersAsync(Guid[] revisionIds)
		{
			return await CommandGetOutIssueNumbers.GetOutIssueNumbersAsync(revisionIds);
		}

		#region Command: CommandGetOutIssueNumbers

		[Serializable]
		private class CommandGetOutIssueNumbers : CommandBase<CommandGetOutIssueNumbers>
		{
			public Guid[] RevisionIds { get; private set; }
			public Dictionary<Guid, List<int>> OutIssueNumbers { get; private set; }

			private CommandGetOutIssueNumbers(Guid[] revisionIds)
			{
				RevisionIds = revisionIds;
			}

			/// <summary>
			/// As with the secondary-data command, the result is read from the command instance
			/// that the data portal returns.
			/// </summary>
			public static Dictionary<Guid, List<int>> GetOutIssueNumbers(Guid[] revisionIds)
			{
				CommandGetOutIssueNumbers cmd = new CommandGetOutIssueNumbers(revisionIds);
				cmd = DataPortal.Execute(cmd);
				return cmd.OutIssueNumbers;
			}

			public static async System.Threading.Tasks.Task<Dictionary<Guid, List<int>>> GetOutIssueNumbersAsync(Guid[] revisionIds)
			{
				CommandGetOutIssueNumbers cmd = new CommandGetOutIssueNumbers(revisionIds);
				cmd = await DataPortal.ExecuteAsync(cmd);
				return cmd.OutIssueNumbers;
			}

			protected override void DataPortal_Execute()
			{
				// The same EF context as the secondary data, with a 300-second timeout.
				using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
				{
					var dc = ctx.DbContext;
					dc.Database.SetCommandTimeout(300);

					OutIssueNumbers = new Dictionary<Guid, List<int>>();
					// RevisionIds are split into chunks by GuidArraySplitter.SplitIfGT2000, and
					// each chunk is queried separately. All chunk results are merged into the one
					// OutIssueNumbers dictionary.
					var revisionIdsLists = GuidArraySplitter.SplitIfGT2000(RevisionIds);
					foreach (var ids in revisionIdsLists)
					{
						// Only transmittal items linked to a revision in this chunk count. Each
						// row is reduced to a drawing id and an issue number. Distinct drops a
						// drawing issued twice in the same issue, and the ordering groups rows by
						// drawing with numbers ascending.
						var items = dc.OutTransmittalItems
							.Select(item => new { item, item.DrawingRevision })
							.Where(h => h.item.DrawingRevisionId != null)
							.Where(h => ids.Contains(h.item.DrawingRevisionId.Value))
							.Select(h => new
							{
								DrawingId = h.item.DrawingRevision.DrawingId,
								Number = h.item.OutTransmittal.OutIssue.Number
							})
							.Distinct()
							.OrderBy(x => x.DrawingId).ThenBy(x => x.Number);

						// Because rows arrive sorted by drawing id, the current list only changes
						// when the id changes. For example, rows (A,1), (A,3), (B,2) give A: [1,
						// 3] and B: [2].
						var id = Guid.Empty;
						List<int> list = null;
						foreach (var item in items)
						{
							if (item.DrawingId != id)
							{
								id = item.DrawingId;
								// Reuses the existing list when a drawing already appeared in an
								// earlier chunk, so its numbers from both chunks end up together.
								if (!OutIssueNumbers.TryGetValue(id, out list))
								{
									list = new List<int>();
									OutIssueNumbers.Add(id, list);
								}
							}
							list.Add(item.Number);
						}
					}
				}
			}
		}

		#endregion
	}
}

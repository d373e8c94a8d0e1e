/*
 * Loads and queries a read-only list of drawing summaries for one project or one job through the
 * CSLA data portal, backed by an Entity Framework context. The public factory methods build a
 * Criteria object, and the fetch uses it to resolve the project, record ProjectId and JobId, and
 * add one child DrawingInfo per loaded DTO. Unless the caller turns it off, the fetch then runs a
 * second command that reads secondary drawing fields for every job in the list. Out-issue numbers
 * are loaded only on request, by a command keyed by each item's current revision id. That command
 * groups its rows by drawing id before they are handed to the items.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Microsoft.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Collections;

namespace RalnoVel.TelriRex.Business
{
    #region list
    /// <summary>
    /// Serializable so the list can cross the data portal. Items are added only inside
    /// DataPortal_Fetch, while IsReadOnly is briefly switched off.
    /// </summary>
    [Serializable]
    public class DrawingList : SelectableCategoryReadOnlyListBase<DrawingList, DrawingInfo>, IHasProjectId, IHasJobId
    {
        #region properties
        /// <summary>
        /// Set during the fetch from the project resolved out of the criteria, so it is filled for
        /// both project-scoped and job-scoped loads.
        /// </summary>
        public Guid ProjectId { get; private set; }
        /// <summary>
        /// Assigned only when the criteria carries a job. A project-scoped list keeps the default
        /// Guid.Empty.
        /// </summary>
        public Guid JobId { get; private set; }
        #endregion

        #region filters

        /// <summary>
        /// Linear scan in list order. Returns the first item whose CurrentRevisionId matches, or
        /// null when none does.
        /// </summary>
        public DrawingInfo GetDrawingInfoByRevisionId(Guid revisionId)
        {
            foreach (var info in this)
                if (info.CurrentRevisionId == revisionId)
                    return info;
            return null;
        }

        /// <summary>
        /// Number of drawings with dwg, dwf or pdf s slected
        /// </summary>
        public int SelectedDwgDwfOrPdfCount
        {
            get
            {
                // Walks every item on each read; the count is not cached, so it follows selection
                // changes made after loading.
                int count = 0;
                foreach (var info in this)
                    if (info.DwgDwfOrPdfSelected)
                        count++;
                return count;
            }
        }

        /// <summary>
        /// Whether any dwg, dwf or pdf selected
        /// </summary>
        public bool IsAnySelectedDwgDwfOrPdf
        {
            get
            {
                // Stops at the first selected item. An empty list gives false.
                foreach (var info in this)
                    if (info.DwgDwfOrPdfSelected)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Builds and returns a dictionary with information of selected drawings.
        /// </summary>
        public Dictionary<Guid, DrawingInfo> GetSelectedDwgDwfOrPdfDictionary()
        {
            // A new dictionary is built on every call, so changes to it do not affect the list.
            Dictionary<Guid, DrawingInfo> dictionary = new Dictionary<Guid, DrawingInfo>();

            foreach (var info in this)
            {
                if (!info.DwgDwfOrPdfSelected)
                    continue;
                // Indexer assignment rather than Add, so a repeated Id overwrites the earlier
                // entry instead of throwing, and the later item wins.
                dictionary[info.Id] = info;
            }

            return dictionary;
        }
        #endregion

        #region to string
        /// <summary>
        /// Gives the job number, a space, then StringsScb.Drawings lower-cased with the current
        /// culture.
        /// </summary>
        public string ToString(string jobNumber)
        {
            return jobNumber + " " + StringsScb.Drawings.ToLower();
        }
        #endregion

        #region next number

        public string GetNextNumber(string lastNumber)
        {
            // Reads Number.Value from every item, so each item's Number must be non-null. The
            // choice of the next value is left to NumberGenerator.GetNextNumber.
            List<string> numbers = (from d in this select d.Number.Value).ToList();
            string next = NumberGenerator.GetNextNumber(lastNumber, numbers);
            return next;
        }
        #endregion

        #region factory methods

        /// <summary>
        /// Project-scoped overloads pass a null job and null drawing ids. Secondary data is loaded
        /// unless loadSecondaryData is false.
        /// </summary>
        public static DrawingList GetList(IProjectConfig project, bool excludeIndependentDrawings = false, bool excludeModelHostedDrawings = false, bool loadSecondaryData = true)
        {
            return GetList(project, null, excludeIndependentDrawings, excludeModelHostedDrawings, loadSecondaryData, null);
        }

        public static async Task<DrawingList> GetListAsync(IProjectConfig project, bool excludeIndependentDrawings = false, bool excludeModelHostedDrawings = false, bool loadSecondaryData = true)
        {
            return await GetListAsync(project, null, excludeIndependentDrawings, excludeModelHostedDrawings,loadSecondaryData, null);
        }

        /// <summary>
        /// Job-scoped overloads pass a null project; DrawingInfoDto.GetProject is then left to
        /// derive the project from the job.
        /// </summary>
        public static DrawingList GetList(Job job, bool excludeIndependentDrawings = false, bool excludeModelHostedDrawings = false, bool loadSecondaryData = true)
        {
            return GetList(null, job, excludeIndependentDrawings, excludeModelHostedDrawings,loadSecondaryData,null);
        }

        public static async Task<DrawingList> GetListAsync(Job job, bool excludeIndependentDrawings = false, bool excludeModelHostedDrawings = false, bool loadSecondaryData = true)
        {
            return await GetListAsync(null, job, excludeIndependentDrawings, excludeModelHostedDrawings,loadSecondaryData, null);
        }

        /// <summary>
        /// Restricts the load to the given drawing ids, with no exclusions, and always loads
        /// secondary data.
        /// </summary>
        public static DrawingList GetList(IProjectConfig project, Guid[] drawingIds)
        {
            return GetList(project, null, false, false, true, drawingIds);
        }

        /// <summary>
        /// Shared by every synchronous overload. DataPortal.Fetch routes the criteria to
        /// DataPortal_Fetch below, which the data portal matches by its Criteria parameter type.
        /// </summary>
        static DrawingList GetList(IProjectConfig project, Job job = null, bool excludeIndependentDrawings = false, bool excludeModelHostedDrawings = false, bool loadSecondaryData = true, Guid[] drawingIds = null)
        {
            var criteria = new Criteria(project, job, excludeIndependentDrawings, excludeModelHostedDrawings, loadSecondaryData, drawingIds);
            return DataPortal.Fetch<DrawingList>(criteria);
        }

        /// <summary>
        /// Asynchronous twin of the method above. It builds the same criteria, so both paths end in
        /// the same DataPortal_Fetch.
        /// </summary>
        static async Task<DrawingList> GetListAsync(IProjectConfig project, Job job = null, bool excludeIndependentDrawings = false, bool excludeModelHostedDrawings = false, bool loadSecondaryData = true, Guid[] drawingIds = null)
        {
            var criteria = new Criteria(project, job, excludeIndependentDrawings, excludeModelHostedDrawings, loadSecondaryData, drawingIds);
            return await DataPortal.FetchAsync<DrawingList>(criteria);
        }
        
        /// <summary>
        /// Carries the load options across the data portal, so it and everything it references must
        /// be serializable.
        /// </summary>
        [Serializable]
        class Criteria
        {
            #region properties
            public IProjectConfig Project { get; private set; }
            public IJobConfig Job { get; private set; }
            public bool ExcludeIndependentDrawings { get; private set; }
            public bool ExcludeModelHostedDrawings { get; private set; }
            public bool LoadSecondaryData { get; private set; }
            public Guid[] DrawingIds { get; private set; }
            #endregion

            #region constructors
            /// <summary>
            /// Constructor
            /// </summary>
            public Criteria(IProjectConfig project, IJobConfig job, bool excludeIndependentDrawings, bool excludeModelHostedDrawings,bool loadSecondaryData, Guid[]drawingIds)
            {
                Project = project;
                Job = job;
                ExcludeIndependentDrawings = excludeIndependentDrawings;
                ExcludeModelHostedDrawings = excludeModelHostedDrawings;
                LoadSecondaryData = loadSecondaryData;
                DrawingIds = drawingIds;
                // A null id list is replaced by an empty array, so DrawingInfoDto.Load never
                // receives null drawing ids.
                if(DrawingIds==null)
                    DrawingIds = new Guid[0];
            }
            #endregion
        }
        #endregion

        #region data access

        private void DataPortal_Fetch(Criteria criteria)
        {
            // List-changed events are suppressed while items are bulk-added and switched back on
            // once the list is complete.
            RaiseListChangedEvents = false;
            // Either Project or Job may be null here; GetProject receives both and returns the
            // project whose Id becomes ProjectId.
            var project = DrawingInfoDto.GetProject(criteria.Project, criteria.Job);
            ProjectId = project.Id;
            if (criteria.Job != null)
                JobId = criteria.Job.Id;
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                var dtos = DrawingInfoDto.Load(ctx, project, criteria.Job, criteria.ExcludeIndependentDrawings,
                    criteria.ExcludeModelHostedDrawings, criteria.DrawingIds);
                // The read-only base type rejects Add while IsReadOnly is true, so it is lifted
                // only for the loop and then restored.
                IsReadOnly = false;
                foreach (var dto in dtos)
                    Add(DataPortal.FetchChild<DrawingInfo>(dto));
                IsReadOnly = true;
            }
            // Events are re-enabled before the secondary load, which updates existing items and
            // does not add or remove any.
            RaiseListChangedEvents = true;
            // Secondary data is a separate query; callers that pass false can load it later
            // through LoadDrawingSecondaryData or its async form.
            if (criteria.LoadSecondaryData)
                LoadDrawingSecondaryData();
        }

        #endregion

        #region load secondary data
        /// <summary>
        /// Public so secondary data can be loaded after a fetch that skipped it. It collects the
        /// job ids of the current items, runs the command, and applies the results.
        /// </summary>
        public void LoadDrawingSecondaryData()
        {
            var jobIds = GetJobIds();
            var dictionary = GetDrawingSecondaryDatas(jobIds);

            LoadDrawingSecondaryData(dictionary);
        }

        public async Task LoadDrawingSecondaryDataAsync()
        {
            var jobIds = GetJobIds();
            var dictionary = await GetDrawingSecondaryDatasAsync(jobIds);

            LoadDrawingSecondaryData(dictionary);
        }

        /// <summary>
        /// Matches results to items by drawing Id. Items with no entry in the dictionary are left
        /// untouched.
        /// </summary>
        void LoadDrawingSecondaryData(Dictionary<Guid, DrawingInfoSecondaryDto> dictionary)
        {
            foreach (var drawingInfo in this)
            {
                if(dictionary.TryGetValue(drawingInfo.Id, out var bag))
                    drawingInfo.LoadDrawingSecondaryData(bag);
            }
        }

        /// <summary>
        /// One JobId is added per item, so the array reflects every job present in the list,
        /// including project-wide lists that span several jobs.
        /// </summary>
        Guid[] GetJobIds()
        {
            GuidCollector collector = new GuidCollector();
            foreach (var drawingInfo in this)
                collector.Add(drawingInfo.JobId);
            return collector.ToArray();
        }

        static Dictionary<Guid, DrawingInfoSecondaryDto> GetDrawingSecondaryDatas(Guid[] jobIds)
        {
            return CommandGetDrawingSecondaryDatas.Execute(jobIds);
        }

        static async Task<Dictionary<Guid, DrawingInfoSecondaryDto>> GetDrawingSecondaryDatasAsync(Guid[] jobIds)
        {
            return await CommandGetDrawingSecondaryDatas.ExecuteAsync(jobIds);
        }

        #region command

        /// <summary>
        /// Server-side command that reads the secondary fields for all drawings belonging to the
        /// given jobs and returns them keyed by drawing Id.
        /// </summary>
        [Serializable]
        private class CommandGetDrawingSecondaryDatas : CslaCommandBase<CommandGetDrawingSecondaryDatas>
        {
            #region command execute methods

            public static Dictionary<Guid, DrawingInfoSecondaryDto> Execute(Guid[] jobIds)
            {
                var cmd = new CommandGetDrawingSecondaryDatas(jobIds);
                // DataPortal.Execute returns the command instance after it has run, so the
                // reference is reassigned before Result is read.
                cmd = DataPortal.Execute(cmd);
                return cmd.Result;
            }

            public static async Task<Dictionary<Guid, DrawingInfoSecondaryDto>> ExecuteAsync(Guid[] jobIds)
            {
                var cmd = new CommandGetDrawingSecondaryDatas(jobIds);
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }
            #endregion

            #region properties
            public Guid[] JobIds { get; private set; }
            public Dictionary<Guid, DrawingInfoSecondaryDto> Result { get; private set; }
            #endregion

            #region factory methods

            void Create(Guid[] jobIds)
            {
                JobIds = jobIds;
            }
            #endregion

            #region constructor
            private CommandGetDrawingSecondaryDatas(Guid[] jobIds)
            {
                Create(jobIds);
            }

            /// <summary>
            /// Parameterless constructor for the data portal, which creates the command without
            /// arguments when it rebuilds it.
            /// </summary>
            public CommandGetDrawingSecondaryDatas()
            {
            }
            #endregion

            #region server-side code
            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Raises the command timeout to 300 seconds for this potentially large read.
                    ctx.Database.SetCommandTimeout(300);
                    // Pairs each drawing with its DrawingBase so the filter can use
                    // DrawingBase.JobId. It projects straight into DTOs so only the listed columns
                    // are read. ToDictionary keys by drawing Id and would throw if an Id appeared
                    // twice.
                    Result = ctx.Drawings.Select(d => new {d, d.DrawingBase}).Where(h => JobIds.Contains(h.DrawingBase.JobId)).Select(h => new
                        DrawingInfoSecondaryDto
                    {
                        Id = h.d.Id,
                        Title1 = h.d.Title1,
                        Title2 = h.d.Title2,
                        Title3 = h.d.Title3,
                        Title4 = h.d.Title4,
                        SheetNumber = h.d.SheetNumber,
                        SheetTotal = h.d.SheetTotal,
                        DrawingTypeId = h.d.DrawingTypeId,
                        DrawingTypeName = h.d.DrawingType.Name,

                        // base data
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
                        WorkflowStatus = h.d.WorkflowStatus,
                        Tags = h.d.Tags,
                        Notes = h.d.Notes,
                      
                    }).ToDictionary(x => x.Id);
                }
            }
            #endregion
        }

        #endregion
        #endregion

        #region load out issues

        /// <summary>
        /// Collects the current revision ids first, then looks up the project number by ProjectId,
        /// so the list must already have been fetched. It then runs the command and passes the
        /// grouped numbers to each item.
        /// </summary>
        public void LoadOutIssueNumbers()
        {
            var revisionIds = GetRevisionIds();
            var projectNumber = Project.GetNumber(ProjectId);
            var dictionary = GetOutIssueNumbers(revisionIds);
            
            LoadOutIssueNumbers(projectNumber, dictionary);
        }

        /// <summary>
        /// Asynchronous twin that awaits the project-number lookup and the command in turn.
        /// </summary>
        public async Task LoadOutIssueNumbersAsync()
        {
            var revisionIds = GetRevisionIds();
            var projectNumber = await Project.GetNumberAsync(ProjectId);
            var dictionary = await GetOutIssueNumbersAsync(revisionIds);

            LoadOutIssueNumbers(projectNumber, dictionary);
        }
        /// <summary>
        /// Public, so a caller that already holds the grouped numbers can apply them without a
        /// query. Every item is called; those without an entry receive null instead of an array.
        /// </summary>
        public void LoadOutIssueNumbers(string projectNumber, Dictionary<Guid,List<OutIssueNumberAlternativeNumberDto>> dictionary)
        {
            foreach (var drawingInfo in this)
            {
                if (dictionary.TryGetValue(drawingInfo.Id, out var bag))
                    drawingInfo.LoadOutIssueNumbers(projectNumber, bag.ToArray());
                else
                    drawingInfo.LoadOutIssueNumbers(projectNumber, null);
            }
        }

        /// <summary>
        /// One CurrentRevisionId per item; these ids drive the out-issue query, while the results
        /// come back keyed by drawing id.
        /// </summary>
        Guid[] GetRevisionIds()
        {
            GuidCollector collector = new GuidCollector();
            foreach (var drawingInfo in this)
                collector.Add(drawingInfo.CurrentRevisionId);
            return collector.ToArray();
        }

        static Dictionary<Guid, List<OutIssueNumberAlternativeNumberDto>> GetOutIssueNumbers(Guid[] revisionIds)
        {
            return CommandGetOutIssueNumbers.Execute(revisionIds);
        }

        static async Task<Dictionary<Guid, List<OutIssueNumberAlternativeNumberDto>>> GetOutIssueNumbersAsync(Guid[] revisionIds)
        {
            return await CommandGetOutIssueNumbers.ExecuteAsync(revisionIds);
        }


        #region command

        /// <summary>
        /// Server-side command that finds the out issues whose transmittals contain the given
        /// drawing revisions and groups their numbers by drawing id.
        /// </summary>
        [Serializable]
        private class CommandGetOutIssueNumbers : CslaCommandBase<CommandGetOutIssueNumbers>
        {
            #region command execute methods

            public static Dictionary<Guid, List<OutIssueNumberAlternativeNumberDto>> Execute(Guid[] revisionIds)
            {
                var cmd = new CommandGetOutIssueNumbers(revisionIds);
                cmd = DataPortal.Execute(cmd);
                return cmd.Result;
            }
            public static async Task<Dictionary<Guid, List<OutIssueNumberAlternativeNumberDto>>> ExecuteAsync(Guid[] revisionIds)
            {
                var cmd = new CommandGetOutIssueNumbers(revisionIds);
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }
            #endregion

            #region properties
            public Guid[] RevisionIds { get; private set; }
            public Dictionary<Guid, List<OutIssueNumberAlternativeNumberDto>> Result { get; private set; }
            #endregion

            #region factory methods

            void Create(Guid[] revisionIds)
            {
                RevisionIds = revisionIds;
            }
            #endregion

            #region constructor
            private CommandGetOutIssueNumbers(Guid[] revisionIds)
            {
                Create(revisionIds);
            }

            public CommandGetOutIssueNumbers()
            {
            }
            #endregion

            #region server-side code
            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    ctx.Database.SetCommandTimeout(300);
                    Result = new Dictionary<Guid, List<OutIssueNumberAlternativeNumberDto>>();
                    // The revision ids are queried in the chunks returned by
                    // GuidArraySplitter.SplitIfGT2000, one query per chunk. All chunks add to the
                    // same Result.
                    var idsList = GuidArraySplitter.SplitIfGT2000(RevisionIds);
                    foreach (var ids in idsList)
                    {
                        // Skips transmittal items with no drawing revision. Distinct collapses
                        // repeated drawing/number/alternative-number rows, and the ordering by
                        // drawing then number keeps each drawing's rows together for the grouping
                        // loop.
                        var rows = ctx.OutTransmittalItems.Select(item => new
                        {
                            item,
                            r = item.DrawingRevision
                        }).Where(x => x.item.DrawingRevisionId != null && ids.Contains(x.item.DrawingRevisionId.Value)).
                            Select(x => new { DrawingId = x.r.DrawingId, x.item.OutTransmittal.OutIssue.Number, x.item.OutTransmittal.OutIssue.AlternativeNumber }).
                            Distinct().OrderBy(x => x.DrawingId).ThenBy(x => x.Number).ToList();
                        // Groups consecutive rows of the same drawing. For rows (A,1), (A,2),
                        // (B,1) the result is A with [1,2] and B with [1]: dtos is switched only
                        // when the drawing id changes.
                        var drawingId = Guid.Empty;
                        List<OutIssueNumberAlternativeNumberDto> dtos = null;
                        foreach (var row in rows)
                        {
                            if (row.DrawingId != drawingId)
                            {
                                drawingId = row.DrawingId;
                                // A drawing already in Result from an earlier chunk gets its list
                                // reused, so numbers found in several chunks land in one list.
                                if (!Result.TryGetValue(drawingId, out dtos))
                                {
                                    dtos = new List<OutIssueNumberAlternativeNumberDto>();
                                    Result.Add(drawingId, dtos);
                                }
                            }
                            // Each row becomes one DTO appended to the current drawing's list, in
                            // the query's number order within the chunk.
                            OutIssueNumberAlternativeNumberDto dto = new OutIssueNumberAlternativeNumberDto() { Number = row.Number, AlternativeNumber = row.AlternativeNumber };
                            dtos.Add(dto);
                        }

                    }
                
                }
            }
            #endregion
        }

        #endregion

        #endregion
    }
    #endregion
}

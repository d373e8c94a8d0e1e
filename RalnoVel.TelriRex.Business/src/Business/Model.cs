/*
 * A CSLA business object for a model: the shared model-base fields plus lazily loaded site datum
 * and site point collections, and a row of its own in the Models table keyed by the same id.
 * Loading goes DataPortal_Fetch or Child_Fetch, then the common Fetch, which fills the base
 * fields, resolves project and job folder paths into a PathData and loads any child arrays it was
 * given. Saving writes the base row through the DAL_ methods, then this type's row, then the
 * loaded child lists. All of this runs on one DbContextManager context inside a transaction scope.
 * Nested command classes answer id and tag lookups straight from the database. Components arrive
 * as byte arrays that are streamed into new or existing site datums and site points.
 */
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Rules;
using Csla.Data.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.IO;
using System.Collections.Generic;
using Dravidor.Business;
using Dravidor.Data.Ef;
using Dravidor.Cooperative.Business;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    [Serializable()]
    public class Model : Dravidor.Cooperative.Business.ModelBase<Model>
		, IHasTags
    {
        /// <summary>
        /// Last-changed stamp of this type's own Models row, kept apart from the base row's
        /// m_lastChanged; an update writes it back and a save refreshes it.
        /// </summary>
        private DateTime m_ctsLastChanged;

        #region Properties

        /// <summary>
        /// Cached folder data, set directly by DataPortal_Create and Fetch; the PathData property
        /// falls back to building it from m_jobId only when neither has run.
        /// </summary>
        private PathData m_pathData = null;

        private PathData PathData
        {
            get
            {
                if (m_pathData == null)
                {
                    m_pathData = PathData.GetPathData(m_jobId);
                }
                return m_pathData;
            }
        }

        /// <summary>
        /// Turns an absolute FileName into a project- or job-relative one when ScanForRelativePath
        /// can match it against the project or job drive and folder; relative names are left alone.
        /// </summary>
        public override void TryScanForRelativePath()
        {
            if (!IsFolderAbsolute)
                return;
            try
            {
                // The flag stays raised while FolderType and FileName are reassigned below, and
                // the finally block lowers it even when the scan throws.
                m_isScanningForRelativePath = true;
                // The locals are seeded from the fields because they are passed as out arguments;
                // they are only written back when the scan reports success.
                FolderTypeAPJ folderType = m_folderType;
                string fileName = m_fileName;
                PathData pd = PathData;
                bool isScanned = fileName.ScanForRelativePath(pd.ProjectDrive, pd.ProjectFolderPath,
                    pd.JobDrive, pd.JobFolderPath, out folderType, out fileName);
                if (isScanned)
                {
                    FolderType = folderType;
                    FileName = fileName;
                }
            }
            catch
            {
                // Don't worry if we can't.
            }
            finally
            {
                m_isScanningForRelativePath = false;
            }
        }

        /// <summary>
        /// Resolved on each read from the current folder type and file name, so changing either
        /// changes the path at once.
        /// </summary>
        public override string FilePath
        {
            get
            {
                return GetFilePath(m_folderType, m_fileName, PathData);
            }
        }

        /// <summary>
        /// An absolute folder type returns fileName unchanged; any other type is joined to the
        /// project or job folder path that pathData resolves.
        /// </summary>
        public static string GetFilePath(FolderTypeAPJ folderType, string fileName, PathData pathData)
        {
            if (folderType.IsAbsolute())
                return fileName;
            else
            {
                var projectFolderPath = pathData.GetProjectFolderPath(true);
                var jobFolderPath = pathData.GetJobFolderPath(true, true);
                return folderType.GetPath(fileName, projectFolderPath, jobFolderPath);
            }
        }

        /// <summary>
        /// Registered as lazy-loaded: Fetch loads it only when it is given a datum array, and
        /// otherwise the getter below supplies an empty list on first read.
        /// </summary>
        public static readonly PropertyInfo<SiteDatums> SiteDatumsProperty = RegisterProperty<SiteDatums>(p => p.SiteDatums, StringsCtb.SiteDatums, RelationshipTypes.LazyLoad);
        public SiteDatums SiteDatums
        {
            get
            {
                if (!FieldManager.FieldExists(SiteDatumsProperty))
                    LoadProperty(SiteDatumsProperty, SiteDatums.NewSiteDatums());
                return GetProperty(SiteDatumsProperty);
            }
        }

        /// <summary>
        /// Builds picker items for the non-erased site datums, ordered by name, with an optional
        /// leading none entry whose value is Guid.Empty.
        /// </summary>
        public DisplayValueItems GetSiteDatumDisplayValueItems(bool addNone = true)
        {
            var dvi = new DisplayValueItems();
            if (addNone)
                dvi.Add(StringsBiz.NoneBrackets, Guid.Empty);

            var ordered = SiteDatums.Where(s => !s.IsErased).OrderBy(s => s.Name);
            foreach (var sd in ordered)
                dvi.Add(sd.Name, sd.Id);
            return dvi;
        }

        /// <summary>
        /// Collects the distinct non-empty datum-block and point-block names of the non-erased
        /// datums, each set sorted by the dictionary's default string comparer.
        /// </summary>
        public void GetSiteDatumListValues(out string[] datumBlocks, out string[] pointBlocks)
        {
            // The sorted dictionaries serve only as sorted sets; their values are always null and
            // only the keys are read back.
            var dbs = new SortedDictionary<string, string>();
            var pbs = new SortedDictionary<string, string>();
            foreach (var sd in SiteDatums)
            {
                if (sd.IsErased)
                    continue;
                AddToDictionaryIfNotEmpty(dbs, sd.DatumBlock);
                AddToDictionaryIfNotEmpty(pbs, sd.PointBlock);
            }
            datumBlocks = dbs.Keys.ToArray();
            pointBlocks = pbs.Keys.ToArray();
        }

        /// <summary>
        /// Skips empty strings and values already present, so a block name shared by several datums
        /// appears once.
        /// </summary>
        private void AddToDictionaryIfNotEmpty(IDictionary<string, string> dictionary, string value)
        {
            if (value == string.Empty)
                return;
            if (dictionary.ContainsKey(value))
                return;
            dictionary.Add(value, null);
        }

        /// <summary>
        /// Running counter for new child numbers; zero means it has not yet been seeded from the
        /// site points.
        /// </summary>
        private int m_nextChildNumber = 0;

        /// <summary>
        /// Hands out increasing numbers. The first call seeds the counter from
        /// SitePoints.GetMaxNumber(): with a maximum of 7 it returns 8, then 9, 10 and so on. If
        /// the maximum is 0, the first call returns 1. Once the counter is positive the list is not
        /// read again, so numbers added to SitePoints by other means are not seen.
        /// </summary>
        public int GetNextChildNumber()
        {
            if (m_nextChildNumber <= 0)
            {
                var n = SitePoints.GetMaxNumber();
                if (n > m_nextChildNumber)
                    m_nextChildNumber = n;
            }
            m_nextChildNumber++;
            return m_nextChildNumber;
        }

        /// <summary>
        /// Lazy like SiteDatums: filled by Fetch when a point array is given, otherwise created
        /// empty on first read.
        /// </summary>
        public static readonly PropertyInfo<SitePoints> SitePointsProperty = RegisterProperty<SitePoints>(p => p.SitePoints, StringsCtb.SitePoints, RelationshipTypes.LazyLoad);
        public SitePoints SitePoints
        {
            get
            {
                if (!FieldManager.FieldExists(SitePointsProperty))
                    LoadProperty(SitePointsProperty, SitePoints.NewSitePoints());
                return GetProperty(SitePointsProperty);
            }
        }

        /// <summary>
        /// Copies every non-erased site datum and site point of copyFrom into this model's lists.
        /// It returns one dictionary that maps each source id to its new id, with datums and points
        /// mixed together.
        /// </summary>
        public Dictionary<Guid, Guid> CopyFromModel(Model copyFrom)
        {
            var ids = new Dictionary<Guid, Guid>();

            var srcSiteDatums = copyFrom.SiteDatums;
            var newSiteDatums = this.SiteDatums;

            var srcSitePoints = copyFrom.SitePoints;
            var newSitePoints = this.SitePoints;

            using (var progressBar = ProgressBarHelper.NewProgressBarMaybe())
            {
                if (progressBar != null)
                {
                    // The progress maximum counts erased items too, but only copied items advance
                    // the meter.
                    int max = srcSiteDatums.Count + srcSitePoints.Count;
                    progressBar.Start(StringsCtb.Cloning + "...", 0, max);
                }

                // Datums go first so that their new ids are in the map before the points that
                // refer to them are copied.
                foreach (var srcSiteDatum in srcSiteDatums)
                {
                    if (srcSiteDatum.IsErased)
                        continue;
                    var newSiteDatum = newSiteDatums.AddNewSiteDatum(srcSiteDatum, false);
                    ids.Add(srcSiteDatum.Id, newSiteDatum.Id);

                    if (progressBar != null)
                        progressBar.MeterProgress();
                }
                foreach (var srcSitePoint in srcSitePoints)
                {
                    if (srcSitePoint.IsErased)
                        continue;
                    Guid datumId;
                    // A point whose datum was not copied, for example because that datum is
                    // erased, is skipped rather than left pointing at a datum in the other model.
                    if (!ids.TryGetValue(srcSitePoint.SiteDatumId, out datumId))
                        continue;
                    var newSitePoint = newSitePoints.AddNewSitePoint(srcSitePoint, false);
                    // The copied point is repointed from the source datum's id to its copy's id.
                    newSitePoint.SiteDatumId = datumId;
                    ids.Add(srcSitePoint.Id, newSitePoint.Id);

                    if (progressBar != null)
                        progressBar.MeterProgress();
                }
            }


            // After the copy, rules are rerun on each object that has broken rules and implements
            // ICheckRules, and each broken rule's description is passed to Dump.
            var brt = BusinessRules.GetAllBrokenRules(this);
            foreach (var br in brt)
            {
                var v2 = br.Object as ICheckRules;
                if (v2 != null)
                    v2.CheckRules();

                foreach (var rule in br.BrokenRules)
                    rule.Description.Dump();
            }

            return ids;
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }
        #endregion

        #region Statics

        /// <summary>
        /// Shortcut that passes Guid.Empty as the id.
        /// </summary>
        public static Model NewModel(IProjectConfig project, IJobConfig job)
        {
            return NewModel(Guid.Empty, project, job);
        }

        /// <summary>
        /// Goes through the data portal to DataPortal_Create, which runs locally because of its
        /// RunLocal attribute.
        /// </summary>
        public static Model NewModel(Guid id, IProjectConfig project, IJobConfig job)
        {
            return DataPortal.Create<Model>(new CriteriaNew(id, project, job));
        }

        /// <summary>
        /// Fetches by id through DataPortal_Fetch; that method throws InvalidOperationException
        /// when no model row has this id.
        /// </summary>
        public static Model GetModel(Guid id)
        {
            return DataPortal.Fetch<Model>(id);
        }
        public static async Task<Model> GetModelAsync(Guid id)
        {
            return await DataPortal.FetchAsync<Model>(id);
        }

        /// <summary>
        /// Used when a caller has already loaded the model's DTO and its datum and point rows; it
        /// reaches Child_Fetch without another database query.
        /// </summary>
        internal static Model GetModel(ModelDto data, RalnoVel.TelriRex.DalEf.SiteDatum[] siteDatums, RalnoVel.TelriRex.DalEf.SitePoint[] sitePoints)
        {
            return DataPortal.FetchChild<Model>(new object[] { data, siteDatums, sitePoints });
        }

        public static void DeleteModel(Guid modelId)
        {
            DataPortal.Delete<Model>(modelId);
        }
        #endregion

        #region Structures
        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public Guid Id { get; private set; }
            public Criteria(Guid id)
                : base()
            {
                Id = id;
            }
        }

        /// <summary>
        /// Carries the new id together with the project and job configuration that
        /// DataPortal_Create needs to build the base row and PathData.
        /// </summary>
        [Serializable]
        private class CriteriaNew : CriteriaBase<Criteria>
        {
            public Guid Id { get; private set; }
            public IProjectConfig Project { get; private set; }
            public IJobConfig Job { get; private set; }
            public CriteriaNew(Guid id, IProjectConfig project, IJobConfig job)
                : base()
            {
                Id = id;
                Project = project;
                Job = job;
            }
        }

        /// <summary>
        /// Finds the id of the model in a job whose stored file name equals either the given name
        /// or its relative form.
        /// </summary>
        [Serializable]
        private class CommandGetIdByFileName : CslaCommandBase<CommandGetIdByFileName>
        {
            public static Guid GetId(string fileName, IProjectConfig project, IJobConfig job)
            {
                FolderTypeAPJ folderType;
                string fileNameRelativePath;
                // The scan's success result is ignored; either way the query below also tries the
                // name exactly as given.
                fileName.ScanForRelativePath(project.ProjectDrive, project.FolderPath, project.JobDrive, job.FolderPath, out folderType, out fileNameRelativePath);

                var cmd = new CommandGetIdByFileName(job.Id, fileName, fileNameRelativePath);
                cmd = DataPortal.Execute<CommandGetIdByFileName>(cmd);
                return cmd.Result;
            }

            public Guid JobId { get; private set; }
            public string FileName { get; private set; }
            public string FileNameRelativePath { get; private set; }

            public Guid Result { get; private set; }

            private void Create(Guid jobId, string fileName, string fileNameRelativePath)
            {
                JobId = jobId;
                FileName = fileName;
                FileNameRelativePath = fileNameRelativePath;
            }

            private CommandGetIdByFileName(Guid jobId, string fileName, string fileNameRelativePath)
            {
                Create(jobId, fileName, fileNameRelativePath);
            }
            /// <summary>
            /// A public parameterless constructor, as the data portal needs to rebuild the command.
            /// </summary>
            public CommandGetIdByFileName()
            {

            }

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // FirstOrDefault over a Guid column yields Guid.Empty when no model matches.
                    Result = ctx.ModelBases.Where(m => m.JobId == JobId && (m.FileName == FileName || m.FileName == FileNameRelativePath)).Select(m => m.Id).FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Looks up which model owns a site datum; the result is Guid.Empty when the datum id is
        /// unknown.
        /// </summary>
        [Serializable]
        private class GetModelIdFromSiteDatumIdCommand : CslaCommandBase<GetModelIdFromSiteDatumIdCommand>
        {
            public static Guid Execute(Guid siteDatumId)
            {
                var cmd = new GetModelIdFromSiteDatumIdCommand(siteDatumId);
                cmd = DataPortal.Execute<GetModelIdFromSiteDatumIdCommand>(cmd);
                return cmd.Result;
            }

            public Guid SiteDatumId { get; private set; }

            public Guid Result { get; private set; }

            private void Create(Guid siteDatumId)
            {
                SiteDatumId = siteDatumId;
            }

            private GetModelIdFromSiteDatumIdCommand(Guid siteDatumId)
            {
                Create(siteDatumId);
            }
            public GetModelIdFromSiteDatumIdCommand()
            {

            }

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    Result = ctx.SiteDatums.Where(s => s.Id == SiteDatumId).Select(s => s.ModelId).FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Looks up which model owns a site point; the result is Guid.Empty when the point id is
        /// unknown.
        /// </summary>
        [Serializable]
        private class GetModelIdFromSitePointIdCommand : CslaCommandBase<GetModelIdFromSitePointIdCommand>
        {
            public static Guid Execute(Guid sitePointId)
            {
                var cmd = new GetModelIdFromSitePointIdCommand(sitePointId);
                cmd = DataPortal.Execute<GetModelIdFromSitePointIdCommand>(cmd);
                return cmd.Result;
            }

            public Guid SitePointId { get; private set; }

            public Guid Result { get; private set; }

            private void Create(Guid sitePointId)
            {
                SitePointId = sitePointId;
            }

            private GetModelIdFromSitePointIdCommand(Guid sitePointId)
            {
                Create(sitePointId);
            }
            public GetModelIdFromSitePointIdCommand()
            {

            }

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    Result = ctx.SitePoints.Where(s => s.Id == SitePointId).Select(s => s.ModelId).FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Returns null when the point has no owning model; otherwise it fetches that model in
        /// full, datums and points included.
        /// </summary>
        public static Model GetModelBySitePoint(Guid sitePointId)
        {
            var modelId = GetModelIdFromSitePointId(sitePointId);
            if (modelId.IsNotEmpty())
            {
                var model = DataPortal.Fetch<Model>(modelId);
                return model;
            }

            return null;
        }

        /// <summary>
        /// Returns null when the datum has no owning model; otherwise it fetches that model in
        /// full.
        /// </summary>
        public static Model GetModelBySiteDatum(Guid siteDatumId)
        {
            var modelId = GetModelIdFromSiteDatumId(siteDatumId);
            if (modelId.IsNotEmpty())
            {
                var model = DataPortal.Fetch<Model>(modelId);
                return model;
            }

            return null;
        }

        #endregion

        #region Constructors

        public Model() { }
        #endregion

        #region Data Access

        /// <summary>
        /// Runs on the client side of the data portal: the base create fills the base fields, and
        /// the PathData is built straight from the configs instead of being loaded by job id later.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(CriteriaNew criteria)
        {
            var project = criteria.Project;
            var job = criteria.Job;
            DAL_Create(criteria.Id, project.Id, job.Id, project.FolderPath, job.FolderPath);
            m_pathData = new PathData(project, job);
        }

        /// <summary>
        /// Loads the model DTO and its datum and point rows, each ordered by Number, through a
        /// DbContextManager so nested data-access calls on this thread share the same context.
        /// </summary>
        private void DataPortal_Fetch(Guid id)
        {
            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = ctxManager.DbContext;
                var dto = ModelDto.Load(ctx, ctx.ModelBases.Where(m => m.Id == id)).FirstOrDefault();
                if (dto == null)
                    throw new InvalidOperationException(string.Format(Dravidor.Cooperative.Business.StringsScb.ObjectNotFound, FriendlyNameSingular, id));
                var siteDatums = ctx.SiteDatums.Where(d => d.ModelId == id).OrderBy(d => d.Number).ToArray();
                var sitePoints = ctx.SitePoints.Where(p => p.ModelId == id).OrderBy(p => p.Number).ToArray();
                Fetch(dto, siteDatums, sitePoints);
            }
        }

        private void Child_Fetch(ModelDto dto, RalnoVel.TelriRex.DalEf.SiteDatum[] siteDatums, RalnoVel.TelriRex.DalEf.SitePoint[] sitePoints)
        {
            Fetch(dto, siteDatums, sitePoints);
        }

        /// <summary>
        /// Resolves the folder chain: the project path comes from the project folder type, the jobs
        /// parent is that path combined with JobsFolder, and the job path is resolved from the job
        /// folder type relative to the jobs parent. Only then are the base fields, this type's row
        /// and the child lists loaded.
        /// </summary>
        private void Fetch(ModelDto dto, RalnoVel.TelriRex.DalEf.SiteDatum[] siteDatums, RalnoVel.TelriRex.DalEf.SitePoint[] sitePoints)
        {
            var projectPath = dto.ProjectFolderType.GetPath(dto.ProjectFolder);
            var jobsParentPath = Path.Combine(projectPath, dto.JobsFolder);
            var jobParentPath = dto.JobFolderType.GetPath(dto.JobFolder, jobsParentPath);
            DAL_Fetch(dto.ModelBase, dto.ProjectId, projectPath, jobParentPath);
            Fetch(dto.Model);
            m_pathData = new PathData(ProjectId, dto.MapProjectDrive, dto.ProjectDriveLetter.ToString(),
                dto.ProjectFolderType, dto.ProjectFolder,
                m_jobId, dto.MapJobDrive, dto.JobDriveLetter.ToString(), dto.JobsFolder, dto.JobFolderType, dto.JobFolder);

            // A null array leaves the property unloaded, so it stays lazy and UpdateChildren will
            // not save it.
            if (siteDatums != null)
                LoadProperty(SiteDatumsProperty, SiteDatums.GetSiteDatums(siteDatums));
            if (sitePoints != null)
                LoadProperty(SitePointsProperty, SitePoints.GetSitePoints(sitePoints));
        }

        /// <summary>
        /// A missing row means the base model exists without a Models row of this type, so the next
        /// save must insert that row rather than update it.
        /// </summary>
        private void Fetch(RalnoVel.TelriRex.DalEf.Model data)
        {
            if (data == null)
            {
                m_isInsertRequired = true;
            }
            else
                m_ctsLastChanged = data.LastChanged;
        }

        /// <summary>
        /// Set when the Models row has to be created on the next save; each save path clears it
        /// after writing or queuing the row.
        /// </summary>
        private bool m_isInsertRequired = false;

        /// <summary>
        /// The insert order is the base row, then this type's row, then the children. All of it
        /// happens inside one TransactionScope with a five-minute timeout and matching 300-second
        /// command timeouts, so a failure before tran.Complete rolls everything back.
        /// </summary>
        [Transactional(TransactionalTypes.EnterpriseServices)]
        protected override void DataPortal_Insert()
        {
            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                using (var tran = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, TimeSpan.FromMinutes(5)))
                {
                    var ctx = ctxManager.DbContext;
                    ctx.Database.SetCommandTimeout(300);

                    DAL_Insert(ctx);

                    var data = new RalnoVel.TelriRex.DalEf.Model();
                    SetData(data);
                    ctx.Models.Add(data);

                    // SaveChanges runs before the children are updated so this row exists and its
                    // LastChanged stamp is read back first.
                    ctx.SaveChanges();
                    m_ctsLastChanged = data.LastChanged;

                    UpdateChildren();

                    // Flushes whatever the child updates queued on the shared context's batch
                    // processor, inside the same transaction.
                    ctx.BatchProcessor.SaveChanges();

                    tran.Complete();
                }
            }
        }

        [Transactional(TransactionalTypes.EnterpriseServices)]
        protected override void DataPortal_Update()
        {
            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                using (var tran = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, TimeSpan.FromMinutes(5)))
                {
                    var ctx = ctxManager.DbContext;
                    ctx.Database.SetCommandTimeout(300);

                    // The own rows are written only when this object itself changed or its Models
                    // row still has to be inserted. When only children changed, just the children
                    // are saved.
                    if (IsSelfDirty || m_isInsertRequired)
                    {
                        // With an insert pending but no own changes, the base row is left as it is
                        // and only the Models row is added.
                        if (IsSelfDirty)
                            DAL_Update(ctx);

                        var data = new RalnoVel.TelriRex.DalEf.Model();
                        SetData(data);
                        if (m_isInsertRequired)
                            ctx.Models.Add(data);
                        else
                        {
                            // The stored stamp is put back before the row is attached as modified,
                            // so the update is tied to the row version that was read.
                            data.LastChanged = m_ctsLastChanged;
                            ctx.AttachAsModified(data);
                        }

                        ctx.SaveChanges();
                        m_ctsLastChanged = data.LastChanged;

                        m_isInsertRequired = false;
                    }

                    UpdateChildren();

                    ctx.BatchProcessor.SaveChanges();

                    tran.Complete();
                }
            }
        }

        /// <summary>
        /// Save path for a model held by a parent. The base-row update and any pending Models
        /// insert are only queued on the batch processor, not saved, so the caller must flush that
        /// batch. The model's id is added to modelIds only when it is self-dirty.
        /// </summary>
        private void Child_Update(List<Guid> modelIds)
        {
            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                if (IsSelfDirty)
                {
                    var ctx = ctxManager.DbContext;
                    var data = new Dravidor.Cooperative.DalEf.ModelBase();
                    base.SetData(data);
                    // The base row's own last-changed stamp is sent with the queued update.
                    data.LastChanged = m_lastChanged;
                    ctx.BatchProcessor.AppendUpdateCommand(data);

                    var data2 = new RalnoVel.TelriRex.DalEf.Model();
                    SetData(data2);
                    if (m_isInsertRequired)
                        ctx.BatchProcessor.AppendInsertCommand(data2);
                    else
                    {
                        // Nothing needs updating here.
                    }

                    // The flag is cleared as soon as the insert is queued, not after it runs.
                    m_isInsertRequired = false;

                    modelIds.Add(m_id);
                }

                UpdateChildren();
            }
        }

        /// <summary>
        /// Sets both stamps from a DTO: the base row's stamp and this type's row stamp.
        /// </summary>
        internal void LoadLastChanged(ModelLastChangedDto dto)
        {
            m_lastChanged = dto.BaseLastChanged;
            m_ctsLastChanged = dto.ThisLastChanged;
        }

        /// <summary>
        /// The Models row of this type holds only the key, so copying the id is all it needs.
        /// </summary>
        private void SetData(RalnoVel.TelriRex.DalEf.Model data)
        {
            data.Id = m_id;
        }

        /// <summary>
        /// Only lists that were loaded are saved, datums before points; an unloaded lazy list has
        /// nothing to persist. The model is passed as the parent of each child update.
        /// </summary>
        protected void UpdateChildren()
        {
            if (FieldManager.FieldExists(SiteDatumsProperty))
                DataPortal.UpdateChild(ReadProperty(SiteDatumsProperty), this);
            if (FieldManager.FieldExists(SitePointsProperty))
                DataPortal.UpdateChild(ReadProperty(SitePointsProperty), this);
        }

        /// <summary>
        /// Deleting an instance goes through the same path as deleting by id.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(m_id);
        }
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Guid id)
        {
            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                DAL_Delete(ctxManager.DbContext, id);
            }
        }

        #endregion

        public static Guid GetIdByFileName(string fileName, IProjectConfig project, IJobConfig job)
        {
            return CommandGetIdByFileName.GetId(fileName, project, job);
        }

        public static Guid GetModelIdFromSiteDatumId(Guid siteDatumId)
        {
            return GetModelIdFromSiteDatumIdCommand.Execute(siteDatumId);
        }

        public static Guid GetModelIdFromSitePointId(Guid sitePointId)
        {
            return GetModelIdFromSitePointIdCommand.Execute(sitePointId);
        }

        /// <summary>
        /// With ComponentType.All, each type that GetComponentTypes(ComponentType.None) returns is
        /// searched in turn, types without a collection are skipped, and the first match is
        /// returned. Any other type searches only its own collection. The result is null when
        /// nothing matches.
        /// </summary>
        public IComponent GetComponent(ComponentType componentType, Guid id)
        {
            if (componentType == ComponentType.All)
            {
                var types = ComponentTypeExtensions.GetComponentTypes(ComponentType.None);
                foreach (var t in types)
                {
                    var comps = GetComponents(t);
                    if (comps == null)
                        continue;
                    var comp = comps.GetComponent(id);
                    if (comp != null)
                        return comp;
                }
            }
            else
            {
                var comps = GetComponents(componentType);
                if (comps != null)
                    return comps.GetComponent(id);
            }
            return null;
        }

        /// <summary>
        /// Only SiteDatum and SitePoint map to a collection; every other component type yields
        /// null.
        /// </summary>
        public IComponents GetComponents(ComponentType componentType)
        {
            switch (componentType)
            {
                case ComponentType.SiteDatum:
                    return SiteDatums;
                case ComponentType.SitePoint:
                    return SitePoints;
            }

            return null;
        }

        /// <summary>
        /// Erasing only sets the flag; reads such as GetSiteDatumDisplayValueItems,
        /// GetSiteDatumListValues and CopyFromModel skip flagged items until PurgeErased is called.
        /// </summary>
        public void EraseComponent(IComponent component)
        {
            component.IsErased = true;
        }

        public void UneraseComponent(IComponent component)
        {
            component.IsErased = false;
        }

        /// <summary>
        /// Dispatches the bytes to the matching stream-in method; component types other than
        /// SiteDatum and SitePoint return null and read nothing.
        /// </summary>
        public IComponent AddOrUpdateComponent(ComponentType componentType, byte[] data)
        {
            switch (componentType)
            {
                case ComponentType.SiteDatum:
                    return AddOrUpdateSiteDatum(data);
                case ComponentType.SitePoint:
                    return AddOrUpdateSitePoint(data);
            }
            return null;
        }

        /// <summary>
        /// Acts on both lists, datums first.
        /// </summary>
        public void PurgeErased()
        {
            SiteDatums.PurgeErased();
            SitePoints.PurgeErased();
        }

        public SiteDatum AddOrUpdateSiteDatum(byte[] data)
        {
            return StreamInSiteDatum(data, SiteDatumCreateOptions.None);
        }

        public void AddSiteDatum(SiteDatum siteDatum)
        {
            SiteDatums.Add(siteDatum);
        }

        public SiteDatum CopySiteDatum(byte[] data)
        {
            return StreamInSiteDatum(data, SiteDatumCreateOptions.NewCopyFromStreamThisModel);
        }

        public SiteDatum CreateSiteDatumForMismatchCheck(byte[] data)
        {
            return StreamInSiteDatum(data, SiteDatumCreateOptions.CreateForMismatchCheck);
        }

        /// <summary>
        /// The bytes are wrapped in a reader. The stream wrapper, built with this model and the
        /// create options, reads the datum. When the options ask for a new copy, the name and
        /// number are checked for uniqueness against this model's datums.
        /// </summary>
        private SiteDatum StreamInSiteDatum(byte[] data, SiteDatumCreateOptions options)
        {
            var br = new BinaryReader(new MemoryStream(data));
            using (var sr = new MemoryStreamReader())
            {
                sr.SetMemoryStream(br);

                var swSiteDatum = SiteDatumStreamWrapper.NewSiteDatumStreamWrapper(this, options);
                sr.Read(swSiteDatum);
                var siteDatum = swSiteDatum.SiteDatum;
                if (options.IsNewCopyFromStream())
                {
                    SiteDatums.CheckUniqueName(siteDatum);
                    SiteDatums.CheckUniqueNumber(siteDatum);
                }

                // A streamed-in datum is always left live, even if it arrives carrying the erased
                // flag.
                siteDatum.IsErased = false;

                return siteDatum;
            }
        }

        public SitePoint AddOrUpdateSitePoint(byte[] data)
        {
            return StreamInSitePoint(data, SitePointCreateOptions.None);
        }

        public void AddSitePoint(SitePoint sitePoint)
        {
            SitePoints.Add(sitePoint);
        }

        public SitePoint CopySitePoint(byte[] data)
        {
            return StreamInSitePoint(data, SitePointCreateOptions.NewCopyFromStreamThisModel);
        }

        public SitePoint CreateSitePointForMismatchCheck(byte[] data)
        {
            return StreamInSitePoint(data, SitePointCreateOptions.CreateForMismatchCheck);
        }

        /// <summary>
        /// Works like StreamInSiteDatum, except that a new copy gets its number set through
        /// SetNumber(true) instead of uniqueness checks.
        /// </summary>
        private SitePoint StreamInSitePoint(byte[] data, SitePointCreateOptions options)
        {
            var br = new BinaryReader(new MemoryStream(data));
            using (var sr = new MemoryStreamReader())
            {
                sr.SetMemoryStream(br);

                var sitePointSw = SitePointStreamWrapper.NewSitePointStreamWrapper(this, options);
                sr.Read(sitePointSw);
                var sitePoint = sitePointSw.SitePoint;
                if (options.IsNewCopyFromStream())
                    sitePoint.SetNumber(true);

                // A streamed-in point is always left live, whatever its incoming flag.
                sitePoint.IsErased = false;
                return sitePoint;
            }
        }

        /// <summary>
        /// Used among other places in the not-found message thrown by DataPortal_Fetch.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get
            {
                return StringsCtb.Model;
            }
        }

        protected override string FriendlyNamePlural
        {
            get 
            {
                return StringsCtb.Models;
            }
        }

        /// <summary>
        /// Returns the project's tag choices, built from common strings and the tags stored on the
        /// project's models.
        /// </summary>
        public static string[] GetTags(Guid projectId)
        {
            return CommandGetTags.Execute(projectId);
        }

        public static async Task<string[]> GetTagsAsync(Guid projectId)
        {
            return await CommandGetTags.ExecuteAsync(projectId);
        }

        /// <summary>
        /// Both the synchronous and the async path build the same command and return its Result
        /// after the data portal has run DataPortal_Execute.
        /// </summary>
        [Serializable]
        private class CommandGetTags : CslaCommandBase<CommandGetTags>
        {
            public static string[] Execute(Guid projectId)
            {
                var cmd = new CommandGetTags(projectId);
                cmd = DataPortal.Execute<CommandGetTags>(cmd);
                return cmd.Result;
            }
            public static async Task<string[]> ExecuteAsync(Guid projectId)
            {
                var cmd = new CommandGetTags(projectId);
                cmd = await DataPortal.ExecuteAsync<CommandGetTags>(cmd);
                return cmd.Result;
            }

            public Guid ProjectId { get; private set; }

            public string[] Result { get; private set; }

            private void Create(Guid projectId)
            {
                ProjectId = projectId;
            }

            private CommandGetTags(Guid projectId)
            {
                Create(projectId);
            }
            public CommandGetTags()
            {

            }

            /// <summary>
            /// Takes the distinct values of common strings of a single fixed type.
            /// </summary>
            private static string[] GetCommonStrings(EfDbContext ctx)
            {
                return ctx.CommonStrings
                    .Where(s => s.Type == 700)
                    .Select(s => s.Value)
                    .Distinct()
                    .ToArray();
            }

            /// <summary>
            /// Takes the distinct non-empty tag strings of models whose job belongs to the project.
            /// Each stored Tags value is taken whole here; any splitting is left to TagsHelper.
            /// </summary>
            private static string[] GetModelTags(Guid projectId, EfDbContext ctx)
            {
                return ctx.ModelBases
                    .Where(m => m.JobBase.ProjectId == projectId)
                    .Where(m => m.Tags != null && m.Tags != string.Empty)
                    .Select(m => m.Tags)
                    .Distinct()
                    .ToArray();
            }

            /// <summary>
            /// Both lists are read on one short-lived context and merged and sorted by
            /// TagsHelper.GetSortedTags.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    var cs = GetCommonStrings(ctx).AsEnumerable();
                    var ss = GetModelTags(ProjectId, ctx).AsEnumerable();
                    Result = TagsHelper.GetSortedTags(true, cs, ss);
                }
            }
        }
    }
}

using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// What every model shares, whatever the product: the ModelBase row and the model's deletion.
    /// </summary>
    public static class ModelBase
    {
        /// <summary>
        /// Deletes the model (dbo.ModelDelete, after the extension procedures of the database);
        /// its drawings stay, without a model.
        /// </summary>
        public static void DeleteModel(Guid id)
        {
            DataPortal.Execute(new CommandDeleteModel(id));
        }

        public static async Task DeleteModelAsync(Guid id)
        {
            await DataPortal.ExecuteAsync(new CommandDeleteModel(id));
        }

        /// <summary>
        /// Guid.Empty when there is no such model.
        /// </summary>
        public static Guid GetJobId(Guid id)
        {
            return DataPortal.Execute(new CommandGetJobId(id)).Result;
        }

        /// <summary>
        /// Moves the models to the job (of the same project); their drawings go with them.
        /// </summary>
        public static void UpdateJobId(Guid jobId, Guid[] ids)
        {
            DataPortal.Execute(new CommandUpdateJobId(jobId, ids));
        }

        internal static void Delete(EfDbContext context, Guid id)
        {
            context.DeleteByExtensionStoredProcedure(EfDbContext.ExtensionTable.Model, id);
            context.ModelDelete(id);
        }

        [Serializable]
        private class CommandDeleteModel : CslaCommandBase<CommandDeleteModel>
        {
            public Guid Id { get; private set; }

            public CommandDeleteModel(Guid id) { Id = id; }
            public CommandDeleteModel() { }

            [Transactional(TransactionalTypes.TransactionScope)]
            protected override void DataPortal_Execute()
            {
                using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                    Delete(manager.DbContext, Id);
            }
        }

        [Serializable]
        private class CommandGetJobId : CslaCommandBase<CommandGetJobId>
        {
            public Guid Id { get; private set; }
            public Guid Result { get; private set; }

            public CommandGetJobId(Guid id) { Id = id; }
            public CommandGetJobId() { }

            protected override void DataPortal_Execute()
            {
                using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
                    Result = context.ModelBases.Where(m => m.Id == Id).Select(m => m.JobId).FirstOrDefault();
            }
        }

        [Serializable]
        private class CommandUpdateJobId : CslaCommandBase<CommandUpdateJobId>
        {
            public Guid JobId { get; private set; }
            public Guid[] Ids { get; private set; }

            public CommandUpdateJobId(Guid jobId, Guid[] ids)
            {
                JobId = jobId;
                Ids = ids ?? new Guid[0];
            }

            public CommandUpdateJobId() { }

            [Transactional(TransactionalTypes.TransactionScope)]
            protected override void DataPortal_Execute()
            {
                using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                {
                    var context = manager.DbContext;
                    foreach (var ids in GuidArraySplitter.SplitIfGT2000(Ids))
                    {
                        foreach (var model in context.ModelBases.Where(m => ids.Contains(m.Id)).ToArray())
                            model.JobId = JobId;
                        foreach (var drawing in context.DrawingBases.Where(d => d.ModelId != null && ids.Contains(d.ModelId.Value)).ToArray())
                            drawing.JobId = JobId;
                    }
                    context.SaveChanges();
                }
            }
        }
    }

    /// <summary>
    /// What every drawing shares, whatever the product.
    /// </summary>
    public static class DrawingBase
    {
        /// <summary>
        /// Guid.Empty when there is no such drawing.
        /// </summary>
        public static Guid GetJobId(Guid id)
        {
            return DataPortal.Execute(new CommandGetJobId(id)).Result;
        }

        [Serializable]
        private class CommandGetJobId : CslaCommandBase<CommandGetJobId>
        {
            public Guid Id { get; private set; }
            public Guid Result { get; private set; }

            public CommandGetJobId(Guid id) { Id = id; }
            public CommandGetJobId() { }

            protected override void DataPortal_Execute()
            {
                using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
                    Result = context.DrawingBases.Where(d => d.Id == Id).Select(d => d.JobId).FirstOrDefault();
            }
        }
    }

    /// <summary>
    /// The base of a product's model (a drawing file that holds a job's model): the fields of
    /// the ModelBase row; the file kept absolute or relative to the project or job folder. The
    /// product's model keeps its own row with the same id and writes both through
    /// DAL_Insert/DAL_Update.
    /// </summary>
    [Serializable]
    public abstract class ModelBase<T> : CategoryBusinessBase<T>, IModelBase, IHasId, IHasTags, IHasJobId, IHasProjectId
        where T : ModelBase<T>
    {
        #region Properties

        protected Guid m_id;
        protected DateTime m_lastChanged;

        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
        public Guid Id
        {
            get { return m_id; }
        }

        public DateTime LastChanged
        {
            get { return m_lastChanged; }
        }

        protected Guid m_projectId;
        public Guid ProjectId
        {
            get { return m_projectId; }
        }

        public static readonly PropertyInfo<Guid> JobIdProperty = RP<Guid>(p => p.JobId, StringsScb.Job);
        protected Guid m_jobId;
        public Guid JobId
        {
            get { return GetProperty(JobIdProperty, m_jobId); }
        }

        /// <summary>
        /// Set while TryScanForRelativePath writes its result, so that FileName keeps the folder
        /// type it is given.
        /// </summary>
        [NotUndoable]
        protected bool m_isScanningForRelativePath;

        public static readonly PropertyInfo<FolderTypeAPJ> FolderTypeProperty = RP<FolderTypeAPJ>(p => p.FolderType, StringsScb.FolderType);
        protected FolderTypeAPJ m_folderType = FolderTypeAPJ.Absolute;
        public FolderTypeAPJ FolderType
        {
            get { return GetProperty(FolderTypeProperty, m_folderType); }
            set
            {
                SetProperty(FolderTypeProperty, ref m_folderType, value);
                OnPropertyChanged(FilePathProperty);
            }
        }

        public bool IsFolderAbsolute
        {
            get { return m_folderType.IsAbsolute(); }
        }

        public static readonly PropertyInfo<string> FileNameProperty = RP<string>(p => p.FileName, StringsBiz.FileName);
        protected string m_fileName = string.Empty;
        /// <summary>
        /// A file name given by hand is taken as absolute and then kept relative to the job or
        /// project folder where it lies in one (TryScanForRelativePath).
        /// </summary>
        [Required]
        [StringLength(255)]
        public string FileName
        {
            get { return GetProperty(FileNameProperty, m_fileName); }
            set
            {
                value = value ?? string.Empty;
                if (!m_isScanningForRelativePath && m_fileName != value)
                    FolderType = FolderTypeAPJ.Absolute;
                SetProperty(FileNameProperty, ref m_fileName, value);
                OnPropertyChanged(FilePathProperty);
                if (!m_isScanningForRelativePath && m_folderType.IsAbsolute())
                    TryScanForRelativePath();
            }
        }

        protected string m_projectFolderPath = string.Empty;
        protected string m_jobFolderPath = string.Empty;

        public static readonly PropertyInfo<string> FilePathProperty = RP<string>(p => p.FilePath, StringsBiz.FileName);
        /// <summary>
        /// The full file name.
        /// </summary>
        public virtual string FilePath
        {
            get { return m_folderType.GetPath(m_fileName, m_projectFolderPath, m_jobFolderPath); }
        }

        public static readonly PropertyInfo<string> TagsProperty = RP<string>(p => p.Tags, StringsBiz.Tags);
        protected string m_tags = string.Empty;
        public string Tags
        {
            get { return GetProperty(TagsProperty, m_tags); }
            set
            {
                SetProperty(TagsProperty, ref m_tags, value ?? string.Empty);
                m_tagsValueItem = null;
                OnPropertyChanged(TagsValueItemProperty);
            }
        }

        [NotUndoable]
        private TagsValueItem m_tagsValueItem;
        public static readonly PropertyInfo<TagsValueItem> TagsValueItemProperty = RP<TagsValueItem>(p => p.TagsValueItem, StringsBiz.Tags);
        public TagsValueItem TagsValueItem
        {
            get
            {
                if (m_tagsValueItem == null)
                    m_tagsValueItem = (TagsValueItem)m_tags;
                return m_tagsValueItem;
            }
        }

        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
        protected string m_notes = string.Empty;
        public string Notes
        {
            get { return GetProperty(NotesProperty, m_notes); }
            set { SetProperty(NotesProperty, ref m_notes, value ?? string.Empty); }
        }

        /// <summary>
        /// Keeps an absolute file name relative to the job folder, else the project folder, when
        /// it lies in one.
        /// </summary>
        public virtual void TryScanForRelativePath()
        {
            if (!IsFolderAbsolute) return;
            try
            {
                m_isScanningForRelativePath = true;
                FolderTypeAPJ folderType;
                string fileName;
                if (m_fileName.ScanForRelativePath(null, m_projectFolderPath, null, m_jobFolderPath, out folderType, out fileName))
                {
                    FolderType = folderType;
                    FileName = fileName;
                }
            }
            finally
            {
                m_isScanningForRelativePath = false;
            }
        }

        Guid IHasJobId.JobId
        {
            get { return m_jobId; }
        }

        protected override object GetIdValue()
        {
            return m_id;
        }

        public override string ToString()
        {
            return System.IO.Path.GetFileName(m_fileName);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// A new model of the job (id Guid.Empty: a new id).
        /// </summary>
        protected void DAL_Create(Guid id, Guid projectId, Guid jobId, string projectFolderPath, string jobFolderPath)
        {
            m_id = id == Guid.Empty ? Guid.NewGuid() : id;
            m_projectId = projectId;
            m_jobId = jobId;
            m_projectFolderPath = projectFolderPath ?? string.Empty;
            m_jobFolderPath = jobFolderPath ?? string.Empty;
            BusinessRules.CheckRules();
        }

        /// <summary>
        /// Loads the fields of the ModelBase row, with the folders of its project and job.
        /// </summary>
        protected void DAL_Fetch(Dravidor.Cooperative.DalEf.ModelBase data, Guid projectId, string projectFolderPath, string jobFolderPath)
        {
            m_id = data.Id;
            m_projectId = projectId;
            m_jobId = data.JobId;
            m_category = data.Category;
            m_folderType = (FolderTypeAPJ)data.FolderType;
            m_fileName = data.FileName;
            m_tags = data.Tags;
            m_notes = data.Notes;
            m_lastChanged = data.LastChanged;
            m_projectFolderPath = projectFolderPath ?? string.Empty;
            m_jobFolderPath = jobFolderPath ?? string.Empty;
        }

        /// <summary>
        /// Writes the ModelBase row through the caller's context (in the caller's transaction),
        /// before the caller adds its own row.
        /// </summary>
        protected void DAL_Insert(EfDbContext context)
        {
            var data = new Dravidor.Cooperative.DalEf.ModelBase();
            SetData(data);
            context.ModelBases.Add(data);
            context.SaveChanges();
            m_lastChanged = data.LastChanged;
        }

        /// <summary>
        /// Writes the ModelBase row, checked against the LastChanged it was read with.
        /// </summary>
        protected void DAL_Update(EfDbContext context)
        {
            var data = new Dravidor.Cooperative.DalEf.ModelBase();
            SetData(data);
            data.LastChanged = m_lastChanged;
            context.AttachAsModified(data);
            context.SaveChanges();
            m_lastChanged = data.LastChanged;
        }

        protected void SetData(Dravidor.Cooperative.DalEf.ModelBase data)
        {
            data.Id = m_id;
            data.JobId = m_jobId;
            data.Category = m_category = m_category.Trim();
            data.FolderType = (byte)m_folderType;
            data.FileName = m_fileName = m_fileName.Trim();
            data.Tags = m_tags = m_tags.Trim();
            data.Notes = m_notes;
        }

        /// <summary>
        /// Deletes the model; its drawings stay, without a model.
        /// </summary>
        protected static void DAL_Delete(EfDbContext context, Guid id)
        {
            ModelBase.Delete(context, id);
        }

        #endregion
    }
}

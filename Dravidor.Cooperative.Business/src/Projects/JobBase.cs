/*
 * Holds the parts of a job that every product shares. The static JobBase answers questions by id
 * through data portal commands (number and name, existence), builds a report context over a
 * project's jobs and deletes a job inside a caller's context. JobBase<T> is the editable base. It
 * keeps the fields of the JobBase row plus the folders of its project, which it reads but never
 * writes back, and resolves its own folder against the project's jobs folder. A product's job
 * first loads these fields with DAL_Create or DAL_Fetch, then calls DAL_Insert or DAL_Update with
 * its own context before writing its own row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Core;
using Csla.Data.EntityFrameworkCore;
using Csla.Rules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// What every job shares, whatever the product: the JobBase row and the job's deletion.
    /// </summary>
    public static class JobBase
    {
        public static string NewJobName
        {
            // The job word is lower-cased before it goes into the shared new-object text; m_name
            // starts from this value, so every new job carries it until renamed.
            get { return string.Format(StringsBiz.NewObject, StringsScb.Job.ToLower()); }
        }

        /// <summary>
        /// As ProjectBase.GetNumberAndName: "Number - Name (InternalName)".
        /// </summary>
        public static string GetNumberAndName(bool retracted, string number, string name, string internalName)
        {
            // Delegates to the same formatter projects use, so jobs and projects read alike;
            // retracted true drops the number and keeps the name part only.
            return ProjectBase.FormatNumberAndName(retracted, number, name, internalName);
        }

        public static string GetNumberAndName(Guid id)
        {
            // Runs the command through the data portal and returns its Result; for an id with no
            // row the result is an empty string, not an exception.
            return DataPortal.Execute(new CommandGetNumberAndName(id)).Result;
        }

        public static async Task<string> GetNumberAndNameAsync(Guid id)
        {
            var command = await DataPortal.ExecuteAsync(new CommandGetNumberAndName(id));
            return command.Result;
        }

        public static bool Exists(Guid id)
        {
            // True only when a JobBase row with this id exists; the product's own row is not
            // checked.
            return DataPortal.Execute(new CommandExists(id)).Result;
        }

        public static async Task<bool> ExistsAsync(Guid id)
        {
            var command = await DataPortal.ExecuteAsync(new CommandExists(id));
            return command.Result;
        }

        /// <summary>
        /// A report on the project's jobs, to choose from.
        /// </summary>
        public static ReportContext GetReportContext(IProjectInfo project)
        {
            // Loads every job of the project at once; the report offers these as its choices.
            JobList jobList = JobList.GetList(project.Id);
            // Number, name and internal name are the columns the selectables show for each job.
            var properties = new IPropertyInfo[] { JobInfo.NumberProperty, JobInfo.NameProperty, JobInfo.InternalNameProperty };
            var selectables = new Selectables<JobInfo>(properties, jobList);
            return new ReportContext(project.Id, StringsScb.Jobs, jobList, selectables);
        }

        internal static void Delete(EfDbContext context, Guid id)
        {
            // The extension procedure for the job table runs first, while the job row still
            // exists, and only then is the job itself deleted; both run on the caller's context,
            // so they share whatever transaction the caller holds.
            context.DeleteByExtensionStoredProcedure(EfDbContext.ExtensionTable.Job, id);
            context.JobDelete(id);
        }

        [Serializable]
        private class CommandGetNumberAndName : CslaCommandBase<CommandGetNumberAndName>
        {
            public Guid Id { get; private set; }
            public string Result { get; private set; }

            public CommandGetNumberAndName(Guid id) { Id = id; }
            /// <summary>
            /// The parameterless constructor lets the data portal create the command when it is
            /// rebuilt on the server side.
            /// </summary>
            public CommandGetNumberAndName() { }

            protected override void DataPortal_Execute()
            {
                using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Projects only the three name columns, so the whole row is never loaded; at
                    // most one row matches the id.
                    var job = context.JobBases.Where(j => j.Id == Id)
                        .Select(j => new { j.Number, j.Name, j.InternalName }).FirstOrDefault();
                    // Formats with retracted false, so a saved job always shows its number when it
                    // has one.
                    Result = job == null ? string.Empty : ProjectBase.FormatNumberAndName(false, job.Number, job.Name, job.InternalName);
                }
            }
        }

        [Serializable]
        private class CommandExists : CslaCommandBase<CommandExists>
        {
            public Guid Id { get; private set; }
            public bool Result { get; private set; }

            public CommandExists(Guid id) { Id = id; }
            public CommandExists() { }

            protected override void DataPortal_Execute()
            {
                // Any stops at the first match and returns false on no row.
                using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
                    Result = context.JobBases.Any(j => j.Id == Id);
            }
        }
    }

    /// <summary>
    /// The base of a product's job: the fields of the JobBase row and the job folder, kept
    /// absolute, relative to the project's jobs folder or below a site folder. The product's job
    /// keeps its own row with the same id and writes both through DAL_Insert/DAL_Update.
    /// </summary>
    [Serializable]
    public abstract class JobBase<T> : IdLastChangedBusinessBase<T>, IJobConfig, IHasJobId, IHasProjectId, IOwnerFolder
        where T : JobBase<T>
    {
        #region Properties

        /// <summary>
        /// ProjectId has no setter; only DAL_Create and DAL_Fetch give m_projectId its value.
        /// </summary>
        public static readonly PropertyInfo<Guid> ProjectIdProperty = RP<Guid>(p => p.ProjectId, StringsScb.ProjectId);
        protected Guid m_projectId;
        public Guid ProjectId
        {
            get { return GetProperty(ProjectIdProperty, m_projectId); }
        }

        public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsScb.JobNumber);
        protected string m_number = string.Empty;
        /// <summary>
        /// Required and a length of 20 bound the number; ValidateNumberRule below adds the
        /// character check.
        /// </summary>
        [Required]
        [StringLength(20)]
        public virtual string Number
        {
            get { return GetProperty(NumberProperty, m_number); }
            set { SetProperty(NumberProperty, ref m_number, value); }
        }

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsScb.JobName);
        /// <summary>
        /// A new job starts with the shared new-job name, so the Required rule on Name holds before
        /// the user types anything.
        /// </summary>
        protected string m_name = JobBase.NewJobName;
        [Required]
        [StringLength(255)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }

        public static readonly PropertyInfo<string> InternalNameProperty = RP<string>(p => p.InternalName, StringsScb.JobInternalName);
        protected string m_internalName = string.Empty;
        [StringLength(255)]
        public string InternalName
        {
            get { return GetProperty(InternalNameProperty, m_internalName); }
            set { SetProperty(InternalNameProperty, ref m_internalName, value); }
        }

        public string NameOrInternalName
        {
            // Reads the fields directly. An internal name of only spaces counts as none, e.g. "  "
            // gives m_name, while " Hall " is returned untrimmed.
            get { return m_internalName.Trim().Length != 0 ? m_internalName : m_name; }
        }

        public string NumberAndName
        {
            // IsNew is passed as retracted, so a job not saved yet shows only its name part and
            // never a number.
            get { return ProjectBase.FormatNumberAndName(IsNew, m_number, m_name, m_internalName); }
        }

        public static readonly PropertyInfo<FolderEditor> FolderProperty =
            RegisterProperty<FolderEditor>(p => p.Folder, StringsBiz.Folder, RelationshipTypes.LazyLoad);
        /// <summary>
        /// The job folder: absolute, relative to the project's jobs folder or below a site folder.
        /// </summary>
        public FolderEditor Folder
        {
            get
            {
                // The folder editor is made on first read, as a relative folder; DAL_Create and
                // DAL_Fetch load it ahead of time, so this branch only serves objects built some
                // other way.
                if (!FieldManager.FieldExists(FolderProperty))
                    LoadProperty(FolderProperty, FolderEditor.NewFolderEditor(FolderProperty, false, FolderTypeARF.Relative));
                return GetProperty(FolderProperty);
            }
        }

        /// <summary>
        /// Reading FolderType or FolderPath goes through Folder and so creates the editor if it is
        /// missing.
        /// </summary>
        public FolderTypeARF FolderType
        {
            get { return Folder.FolderTypeARF; }
        }

        public static readonly PropertyInfo<string> FolderPathProperty = RP<string>(p => p.FolderPath, StringsBiz.Folder);
        public string FolderPath
        {
            // Resolved by the folder editor from its own type and value; nothing here combines it
            // with JobsFolderPath.
            get { return Folder.GetFolderPathARF(); }
        }

        /// <summary>
        /// m_projectFolderType, m_projectFolder and m_projectJobsFolder come from the project row
        /// at create or fetch and are never written by SetData; they only serve the path properties
        /// below.
        /// </summary>
        protected FolderTypeAF m_projectFolderType;
        /// <summary>
        /// The project's folder as its row keeps it (SiteFolderNameSLASHFolder).
        /// </summary>
        protected string m_projectFolder = string.Empty;
        protected string m_projectJobsFolder = string.Empty;

        public string ProjectFolderPath
        {
            // Turns the kept project folder into a path according to its type, e.g. an absolute
            // path or one below its site folder.
            get { return m_projectFolderType.GetPath(m_projectFolder); }
        }

        /// <summary>
        /// The project's jobs folder, which relative job folders are kept against.
        /// </summary>
        public string JobsFolderPath
        {
            // Joins the project folder path with the project's jobs folder; with an empty jobs
            // folder the jobs folder path is built from the project folder path and an empty part.
            get { return FolderTypeHelper.Combine(ProjectFolderPath, m_projectJobsFolder); }
        }

        public static readonly PropertyInfo<bool> CanCreateFolderProperty = RP<bool>(p => p.CanCreateFolder);
        public bool CanCreateFolder
        {
            get
            {
                string folderPath = FolderPath;
                // All three must hold: a path, rooted, and not yet on disk. A relative folder such
                // as "J1 - Hall" is not rooted and gives false, and an existing directory gives
                // false.
                return !string.IsNullOrEmpty(folderPath) && Path.IsPathRooted(folderPath) && !Directory.Exists(folderPath);
            }
        }

        public void CreateFolder()
        {
            // Silently does nothing when the folder cannot be created, so callers may call it
            // without checking first.
            if (!CanCreateFolder) return;
            Directory.CreateDirectory(FolderPath);
        }

        string IJobConfig.Folder
        {
            // Gives the folder in its kept form, not the resolved path; callers of IJobConfig
            // resolve it themselves.
            get { return Folder.SiteFolderNameSLASHFolder; }
        }

        Guid IHasJobId.JobId
        {
            // Returns the job's own id, since the job is itself the job that IHasJobId asks for.
            get { return m_id; }
        }

        string IOwnerFolder.OwnerFolder
        {
            // The owner folder is the jobs folder, because relative job folders are resolved
            // against it.
            get { return JobsFolderPath; }
        }

        /// <summary>
        /// The folder property gets the job's default folder: named after the job, below the jobs
        /// folder.
        /// </summary>
        void IOwnerFolder.SetDefaultFolder(string propertyName)
        {
            // Any other property name is ignored; only the job folder has a default.
            if (propertyName != FolderProperty.Name) return;
            string folder = GetDefaultFolder();
            if (string.IsNullOrEmpty(folder)) return;
            // The type is set to relative before the value, so the default name is read as a
            // folder below the jobs folder; an empty default leaves both untouched.
            Folder.FolderType = FolderTypeAPSJF.Relative;
            Folder.Folder = folder;
        }

        protected virtual string GetDefaultFolder()
        {
            // Takes ToString, e.g. number "J1" and name "Hall" give "J1 - Hall", with illegal file
            // name characters replaced; products may override it.
            return PathHelper.ReplaceIllegalChar(ToString());
        }

        public override bool IsSelfDirty
        {
            get
            {
                // Edits made inside the folder editor do not mark this object itself, so its
                // dirtiness is added here. An editor never loaded cannot hold edits and is
                // skipped, which also keeps this check from creating one.
                return base.IsSelfDirty || (FieldManager.FieldExists(FolderProperty) && ReadProperty(FolderProperty).IsDirty);
            }
        }

        public override string ToString()
        {
            // Always includes the number and the internal name, e.g. "J1 - Hall (North)", whether
            // the job is new or not.
            return ProjectBase.FormatNumberAndName(false, m_number, m_name, m_internalName);
        }

        #endregion

        #region Business Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // The base rules come first; the number rule is added on top of them for
            // NumberProperty.
            BusinessRules.AddRule(new ValidateNumberRule { PrimaryProperty = NumberProperty });
        }

        private class ValidateNumberRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                var target = (JobBase<T>)context.Target;
                // Reads m_number directly and reuses the public static check, so the same rule can
                // serve other properties.
                ValidateNumber(context, NumberProperty, target.m_number);
            }
        }

        /// <summary>
        /// A number names folders and files, so it may hold no character a file name cannot.
        /// </summary>
        public static void ValidateNumber(IRuleContext context, IPropertyInfo property, string value)
        {
            // Empty or null passes here; the Required attribute reports a missing number.
            if (string.IsNullOrEmpty(value)) return;
            // Flags control characters (below space) and the characters PathHelper lists as
            // invalid in file names; Distinct reports each bad character once, e.g. "J\t\t1"
            // reports a single tab.
            var invalid = value.Where(c => c < ' ' || PathHelper.InvalidFileNameChars.Contains(c)).Distinct().ToArray();
            if (invalid.Length != 0)
                context.AddErrorResult(property, string.Format(Dravidor.Business.Csla.StringsVal.StringContainsInvalidChar,
                    property.FriendlyName, string.Join(" ", invalid)));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// A new job of the project, its folder kept relative to the project's jobs folder.
        /// </summary>
        protected void DAL_Create(Guid projectId, FolderTypeAF projectFolderType, string projectFolder, string jobsFolder)
        {
            // A preset id is kept; only an empty id gets a new Guid.
            if (m_id == Guid.Empty) m_id = Guid.NewGuid();
            m_projectId = projectId;
            m_projectFolderType = projectFolderType;
            // Null project folders become empty strings, so the path properties never work on
            // null.
            m_projectFolder = projectFolder ?? string.Empty;
            m_projectJobsFolder = jobsFolder ?? string.Empty;
            // A new job always starts with a fresh relative folder editor, whatever the project's
            // folder type.
            LoadProperty(FolderProperty, FolderEditor.NewFolderEditor(FolderProperty, false, FolderTypeARF.Relative));
        }

        /// <summary>
        /// Loads the fields of the JobBase row and the folders of its project.
        /// </summary>
        protected void DAL_Fetch(Dravidor.Cooperative.DalEf.JobBase data)
        {
            var project = data.ProjectBase;
            // The JobBase row's ProjectBase navigation must be loaded, since its folder columns
            // are read from it.
            DAL_Fetch(data, (FolderTypeAF)project.FolderType, project.Folder, project.JobsFolder);
        }

        protected void DAL_Fetch(Dravidor.Cooperative.DalEf.JobBase data, FolderTypeAF projectFolderType, string projectFolder, string jobsFolder)
        {
            // All fields are loaded straight into the backing fields, so no rules run and the
            // object does not become dirty.
            m_id = data.Id;
            m_projectId = data.ProjectId;
            m_number = data.Number;
            m_name = data.Name;
            m_internalName = data.InternalName;
            m_lastChanged = data.LastChanged;
            m_projectFolderType = projectFolderType;
            m_projectFolder = projectFolder ?? string.Empty;
            m_projectJobsFolder = jobsFolder ?? string.Empty;
            // The stored folder type byte is cast to FolderTypeARF and handed to the editor with
            // the stored kept-form folder.
            LoadProperty(FolderProperty, FolderEditor.GetFolderEditor(FolderProperty, false, (FolderTypeARF)data.FolderType, data.Folder));
        }

        /// <summary>
        /// Loads the JobBase row of the job with the given id.
        /// </summary>
        protected void DAL_Fetch(EfDbContext context, Guid id)
        {
            // A single query brings the job row and its project's three folder columns, so the
            // ProjectBase navigation does not have to be loaded.
            var data = context.JobBases.Where(j => j.Id == id)
                .Select(j => new { Job = j, j.ProjectBase.FolderType, j.ProjectBase.Folder, j.ProjectBase.JobsFolder })
                .FirstOrDefault();
            if (data == null)
                throw new InvalidOperationException(string.Format(StringsScb.ObjectNotFound, FriendlyNameSingular, id));
            DAL_Fetch(data.Job, (FolderTypeAF)data.FolderType, data.Folder, data.JobsFolder);
        }

        /// <summary>
        /// Writes the JobBase row through the caller's context (in the caller's transaction),
        /// before the caller adds its own row.
        /// </summary>
        protected void DAL_Insert(EfDbContext context)
        {
            var data = new Dravidor.Cooperative.DalEf.JobBase();
            SetData(data);
            context.JobBases.Add(data);
            // Saved at once, so the JobBase row exists before the caller adds its own row with the
            // same id.
            context.SaveChanges();
            // The LastChanged value left on the saved entity becomes the one the next DAL_Update
            // is checked against.
            m_lastChanged = data.LastChanged;
        }

        /// <summary>
        /// Writes the JobBase row, checked against the LastChanged it was read with.
        /// </summary>
        protected void DAL_Update(EfDbContext context)
        {
            // Builds a detached entity with every column set instead of loading the row, then
            // attaches it as modified.
            var data = new Dravidor.Cooperative.DalEf.JobBase();
            SetData(data);
            // The LastChanged read at fetch or at the last save goes with the row, so the save is
            // checked against it.
            data.LastChanged = m_lastChanged;
            context.AttachAsModified(data);
            context.SaveChanges();
            // Refreshed after each save; without this a second update of the same object would
            // carry a stale value.
            m_lastChanged = data.LastChanged;
        }

        protected void SetData(Dravidor.Cooperative.DalEf.JobBase data)
        {
            // Trims the fields in the object too, so after a save the object matches the row it
            // wrote, e.g. " J1 " is kept as "J1" on both sides.
            m_number = m_number.Trim();
            m_name = m_name.Trim();
            m_internalName = m_internalName.Trim();
            data.Id = m_id;
            data.ProjectId = m_projectId;
            data.Number = m_number;
            data.Name = m_name;
            data.InternalName = m_internalName;
            // The folder type goes out as the editor's byte and the folder in its kept form, which
            // DAL_Fetch casts and hands back to the editor.
            data.FolderType = Folder.FolderTypeByte;
            data.Folder = Folder.SiteFolderNameSLASHFolder;
        }

        /// <summary>
        /// Deletes the job with its models and drawings.
        /// </summary>
        protected void DAL_Delete(Guid id)
        {
            // GetManager hands out the context already open for this connection string, if any, so
            // the delete joins the caller's context and its transaction; disposing the manager
            // only closes a context it opened itself.
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                JobBase.Delete(manager.DbContext, id);
        }

        #endregion

        protected override string FriendlyNameSingular
        {
            get { return StringsScb.Job; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsScb.Jobs; }
        }
    }
}

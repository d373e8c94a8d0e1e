/*
 * Holds the parts of a project that every product shares. The static ProjectBase formats the
 * number-and-name text that projects and jobs both use. It answers questions by id through data
 * portal commands (name, existence, folder), lists all project numbers, and deletes a project in
 * one transaction. ProjectBase<T> is the editable base: it keeps the ProjectBase row's fields, the
 * project folder in a lazily made FolderEditor, and the jobs folder below it, against which jobs
 * resolve their relative folders. A product's project loads these with DAL_Fetch and writes them
 * with DAL_Insert or DAL_Update inside its own context before its own row.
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
    /// What every project shares, whatever the product: the ProjectBase row (number, names,
    /// folder, jobs folder, archived flag) and the project's deletion.
    /// </summary>
    public static class ProjectBase
    {
        public static string NewProjectName
        {
            // The project word is lower-cased before it goes into the shared new-object text; new
            // projects start with this name.
            get { return string.Format(StringsBiz.NewObject, StringsBiz.Project.ToLower()); }
        }

        /// <summary>
        /// "Number - Name", with the internal name in brackets when one is given; a project not
        /// saved yet (or without number) shows its name only.
        /// </summary>
        public static string GetNumberAndName(bool retracted, string number, string name, string internalName)
        {
            return FormatNumberAndName(retracted, number, name, internalName);
        }

        internal static string FormatNumberAndName(bool retracted, string number, string name, string internalName)
        {
            // A null name counts as empty. Worked through: ("P1", "Bridge", "North") gives "P1 -
            // Bridge (North)"; ("P1", "", "North") gives "P1 - North"; ("P1", "", "") gives "P1";
            // retracted gives "Bridge (North)"; all empty gives an empty string.
            name = name ?? string.Empty;
            if (!string.IsNullOrEmpty(internalName))
                name = name.Length == 0 ? internalName : name + " (" + internalName + ")";
            // Retracted or without a number, only the name part is returned, which may be empty.
            if (retracted || string.IsNullOrEmpty(number)) return name;
            if (name.Length == 0) return number;
            return number + " - " + name;
        }

        public static string GetNumberAndName(Guid id)
        {
            // An unknown id gives an empty string, not an exception.
            return DataPortal.Execute(new CommandGetNumberAndName(id)).Result;
        }

        public static async Task<string> GetNumberAndNameAsync(Guid id)
        {
            var command = await DataPortal.ExecuteAsync(new CommandGetNumberAndName(id));
            return command.Result;
        }

        public static bool Exists(Guid id)
        {
            return DataPortal.Execute(new CommandExists(id)).Result;
        }

        public static async Task<bool> ExistsAsync(Guid id)
        {
            var command = await DataPortal.ExecuteAsync(new CommandExists(id));
            return command.Result;
        }

        /// <summary>
        /// The numbers of all projects.
        /// </summary>
        public static string[] GetNumbers()
        {
            // Every project's number is returned in the order the query gives, with no sorting and
            // no filter on archived projects.
            return DataPortal.Execute(new CommandGetNumbers()).Result;
        }

        public static async Task<string[]> GetNumbersAsync()
        {
            var command = await DataPortal.ExecuteAsync(new CommandGetNumbers());
            return command.Result;
        }

        /// <summary>
        /// The project's folder as its row keeps it.
        /// </summary>
        public static FolderAF GetProjectFolder(Guid id)
        {
            // Throws when no project has this id.
            return DataPortal.Execute(new CommandGetProjectFolder(id)).Result;
        }

        /// <summary>
        /// Deletes the project with its jobs, models and drawings (dbo.ProjectDelete, after the
        /// extension procedures of the database).
        /// </summary>
        public static void DeleteProject(Guid id)
        {
            // The command runs in a TransactionScope, so the extension procedures and the project
            // delete commit or roll back together.
            DataPortal.Execute(new CommandDeleteProject(id));
        }

        public static async Task DeleteProjectAsync(Guid id)
        {
            await DataPortal.ExecuteAsync(new CommandDeleteProject(id));
        }

        /// <summary>
        /// A report on the project itself.
        /// </summary>
        public static ReportContext GetReportContext(IProjectInfo project)
        {
            // The project itself is the report's data and there is nothing to select from, so the
            // selectables are null.
            return new ReportContext(project.Id, StringsBiz.Project, project, null);
        }

        internal static void Delete(EfDbContext context, Guid id)
        {
            // The project table's extension procedure runs first, while the project row still
            // exists, and only then is the project deleted; both run on the given context.
            context.DeleteByExtensionStoredProcedure(EfDbContext.ExtensionTable.Project, id);
            context.ProjectDelete(id);
        }

        #region Commands

        [Serializable]
        private class CommandGetNumberAndName : CslaCommandBase<CommandGetNumberAndName>
        {
            public Guid Id { get; private set; }
            public string Result { get; private set; }

            public CommandGetNumberAndName(Guid id) { Id = id; }
            public CommandGetNumberAndName() { }

            protected override void DataPortal_Execute()
            {
                using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Projects only the three name columns; at most one row matches the id.
                    var project = context.ProjectBases.Where(p => p.Id == Id)
                        .Select(p => new { p.Number, p.Name, p.InternalName }).FirstOrDefault();
                    Result = project == null ? string.Empty : FormatNumberAndName(false, project.Number, project.Name, project.InternalName);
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
                using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
                    Result = context.ProjectBases.Any(p => p.Id == Id);
            }
        }

        [Serializable]
        private class CommandGetNumbers : CslaCommandBase<CommandGetNumbers>
        {
            public string[] Result { get; private set; }

            protected override void DataPortal_Execute()
            {
                using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
                    Result = context.ProjectBases.Select(p => p.Number).ToArray();
            }
        }

        [Serializable]
        private class CommandGetProjectFolder : CslaCommandBase<CommandGetProjectFolder>
        {
            public Guid Id { get; private set; }
            public FolderAF Result { get; private set; }

            public CommandGetProjectFolder(Guid id) { Id = id; }
            public CommandGetProjectFolder() { }

            protected override void DataPortal_Execute()
            {
                using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Loads only the folder type and the kept folder, which become a FolderAF
                    // below.
                    var project = context.ProjectBases.Where(p => p.Id == Id)
                        .Select(p => new { p.FolderType, p.Folder }).FirstOrDefault();
                    if (project == null)
                        throw new InvalidOperationException(string.Format(StringsScb.ObjectNotFound, StringsBiz.Project, Id));
                    // The stored byte is cast to FolderTypeAF, so the result keeps the folder
                    // exactly as the row holds it, not as a resolved path.
                    Result = new FolderAF((FolderTypeAF)project.FolderType, project.Folder);
                }
            }
        }

        [Serializable]
        private class CommandDeleteProject : CslaCommandBase<CommandDeleteProject>
        {
            public Guid Id { get; private set; }

            public CommandDeleteProject(Guid id) { Id = id; }
            public CommandDeleteProject() { }

            /// <summary>
            /// Makes the delete one transaction; if the extension procedures or ProjectDelete
            /// throw, nothing is deleted.
            /// </summary>
            [Transactional(TransactionalTypes.TransactionScope)]
            protected override void DataPortal_Execute()
            {
                // The manager's context is the one the transaction's work runs on, and it is
                // disposed when the delete ends.
                using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                    Delete(manager.DbContext, Id);
            }
        }

        #endregion
    }

    /// <summary>
    /// The base of a product's project: the fields of the ProjectBase row, the project folder
    /// (absolute or below a site folder) and the jobs folder below it. The product's project keeps
    /// its own row with the same id and writes both through DAL_Insert/DAL_Update; its fetch loads
    /// the shared row with DAL_Fetch.
    /// </summary>
    [Serializable]
    public abstract class ProjectBase<T> : IdLastChangedBusinessBase<T>, IProjectInfo, IHasProjectId, IOwnerFolder
        where T : ProjectBase<T>
    {
        #region Properties

        public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsBiz.Number);
        protected string m_number = string.Empty;
        [Required]
        [StringLength(20)]
        public virtual string Number
        {
            get { return GetProperty(NumberProperty, m_number); }
            set { SetProperty(NumberProperty, ref m_number, value); }
        }

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        /// <summary>
        /// A new project starts with the shared new-project name, so Required holds from the start.
        /// </summary>
        protected string m_name = ProjectBase.NewProjectName;
        [Required]
        [StringLength(255)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }

        public static readonly PropertyInfo<string> InternalNameProperty = RP<string>(p => p.InternalName, StringsScb.InternalName);
        protected string m_internalName = string.Empty;
        [StringLength(255)]
        public string InternalName
        {
            get { return GetProperty(InternalNameProperty, m_internalName); }
            set { SetProperty(InternalNameProperty, ref m_internalName, value); }
        }

        public static readonly PropertyInfo<string> NameOrInternalNameProperty = RP<string>(p => p.NameOrInternalName, StringsScb.NameSlashInternalName);
        public string NameOrInternalName
        {
            // An internal name of only spaces counts as none; a real one is returned untrimmed.
            get { return m_internalName.Trim().Length != 0 ? m_internalName : m_name; }
        }

        public static readonly PropertyInfo<string> NumberAndNameProperty = RP<string>(p => p.NumberAndName, StringsBiz.Project);
        public string NumberAndName
        {
            // IsNew is passed as retracted, so a project not saved yet shows its name part only.
            get { return ProjectBase.FormatNumberAndName(IsNew, m_number, m_name, m_internalName); }
        }

        public static readonly PropertyInfo<FolderEditor> FolderProperty =
            RegisterProperty<FolderEditor>(p => p.Folder, StringsBiz.Folder, RelationshipTypes.LazyLoad);
        /// <summary>
        /// The project folder: absolute or below a site folder.
        /// </summary>
        public FolderEditor Folder
        {
            get
            {
                // Made on first read as an absolute folder; DAL_Fetch loads the stored one ahead
                // of time.
                if (!FieldManager.FieldExists(FolderProperty))
                    LoadProperty(FolderProperty, FolderEditor.NewFolderEditor(FolderProperty, false, FolderTypeAF.Absolute));
                return GetProperty(FolderProperty);
            }
        }

        /// <summary>
        /// Reading FolderType or FolderPath creates the folder editor if it is missing.
        /// </summary>
        public FolderTypeAF FolderType
        {
            get { return Folder.FolderTypeAF; }
        }

        public static readonly PropertyInfo<string> FolderPathProperty = RP<string>(p => p.FolderPath, StringsBiz.Folder);
        public string FolderPath
        {
            get { return Folder.GetFolderPathAF(); }
        }

        public static readonly PropertyInfo<string> JobsFolderProperty = RP<string>(p => p.JobsFolder, StringsScb.JobsFolder);
        /// <summary>
        /// Kept as text below the project folder, not as a folder editor, so it has no type of its
        /// own.
        /// </summary>
        protected string m_jobsFolder = string.Empty;
        /// <summary>
        /// Below the project folder; the jobs' folders are kept relative to it.
        /// </summary>
        [StringLength(255)]
        public string JobsFolder
        {
            get { return GetProperty(JobsFolderProperty, m_jobsFolder); }
            set { SetProperty(JobsFolderProperty, ref m_jobsFolder, value); }
        }

        public string JobsFolderPath
        {
            // The jobs folder path is built from the resolved project folder path and the jobs
            // folder, the same way JobBase<T>.JobsFolderPath builds it from the project's row.
            get { return FolderTypeHelper.Combine(FolderPath, m_jobsFolder); }
        }

        public static readonly PropertyInfo<bool> IsArchivedProperty = RP<bool>(p => p.IsArchived, StringsBiz.Archived);
        protected bool m_isArchived;
        public bool IsArchived
        {
            get { return GetProperty(IsArchivedProperty, m_isArchived); }
            set { SetProperty(IsArchivedProperty, ref m_isArchived, value); }
        }

        public static readonly PropertyInfo<bool> CanCreateFolderProperty = RP<bool>(p => p.CanCreateFolder);
        /// <summary>
        /// True when the project folder is a valid path that does not exist yet.
        /// </summary>
        public bool CanCreateFolder
        {
            get
            {
                string folderPath = FolderPath;
                // Requires a path that is rooted and not yet on disk; an empty path or an existing
                // directory gives false.
                return !string.IsNullOrEmpty(folderPath) && Path.IsPathRooted(folderPath) && !Directory.Exists(folderPath);
            }
        }

        public void CreateFolder()
        {
            // Does nothing when the folder cannot be created.
            if (!CanCreateFolder) return;
            Directory.CreateDirectory(FolderPath);
        }

        Guid IHasProjectId.ProjectId
        {
            // Returns the project's own id, which is the project id IHasProjectId asks for.
            get { return m_id; }
        }

        string IOwnerFolder.OwnerFolder
        {
            // The owner folder of a project is its own folder path, unlike a job, whose owner
            // folder is the jobs folder.
            get { return FolderPath; }
        }

        /// <summary>
        /// The folder property gets the project's default folder.
        /// </summary>
        void IOwnerFolder.SetDefaultFolder(string propertyName)
        {
            // Only the project folder has a default; other property names are ignored.
            if (propertyName != FolderProperty.Name) return;
            string folder = GetDefaultFolder();
            // An empty default leaves the folder as it is, so an absolute folder is never
            // overwritten here.
            if (string.IsNullOrEmpty(folder)) return;
            // Unlike the job's default, the folder type is not changed; only the folder value is
            // set.
            Folder.Folder = folder;
        }

        /// <summary>
        /// Below its site folder a project's folder is named after the project.
        /// </summary>
        protected virtual string GetDefaultFolder()
        {
            if (FolderType == FolderTypeAF.SiteFolderRelative)
                return PathHelper.ReplaceIllegalChar(ToString(false));
            return string.Empty;
        }

        public override bool IsSelfDirty
        {
            get
            {
                // Edits inside the folder editor do not mark this object itself, so its dirtiness
                // is added here; an editor that was never loaded is skipped and is not created by
                // this check.
                return base.IsSelfDirty || (FieldManager.FieldExists(FolderProperty) && ReadProperty(FolderProperty).IsDirty);
            }
        }

        public override string ToString()
        {
            // The plain ToString includes the internal name, e.g. "P7 - Harbour (North)".
            return ToString(true);
        }

        /// <summary>
        /// Number and name; the internal name only when allowed.
        /// </summary>
        public string ToString(bool allowInternalName)
        {
            // Passing an empty internal name drops it, e.g. "P7 - Harbour" instead of "P7 -
            // Harbour (North)".
            return ProjectBase.FormatNumberAndName(false, m_number, m_name, allowInternalName ? m_internalName : string.Empty);
        }

        #endregion

        #region Business Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // The base rules come first; the number rule adds the character check on top of
            // Required and the length of 20.
            BusinessRules.AddRule(new ValidateNumberRule { PrimaryProperty = NumberProperty });
        }

        private class ValidateNumberRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                var target = (ProjectBase<T>)context.Target;
                // Reads m_number directly and reuses the public static check.
                ValidateNumber(context, NumberProperty, target.m_number);
            }
        }

        /// <summary>
        /// A number names folders and files, so it may hold no character a file name cannot.
        /// </summary>
        public static void ValidateNumber(IRuleContext context, IPropertyInfo property, string value)
        {
            // Empty passes here; Required reports a missing number.
            if (string.IsNullOrEmpty(value)) return;
            // Control characters and the characters PathHelper lists as invalid in file names are
            // collected, each reported once.
            var invalid = value.Where(c => c < ' ' || PathHelper.InvalidFileNameChars.Contains(c)).Distinct().ToArray();
            if (invalid.Length != 0)
                context.AddErrorResult(property, string.Format(Dravidor.Business.Csla.StringsVal.StringContainsInvalidChar,
                    property.FriendlyName, string.Join(" ", invalid)));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads the fields of the ProjectBase row.
        /// </summary>
        protected void DAL_Fetch(Dravidor.Cooperative.DalEf.ProjectBase data)
        {
            // Loads the backing fields directly, so no rules run and the object stays clean.
            m_id = data.Id;
            m_number = data.Number;
            m_name = data.Name;
            m_internalName = data.InternalName;
            m_jobsFolder = data.JobsFolder;
            m_isArchived = data.IsArchived;
            m_lastChanged = data.LastChanged;
            // The folder type byte is cast to FolderTypeAF and given to the editor together with
            // the kept folder.
            LoadProperty(FolderProperty, FolderEditor.GetFolderEditor(FolderProperty, false, (FolderTypeAF)data.FolderType, data.Folder));
        }

        /// <summary>
        /// Loads the ProjectBase row of the project with the given id.
        /// </summary>
        protected void DAL_Fetch(EfDbContext context, Guid id)
        {
            // Loads the whole ProjectBase row; an unknown id throws below.
            var data = context.ProjectBases.FirstOrDefault(p => p.Id == id);
            if (data == null)
                throw new InvalidOperationException(string.Format(StringsScb.ObjectNotFound, FriendlyNameSingular, id));
            DAL_Fetch(data);
        }

        /// <summary>
        /// Writes the ProjectBase row through the caller's context (in the caller's transaction),
        /// before the caller adds its own row.
        /// </summary>
        protected void DAL_Insert(EfDbContext context)
        {
            var data = new Dravidor.Cooperative.DalEf.ProjectBase();
            SetData(data);
            context.ProjectBases.Add(data);
            // Saved at once, so the ProjectBase row exists before the caller adds its own row.
            context.SaveChanges();
            // The LastChanged value left by the save becomes the one the next update is checked
            // against.
            m_lastChanged = data.LastChanged;
        }

        /// <summary>
        /// Writes the ProjectBase row, checked against the LastChanged it was read with.
        /// </summary>
        protected void DAL_Update(EfDbContext context)
        {
            // Builds a detached entity with every column set and attaches it as modified, carrying
            // the LastChanged it was read with.
            var data = new Dravidor.Cooperative.DalEf.ProjectBase();
            SetData(data);
            data.LastChanged = m_lastChanged;
            context.AttachAsModified(data);
            context.SaveChanges();
            // Refreshed after each save, so a second update of the same object carries the current
            // value.
            m_lastChanged = data.LastChanged;
        }

        protected void SetData(Dravidor.Cooperative.DalEf.ProjectBase data)
        {
            // Trims the fields in the object as well, so the object matches the row it writes; the
            // jobs folder is trimmed too.
            m_number = m_number.Trim();
            m_name = m_name.Trim();
            m_internalName = m_internalName.Trim();
            m_jobsFolder = m_jobsFolder.Trim();
            data.Id = m_id;
            data.Number = m_number;
            data.Name = m_name;
            data.InternalName = m_internalName;
            data.FolderType = Folder.FolderTypeByte;
            // The folder goes out in its kept form, with its type as the editor's byte.
            data.Folder = Folder.SiteFolderNameSLASHFolder;
            data.JobsFolder = m_jobsFolder;
            data.IsArchived = m_isArchived;
        }

        /// <summary>
        /// Deletes the project with its jobs, models and drawings.
        /// </summary>
        protected void DAL_Delete(Guid id)
        {
            // GetManager reuses a context already open for this connection string, so the delete
            // joins the caller's work; without one it opens its own.
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                ProjectBase.Delete(manager.DbContext, id);
        }

        #endregion

        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.Project; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Projects; }
        }
    }
}

/*
 * Describes a job as a read-only list item, together with the DTO that feeds both list items and
 * job configs. JobInfoDto.Query projects job rows with their project's folder columns. JobList
 * fetches those rows and turns each into a JobInfo through the child data portal (Child_Fetch),
 * which resolves the job folder path against the project's jobs folder. OnObjectSaved lets a list
 * item take the values of an edited job once it is saved, without a new fetch.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// A job in a list of jobs.
    /// </summary>
    [Serializable]
    public class JobInfo : SelectableReadOnlyBase<JobInfo>, IJobConfig, IHasJobId, IHasProjectId
    {
        public static readonly PropertyInfo<Guid> ProjectIdProperty = RP<Guid>(p => p.ProjectId, StringsScb.ProjectId);
        public Guid ProjectId { get; private set; }

        /// <summary>
        /// The number is held as a SortValueItem, so lists order by it as JobList does;
        /// IJobConfig.Number hands out its plain Value.
        /// </summary>
        public static readonly PropertyInfo<SortValueItem> NumberProperty = RP<SortValueItem>(p => p.Number, StringsScb.JobNumber);
        public SortValueItem Number { get; private set; }

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsScb.JobName);
        public string Name { get; private set; }

        public static readonly PropertyInfo<string> InternalNameProperty = RP<string>(p => p.InternalName, StringsScb.JobInternalName);
        public string InternalName { get; private set; }

        public static readonly PropertyInfo<FolderTypeARF> FolderTypeProperty = RP<FolderTypeARF>(p => p.FolderType, StringsScb.FolderType);
        public FolderTypeARF FolderType { get; private set; }

        public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, StringsBiz.Folder);
        /// <summary>
        /// As kept (SiteFolderNameSLASHFolder).
        /// </summary>
        public string Folder { get; private set; }

        public static readonly PropertyInfo<string> FolderPathProperty = RP<string>(p => p.FolderPath, StringsBiz.Folder);
        public string FolderPath { get; private set; }

        public string ProjectFolderPath { get; private set; }

        public string NameOrInternalName
        {
            // An internal name of only spaces counts as given, as in JobConfig.
            get { return !string.IsNullOrEmpty(InternalName) ? InternalName : Name; }
        }

        public string NumberAndName
        {
            // Formats the plain number with retracted false, e.g. "J2 - Hall (North)".
            get { return ProjectBase.FormatNumberAndName(false, Number.Value, Name, InternalName); }
        }

        Guid IHasJobId.JobId
        {
            get { return Id; }
        }

        string IJobConfig.Number
        {
            get { return Number.Value; }
        }

        public override string ToString()
        {
            return NumberAndName;
        }

        /// <summary>
        /// Takes the values of the job just saved.
        /// </summary>
        public void OnObjectSaved<T>(T instance) where T : JobBase<T>
        {
            Id = instance.Id;
            ProjectId = instance.ProjectId;
            Number = new SortValueItem(instance.Number);
            Name = instance.Name;
            InternalName = instance.InternalName;
            FolderType = instance.FolderType;
            // Takes the folder in its kept form and the already resolved FolderPath from the job,
            // so nothing is resolved again here.
            Folder = instance.Folder.SiteFolderNameSLASHFolder;
            FolderPath = instance.FolderPath;
            ProjectFolderPath = instance.ProjectFolderPath;
        }

        internal static JobInfo GetJobInfo(JobInfoDto dto)
        {
            // Goes through the child data portal, which creates the item and calls Child_Fetch
            // with the DTO.
            return DataPortal.FetchChild<JobInfo>(dto);
        }

        /// <summary>
        /// Starts every string as empty and the number as an empty SortValueItem, so an item never
        /// exposes null before it is fetched.
        /// </summary>
        public JobInfo()
        {
            Number = new SortValueItem(string.Empty);
            Name = string.Empty;
            InternalName = string.Empty;
            Folder = string.Empty;
            FolderPath = string.Empty;
            ProjectFolderPath = string.Empty;
        }

        private void Child_Fetch(JobInfoDto dto)
        {
            Id = dto.Id;
            ProjectId = dto.ProjectId;
            Number = new SortValueItem(dto.Number);
            Name = dto.Name;
            InternalName = dto.InternalName;
            FolderType = (FolderTypeARF)dto.FolderType;
            Folder = dto.Folder;
            // The project folder is resolved first, by its own type.
            ProjectFolderPath = ((FolderTypeAF)dto.ProjectFolderType).GetPath(dto.ProjectFolder);
            // Resolves the job folder against the jobs folder in one step; the jobs folder path
            // itself is not kept on the item.
            FolderPath = FolderType.GetPath(Folder, FolderTypeHelper.Combine(ProjectFolderPath, dto.ProjectJobsFolder));
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsScb.Job; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsScb.Jobs; }
        }
    }

    /// <summary>
    /// A job row with the folders of its project, as the job lists and configs read them.
    /// </summary>
    [Serializable]
    internal class JobInfoDto
    {
        public Guid Id { get; set; }
        public Guid ProjectId { get; set; }
        public string Number { get; set; }
        public string Name { get; set; }
        public string InternalName { get; set; }
        public byte FolderType { get; set; }
        public string Folder { get; set; }
        public byte ProjectFolderType { get; set; }
        public string ProjectFolder { get; set; }
        public string ProjectJobsFolder { get; set; }

        /// <summary>
        /// Builds a query, not a result: the projection runs in the database when the caller
        /// enumerates it, and the project columns are read through the ProjectBase navigation in
        /// that same query.
        /// </summary>
        internal static System.Linq.IQueryable<JobInfoDto> Query(System.Linq.IQueryable<Dravidor.Cooperative.DalEf.JobBase> jobs)
        {
            return System.Linq.Queryable.Select(jobs, j => new JobInfoDto
            {
                Id = j.Id,
                ProjectId = j.ProjectId,
                Number = j.Number,
                Name = j.Name,
                InternalName = j.InternalName,
                FolderType = j.FolderType,
                Folder = j.Folder,
                ProjectFolderType = j.ProjectBase.FolderType,
                ProjectFolder = j.ProjectBase.Folder,
                ProjectJobsFolder = j.ProjectBase.JobsFolder,
            });
        }
    }
}

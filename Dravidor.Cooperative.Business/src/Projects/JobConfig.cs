/*
 * Reads the settings of one job once into an object that does not change afterwards. The data
 * portal command queries the job row with its project's folders through JobInfoDto. The internal
 * constructor then resolves the project, jobs and job folder paths from them on the spot. Nothing
 * is read again later, so the paths reflect the rows as they stood at fetch time.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The settings of one job that drawings and models are kept against, read once.
    /// </summary>
    [Serializable]
    public class JobConfig : IJobConfig, IHasJobId, IHasProjectId
    {
        public Guid Id { get; private set; }
        public Guid ProjectId { get; private set; }
        public string Number { get; private set; }
        public string Name { get; private set; }
        public string InternalName { get; private set; }
        public FolderTypeARF FolderType { get; private set; }
        /// <summary>
        /// As kept (SiteFolderNameSLASHFolder).
        /// </summary>
        public string Folder { get; private set; }
        public string FolderPath { get; private set; }
        public string ProjectFolderPath { get; private set; }
        public string JobsFolderPath { get; private set; }

        public string NameOrInternalName
        {
            // Unlike JobBase<T>, an internal name of only spaces counts here as given and is
            // returned.
            get { return !string.IsNullOrEmpty(InternalName) ? InternalName : Name; }
        }

        public string NumberAndName
        {
            // Always formats with the number, since a config is only ever built from a saved row.
            get { return ProjectBase.FormatNumberAndName(false, Number, Name, InternalName); }
        }

        Guid IHasJobId.JobId
        {
            get { return Id; }
        }

        public override string ToString()
        {
            return NumberAndName;
        }

        internal JobConfig(JobInfoDto dto)
        {
            Id = dto.Id;
            ProjectId = dto.ProjectId;
            Number = dto.Number;
            Name = dto.Name;
            InternalName = dto.InternalName;
            FolderType = (FolderTypeARF)dto.FolderType;
            Folder = dto.Folder;
            // The project folder is resolved by its own type first, because both later paths are
            // built on it.
            ProjectFolderPath = ((FolderTypeAF)dto.ProjectFolderType).GetPath(dto.ProjectFolder);
            // The jobs folder lies below the project folder path.
            JobsFolderPath = FolderTypeHelper.Combine(ProjectFolderPath, dto.ProjectJobsFolder);
            // The job folder is resolved by its type against the jobs folder; a relative folder
            // such as "J1 - Hall" ends up below JobsFolderPath.
            FolderPath = FolderType.GetPath(Folder, JobsFolderPath);
        }

        public static JobConfig GetJobConfig(Guid id)
        {
            // Throws when no job has this id, so callers get either a full config or an exception.
            return DataPortal.Execute(new CommandGetJobConfig(id)).Result;
        }

        public static async Task<JobConfig> GetJobConfigAsync(Guid id)
        {
            var command = await DataPortal.ExecuteAsync(new CommandGetJobConfig(id));
            return command.Result;
        }

        [Serializable]
        private class CommandGetJobConfig : CslaCommandBase<CommandGetJobConfig>
        {
            public Guid Id { get; private set; }
            public JobConfig Result { get; private set; }

            public CommandGetJobConfig(Guid id) { Id = id; }
            /// <summary>
            /// The parameterless constructor lets the data portal create the command when it is
            /// rebuilt.
            /// </summary>
            public CommandGetJobConfig() { }

            protected override void DataPortal_Execute()
            {
                using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Copies Id into a local, so the query expression captures a plain value
                    // instead of the command's property.
                    var id = Id;
                    // Uses the same projection as the job lists, so configs and list items are
                    // built from identical columns.
                    var dto = JobInfoDto.Query(context.JobBases.Where(j => j.Id == id)).FirstOrDefault();
                    if (dto == null)
                        throw new InvalidOperationException(string.Format(StringsScb.ObjectNotFound, StringsScb.Job, Id));
                    Result = new JobConfig(dto);
                }
            }
        }
    }
}

/*
 * Holds a read-only snapshot of the folder paths and drive mappings for one project and,
 * optionally, one of its jobs. The static getters send a private CSLA command through the data
 * portal. Its DataPortal_Execute reads the project row and its base row, and reads the job rows
 * only when a job id is given. It then calls one of the two constructors. The longer constructor
 * chains to the shorter one, so the project folder path already exists when the job folder path is
 * resolved against it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// ProjectJobPathConfig object.
    /// </summary>
    [Serializable]
    public class ProjectJobPathConfig
    {
        #region Properties

        public Guid ProjectId { get; private set; }
        public string ProjectNumber { get; private set; }
        public string ProjectName { get; private set; }
        public string ProjectInternalName { get; private set; }
        public string ProjectNumberAndName { get; private set; }
        public string ProjectFolderPath { get; private set; }

        public bool MapProjectDrive { get; private set; }

        public string ProjectDriveLetter { get; private set; }

        public string ProjectDrive { get; private set; }
        public string ProjectDriveLabel { get; private set; }

        public string ServerFolderPath { get; private set; }

        public bool MapServerDrive { get; private set; }

        public string ServerDriveLetter { get; private set; }
        public string ServerDrive { get; private set; }
        public string ServerDriveLabel { get; private set; }

        public string StandardsFolderPath { get; private set; }

        public bool MapStandardsDrive { get; private set; }

        public string StandardsDriveLetter { get; private set; }
        public string StandardsDrive { get; private set; }
        public string StandardsDriveLabel { get; private set; }
        public Guid JobId { get; private set; }
        public string JobNumber { get; private set; }
        public string JobName { get; private set; }
        public string JobInternalName { get; private set; }
        public string JobNumberAndName { get; private set; }
        public string JobFolderPath { get; private set; }

        public bool MapJobDrive { get; private set; }

        public string JobDriveLetter { get; private set; }
        public string JobsFolder { get; private set; }
        public string JobDrive { get; private set; }
        public string JobDriveLabel { get; private set; }

        /// <summary>
        /// True when at least one of the four drive mapping flags is set, so a caller can check
        /// this once instead of testing each drive.
        /// </summary>
        public bool MapAnyDrives => MapProjectDrive || MapServerDrive || MapStandardsDrive || MapJobDrive;

        #endregion

        #region Methods

        /// <summary>
        /// Recomputes ProjectNumberAndName from the current number, name and internal name, with
        /// the same false first argument the constructor passes.
        /// </summary>
        private void SetProjectNumberAndName()
        {
            ProjectNumberAndName = ProjectBase.GetNumberAndName(false, ProjectNumber, ProjectName,
                ProjectInternalName);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Project-only constructor. Job text fields become empty strings rather than null, and
        /// JobId keeps its default Guid.Empty. The assignment order matters because the standards
        /// path is resolved against ProjectFolderPath.
        /// </summary>
        public ProjectJobPathConfig(Guid projectId, string projectNumber, string projectName,
            string projectInternalName, FolderTypeAF projectFolderType, string projectFolder, bool mapProjectDrive,
            string projectDriveLetter, string projectDriveLabel, FolderTypeAF serverFolderType, string serverFolder,
            bool mapServerDrive, string serverDriveLetter, string serverDriveLabel, FolderTypeAPF standardsFolderType,
            string standardsFolder, bool mapStandardsDrive, string standardsDriveLetter, string standardsDriveLabel,
            bool mapJobDrive, string jobDriveLetter, string jobsFolder)
        {
            ProjectId = projectId;
            ProjectNumber = projectNumber;
            ProjectName = projectName;
            ProjectInternalName = projectInternalName;
            ProjectNumberAndName = ProjectBase.GetNumberAndName(false, projectNumber, projectName, projectInternalName);

            ProjectFolderPath = projectFolderType.GetPath(projectFolder);
            MapProjectDrive = mapProjectDrive;
            ProjectDriveLetter = projectDriveLetter;
            // Each drive string is derived from its mapping flag and letter, both assigned just
            // above. The server, standards and job drives below follow the same pattern.
            ProjectDrive = PathHelper.FormatMappedDrive(MapProjectDrive, ProjectDriveLetter);
            ProjectDriveLabel = projectDriveLabel;

            ServerFolderPath = serverFolderType.GetPath(serverFolder);
            MapServerDrive = mapServerDrive;
            ServerDriveLetter = serverDriveLetter;
            ServerDrive = PathHelper.FormatMappedDrive(MapServerDrive, ServerDriveLetter);
            ServerDriveLabel = serverDriveLabel;

            // Unlike the project and server folder types, the standards type also receives
            // ProjectFolderPath. That value must already be set, so this line has to stay after
            // the project block.
            StandardsFolderPath = standardsFolderType.GetPath(standardsFolder, ProjectFolderPath);
            MapStandardsDrive = mapStandardsDrive;
            StandardsDriveLetter = standardsDriveLetter;
            StandardsDrive = PathHelper.FormatMappedDrive(MapStandardsDrive, StandardsDriveLetter);
            StandardsDriveLabel = standardsDriveLabel;

            MapJobDrive = mapJobDrive;
            JobDriveLetter = jobDriveLetter;
            JobDrive = PathHelper.FormatMappedDrive(MapJobDrive, JobDriveLetter);
            JobsFolder = jobsFolder;

            // Empty strings mean code reading a project-only config gets "" instead of null for
            // every job text property.
            JobNumber = string.Empty;
            JobName = string.Empty;
            JobInternalName = string.Empty;
            JobNumberAndName = string.Empty;
            JobFolderPath = string.Empty;
            JobDriveLabel = string.Empty;
        }

        /// <summary>
        /// Job constructor. It passes every project argument except jobDriveLabel to the shorter
        /// constructor, then overwrites the empty job fields. The job label is applied afterwards
        /// because the shorter constructor does not take it.
        /// </summary>
        public ProjectJobPathConfig(Guid projectId, string projectNumber, string projectName,
            string projectInternalName, FolderTypeAF projectFolderType, string projectFolder, bool mapProjectDrive,
            string projectDriveLetter, string projectDriveLabel, FolderTypeAF serverFolderType, string serverFolder,
            bool mapServerDrive, string serverDriveLetter, string serverDriveLabel, FolderTypeAPF standardsFolderType,
            string standardsFolder, bool mapStandardsDrive, string standardsDriveLetter, string standardsDriveLabel,
            bool mapJobDrive, string jobDriveLetter, string jobDriveLabel, string jobsFolder,
            Guid jobId, string jobNumber, string jobName,
            string jobInternalName, FolderTypeARF jobFolderType, string jobFolder) : this(projectId, projectNumber, projectName, projectInternalName, projectFolderType, projectFolder, mapProjectDrive,
            projectDriveLetter, projectDriveLabel, serverFolderType, serverFolder, mapServerDrive, serverDriveLetter,
            serverDriveLabel, standardsFolderType, standardsFolder, mapStandardsDrive,
            standardsDriveLetter, standardsDriveLabel, mapJobDrive, jobDriveLetter, jobsFolder)
        {
            JobId = jobId;
            JobNumber = jobNumber;
            JobName = jobName;
            JobInternalName = jobInternalName;
            JobNumberAndName = JobBase.GetNumberAndName(false, JobNumber, JobName, JobInternalName);
            // The jobs folder sits under the project folder. For example, "D:\P1" combined with
            // "Jobs" gives "D:\P1\Jobs". If jobsFolder is itself a rooted path, Path.Combine
            // returns it unchanged, and a null argument throws.
            var jobsFolderPath = System.IO.Path.Combine(ProjectFolderPath, jobsFolder);
            // The job folder is resolved by its folder type relative to the jobs folder path built
            // on the previous line.
            JobFolderPath = jobFolderType.GetPath(jobFolder, jobsFolderPath);
            JobDriveLabel = jobDriveLabel;
        }

        #endregion

        #region Csla Commands

        /// <summary>
        /// Gets and returns the path configuration of a project and job.
        /// </summary>
        /// <param name="projectId"></param>
        public static ProjectJobPathConfig GetProjectJobPathConfig(Guid projectId, Guid jobId) =>
            CommandGetProjectJobPathConfig.Execute(projectId, jobId);

        /// <summary>
        /// Gets and returns the path configuration of a project and job.
        /// </summary>
        /// <param name="projectId"></param>
        public static async Task<ProjectJobPathConfig> GetProjectJobPathConfigAsync(Guid projectId, Guid jobId) =>
            await CommandGetProjectJobPathConfig.ExecuteAsync(projectId, jobId);

        /// <summary>
        /// Serializable command that carries the two ids to the data portal and returns the built
        /// config in Result.
        /// </summary>
        [Serializable]
        private class CommandGetProjectJobPathConfig : CslaCommandBase<CommandGetProjectJobPathConfig>
        {
            #region Factory Methods

            /// <summary>
            /// Gets and returns the path configuration of a project and job.
            /// </summary>
            /// <param name="projectId"></param>
            public static ProjectJobPathConfig Execute(Guid projectId, Guid jobId)
            {
                // DataPortal.Execute returns the command after it has run, which may be a
                // different instance. That is why cmd is reassigned before Result is read.
                var cmd = new CommandGetProjectJobPathConfig(projectId, jobId);
                cmd = DataPortal.Execute(cmd);
                return cmd.Result;
            }

            /// <summary>
            /// Gets and returns the path configuration of a project and job.
            /// </summary>
            /// <param name="projectId"></param>
            public static async Task<ProjectJobPathConfig> ExecuteAsync(Guid projectId, Guid jobId)
            {
                var cmd = new CommandGetProjectJobPathConfig(projectId, jobId);
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }

            #endregion

            /// <summary>
            /// Criteria copied in by Create. An empty JobId selects the project-only path in
            /// DataPortal_Execute.
            /// </summary>
            public Guid ProjectId { get; private set; }
            public Guid JobId { get; private set; }

            public ProjectJobPathConfig Result { get; private set; }

            private void Create(Guid projectId, Guid jobId)
            {
                ProjectId = projectId;
                JobId = jobId;
            }

            #region Constructors

            private CommandGetProjectJobPathConfig(Guid projectId, Guid jobId)
            {
                Create(projectId, jobId);
            }

            // Required for DataPortal.ExecuteAsync();
            public CommandGetProjectJobPathConfig()
            {
            }

            #endregion

            #region Data Access

            /// <summary>
            /// The project's folders and drives, with the job's when a job id is given.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                // A new context is opened for each execution and disposed when the using block
                // ends.
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Single throws when the project or its own row is missing.
                    var p = (from x in ctx.Projects
                             where x.Id == ProjectId
                             let b = x.ProjectBase
                             select new { x, b.Number, b.Name, b.InternalName, b.FolderType, b.Folder, b.JobsFolder }).Single();
                    // The project row supplies the drive, server and standards settings. Number,
                    // name, folder and jobs folder come from its base row, selected above.
                    var d = p.x;
                    // With no job id, only the project query runs and the shorter constructor is
                    // used.
                    if (JobId.IsEmpty())
                    {
                        // The stored folder types are cast to the enum types each constructor
                        // expects.
                        Result = new ProjectJobPathConfig(ProjectId, p.Number, p.Name, p.InternalName,
                            (FolderTypeAF)p.FolderType, p.Folder, d.MapProjectDrive, d.ProjectDriveLetter, d.ProjectDriveLabel,
                            (FolderTypeAF)d.ServerFolderType, d.ServerFolder, d.MapServerDrive, d.ServerDriveLetter, d.ServerDriveLabel,
                            (FolderTypeAPF)d.StandardsFolderType, d.StandardsFolder, d.MapStandardsDrive, d.StandardsDriveLetter, d.StandardsDriveLabel,
                            d.MapJobDrive, d.JobDriveLetter, p.JobsFolder);
                        // Returning here skips the job query entirely.
                        return;
                    }

                    // Single throws when the job is not one of the project's.
                    var j = (from x in ctx.JobBases
                             where x.Id == JobId && x.ProjectId == ProjectId
                             join y in ctx.Jobs on x.Id equals y.Id into ys
                             from y in ys.DefaultIfEmpty()
                             select new { x.Number, x.Name, x.InternalName, x.FolderType, x.Folder, y.DriveLabel }).Single();
                    // The Jobs row is joined as optional, so DriveLabel can be null when that row
                    // is absent. The ?? below turns that null into an empty label.
                    Result = new ProjectJobPathConfig(ProjectId, p.Number, p.Name, p.InternalName,
                        (FolderTypeAF)p.FolderType, p.Folder, d.MapProjectDrive, d.ProjectDriveLetter, d.ProjectDriveLabel,
                        (FolderTypeAF)d.ServerFolderType, d.ServerFolder, d.MapServerDrive, d.ServerDriveLetter, d.ServerDriveLabel,
                        (FolderTypeAPF)d.StandardsFolderType, d.StandardsFolder, d.MapStandardsDrive, d.StandardsDriveLetter, d.StandardsDriveLabel,
                        d.MapJobDrive, d.JobDriveLetter, j.DriveLabel ?? string.Empty, p.JobsFolder,
                        JobId, j.Number, j.Name, j.InternalName, (FolderTypeARF)j.FolderType, j.Folder);
                }
            }

            #endregion
        }

        #endregion
    }
}

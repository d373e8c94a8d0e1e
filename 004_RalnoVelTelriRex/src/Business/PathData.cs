using System;
using System.IO;
using Dravidor.Cooperative.Business;
using Dravidor.Business;
using Csla;
using Dravidor.Business.Csla;
using System.Runtime.CompilerServices;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Project paths extended with the job drive and folder settings for one job.
    /// </summary>
    [Serializable]
    public class PathData : PathDataProject
    {
        public Guid JobId { get; private set; }
        public bool MapJobDrive { get; private set; }
        public string JobDrive { get; private set; }
        public string JobsFolder { get; private set; }
        public FolderTypeARF JobFolderType { get; private set; }
        public string JobFolder { get; private set; }
        public string JobFolderPath { get; private set; }

        /// <summary>
        /// The mapped job drive wins only when requested, mapping is on, this is the job currently
        /// set in settings, and the drive exists.
        /// </summary>
        public string GetJobFolderPath(bool useMappedDriveIfCurrentJob, bool useMappedProjectDriveIfCurrentProject)
        {
            if (useMappedDriveIfCurrentJob && this.MapJobDrive)
            {
                var cfg = CtSettings.Default;
                var currentJobId = cfg.JobId;
                if (this.JobId == currentJobId && Directory.Exists(JobDrive))
                    return JobDrive;
            }

            // Otherwise the job folder is rebuilt under the project folder, which may itself be a
            // mapped drive, plus the jobs folder.
            if (useMappedProjectDriveIfCurrentProject)
            {
                var pf = this.GetProjectFolderPath(true);
                var jf = Path.Combine(pf, JobsFolder);

                var jfp = JobFolderType.GetPath(JobFolder, jf);
                return jfp;
            }
            else
                return JobFolderPath;
        }

        /// <summary>
        /// Resolves a path against both the mapped project folder and the mapped job folder,
        /// letting the folder type choose which one applies.
        /// </summary>
        public string GetPath(FolderTypeAPJ folderType, string path)
        {
            var mpfp = this.GetProjectFolderPath(true);
            var mjfp = this.GetJobFolderPath(true, true);
            return folderType.GetPath(path, mpfp, mjfp);
        }

        public PathData(Guid projectId, bool mapProjectDrive, string projectDriveLetter, FolderTypeAF projectFolderType, string projectFolder
            , Guid jobId, bool mapJobDrive, string jobDriveLetter, string jobsFolder, FolderTypeARF jobFolderType, string jobFolder)
            : base(projectId, mapProjectDrive, projectDriveLetter, projectFolderType, projectFolder)
        {
            this.JobId = jobId;
            this.MapJobDrive = mapJobDrive;
            this.JobDrive = PathHelper.FormatMappedDrive(mapJobDrive, jobDriveLetter);
            this.JobsFolder = jobsFolder;

            this.JobFolderType = jobFolderType;
            this.JobFolder = jobFolder;
            // The job folder path here is resolved against the project folder path, not the jobs
            // folder.
            this.JobFolderPath = JobFolderType.GetPath(JobFolder, this.ProjectFolderPath);
        }

        /// <summary>
        /// Takes the precomputed job folder path from the job config instead of deriving it.
        /// </summary>
        public PathData(IProjectConfig project, IJobConfig job)
            : base(project)
        {
            this.JobId = job.Id;
            this.MapJobDrive = project.MapJobDrive;
            this.JobDrive = project.JobDrive;
            this.JobsFolder = project.JobsFolder;
            
            this.JobFolderType = job.FolderType;
            this.JobFolder = job.Folder;
            this.JobFolderPath = job.FolderPath;
        }

        public static PathData GetPathData(Guid jobId)
        {
            return CommandGetPathData.Execute(jobId);
        }

        [Serializable]
        class CommandGetPathData : CslaCommandBase<CommandGetPathData>
        {
            public static PathData Execute(Guid jobId)
            {
                var p = new CommandGetPathData(jobId);
                p = DataPortal.Execute(p);
                return p.Result;
            }

            public Guid JobId { get; private set; }
            public PathData Result { get; private set; }

            #region Constructors

            public CommandGetPathData()
            {
            }

            private CommandGetPathData(Guid jobId) { Create(jobId); }

            private void Create(Guid jobId)
            {
                this.JobId = jobId;
            }

            #endregion

            #region DataPortal

            /// <summary>
            /// The default folder type is set to LocationUnknown before the lookup so folders
            /// without a type resolve to that.
            /// </summary>
            [Execute]
            private void DataPortal_Execute()
            {
                using (var appCtx = Context.Create())
                {
                    var appCfg = AppConfiguration.Get();
                    appCfg.DefaultFolderType = FolderTypeARF.LocationUnknown;

                    var dto = appCtx.CtbLogic.GetPathData(this.JobId);

                    // Null folder types in the row become 0 before the enum casts.
                    var po = new PathData(dto.ProjectId, dto.MapProjectDrive
                            , dto.ProjectDriveLetter, (FolderTypeAF)(dto.ProjectFolderType ?? 0), dto.ProjectFolder
                            , dto.JobId, dto.MapJobDrive, dto.JobDriveLetter, dto.JobsFolder
                            , (FolderTypeARF)(dto.JobFolderType ?? 0), dto.JobFolder
                            );

                    this.Result = po;
                }
            }

            #endregion
        }

    }
}

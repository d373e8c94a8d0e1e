/*
 * Holds the resolved folder paths of one job together with its project's settings, including
 * mapped drive letters, and can rebuild a job or file path against mapped drives. Instances come
 * either from project and job configuration objects or from a database query. That query joins
 * jobs to projects and feeds the raw columns to the long constructor, which computes JobFolderPath
 * from the project folder. GetPathData wraps the query in a CSLA command, so the lookup goes
 * through the data portal.
 */
using System;
using System.IO;
using System.Linq;
using Dravidor.Cooperative.Business;
using Dravidor.Business;
using Csla;
using Dravidor.Business.Csla;
using System.Runtime.CompilerServices;

namespace RalnoVel.TelriRex.Business
{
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
        /// Tries three sources in order. The mapped job drive is used only when the caller allows
        /// it, the job maps a drive, it is the current job in CtSettings and the drive exists. Next
        /// comes a path rebuilt from the mapped project folder plus JobsFolder. Last comes the
        /// stored JobFolderPath.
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

            if (useMappedProjectDriveIfCurrentProject)
            {
                // The project folder path is asked for with mapping enabled, so a mapped project
                // drive replaces the stored project folder when the base class allows it.
                var pf = this.GetProjectFolderPath(true);
                var jf = Path.Combine(pf, JobsFolder);

                var jfp = JobFolderType.GetPath(JobFolder, jf);
                return jfp;
            }
            else
                return JobFolderPath;
        }

        /// <summary>
        /// Resolves a path of the given folder type against both the mapped project folder and the
        /// mapped job folder, so project-relative and job-relative inputs end up on the same drives
        /// that GetJobFolderPath would choose.
        /// </summary>
        public string GetPath(FolderTypeAPJ folderType, string path)
        {
            var mappedProjectFolderPath = this.GetProjectFolderPath(true);
            var mappedJobFolderPath = this.GetJobFolderPath(true, true);
            return folderType.GetPath(path, mappedProjectFolderPath, mappedJobFolderPath);
        }

        public PathData(Guid projectId, bool mapProjectDrive, string projectDriveLetter, FolderTypeAF projectFolderType, string projectFolder
            , Guid jobId, bool mapJobDrive, string jobDriveLetter, string jobsFolder, FolderTypeARF jobFolderType, string jobFolder)
            : base(projectId, mapProjectDrive, projectDriveLetter, projectFolderType, projectFolder)
        {
            this.JobId = jobId;
            this.MapJobDrive = mapJobDrive;
            // JobDrive holds the formatted drive from PathHelper rather than the raw letter.
            this.JobDrive = PathHelper.FormatMappedDrive(mapJobDrive, jobDriveLetter);
            this.JobsFolder = jobsFolder;

            this.JobFolderType = jobFolderType;
            this.JobFolder = jobFolder;
            // The job folder path here is resolved against the project folder path plus the jobs
            // folder.
            this.JobFolderPath = JobFolderType.GetPath(JobFolder, Path.Combine(this.ProjectFolderPath, JobsFolder ?? string.Empty));
        }

        /// <summary>
        /// Takes JobFolderPath already resolved from the job configuration, where the other
        /// constructor computes it.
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

        /// <summary>
        /// The path data of the given jobs, read with their projects' drive settings in one
        /// query; null folder types become 0 (Absolute).
        /// </summary>
        internal static PathData[] Load(RalnoVel.TelriRex.DalEf.EfDbContext ctx, IQueryable<Dravidor.Cooperative.DalEf.JobBase> jobs)
        {
            // The into/DefaultIfEmpty pair is a left outer join, so a job with no matching
            // Projects row still produces a row. Its drive settings are then null and become false
            // or empty below.
            var rows = (from j in jobs
                        join p in ctx.Projects on j.ProjectId equals p.Id into ps
                        from p in ps.DefaultIfEmpty()
                        select new
                        {
                            j.ProjectId,
                            MapProjectDrive = (bool?)p.MapProjectDrive,
                            ProjectDriveLetter = p.ProjectDriveLetter,
                            ProjectFolderType = (byte?)j.ProjectBase.FolderType,
                            ProjectFolder = j.ProjectBase.Folder,
                            JobId = j.Id,
                            MapJobDrive = (bool?)p.MapJobDrive,
                            JobDriveLetter = p.JobDriveLetter,
                            JobsFolder = j.ProjectBase.JobsFolder,
                            JobFolderType = (byte?)j.FolderType,
                            JobFolder = j.Folder,
                        }).ToArray();
            // ToArray has already run the query, so the PathData constructors execute in memory on
            // the materialized rows.
            return rows.Select(r => new PathData(r.ProjectId, r.MapProjectDrive ?? false
                    , r.ProjectDriveLetter ?? string.Empty, (FolderTypeAF)(r.ProjectFolderType ?? 0), r.ProjectFolder ?? string.Empty
                    , r.JobId, r.MapJobDrive ?? false, r.JobDriveLetter ?? string.Empty, r.JobsFolder ?? string.Empty
                    , (FolderTypeARF)(r.JobFolderType ?? 0), r.JobFolder ?? string.Empty)).ToArray();
        }

        /// <summary>
        /// Round-trips through the CSLA data portal and throws InvalidOperationException when the
        /// job id matches no job.
        /// </summary>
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
                // DataPortal.Execute returns the command object after DataPortal_Execute has run,
                // and Result is read from that returned object.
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
            /// Reads the job's project and folder settings in one query; null folder types in the
            /// row become 0 (Absolute) before the enum casts.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    var dto = Load(ctx, ctx.JobBases.Where(j => j.Id == this.JobId)).FirstOrDefault();
                    if (dto == null)
                        throw new InvalidOperationException("No job with id " + this.JobId + ".");

                    this.Result = dto;
                }
            }

            #endregion
        }

    }
}

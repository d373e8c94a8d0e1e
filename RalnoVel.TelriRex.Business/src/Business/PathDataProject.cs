/*
 * Holds where a project's files live and resolves relative paths against that folder. A project
 * may be set to map a drive. The mapped drive path replaces the stored folder only for the project
 * that is current in CtSettings, and only while that directory exists; in every other case the
 * stored folder path is used. Instances are built from explicit values, from an IProjectConfig, or
 * by GetPathDataProject, which runs a CSLA command through the data portal to read the
 * ProjectBases row left-joined to Projects. IPathDataParent and IPathDataOwner expose the same id
 * and stored folder.
 */
using System;
using System.Linq;
using RalnoVel.TelriRex.DalEf;
using System.IO;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class PathDataProject : IPathDataParent, IPathDataOwner
    {
        public Guid ProjectId { get; private set; }
        public bool MapProjectDrive { get; private set; }
        public string ProjectDrive { get; private set; }
        public string ProjectFolderPath { get; private set; }

        /// <summary>
        /// Both interfaces see the stored folder path, never the mapped drive path.
        /// </summary>
        Guid IPathDataParent.ParentId => ProjectId;
        string IPathDataParent.ParentFolderPath => ProjectFolderPath;
        Guid IPathDataOwner.OwnerId => ProjectId;
        string IPathDataOwner.OwnerFolder => ProjectFolderPath;

        public string GetProjectFolderPath(bool useMappedDriveIfCurrentProject)
        {
            return GetProjectFolderPath(ProjectId, useMappedDriveIfCurrentProject, MapProjectDrive, ProjectDrive, ProjectFolderPath);
        }

        /// <summary>
        /// Returns projectDrivePath only when all of these hold: the caller asks for it, mapping is
        /// on, projectId equals CtSettings.Default.ProjectId, and the directory exists. An
        /// exception during these checks falls back to projectFolderPath. For example, any project
        /// other than the current one gets projectFolderPath even with mapping on.
        /// </summary>
        public static string GetProjectFolderPath(Guid projectId, bool useMappedDriveIfCurrentProject, bool mapProjectDrive, string projectDrivePath, string projectFolderPath)
        {
            if (useMappedDriveIfCurrentProject & mapProjectDrive)
            {
                try
                {
                    if (projectId == CtSettings.Default.ProjectId)
                    {
                        if (Directory.Exists(projectDrivePath))
                            return projectDrivePath;
                    }
                }
                catch { }
            }
            return projectFolderPath;
        }

        /// <summary>
        /// Returns true if the full path of fileName can be broken into part inside and part outside project folder. If so, relativePath is returned. 
        /// </summary>
        public bool TryScanForRelativePath(string fileName, out string relativePath)
        {
            // Starts as the input, so the caller gets the unchanged name back when no relative
            // path is found or the scan throws.
            relativePath = fileName;
            string projectFolderPath = GetProjectFolderPath(true);
            try
            {
                var folderTypeAp = FolderTypeAP.Absolute;
                // Scans against both the mapped-or-stored path and the stored folder, so a file
                // reached either way can be made relative. The fileName variable is reused to
                // receive the relative part.
                var result = FolderTypeAPExtensions.ScanForRelativePath(fileName, projectFolderPath, ProjectFolderPath, out folderTypeAp, out fileName);
                if (result)
                {
                    relativePath = fileName;
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        public string GetFolderPath(string path)
        {
            var projectFolderPath = GetProjectFolderPath(true);
            // A null or blank path means the project folder itself.
            if (path == null) return projectFolderPath;
            path = path.Trim();
            if (path == string.Empty)
                return projectFolderPath;
            return FolderTypeAP.Project.GetPath(path, projectFolderPath);
        }

        public string GetFilePath(string path)
        {
            // Unlike GetFolderPath, a missing path yields an empty string rather than the project
            // folder, and a rooted path is returned unchanged.
            if (path == null) return string.Empty;
            path = path.Trim();
            if (path == string.Empty)
                return string.Empty;
            if (Path.IsPathRooted(path))
                return path;
            var projectFolderPath = GetProjectFolderPath(true);
            return FolderTypeAP.Project.GetPath( path, projectFolderPath);
        }

        public PathDataProject(Guid projectId, FolderTypeAF projectFolderType, string projectFolder)
        {
            ProjectId = projectId;
            // No mapping by default. The five-argument constructor chains here and then overwrites
            // both drive fields.
            MapProjectDrive = false;
            ProjectDrive = string.Empty;
            ProjectFolderPath = projectFolderType.GetPath(projectFolder);
        }

        public PathDataProject(Guid projectId, bool mapProjectDrive, string projectDriveLetter, FolderTypeAF projectFolderType, string projectFolder)
            : this(projectId, projectFolderType, projectFolder)
        {
            MapProjectDrive = mapProjectDrive;
            // The stored drive path is whatever PathHelper.FormatMappedDrive builds from the flag
            // and the letter.
            ProjectDrive = PathHelper.FormatMappedDrive(mapProjectDrive, projectDriveLetter);
        }

        /// <summary>
        /// Copies the folder and drive values as the config supplies them, without passing the
        /// folder through FolderTypeAF.GetPath.
        /// </summary>
        public PathDataProject(IProjectConfig project)
        {
            ProjectId = project.Id;
            MapProjectDrive = project.MapProjectDrive;
            ProjectDrive = project.ProjectDrive;
            ProjectFolderPath = project.FolderPath;
        }

        #region Data Access

        public static PathDataProject GetPathDataProject(Guid projectId)
        {
            return CommandGetPathDataProject.Execute(projectId);
        }

        [Serializable]
        private class CommandGetPathDataProject : CslaCommandBase<CommandGetPathDataProject>
        {
            #region Static

            /// <summary>
            /// DataPortal.Execute returns the command after DataPortal_Execute has run, so Result
            /// must be read from the returned instance, not from the one built here.
            /// </summary>
            public static PathDataProject Execute(Guid projectId)
            {
                CommandGetPathDataProject command = new CommandGetPathDataProject(projectId);
                command = DataPortal.Execute(command);
                return command.Result;
            }

            #endregion

            #region Properties

            /// <summary>
            /// Travels with the command so DataPortal_Execute knows which project to read.
            /// </summary>
            public Guid ProjectId { get; private set; }

            public PathDataProject Result { get; private set; }

            #endregion

            #region Create

            void Create(Guid projectId)
            {
                ProjectId = projectId;
            }

            #endregion

            #region Constructors

            private CommandGetPathDataProject(Guid projectId)
            {
                Create(projectId);
            }

            public CommandGetPathDataProject() { }
            #endregion

            #region Data Access

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Single throws when no project has this id; a project without its own row
                    // maps no drive.
                    var r = (from b in ctx.ProjectBases
                             where b.Id == ProjectId
                             join p in ctx.Projects on b.Id equals p.Id into ps
                             from p in ps.DefaultIfEmpty()
                             select new { b.FolderType, b.Folder, MapProjectDrive = (bool?)p.MapProjectDrive, p.ProjectDriveLetter }).Single();
                    // When there is no Projects row, MapProjectDrive and the letter come back null
                    // and are treated as false and empty.
                    Result = new PathDataProject(ProjectId, r.MapProjectDrive ?? false, r.ProjectDriveLetter ?? string.Empty,
                        (FolderTypeAF)r.FolderType, r.Folder);
                }
            }

            #endregion
        }
        #endregion

    }
}

/*
 * Extends the parent-path lookup for a project with a mapped drive, so a file name can be made
 * relative against the project folder as well as the parent folder.
 */
using System;
using Dravidor.Cooperative.Business;
using Csla;
using Dravidor.Business.Csla;
using System.Runtime.CompilerServices;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class PathDataParentProject : PathDataParent
    {
        #region Lookup data from sql

        public Guid ProjectId { get; private set; }
        public bool MapProjectDrive { get; private set; }
        public string ProjectDriveParentFolderPath { get; private set; }

        #endregion

        #region Constructors

        public PathDataParentProject(Guid parentId, string parentFolderPath, Guid projectId, bool mapProjectDrive, string projectDriveParentFolderPath)
            : base(parentId, parentFolderPath)
        {
            this.ProjectId = projectId;
            this.MapProjectDrive = mapProjectDrive;
            this.ProjectDriveParentFolderPath = projectDriveParentFolderPath;
        }

        #endregion

        /// <summary>
        /// The project folder path is computed outside the try block, so an exception there reaches
        /// the caller, while an exception from the scan itself is swallowed and gives false with
        /// the file name unchanged.
        /// </summary>
        public override bool TryScanForRelativePath(string fileName, out string relativePath)
        {
            relativePath = fileName;

            // Mapping is requested, so the project folder can resolve to the mapped drive path
            // given at construction.
            var pfp = PathDataProject.GetProjectFolderPath(ProjectId, true, MapProjectDrive, ProjectDriveParentFolderPath, ParentFolderPath);

            try
            {
                FolderTypeAP folderType = 0;
                String rp;
                bool exists = fileName.ScanForRelativePath(pfp, this.ParentFolderPath, out folderType, out rp);
                if (exists)
                {
                    relativePath = rp;
                    return true;
                }
            }
            catch
            { }

            return false;
        }
    }
}

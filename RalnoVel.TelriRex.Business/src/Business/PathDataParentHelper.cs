/*
 * Chooses which parent-path object to build for an owner. The project-aware variant is picked only
 * for project owners whose project drive is mapped, so scans can also match paths on that drive.
 * Every other case gets the plain PathDataParent.
 */
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using System;
using System.IO;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public static class PathDataParentHelper
    {
        /// <summary>
        /// For a project owner with a site-folder-relative parent and a mapped project drive, the
        /// site folder part of parentFolder is joined onto the formatted project drive. This gives
        /// the parent's location as seen through the mapped drive.
        /// </summary>
        public static IPathDataParent NewPathDataParent(OwnerType ownerType, Guid ownerId, bool mapProjectDrive, string projectDriveLetter
          , Guid parentId, string parentFolderPath, FolderTypeARF parentFolderType, string parentFolder)
        {
            IPathDataParent p;
            if ((ownerType == OwnerType.Project && parentFolderType == FolderTypeARF.SiteFolderRelative) && mapProjectDrive)
            {
                string psn;
                String psf;
                // Splits the stored folder into a site folder name and the folder beneath it; only
                // the folder part is combined with the drive.
                FolderEditor.LoadSiteFolderNameAndFolder(parentFolder, out psn, out psf);
                var pdl = PathHelper.FormatMappedDrive(mapProjectDrive, projectDriveLetter);
                var projectDriveParentFolderPath = Path.Combine(pdl, psf);
                p = new PathDataParentProject(parentId, parentFolderPath, ownerId, mapProjectDrive, projectDriveParentFolderPath);
            }
            else
                p = new PathDataParent(parentId, parentFolderPath);
            return p;
        }

        /// <summary>
        /// Uses the owner as the parent, so the owner id serves as both parent id and project id,
        /// and the formatted project drive root is the drive-side parent path.
        /// </summary>
        public static IPathDataParent NewPathDataParent(OwnerType ownerType, Guid ownerId, bool mapProjectDrive, string projectDriveLetter, string ownerFolderPath)
        {
            if (ownerFolderPath == null)
                ownerFolderPath = string.Empty;

            IPathDataParent p;
            if (ownerType == OwnerType.Project && mapProjectDrive)
            {
                var pdl = PathHelper.FormatMappedDrive(mapProjectDrive, projectDriveLetter);
                p = new PathDataParentProject(ownerId, ownerFolderPath, ownerId, mapProjectDrive, pdl);
            }
            else
                p = new PathDataParent(ownerId, ownerFolderPath);
            return p;
        }
    }
}

/*
 * Read-only counterpart of CtOwnedFolderBase that keeps the item's folder type, folder text and
 * resolved path as plain values. Each route in ends in SetOwnerValues: FetchDto,
 * OnOwnedFolderBaseSaved with an edited item, and each owner's saved handler. SetOwnerValues
 * recomputes FolderPath from FolderType and Folder against the owner's folder and rebuilds
 * PathDataParent. FolderType and Folder must therefore be set before it runs.
 */
using System;
using System.Linq.Expressions;
using System.Xml.Linq;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public abstract class CtOwnedFolderInfoBase<T> : CtOwnedInfoBase<T>, IOwnedFolder where T : CtOwnedFolderInfoBase<T>
    {
        public static readonly PropertyInfo<FolderTypeARF> FolderTypeProperty = RP<FolderTypeARF>(p => p.FolderType, StringsCtb.FolderType);
        public bool MapProjectDrive { get; protected set; }
        public string ProjectDriveLetter { get; protected set; }
        public string FolderPath { get; protected set; }
        public FolderTypeARF FolderType { get; protected set; }
        public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, StringsBiz.Folder);
        public static readonly PropertyInfo<string> FolderPathProperty = RP<string>(p => p.FolderPath, StringsBiz.Folder);
        public string Folder { get; protected set; }
        public IPathDataParent PathDataParent { get; private set;  }

        protected void SetOwnerValues(bool mapProjectDrive, string projectDriveLetter, string ownerFolderPath)
        {
            MapProjectDrive = mapProjectDrive;
            ProjectDriveLetter = projectDriveLetter;
            FolderPath = FolderType.GetPath(Folder, ownerFolderPath);
            PathDataParent = PathDataParentHelper.NewPathDataParent(OwnerType, OwnerId, MapProjectDrive, ProjectDriveLetter, ownerFolderPath);
        }

        /// <summary>
        /// The FolderPath copied from the instance is then replaced by SetOwnerValues, which
        /// recomputes it from the copied type and folder and the instance's OwnerFolder. Folder
        /// keeps the site-and-folder text form.
        /// </summary>
        protected void OnOwnedFolderBaseSaved<X>(X instance) where X : CtOwnedFolderBase<X>
        {
            OnOwnedBaseSaved(instance);
            FolderType = instance.FolderType;
            Folder = instance.Folder.SiteFolderNameSLASHFolder;
            FolderPath = instance.FolderPath;
            SetOwnerValues(instance.MapProjectDrive, instance.ProjectDriveLetter, instance.OwnerFolder);
        }

        public override bool OnProjectSaved(Project project)
        {
            if (!base.OnProjectSaved(project))
                return false;
            SetOwnerValues(project.MapProjectDrive, project.ProjectDriveLetter, project.FolderPath);
            return true;
        }

        public override bool OnCompanySaved(Company company)
        {
            if (!base.OnCompanySaved(company))
                return false;
            // Company and contact owners carry no drive mapping, so false and null are passed.
            SetOwnerValues(false, null, company.FolderPath);
            return true;
        }

        public override bool OnContactSaved(Contact contact)
        {
            if (!base.OnContactSaved(contact))
                return false;
            SetOwnerValues(false, null, contact.FolderPath);
            return true;
        }

        protected virtual void FetchDto(CtOwnedFolderInfoBaseDto dto)
        {
            base.FetchDto(dto);
            var ownerFolder = string.Empty;
            // Only the first owner id that is set, in project, company, contact order, supplies
            // the owner folder; if none is set it stays empty. SetOwnerValues then reads the drive
            // values straight from the dto, whatever the owner kind.
            if (dto.ProjectId != null)
            {
                MapProjectDrive = dto.MapProjectDrive;
                ProjectDriveLetter = dto.ProjectDriveLetter;
                ownerFolder = dto.ProjectFolderType.GetPath(dto.ProjectFolder);
            }
            else if (dto.CompanyId != null)
                ownerFolder = dto.CompanyFolderType.GetPath(dto.CompanyFolder);
            else if (dto.ContactId != null)
                ownerFolder = dto.ContactFolderType.GetPath(dto.ContactFolder);
            FolderType = dto.ThisFolderType;
            Folder = dto.ThisFolder;
            SetOwnerValues(dto.MapProjectDrive, dto.ProjectDriveLetter, ownerFolder);
            SetOwnerTypeSort();
        }
    }
}

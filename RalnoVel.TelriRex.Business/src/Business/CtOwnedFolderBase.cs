/*
 * Editable base for items owned by a project, company or contact that keep a folder, held in a
 * FolderEditor created on first read. The owner's folder path is kept as a PathDataParent. Create,
 * Fetch and the OnProjectSaved, OnCompanySaved and OnContactSaved handlers set or clear it, and
 * FolderPath, OwnerFolder and CanFolderTypeBeRelative all read it. Create picks a relative or
 * absolute folder type from whether the owner has a folder path. Fetch rebuilds both the parent
 * and the editor from stored values.
 */
using System;
using System.Linq.Expressions;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public abstract class CtOwnedFolderBase<T> : CtOwnedBase<T>, IOwnerFolder, IOwnedFolder where T : CtOwnedFolderBase<T>
    {
        #region Properties

        public static readonly PropertyInfo<FolderEditor> FolderProperty = RegisterProperty<FolderEditor>(p => p.Folder, StringsBiz.Folder, RelationshipTypes.LazyLoad);
        public FolderTypeARF FolderType => Folder.FolderTypeARF;
        string IOwnedFolder.Folder => Folder.SiteFolderNameSLASHFolder; // format: SITENAME/FOLDER
        public FolderEditor Folder
        {
            get
            {
                // With no editor loaded yet, one is created and stored with LoadProperty, so later
                // reads return that same instance. A non-empty OwnerFolder starts it as
                // FolderTypeARF.Absolute, while a null or empty one starts it as
                // FolderTypeAF.Absolute.
                if (!FieldManager.FieldExists(FolderProperty))
                {
                    FolderEditor fe = null;
                    var f = OwnerFolder;
                    if (!string.IsNullOrEmpty(f))
                        fe = FolderEditor.NewFolderEditor(FolderProperty, IsFolderRequired, FolderTypeARF.Absolute);
                    else
                        fe = FolderEditor.NewFolderEditor(FolderProperty, IsFolderRequired, FolderTypeAF.Absolute);
                    LoadProperty(FolderProperty, fe);
                }
                return GetProperty(FolderProperty);
            }
        }

        public static readonly PropertyInfo<bool> CanFolderTypeBeRelativeProperty = RP<bool>(p => p.CanFolderTypeBeRelative);
        public bool MapProjectDrive { get; protected set; }
        public string ProjectDriveLetter { get; protected set; }
        public IPathDataParent PathDataParent { get; protected set; }

        /// <summary>
        /// True only while an owner folder is known. The saved handlers set PathDataParent to null
        /// when the owner's folder path is empty, which makes this false, and then raise a change
        /// for this property.
        /// </summary>
        public bool CanFolderTypeBeRelative => PathDataParent != null;
        public static readonly PropertyInfo<bool> IsFolderAbsoluteProperty = RP<bool>(p => p.IsFolderAbsolute);
        public bool IsFolderAbsolute => FolderType.IsAbsolute();
        protected abstract bool IsFolderRequired { get; }
        public static readonly PropertyInfo<bool> IsFolderNotAbsoluteProperty = RP<bool>(p => p.IsFolderNotAbsolute);
        public bool IsFolderNotAbsolute => !FolderType.IsAbsolute();
        public static readonly PropertyInfo<string> FolderPathProperty = RP<string>(p => p.FolderPath, StringsBiz.Folder);
        public string FolderPath
        {
            get
            {
                // Three cases, in order. SiteFolderRelative resolves through the editor itself.
                // Any other non-absolute type is resolved against the owner's folder when one is
                // known. Otherwise, including a relative type with no owner folder, the editor's
                // raw Folder text is returned as is.
                if (FolderType == FolderTypeARF.SiteFolderRelative)
                    return Folder.GetFolderPath();
                else if (PathDataParent != null && IsFolderNotAbsolute)
                    return PathDataParent.GetFolderPath(Folder.Folder);
                else
                    return Folder.Folder;
            }
        }
        public string OwnerFolder
        {
            get
            {
                if (PathDataParent != null)
                    return PathDataParent.ParentFolderPath;
                return null;
            }
        }

        protected abstract string DefaultFolderName { get; }

        void IOwnerFolder.SetDefaultFolder(string propertyName)
        {
            // Acts only on the folder property, and only when both an owner folder and a default
            // name exist. For example, owner folder C:\Projects\P1 and default name Docs give
            // C:\Projects\P1\Docs, which the editor then receives. Any exception is passed to Dump
            // and not rethrown.
            if (propertyName != FolderProperty.Name)
                return;

            var ownerFolder = OwnerFolder;
            if (string.IsNullOrEmpty(ownerFolder))
                return;

            try
            {
                var defaultFolder = DefaultFolderName;
                if (string.IsNullOrEmpty(defaultFolder))
                    return;

                var folder = System.IO.Path.Combine(ownerFolder, defaultFolder);
                Folder.SetFolderAndTryScanForRelativeFolder(folder);
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        #endregion Properties
        #region Methods

        /// <summary>
        /// When the base handler returns false, nothing here changes. Drive settings are copied,
        /// and a PathDataParentProject is built from the project's folder path and drive, or
        /// cleared when that path is empty. Only CanFolderTypeBeRelative gets a change notice;
        /// FolderPath and OwnerFolder are computed on read and pick up the new parent then.
        /// </summary>
        public override bool OnProjectSaved(Project project)
        {
            if (!base.OnProjectSaved(project))
                return false;
            MapProjectDrive = project.MapProjectDrive;
            ProjectDriveLetter = project.ProjectDriveLetter;
            var f = project.FolderPath;
            if (string.IsNullOrEmpty(f))
                PathDataParent = null;
            else
                PathDataParent = new PathDataParentProject(project.Id, f, project.Id, project.MapProjectDrive, project.ProjectDrive);
            OnPropertyChanged(CanFolderTypeBeRelativeProperty);
            return true;
    }
        /// <summary>
        /// Same pattern as the project handler, but with a plain PathDataParent and no drive
        /// values; the contact handler below does the same for contacts.
        /// </summary>
        public override bool OnCompanySaved(Company company)
        {
            if (!base.OnCompanySaved(company))
                return false;
            var f = company.FolderPath;
            if (string.IsNullOrEmpty(f))
                PathDataParent = null;
            else
                PathDataParent = new PathDataParent(company.Id, f);
            OnPropertyChanged(CanFolderTypeBeRelativeProperty);
            return true;
        }
        public override bool OnContactSaved(Contact contact)
        {
            if (!base.OnContactSaved(contact))
                return false;
            var f = contact.FolderPath;
            if (string.IsNullOrEmpty(f))
                PathDataParent = null;
            else
                PathDataParent = new PathDataParent(contact.Id, f);
            OnPropertyChanged(CanFolderTypeBeRelativeProperty);
            return true;
        }

        /// <summary>
        /// The info argument matching ownerType must be non-null, since its fields are read outside
        /// any try block; the other two are not read. A null defaultRelativeFolderName becomes
        /// empty. If the owner has a folder path, the parent is set and the folder becomes relative
        /// with the default name. With no path, or if reading the path or building the parent
        /// throws, the folder is made absolute. Reading Folder here creates the editor on first
        /// use.
        /// </summary>
        protected void Create(OwnerType ownerType, System.Guid ownerId,
            IProjectDriveInfo projectInfo,
            ICompanyInfo companyInfo,
            IContactInfo contactInfo, string defaultRelativeFolderName)
        {
            OwnerType = ownerType;
            OwnerId = ownerId;

            if (defaultRelativeFolderName == null) defaultRelativeFolderName = string.Empty;

            if (OwnerType == OwnerType.Project)
            {
                ProjectNumber = projectInfo.Number;
                ProjectName = projectInfo.Name;
                ProjectInternalName = projectInfo.InternalName;
                MapProjectDrive = projectInfo.MapProjectDrive;
                ProjectDriveLetter = projectInfo.ProjectDriveLetter;
                try
                {
                    var f = projectInfo.FolderPath;
                    if (!string.IsNullOrEmpty(f))
                    {
                        PathDataParent = new PathDataParentProject(OwnerId, f, OwnerId, projectInfo.MapProjectDrive, projectInfo.ProjectDrive);
                        // Project owners use FolderTypeAPSJF.Relative directly, while company and
                        // contact owners below convert FolderTypeARF.Relative with
                        // ToFolderTypeAPSJF.
                        Folder.FolderType = FolderTypeAPSJF.Relative;
                        Folder.Folder = defaultRelativeFolderName;
                    }
                    else
                    {
                        Folder.FolderType = FolderTypeAPSJF.Absolute;
                    }
                }
                catch
                {
                    Folder.FolderType = FolderTypeAPSJF.Absolute;
                }
            }

            if (OwnerType == OwnerType.Company)
            {
                CompanyName = companyInfo.Name;
                try
                {
                    var f = companyInfo.FolderPath;
                    if (!string.IsNullOrEmpty(f))
                    {
                        PathDataParent = new PathDataParent(OwnerId, f);
                        Folder.FolderType = FolderTypeARF.Relative.ToFolderTypeAPSJF();
                        Folder.Folder = defaultRelativeFolderName;
                    }
                    else
                    {
                        Folder.FolderType = FolderTypeAPSJF.Absolute;
                    }
                }
                catch
                {
                    Folder.FolderType = FolderTypeAPSJF.Absolute;
                }
            }

            if (OwnerType == OwnerType.Contact)
            {
                ContactName = contactInfo.SurnameFirstName;
                try
                {
                    var f = contactInfo.FolderPath;
                    if (!string.IsNullOrEmpty(f))
                    {
                        PathDataParent = new PathDataParent(OwnerId, f);
                        Folder.FolderType = FolderTypeARF.Relative.ToFolderTypeAPSJF();
                        Folder.Folder = defaultRelativeFolderName;
                    }
                    else
                    {
                        Folder.FolderType = FolderTypeAPSJF.Absolute;
                    }
                }
                catch
                {
                    Folder.FolderType = FolderTypeAPSJF.Absolute;
                }
            }
        }

        /// <summary>
        /// The shorter Fetch overload runs first with the owner ids and names. The parent is then
        /// rebuilt for the first owner id that has a value, checked in project, company, contact
        /// order, using GetPath on that owner's stored FolderTypeAF. If no id has a value,
        /// PathDataParent is left as it was.
        /// </summary>
        protected void Fetch(Guid? projectId, Guid? companyId, Guid? contactId,
            string projectNumber, string projectName, string projectInternalName,
            string companyName,
            string contactSurname, string contactFirstName,
            bool mapProjectDrive, string projectDriveLetter,
            FolderTypeAF projectFolderType,
            string projectFolder,            
            FolderTypeAF companyFolderType,
            string companyFolder,
            FolderTypeAF contactFolderType,
            string contactFolder,
            FolderTypeARF folderType, string folder)
        {
            Fetch(projectId, companyId, contactId,
                projectNumber, projectName, projectInternalName,
                companyName,
                contactSurname, contactFirstName);
            if (projectId.HasValue)
            {
                MapProjectDrive = mapProjectDrive;
                ProjectDriveLetter = projectDriveLetter;
                var projectFolderPath = projectFolderType.GetPath(projectFolder);
                // Here the drive text comes from the flag and letter through
                // PathHelper.FormatMappedDrive, whereas Create takes ProjectDrive straight from
                // the info object.
                var projectDrive = PathHelper.FormatMappedDrive(mapProjectDrive, projectDriveLetter);
                PathDataParent = new PathDataParentProject(OwnerId, projectFolderPath, OwnerId, mapProjectDrive, projectDrive);
            }
            else if (companyId.HasValue)
            {
                var companyFolderPath = companyFolderType.GetPath(companyFolder);
                PathDataParent = new PathDataParent(OwnerId, companyFolderPath);
            }
            else if (contactId.HasValue)
            {
                var contactFolderPath = contactFolderType.GetPath(contactFolder);
                PathDataParent = new PathDataParent(OwnerId, contactFolderPath);
            }
            // Loading the editor directly here skips the lazy creation in Folder, and it is loaded
            // with the same required setting as on create.
            LoadProperty(FolderProperty, FolderEditor.GetFolderEditor(FolderProperty, IsFolderRequired, folderType, folder));
        }

        #endregion Methods
    }
}

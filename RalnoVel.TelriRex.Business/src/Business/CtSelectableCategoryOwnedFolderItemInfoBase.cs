/*
 * Read-only base for list items whose owner is a project, company or contact, or no owner
 * (General); it also keeps the item's parent folder path. A constructor or SetOwnerValues fixes
 * OwnerType and OwnerId, copies the owner's names, and builds PathDataParent through
 * PathDataParentHelper from the folder settings. Display properties such as Owner,
 * ProjectNumberAndName and ProjectNameOrInternalName read those stored values according to
 * OwnerType. When a Project, Company or Contact is saved, OnOwnerSaved refreshes the stored names
 * if the saved object's id equals OwnerId.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// T is the concrete derived type, as the self-referencing constraint requires, so the RP
    /// lambdas below can name members of it.
    /// </summary>
    [Serializable]
    public abstract class CtSelectableCategoryOwnedFolderItemInfoBase<T>
        : SelectableCategoryReadOnlyBase<T>
        , IOwned
        , IOwnerIdType
        , IOnOwnerSaved
        where T : CtSelectableCategoryOwnedFolderItemInfoBase<T>
    {
        public static readonly PropertyInfo<OwnerType> OwnerTypeProperty = RP<OwnerType>(p => p.OwnerType, StringsCtb.OwnerType);
        public OwnerType OwnerType { get; protected set; } = OwnerType.General;

        public static readonly PropertyInfo<string> OwnerTypeDisplayProperty = RP<string>(p => p.OwnerTypeDisplay, StringsCtb.OwnerType);
        /// <summary>
        /// Computed from OwnerType on every read; it has no backing value of its own.
        /// </summary>
        public string OwnerTypeDisplay { get { return OwnerType.GetFriendlyName(); } }

        public bool IsOwnerTypeGeneral { get { return OwnerType == OwnerType.General; } }
        public bool IsOwnerTypeProject { get { return OwnerType == OwnerType.Project; } }
        public bool IsOwnerTypeCompany { get { return OwnerType == OwnerType.Company; } }
        public bool IsOwnerTypeContact { get { return OwnerType == OwnerType.Contact; } }

        public Guid OwnerId { get; protected set; }

        public static readonly PropertyInfo<SortValueItem> ProjectNumberProperty = RP<SortValueItem>(p => p.ProjectNumber, StringsCtb.ProjectNumber);
        /// <summary>
        /// The string.Empty default relies on an implicit conversion from string to SortValueItem,
        /// the same one SetOwnerValues uses when it assigns projectNumber.
        /// </summary>
        public SortValueItem ProjectNumber { get; protected set; } = string.Empty;

        public static readonly PropertyInfo<string> ProjectNameProperty = RP<string>(p => p.ProjectName, StringsCtb.ProjectName);
        public string ProjectName { get; protected set; } = string.Empty;

        public static readonly PropertyInfo<string> ProjectInternalNameProperty = RP<string>(p => p.ProjectInternalName, StringsCtb.ProjectInternalName);
        public string ProjectInternalName { get; protected set; } = string.Empty;

        public static readonly PropertyInfo<string> ProjectNameOrInternalNameProperty = RP<string>(p => p.ProjectNameOrInternalName, StringsBiz.Project);
        /// <summary>
        /// Non-empty only for project owners, and the internal name wins over the name when it is
        /// set. For example, name "Office" with internal name "B12" gives "B12", while name
        /// "Office" with an empty internal name gives "Office".
        /// </summary>
        public string ProjectNameOrInternalName
        {
            get
            {
                if (!IsOwnerTypeProject)
                    return string.Empty;

                if (!string.IsNullOrEmpty(ProjectInternalName))
                    return ProjectInternalName;

                return ProjectName;
            }
        }

        public static readonly PropertyInfo<string> ProjectNumberAndNameProperty = RP<string>(p => p.ProjectNumberAndName, StringsBiz.Project);
        public string ProjectNumberAndName
        {
            get
            {
                // For any owner that is not a project this returns an empty string; otherwise the
                // stored number's Value, name and internal name are combined by
                // ProjectBase.GetNumberAndName.
                return IsOwnerTypeProject ? ProjectBase.GetNumberAndName(false, ProjectNumber.Value, ProjectName, ProjectInternalName) : string.Empty;
            }
        }

        public static readonly PropertyInfo<string> CompanyNameProperty = RP<string>(p => p.CompanyName, StringsBiz.Company);
        public string CompanyName { get; protected set; } = string.Empty;

        public static readonly PropertyInfo<string> ContactNameProperty = RP<string>(p => p.ContactName, StringsBiz.Contact);
        public string ContactName { get; protected set; } = string.Empty;

        public Guid ParentId { get; protected set; }

        public IPathDataParent PathDataParent { get; protected set; }

        public static readonly PropertyInfo<string> OwnerProperty = RP<string>(p => p.Owner, StringsBiz.Owner);
        /// <summary>
        /// The text shown for the owner depends on OwnerType: the project's number and name, the
        /// company name, the contact name, or empty for General. The setter is empty, so anything
        /// assigned to Owner is discarded.
        /// </summary>
        public virtual string Owner
        {
            get
            {
                if (IsOwnerTypeProject)
                    return ProjectNumberAndName;
                else if (IsOwnerTypeCompany)
                    return CompanyName;
                else if (IsOwnerTypeContact)
                    return ContactName;
                else
                    return string.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// The id is checked before the runtime type is tested, so an owner with a different id
        /// changes nothing. The result is true only when one of the three handlers updated fields;
        /// any other owner type gives false.
        /// </summary>
        public virtual bool OnOwnerSaved(IHasId owner)
        {
            if (owner.Id != OwnerId)
                return false;

            Project project = owner as Project;
            if (project != null)
                return OnProjectSaved(project);

            Company company = owner as Company;
            if (company != null)
                return OnCompanySaved(company);

            Contact contact = owner as Contact;
            if (contact != null)
                return OnContactSaved(contact);

            return false;
        }

        /// <summary>
        /// Each handler checks the id again, so it can also be called directly without going
        /// through OnOwnerSaved.
        /// </summary>
        public virtual bool OnProjectSaved(Project project)
        {
            if (project.Id != OwnerId)
                return false;

            ProjectNumber = project.Number;
            ProjectName = project.Name;
            ProjectInternalName = project.InternalName;

            return true;
        }

        public virtual bool OnCompanySaved(Company company)
        {
            if (company.Id != OwnerId)
                return false;

            CompanyName = company.Name;

            return true;
        }

        public virtual bool OnContactSaved(Contact contact)
        {
            if (contact.Id != OwnerId)
                return false;

            // Stored in the same surname-first form that the constructor builds with
            // FormatSurnameFirstName.
            ContactName = contact.SurnameFirstName;

            return true;
        }

        /// <summary>
        /// Needs PathDataParent to have been built by a constructor or by SetOwnerValues.
        /// </summary>
        public string ParentFolderPath
        {
            get { return PathDataParent.ParentFolderPath; }
        }

        /// <summary>
        /// Reads the current OwnerType, OwnerId and ParentId, so those must be assigned before this
        /// is called; both callers assign them first.
        /// </summary>
        protected void SetPathData(bool mapProjectDrive, string projectDriveLetter, string parentFolderPath, FolderTypeARF parentFolderType, string parentFolder)
        {
            PathDataParent = 
                PathDataParentHelper.NewPathDataParent(OwnerType, OwnerId, mapProjectDrive, projectDriveLetter, ParentId, parentFolderPath, parentFolderType, parentFolder);
        }

        /// <summary>
        /// Lets a derived class set the owner fields after construction. A null projectNumber
        /// becomes empty, so ProjectNumber always wraps a string. ParentId is not changed here, so
        /// SetPathData uses whatever value it already has.
        /// </summary>
        protected void SetOwnerValues
            (
            OwnerType ownerType, Guid ownerId
            , string projectNumber, string projectName, string projectInternalName
            , string companyName
            , string contactName
            , bool mapProjectDrive, string projectDriveLetter
            , string parentFolderPath, FolderTypeARF parentFolderType, string parentFolder
            )
        {
            if (projectNumber == null)
                projectNumber = string.Empty;

            OwnerType = ownerType;
            OwnerId = ownerId;

            ProjectNumber = projectNumber;
            ProjectName = projectName;
            ProjectInternalName = projectInternalName;

            CompanyName = companyName;
            ContactName = contactName;

            SetPathData(mapProjectDrive, projectDriveLetter, parentFolderPath, parentFolderType, parentFolder);
        }

        /// <summary>
        /// Leaves OwnerType as General and the names empty. PathDataParent stays null until
        /// SetOwnerValues runs.
        /// </summary>
        protected CtSelectableCategoryOwnedFolderItemInfoBase() { }

        /// <summary>
        /// The first non-null id decides the owner, tested in the order project, company, contact.
        /// For example, with both projectId and companyId given, the owner becomes Project and
        /// companyName and the company folder are ignored. With no id at all, the owner is General,
        /// OwnerId keeps Guid.Empty and the owner folder stays empty.
        /// </summary>
        protected CtSelectableCategoryOwnedFolderItemInfoBase
            (
            Guid? projectId, Guid? companyId, Guid? contactId,
            string projectNumber, string projectName, string projectInternalName,
            string companyName,
            string contactSurname, string contactFirstName,
            bool mapProjectDrive, string projectDriveLetter,
            FolderTypeAF projectFolderType, string projectFolder,
            FolderTypeAF companyFolderType, string companyFolder,
            FolderTypeAF contactFolderType, string contactFolder,
            Guid parentId, FolderTypeARF parentFolderType, string parentFolder
            )
        {
            var ownerFolder = string.Empty;
            if (projectId != null)
            {
                OwnerType = OwnerType.Project;
                OwnerId = projectId.ToValue();

                ProjectNumber = projectNumber;
                ProjectName = projectName;
                ProjectInternalName = projectInternalName;

                ownerFolder = projectFolderType.GetPath(projectFolder);
            }
            else if (companyId != null)
            {
                OwnerType = OwnerType.Company;
                OwnerId = companyId.ToValue();
                CompanyName = companyName;
                ownerFolder = companyFolderType.GetPath(companyFolder);
            }
            else if (contactId != null)
            {
                OwnerType = OwnerType.Contact;
                OwnerId = contactId.ToValue();
                ContactName = ContactBase<Contact>.FormatSurnameFirstName(contactSurname, contactFirstName);
                ownerFolder = contactFolderType.GetPath(contactFolder);
            }
            else
                OwnerType = OwnerType.General;
            ParentId = parentId;
            // The parent folder path is built by FolderTypeARF.GetPath from the parent folder and
            // the owner folder chosen above.
            var parentFolderPath = parentFolderType.GetPath(parentFolder, ownerFolder);

            SetPathData(mapProjectDrive, projectDriveLetter, parentFolderPath, parentFolderType, parentFolder);
        }
    }
}

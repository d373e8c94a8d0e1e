/*
 * Holds read-only, selectable owner data for an item: which owner it belongs to (project, company,
 * contact or general) and cached display text for that owner. SetOwner(...) picks the owner type
 * from the first non-null id, stores the name fields, builds Owner and then asks the subclass for
 * its sort key. FetchDto feeds a CtOwnedInfoBaseDto into that path, and SetOwnerEllipses fills it
 * with placeholder text. When an owner entity is saved, OnOwnerSaved dispatches it by type to
 * handlers that refresh cached names only if its id equals OwnerId. OnOwnedBaseSaved copies
 * identity and owner from a saved editable counterpart.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using RalnoVel;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public abstract class CtOwnedInfoBase<T> : SelectableReadOnlyBase<T>, IOwned, IOwnerIdType, IOnOwnerSaved
        where T : CtOwnedInfoBase<T>
    {
        /// <summary>
        /// Placeholder text that SetOwnerEllipses passes for every owner name and for the general
        /// owner.
        /// </summary>
        private const string ELLIPSIS = "...";

        public OwnerType OwnerType { get; protected set; }

        public static readonly PropertyInfo<OwnerType> OwnerTypeProperty = RP<OwnerType>(c => c.OwnerType,  StringsCtb.OwnerType);
        public static readonly PropertyInfo<string> OwnerTypeDisplayProperty = RP<string>(c => c.OwnerTypeDisplay, StringsCtb.OwnerType);

        public MultiValueSortItem OwnerTypeSort { get; protected set; }
        public static readonly PropertyInfo<MultiValueSortItem> OwnerTypeSortProperty = RP<MultiValueSortItem>(c => c.OwnerTypeSort, StringsCtb.OwnerType);
        /// <summary>
        /// Called last in SetOwner and in OnOwnedBaseSaved, after OwnerType and the name fields are
        /// set, so implementations can build OwnerTypeSort from the current owner state.
        /// </summary>
        protected abstract void SetOwnerTypeSort();

        /// <summary>
        /// These flags have no setters; each is derived from OwnerType on every read.
        /// </summary>
        public bool IsOwnerTypeGeneral { get { return OwnerType == OwnerType.General; } }
        public static readonly PropertyInfo<bool> IsOwnerTypeGeneralProperty = RP<bool>(c => c.IsOwnerTypeGeneral);
        public bool IsOwnerTypeProject { get { return OwnerType == OwnerType.Project; } }
        public static readonly PropertyInfo<bool> IsOwnerTypeProjectProperty = RP<bool>(c => c.IsOwnerTypeProject);
        public bool IsOwnerTypeCompany { get { return OwnerType == OwnerType.Company; } }
        public static readonly PropertyInfo<bool> IsOwnerTypeCompanyProperty = RP<bool>(c => c.IsOwnerTypeCompany);
        public bool IsOwnerTypeContact { get { return OwnerType == OwnerType.Contact; } }
        public static readonly PropertyInfo<bool> IsOwnerTypeContactProperty = RP<bool>(c => c.IsOwnerTypeContact);

        /// <summary>
        /// Holds the project, company or contact id matching OwnerType, and Guid.Empty for a
        /// general owner.
        /// </summary>
        public Guid OwnerId { get; protected set; }

        public static readonly PropertyInfo<Guid> OwnerIdProperty = RP<Guid>(c => c.OwnerId, StringsCtb.ProjectId);

        public SortValueItem ProjectNumber { get; protected set; }
        public static readonly PropertyInfo<SortValueItem> ProjectNumberProperty = RP<SortValueItem>(c => c.ProjectNumber, StringsCtb.ProjectNumber);

        public string ProjectName { get; protected set; }
        public static readonly PropertyInfo<string> ProjectNameProperty = RP<string>(c => c.ProjectName, StringsCtb.ProjectName);

        public string ProjectInternalName { get; protected set; }
        public static readonly PropertyInfo<string> ProjectInternalNameProperty = RP<string>(c => c.ProjectInternalName, StringsCtb.ProjectInternalName);

        public static readonly PropertyInfo<string> ProjectNameOrInternalNameProperty = RP<string>(c => c.ProjectNameOrInternalName, StringsBiz.Project);

        public static readonly PropertyInfo<string> ProjectNumberAndNameProperty = RP<string>(c => c.ProjectNumberAndName, StringsBiz.Project);


        public bool IsOwnerArchived { get; protected set; }
        public static readonly PropertyInfo<bool> IsOwnerArchivedProperty = RP<bool>(c => c.IsOwnerArchived);

        /// <summary>
        /// Compares OwnerId, whatever its owner type, against the project id in CtSettings.Default.
        /// </summary>
        public bool IsCurrentProject { get { return OwnerId == CtSettings.Default.ProjectId; } }
        public static readonly PropertyInfo<bool> IsCurrentProjectProperty = RP<bool>(c => c.IsCurrentProject, StringsCtb.CurrentProject);

        public string CompanyName { get; protected set; }
        public static readonly PropertyInfo<string> CompanyNameProperty = RP<string>(c => c.CompanyName, StringsBiz.Company);

        public string ContactName { get; protected set; }

        /// <summary>
        /// Computed from OwnerType on each read, so it follows any change made by SetOwner or
        /// OnOwnedBaseSaved.
        /// </summary>
        public string OwnerTypeDisplay { get { return this.OwnerType.GetFriendlyName(); } }


        public string Owner { get; protected set; }
        public static readonly PropertyInfo<string> OwnerProperty = RP<string>(c => c.Owner, StringsBiz.Owner);


        /// <summary>
        /// Empty for non-project owners. Otherwise the internal name wins when it is non-empty:
        /// internal "Alpha", name "Site A" gives "Alpha"; internal "" or null gives "Site A".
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

        /// <summary>
        /// Empty for non-project owners. Otherwise formatting is left to
        /// ProjectBase.GetNumberAndName, which also gets IsNew. It reads ProjectNumber.Value, so
        /// ProjectNumber must have been assigned first, as SetOwner does.
        /// </summary>
        public string ProjectNumberAndName
        {
            get
            {
                if (!IsOwnerTypeProject)
                    return string.Empty;

                return ProjectBase.GetNumberAndName(IsNew, ProjectNumber.Value, ProjectName, ProjectInternalName);
            }
        }

        /// <summary>
        /// Counts as new while Id is empty. OnOwnedBaseSaved copies the Id from a saved instance.
        /// </summary>
        public bool IsNew { get => Id.IsEmpty(); }

        /// <summary>
        /// Precedence is project, then company, then contact, then general. For example, projectId
        /// null, companyId X and contactId Y gives Company with OwnerId X, and Y is ignored. All
        /// name fields are stored whatever type is chosen, so later owner-saved callbacks can
        /// refresh them.
        /// </summary>
        protected void SetOwner(Guid? projectId, Guid? companyId, Guid? contactId, string projectNumber, string projectName, string projectInternalName, bool isProjectArchived, string companyName, string contactSurname, string contactFirstName, string generalOwner)
        {

            if (projectId.HasValue)
            {
                OwnerType = OwnerType.Project;
                OwnerId = projectId.Value;
            }
            else if (companyId.HasValue)
            {
                OwnerType = OwnerType.Company;
                OwnerId = companyId.Value;
            }
            else if (contactId.HasValue)
            {
                OwnerType = OwnerType.Contact;
                OwnerId = contactId.Value;
            }
            else
            {
                OwnerType = OwnerType.General;
                OwnerId = Guid.Empty;
            }

            // A null number is turned into an empty string before it is converted to
            // ProjectNumber, so ProjectNumber is always built from a string here.
            if (projectNumber == null) projectNumber = string.Empty;
            ProjectNumber = projectNumber;
            ProjectName = projectName;
            ProjectInternalName = projectInternalName;
            IsOwnerArchived = isProjectArchived;
            CompanyName = companyName;
            // Surname and first name are joined by ContactBase's formatter, the same form
            // OnContactSaved takes from SurnameFirstName.
            ContactName = ContactBase<Contact>.FormatSurnameFirstName(contactSurname, contactFirstName);

            // Order matters: SetOwner(string) reads ProjectNumberAndName, CompanyName and
            // ContactName, so the type and all name fields must be assigned before it runs, and
            // the sort key is built after Owner.
            SetOwner(generalOwner);
            SetOwnerTypeSort();
        }

        /// <summary>
        /// Chooses the Owner display text for the current OwnerType. generalOwner is used only when
        /// the owner is General, and a project owner shows ProjectNumberAndName.
        /// </summary>
        protected void SetOwner(string generalOwner)
        {
            if (IsOwnerTypeProject)
                Owner = ProjectNumberAndName;
            else if (IsOwnerTypeCompany)
                Owner = CompanyName;
            else if (IsOwnerTypeContact)
                Owner = ContactName;
            else
                Owner = generalOwner;
        }

        /// <summary>
        /// With all three ids null the type becomes General, so Owner becomes ELLIPSIS through
        /// generalOwner. The contact first name is passed as empty, so only the surname carries the
        /// placeholder.
        /// </summary>
        protected void SetOwnerEllipses()
        {
            SetOwner(default(Guid?), default(Guid?), default(Guid?), ELLIPSIS, ELLIPSIS, ELLIPSIS, false, ELLIPSIS, ELLIPSIS, string.Empty, ELLIPSIS);
        }


        /// <summary>
        /// The Id is copied only when the instance implements IHasId. Owner is taken as already
        /// built by the saved instance rather than recomputed, and then the sort key is rebuilt for
        /// the new OwnerType.
        /// </summary>
        protected void OnOwnedBaseSaved<X>(X instance) where X : CtOwnedBase<X>
        {
            var idInstance = instance as IHasId;
            if (idInstance != null)
                Id = idInstance.Id;
            
            OwnerType = instance.OwnerType;
            OwnerId = instance.OwnerId;
            Owner = instance.Owner;
            SetOwnerTypeSort();
        }

        /// <summary>
        /// An owner with a different id returns false at once. A matching owner is tried as
        /// Project, then Company, then Contact. Any other type returns false, so true means that a
        /// type handler refreshed cached fields.
        /// </summary>
        public virtual bool OnOwnerSaved(IHasId owner)
        {
            if (owner.Id != OwnerId)
                return false;

            var project = owner as Project;
            if (project != null)
                return OnProjectSaved(project);

            var company = owner as Company;
            if (company != null)
                return OnCompanySaved(company);

            var contact = owner as Contact;
            if (contact != null)
                return OnContactSaved(contact);

            return false;
        }

        /// <summary>
        /// Repeats the id check so the method is also correct when called directly rather than
        /// through OnOwnerSaved. It refreshes the project number, names and archived flag.
        /// </summary>
        public virtual bool OnProjectSaved(Project project)
        {
            if (project.Id != OwnerId)
                return false;

            ProjectNumber = project.Number;
            ProjectName = project.Name;
            ProjectInternalName = project.InternalName;
            IsOwnerArchived = project.IsArchived;
            return true;
        }

        /// <summary>
        /// Same id guard as the other handlers, and only CompanyName is refreshed.
        /// </summary>
        public virtual bool OnCompanySaved(Company company)
        {
            if (company.Id != OwnerId)
                return false;

            CompanyName = company.Name;
            return true;
        }

        /// <summary>
        /// Takes the contact's already formatted SurnameFirstName instead of reformatting surname
        /// and first name.
        /// </summary>
        public virtual bool OnContactSaved(Contact contact)
        {
            if (contact.Id != OwnerId)
                return false;

            ContactName = contact.SurnameFirstName;
            return true;
        }

        /// <summary>
        /// Virtual so subclasses can read their own DTO fields. The base maps every owner field of
        /// the DTO into SetOwner.
        /// </summary>
        protected virtual void FetchDto(CtOwnedInfoBaseDto dto)
        {
            SetOwner(dto.ProjectId, dto.CompanyId, dto.ContactId, dto.ProjectNumber, dto.ProjectName, dto.ProjectInternalName, dto.IsProjectArchived, dto.CompanyName, dto.ContactSurname, dto.ContactFirstName, dto.GeneralOwner);
        }
    }


    /// <summary>
    /// Raw owner columns. SetOwner uses the first non-null value of ProjectId, CompanyId and
    /// ContactId, in that order.
    /// </summary>
    [Serializable]
    public class CtOwnedInfoBaseDto
    {
        public Guid? ProjectId { get; set; }
        public Guid? CompanyId { get; set; }
        public Guid? ContactId { get; set; }
        public string ProjectNumber { get; set; }
        public string ProjectName { get; set; }
        public string ProjectInternalName { get; set; }
        public bool IsProjectArchived { get; set; }
        public string CompanyName { get; set; }
        public string ContactSurname { get; set; }
        public string ContactFirstName { get; set; }
        public string GeneralOwner { get; set; }
    }
}

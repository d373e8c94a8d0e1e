/*
 * Holds one owner (general, project, company or contact) for a business object, identified by
 * OwnerType and OwnerId, along with cached display names for that owner. Concrete types call
 * Create or Fetch to fill the owner fields. The computed properties then read OwnerType to decide
 * which cached name to show. When an owner object is saved, OnOwnerSaved checks that the saved
 * object's Id matches OwnerId. It then dispatches on the object's runtime type to refresh the
 * cached names and raise property-change notifications. The nested criteria classes carry the
 * owner type, the id and the owner's info object into a create operation.
 */
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data;
using System;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>Base business object type for owned objects that implements a single owner pair, either general, project, company, or contact.</summary>
    /// <typeparam name="T">Concrete business object type.</typeparam>
    [Serializable]
    public abstract class CtOwnedBase<T> : CtBusinessBase<T>, IOwned, IOwnerIdType, IOnOwnerSaved where T : CtOwnedBase<T>
    {
        #region Property Info

        /// <summary>
        /// OwnerType is assigned only in Create and Fetch, and it drives every IsOwnerType flag and
        /// the choice that Owner makes.
        /// </summary>
        public static readonly PropertyInfo<OwnerType> OwnerTypeProperty = RP<OwnerType>(p => p.OwnerType, StringsCtb.OwnerType);
        /// <inheritdoc cref="OwnerType"/>
        public OwnerType OwnerType { get; protected set; }

        public static readonly PropertyInfo<string> OwnerTypeDisplayProperty = RP<string>(p => p.OwnerTypeDisplay, StringsCtb.OwnerType);
        /// <inheritdoc cref="OwnerTypeDisplay"/>
        public string OwnerTypeDisplay => OwnerType.GetFriendlyName();

        /// <summary>
        /// Fetch does not assign OwnerId when no id is present, so a General owner keeps whatever
        /// OwnerId the object already held.
        /// </summary>
        public static readonly PropertyInfo<Guid> OwnerIdProperty = RP<Guid>(p => p.OwnerId, StringsBiz.Owner);
        /// <inheritdoc cref="OwnerId"/>
        public Guid OwnerId { get; protected set; }

        public static readonly PropertyInfo<bool> IsOwnerTypeGeneralProperty = RP<bool>(p => p.IsOwnerTypeGeneral);
        /// <inheritdoc cref="IsOwnerTypeGeneral"/>
        public bool IsOwnerTypeGeneral => OwnerType == OwnerType.General;

        public static readonly PropertyInfo<bool> IsOwnerTypeProjectProperty = RP<bool>(p => p.IsOwnerTypeProject);
        /// <inheritdoc cref="IsOwnerTypeProject"/>
        public bool IsOwnerTypeProject => OwnerType == OwnerType.Project;

        public static readonly PropertyInfo<bool> IsOwnerTypeCompanyProperty = RP<bool>(p => p.IsOwnerTypeCompany);
        /// <inheritdoc cref="IsOwnerTypeCompany"/>
        public bool IsOwnerTypeCompany => OwnerType == OwnerType.Company;

        public static readonly PropertyInfo<bool> IsOwnerTypeContactProperty = RP<bool>(p => p.IsOwnerTypeContact);
        /// <inheritdoc cref="IsOwnerTypeContact"/>
        public bool IsOwnerTypeContact => OwnerType == OwnerType.Contact;

        /// <summary>
        /// Create and Fetch fill this by an explicit cast from the number string. Create sets it
        /// only for project owners, so it stays unset otherwise.
        /// </summary>
        public static readonly PropertyInfo<SortValueItem> ProjectNumberProperty = RP<SortValueItem>(p => p.ProjectNumber, StringsCtb.ProjectNumber);
        /// <inheritdoc cref="ProjectNumber"/>
        public SortValueItem ProjectNumber { get; protected set; }

        public static readonly PropertyInfo<string> ProjectNameProperty = RP<string>(p => p.ProjectName, StringsCtb.ProjectName);
        /// <inheritdoc cref="ProjectName"/>
        public string ProjectName { get; protected set; }

        public static readonly PropertyInfo<string> ProjectInternalNameProperty = RP<string>(p => p.ProjectInternalName, StringsCtb.ProjectInternalName);
        /// <inheritdoc cref="ProjectInternalName"/>
        public string ProjectInternalName { get; protected set; }

        /// <summary>
        /// Uses null propagation, so it returns null instead of throwing when ProjectNumber was
        /// never set, as after Create for a non-project owner.
        /// </summary>
        public string ProjectNumberValue => ProjectNumber?.Value;

        public static readonly PropertyInfo<string> ProjectNameOrInternalNameProperty = RP<string>(p => p.ProjectNameOrInternalName, StringsBiz.Project);
        /// <inheritdoc cref="ProjectNameOrInternalName"/>
        public string ProjectNameOrInternalName
        {
            get
            {
                // Non-project owners get an empty string, even if Fetch loaded project columns.
                if (!IsOwnerTypeProject)
                    return string.Empty;

                // The internal name wins when it has text. For example, name "Harbor Bridge" with
                // internal name "HB-Int" gives "HB-Int", while a null or empty internal name gives
                // "Harbor Bridge".
                return string.IsNullOrEmpty(ProjectInternalName) ? ProjectName : ProjectInternalName;
            }
        }

        public static readonly PropertyInfo<string> ProjectNumberAndNameProperty = RP<string>(p => p.ProjectNumberAndName, StringsBiz.Project);
        /// <inheritdoc cref="ProjectNumberAndName"/>
        public string ProjectNumberAndName
        {
            get
            {
                if (!IsOwnerTypeProject)
                    return string.Empty;

                // Reads ProjectNumber.Value directly, unlike ProjectNumberValue, so it relies on
                // Create or Fetch having assigned ProjectNumber for project owners. IsNew is
                // passed through to the formatting helper.
                return ProjectBase.GetNumberAndName(IsNew, ProjectNumber.Value, ProjectName, ProjectInternalName);
            }
        }

        public static readonly PropertyInfo<string> CompanyNameProperty = RP<string>(p => p.CompanyName, StringsBiz.Company);
        /// <inheritdoc cref="CompanyName"/>
        public string CompanyName { get; protected set; }

        public static readonly PropertyInfo<string> ContactNameProperty = RP<string>(p => p.ContactName, StringsBiz.Contact);
        /// <inheritdoc cref="ContactName"/>
        public string ContactName { get; protected set; }

        public static readonly PropertyInfo<string> OwnerProperty = RP<string>(p => p.Owner, StringsBiz.Owner);
        /// <inheritdoc cref="Owner"/>
        public virtual string Owner
        {
            get
            {
                // Owner type is tested in turn: project, company, contact. A General owner falls
                // through to the empty string.
                if (IsOwnerTypeProject)
                    return ProjectNumberAndName;

                if (IsOwnerTypeCompany)
                    return CompanyName;

                if (IsOwnerTypeContact)
                    return ContactName;

                return string.Empty;
            }
            // Assignments are discarded, because the value is always computed by the getter.
            set { }
        }

        #endregion

        #region IOwnerSaved

        /// <summary>
        /// Any object whose Id differs from OwnerId is rejected first. A matching object is
        /// dispatched by runtime type, and an IHasId of any other type returns false. True means
        /// cached names were refreshed.
        /// </summary>
        public virtual bool OnOwnerSaved(IHasId owner)
        {
            if (owner.Id != OwnerId)
                return false;

            if (owner is Project project)
                return OnProjectSaved(project);
            if (owner is Company company)
                return OnCompanySaved(company);
            if (owner is Contact contact)
                return OnContactSaved(contact);
            return false;
        }

        /// <summary>
        /// Repeats the id check because this virtual method can also be called directly, bypassing
        /// OnOwnerSaved.
        /// </summary>
        public virtual bool OnProjectSaved(Project project)
        {
            if (project.Id != OwnerId)
                return false;

            // Copies the saved project's current number, name and internal name over the cached
            // values. OwnerType and OwnerId are left unchanged.
            ProjectNumber = (SortValueItem)project.Number;
            ProjectName = project.Name;
            ProjectInternalName = project.InternalName;

            // ProjectNameOrInternalName and ProjectNumberAndName have no backing value, so they
            // need explicit notifications to make bindings re-read them.
            OnPropertyChanged(ProjectNumberProperty);
            OnPropertyChanged(ProjectNameProperty);
            OnPropertyChanged(ProjectInternalNameProperty);
            OnPropertyChanged(ProjectNameOrInternalNameProperty);
            OnPropertyChanged(ProjectNumberAndNameProperty);
            return true;
        }

        /// <summary>
        /// Same id guard as the project case. Only CompanyName is refreshed and announced.
        /// </summary>
        public virtual bool OnCompanySaved(Company company)
        {
            if (company.Id != OwnerId)
                return false;

            CompanyName = company.Name;

            OnPropertyChanged(CompanyNameProperty);
            return true;
        }

        public virtual bool OnContactSaved(Contact contact)
        {
            if (contact.Id != OwnerId)
                return false;

            // Caches the contact's SurnameFirstName, the same property Create reads from
            // IContactInfo.
            ContactName = contact.SurnameFirstName;

            OnPropertyChanged(ContactNameProperty);
            return true;
        }

        #endregion

        #region Create & Fetch

        /// <summary>This function is called by concrete type to 
        /// Create</summary>
        /// <param name="ownerType">The owner type.</param>
        /// <param name="ownerId">The owner id.</param>
        /// <param name="projectInfo">Project data.</param>
        /// <param name="companyInfo">Company data.</param>
        /// <param name="contactInfo">Contact Data.</param>
        protected void Create(OwnerType ownerType, Guid ownerId, IProjectInfo projectInfo,
            ICompanyInfo companyInfo, IContactInfo contactInfo)
        {
            // Only the info object matching ownerType is read. For example, ownerType Company with
            // null projectInfo and contactInfo works, because those branches are skipped.
            OwnerType = ownerType;
            OwnerId = ownerId;

            // The three checks are separate ifs, but at most one can match because OwnerType holds
            // a single value. Name fields for the other owner types stay unset.
            if (OwnerType == OwnerType.Project)
            {
                ProjectNumber = (SortValueItem)projectInfo.Number;
                ProjectName = projectInfo.Name;
                ProjectInternalName = projectInfo.InternalName;
            }

            if (OwnerType == OwnerType.Company)
                CompanyName = companyInfo.Name;

            if (OwnerType == OwnerType.Contact)
                ContactName = contactInfo.SurnameFirstName;
        }

        /// <summary>This function is called by concrete type to fetch properties.</summary>
        /// <param name="projectId">The owner project id, if any.</param>
        /// <param name="companyId">The owner company id, if any.</param>
        /// <param name="contactId">The owner contact id, if any.</param>
        /// <param name="projectNumber">Project number.</param>
        /// <param name="projectName">Project full name.</param>
        /// <param name="projectInternalName">Project internal name.</param>
        /// <param name="companyName">Company name.</param>
        /// <param name="contactSurname">Contact surname.</param>
        /// <param name="contactFirstName">Contact firstname.</param>
        protected void Fetch(Guid? projectId, Guid? companyId, Guid? contactId,
            string projectNumber, string projectName, string projectInternalName, string companyName,
            string contactSurname, string contactFirstName)
        {
            // Precedence is project, then company, then contact. If both projectId and companyId
            // are non-null, the owner becomes Project. If all three are null, the owner becomes
            // General.
            if (projectId != null)
            {
                OwnerType = OwnerType.Project;
                OwnerId = projectId.ToValue();
            }
            else if (companyId != null)
            {
                OwnerType = OwnerType.Company;
                OwnerId = companyId.ToValue();
            }

            else if (contactId != null)
            {
                OwnerType = OwnerType.Contact;
                OwnerId = contactId.ToValue();
            }

            else
                OwnerType = OwnerType.General;

            // Every name column is stored regardless of owner type. Owner and the project display
            // properties filter by OwnerType, so the extra values do not show through them.
            ProjectNumber = (SortValueItem)projectNumber;
            ProjectName = projectName;
            ProjectInternalName = projectInternalName;

            CompanyName = companyName;

            // The contact name is built from surname and first name by the contact type's
            // formatting helper, rather than read from a single column.
            ContactName = ContactBase<Contact>.FormatSurnameFirstName(contactSurname, contactFirstName);
        }

        #endregion

        #region Criteria

        /// <summary>Criteria base type with owner functionality.</summary>
        /// <typeparam name="C"></typeparam>
        [Serializable]
        protected abstract class CriteriaOwnedBase<C> : CriteriaBase<C> where C : CriteriaOwnedBase<C>
        {
            /// <summary>Gets a value indicating the owner type.</summary>
            public OwnerType OwnerType
            {
                // The setters are protected, so only derived criteria constructors can fill these
                // values.
                get; protected set;
            }

            /// <summary>Gets a value indicating the <see cref="IHasId.Id"/> of the owner object (Project, Company, or Contact).</summary>
            public Guid OwnerId
            {
                get; protected set;
            }

            /// <summary>Gets the corresponding ProjectInfo.</summary>
            public IProjectDriveInfo ProjectInfo
            {
                get; 
                protected set;
            }

            /// <summary>Gets the corresponding CompanyInfo.</summary>
            public ICompanyInfo CompanyInfo
            {
                get; 
                protected set;
            }

            /// <summary>Gets the corresponding ContactInfo.</summary>
            public IContactInfo ContactInfo
            {
                get; 
                protected set;
            }
        }

        /// <summary>Concrete type for criteria, enables criteria from different interfaces and overloads constructors.</summary>
        [Serializable]
        protected class CriteriaOwned : CriteriaOwnedBase<CriteriaOwned>
        {
            /// <summary>Default construction for owner 'General'</summary>
            public CriteriaOwned()
            {
                // A General owner has no owner object, so the id is set to Guid.Empty and all
                // three info properties stay null.
                OwnerType = OwnerType.General;
                OwnerId = Guid.Empty;
            }

            /// <summary>Constructor for owner 'project'</summary>
            /// <param name="projectInfo">The project information.</param>
            public CriteriaOwned(IProjectDriveInfo projectInfo)
            {
                // OwnerId is taken from the info's own Id, so the id and the info always refer to
                // the same project. CompanyInfo and ContactInfo stay null.
                OwnerType = OwnerType.Project;
                OwnerId = projectInfo.Id;
                ProjectInfo = projectInfo;
            }

            /// <summary>Constructor for owner 'company'</summary>
            /// <param name="companyInfo">The company information.</param>
            public CriteriaOwned(ICompanyInfo companyInfo)
            {
                // Same pattern for a company owner. ProjectInfo and ContactInfo stay null.
                OwnerType = OwnerType.Company;
                OwnerId = companyInfo.Id;
                CompanyInfo = companyInfo;
            }

            /// <summary>Constructor for owner 'contact'</summary>
            /// <param name="contactInfo">The contact information.</param>
            public CriteriaOwned(IContactInfo contactInfo)
            {
                // Same pattern for a contact owner. ProjectInfo and CompanyInfo stay null.
                OwnerType = OwnerType.Contact;
                OwnerId = contactInfo.Id;
                ContactInfo = contactInfo;
            }
        }

        #endregion
    }
}

/*
 * Holds a read-only view of one bookmark together with the display names of its owning project,
 * company or contact. The full constructor picks the owner type from whichever owner id is
 * present. It stores the owner names and then derives a sort key and category. Owner,
 * ProjectNumberAndName and HttpUrl are worked out on each read from the stored fields. The
 * On...Saved methods refresh stored values when the bookmark or its owner is saved elsewhere, so a
 * loaded list can stay current without a refetch.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Business;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Read-only information about a Bookmark.
    /// </summary>
    [Serializable]
	public class BookmarkInfo: CategoryReadOnlyBase<BookmarkInfo>
	{
        #region Business Properties

        public static readonly PropertyInfo<OwnerType> OwnerTypeProperty = RP<OwnerType>(p => p.OwnerType, StringsCtb.OwnerType);
        public OwnerType OwnerType { get; private set; }

        public static readonly PropertyInfo<string> OwnerTypeDisplayProperty = RP<string>(p => p.OwnerTypeDisplay, StringsCtb.OwnerType);
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Not expected to be executed")]
        public string OwnerTypeDisplay { get { return this.OwnerType.GetFriendlyName(); } }

        public static readonly PropertyInfo<MultiValueSortItem> OwnerTypeSortProperty = RP<MultiValueSortItem>(p => p.OwnerTypeSort, StringsCtb.OwnerType);
        public MultiValueSortItem OwnerTypeSort { get; private set; }

        /// <summary>
        /// Builds a composite sort key from the owner type text, the owner text and the name. It
        /// reads Owner and Name, so it must run after those fields are set. The constructor and
        /// OnObjectSaved call it last for that reason.
        /// </summary>
        private void SetOwnerTypeSort()
        {
            this.OwnerTypeSort = new MultiValueSortItem(this.OwnerTypeDisplay, this.Owner, this.Name);
        }

        public static readonly PropertyInfo<bool> IsOwnerTypeGeneralProperty = RP<bool>(p => p.IsOwnerTypeGeneral);
        public bool IsOwnerTypeGeneral { get { return this.OwnerType == OwnerType.General; } }

        public static readonly PropertyInfo<bool> IsOwnerTypeProjectProperty = RP<bool>(p => p.IsOwnerTypeProject);
        public bool IsOwnerTypeProject { get { return this.OwnerType == OwnerType.Project; } }

        public static readonly PropertyInfo<bool> IsOwnerTypeCompanyProperty = RP<bool>(p => p.IsOwnerTypeCompany);
        public bool IsOwnerTypeCompany { get { return this.OwnerType == OwnerType.Company; } }

        public static readonly PropertyInfo<bool> IsOwnerTypeContactProperty = RP<bool>(p => p.IsOwnerTypeContact);
        public bool IsOwnerTypeContact { get { return this.OwnerType == OwnerType.Contact; } }

        public static readonly PropertyInfo<Guid> OwnerIdProperty = RP<Guid>(p => p.OwnerId, StringsCtb.ProjectId);
        public Guid OwnerId { get; private set; }

        public static readonly PropertyInfo<SortValueItem> ProjectNumberProperty = RP<SortValueItem>(p => p.ProjectNumber, StringsCtb.ProjectNumber);
        public SortValueItem ProjectNumber { get; private set; }

        public static readonly PropertyInfo<string> ProjectNameProperty = RP<string>(p => p.ProjectName, StringsCtb.ProjectName);
        public string ProjectName { get; private set; }

        public static readonly PropertyInfo<string> ProjectInternalNameProperty = RP<string>(p => p.ProjectInternalName, StringsCtb.ProjectInternalName);
        public string ProjectInternalName { get; private set; }

        public static readonly PropertyInfo<string> ProjectNameOrInternalNameProperty =
            RP<string>(p => p.ProjectNameOrInternalName, StringsBiz.Project);

        /// <summary>
        /// Returns an empty string for bookmarks not owned by a project. A non-empty internal name
        /// is preferred over the project name.
        /// </summary>
        public string ProjectNameOrInternalName
        {
            get
            {
                if (!this.IsOwnerTypeProject)
                    return string.Empty;

                if (!string.IsNullOrEmpty(this.ProjectInternalName))
                    return this.ProjectInternalName;

                return this.ProjectName;
            }
        }

        public static readonly PropertyInfo<string> ProjectNumberAndNameProperty =
            RP<string>(p => p.ProjectNumberAndName, StringsBiz.Project);

        public string ProjectNumberAndName
        {
            get
            {
                // Non-project bookmarks give an empty string. Otherwise the number and names are
                // combined by the shared project formatting, which also receives IsNew.
                if (!this.IsOwnerTypeProject)
                    return string.Empty;

                return ProjectBase.GetNumberAndName(this.IsNew, this.ProjectNumber.Value, this.ProjectName, this.ProjectInternalName);
            }
        }

        public bool IsArchived { get; private set; }

        public static readonly PropertyInfo<string> CompanyNameProperty = RP<string>(p => p.CompanyName, StringsBiz.Company);
        public string CompanyName { get; private set; }

        public static readonly PropertyInfo<string> OwnerProperty = RP<string>(p => p.Owner, StringsBiz.Owner);
        /// <summary>
        /// Picks the owner text by owner type. A General bookmark has no owner text and yields an
        /// empty string.
        /// </summary>
        public string Owner
        {
            get
            {
                if (this.IsOwnerTypeProject)
                    return this.ProjectNumberAndName;

                if (this.IsOwnerTypeCompany)
                    return this.CompanyName;

                if (this.IsOwnerTypeContact)
                    return this.ContactName;

                return string.Empty;
            }
        }

        public string ContactName { get; private set; }

        public static readonly PropertyInfo<SortValueItem> NameProperty = RP<SortValueItem>(p => p.Name, StringsBiz.Name);
        public SortValueItem Name { get; private set; }

        public static readonly PropertyInfo<string> UrlProperty = RP<string>(p => p.Url, StringsBiz.Url);
        public string Url { get; private set; }

        public string HttpUrl
        {
            get
            {
                const string httpStart = "http";

                if (this.Url.StartsWith(httpStart, StringComparison.CurrentCultureIgnoreCase))
                    return this.Url;

                return httpStart + "://" + this.Url;
            }
        }

        public static readonly PropertyInfo<TagsValueItem> TagsProperty = RP<TagsValueItem>(p => p.Tags, StringsBiz.Tags);
        public TagsValueItem Tags { get; private set; }

        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
        public string Notes { get; private set; }

        public int NumberOfDocuments { get; private set; }

        public bool CanCreate { get; private set; }

        public bool CanDelete { get; private set; }

        /// <summary>
        /// Passes the category with the bookmark name to the base class, which sets its category
        /// properties from both.
        /// </summary>
        private void SetCategory(string category)
        {
            this.SetCategoryProperties(category, this.Name);
        }

        #endregion

        public override string ToString()
        {
            var ownerProperty = this.Owner;
            // With owner text the result is the owner, a space and the name. Without owner text it
            // is the name alone.
            if (ownerProperty != string.Empty)
                return ownerProperty + " " + this.Name;

            return this.Name.ToString();
        }

        #region IsNew

        /// <summary>
        /// An empty Id means the object has not been saved, which is the case for the parameterless
        /// constructor.
        /// </summary>
        public bool IsNew { get { return this.Id.IsEmpty(); } }

        #endregion

        #region Create Objects

        /// <summary>
        /// Gives a placeholder name and an empty URL, so ToString and HttpUrl have values to work
        /// with before any data is loaded.
        /// </summary>
        public BookmarkInfo()
        {
            // Initialise an empty object.
            this.Name = new SortValueItem(Bookmark.NewBookmarkName);
            this.Url = String.Empty;
        }

        internal BookmarkInfo(Guid id, Guid? projectId, Guid? companyId, Guid? contactId, string projectNumber, string projectName, string projectInternalName, bool isProjectArchived, string companyName, string contactSurname, string contactFirstName, string category, string name, string url, string tags, string notes)
        {
            // Initialise an existing object.

            this.Id = id;
            
            // Owner precedence is project, then company, then contact. For example, if both
            // projectId and companyId are given, the bookmark is treated as project-owned with the
            // project id. When none is given, the bookmark is General and OwnerId is Guid.Empty.
            if (projectId.HasValue) 
            {
                this.OwnerType = OwnerType.Project;
                this.OwnerId = projectId.Value;
            }
            else if (companyId.HasValue) 
            {
                this.OwnerType = OwnerType.Company;
                this.OwnerId = companyId.Value;
            }
            else if (contactId.HasValue)
            {
                this.OwnerType = OwnerType.Contact;
                this.OwnerId = contactId.Value;
            }
            else
            {
                this.OwnerType = OwnerType.General;
                this.OwnerId = Guid.Empty;
            }

            // Project number and tags go through explicit conversions from their string forms into
            // the sortable and tag value types.
            this.ProjectNumber = (SortValueItem)projectNumber;
            this.ProjectName = projectName;
            this.ProjectInternalName = projectInternalName;
            this.IsArchived = isProjectArchived;
            
            this.CompanyName = companyName;
            // The contact's display name is built surname-first from the two name parts.
            this.ContactName = ContactBase<Contact>.FormatSurnameFirstName(contactSurname, contactFirstName);
            this.Name = new SortValueItem(name);
            this.Url = url;
            this.Tags = (TagsValueItem)tags;
            this.Notes = notes;

            // These run last because the sort key and category depend on the owner and name fields
            // assigned above.
            this.SetOwnerTypeSort();
            this.SetCategory(category);
        }
        #endregion

        #region Bookmark methods and events

        /// <summary>
        /// Copies the editable bookmark fields from the saved business object and then rebuilds the
        /// sort key and category. The stored project, company and contact names are not reloaded
        /// here.
        /// </summary>
        public void OnObjectSaved(Bookmark bookmark)
		{
			this.Id = bookmark.Id;
			this.OwnerType = bookmark.OwnerType;
			this.OwnerId = bookmark.OwnerId;
			this.Name = new SortValueItem(bookmark.Name);
			this.Url = bookmark.Url;
			this.Tags = (TagsValueItem)bookmark.Tags;
			this.Notes = bookmark.Notes;

			this.SetOwnerTypeSort();
			this.SetCategory(bookmark.Category);
		}

        public void OnProjectSaved(Project project)
        {
            // Saves of any entity whose Id differs from this bookmark's OwnerId are ignored. The
            // companion handlers below follow the same rule.
            if (project.Id != this.OwnerId)
                return;

            // Refreshes only the stored project fields. ProjectNumberAndName and Owner pick the
            // new values up on their next read.
            this.ProjectNumber = (SortValueItem)project.Number;
			this.ProjectName = project.Name;
			this.ProjectInternalName = project.InternalName;
			this.IsArchived = project.IsArchived;
        }

        public void OnCompanySaved(Company company)
        {
            if (company.Id != this.OwnerId)
                return;

			this.CompanyName = company.Name;
        }

        public void OnContactSaved(Contact contact)
        {
            if (contact.Id != this.OwnerId)
                return;

            this.ContactName = contact.SurnameFirstName;
        }
        #endregion

        #region FriendlyName
        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.Bookmark; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.Bookmarks; }
        }
        #endregion
    }
}

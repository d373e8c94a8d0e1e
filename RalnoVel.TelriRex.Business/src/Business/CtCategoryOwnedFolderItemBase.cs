/*
 * Abstract base for category items that belong to an owner: a project, a company, a contact, or
 * none (General). Fetch or SetOwnerValues sets the owner kind, id and cached names, then calls
 * SetPathData, which builds PathDataParent from the drive mapping and folder values. Owner and the
 * project display properties are worked out on read from those cached fields. When an owner record
 * is saved, OnOwnerSaved sends the record to the matching handler by its runtime type; the handler
 * copies the new names and raises change notifications. SetPathData reads OwnerType, OwnerId and
 * ParentId, so these must be set before it is called.
 */
#region Using Directives

using Csla;
using System;
using System.Linq.Expressions;

using Dravidor.Business;
using Dravidor.Cooperative.Business;

#endregion

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public abstract class CtCategoryOwnedFolderItemBase<T> : CtCategoryBusinessBase<T>, IOwned, IOwnerIdType, IOnOwnerSaved
		where T : CtCategoryOwnedFolderItemBase<T>
	{
		#region Business Properties

		public static readonly PropertyInfo<OwnerType> OwnerTypeProperty = RP<OwnerType>(p => p.OwnerType, StringsCtb.OwnerType);
		public OwnerType OwnerType { get; protected set; }

		public Guid OwnerId { get; protected set; }

		public static readonly PropertyInfo<string> OwnerTypeDisplayProperty = RP<string>(p => p.OwnerTypeDisplay, StringsCtb.OwnerType);
		public string OwnerTypeDisplay
		{
			// GetFriendlyName gives the General owner, and any other unlisted value, its label
			// wrapped in parentheses.
			get { return OwnerType.GetFriendlyName(); }
		}
		public bool IsOwnerTypeGeneral
		{
			get { return OwnerType == OwnerType.General; }
		}
		public bool IsOwnerTypeProject
		{
			get { return OwnerType == OwnerType.Project; }
		}
		public bool IsOwnerTypeCompany
		{
			get { return OwnerType == OwnerType.Company; }
		}
		public bool IsOwnerTypeContact
		{
			get { return OwnerType == OwnerType.Contact; }
		}

		public static readonly PropertyInfo<SortValueItem> ProjectNumberProperty = RP<SortValueItem>(p => p.ProjectNumber, StringsCtb.ProjectNumber);
        /// <summary>
        /// Gets the Project Number.
        /// </summary>
        public SortValueItem ProjectNumber
		{
			get;
			protected set;
		}

		/// <summary>
		/// Returns null while ProjectNumber is unset. Fetch assigns ProjectNumber only in its
		/// project branch, so this stays null for the other owner kinds.
		/// </summary>
		public string ProjectNumberValue
		{
			get
			{
				if (ProjectNumber != null)
					return ProjectNumber.Value;

				return null;
			}
		}

		public static readonly PropertyInfo<string> ProjectNameProperty = RP<string>(p => p.ProjectName, StringsCtb.ProjectName);
		public string ProjectName
		{
			get;
			protected set;
		}

		public static readonly PropertyInfo<string> ProjectInternalNameProperty = RP<string>(p => p.ProjectInternalName, StringsCtb.ProjectInternalName);
		public string ProjectInternalName
		{
			get;
			protected set;
		}

		public static readonly PropertyInfo<string> ProjectNameOrInternalNameProperty = RP<string>(p => p.ProjectNameOrInternalName, StringsBiz.Project);
		/// <summary>
		/// Non-project owners get an empty string, not null. A non-empty internal name takes
		/// priority: for an internal name "" and a name "Alpha", the result is "Alpha".
		/// </summary>
		public string ProjectNameOrInternalName
		{
			get
			{
				if (! IsOwnerTypeProject)
					return string.Empty;

				if (! string.IsNullOrEmpty(ProjectInternalName))
					return ProjectInternalName;

				return ProjectName;
			}
		}

		public static readonly PropertyInfo<string> ProjectNumberAndNameProperty = RP<string>(p => p.ProjectNumberAndName, StringsBiz.Project);
		public string  ProjectNumberAndName
		{
			get
			{
				// Guards the ProjectNumber.Value access below for items whose owner is not a
				// project.
				if (! IsOwnerTypeProject)
					return string.Empty;

				return ProjectBase.GetNumberAndName(IsNew, ProjectNumber.Value, ProjectName, ProjectInternalName);
			}
		}

		public static readonly PropertyInfo<string> CompanyNameProperty = RP<string>(p => p.CompanyName, StringsBiz.Company);
		public string CompanyName
		{
			get;
			protected set;
		}

		public static readonly PropertyInfo<string> ContactNameProperty = RP<string>(p => p.ContactName, StringsBiz.Contact);
		public string ContactName
		{
			get;
			protected set;
		}

		/// <summary>
		/// Gets the original Project Drive mapping setting at the time when the last data load occurred.
		/// </summary>
		public bool MapProjectDrive
		{
			get;
			protected set;
		}

		/// <summary>
		/// Gets the original Map Project Drive Letter used at the time when the last data load occurred.
		/// </summary>
		public string ProjectDriveLetter
		{
			get;
			protected set;
		}


		/// <summary>
		/// Fetch sets this before SetPathData, which passes it to the path helper. SetOwnerValues
		/// does not set it and uses whatever value the object already holds.
		/// </summary>
		public Guid ParentId { get; protected set; }

		public FolderTypeARF ParentFolderType { get; protected set; }

		/// <summary>
		/// Gets the original folder of the parent folder at the time when the last data load occurred.
		/// If parent folder type is UseCategoryFolder then the value is the present parent folder as if folder type is UseParentFolder then value will always be the same.
		/// If parent folder type is UseOwner then value is always string.Empty as there is no parent folder.
		/// </summary>
		public string ParentFolder { get; protected set; }

		/// <summary>
		/// Null until SetPathData has run. ParentFolderPath reads from it, so that property works
		/// only after a load.
		/// </summary>
		public IPathDataParent PathDataParent { get; protected set; }

		/// <summary>
		/// Gets the absolute path of the original parent folder of the items stored in this category based on path values at the time when the last data load occurred.
		/// </summary>
		public string ParentFolderPath
		{
			get { return PathDataParent.ParentFolderPath; }
		}

		#endregion

		#region IOwned


		public static readonly PropertyInfo<string> OwnerProperty = RP<string>(p => p.Owner, StringsBiz.Owner);
		/// <summary>
		/// Picks the display text by owner kind: project number and name, company name, or contact
		/// name. General yields an empty string.
		/// </summary>
		public virtual string Owner
		{
			get
			{
				if (IsOwnerTypeProject)
					return ProjectNumberAndName;

				if (IsOwnerTypeCompany)
					return CompanyName;

				if (IsOwnerTypeContact)
					return ContactName;

				return string.Empty;
			}
			// Assigned values are discarded, because Owner is always derived from the owner
			// fields.
			set { }
		}

		/// <summary>
		/// The id check comes first, so items owned by another record ignore the save. Type tests
		/// run in the order project, company, contact, and a saved record of any other type returns
		/// false.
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


		public virtual bool OnProjectSaved(Project project)
		{

			// Checks the id again so the method can also be called directly, not only through
			// OnOwnerSaved.
			if (project.Id != OwnerId)
				return false;

			ProjectNumber = project.Number;
			ProjectName = project.Name;
			ProjectInternalName = project.InternalName;

			// PathDataParent is not rebuilt here, so ParentFolderPath keeps the values from the
			// last load.
			MapProjectDrive = project.MapProjectDrive;
			ProjectDriveLetter = project.ProjectDriveLetter;

			// Notifications are also raised for the derived properties, because they have no
			// backing values of their own that could signal a change.
			OnPropertyChanged(ProjectNumberProperty);
			OnPropertyChanged(ProjectNameProperty);
			OnPropertyChanged(ProjectInternalNameProperty);
			OnPropertyChanged(ProjectNameOrInternalNameProperty);
			OnPropertyChanged(ProjectNumberAndNameProperty);
			OnPropertyChanged(OwnerProperty);

			return true;
		}

		public virtual bool OnCompanySaved(Company company)
		{
			if (company.Id != OwnerId)
				return false;

			CompanyName = company.Name;
			OnPropertyChanged(CompanyNameProperty);
			OnPropertyChanged(OwnerProperty);

			return true;
		}

		public virtual bool OnContactSaved(Contact contact)
		{
			if (contact.Id != OwnerId)
				return false;

			// Uses the same surname-first format that Fetch builds with FormatSurnameFirstName.
			ContactName = contact.SurnameFirstName;
			OnPropertyChanged(ContactNameProperty);
			OnPropertyChanged(OwnerProperty);

			return true;
		}

		#endregion IOwned

		#region Factory Methods

		protected CtCategoryOwnedFolderItemBase()
		{
		}


		/// <summary>
		/// Keeps the raw values, then builds PathDataParent from them together with the OwnerType,
		/// OwnerId and ParentId already on the object.
		/// </summary>
		protected void SetPathData(
			bool mapProjectDrive, string projectDriveLetter, 
			string parentFolderPath, FolderTypeARF parentFolderType, string parentFolder)
		{
			MapProjectDrive = mapProjectDrive;
			ProjectDriveLetter = projectDriveLetter;
			ParentFolderType = parentFolderType;
			ParentFolder = parentFolder;

			PathDataParent = PathDataParentHelper.NewPathDataParent(OwnerType, OwnerId,
				mapProjectDrive, projectDriveLetter,
				ParentId,
				parentFolderPath, parentFolderType, parentFolder);
		}


		protected void SetOwnerValues(
			OwnerType ownerType, Guid ownerId,
			string projectNumber, string projectName, string projectInternalName, string companyName, string contactName,  
			bool mapProjectDrive, string projectDriveLetter,
			string parentFolderPath, FolderTypeARF parentFolderType, string parentFolder)
		{
			// A null project number becomes an empty string, so ProjectNumber is never assigned
			// from null here.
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
		/// The owner kind comes from the first id that has a value, in the order project, company,
		/// contact. For example, with no project id and both a company id and a contact id set, the
		/// owner is the company. When no id is set, the owner is General, OwnerId keeps its current
		/// value and the owner folder path stays empty.
		/// </summary>
		protected void Fetch(Guid? projectId, Guid? companyId, Guid? contactId,
			string projectNumber, string projectName, string projectInternalName, string companyName, 
			string contactSurname, string contactFirstName,
			bool mapProjectDrive, string projectDriveLetter,
			FolderTypeAF projectFolderType, string projectFolder,
			FolderTypeAF companyFolderType, string companyFolder,
			FolderTypeAF contactFolderType, string contactFolder,
			Guid parentId, FolderTypeARF parentFolderType, string parentFolder)
		{
			string ownerFolderPath = string.Empty;

			if (projectId.HasValue)
			{
				OwnerType = OwnerType.Project;
				OwnerId = (Guid)projectId;
				ProjectNumber = projectNumber;
				ProjectName = projectName;
				ProjectInternalName = projectInternalName;

				// The owner's folder path, resolved from its folder type, is the base path used
				// for the parent folder below.
				ownerFolderPath = projectFolderType.GetPath(projectFolder);
			}
			else if (companyId.HasValue)
			{
				OwnerType = OwnerType.Company;
				OwnerId = (Guid)companyId;
				CompanyName = companyName;
				
				ownerFolderPath = companyFolderType.GetPath(companyFolder);
			}
			else if (contactId.HasValue)
			{
				OwnerType = OwnerType.Contact;
				OwnerId = (Guid)contactId;
				ContactName = ContactBase<Contact>.FormatSurnameFirstName(contactSurname, contactFirstName);
				ownerFolderPath = contactFolderType.GetPath(contactFolder);
			}
			else
				OwnerType = OwnerType.General;

			ParentId = parentId;

			// The parent folder path is resolved from its type together with the owner's folder
			// path. For a General owner, that owner path is empty.
			string parentFolderPath = parentFolderType.GetPath(parentFolder, ownerFolderPath);

			SetPathData(mapProjectDrive, projectDriveLetter, parentFolderPath, parentFolderType, parentFolder);
		}


		#endregion

	}
}

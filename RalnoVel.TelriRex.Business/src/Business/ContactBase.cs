/*
 * Holds a contact as a CSLA business object: name and job fields, an archived flag, a folder
 * sub-object and lazily created child lists for notes and tags, email addresses, phone numbers and
 * companies. Data enters through DAL_Fetch, which copies an Entity Framework contact row and its
 * related rows straight into the backing fields and child objects. It leaves through SetData,
 * which DAL_Insert and DAL_Update share, followed by a child update of the folder. Changes to the
 * first name or surname go through the OnNameChanged hook that derived types can override. The
 * contact whose id equals ADMINISTRATOR_ID reports CanDelete as false, and DAL_Delete skips it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Core;
using Csla.Data.EntityFrameworkCore;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
	/// <summary>
	/// The type parameter is the derived class itself, so the inherited property registration and
	/// data portal methods work on the concrete contact type.
	/// </summary>
	[Serializable]
	public class ContactBase<T> : CtCategoryBusinessBase<T>, IContactInfo, IContactBase, IOwnerFolder
		where T: ContactBase<T>
	{
        #region Constructor

		/// <summary>
		/// The constructor leaves m_id unset; DAL_Create assigns a fresh Guid and DAL_Fetch copies
		/// the stored one.
		/// </summary>
		public ContactBase()
		{
		}

		#endregion // Constructor

        #region Base Properties
        
		/// <summary>
		/// This is the one id that CanDelete reports as not deletable and that DAL_Delete returns
		/// early for.
		/// </summary>
		public static readonly Guid ADMINISTRATOR_ID = new Guid("00000000-0000-0000-0000-000000000001");

        /// <summary>
        /// Id has no setter, so DAL_Create and DAL_Fetch are the only places that assign this
        /// field.
        /// </summary>
        protected Guid m_id;
        /// <summary>
        /// Holds the LastChanged value read by DAL_Fetch or returned by the last save; DAL_Update
        /// copies it onto the detached entity before attaching it and then reads the new value
        /// back.
        /// </summary>
        protected DateTime m_baseLastChanged;
        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
		[DataObjectField(true, true)]
		public Guid Id
		{
            get
            {
				return GetProperty(IdProperty, m_id);
            }
		}

		public static readonly PropertyInfo<bool> CanDeleteProperty = RP<bool>(p => p.CanDelete);
		public bool CanDelete
		{
            // Compares the backing field directly, so a new contact with a freshly generated id
            // can be deleted.
            get { return this.m_id != ADMINISTRATOR_ID; }
		}

        #endregion // Base Properties

        #region Contact Design Stamp Properties

        // IContactDesignStamp - begin

        public const int TITLE_MAX_LENGTH = 20;
        /// <summary>
        /// The empty default matters because SetData calls Trim on this field, and Trim on a null
        /// string would throw.
        /// </summary>
        protected string m_title = string.Empty; //Title SHALL NOT be null
        public static readonly PropertyInfo<string> TitleProperty = RP<string>(p => p.Title, StringsBiz.Title);
        [StringLength(TITLE_MAX_LENGTH)]
        public string Title //Title SHALL NOT be null
        {
            get { return this.GetProperty(TitleProperty, this.m_title);}
            set { this.SetProperty(TitleProperty, ref this.m_title, value); }
        }

        public const int SURNAME_MAX_LENGTH = 30;
        protected string m_surname = string.Empty; //Surname SHALL NOT be null
        public static readonly PropertyInfo<string> SurnameProperty = RP<string>(p => p.Surname, StringsBiz.Surname);
        [StringLength(SURNAME_MAX_LENGTH)]
        public string Surname //Surname SHOULD NOT be null
        {
            get { return this.GetProperty(SurnameProperty, this.m_surname); }
            set
            {
                // Returning early on an equal value means OnNameChanged fires only when the
                // surname really changes.
                if (this.m_surname == value)
                    return;
                // Both old names are captured before SetProperty overwrites the backing field, so
                // the hook sees the full previous name.
                var oldFirstName = this.m_firstName;
                var oldSurname = this.m_surname;
                this.SetProperty(SurnameProperty, ref this.m_surname, value);
                this.OnNameChanged(oldSurname, oldFirstName);
            }
        }

        public const int FIRST_NAME_MAX_LENGTH = 30;
        protected string m_firstName = string.Empty; //FirstName SHALL NOT be null
        public static readonly PropertyInfo<string> FirstNameProperty = RP<string>(p => p.FirstName, StringsBiz.FirstName);
        [Required]
        [StringLength(FIRST_NAME_MAX_LENGTH)]
        public string FirstName //FirstName SHOULD NOT be null
        {
            get { return this.GetProperty(FirstNameProperty, this.m_firstName); }
            set
            {
                // As with Surname, an unchanged value returns early and the hook does not fire.
                if (this.m_firstName == value)
                    return;
                var oldFirstName = this.m_firstName;
                var oldSurname = this.m_surname;
                this.SetProperty(FirstNameProperty, ref this.m_firstName, value);
                this.OnNameChanged(oldSurname, oldFirstName);
            }
        }
        /// <summary>
        /// Called after either name part changes, with the previous values; the new values are read
        /// from the properties, and the default does nothing.
        /// </summary>
        protected virtual void OnNameChanged(string oldSurname, string oldFirstName)
        {
        }

        public const int SUFFIX_MAX_LENGTH = 20;
        protected string m_suffix = string.Empty; //Suffix SHALL NOT be null
        public static readonly PropertyInfo<string> SuffixProperty = RP<string>(p => p.Suffix, StringsBiz.Suffix);
        [StringLength(SUFFIX_MAX_LENGTH)]
        public string Suffix //Suffix SHALL NOT be null
        {
            get { return this.GetProperty(SuffixProperty, this.m_suffix); }
            set { this.SetProperty(SuffixProperty, ref this.m_suffix, value); }
        }

        public const int DEPARTMENT_MAX_LENGTH = 50;
        protected string m_department = string.Empty; //Department SHALL NOT be null
        public static readonly PropertyInfo<string> DepartmentProperty = RP<string>(p => p.Department, StringsBiz.Department);
        [StringLength(DEPARTMENT_MAX_LENGTH)]
        public string Department //Department SHALL NOT be null
        {
            get { return this.GetProperty(DepartmentProperty, this.m_department); }
            set { this.SetProperty(DepartmentProperty, ref this.m_department, value); }
        }

        public const int JOB_TITLE_MAX_LENGTH = 50;
        protected string m_jobTitle = string.Empty; //JobTitle SHALL NOT be null
        public static readonly PropertyInfo<string> JobTitleProperty = RP<string>(p => p.JobTitle, StringsBiz.JobTitle);
        [StringLength(JOB_TITLE_MAX_LENGTH)]
        public string JobTitle //JobTitle SHALL NOT be null
        {
            get { return this.GetProperty(JobTitleProperty, this.m_jobTitle); }
            set { this.SetProperty(JobTitleProperty, ref this.m_jobTitle, value); }
        }

        /// <summary>
        /// Fetched from and saved to the entity's IsArchived column like the string fields, but it
        /// is not trimmed.
        /// </summary>
        protected bool m_isArchived = false;
        public static readonly PropertyInfo<bool> IsArchivedProperty = RP<bool>(p => p.IsArchived, StringsBiz.Archived);
        public bool IsArchived
        {
            get { return this.GetProperty(IsArchivedProperty, this.m_isArchived); }
            set { this.SetProperty(IsArchivedProperty, ref this.m_isArchived, value); }
        }

        // IContactDesignStamp - end

        #endregion // Contact Design Stamp Properties

        #region Contact Info and Folder Properties
        // IContactInfo - begin

        public static string NewContactDisplayName
        {
            // Inserts the lower-cased singular name into the NewObject pattern, and ToString shows
            // the result for unsaved contacts.
            get { return string.Format(StringsBiz.NewObject, StringsBiz.Contact.ToLower()); }
        }

        /// <summary>
        /// Falls back in three steps: the formatted name, then the new-object text while IsNew,
        /// then the plain Contact label; a surname of spaces with an empty first name formats to an
        /// empty string and so falls through.
        /// </summary>
        public override string ToString()
        {
            var fullName = FormatSurnameFirstName(m_surname, m_firstName);
            if (fullName != string.Empty)
                return fullName;
            else if (IsNew)
                return NewContactDisplayName;
            else
                return StringsBiz.Contact;
        }

        public string SurnameFirstName { get { return FormatSurnameFirstName(m_surname, m_firstName); } }
        /// <summary>
        /// Nulls become empty and both parts are trimmed; the comma appears only when both parts
        /// remain, so (" Doe", "Ann ") gives "Doe, Ann" and ("", "Ann") gives "Ann".
        /// </summary>
        public static string FormatSurnameFirstName(string surname, string firstName)
        {
            if (surname is null) surname = String.Empty;
            if (firstName is null) firstName = String.Empty;
            surname = surname.Trim();
            firstName = firstName.Trim();
            if (surname != string.Empty && firstName != string.Empty)
                return surname + ", " + firstName;
            else
                return surname + firstName;
        }

        public string FirstNameSurname { get { return FormatFirstNameSurname(m_firstName, m_surname); } }
        /// <summary>
        /// Works like FormatSurnameFirstName but puts the first name first and joins with a space,
        /// so ("Ann", "Doe") gives "Ann Doe" and ("Ann", null) gives "Ann".
        /// </summary>
        public static string FormatFirstNameSurname(string firstName, string surname)
        {
            if (surname is null) surname = String.Empty;
            if (firstName is null) firstName = String.Empty;
            firstName = firstName.Trim();
            surname = surname.Trim();
            if (firstName != string.Empty && surname != string.Empty)
                return firstName + " " + surname;
            else
                return firstName + surname;
        }

        /// <summary>
        /// A null contact yields an empty string, not an exception.
        /// </summary>
        public static string FormatSurnameFirstName(IContactInfo contact)
        {
            if (contact is null) return string.Empty;
            return FormatSurnameFirstName(contact.Surname, contact.FirstName);
        }
        public static string FormatFirstNameSurname(IContactInfo contact)
        {
            if (contact is null) return string.Empty;
            return FormatFirstNameSurname(contact.FirstName, contact.Surname);
        }

		public override bool IsSelfDirty // We overrode this member, so that the object is also dirty, when the sub-object Folder is dirty.
		{
            // Reading Folder here creates a default folder if none was loaded, so this check never
            // sees a null folder.
            get { return base.IsSelfDirty || this.Folder.IsDirty; }
		}
        public static readonly PropertyInfo<FolderEditor> FolderProperty = RegisterProperty<FolderEditor>(p => p.Folder, StringsBiz.Folder, RelationshipTypes.LazyLoad);
        public FolderEditor Folder
        {
            get
            {
                // When the folder was neither fetched nor created yet, a new absolute-type
                // FolderEditor is made on first read.
                if (!FieldManager.FieldExists(FolderProperty)) LoadProperty(FolderProperty, FolderEditor.NewFolderEditor(FolderProperty,false,FolderTypeAF.Absolute));
                return GetProperty(FolderProperty);
            }
        }

        public FolderTypeAF FolderType { get { return Folder.FolderTypeAF; } }

        /// <summary>
        /// Exposes the same combined site-folder-and-folder string that SetData writes to the
        /// entity's Folder column.
        /// </summary>
        string IContactInfo.Folder { get { return Folder.SiteFolderNameSLASHFolder; } }

        public string FolderPath { get { return Folder.GetFolderPathAF(); } }

        string IOwnerFolder.OwnerFolder { get { return this.FolderPath; } }

        public static readonly PropertyInfo<bool> CanCreateFolderProperty = RP<bool>(p => p.CanCreateFolder);
        public bool CanCreateFolder
        {
            get
            {
                // A folder is creatable only when the folder object passes its own rules and its
                // resolved path passes PathHelper.IsValidPath.
                if (!Folder.IsValid)
                    return false;
                if (!PathHelper.IsValidPath(this.FolderPath))
                    return false;
                return true;
            }
        }
        public void CreateFolder()
        {
            // Returns silently when the folder cannot be created; Directory.CreateDirectory also
            // builds missing parent directories and does nothing when the directory exists.
            if (!CanCreateFolder)
                return;
			System.IO.Directory.CreateDirectory(this.FolderPath);
        }

        protected virtual string GetDefaultFolder()
        {
            // Only the SiteFolderRelative folder type gets a default, namely the display name from ToString;
            // every other type gets an empty string, meaning no default.
            switch (this.FolderType)
            {
                case FolderTypeAF.SiteFolderRelative:
                    return this.ToString();
                default:
                    return string.Empty;
            }
        }

        void IOwnerFolder.SetDefaultFolder(string propertyName)
        {
            // Only a request for the Folder property is handled; the task is discarded, so the
            // caller returns before the default folder is assigned.
            if (propertyName == FolderProperty.Name)
                _ = TrySetDefaultFolderAsync();
		}
		private async Task TrySetDefaultFolderAsync()
        {
			try
            {
				// An empty default, which every folder type except SiteFolderRelative yields,
				// leaves the folder untouched.
				string defaultFolder = GetDefaultFolder();
				if (string.IsNullOrEmpty(defaultFolder))
					return;
				// The site configuration folder list is loaded before the folder is assigned.
				await SiteConfigurationFolderList.LoadInstanceAsync();
                // A rooted default path switches the folder to absolute before assigning it;
                // otherwise the current folder type is kept.
                if (Path.IsPathRooted(defaultFolder))
                    this.Folder.FolderType = FolderTypeAPSJF.Absolute;
                this.Folder.Folder = defaultFolder;
            }
            catch (Exception e)
            { e.Dump(); }
        }

        private bool IsDefaultFolder
        {
            get
            {
                string folderPath = this.FolderPath;
                if (folderPath == string.Empty)
                    return true;
                else
                {
                    string defaultFolder = GetDefaultFolder();
                    if (folderPath == defaultFolder)
                        return true;
                    else if (this.Folder.FolderType == FolderTypeAPSJF.SiteFolderRelative)
                    {
                        if (this.Folder.Folder == string.Empty)
                            return true;
                        if (this.Folder.Folder == defaultFolder)
                            return true;
                    }
                }
                return false;
            }
        }

		protected override void OnChildChanged(ChildChangedEventArgs e)
		{
			base.OnChildChanged(e);
			// CanCreateFolder depends on the folder's validity and path, so any change in the
			// folder child raises a change notice for it.
			if (e.ChildObject == this.Folder)
				OnPropertyChanged(CanCreateFolderProperty);
		}

		// IContactInfo - end

		public static readonly PropertyInfo<ContactNote> TagsNotesProperty = RegisterProperty<ContactNote>(p => p.TagsNotes, StringsCtb.TagsPlusNotes, RelationshipTypes.LazyLoad);
        public ContactNote TagsNotes
        {
            get
            {
                // Created on first read as a new child note keyed by the current m_id, unless
                // DAL_Fetch already loaded one.
                if (!FieldManager.FieldExists(TagsNotesProperty)) LoadProperty(TagsNotesProperty, ContactNote.NewContactNoteChild(this.m_id));
                return GetProperty(TagsNotesProperty);
            }
        }
        TagsValueItem IContactInfo.Tags { get { return this.TagsNotes.TagsValueItem; } }
        string IContactInfo.Notes { get { return this.TagsNotes.Notes; } }

        public static readonly PropertyInfo<ContactEmailAddresses> EmailAddressesProperty = RegisterProperty<ContactEmailAddresses>(p => p.EmailAddresses, StringsBiz.EmailAddresses, RelationshipTypes.LazyLoad);
        public ContactEmailAddresses EmailAddresses
        {
            get
            {
                // Like the other child lists, an empty collection is created on first read when
                // DAL_Fetch did not load one.
                if (!FieldManager.FieldExists(EmailAddressesProperty)) LoadProperty(EmailAddressesProperty, ContactEmailAddresses.NewContactEmailAddresses());
                return GetProperty(EmailAddressesProperty);
            }
        }

        public static readonly PropertyInfo<ContactPhoneNumbers> PhoneNumbersProperty = RegisterProperty<ContactPhoneNumbers>(p => p.PhoneNumbers, StringsBiz.PhoneNumbers, RelationshipTypes.LazyLoad);
        public ContactPhoneNumbers PhoneNumbers
        {
            get
            {
                if (!FieldManager.FieldExists(PhoneNumbersProperty)) LoadProperty(PhoneNumbersProperty, ContactPhoneNumbers.NewContactPhoneNumbers());
                return GetProperty(PhoneNumbersProperty);
            }
        }

        public static readonly PropertyInfo<ContactCompanies> CompaniesProperty = RegisterProperty<ContactCompanies>(p => p.Companies, StringsBiz.Companies, RelationshipTypes.LazyLoad);
        public ContactCompanies Companies
        {
            get
            {
                if (!FieldManager.FieldExists(CompaniesProperty)) LoadProperty(CompaniesProperty, ContactCompanies.NewContactCompanies());
                return GetProperty(CompaniesProperty);
            }
        }
        
        // IContactInfo - end

        #endregion // Contact Info and Folder Properties

        #region Common Methods and Properties

		protected override void AddBusinessRules()
		{
			// No contact-specific rules are added here; the Required and StringLength attributes
			// on the properties and the base rules apply.
			base. AddBusinessRules();
        }

        #endregion // Common Methods and Properties

        #region Data Access Portal

	    protected void DAL_Create()
		{
            // The id is set before CheckRules, so rules run against a contact that already has an
            // id, and broken rules such as the empty required first name are reported at once.
            this.m_id = Guid.NewGuid();
			BusinessRules.CheckRules();
		}

        /// <summary>
        /// Values are written straight to the backing fields and through LoadProperty, so fetching
        /// does not mark the object dirty or raise property changes; note may be null.
        /// </summary>
        protected void DAL_Fetch(DalEf.Contact data,DalEf.ContactNote note)
        {
	        var db = data;
			this.m_id = db.Id;
			this.m_category = db.Category;
			this.m_title = db.Title;
			this.m_surname = db.Surname;
			this.m_firstName = db.FirstName;
			this.m_suffix = db.Suffix;
			this.m_department = db.Department;
			this.m_jobTitle = db.JobTitle;
	        this.m_isArchived = db.IsArchived;
			this.m_baseLastChanged = db.LastChanged;
	        // The stored folder type is cast to FolderTypeAF and combined with the stored folder
	        // string to rebuild the folder object.
	        LoadProperty(FolderProperty,FolderEditor.GetFolderEditor(FolderProperty,false,(FolderTypeAF)db.FolderType,db.Folder));

	        // When no note row is passed, TagsNotes stays unloaded and is created new on first
	        // read.
	        if (note is not null) LoadProperty(TagsNotesProperty,ContactNote.GetContactNote(note));

            // Email addresses and phone numbers are ordered by their SortOrder; companies are
            // ordered by company name and projected into ContactCompanyData rows.
            var eas = db.ContactEmailAddresses.OrderBy(e => e.EmailAddress.SortOrder).ToArray();
            var pns = db.ContactPhoneNumbers.OrderBy(p => p.PhoneNumber.SortOrder).ToArray();
            var cts = db.CompanyContacts.Select(x => new { x, x.Company }).OrderBy(a => a.Company.Name).Select(a => new ContactCompanyData { ContactId = a.x.ContactId, CompanyId = a.x.CompanyId, Name = a.Company.Name }).ToArray();
			
			LoadProperty(EmailAddressesProperty, ContactEmailAddresses.GetContactEmailAddresses(eas));
			LoadProperty(PhoneNumbersProperty, ContactPhoneNumbers.GetContactPhoneNumbers(pns));
			LoadProperty(CompaniesProperty, ContactCompanies.GetContactCompanies(cts));
        }

        /// <summary>
        /// The entity is saved first, so the LastChanged value produced by the save can be read
        /// back, and then the folder child is saved through the data portal.
        /// </summary>
        protected void DAL_Insert(EfDbContext db)
		{
			{
				var data = new DalEf.Contact();
				// Insert data
				SetData(data);
				db.Contacts.Add( data );
				db.SaveChanges();
				this.m_baseLastChanged = data.LastChanged;
				DataPortal.UpdateChild(ReadProperty(FolderProperty));
			}
		}

        protected void DAL_Update(EfDbContext db)
        {
	        // IsSelfDirty also counts a dirty folder, so changing only the folder still rewrites
	        // the contact row and saves the folder.
	        if (IsSelfDirty)
	        {
		        {
			        // Update data
			        var data = new DalEf.Contact();
			        // A new detached entity is filled and attached as modified, so every mapped
			        // column is written, not only the changed ones.
			        SetData(data);
			        data.LastChanged = this.m_baseLastChanged;
			        db.AttachAsModified( data );
			        db.SaveChanges();
			        this.m_baseLastChanged = data.LastChanged;
			        DataPortal.UpdateChild(ReadProperty(FolderProperty));
		        }
	        }
        }

        /// <summary>
        /// Each string field is trimmed and the trimmed value is stored both in the entity and back
        /// in the field, so after a save the object holds what was saved; null string fields would
        /// make Trim throw.
        /// </summary>
        private void SetData(DalEf.Contact data)
        {
			data.Id = this.m_id;
			data.Category = this.m_category = this.m_category.Trim();
			data.Title = this.m_title = this.m_title.Trim();
			data.Surname = this.m_surname = this.m_surname.Trim();
			data.FirstName = this.m_firstName = this.m_firstName.Trim();
			data.Suffix = this.m_suffix = this.m_suffix.Trim();
			data.Department = this.m_department = this.m_department.Trim();
			data.JobTitle = this.m_jobTitle = this.m_jobTitle.Trim();
			// The folder is stored as a type byte plus the combined site-folder string that
			// DAL_Fetch later reads back.
			data.FolderType = this.Folder.FolderTypeByte;
            data.Folder = this.Folder.SiteFolderNameSLASHFolder;
            data.IsArchived = this.m_isArchived;
        }

		protected virtual void UpdateChildren()
		{
            // Only children that were fetched or read at least once are saved; the lists receive
            // this contact as a parameter for their own update.
            if (this.FieldManager.FieldExists(TagsNotesProperty)) DataPortal.UpdateChild(ReadProperty(TagsNotesProperty));
            if (this.FieldManager.FieldExists(EmailAddressesProperty)) DataPortal.UpdateChild(ReadProperty(EmailAddressesProperty), new object[] {this});
            if (this.FieldManager.FieldExists(PhoneNumbersProperty)) DataPortal.UpdateChild(ReadProperty(PhoneNumbersProperty), new object[] {this});
            if (this.FieldManager.FieldExists(CompaniesProperty)) DataPortal.UpdateChild(ReadProperty(CompaniesProperty), new object[] {this});
        }

        protected void DAL_DeleteSelf()
		{
			// Delete this object's data
            DAL_Delete(this.m_id);
		}

        protected void DAL_Delete(Guid id)
        {
            // The administrator contact is left in place without an error.
            if (id == ADMINISTRATOR_ID)
				return;
			// The context manager is disposed when the using block ends, after ContactDelete has
			// run on its DbContext.
			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
				ctx.DbContext.ContactDelete(id);
			}
        }

        #endregion // Data Access Portal

		#region StringsBiz

		/// <summary>
		/// The singular and plural names come from the same string resources that the display texts
		/// above use.
		/// </summary>
		protected override string FriendlyNameSingular { get { return StringsBiz.Contact; } }
		protected override string FriendlyNamePlural { get { return StringsBiz.Contacts; } }

		#endregion // StringsBiz

	}
}

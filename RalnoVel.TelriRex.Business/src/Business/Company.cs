/*
 * Holds an editable company record (name, ABN, website, archive flag and category) with lazily
 * created children for a folder, tags and notes, addresses, email addresses and phone numbers. It
 * saves and loads them through CSLA data portal methods over an Entity Framework Core context. A
 * static cache holds the company fetched with an empty id, and a save refreshes it when the saved
 * copy has IsMyCompany set. Fetch loads every child at once, while insert and update write the
 * company row, then the folder, then only the child collections that were created. Nested command
 * objects run read-only queries for project labels, a company's name or folder, and the distinct
 * tag list.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Csla.Rules;
using System.ComponentModel.DataAnnotations;
using Dravidor.Geometry;
using Dravidor.Cooperative.DalEf;
using ef = RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class Company : CtCategoryBusinessBase<Company>, ICompanyInfo, ICompanyName, IHasId, IHasCategory, IOwnerFolder
	{
		public const int NAME_MAX_LENGTH = 100;

		#region Shared

		/// <summary>
		/// Shared cache for the own-company object; null means not loaded yet or invalidated.
		/// MyCompany, GetMyCompanyAsync and SaveAsync all write this same field, so whichever runs
		/// first fills it for the others.
		/// </summary>
		private static Company s_myCompany = null;
		public static Company MyCompany
		{
			get
			{
				// Guid.Empty is not a real id here: DataPortal_Fetch reads it as "the company
				// linked from the first MyCompanies row".
				if (s_myCompany == null)
					s_myCompany = GetMyCompany();
				return s_myCompany;
			}
		}

		public static async Task<Company> GetMyCompanyAsync()
		{
			if (s_myCompany == null)
				s_myCompany = await GetCompanyAsync(Guid.Empty);
			return s_myCompany;
		}

		public static void InvalidateCache()
		{
			// Only clears the reference; the next MyCompany or GetMyCompanyAsync call fetches a
			// fresh copy from the database.
			s_myCompany = null;
		}

		#endregion
		#region Business Methods

		private Guid m_id;
		/// <summary>
		/// Read from the row on fetch and sent back with each update; after every SaveChanges it is
		/// replaced by the value the database now holds.
		/// </summary>
		private DateTime m_lastChanged;
		[System.ComponentModel.DataObjectField(true, true)]
		public Guid Id
		{
			get { return GetProperty(IdProperty, m_id); }
		}

		/// <summary>
		/// Set only in DataPortal_Fetch: true for an empty-id fetch, otherwise true when the row
		/// has a MyCompany link. New companies keep false, so saving one never replaces the cache.
		/// </summary>
		public bool IsMyCompany { get; private set; }

		private string m_name = string.Empty;
		[Required]
		[StringLength(NAME_MAX_LENGTH)]
		public string Name
		{
			get { return GetProperty(NameProperty, m_name); }
			set { SetProperty(NameProperty, ref m_name, value); }
		}

		private string m_abn = string.Empty;
		[StringLength(11)]
		public string ABN
		{
			get { return GetProperty(ABNProperty, m_abn); }
			set { SetProperty(ABNProperty, ref m_abn, value); }
		}

		private string m_website = string.Empty;
		[StringLength(255)]
		public string Website
		{
			get { return GetProperty(WebsiteProperty, m_website); }
			set { SetProperty(WebsiteProperty, ref m_website, value); }
		}
		/// <summary>
		/// Reads the backing field directly rather than through GetProperty; blank or
		/// whitespace-only values return false before the URL check runs.
		/// </summary>
		public bool HasValidWebsite { get { return m_website.Trim() != string.Empty && NetHelper.ValidateUrl(m_website); } }

		private bool m_isArchived = false;
		public bool IsArchived
		{
			get { return GetProperty(IsArchivedProperty, m_isArchived); }
			set { SetProperty(IsArchivedProperty, ref m_isArchived, value); }
		}

		public override string ToString()
		{
			// Fallback chain for display: the trimmed name, then NewCompanyName for unsaved
			// objects, then the generic label. For example, a fetched company whose name is "   "
			// shows StringsBiz.Company.
			string name = m_name.Trim();
			if (name != string.Empty)
				return name;
			if (IsNew)
				return NewCompanyName;
			return StringsBiz.Company;
		}

		protected override string FriendlyNameSingular
		{
			get { return StringsBiz.Company; }
		}

		protected override string FriendlyNamePlural
		{
			get { return StringsBiz.Companies; }
		}

		/// <summary>
		/// Property metadata used by the GetProperty and SetProperty calls above; the second
		/// argument supplies the display name shown in rule messages and bindings.
		/// </summary>
		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
		public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
		public static readonly PropertyInfo<string> ABNProperty = RP<string>(p => p.ABN, StringsBiz.ABN);
		public static readonly PropertyInfo<string> WebsiteProperty = RP<string>(p => p.Website, StringsBiz.Website);
		public static readonly PropertyInfo<bool> IsArchivedProperty = RP<bool>(p => p.IsArchived, StringsBiz.Archived);

		#endregion
		#region Additional Properties

		/// <summary>Gets a string that can be used for a new object.</summary>
		public static string NewCompanyName { get { return string.Format(StringsBiz.NewObject, StringsBiz.Company.ToLower()); } }

		#endregion
		#region Business Rules

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			// The base rules are registered first, and then the ABN and website checks are
			// attached to their properties.
			BusinessRules.AddRule(new ValidateABNRule(ABNProperty));
			BusinessRules.AddRule(new ValidateWebsiteRule(WebsiteProperty));
		}

		#endregion
		#region IsSelfDirty

		public override bool IsSelfDirty
		{
			// The folder values are stored in the company row by SetData, so an edit to the folder
			// alone must count as a change to the company itself or DataPortal_Update would skip
			// the row. Reading Folder here also creates it if it is missing.
			get { return base.IsSelfDirty || Folder.IsDirty; }
		}

		#endregion
		#region Save

		protected override async Task<Company> SaveAsync(bool forceUpdate, object userState, bool isSync)
		{
			// Only a copy flagged IsMyCompany replaces the cache; saving any other company leaves
			// the cached object untouched.
			Company savedObject = await base.SaveAsync(forceUpdate, userState, isSync);
			if (savedObject.IsMyCompany)
				s_myCompany = savedObject;
			return savedObject;
		}

		#endregion
		#region Business Methods

		#region Folder

		public FolderEditor Folder
		{
			get
			{
				// Lazy creation: the first access stores an empty folder editor of type
				// FolderTypeAF.Absolute through LoadProperty, which does not count as a user edit.
				if (!FieldManager.FieldExists(FolderProperty))
					LoadProperty(FolderProperty, FolderEditor.NewFolderEditor(FolderProperty, false, FolderTypeAF.Absolute));
				return GetProperty(FolderProperty);
			}
		}

		public FolderTypeAF FolderType { get { return Folder.FolderTypeAF; } }

		/// <summary>
		/// Returns the stored string form, the same value SetData writes to the row, while
		/// FolderPath returns the resolved path.
		/// </summary>
		string ICompanyInfo.Folder { get { return Folder.SiteFolderNameSLASHFolder; } }

		public string FolderPath { get { return Folder.GetFolderPathAF(); } }

		string IOwnerFolder.OwnerFolder
		{
			get { return FolderPath; }
		}

		public bool CanCreateFolder
		{
			get
			{
				// Both the folder editor's own rules and the resolved path must be valid;
				// otherwise CreateFolder silently does nothing.
				if (!Folder.IsValid)
					return false;
				return PathHelper.IsValidPath(FolderPath);
			}
		}

		public void CreateFolder()
		{
			if (!CanCreateFolder)
				return;
			// Directory.CreateDirectory also creates missing parent folders and does not fail if
			// the folder already exists.
			Directory.CreateDirectory(FolderPath);
		}

		protected virtual string GetDefaultFolder()
		{
			// Only site-folder-relative folders get a default, which is the display name: a
			// company named "Acme" gets "Acme". Every other type returns empty, so no default is
			// applied.
			if (FolderType == FolderTypeAF.SiteFolderRelative)
				return ToString();
			return string.Empty;
		}

		void IOwnerFolder.SetDefaultFolder(string propertyName)
		{
			// Fire-and-forget: the caller returns before the folder is set, and failures are
			// handled inside TrySetDefaultFolderAsync because nothing awaits the task.
			if (propertyName == FolderProperty.Name)
				_ = TrySetDefaultFolderAsync();
		}

		private async Task TrySetDefaultFolderAsync()
		{
			try
			{
				string folder = GetDefaultFolder();
				if (string.IsNullOrEmpty(folder))
					return;
				await SiteConfigurationFolderList.LoadInstanceAsync();
				// A rooted default such as "C:\Jobs" first switches the folder to absolute type; a
				// relative default keeps the current type.
				if (Path.IsPathRooted(folder))
					Folder.FolderType = FolderTypeAPSJF.Absolute;
				Folder.Folder = folder;
			}
			catch (Exception ex)
			{
				// The exception is logged and not rethrown, since no caller observes this task.
				ex.Dump();
			}
		}

		/// <summary>
		/// Treats the folder as still default when the resolved path is empty, when it equals
		/// GetDefaultFolder, or, for site-relative folders, when the raw value is empty or equals
		/// that default.
		/// </summary>
		private bool IsDefaultFolder
		{
			get
			{
				string folderPath = FolderPath;
				if (folderPath == string.Empty)
					return true;
				string defaultFolderPath = GetDefaultFolder();
				if (folderPath == defaultFolderPath)
					return true;
				if (Folder.FolderType == FolderTypeAPSJF.SiteFolderRelative)
				{
					if (Folder.Folder == string.Empty)
						return true;
					if (Folder.Folder == defaultFolderPath)
						return true;
				}
				return false;
			}
		}

		protected override void OnChildChanged(Csla.Core.ChildChangedEventArgs e)
		{
			base.OnChildChanged(e);
			// CanCreateFolder is derived from Folder, so any change raised by the folder child
			// also raises a change notification for CanCreateFolder, which lets bound controls
			// refresh.
			if (e.ChildObject == Folder)
				OnPropertyChanged(CanCreateFolderProperty);
		}

		public static readonly PropertyInfo<FolderEditor> FolderProperty = RegisterProperty<FolderEditor>(p => p.Folder, StringsBiz.Folder, RelationshipTypes.LazyLoad);
		/// <summary>
		/// Registered only so change notifications can name it; it has no stored value.
		/// </summary>
		public static readonly PropertyInfo<bool> CanCreateFolderProperty = RP<bool>(p => p.CanCreateFolder);
		#endregion
		#region TagsNotes

		public CompanyNote TagsNotes
		{
			get
			{
				if (!FieldManager.FieldExists(TagsNotesProperty))
					LoadProperty(TagsNotesProperty, CompanyNote.NewCompanyNoteChild(m_id));
				return GetProperty(TagsNotesProperty);
			}
		}

		TagsValueItem ICompanyInfo.Tags { get { return TagsNotes.TagsValueItem; } }

		string ICompanyInfo.Notes { get { return TagsNotes.Notes; } }

		public static readonly PropertyInfo<CompanyNote> TagsNotesProperty = RegisterProperty<CompanyNote>(p => p.TagsNotes, StringsCtb.TagsPlusNotes, RelationshipTypes.LazyLoad);
		#endregion
		#region Addresses

		public CompanyAddresses Addresses
		{
			get
			{
				if (!FieldManager.FieldExists(AddressesProperty))
					LoadProperty(AddressesProperty, CompanyAddresses.NewCompanyAddresses());
				return GetProperty(AddressesProperty);
			}
		}

		public static readonly PropertyInfo<CompanyAddresses> AddressesProperty = RegisterProperty<CompanyAddresses>(p => p.Addresses, StringsBiz.Addresses, RelationshipTypes.LazyLoad);
		#endregion
		#region EmailAddresses

		public CompanyEmailAddresses EmailAddresses
		{
			get
			{
				if (!FieldManager.FieldExists(EmailAddressesProperty))
					LoadProperty(EmailAddressesProperty, CompanyEmailAddresses.NewCompanyEmailAddresses());
				return GetProperty(EmailAddressesProperty);
			}
		}

		public static readonly PropertyInfo<CompanyEmailAddresses> EmailAddressesProperty = RegisterProperty<CompanyEmailAddresses>(p => p.EmailAddresses, StringsBiz.EmailAddresses, RelationshipTypes.LazyLoad);
		#endregion
		#region PhoneNumbers

		public CompanyPhoneNumbers PhoneNumbers
		{
			get
			{
				if (!FieldManager.FieldExists(PhoneNumbersProperty))
					LoadProperty(PhoneNumbersProperty, CompanyPhoneNumbers.NewCompanyPhoneNumbers());
				return GetProperty(PhoneNumbersProperty);
			}
		}

		public static readonly PropertyInfo<CompanyPhoneNumbers> PhoneNumbersProperty = RegisterProperty<CompanyPhoneNumbers>(p => p.PhoneNumbers, StringsBiz.PhoneNumbers, RelationshipTypes.LazyLoad);
		#endregion

		#endregion
		#region Factory Methods

		public static Company NewCompany()
		{
			// DataPortal_Create is marked RunLocal, so creation happens on the client without a
			// round trip.
			return DataPortal.Create<Company>();
		}

		public static Company GetCompany(Guid id)
		{
			return DataPortal.Fetch<Company>(id);
		}

		public static async Task<Company> GetCompanyAsync(Guid id)
		{
			return await DataPortal.FetchAsync<Company>(id);
		}

		// This should NOT be a Task, do not call it async!!!
		public static Company GetMyCompany()
		{
			// Fetches with Guid.Empty, which selects the first MyCompanies entry instead of a
			// company with that id.
			return DataPortal.Fetch<Company>(Guid.Empty);
		}

		public static void DeleteCompany(Guid id)
		{
			DataPortal.Delete<Company>(id);
		}

		#endregion
		#region Data Access

		[RunLocal]
		protected override void DataPortal_Create()
		{
			// The id is generated here rather than by the database, so children created before the
			// first save can already use it. Rules are checked so broken rules show before any
			// edit.
			m_id = Guid.NewGuid();
			BusinessRules.CheckRules();
		}

		private void DataPortal_Fetch(Guid id)
		{
			// The manager reuses one context per connection string for nested data access in the
			// same call and disposes it when the outermost user finishes.
			using(Csla.Data.EntityFrameworkCore.DbContextManager<ef.EfDbContext> ctx = Csla.Data.EntityFrameworkCore.DbContextManager<ef.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				ef.Company rawData;
				ef.CompanyNote rawNoteData = null;
				if (id.IsEmpty())
				{
					// The empty-id path reads no note data, so TagsNotes is created fresh on first
					// access for the own company.
					var lines = ctx.DbContext.MyCompanies.Select(m => m.Company).FirstOrDefault();
					rawData = lines;
					IsMyCompany = true;
				}
				else
				{
					// One query returns the company, its note and whether a MyCompany link exists;
					// Single throws if no company has this id.
					var lines = ctx.DbContext.Companies.Where(c => c.Id == id).Select(c => new { Company = c, Note = c.CompanyNote, IsMyCompany = c.MyCompany != null }).Single();
					rawData = lines.Company;
					rawNoteData = lines.Note;
					IsMyCompany = lines.IsMyCompany;
				}
				m_id = rawData.Id;
				m_category = rawData.Category;
				m_name = rawData.Name;
				m_abn = rawData.ABN;
				m_website = rawData.Website;
				m_isArchived = rawData.IsArchived;
				m_lastChanged = rawData.LastChanged;
				// The stored folder type is cast to FolderTypeAF, and the folder is loaded
				// directly, not lazily.
				LoadProperty(FolderProperty, FolderEditor.GetFolderEditor(FolderProperty, false, (FolderTypeAF)rawData.FolderType, rawData.Folder));
				if (rawNoteData != null)
					LoadProperty(TagsNotesProperty, CompanyNote.GetCompanyNote(rawNoteData));
				// Each child list is ordered by the SortOrder of its linked entity, so the
				// collections keep that order.
				ef.CompanyAddress[] rawCompanyAddresses = rawData.CompanyAddresses.OrderBy(a => a.Address.SortOrder).ToArray();
				ef.CompanyEmailAddress[] rawCompanyEmailAddresses = rawData.CompanyEmailAddresses.OrderBy(e => e.EmailAddress.SortOrder).ToArray();
				ef.CompanyPhoneNumber[] rawCompanyPhoneNumbers = rawData.CompanyPhoneNumbers.OrderBy(p => p.PhoneNumber.SortOrder).ToArray();
				LoadProperty(AddressesProperty, CompanyAddresses.GetCompanyAddresses(rawCompanyAddresses));
				LoadProperty(EmailAddressesProperty, CompanyEmailAddresses.GetCompanyEmailAddresses(rawCompanyEmailAddresses));
				LoadProperty(PhoneNumbersProperty, CompanyPhoneNumbers.GetCompanyPhoneNumbers(rawCompanyPhoneNumbers));
			}
		}

		/// <summary>
		/// The company row, folder and children are written in one TransactionScope, so a failing
		/// child update rolls back the whole insert.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Insert()
		{
			using(Csla.Data.EntityFrameworkCore.DbContextManager<ef.EfDbContext> ctx = Csla.Data.EntityFrameworkCore.DbContextManager<ef.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				ef.EfDbContext context = ctx.DbContext;
				ef.Company data = new ef.Company();
				// SetData also trims the object's own fields, so this object matches what gets
				// stored.
				SetData(data);
				context.Companies.Add(data);
				context.SaveChanges();
				// update the local data with db generated values (when saving to db)
				m_lastChanged = data.LastChanged;
				// The folder and children are saved only after the company row exists; the
				// collections receive this object as their parent.
				DataPortal.UpdateChild(ReadProperty(FolderProperty));
				UpdateChildren();
			}
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			using(Csla.Data.EntityFrameworkCore.DbContextManager<ef.EfDbContext> ctx = Csla.Data.EntityFrameworkCore.DbContextManager<ef.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				// When only children changed, the company row and folder are skipped but
				// UpdateChildren still runs.
				if (IsSelfDirty)
				{
					ef.EfDbContext context = ctx.DbContext;
					ef.Company data = new ef.Company();
					SetData(data);
					// A new entity has no last-changed value, so the last one read is copied in
					// before attaching it as modified.
					data.LastChanged = m_lastChanged;
					context.AttachAsModified(data);
					context.SaveChanges();
					// update the local data with db generated values (when saving to db)
					m_lastChanged = data.LastChanged;
					DataPortal.UpdateChild(ReadProperty(FolderProperty));
				}
				UpdateChildren();
			}
		}

		private void SetData(ef.Company data)
		{
			data.Id = m_id;
			// Each chained assignment trims both the stored field and the entity value: " Acme "
			// becomes "Acme" in both. These writes go straight to fields without change
			// notification.
			data.Category = m_category = m_category.Trim();
			data.Name = m_name = m_name.Trim();
			data.FolderType = Folder.FolderTypeByte;
			data.Folder = Folder.SiteFolderNameSLASHFolder;
			data.ABN = m_abn = m_abn.Trim();
			data.Website = m_website = m_website.Trim();
			data.IsArchived = m_isArchived;
		}

		private void UpdateChildren()
		{
			// Only children that were created get saved; lazy children never touched are skipped.
			// The note is updated without a parent argument, unlike the collections.
			if (FieldManager.FieldExists(TagsNotesProperty))
				DataPortal.UpdateChild(ReadProperty(TagsNotesProperty));
			if (FieldManager.FieldExists(AddressesProperty))
				DataPortal.UpdateChild(ReadProperty(AddressesProperty), this);
			if (FieldManager.FieldExists(EmailAddressesProperty))
				DataPortal.UpdateChild(ReadProperty(EmailAddressesProperty), this);
			if (FieldManager.FieldExists(PhoneNumbersProperty))
				DataPortal.UpdateChild(ReadProperty(PhoneNumbersProperty), this);
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_DeleteSelf()
		{
			// Instance deletion uses the same id-based path as the static DeleteCompany.
			DataPortal_Delete(m_id);
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		private void DataPortal_Delete(Guid id)
		{
			using(Csla.Data.EntityFrameworkCore.DbContextManager<ef.EfDbContext> ctx = Csla.Data.EntityFrameworkCore.DbContextManager<ef.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				ctx.DbContext.CompanyDelete(id);
			}
		}

		#endregion
		#region CommandMethods

		public string[] ProjectNumbersAndNames
		{
			// Each read runs a new data portal command; the result is not cached.
			get { return GetProjectNumbersAndNames(m_id); }
		}

		public static string[] GetProjectNumbersAndNames(Guid companyId)
		{
			return CommandGetProjectNumbersAndNames.Execute(companyId);
		}

		public static async Task<string[]> GetProjectNumbersAndNamesAsync(Guid companyId)
		{
			return await CommandGetProjectNumbersAndNames.ExecuteAsync(companyId);
		}

		[Serializable]
		private class CommandGetProjectNumbersAndNames : CslaCommandBase<CommandGetProjectNumbersAndNames>
		{
			/// <summary>
			/// Command pattern: the private constructor stores the id, and the data portal runs
			/// DataPortal_Execute and returns the executed command, which replaces cmd before
			/// Result is read.
			/// </summary>
			public static string[] Execute(Guid id)
			{
				CommandGetProjectNumbersAndNames cmd = new CommandGetProjectNumbersAndNames(id);
				cmd = DataPortal.Execute(cmd);
				return cmd.Result;
			}

			public static async Task<string[]> ExecuteAsync(Guid id)
			{
				var cmd = new CommandGetProjectNumbersAndNames(id);
				cmd = await DataPortal.ExecuteAsync(cmd);
				return cmd.Result;
			}

			private CommandGetProjectNumbersAndNames(Guid id) { Create(id); }
			/// <summary>
			/// The data portal uses this parameterless constructor when it creates the command.
			/// </summary>
			public CommandGetProjectNumbersAndNames() { }

			public Guid Id { get; private set; }
			private void Create(Guid id) { Id = id; }

			public string[] Result { get; private set; }

			protected override void DataPortal_Execute()
			{
				using(ef.EfDbContext ctx = new ef.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Projects are matched by CompanyId and joined to their ProjectBase for
					// number, name and internal name. There is no ordering, and a company without
					// projects yields an empty array.
					var projectNumbersAndNames = from p in ctx.Projects
								let b = p.ProjectBase
								where p.CompanyId == Id
								select new { b.Number, b.Name, b.InternalName };
					var data = projectNumbersAndNames.ToArray();
					Result = new string[data.Length];
					for (int index = 0; index <= data.Length - 1; index++)
					{
						var item = data[index];
						Result[index] = Dravidor.Cooperative.Business.ProjectBase.GetNumberAndName(false, item.Number, item.Name, item.InternalName);
					}
				}
			}
		}

		public static string GetCompanyName(Guid id)
		{
			return CommandGetCompanyName.Execute(id);
		}

		public static async Task<string> GetCompanyNameAsync(Guid id)
		{
			return await CommandGetCompanyName.ExecuteAsync(id);
		}

		[Serializable]
		private class CommandGetCompanyName : CslaCommandBase<CommandGetCompanyName>
		{
			public static string Execute(Guid id)
			{
				// An empty id returns "" at once without a data portal call; the async variant
				// does the same.
				if (id.IsEmpty())
					return string.Empty;
				CommandGetCompanyName cmd = new CommandGetCompanyName(id);
				cmd = DataPortal.Execute(cmd);
				return cmd.Result;
			}

			public static async Task<string> ExecuteAsync(Guid id)
			{
				if (id.IsEmpty())
					return string.Empty;
				var cmd = new CommandGetCompanyName(id);
				cmd = await DataPortal.ExecuteAsync(cmd);
				return cmd.Result;
			}
			private CommandGetCompanyName(Guid id) { Create(id); }
			public CommandGetCompanyName() { }

			public Guid Id { get; private set; }
			private void Create(Guid id) { Id = id; }

			/// <summary>
			/// Defaults to "" so an unknown id yields an empty string rather than null.
			/// </summary>
			public string Result { get; private set; } = String.Empty;

			protected override void DataPortal_Execute()
			{
				using(ef.EfDbContext ctx = new ef.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					String result = (from c in ctx.Companies
									 where c.Id == Id
									 select c.Name).FirstOrDefault();
					// FirstOrDefault gives null when no company matches, which leaves Result at
					// "".
					if (result != null)
						Result = result;
				}
			}
		}

		public static string GetCompanyFolder(Guid id)
		{
			return CommandGetCompanyFolder.Execute(id);
		}

		public static async Task<string> GetCompanyFolderAsync(Guid id)
		{
			return await CommandGetCompanyFolder.ExecuteAsync(id);
		}

		[Serializable]
		private class CommandGetCompanyFolder : CslaCommandBase<CommandGetCompanyFolder>
		{
			public static string Execute(Guid id)
			{
				CommandGetCompanyFolder cmd = new CommandGetCompanyFolder(id);
				cmd = DataPortal.Execute(cmd);
				return cmd.Result;
			}

			public static async Task<string> ExecuteAsync(Guid id)
			{
				var cmd = new CommandGetCompanyFolder(id);
				cmd = await DataPortal.ExecuteAsync(cmd);
				return cmd.Result;
			}
			private CommandGetCompanyFolder(Guid id) { Create(id); }
			public CommandGetCompanyFolder() { }

			public Guid Id { get; private set; }
			private void Create(Guid id) { Id = id; }

			/// <summary>
			/// The stored folder string for the row, not a resolved path; "" when the company does
			/// not exist.
			/// </summary>
			public string Result { get; private set; } = String.Empty;

			protected override void DataPortal_Execute()
			{
				using(ef.EfDbContext ctx = new ef.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					String result = (from c in ctx.Companies
									 where c.Id == Id
									 select c.Folder).FirstOrDefault();
					if (result != null)
						Result = result;
				}
			}
		}

		public static string[] GetTags()
		{
			return CommandGetTags.Execute();
		}

		public static async Task<string[]> GetTagsAsync()
		{
			return await CommandGetTags.ExecuteAsync();
		}

		[Serializable]
		private class CommandGetTags : CslaCommandBase<CommandGetTags>
		{
			public static string[] Execute()
			{
				CommandGetTags cmd = new CommandGetTags();
				cmd = DataPortal.Execute(cmd);
				return cmd.Result;
			}

			public static async Task<string[]> ExecuteAsync()
			{
				var cmd = new CommandGetTags();
				cmd = await DataPortal.ExecuteAsync(cmd);
				return cmd.Result;
			}

			public string[] Result { get; private set; }

			protected override void DataPortal_Execute()
			{
				using(ef.EfDbContext ctx = new ef.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Tags come from two distinct-value queries: CommonStrings entries with type
					// 800 and non-empty Tags strings from CompanyNotes. GetSortedTags receives
					// them as queries, so they must be enumerated before the using block disposes
					// the context.
					IQueryable<string> pt = (from t in ctx.CommonStrings
											 where t.Type == 800
											 select t.Value).Distinct();
					IQueryable<string> cnt = (from n in ctx.CompanyNotes
											  where n.Tags != null && n.Tags != string.Empty
											  select n.Tags).Distinct();
					Result = TagsHelper.GetSortedTags(true, pt, cnt);
				}
			}
		}

		#endregion
	}
}

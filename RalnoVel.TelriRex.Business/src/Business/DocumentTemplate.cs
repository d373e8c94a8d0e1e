/*
 * A CSLA editable root object for a stored document template: its name, category, type, tags,
 * notes, application type and a file-name child editor. Properties sit in private fields that the
 * data portal methods read and write directly. Fetch copies an EF row into those fields. Insert
 * and update trim the strings, copy them back through SetData, save the row, read back LastChanged
 * and then save the file-name child. When the child changes, the application type and a blank name
 * are filled in from the file. Nested commands return the distinct tags and categories in use
 * across all templates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RalnoVel.TelriRex.DalEf;
using Csla;
using Csla.Core;
using Csla.Data.EntityFrameworkCore;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Csla.Security;
using Csla.Serialization;
using Dravidor.Data.Ef;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Poco;
using Dravidor.CslaExtensions;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentTemplate : CtCategoryBusinessBase<DocumentTemplate>, IHasTags
    {
        #region Business Properties and Methods

		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, Dravidor.Business.StringsBiz.Id);
		/// <summary>
		/// Given a value only by DataPortal_Create (a new Guid) or by DataPortal_Fetch; there is no
		/// setter.
		/// </summary>
		private Guid m_id = Guid.Empty;
		[DataObjectField(true, true)]
		public Guid Id { get { return GetProperty(IdProperty, m_id); } }

		/// <summary>
		/// Read on fetch and after each save, then put on the entity before AttachAsModified, so an
		/// update sends the LastChanged value this object last saw.
		/// </summary>
		private DateTime m_lastChanged;

		public static readonly PropertyInfo<int> ApplicationTypeProperty = RP<int>(p => p.ApplicationType, StringsCtb.ApplicationType);
		/// <summary>
		/// Raw integer persisted to the database; ApplicationTypeEnum is a typed view over this
		/// same field.
		/// </summary>
		private int m_applicationType = 0;
		public int ApplicationType
		{
			get { return GetProperty(ApplicationTypeProperty, m_applicationType); }
			set { SetProperty(ApplicationTypeProperty, ref m_applicationType, value); }
		}

		public static readonly PropertyInfo<ApplicationType> ApplicationTypeEnumProperty = RP<ApplicationType>(p => p.ApplicationTypeEnum, StringsCtb.ApplicationType);
		public ApplicationType ApplicationTypeEnum
		{
			get { return m_applicationType.ToApplicationType(); }
			// The guard tests the integer already stored, not the incoming value: if the stored
			// number is not a defined ApplicationType member, assignments here are ignored.
			set { if (Enum.IsDefined(typeof(ApplicationType), m_applicationType)) ApplicationType = (int)value; }
		}

		public static readonly PropertyInfo<string> ApplicationTypeDisplayProperty = RP<string>(p => p.ApplicationTypeDisplay, StringsCtb.ApplicationType);
		public string ApplicationTypeDisplay { get { return ApplicationTypeEnum.GetFriendlyName(); } }

		public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
		private string m_name = string.Empty;
		[Required, StringLength(50)]
		public string Name
		{
			get { return GetProperty(NameProperty, m_name); }
			set { SetProperty(NameProperty, ref m_name, value); }
		}

		public FolderTypeAF FolderType { get { return FileName.FolderTypeAF; } }

        /// <summary>
        /// Registered as lazy-loaded: a new object gets its editor on first access, while a fetched
        /// one has it loaded directly by DataPortal_Fetch.
        /// </summary>
        public static readonly PropertyInfo<FileNameEditor> FileNameProperty = RegisterProperty<FileNameEditor>(p => p.FileName, StringsBiz.Folder, RelationshipTypes.LazyLoad);
        public FileNameEditor FileName
        {
            get
            {
                // A new template defaults to an absolute folder type; touching FolderType,
                // FilePath or IsSelfDirty also runs this getter and creates the editor.
                if (!FieldManager.FieldExists(FileNameProperty)) 
					LoadProperty(FileNameProperty, FileNameEditor.NewFileNameEditor(FileNameProperty.FriendlyName, true, FolderTypeAF.Absolute));
                return GetProperty(FileNameProperty);
            }
        }

        public static readonly PropertyInfo<bool> IsFolderAbsoluteProperty = RP<bool>(p => p.IsFolderAbsolute);
        public bool IsFolderAbsolute { get { return FolderType.IsAbsolute(); } }
        public static readonly PropertyInfo<bool> IsFolderNotAbsoluteProperty = RP<bool>(p => p.IsFolderNotAbsolute);
        public bool IsFolderNotAbsolute { get { return !FolderType.IsAbsolute(); } }

        public static readonly PropertyInfo<string> FilePathProperty = RP<string>(p => p.FilePath, StringsBiz.FilePath);
        /// <summary>
        /// An absolute folder returns the editor's file name as is; any other folder type lets the
        /// editor build the path through GetFilePathAF.
        /// </summary>
        public string FilePath { get { if (IsFolderAbsolute) return FileName.FileName; else return FileName.GetFilePathAF(); } }

        /// <summary>
        /// Runs on every child change, but acts only while the file name is valid.
        /// </summary>
        protected override void OnChildChanged(ChildChangedEventArgs e)
        {
            base.OnChildChanged(e);

            if (FileName.IsValid)
            {
                string fileName = FileName.FileName;
                // Lowercased so the match ignores case; for example "Budget.XLTX" gives ".xltx",
                // which selects Excel.
                string extension = System.IO.Path.GetExtension(fileName).ToLower();

                switch (extension)
                {
                    case ".dotx":
                        ApplicationTypeEnum = RalnoVel.TelriRex.Business.ApplicationType.Word;
                        break;
                    case ".potx":
                        ApplicationTypeEnum = RalnoVel.TelriRex.Business.ApplicationType.PowerPoint;
                        break;
                    case ".xltx":
                        ApplicationTypeEnum = RalnoVel.TelriRex.Business.ApplicationType.Excel;
                        break;
                    // Other extensions leave the current application type unchanged.
                    default:
                        break;
                }

                // Fills only an exactly empty name, so a user-entered name is kept; "Budget.XLTX"
                // yields "Budget".
                if (m_name == string.Empty)
                    Name = System.IO.Path.GetFileNameWithoutExtension(fileName);
            }
        }

		public static readonly PropertyInfo<string> TypeProperty = RP<string>(p => p.Type, StringsBiz.Type);
		private string m_type = string.Empty;
		[StringLength(50)]
		public string Type
		{
			get { return GetProperty(TypeProperty, m_type); }
			set { SetProperty(TypeProperty, ref m_type, value); }
		}

		public static readonly PropertyInfo<string> TagsProperty = RP<string>(p => p.Tags, StringsBiz.Tags);
		private string m_tags = string.Empty;
		public string Tags
		{
			get { return GetProperty(TagsProperty, m_tags); }
			set
			{
				// Returning early on an equal value skips both change notifications and keeps the
				// cached item.
				if (m_tags == value) return;
				SetProperty(TagsProperty, ref m_tags, value);
				// Rebuilds the cached tag item from the new string and raises a change for
				// TagsValueItem, so views bound to it refresh too.
				m_tagsValueItem = m_tags;
				OnPropertyChanged(TagsValueItemProperty);
			}
		}

		private TagsValueItem m_tagsValueItem = null;
		public static readonly PropertyInfo<TagsValueItem> TagsValueItemProperty = RP<TagsValueItem>(p => p.TagsValueItem, StringsBiz.Tags);
		public TagsValueItem TagsValueItem
		{
			get
			{
				// Built lazily from m_tags because DataPortal_Fetch sets m_tags directly,
				// bypassing the Tags setter that refreshes this cache.
				if (m_tagsValueItem == null) m_tagsValueItem = m_tags;
				return m_tagsValueItem;
			}
		}

		public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
		private string m_notes = string.Empty;
		public string Notes
		{
			get { return GetProperty(NotesProperty, m_notes); }
			set { SetProperty(NotesProperty, ref m_notes, value); }
		}

        /// <summary>
        /// Includes the file-name editor, so a template whose only edit is its file still counts as
        /// self-dirty and rewrites its row in DataPortal_Update.
        /// </summary>
        public override bool IsSelfDirty { get { return base.IsSelfDirty || FileName.IsDirty; } }

        #region ToString

        public static string NewDocumentTemplateName
        {
            get
            {
                return string.Format(StringsBiz.NewObject, StringsCtb.DocumentTemplate.ToLower());
            }
        }

        public override string ToString()
        {
            // Trimming makes a whitespace-only name also show the placeholder text.
            if (m_name.Trim() == string.Empty)
                return NewDocumentTemplateName;
            else
                return m_name;
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #endregion

        #region Factory methods

        public static DocumentTemplate NewDocumentTemplate()
        {
            return DataPortal.Create<DocumentTemplate>();
        }

        public static DocumentTemplate GetDocumentTemplate(Guid id)
        {
            return DataPortal.Fetch<DocumentTemplate>(id);
        }

        public static async Task<DocumentTemplate> GetDocumentTemplateAsync(Guid id)
        {
            return await DataPortal.FetchAsync<DocumentTemplate>(id);
        }

        public static void DeleteDocumentTemplate(Guid id)
        {
            DataPortal.Delete<DocumentTemplate>(id);
        }

        public static async Task DeleteDocumentTemplateAsync(Guid id)
        {
            await DataPortal.DeleteAsync<DocumentTemplate>(id);
        }

        /// <summary>
        /// Checking rules at once marks a new object with its broken rules, such as the required
        /// Name, before any input.
        /// </summary>
        protected override void DataPortal_Create()
        {
            m_id = Guid.NewGuid();
            BusinessRules.CheckRules();
        }

        private void DataPortal_Fetch(Guid id)
        {
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // Single throws if no template has this id, so a missing row fails the fetch
                // instead of returning an empty object.
                DalEf.DocumentTemplate data = ctx.DbContext.DocumentTemplates.Single(d => d.Id == id);

				m_id = data.Id;
				m_applicationType = data.ApplicationType;
				m_category = data.Category;
				m_name = data.Name;
				
				m_type = data.Type;
				m_tags = data.Tags.ToStringEmpty();
				m_notes = data.Notes.ToStringEmpty();

				m_lastChanged = data.LastChanged;

				
				// The stored folder type is cast through int into FolderTypeAF, mirroring
				// FolderTypeByte written in SetData.
				LoadProperty(FileNameProperty, FileNameEditor.GetFileNameEditor(FileNameProperty.FriendlyName, true, (FolderTypeAF)(int)data.FolderType, data.FileName));
			}
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
			// Trims the backing fields directly, without property notifications, so the values
			// saved and kept are trimmed.
			TrimAllStrings();
			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
				var context = ctx.DbContext;
				var data = new DalEf.DocumentTemplate();

				SetData(data);
				context.DocumentTemplates.Add(data);
				// SaveChanges runs before LastChanged is read back, and the child is saved
				// afterwards within the same transaction scope.
				context.SaveChanges();

				m_lastChanged = data.LastChanged;
				UpdateChildren();
			}
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
			TrimAllStrings();
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
			    // When only the child is dirty the row write is skipped, but UpdateChildren still
			    // runs.
			    if (IsSelfDirty)
                {
					var context = ctx.DbContext;
					var data = new DalEf.DocumentTemplate();
					SetData(data);
					data.LastChanged = m_lastChanged;
                    // A new detached entity filled with every field is attached as modified, so
                    // all mapped columns are written, not just changed ones.
                    context.AttachAsModified(data);
                    context.SaveChanges();
					m_lastChanged = data.LastChanged;
                }
				UpdateChildren();
			}
        }

		private void SetData(DalEf.DocumentTemplate data)
		{
			data.Id = m_id;
			data.ApplicationType = m_applicationType;
			data.Category = m_category;
			data.Name = m_name;
            data.FolderType = FileName.FolderTypeByte;
            data.FileName = FileName.SiteFolderNameSLASHFileName;
			
			data.Type = m_type;
            data.Tags = m_tags.ToNullable();
            data.Notes = m_notes.ToNullable();
		}

		private void TrimAllStrings()
		{
            m_category = m_category.Trim();
			m_name = m_name.Trim();
			m_type = m_type.Trim();
			m_tags = m_tags.Trim();
			m_notes = m_notes.Trim();
		}

        private void UpdateChildren()
        {
			// ReadProperty fetches the editor without the lazy getter, and UpdateChild saves it
			// after its parent row.
			DataPortal.UpdateChild(ReadProperty(FileNameProperty));
		}

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Delegates to DataPortal_Delete with this object's own id, so both delete paths share
            // one query.
            DataPortal_Delete(m_id);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Guid id)
        {
            using (var ctx = Csla.Data.EntityFrameworkCore.DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                ctx.DbContext.DeleteByPK<DalEf.DocumentTemplate>(id);
            }
        }

        #endregion

		#endregion

		#region Get lists

		//for details screen tags
		public static string[] GetTags() { return CommandGetTags.Execute(); }
		public static async Task<string[]> GetTagsAsync() { return await CommandGetTags.ExecuteAsync(); }

		[Serializable]
        private class CommandGetTags : CslaCommandBase<CommandGetTags>
        {
			public static string[] Execute()
			{
				var cmd = new CommandGetTags();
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
				using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// An array of sources is passed so the helper can merge them; only non-null,
					// non-empty tag strings are read, deduplicated in the query.
					var tagSources = new IEnumerable<string>[] 
					{
						ctx.DocumentTemplates.Where(d => d.Tags != null && d.Tags != string.Empty).Select(d => d.Tags).Distinct()
					};

					Result = TagsHelper.GetSortedTags(true, tagSources);
				}
			}
		}
		
		#endregion

		protected override string FriendlyNameSingular { get { return StringsCtb.DocumentTemplate; } }
		protected override string FriendlyNamePlural { get { return StringsCtb.DocumentTemplates; } }
	}

	/// <summary>
	/// A snapshot of the category strings currently used by templates; the private constructor
	/// means instances come only from GetArrays, GetArraysAsync or Clone.
	/// </summary>
	public class DocumentTemplateUsedStringValues
	{
		public string[] Categories { get; private set; }

		public DocumentTemplateUsedStringValues Clone()
		{
			DocumentTemplateUsedStringValues cloned = new DocumentTemplateUsedStringValues();
			// Copies the array so changes to the clone's categories do not reach the original; a
			// null Categories throws here.
			cloned.Categories = (string[])Categories.Clone();
			return cloned;
		}

		public static DocumentTemplateUsedStringValues GetArrays()
		{
			var cmd = CommandGetValues.Execute();
			var item = new DocumentTemplateUsedStringValues();
			item.Categories = cmd.Categories;
			return item;
		}

		public static async Task<DocumentTemplateUsedStringValues> GetArraysAsync()
		{
			var cmd = await CommandGetValues.ExecuteAsync();
			var item = new DocumentTemplateUsedStringValues();
			item.Categories = cmd.Categories;
			return item;
		}

		private DocumentTemplateUsedStringValues() { }

		#region Get Values

		[Serializable()]
		private class CommandGetValues : CslaCommandBase<CommandGetValues>
		{
			public static CommandGetValues Execute()
			{
				var cmd = new CommandGetValues();
				cmd = DataPortal.Execute(cmd);
				return cmd;
			}

			public static async Task<CommandGetValues> ExecuteAsync()
			{
				var cmd = new CommandGetValues();
				cmd = await DataPortal.ExecuteAsync(cmd);
				return cmd;
			}

			public string[] Categories { get; private set; }

			protected override void DataPortal_Execute()
			{
				using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Distinct runs in the database query, and empty categories are left out
					// before the helper sorts them.
					IQueryable<string> categorySource = ctx.DocumentTemplates.Where(d => d.Category != string.Empty).Select(d => d.Category).Distinct();
					Categories = SortValueItemsHelper.GetSortedValues(true, categorySource);
				}
			}
		}
		#endregion
	}
}

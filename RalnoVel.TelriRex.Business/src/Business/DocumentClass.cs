/*
 * A CSLA editable business object for a document class. It holds plain text and flag fields, plus
 * four child objects: a number format, a revision code scheme, and separate document-tab and
 * operator-tab property lists. Each child is created on first access when it has not been loaded.
 * The data portal methods read and write these through an Entity Framework context, and the
 * children are saved only after the parent row. A static cache keyed by Id keeps fetched and saved
 * instances, and SaveAsync refreshes or removes their entries. A nested command reads just the
 * revision code scheme columns for one class without building the whole object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

using Csla;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class DocumentClass : CtBusinessBase<DocumentClass>, IDocumentClass, IHasTags
	{
		#region Constants

		/// <summary>
		/// Limits used by the StringLength attributes on Name and Description, so rule checks flag
		/// longer values before they are saved.
		/// </summary>
		public const int NAME_MAX_LENGTH = 50;
		public const int DESCRIPTION_MAX_LENGTH = 255;

		#endregion

		#region Properties

		private Guid m_id;
		/// <summary>
		/// Value read back from the database after each insert or update and carried into the next
		/// update's entity. It is never exposed as a property.
		/// </summary>
		private DateTime m_lastChanged;

		public Guid Id
		{
			get { return GetProperty(IdProperty, m_id); }
		}

		public static readonly Guid ID_NONE = new Guid("ffffffff-ffff-ffff-ffff-ffffffffffff");

		private string m_name = string.Empty;
		[Required]
		[StringLength (NAME_MAX_LENGTH)]
		public string Name
		{
			get { return GetProperty(NameProperty, m_name); }
			set
			{
				// Assignments are silently dropped while m_id is empty, for example on an instance
				// made with the public constructor before a create or fetch has set it.
				if (CanEditName == false) return;

				SetProperty(NameProperty, ref m_name, value);
			}
		}

		public bool CanEditName
		{
			get { return m_id.IsNotEmpty(); }
		}

		public static string NewDocumentClassName
		{
			get { return string.Format(StringsBiz.NewObject, StringsCtb.DocumentClass.ToLower()); }
		}

		private string m_description = string.Empty;
		[StringLength(DESCRIPTION_MAX_LENGTH)]
		public string Description
		{
			get { return GetProperty(DescriptionProperty, m_description); }
			set { SetProperty(DescriptionProperty, ref m_description, value); }
		}

		private string m_revisionStatuses = string.Empty;
		public string RevisionStatuses
		{
			get { return GetProperty(RevisionStatusesProperty, m_revisionStatuses); }
			set { SetProperty(RevisionStatusesProperty, ref m_revisionStatuses, value); }
		}

		private bool m_autoFollowLastNumber = false;
		public bool AutoFollowLastNumber
		{
			get { return GetProperty(AutoFollowLastNumberProperty, m_autoFollowLastNumber); }
			set { SetProperty(AutoFollowLastNumberProperty, ref m_autoFollowLastNumber, value); }
		}

		private bool m_autoFollowLastAlternativeNumber = false;
		public bool AutoFollowLastAlternativeNumber
		{
			get { return GetProperty(AutoFollowLastAlternativeNumberProperty, m_autoFollowLastAlternativeNumber); }
			set { SetProperty(AutoFollowLastAlternativeNumberProperty, ref m_autoFollowLastAlternativeNumber, value); }
		}

		private string m_tags = string.Empty;
		public string Tags
		{
			get { return GetProperty(TagsProperty, m_tags); }
			set { SetProperty(TagsProperty, ref m_tags, value); }
		}

		public override string ToString()
		{
			// The fallback label applies only to new objects with an empty name. A fetched object
			// whose stored name is empty returns an empty string.
			if (IsNew && m_name == string.Empty) return NewDocumentClassName;

			return m_name;
		}

		public override bool IsSelfDirty
		{
			// Reading NumberFormat and RevisionCodeScheme here creates them if they are absent.
			// Their changes count as self-dirty because their values are columns of this object's
			// own row, which DataPortal_Update writes only when this is true.
			get { return base.IsSelfDirty || NumberFormat.IsDirty || RevisionCodeScheme.IsDirty; }
		}

		#region Caching

		/// <summary>
		/// Shared by every instance and thread, so each access is taken under a lock on the
		/// dictionary itself.
		/// </summary>
		private static Dictionary<Guid, DocumentClass> s_cache = new Dictionary<Guid, DocumentClass>();

		public static async Task<DocumentClass> GetCachedDocumentClassAsync(Guid id)
		{
			DocumentClass rtn;

			lock (s_cache)
			{
				// The lock is released before the fetch so it is never held across the await. Two
				// callers missing at once may both fetch, and the later one's result stays cached.
				if (s_cache.TryGetValue(id, out rtn)) return rtn;
			}

			rtn = await GetDocumentClassAsync(id);

			lock (s_cache)
			{
				// Stored under the fetched object's Id rather than the requested one, matching how
				// SaveAsync keys its entries.
				s_cache[rtn.Id] = rtn;
			}

			return rtn;
		}

		public static void InvalidateCache()
		{
			lock (s_cache)
			{
				s_cache.Clear();
			}
		}

		/// <summary>
		/// The object returned by the save replaces the cached entry, or removes it when the object
		/// was deleted, so later cached lookups see the saved state rather than a stale copy.
		/// </summary>
		protected override async Task<DocumentClass> SaveAsync(bool forceUpdate, object userState, bool isSync)
		{
			// The flag is read before the save, because the object returned by the base save is a
			// different instance and cannot be relied on to report the deletion.
			var wasDeleted = IsDeleted;
			var rtn = await base.SaveAsync(forceUpdate, userState, isSync);

			lock (s_cache)
			{
				if (wasDeleted) s_cache.Remove(rtn.Id);
				else s_cache[rtn.Id] = rtn;
			}

			return rtn;
		}

		#endregion

		#endregion

		#region Relations

		public PropertyFormat NumberFormat
		{
			get
			{
				// On first access with nothing loaded, a new empty format is created and kept, so
				// the getter never returns null.
				return LazyGetProperty(NumberFormatProperty, () => PropertyFormat.NewPropertyFormat());
			}
			private set { LoadProperty(NumberFormatProperty, value); }
		}

		public DocumentRevisionCodeScheme RevisionCodeScheme
		{
			get
			{
				// Same lazy pattern as NumberFormat. A fetch loads the scheme, so a new default
				// scheme is created only for objects that were created rather than fetched.
				if (FieldManager.FieldExists(RevisionCodeSchemeProperty) == false) LoadProperty(RevisionCodeSchemeProperty, DocumentRevisionCodeScheme.NewDocumentRevisionCodeScheme());
				return GetProperty(RevisionCodeSchemeProperty);
			}
		}

		#endregion

		#region Document Properties

		public DocumentClassProperties DocumentProperties
		{
			get
			{
				if (FieldManager.FieldExists(DocumentPropertiesProperty) == false)
				{
					// The tab passed here keeps this list apart from OperatorProperties, which is
					// built the same way for the operator tab.
					var properties = DocumentClassProperties.NewProperties(DocumentPropertyTab.Document);
					LoadProperty(DocumentPropertiesProperty, properties);
				}

				return GetProperty(DocumentPropertiesProperty);
			}
		}

		public DocumentClassProperties OperatorProperties
		{
			get
			{
				if (FieldManager.FieldExists(OperatorPropertiesProperty) == false)
				{
					var properties = DocumentClassProperties.NewProperties(DocumentPropertyTab.Operator);
					LoadProperty(OperatorPropertiesProperty, properties);
				}

				return GetProperty(OperatorPropertiesProperty);
			}
		}

		/// <summary>
		/// Merges both tabs keyed by property type. When a type appears on both tabs, the operator
		/// entry overwrites the document entry because it is added second.
		/// </summary>
		public Dictionary<DocumentPropertyTypeEnum, DocumentClassProperty> ToPropertyDictionary()
		{
			var rtn = new Dictionary<DocumentPropertyTypeEnum, DocumentClassProperty>();

			foreach (var p in DocumentProperties) rtn[p.Type] = p;
			foreach (var p in OperatorProperties) rtn[p.Type] = p;

			return rtn;
		}

		#endregion

		#region Rules

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
		}

		#endregion

		#region Factory Methods

		/// <summary>
		/// Runs the parameterless DataPortal_Create, which assigns a new Id and default properties.
		/// </summary>
		public static DocumentClass NewDocumentClass()
		{
			return DataPortal.Create<DocumentClass>();
		}

		/// <summary>
		/// Routes to the private DataPortal_Create overload that copies from the given class.
		/// </summary>
		public static DocumentClass NewDocumentClass(DocumentClass copyFrom)
		{
			return DataPortal.Create<DocumentClass>(copyFrom);
		}

		public static DocumentClass GetDocumentClass(Guid id)
		{
			// Runs DataPortal_Fetch, which throws if no row matches the Id.
			return DataPortal.Fetch<DocumentClass>(new Criteria(id));
		}

		public static async Task<DocumentClass> GetDocumentClassAsync(Guid id)
		{
			return await DataPortal.FetchAsync<DocumentClass>(new Criteria(id));
		}

		public static void DeleteDocumentClass(Guid id)
		{
			// Runs the private DataPortal_Delete directly by Id, without fetching the object
			// first. This bypasses SaveAsync, so any cached entry is left in place.
			DataPortal.Delete<DocumentClass>(id);
		}

		public static async Task DeleteDocumentClassAsync(Guid id)
		{
			await DataPortal.DeleteAsync<DocumentClass>(id);
		}

		/// <summary>
		/// Public parameterless constructor, used by the data portal and serialization before the
		/// create or fetch methods fill the fields.
		/// </summary>
		public DocumentClass()
		{
		}

		#endregion

		#region Data Access Portal

		[RunLocal]
		protected override void DataPortal_Create()
		{
			// A fresh Id also enables Name editing through CanEditName.
			m_id = Guid.NewGuid();
			var category = DocumentPropertyTypeList.TryGetDocumentPropertyTypeInfo(DocumentPropertyTypeEnum.Category);
			var number = DocumentPropertyTypeList.TryGetDocumentPropertyTypeInfo(DocumentPropertyTypeEnum.Number);
			var createdBy = DocumentPropertyTypeList.TryGetDocumentPropertyTypeInfo(DocumentPropertyTypeEnum.CreatedBy);
			var createdDate = DocumentPropertyTypeList.TryGetDocumentPropertyTypeInfo(DocumentPropertyTypeEnum.CreatedDate);

			// Each default property is added only if its type info is found. Category and Number
			// go on the document tab; CreatedBy and CreatedDate go on the operator tab.
			if (category != null) DocumentProperties.AddNew(category);
			if (number != null) DocumentProperties.AddNew(number);
			if (createdBy != null) OperatorProperties.AddNew(createdBy);
			if (createdDate != null) OperatorProperties.AddNew(createdDate);

			// Running the rules now marks the empty required Name as broken from the start, so the
			// new object is invalid until it is named.
			BusinessRules.CheckRules();
		}

		[RunLocal]
		private void DataPortal_Create(DocumentClass copyFrom)
		{
			m_id = Guid.NewGuid();
			// The appended copy suffix can push a name near NAME_MAX_LENGTH past the limit. The
			// CheckRules call below then reports it as broken.
			m_name = copyFrom.m_name + " - " + StringsBiz.Copy.ToLower();
			m_description = copyFrom.m_description + " - " + StringsBiz.Copy.ToLower();
			// The AutoFollow flags and NumberFormat are not taken from the source, so the copy
			// keeps their defaults.
			m_revisionStatuses = copyFrom.RevisionStatuses;
			m_tags = copyFrom.m_tags;
			RevisionCodeScheme.CopyFrom(copyFrom.RevisionCodeScheme);

			DocumentProperties.CopyFrom(copyFrom.DocumentProperties);
			OperatorProperties.CopyFrom(copyFrom.OperatorProperties);

			BusinessRules.CheckRules();
		}

		private void DataPortal_Fetch(Criteria criteria)
		{
			using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
			{
				// Single throws when no row or more than one row has the Id, so a missing class
				// surfaces as a data portal exception.
				var data = context.DocumentClasses.Single(d => d.Id == criteria.Id);
				m_id = data.Id;
				m_name = data.Name;
				m_description = data.Description;
				m_revisionStatuses = data.RevisionStatuses;
				m_autoFollowLastNumber = data.AutoFollowLastNumber;
				m_autoFollowLastAlternativeNumber = data.AutoFollowLastAlternativeNumber;
				m_tags = data.Tags;
				m_lastChanged = data.LastChanged;

				LoadProperty(NumberFormatProperty, PropertyFormat.GetPropertyFormat(data.NumberFormat));

				LoadProperty(RevisionCodeSchemeProperty, DocumentRevisionCodeScheme.GetDocumentRevisionCodeScheme(data.FileNameFormat, data.PdfNameFormat, data.RevisionCodePrefix, data.RevisionCodeSuffix, data.RevisionCodeFlags));

				// Left join on type, so a class property whose type has no row in
				// DocumentPropertyTypes is still loaded, with an empty DisplayName. Rows are
				// ordered by SortOrder before being split into tabs.
				var propertyDtos = (from p in data.DocumentClassProperties
								  join t in context.DocumentPropertyTypes on p.Type equals t.Type into properties
								  from pt in properties.DefaultIfEmpty()
								  orderby p.SortOrder
								  select new DocumentClassPropertyDto
								  {
									  DocumentClassId = p.DocumentClassId,
									  Type = p.Type,
									  DisplayName = pt != null ? pt.DisplayName : string.Empty,
									  IsRequired = p.IsRequired,
									  SortOrder = p.SortOrder,
									  LastChanged = p.LastChanged
								  }).ToArray();

				// Both lists are built from the same DTO array, and each GetProperties call is
				// given its tab.
				var documentProperties = DocumentClassProperties.GetProperties(propertyDtos, DocumentPropertyTab.Document);
				var operatorProperties = DocumentClassProperties.GetProperties(propertyDtos, DocumentPropertyTab.Operator);

				LoadProperty(DocumentPropertiesProperty, documentProperties);
				LoadProperty(OperatorPropertiesProperty, operatorProperties);

			}
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Insert()
		{
			// Insert, update and delete each get their context from DbContextManager inside a
			// TransactionScope, so children saved in UpdateChildren join the same transaction as
			// the parent row.
			using (var ctx = Csla.Data.EntityFrameworkCore.DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var context = ctx.DbContext;

				var data = new RalnoVel.TelriRex.DalEf.DocumentClass();
				SetData(data);
				context.DocumentClasses.Add(data);
				context.SaveChanges();
				// LastChanged is taken from the entity after SaveChanges, so the next update sends
				// the stored value.
				m_lastChanged = data.LastChanged;

				// Children are saved after the parent row has been written.
				UpdateChildren();
			}
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			using (var ctx = Csla.Data.EntityFrameworkCore.DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var context = ctx.DbContext;

				// The parent row is rewritten only when its own fields or the format and scheme
				// changed. Children are updated in every case.
				if (IsSelfDirty)
				{
					var data = new RalnoVel.TelriRex.DalEf.DocumentClass();
					SetData(data);

					// Restores the value from the last fetch or save onto the new entity before it
					// is attached as modified.
					data.LastChanged = m_lastChanged;
					context.AttachAsModified(data);

					context.SaveChanges();
					m_lastChanged = data.LastChanged;
				}

				UpdateChildren();
			}
		}

		private void SetData(DalEf.DocumentClass data)
		{
			// Runs before trimming, and the trimmed values are written back to the fields, so
			// after a save the object holds exactly what was stored.
			m_revisionStatuses = ListValuesHelper.SanitiseListValues(m_revisionStatuses);

			data.Id = m_id;
			data.Name = m_name = m_name.Trim();
			data.Description = m_description = m_description.Trim();
			data.RevisionStatuses = m_revisionStatuses = m_revisionStatuses.Trim();
			data.AutoFollowLastNumber = m_autoFollowLastNumber;
			data.AutoFollowLastAlternativeNumber = m_autoFollowLastAlternativeNumber;
			data.Tags = m_tags = m_tags.Trim();

			// The format string is read with property checks bypassed so rule and authorization
			// checks do not block serialization during the save.
			using (BypassPropertyChecks)
			{
				data.NumberFormat = NumberFormat.ToString();
			}

			// The scheme is checked for existence rather than read through its getter, which would
			// create one. When it is absent, empty strings and the None flags are stored instead.
			if (FieldManager.FieldExists(RevisionCodeSchemeProperty))
			{
				var scheme = RevisionCodeScheme;
				data.FileNameFormat = scheme.FileNameFormat = scheme.FileNameFormat.Trim();
				data.PdfNameFormat = scheme.PdfNameFormat = scheme.PdfNameFormat.Trim();
				data.RevisionCodePrefix = scheme.RevisionCodePrefix;
				data.RevisionCodeSuffix = scheme.RevisionCodeSuffix;
				data.RevisionCodeFlags = (long)scheme.RevisionCodeFlags;
			} else
            {
				data.FileNameFormat = string.Empty;
				data.PdfNameFormat = string.Empty;
				data.RevisionCodePrefix = string.Empty;
				data.RevisionCodeSuffix = string.Empty;
				data.RevisionCodeFlags = (long) DocumentRevisionCodeFlags.None;
			}
		}

		private void UpdateChildren()
		{
			// Only children that were loaded or created are passed to the data portal. Children
			// never touched are neither created nor saved.
			if (FieldManager.FieldExists(NumberFormatProperty)) DataPortal.UpdateChild(ReadProperty(NumberFormatProperty));

			// The property lists receive this object as their parent argument, while the format
			// and scheme are updated without it.
			if (FieldManager.FieldExists(DocumentPropertiesProperty)) DataPortal.UpdateChild(ReadProperty(DocumentPropertiesProperty), this);
			if (FieldManager.FieldExists(OperatorPropertiesProperty)) DataPortal.UpdateChild(ReadProperty(OperatorPropertiesProperty), this);

			if (FieldManager.FieldExists(RevisionCodeSchemeProperty)) DataPortal.UpdateChild(ReadProperty(RevisionCodeSchemeProperty));
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_DeleteSelf()
		{
			DataPortal_Delete(m_id);
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		private void DataPortal_Delete(Guid id)
		{
			// An empty Id means nothing was ever stored, so the delete does nothing.
			if (id.IsEmpty()) return;

			using (var ctx = Csla.Data.EntityFrameworkCore.DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var context = ctx.DbContext;

				// Deletes the row by primary key without loading it first.
				context.DeleteByPK<RalnoVel.TelriRex.DalEf.DocumentClass>(id);
			}
		}
		#endregion

		#region Commands

		[Serializable]
		private class CommandGetRevisionCodeSchemeData : CslaCommandBase<CommandGetRevisionCodeSchemeData>
		{
			/// <summary>
			/// Reads only the scheme columns for one class, without fetching or caching a full
			/// DocumentClass.
			/// </summary>
			public static DocumentRevisionCodeSchemeDto Execute(Guid documentClassId)
			{
				var command = new CommandGetRevisionCodeSchemeData(documentClassId);
				command = DataPortal.Execute(command);
				return command.Result;
			}

			public Guid DocumentClassId { get; private set; }

			private void Create(Guid documentClassId)
			{
				DocumentClassId = documentClassId;
			}

			private CommandGetRevisionCodeSchemeData(Guid documentClassId)
			{
				Create(documentClassId);
			}

			public CommandGetRevisionCodeSchemeData()
			{
			}

			public DocumentRevisionCodeSchemeDto Result { get; private set; }

			protected override void DataPortal_Execute()
			{
				using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// First throws if no class has the Id.
					Result = context.DocumentClasses.Where(d => d.Id == DocumentClassId).Select(d => new DocumentRevisionCodeSchemeDto
					{
						FileNameFormat = d.FileNameFormat,
						PdfNameFormat = d.PdfNameFormat,
						RevisionCodePrefix = d.RevisionCodePrefix,
						RevisionCodeSuffix = d.RevisionCodeSuffix,
						RevisionCodeFlags = (DocumentRevisionCodeFlags) d.RevisionCodeFlags
					}).First();
				}
			}
		}

		public static DocumentRevisionCodeSchemeDto GetRevisionCodeSchemeData(Guid documentClassId)
		{
			return CommandGetRevisionCodeSchemeData.Execute(documentClassId);
		}

		#endregion

		#region Data Access

		[Serializable]
		private class Criteria : CriteriaBase<Criteria>
		{
			/// <summary>
			/// Registered on the criteria so the Id travels with it through the data portal.
			/// </summary>
			public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(p => p.Id);
			public Guid Id
			{
				get { return ReadProperty(IdProperty); }
				set { LoadProperty(IdProperty, value); }
			}

			public Criteria(Guid id)
			{
				Id = id;
			}
		}
		#endregion

		/// <summary>
		/// Property metadata backing each GetProperty, SetProperty and LoadProperty call above. The
		/// second argument supplies the display name.
		/// </summary>
		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
		public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
		public static readonly PropertyInfo<bool> CanEditNameProperty = RP<bool>(p => p.CanEditName);
		public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);
		public static readonly PropertyInfo<string> RevisionStatusesProperty = RP<string>(p => p.RevisionStatuses, StringsCtb.RevisionStatuses);
		public static readonly PropertyInfo<bool> AutoFollowLastNumberProperty = RP<bool>(p => p.AutoFollowLastNumber, StringsCtb.AutoFollowLastNumber);
		public static readonly PropertyInfo<bool> AutoFollowLastAlternativeNumberProperty = RP<bool>(p => p.AutoFollowLastAlternativeNumber, StringsCtb.AutoFollowLastAlternativeNumber);
		public static readonly PropertyInfo<string> TagsProperty = RP<string>(p => p.Tags, StringsBiz.Tags);
		/// <summary>
		/// The four child properties are registered as LazyLoad, which matches the getters that
		/// create each child on first access.
		/// </summary>
		public static readonly PropertyInfo<PropertyFormat> NumberFormatProperty = RegisterProperty<PropertyFormat>(p => p.NumberFormat, StringsCtb.NumberFormat, RelationshipTypes.LazyLoad);
		public static readonly PropertyInfo<DocumentRevisionCodeScheme> RevisionCodeSchemeProperty = RegisterProperty<DocumentRevisionCodeScheme>(p => p.RevisionCodeScheme, StringsCtb.RevisionCodeScheme, RelationshipTypes.LazyLoad);
		public static readonly PropertyInfo<DocumentClassProperties> DocumentPropertiesProperty = RegisterProperty<DocumentClassProperties>(p => p.DocumentProperties, StringsCtb.DocumentProperties, RelationshipTypes.LazyLoad);
		public static readonly PropertyInfo<DocumentClassProperties> OperatorPropertiesProperty = RegisterProperty<DocumentClassProperties>(p => p.OperatorProperties, StringsCtb.OperatorProperties, RelationshipTypes.LazyLoad);

		protected override string FriendlyNameSingular
		{
			// Singular and plural names shown for this type, taken from the same resource class as
			// the property display names.
			get { return StringsCtb.DocumentClass; }
		}

		protected override string FriendlyNamePlural
		{
			get { return StringsCtb.DocumentClasses; }
		}
	}
}

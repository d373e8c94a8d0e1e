/*
 * Represents a document collection type as a CSLA business object: name, description, icon, folder
 * and taxonomy, plus two lazily created child lists of document classes and grid columns. Static
 * factories go through the data portal, whose create, fetch, insert, update and delete handlers
 * map the object to the DalEf.DocumentCollectionType row through Entity Framework. A static,
 * lock-guarded cache keyed by id holds fetched instances. The SaveAsync override keeps that cache
 * pointing at the object returned by each save, or drops the entry on delete. Two private commands
 * read only the icon or the taxonomy paths for an id without loading the whole object.
 */
using Dravidor.Business;
using System;
using Csla;
using Csla.Rules;
using System.Collections.Generic;
using Dravidor.Business.Csla;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using RalnoVel.TelriRex.DalEf;
using Microsoft.EntityFrameworkCore;
using Dravidor.Data.Ef;
using Dravidor.Cooperative.Business;
using Csla.Data.EntityFrameworkCore;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentCollectionType : CtBusinessBase<DocumentCollectionType>, IDocumentCollectionType, IHasId, IHasTaxonomy
    {
        #region Business methods
        /// <summary>
        /// Limits used by the StringLength attributes on Name and Description; Folder's limit is
        /// written as a literal instead.
        /// </summary>
        public const int NAME_MAX_LENGTH = 50;
        public const int DESCRIPTION_MAX_LENGTH = 255;
        public static readonly Guid ID_NONE = new Guid("ffffffff-ffff-ffff-ffff-ffffffffffff");


        /// <summary>
        /// Backing fields start as empty strings rather than null, so ToString, SetData's Trim
        /// calls and the folder rule can use them on a new object without null checks.
        /// </summary>
        private string m_name = string.Empty;
        private string m_description = string.Empty;
        private CommonIcon16 m_icon = CommonIcon16.Document;
        private string m_folder = string.Empty;
        private string m_taxonomy = string.Empty;

        private Guid m_id;
        private DateTime m_lastChanged;
        #endregion

        #region Factory methods
        public DocumentCollectionType() { }
        public static DocumentCollectionType NewDocumentCollectionType()
        {
            return DataPortal.Create<DocumentCollectionType>();
        }

        /// <summary>
        /// Passes the source object to the data portal, which routes it to the DataPortal_Create
        /// overload taking a DocumentCollectionType.
        /// </summary>
        public static DocumentCollectionType NewDocumentCollectionType(DocumentCollectionType copyFrom)
        {
            return DataPortal.Create<DocumentCollectionType>(copyFrom);
        }

        public static DocumentCollectionType GetDocumentCollectionType(Guid id)
        {
            return DataPortal.Fetch<DocumentCollectionType>(id);
        }

        public static async Task<DocumentCollectionType> GetDocumentCollectionTypeAsync(Guid id)
        {
            return await DataPortal.FetchAsync<DocumentCollectionType>(id);
        }

        public static void DeleteDocumentCollectionType(Guid id)
        {
            DataPortal.Delete<DocumentCollectionType>(id);
        }

        public static async Task DeleteDocumentCollectionTypeAsync(Guid id)
        {
            await DataPortal.DeleteAsync<DocumentCollectionType>(id);
        }
        #endregion

        #region Caching
        /// <summary>
        /// Shared by every caller in the process and guarded by locking on the dictionary itself;
        /// callers get the same instance, so a change made to one cached object is seen by all
        /// readers until InvalidateCache or a save replaces it.
        /// </summary>
        private static Dictionary<Guid, DocumentCollectionType> s_cache = new Dictionary<Guid, DocumentCollectionType>();

        /// <summary>
        /// Returns the cached instance when present, otherwise fetches through the data portal and
        /// stores the result. A missing id surfaces as the exception thrown by the fetch, and
        /// nothing is cached.
        /// </summary>
        public static DocumentCollectionType GetCachedDocumentCollectionType(Guid id)
        {
            DocumentCollectionType cachedItem;
            lock (s_cache)
                if (s_cache.TryGetValue(id, out cachedItem))
                    return cachedItem;

            // The lock is not held across the fetch, so other callers can still read the cache
            // while the database call runs; two misses for the same id may each fetch, and the
            // later store wins.
            DocumentCollectionType item = GetDocumentCollectionType(id);
            lock (s_cache)
                s_cache[item.Id] = item;
            return item;
        }

        /// <summary>
        /// Async twin of GetCachedDocumentCollectionType with the same lookup, fetch and store
        /// steps; a lock cannot span an await, so the fetch sits between two separate locked
        /// sections.
        /// </summary>
        public static async Task<DocumentCollectionType> GetCachedDocumentCollectionTypeAsync(Guid id)
        {
            DocumentCollectionType cachedItem;
            lock (s_cache)
                if (s_cache.TryGetValue(id, out cachedItem))
                    return cachedItem;

            DocumentCollectionType item = await GetDocumentCollectionTypeAsync(id);
            lock (s_cache)
                s_cache[item.Id] = item;
            return item;
        }

        /// <summary>
        /// Empties the whole cache; later cached reads fetch again from the database.
        /// </summary>
        public static void InvalidateCache()
        {
            lock (s_cache)
                s_cache.Clear();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Id has no public setter; it is only assigned from m_id in the create and fetch handlers.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
        public Guid Id
        {
            get { return GetProperty<Guid>(IdProperty, m_id); }
        }

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        [Required]
        [StringLength(NAME_MAX_LENGTH)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            // An assignment made while CanEditName is false is dropped without any error or
            // property-changed notification.
            set
            {
                if (!CanEditName)
                    return;
                SetProperty(NameProperty, ref m_name, value);
            }
        }

        public static readonly PropertyInfo<bool> CanEditNameProperty = RP<bool>(p => p.CanEditName);
        public bool CanEditName
        {
            // Editability depends only on whether the id passes IsNotEmpty, not on IsNew or user
            // rights.
            get { return this.m_id.IsNotEmpty(); }
        }

        public static string NewDocumentCollectionTypeName
        {
            // Builds the placeholder name by putting the lowercased singular type name into the
            // StringsBiz.NewObject format; ToString shows it for a new, unnamed object.
            get { return string.Format(StringsBiz.NewObject, StringsCtb.DocumentCollectionType.ToLower()); }
        }

        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);
        [StringLength(DESCRIPTION_MAX_LENGTH)]
        public string Description
        {
            get { return GetProperty(DescriptionProperty, m_description); }
            set { SetProperty(DescriptionProperty, ref m_description, value); }
        }

        public static readonly PropertyInfo<CommonIcon16> IconProperty = RP<CommonIcon16>(p => p.Icon, StringsBiz.Icon);
        public CommonIcon16 Icon
        {
            get { return GetProperty<CommonIcon16>(IconProperty, m_icon); }
            set { SetProperty(IconProperty, ref m_icon, value); }
        }


        public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, StringsBiz.Folder);
        [StringLength(255)]
        public string Folder
        {
            get { return GetProperty(FolderProperty, m_folder); }
            set { SetProperty(FolderProperty, ref m_folder, value); }
        }

        public static readonly PropertyInfo<string> TaxonomyProperty = RP<string>(p => p.Taxonomy, StringsBiz.Taxonomy);
        public string Taxonomy
        {
            get { return GetProperty(TaxonomyProperty, m_taxonomy); }
            set { SetProperty(TaxonomyProperty, ref m_taxonomy, value); }
        }

        public override string ToString()
        {
            // Only a new object with an empty name gets the placeholder; a fetched object with an
            // empty name returns the empty string.
            if (this.IsNew && m_name == string.Empty)
                return NewDocumentCollectionTypeName;
            else
                return m_name;
        }

        /// <summary>
        /// After every save, the cache is pointed at the returned instance, or the entry is removed when
        /// the object was deleted. A save through the data portal can return a new object, and the cache
        /// must not keep serving the stale one.
        /// </summary>
        protected override async Task<DocumentCollectionType> SaveAsync(bool forceUpdate, object userState, bool isSync)
        {
            // Read before the base save runs, so the cache branch below follows what the caller
            // asked for rather than the state of the returned instance.
            var wasDeleted = IsDeleted;
            DocumentCollectionType instance = await base.SaveAsync(forceUpdate, userState, isSync);
            lock (s_cache)
                if (wasDeleted) s_cache.Remove(instance.Id);
                else s_cache[instance.Id] = instance;
            return instance;
        }


        /// <summary>
        /// Registered as lazy load, so the field is absent until the getter below or
        /// DataPortal_Fetch loads it.
        /// </summary>
        public static readonly PropertyInfo<DocumentCollectionTypeClasses> ClassesProperty = RegisterProperty<DocumentCollectionTypeClasses>(p => p.Classes, StringsCtb.DocumentClasses, Csla.RelationshipTypes.LazyLoad);
        public DocumentCollectionTypeClasses Classes
        {
            get
            {
                // When the field does not exist yet, an empty child list is created and loaded. A
                // new object therefore gets an empty list instead of null, and LoadProperty avoids
                // marking the parent dirty.
                if (!FieldManager.FieldExists(ClassesProperty))
                {
                    DocumentCollectionTypeClasses l = DocumentCollectionTypeClasses.NewClasses();
                    LoadProperty(ClassesProperty, l);
                }
                return GetProperty(ClassesProperty);
            }
        }

        /// <summary>
        /// Same lazy pattern as ClassesProperty; the copy-create handler reads GridColumns, which
        /// creates the empty list before copying into it.
        /// </summary>
        public static readonly PropertyInfo<DocumentCollectionTypeProperties> GridColumnsProperty = RegisterProperty<DocumentCollectionTypeProperties>(p => p.GridColumns, StringsCtb.GridColumns, Csla.RelationshipTypes.LazyLoad);

        public DocumentCollectionTypeProperties GridColumns
        {
            get
            {
                if (!FieldManager.FieldExists(GridColumnsProperty))
                {
                    DocumentCollectionTypeProperties l = DocumentCollectionTypeProperties.NewProperties();
                    LoadProperty(GridColumnsProperty, l);
                }
                return GetProperty(GridColumnsProperty);
            }
        }

        #endregion

        #region BusinessRules

        protected override void AddBusinessRules()
        {
            // call base class
            base.AddBusinessRules();

            // add validation rules
            BusinessRules.AddRule(new ValidateFolderRule { PrimaryProperty = FolderProperty });
        }

        /// <summary>
        /// Trims the folder and checks it as a project path through
        /// FolderTypeAPExtensions.ValidatePath. A non-null error string becomes a broken rule on
        /// Folder, labelled with the property's friendly name.
        /// </summary>
        private class ValidateFolderRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                DocumentCollectionType target = (DocumentCollectionType)context.Target;

                var path = target.Folder.Trim();

                var error = FolderTypeAPExtensions.ValidatePath(FolderTypeAP.Project, path, FolderProperty.FriendlyName);
                if (error != null)
                    context.AddErrorResult(error);
            }
        }
        #endregion

        #region Data Access

        #region Load

        /// <summary>
        /// RunLocal keeps creation on the calling side, since it needs no database; a fresh Guid
        /// makes CanEditName true from the start.
        /// </summary>
        [Csla.RunLocal]
        protected override void DataPortal_Create()
        {
            m_id = Guid.NewGuid();

            // Rules are checked right away so that broken rules, such as an invalid empty folder
            // or a missing required name, show before the first edit.
            BusinessRules.CheckRules();
        }

        /// <summary>
        /// Builds a new object from an existing one under a new id. Name and description get " - "
        /// plus the lowercased StringsBiz.Copy text appended, so with "Copy" a name "Invoices"
        /// becomes "Invoices - copy".
        /// </summary>
        [Csla.RunLocal]
        private void DataPortal_Create(DocumentCollectionType copyFrom)
        {
            m_id = Guid.NewGuid();

            m_name = copyFrom.m_name + " - " + StringsBiz.Copy.ToLower();
            m_description = copyFrom.m_description + " - " + StringsBiz.Copy.ToLower();
            // Folder and taxonomy are copied as they are. The icon is not copied and keeps its
            // Document default, and Classes is not copied either, so the new object starts with an
            // empty class list.
            m_folder = copyFrom.m_folder;
            m_taxonomy = copyFrom.m_taxonomy;

            GridColumns.CopyFrom(copyFrom.GridColumns);

            // Runs after copying, so a suffix that pushes Name past NAME_MAX_LENGTH shows up as a
            // broken rule on the new object.
            BusinessRules.CheckRules();
        }

        /// <summary>
        /// Loads the header row and both child lists in one context from DbContextManager. Single
        /// throws when no row, or more than one row, matches the id.
        /// </summary>
        private void DataPortal_Fetch(Guid id)
        {
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctn = ctx.DbContext;
                var data = ctn.DocumentCollectionTypes.Single(t => t.Id == id);

                // Copy the data
                m_id = data.Id;
                m_name = data.Name;
                m_description = data.Description;
                // The icon is stored as an int and cast back to the enum here; SetData does the
                // reverse cast.
                m_icon = (CommonIcon16)data.Icon;
                m_folder = data.Folder;
                m_taxonomy = data.Taxonomy;
                // Kept so DataPortal_Update can send the loaded LastChanged back with the attached
                // entity.
                m_lastChanged = data.LastChanged;

                // Children
                var classesData =
                    from x in ctn.DocumentCollectionTypeClasses
                    let c = x.DocumentClass
                    where x.DocumentCollectionTypeId == id
                    select new DocumentCollectionTypeClassDto
                    {
                        // Class rows take their name and description from the DocumentClass
                        // navigation. This query applies no ordering; SortOrder is only carried
                        // into the DTO.
                        DocumentCollectionTypeId = x.DocumentCollectionTypeId,
                        DocumentClassId = x.DocumentClassId,
                        DocumentClassName = c.Name,
                        DocumentClassDescription = c.Description,
                        SortOrder = x.SortOrder,
                        LastChanged = x.LastChanged,
                    };
                // The list is handed to the child factory as materialized DTOs; loading it with
                // LoadProperty does not mark the object dirty.
                var classes = DocumentCollectionTypeClasses.GetClasses(classesData.ToArray());
                LoadProperty(ClassesProperty, classes);


                // Left join on Type: a grid column whose type has no DocumentPropertyTypes row
                // still appears, with an empty DisplayName, and the rows are ordered by SortOrder.
                var propertiesData =
                    from p in data.DocumentCollectionTypeProperties
                    join t in ctn.DocumentPropertyTypes on p.Type equals t.Type into properties
                    from t in properties.DefaultIfEmpty()
                    orderby p.SortOrder
                    select new DocumentCollectionTypePropertyDto
                    {
                        DocumentCollectionTypeId = p.DocumentCollectionTypeId,
                        Type = p.Type,
                        DisplayName = t != null ? t.DisplayName : string.Empty,
                        SortOrder = p.SortOrder,
                        LastChanged = p.LastChanged,
                    };

                var columns = DocumentCollectionTypeProperties.GetProperties(propertiesData.ToArray());
                LoadProperty(GridColumnsProperty, columns);
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// The header insert and the child updates in UpdateChildren share one TransactionScope, so
        /// a failure in either rolls back both.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                EfDbContext ctn = ctx.DbContext;

                var data = new DalEf.DocumentCollectionType();

                // SetData also trims the object's own fields, so after the save the in-memory
                // values match what was stored.
                this.SetData(data);

                ctn.DocumentCollectionTypes.Add(data);
                ctn.SaveChanges();

                // LastChanged is read back after SaveChanges so the next update sends the value
                // the row now holds.
                m_lastChanged = data.LastChanged;

                UpdateChildren();
            }
        }


        /// <summary>
        /// Writes the header only when the object itself is dirty; child lists are passed to
        /// UpdateChildren either way, so a change made only to children still gets saved.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                if (IsSelfDirty)
                {
                    EfDbContext ctn = ctx.DbContext;
                    // A new entity is attached as modified instead of being loaded first, so every
                    // column set by SetData is written, with the last known LastChanged sent
                    // along.
                    var data = new DalEf.DocumentCollectionType();

                    this.SetData(data);
                    data.LastChanged = m_lastChanged;
                    ctn.AttachAsModified(data);
                    ctn.SaveChanges();
                    m_lastChanged = data.LastChanged;
                }
                UpdateChildren();
            }
        }

        /// <summary>
        /// Copies each field into the entity and writes the trimmed value back into the field at
        /// the same time; for example a name of "  Invoices " is stored, and kept, as "Invoices".
        /// </summary>
        private void SetData(DalEf.DocumentCollectionType data)
        {
            data.Id = m_id;
            data.Name = m_name = m_name.Trim();
            data.Description = m_description = m_description.Trim();
            data.Icon = (int)m_icon;
            data.Folder = m_folder = m_folder.Trim();
            data.Taxonomy = m_taxonomy = m_taxonomy.Trim();
        }

        /// <summary>
        /// Only child lists whose field exists are sent to the data portal, so a list that was
        /// never touched is not updated; the parent is passed so children can link to it.
        /// </summary>
        private void UpdateChildren()
        {
            if (FieldManager.FieldExists(ClassesProperty))
                DataPortal.UpdateChild(ReadProperty(ClassesProperty), new object[] { this });

            if (FieldManager.FieldExists(GridColumnsProperty))
                DataPortal.UpdateChild(ReadProperty(GridColumnsProperty), new object[] { this });
        }

        #endregion

        #region Delete

        [Csla.Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Deleting the object itself reuses the id-based delete with this object's own id.
            DataPortal_Delete(m_id);
        }

        [Csla.Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Guid id)
        {
            // An empty id returns without opening a database context.
            if (id.IsEmpty())
                return;

            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                ctx.DbContext.DeleteByPK<DalEf.DocumentCollectionType>(id);
        }

        #endregion


        #region GetIcon Command

        /// <summary>
        /// Reads only the icon column for an id through CommandGetIcon, without fetching the object
        /// or its children.
        /// </summary>
        public static CommonIcon16 GetIcon(Guid id)
        {
            return CommandGetIcon.Execute(id);
        }

        public static async Task<CommonIcon16> GetIconAsync(Guid id)
        {
            return await CommandGetIcon.ExecuteAsync(id);
        }

        [Serializable()]
        private class CommandGetIcon : CslaCommandBase<CommandGetIcon>
        {
            public Guid Id { get; private set; }

            public CommonIcon16 Result { get; private set; }

            private void Create(Guid id)
            {
                Id = id;
            }

            private CommandGetIcon(Guid id)
            {
                Create(id);
            }

            /// <summary>
            /// The public parameterless constructor lets the data portal create the command; the
            /// static methods use the private one that sets Id.
            /// </summary>
            public CommandGetIcon() { }

            protected override void DataPortal_Execute()
            {
                // This command builds its own EfDbContext instead of going through
                // DbContextManager.
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // First throws when no row has the id, so a missing id surfaces as an
                    // exception rather than a default icon.
                    Result = ctx.DocumentCollectionTypes
                       .Where(d => d.Id == Id)
                       .Select(d => (CommonIcon16)d.Icon)
                        .First();
                }
            }

            public static CommonIcon16 Execute(Guid id)
            {
                var cmd = new CommandGetIcon(id);
                // The data portal returns a command instance, and Result is read from that
                // returned instance rather than from the one first built.
                cmd = DataPortal.Execute(cmd);
                return cmd.Result;
            }

            public static async Task<CommonIcon16> ExecuteAsync(Guid id)
            {
                var cmd = new CommandGetIcon(id);
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }
        }
        #endregion


        #region GetTaxonomyPaths Command

        public static string[] GetTaxonomyPaths(Guid documentCollectionTypeId)
        {
            return CommandGetTaxonomyPaths.Execute(documentCollectionTypeId);
        }

        public static async Task<string[]> GetTaxonomyPathsAsync(Guid documentCollectionTypeId)
        {
            return await CommandGetTaxonomyPaths.ExecuteAsync(documentCollectionTypeId);
        }

        [Serializable()]
        private class CommandGetTaxonomyPaths : CslaCommandBase<CommandGetTaxonomyPaths>
        {
            public Guid Id { get; private set; }

            public string[] Result { get; private set; }

            private void Create(Guid id)
            {
                Id = id;
            }

            private CommandGetTaxonomyPaths(Guid id)
            {
                Create(id);
            }

            public CommandGetTaxonomyPaths() { }

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // FirstOrDefault gives null when no row has the id, and that null is passed on
                    // to GetTaxonomyPaths rather than throwing here.
                    var taxonomy = ctx.DocumentCollectionTypes
                       .Where(d => d.Id == Id)
                       .Select(d => d.Taxonomy)
                        .FirstOrDefault();
                    // Splitting the taxonomy string into paths is left to
                    // IHasTaxonomyExtensions.GetTaxonomyPaths.
                    Result = Dravidor.Business.IHasTaxonomyExtensions.GetTaxonomyPaths(taxonomy);
                }
            }

            public static string[] Execute(Guid id)
            {
                var cmd = new CommandGetTaxonomyPaths(id);
                // As with CommandGetIcon, the result is read from the instance the data portal
                // returns.
                cmd = DataPortal.Execute(cmd);
                return cmd.Result;
            }

            public static async Task<string[]> ExecuteAsync(Guid id)
            {
                var cmd = new CommandGetTaxonomyPaths(id);
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }
        }
        #endregion
        #endregion

        #region Additional Fields
        /// <summary>
        /// Singular and plural display names for this type come from the StringsCtb resources.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.DocumentCollectionType; }
        }

        protected override string FriendlyNamePlural
        {
            get
            {
                return StringsCtb.DocumentCollectionTypes;
            }
        }

        #endregion

    }
}

/*
 * Models the document collections set up on a project template. It has a child list and its items,
 * loaded from DTOs that pair each stored row with its type name and saved row by row through
 * Entity Framework under the parent template. The list creates items through the data portal,
 * which calls Child_Create with a type or Child_Fetch with a DTO. The parent's save calls
 * Child_Insert, Child_Update or Child_DeleteSelf on each item, passing the template whose Id
 * becomes the row's foreign key. Name and folder are trimmed on every save, and LastChanged is
 * carried from fetch to update.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The document collections of a project template, one of each document collection type.
    /// </summary>
    [Serializable]
    public class ProjectTemplateDocumentCollections : CoreBusinessListBase<ProjectTemplateDocumentCollections, ProjectTemplateDocumentCollection>
    {
        public bool ContainsDocumentCollectionType(Guid documentCollectionTypeId)
        {
            // Compares type ids only. AddNew makes no such check itself.
            return this.Any(c => c.DocumentCollectionTypeId == documentCollectionTypeId);
        }

        /// <summary>
        /// A new collection of the type, named and placed as the type is.
        /// </summary>
        public ProjectTemplateDocumentCollection AddNew(DocumentCollectionTypeInfo documentCollectionType)
        {
            // CreateChild passes the type to Child_Create, which fills the id, type, name and
            // folder and then runs the rules.
            var item = DataPortal.CreateChild<ProjectTemplateDocumentCollection>(documentCollectionType);
            Add(item);
            return item;
        }

        private void Child_Fetch(ProjectTemplateDocumentCollectionDto[] data)
        {
            // ListChanged is switched off while loading so bound views get no notice for each item
            // added. It is switched back on after the loop.
            RaiseListChangedEvents = false;
            foreach (var item in data)
                Add(DataPortal.FetchChild<ProjectTemplateDocumentCollection>(item));
            RaiseListChangedEvents = true;
        }
    }

    /// <summary>
    /// A document collection that a project made from the template starts with
    /// (DocumentCollection.LoadFromProjectTemplateDocumentCollection).
    /// </summary>
    [Serializable]
    public class ProjectTemplateDocumentCollection : IdLastChangedBusinessBase<ProjectTemplateDocumentCollection>
    {
        private Guid m_documentCollectionTypeId;
        private string m_documentCollectionTypeName = string.Empty;
        private string m_name = string.Empty;
        private string m_folder = string.Empty;
        private bool m_importExistingFiles;

        public static readonly PropertyInfo<Guid> DocumentCollectionTypeIdProperty = RP<Guid>(p => p.DocumentCollectionTypeId);
        public Guid DocumentCollectionTypeId
        {
            // This property is read-only. It changes only through SetDocumentCollectionType or
            // when the item is created or fetched.
            get { return GetProperty(DocumentCollectionTypeIdProperty, m_documentCollectionTypeId); }
        }

        public static readonly PropertyInfo<string> DocumentCollectionTypeNameProperty = RP<string>(p => p.DocumentCollectionTypeName, StringsCtb.DocumentCollectionType);
        public string DocumentCollectionTypeName
        {
            get { return GetProperty(DocumentCollectionTypeNameProperty, m_documentCollectionTypeName); }
        }

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        [Required]
        [StringLength(50)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }

        public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, StringsBiz.Folder);
        [StringLength(255)]
        public string Folder
        {
            get { return GetProperty(FolderProperty, m_folder); }
            set { SetProperty(FolderProperty, ref m_folder, value); }
        }

        public static readonly PropertyInfo<bool> ImportExistingFilesProperty = RP<bool>(p => p.ImportExistingFiles, StringsCtb.ImportExistingFiles);
        public bool ImportExistingFiles
        {
            get { return GetProperty(ImportExistingFilesProperty, m_importExistingFiles); }
            set { SetProperty(ImportExistingFilesProperty, ref m_importExistingFiles, value); }
        }

        /// <summary>
        /// Another type for this collection; its name and folder stay as they are.
        /// </summary>
        public void SetDocumentCollectionType(DocumentCollectionTypeInfo documentCollectionType)
        {
            // The fields are written directly, not through SetProperty. MarkDirty and the two
            // OnPropertyChanged calls therefore stand in for the setter: the item is saved next
            // time, and bindings refresh both type properties. A null type throws
            // NullReferenceException here.
            m_documentCollectionTypeId = documentCollectionType.Id;
            m_documentCollectionTypeName = documentCollectionType.Name;
            MarkDirty();
            OnPropertyChanged(DocumentCollectionTypeIdProperty);
            OnPropertyChanged(DocumentCollectionTypeNameProperty);
        }

        public override string ToString()
        {
            // Returns the backing field, which NewData trims on each save.
            return m_name;
        }

        protected override string FriendlyNameSingular => StringsCtb.DocumentCollection;
        protected override string FriendlyNamePlural => StringsCtb.DocumentCollections;

        #region Data Access

        private void Child_Create(DocumentCollectionTypeInfo documentCollectionType)
        {
            // A new id is made here, and the first save inserts the row under this key.
            m_id = Guid.NewGuid();
            m_documentCollectionTypeId = documentCollectionType.Id;
            m_documentCollectionTypeName = documentCollectionType.Name;
            // A type without a name or folder leaves empty strings, not null. CheckRules then
            // flags the item at once if the name is empty or longer than 50 characters.
            m_name = documentCollectionType.Name ?? string.Empty;
            m_folder = documentCollectionType.Folder ?? string.Empty;
            BusinessRules.CheckRules();
        }

        private void Child_Fetch(ProjectTemplateDocumentCollectionDto dto)
        {
            var data = dto.Data;
            m_id = data.Id;
            m_documentCollectionTypeId = data.DocumentCollectionTypeId;
            // The stored row has no type name, so it comes from the DTO.
            m_documentCollectionTypeName = dto.DocumentCollectionTypeName ?? string.Empty;
            m_name = data.Name;
            m_folder = data.Folder;
            m_importExistingFiles = data.ImportExistingFiles;
            // Kept for Child_Update, which sends it back with the changed row.
            m_lastChanged = data.LastChanged;
        }

        private void Child_Insert(ProjectTemplate projectTemplate)
        {
            // GetManager returns a manager for this connection string, and disposing it at the end
            // of the block releases this use of the context.
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var data = NewData(projectTemplate);
                manager.DbContext.ProjectTemplateDocumentCollections.Add(data);
                manager.DbContext.SaveChanges();
                // Read back after SaveChanges, so the object holds the LastChanged that the save
                // left on the entity.
                m_lastChanged = data.LastChanged;
            }
        }

        private void Child_Update(ProjectTemplate projectTemplate)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var data = NewData(projectTemplate);
                // The rebuilt entity carries the LastChanged from the last fetch or save. It is
                // then attached as modified and saved.
                data.LastChanged = m_lastChanged;
                manager.DbContext.AttachAsModified(data);
                manager.DbContext.SaveChanges();
                m_lastChanged = data.LastChanged;
            }
        }

        private void Child_DeleteSelf(ProjectTemplate projectTemplate)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                manager.DbContext.DeleteByPK<DalEf.ProjectTemplateDocumentCollection>(m_id);
        }

        private DalEf.ProjectTemplateDocumentCollection NewData(ProjectTemplate projectTemplate)
        {
            // Name and Folder are trimmed, and the trimmed text is stored back in the fields too,
            // so after a save the object shows what was written. For example, " Plans " is saved
            // and kept as "Plans".
            return new DalEf.ProjectTemplateDocumentCollection
            {
                Id = m_id,
                ProjectTemplateId = projectTemplate.Id,
                DocumentCollectionTypeId = m_documentCollectionTypeId,
                Name = m_name = m_name.Trim(),
                Folder = m_folder = m_folder.Trim(),
                ImportExistingFiles = m_importExistingFiles,
            };
        }

        #endregion
    }

    /// <summary>One row as read for the template, with the name of its type.</summary>
    public class ProjectTemplateDocumentCollectionDto
    {
        /// <summary>
        /// The stored row as read from the data context.
        /// </summary>
        public DalEf.ProjectTemplateDocumentCollection Data { get; set; }
        /// <summary>
        /// The name of the row's document collection type, read along with the row.
        /// </summary>
        public string DocumentCollectionTypeName { get; set; }
    }
}

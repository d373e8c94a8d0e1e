/*
 * A project template as an editable CSLA root with three child lists: jobs, document collections
 * and email boxes. Factory methods go through the data portal. Create assigns a fresh id. Fetch
 * reads the template row and all three children in one context. Insert and Update write the row
 * with trimmed name and description, then hand each child list that exists to UpdateChild with
 * this template as parent, all inside one transaction scope. m_lastChanged is read from each saved
 * row and copied onto the row written by the next update.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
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
    /// A project template: the jobs, document collections and email boxes that the project wizard
    /// adds to a new project made from it.
    /// </summary>
    [Serializable]
    public class ProjectTemplate : CtBusinessBase<ProjectTemplate>, IHasId
    {
        /// <summary>
        /// These limits feed the StringLength attributes on Name and Description below.
        /// </summary>
        public const int NAME_MAX_LENGTH = 50;
        public const int DESCRIPTION_MAX_LENGTH = 255;

        private Guid m_id;
        private string m_name = string.Empty;
        private string m_description = string.Empty;
        /// <summary>
        /// Taken from the row on fetch and after every insert or update, then sent back with the
        /// next update's row.
        /// </summary>
        private DateTime m_lastChanged;

        #region Factory Methods

        /// <summary>
        /// This constructor leaves m_id at Guid.Empty, which CanEditName checks. NewProjectTemplate
        /// goes through DataPortal_Create instead, which assigns the id.
        /// </summary>
        public ProjectTemplate() { }

        public static ProjectTemplate NewProjectTemplate()
        {
            // DataPortal_Create is RunLocal, so a new template is built without a database call.
            return DataPortal.Create<ProjectTemplate>();
        }

        public static ProjectTemplate GetProjectTemplate(Guid id)
        {
            return DataPortal.Fetch<ProjectTemplate>(id);
        }

        public static async Task<ProjectTemplate> GetProjectTemplateAsync(Guid id)
        {
            return await DataPortal.FetchAsync<ProjectTemplate>(id);
        }

        /// <summary>
        /// Deletes by id without fetching first, through DataPortal_Delete.
        /// </summary>
        public static async Task DeleteProjectTemplateAsync(Guid id)
        {
            await DataPortal.DeleteAsync<ProjectTemplate>(id);
        }

        #endregion

        #region Properties

        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
        public Guid Id
        {
            // There is no setter. m_id changes only in DataPortal_Create and DataPortal_Fetch.
            get { return GetProperty(IdProperty, m_id); }
        }

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        [Required]
        [StringLength(NAME_MAX_LENGTH)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set
            {
                // As for document classes and collection types, the name is set only once the
                // template has its id.
                if (!CanEditName)
                    return;
                // SetProperty marks the object dirty, so DataPortal_Update writes the row.
                SetProperty(NameProperty, ref m_name, value);
            }
        }

        public static readonly PropertyInfo<bool> CanEditNameProperty = RP<bool>(p => p.CanEditName);
        public bool CanEditName
        {
            // Computed on each read rather than stored, so it turns true as soon as create or
            // fetch fills m_id.
            get { return m_id.IsNotEmpty(); }
        }

        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);
        [StringLength(DESCRIPTION_MAX_LENGTH)]
        public string Description
        {
            get { return GetProperty(DescriptionProperty, m_description); }
            set { SetProperty(DescriptionProperty, ref m_description, value); }
        }

        public static readonly PropertyInfo<ProjectTemplateJobs> JobsProperty = RegisterProperty<ProjectTemplateJobs>(p => p.Jobs, StringsScb.Jobs, RelationshipTypes.LazyLoad);
        public ProjectTemplateJobs Jobs
        {
            get
            {
                // On a new template the first read creates an empty list. A fetched template
                // already has it loaded, and a list never read is skipped by UpdateChildren.
                if (!FieldManager.FieldExists(JobsProperty))
                    LoadProperty(JobsProperty, DataPortal.CreateChild<ProjectTemplateJobs>());
                return GetProperty(JobsProperty);
            }
        }

        public static readonly PropertyInfo<ProjectTemplateDocumentCollections> DocumentCollectionsProperty = RegisterProperty<ProjectTemplateDocumentCollections>(p => p.DocumentCollections, StringsCtb.DocumentCollections, RelationshipTypes.LazyLoad);
        public ProjectTemplateDocumentCollections DocumentCollections
        {
            get
            {
                if (!FieldManager.FieldExists(DocumentCollectionsProperty))
                    LoadProperty(DocumentCollectionsProperty, DataPortal.CreateChild<ProjectTemplateDocumentCollections>());
                return GetProperty(DocumentCollectionsProperty);
            }
        }

        public static readonly PropertyInfo<ProjectTemplateEmailBoxes> EmailBoxesProperty = RegisterProperty<ProjectTemplateEmailBoxes>(p => p.EmailBoxes, StringsCtb.EmailBoxes, RelationshipTypes.LazyLoad);
        public ProjectTemplateEmailBoxes EmailBoxes
        {
            get
            {
                if (!FieldManager.FieldExists(EmailBoxesProperty))
                    LoadProperty(EmailBoxesProperty, DataPortal.CreateChild<ProjectTemplateEmailBoxes>());
                return GetProperty(EmailBoxesProperty);
            }
        }

        public override string ToString()
        {
            // A new template with no name yet shows the NewObject text with the lower-cased
            // singular name filled in.
            if (IsNew && m_name == string.Empty)
                return string.Format(StringsBiz.NewObject, StringsCtb.ProjectTemplate.ToLower());
            return m_name;
        }

        protected override string FriendlyNameSingular => StringsCtb.ProjectTemplate;
        protected override string FriendlyNamePlural => StringsCtb.ProjectTemplates;

        #endregion

        #region Data Access

        [RunLocal]
        protected override void DataPortal_Create()
        {
            m_id = Guid.NewGuid();
            // Rules run right after the id is set, so the Required rule on the still empty Name
            // marks a new template invalid until it is named.
            BusinessRules.CheckRules();
        }

        /// <summary>
        /// The template with its jobs (by number), document collections with the names of their
        /// types, and email boxes (by name). Single throws when no template has this id.
        /// </summary>
        private void DataPortal_Fetch(Guid id)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = manager.DbContext;
                var data = ctx.ProjectTemplates.Single(t => t.Id == id);
                m_id = data.Id;
                m_name = data.Name;
                m_description = data.Description;
                m_lastChanged = data.LastChanged;

                // Children are sorted here, so the lists load in display order: jobs by Number,
                // collections and email boxes by Name.
                LoadProperty(JobsProperty, DataPortal.FetchChild<ProjectTemplateJobs>(
                    ctx.ProjectTemplateJobs.Where(j => j.ProjectTemplateId == id).OrderBy(j => j.Number).ToArray()));
                // The type name is read in the same query through the projection into the DTO.
                var documentCollections = ctx.ProjectTemplateDocumentCollections.Where(c => c.ProjectTemplateId == id)
                    .OrderBy(c => c.Name)
                    .Select(c => new ProjectTemplateDocumentCollectionDto { Data = c, DocumentCollectionTypeName = c.DocumentCollectionType.Name })
                    .ToArray();
                // The cast to object makes the array one argument for Child_Fetch. Without it, a
                // reference-type array would bind as the params object[] array and be spread into
                // its elements.
                LoadProperty(DocumentCollectionsProperty, DataPortal.FetchChild<ProjectTemplateDocumentCollections>((object)documentCollections));
                LoadProperty(EmailBoxesProperty, DataPortal.FetchChild<ProjectTemplateEmailBoxes>(
                    ctx.ProjectTemplateEmailBoxes.Where(b => b.ProjectTemplateId == id).OrderBy(b => b.Name).ToArray()));
            }
        }

        /// <summary>
        /// The template row and every child save commit or roll back together.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = manager.DbContext;
                var data = new DalEf.ProjectTemplate();
                SetData(data);
                ctx.ProjectTemplates.Add(data);
                // Saving before UpdateChildren means the template row exists before any child row
                // that refers to it is written. LastChanged is read back only after the save.
                ctx.SaveChanges();
                m_lastChanged = data.LastChanged;
                UpdateChildren();
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // When only children changed, the template row is not written, but the children
                // are still saved.
                if (IsSelfDirty)
                {
                    var ctx = manager.DbContext;
                    var data = new DalEf.ProjectTemplate();
                    SetData(data);
                    // The row is attached as modified without being loaded, so every column
                    // SetData fills is written, along with the stored LastChanged.
                    data.LastChanged = m_lastChanged;
                    ctx.AttachAsModified(data);
                    ctx.SaveChanges();
                    m_lastChanged = data.LastChanged;
                }
                UpdateChildren();
            }
        }

        private void SetData(DalEf.ProjectTemplate data)
        {
            data.Id = m_id;
            // The trimmed values are also written back to the fields, directly and not through
            // SetProperty, so after a save the object holds what was stored.
            data.Name = m_name = m_name.Trim();
            data.Description = m_description = m_description.Trim();
        }

        private void UpdateChildren()
        {
            // Each child list gets this template as parent. A list that was never loaded or
            // created is not touched.
            if (FieldManager.FieldExists(JobsProperty))
                DataPortal.UpdateChild(ReadProperty(JobsProperty), this);
            if (FieldManager.FieldExists(DocumentCollectionsProperty))
                DataPortal.UpdateChild(ReadProperty(DocumentCollectionsProperty), this);
            if (FieldManager.FieldExists(EmailBoxesProperty))
                DataPortal.UpdateChild(ReadProperty(EmailBoxesProperty), this);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Reuses the by-id delete with this template's own id.
            DataPortal_Delete(m_id);
        }

        /// <summary>
        /// The template's jobs, document collections and email boxes go with it (cascade).
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Guid id)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                manager.DbContext.DeleteByPK<DalEf.ProjectTemplate>(id);
        }

        #endregion
    }
}

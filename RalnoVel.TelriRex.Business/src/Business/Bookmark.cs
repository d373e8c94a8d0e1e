/*
 * Bookmark is an editable record holding a name, URL, tags, notes and category for a link,
 * attached to a project, a company, a contact or to nobody (general). The static factories pack
 * their arguments into a private Criteria and pass it to the CSLA data portal, which runs the
 * matching DataPortal_ method. DataPortal_Create fills the owner display fields from the supplied
 * info object and can take the URL from a file path or from a memory stream. Insert and Update
 * both build the entity through SetData, which trims the text fields and writes the owner id into
 * exactly one foreign key column. The nested CommandGetTags merges stored common strings with the
 * distinct tag strings of bookmarks that share the same owner.
 */
using Csla;
using Csla.Rules;
using RalnoVel.TelriRex.DalEf;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using Dravidor.Business;
using System.IO;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using Dravidor.Business.Csla;
using Dravidor.Data.Ef;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Bookmark object (editable root).<br/>
    /// </summary>
    [Serializable]
    public class Bookmark : CtCategoryBusinessBase<Bookmark>, IHasId, IHasTags
    {

        #region Properties
        /// <summary>
        /// The getter recomputes this from OwnerType on every read, so no field stores it.
        /// </summary>
        public static readonly PropertyInfo<string> OwnerTypeDisplayProperty = RP<string>(p => p.OwnerTypeDisplay, StringsCtb.OwnerType);
        public string OwnerTypeDisplay
        {
            get { return OwnerType.GetFriendlyName(); }
        }
        /// <summary>
        /// Only DataPortal_Create (from the criteria) and DataPortal_Fetch (from whichever foreign
        /// key is set) assign this. It is a plain auto-property rather than a managed one, so
        /// assigning it raises no PropertyChanged and does not mark the object dirty.
        /// </summary>
        public OwnerType OwnerType { get; private set; }

        public static readonly PropertyInfo<Guid> OwnerIdProperty = RP<Guid>(p => p.OwnerId, StringsCtb.ProjectId);
        /// <summary>
        /// Guid.Empty for general bookmarks, both when created and when fetched. For the other
        /// owner types it is the id of the project, company or contact.
        /// </summary>
        public Guid OwnerId { get; private set; }

        public static readonly PropertyInfo<bool> IsOwnerTypeProjectProperty = RP<bool>(p => p.IsOwnerTypeProject);
        public bool IsOwnerTypeProject
        {
            get { return OwnerType == OwnerType.Project; }
        }

        public static readonly PropertyInfo<bool> IsOwnerTypeCompanyProperty = RP<bool>(p => p.IsOwnerTypeCompany);
        public bool IsOwnerTypeCompany
        {
            get { return OwnerType == OwnerType.Company; }
        }

        public static readonly PropertyInfo<bool> IsOwnerTypeContactProperty = RP<bool>(p => p.IsOwnerTypeContact);
        public bool IsOwnerTypeContact
        {
            get { return OwnerType == OwnerType.Contact; }
        }

        /// <summary>
        /// Create assigns this only for project owners, so a newly created non-project bookmark
        /// leaves it null. Fetch always assigns it, casting an empty string when there is no
        /// project.
        /// </summary>
        public static readonly PropertyInfo<SortValueItem> ProjectNumberProperty = RP<SortValueItem>(p => p.ProjectNumber, StringsCtb.ProjectNumber);
        public SortValueItem ProjectNumber { get; private set; }

        public static readonly PropertyInfo<string> ProjectNameProperty = RP<string>(p => p.ProjectName, StringsCtb.ProjectName);
        public string ProjectName { get; private set; }

        public static readonly PropertyInfo<string> ProjectInternalNameProperty = RP<string>(p => p.ProjectInternalName, StringsCtb.ProjectInternalName);
        public string ProjectInternalName { get; private set; }

        public static readonly PropertyInfo<string> ProjectNameOrInternalNameProperty = RP<string>(p => p.ProjectNameOrInternalName, StringsBiz.Project);
        public string ProjectNameOrInternalName
        {
            get
            {
                // Example: internal name "Alpha" and name "Project A" give "Alpha". An empty
                // internal name falls back to the name.
                if (!IsOwnerTypeProject) return string.Empty;
                if (!string.IsNullOrEmpty(ProjectInternalName)) return ProjectInternalName;
                return ProjectName;
            }
        }

        public static readonly PropertyInfo<string> ProjectNumberAndNameProperty = RP<string>(p => p.ProjectNumberAndName, StringsBiz.Project);
        public string ProjectNumberAndName
        {
            get
            {
                // The owner-type guard also keeps ProjectNumber.Value from being read while
                // ProjectNumber is still null on a created non-project bookmark.
                if (!IsOwnerTypeProject) return string.Empty;
                return ProjectBase.GetNumberAndName(IsNew, ProjectNumber.Value, ProjectName, ProjectInternalName);
            }
        }

        public static readonly PropertyInfo<string> CompanyNameProperty = RP<string>(p => p.CompanyName, StringsBiz.Company);
        public string CompanyName { get; private set; }

        /// <summary>
        /// Create fills this from the contact's SurnameFirstName. Fetch builds it with
        /// FormatSurnameFirstName from the raw surname and first name, which may be null.
        /// </summary>
        public string ContactName { get; private set; }

        public static readonly PropertyInfo<string> OwnerProperty = RP<string>(p => p.Owner, StringsBiz.Owner);
        public string Owner
        {
            get
            {
                // The text is chosen by OwnerType. A general bookmark matches none of the checks
                // and gets an empty string.
                if (IsOwnerTypeProject) return ProjectNumberAndName;
                if (IsOwnerTypeCompany) return CompanyName;
                if (IsOwnerTypeContact) return ContactName;
                return string.Empty;
            }
        }

        public static string NewBookmarkName
        {
            // This is the same text that ToString returns for a new bookmark whose name is blank.
            get { return string.Format(StringsBiz.NewObject, StringsCtb.Bookmark.ToLower()); }
        }

        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
        [DataObjectField(true, true)]
        public Guid Id
        {
            // Id has no setter. m_id is assigned only by Create (a new Guid) and by Fetch, and
            // SetData and DeleteSelf use it as the key.
            get { return GetProperty<Guid>(IdProperty, m_id); }
        }
        Guid m_id;
        /// <summary>
        /// Fetch reads this from the row. Insert and Update read it back from the entity after
        /// SaveChanges, and Update first copies it onto the entity, so the field follows the value
        /// the entity holds after each save.
        /// </summary>
        DateTime m_lastChanged;

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        /// <summary>
        /// Name starts as an empty string, which fails Required. A bookmark created without a
        /// usable URL source is therefore invalid until a name is set.
        /// </summary>
        [Required]
        [StringLength(255)]
        public string Name
        {
            get { return GetProperty<string>(NameProperty, m_name); }
            set { SetProperty<string>(NameProperty, ref m_name, value); }
        }
        private string m_name = string.Empty;

        public static readonly PropertyInfo<string> UrlProperty = RP<string>(p => p.Url, StringsBiz.Url);
        /// <summary>
        /// Url also starts empty and is required. Create sets it only when URL lines could be read.
        /// </summary>
        [Required]
        [StringLength(2083)]
        public string Url
        {
            get { return GetProperty<string>(UrlProperty, m_url); }
            set { SetProperty<string>(UrlProperty, ref m_url, value); }
        }
        private string m_url = string.Empty;

        public static readonly PropertyInfo<string> TagsProperty = RP<string>(p => p.Tags, StringsBiz.Tags);
        public string Tags
        {
            get { return GetProperty<string>(TagsProperty, m_tags); }
            set
            {
                if (m_tags == value) return; // must test for equality here otherwise will get infinite PropertyChanged event loop
                SetProperty<string>(TagsProperty, ref m_tags, value);
                // After the string changes, the cached item is rebuilt from the new string and a
                // change is raised for TagsValueItem, so bindings to either property refresh.
                m_tagsValueItem = m_tags;
                OnPropertyChanged(TagsValueItemProperty);
            }
        }
        private string m_tags = string.Empty;

        public static readonly PropertyInfo<TagsValueItem> TagsValueItemProperty = RP<TagsValueItem>(p => p.TagsValueItem, StringsBiz.Tags);
        public TagsValueItem TagsValueItem
        {
            get
            {
                // The item is built lazily from m_tags on first read. Fetch writes m_tags
                // directly, and the cache is still null at that point, so the first read reflects
                // the loaded tags.
                if (m_tagsValueItem == null) m_tagsValueItem = m_tags;
                return m_tagsValueItem;
            }
        }
        /// <summary>
        /// Null means the item has not yet been built from m_tags.
        /// </summary>
        private TagsValueItem m_tagsValueItem = null;

        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
        public string Notes
        {
            get { return GetProperty<string>(NotesProperty, m_notes); }
            set { SetProperty<string>(NotesProperty, ref m_notes, value); }
        }
        private string m_notes = string.Empty;
        #endregion

        #region Methods
        public override string ToString()
        {
            // Trimming makes a whitespace-only name count as empty. For example, "  " on a new
            // object returns the new-object text, and on a saved one returns the plain bookmark
            // label.
            string name = m_name.Trim();
            if (name != string.Empty) return name;
            if (this.IsNew) return string.Format(StringsBiz.NewObject, StringsCtb.Bookmark.ToLower());

            return StringsCtb.Bookmark;
        }
        #endregion

        #region Validation
        protected override void AddBusinessRules()
        {
            // No rules are added here beyond those of the base class and the property attributes.
            base.AddBusinessRules();
        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Each factory pair chooses the owner (none, project, company or contact) and the URL
        /// source (a file path, or a name plus a stream). Each one hands a Criteria to
        /// DataPortal.Create, which runs DataPortal_Create.
        /// </summary>
        public static Bookmark NewGeneralBookmark(string urlFilePath = null)
        {
            var criteria = new Criteria(urlFilePath);
            return DataPortal.Create<Bookmark>(criteria);
        }

        /// <summary>
        /// A null name leaves Name empty, because Create copies the name only when it is non-null.
        /// </summary>
        public static Bookmark NewGeneralBookmark(string name, MemoryStream urlMemoryStream)
        {
            var criteria = new Criteria(name, urlMemoryStream);
            return DataPortal.Create<Bookmark>(criteria);
        }

        public static Bookmark NewProjectBookmark(IProjectInfo projectInfo, string urlFilePath = null)
        {
            var criteria = new Criteria(projectInfo, urlFilePath);
            return DataPortal.Create<Bookmark>(criteria);
        }

        public static Bookmark NewProjectBookmark(IProjectInfo projectInfo, string name, MemoryStream urlMemoryStream)
        {
            var criteria = new Criteria(projectInfo, name, urlMemoryStream);
            return DataPortal.Create<Bookmark>(criteria);
        }

        public static Bookmark NewCompanyBookmark(ICompanyInfo companyInfo, string urlFilePath = null)
        {
            var criteria = new Criteria(companyInfo, urlFilePath);
            return DataPortal.Create<Bookmark>(criteria);
        }

        public static Bookmark NewCompanyBookmark(ICompanyInfo companyInfo, string name, MemoryStream urlMemoryStream)
        {
            var criteria = new Criteria(companyInfo, name, urlMemoryStream);
            return DataPortal.Create<Bookmark>(criteria);
        }

        public static Bookmark NewContactBookmark(IContactInfo contactInfo, string urlFilePath = null)
        {
            var criteria = new Criteria(contactInfo, urlFilePath);
            return DataPortal.Create<Bookmark>(criteria);
        }

        public static Bookmark NewContactBookmark(IContactInfo contactInfo, string name, MemoryStream urlMemoryStream)
        {
            var criteria = new Criteria(contactInfo, name, urlMemoryStream);
            return DataPortal.Create<Bookmark>(criteria);
        }

        public static Bookmark GetBookmark(Guid id)
        {
            // This runs DataPortal_Fetch, whose Single query throws if no bookmark has this id.
            return DataPortal.Fetch<Bookmark>(id);
        }

        public static async Task<Bookmark> GetBookmarkAsync(Guid id)
        {
            return await DataPortal.FetchAsync<Bookmark>(id);
        }

        public static void DeleteBookmark(Guid id)
        {
            // This deletes by key through DataPortal_Delete without loading the object first.
            DataPortal.Delete<Bookmark>(id);
        }

        public static async Task DeleteBookmarkAsync(Guid id)
        {
            await DataPortal.DeleteAsync<Bookmark>(id);
        }
        #endregion

        #region Constructors
        // must have parameterless constructor for Csla 5.0.3 and later
        public Bookmark() { /* require use of factory methods */ }
        #endregion

        #region Data Access
        private void DataPortal_Create(Criteria criteria)
        {
            // A fresh key is made here, and Insert later writes it as the row's Id.
            m_id = Guid.NewGuid();
            OwnerType = criteria.OwnerType;
            OwnerId = criteria.OwnerId;

            // Only the info object that matches the owner type is read. The criteria leave the
            // other two null, so these checks keep them from being dereferenced.
            if (OwnerType == OwnerType.Project)
            {
                var projectInfo = criteria.ProjectInfo;
                ProjectNumber = projectInfo.Number;
                ProjectName = projectInfo.Name;
                ProjectInternalName = projectInfo.InternalName;
            }

            if (OwnerType == OwnerType.Company)
            {
                var companyInfo = criteria.CompanyInfo;
                CompanyName = companyInfo.Name;
            }

            if (OwnerType == OwnerType.Contact)
            {
                var contactInfo = criteria.ContactInfo;
                ContactName = contactInfo.SurnameFirstName;
            }

            // Any failure while reading or parsing the URL is dumped and swallowed, so creation
            // still finishes with whatever fields were already set.
            try
            {
                string[] urlLines = null;
                {
                    string urlFilePath = criteria.UrlFilePath;
                    // A non-empty file path takes precedence. The stream is considered only when
                    // the path is null or empty, and a path without a URL or website extension
                    // yields neither a name nor a URL.
                    if (!string.IsNullOrEmpty(urlFilePath))
                    {
                        if (PathHelper.IsUrlOrWebsiteExtension(urlFilePath))
                        {
                            try
                            {
                                // Example: a path ending in "Docs.url" gives the Name "Docs". Name
                                // is set before the file read, so a failed read still leaves the
                                // name set while Url stays empty.
                                Name = Path.GetFileNameWithoutExtension(urlFilePath);
                                urlLines = File.ReadAllLines(urlFilePath);
                            }
                            catch (Exception ex) { ex.Dump(); }
                        }
                    }
                    else if (criteria.UrlMemoryStream != null)
                    {
                        // A null name keeps the current Name instead of overwriting it.
                        if (criteria.Name != null) Name = criteria.Name;
                        urlLines = UrlHelper.GetUrlLines(criteria.UrlMemoryStream);
                    }
                }
                // The URL is set only when lines were actually obtained from one of the two
                // sources.
                if (urlLines != null) Url = UrlHelper.GetUrl(urlLines);
            }
            catch (Exception ex) { ex.Dump(); }

            // The rules run after the fields are filled, so broken rules reflect the loaded name
            // and URL. With no source, both are empty and both Required checks fail.
            BusinessRules.CheckRules();
        }

        /// <summary>
        /// The row with its owner's names; the owner is the first of project, company and contact
        /// that is set, as BookmarkInfo reads it. Single throws when no bookmark has this id.
        /// </summary>
        private void DataPortal_Fetch(Guid id)
        {
            // The context manager is keyed by the connection string and disposed at the end of the
            // block.
            using (var ctx = Csla.Data.EntityFrameworkCore.DbContextManager<
                EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var row = ctx.DbContext.Bookmarks.Where(b => b.Id == id).Select(b => new
                {
                    Bookmark = b,
                    ProjectNumber = b.Project.ProjectBase.Number,
                    ProjectName = b.Project.ProjectBase.Name,
                    ProjectInternalName = b.Project.ProjectBase.InternalName,
                    CompanyName = b.Company.Name,
                    ContactSurname = b.Contact.Surname,
                    ContactFirstName = b.Contact.FirstName,
                }).Single();
                var data = row.Bookmark;

                m_id = data.Id;
                // The foreign keys are tested in the order project, company, contact. A row with
                // none set becomes a general bookmark with an empty owner id.
                if (data.ProjectId != null)
                {
                    OwnerType = OwnerType.Project;
                    OwnerId = data.ProjectId.Value;
                }
                else if (data.CompanyId != null)
                {
                    OwnerType = OwnerType.Company;
                    OwnerId = data.CompanyId.Value;
                }
                else if (data.ContactId != null)
                {
                    OwnerType = OwnerType.Contact;
                    OwnerId = data.ContactId.Value;
                }
                else
                {
                    OwnerType = OwnerType.General;
                    OwnerId = Guid.Empty;
                }
                // The navigation values are null when the related row is absent, so they are
                // coalesced to empty strings. For a company owner, for example, the project fields
                // all become "".
                ProjectNumber = (SortValueItem)(row.ProjectNumber ?? string.Empty);
                ProjectName = row.ProjectName ?? string.Empty;
                ProjectInternalName = row.ProjectInternalName ?? string.Empty;
                CompanyName = row.CompanyName ?? string.Empty;
                ContactName = ContactBase<Contact>.FormatSurnameFirstName(row.ContactSurname, row.ContactFirstName);

                // The values go straight into the backing fields rather than through the setters,
                // so loading raises no PropertyChanged and runs no property rules.
                m_category = data.Category;
                m_name = data.Name;
                m_url = data.Url;
                m_tags = data.Tags;
                m_notes = data.Notes;
                m_lastChanged = data.LastChanged;
            }
        }

        /// <summary>
        /// The row is built from the current fields, added and saved inside a transaction scope.
        /// The LastChanged value the entity holds after saving is then kept.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var ctx = Csla.Data.EntityFrameworkCore.DbContextManager<
                EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = ctx.DbContext;
                var data = new DalEf.Bookmark();
                SetData(data);
                dbContext.Bookmarks.Add(data);
                dbContext.SaveChanges();
                m_lastChanged = data.LastChanged;
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var ctx = Csla.Data.EntityFrameworkCore.DbContextManager<
                EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // An object that is not self-dirty skips the database entirely. Changes to
                // OwnerType or OwnerId do not go through SetProperty, so they alone do not make it
                // dirty.
                if (IsSelfDirty)
                {
                    var dbContext = ctx.DbContext;
                    // The entity is built from the fields rather than loaded, then attached as
                    // modified, so every column that SetData fills is written. The held
                    // LastChanged value is sent with it.
                    var data = new DalEf.Bookmark();
                    SetData(data);
                    data.LastChanged = m_lastChanged;
                    dbContext.AttachAsModified(data);
                    dbContext.SaveChanges();
                    m_lastChanged = data.LastChanged;
                }
            }
        }

        /// <summary>
        /// Each text field is trimmed and written back, so after a save the object itself holds the
        /// trimmed values; for example, "  News " becomes "News".
        /// </summary>
        private void SetData(DalEf.Bookmark data)
        {
            data.Id = m_id;
            data.Category = m_category = m_category.Trim();
            data.Name = m_name = m_name.Trim();
            data.Url = m_url = m_url.Trim();
            data.Tags = m_tags = m_tags.Trim();
            data.Notes = m_notes = m_notes.Trim();
            // Only the key for the current owner is set. A general bookmark leaves all three unset
            // on the fresh entity.
            switch (OwnerType)
            {
                case OwnerType.Project: data.ProjectId = OwnerId; break;
                case OwnerType.Company: data.CompanyId = OwnerId; break;
                case OwnerType.Contact: data.ContactId = OwnerId; break;
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // This deletes the row under the object's own key, reusing the same path as the static
            // delete.
            DataPortal_Delete(m_id);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Guid id)
        {
            using (var ctx = Csla.Data.EntityFrameworkCore.DbContextManager<
                EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = ctx.DbContext;
                // The row is removed by its primary key without being loaded first.
                dbContext.DeleteByPK<DalEf.Bookmark>(id);
            }
        }
        #endregion

        #region Common (db)
        protected override string FriendlyNameSingular { get { return StringsCtb.Bookmark; } }
        protected override string FriendlyNamePlural { get { return StringsCtb.Bookmarks; } }

        /// <summary>
        /// Passing Guid.Empty asks for the tags of general bookmarks, meaning those with no owner.
        /// </summary>
        public static string[] GetTags(Guid ownerId)
        {
            return CommandGetTags.GetTags(ownerId);
        }

        public static async Task<string[]> GetTagsAsync(Guid ownerId)
        {
            return await CommandGetTags.GetTagsAsync(ownerId);
        }
        #endregion

        #region Data Transfer Object (DTO)
        /// <summary>
        /// Each constructor sets the owner type, takes the owner id from the info object's Id, and
        /// sets one URL source. Every member a constructor does not set stays null.
        /// </summary>
        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            #region Properties
            /// <summary>
            /// This value decides which info property Create reads. The info properties that do not
            /// match it are null.
            /// </summary>
            public OwnerType OwnerType { get; private set; }
            public Guid OwnerId { get; private set; }
            public IProjectInfo ProjectInfo { get; private set; }  // to populate ProjectInfo values in business layer
            public ICompanyInfo CompanyInfo { get; private set; }  // to populate CompanyInfo values in business layer
            public IContactInfo ContactInfo { get; private set; }  // to populate ContactInfo values in business layer
            /// <summary>
            /// When this is non-empty, Create uses it and ignores Name and UrlMemoryStream.
            /// </summary>
            public string UrlFilePath { get; private set; }
            public string Name { get; private set; }
            public MemoryStream UrlMemoryStream { get; private set; }
            #endregion
            #region Constructors
            // ReSharper disable once ParameterHidesMember
            public Criteria(string urlFilePath)
            {
                // General criteria use Guid.Empty, the same value that CommandGetTags uses to
                // select bookmarks with no owner.
                OwnerType = OwnerType.General;
                OwnerId = Guid.Empty;
                UrlFilePath = urlFilePath;
            }
            // ReSharper disable once ParameterHidesMember
            public Criteria(string name, MemoryStream urlMemoryStream)
            {
                OwnerType = OwnerType.General;
                OwnerId = Guid.Empty;
                Name = name;
                UrlMemoryStream = urlMemoryStream;
            }
            // ReSharper disable once ParameterHidesMember
            public Criteria(IProjectInfo projectInfo, string urlFilePath = null)
            {
                OwnerType = OwnerType.Project;
                // The project, company and contact constructors dereference the info argument
                // here, so a null info throws before any data portal call.
                OwnerId = projectInfo.Id;
                ProjectInfo = projectInfo;
                UrlFilePath = urlFilePath;
            }
            // ReSharper disable once ParameterHidesMember
            public Criteria(IProjectInfo projectInfo, string name, MemoryStream urlMemoryStream)
            {
                OwnerType = OwnerType.Project;
                OwnerId = projectInfo.Id;
                ProjectInfo = projectInfo;
                Name = name;
                UrlMemoryStream = urlMemoryStream;
            }
            // ReSharper disable once ParameterHidesMember
            public Criteria(ICompanyInfo companyInfo, string urlFilePath = null)
            {
                OwnerType = OwnerType.Company;
                OwnerId = companyInfo.Id;
                CompanyInfo = companyInfo;
                UrlFilePath = urlFilePath;
            }
            // ReSharper disable once ParameterHidesMember
            public Criteria(ICompanyInfo companyInfo, string name, MemoryStream urlMemoryStream)
            {
                OwnerType = OwnerType.Company;
                OwnerId = companyInfo.Id;
                CompanyInfo = companyInfo;
                Name = name;
                UrlMemoryStream = urlMemoryStream;
            }
            // ReSharper disable once ParameterHidesMember
            public Criteria(IContactInfo contactInfo, string urlFilePath = null)
            {
                OwnerType = OwnerType.Contact;
                OwnerId = contactInfo.Id;
                ContactInfo = contactInfo;
                UrlFilePath = urlFilePath;
            }
            // ReSharper disable once ParameterHidesMember
            public Criteria(IContactInfo contactInfo, string name, MemoryStream urlMemoryStream)
            {
                OwnerType = OwnerType.Contact;
                OwnerId = contactInfo.Id;
                ContactInfo = contactInfo;
                Name = name;
                UrlMemoryStream = urlMemoryStream;
            }
            #endregion
        }
        #endregion

        #region Command

        [Serializable]
        private class CommandGetTags : CslaCommandBase<CommandGetTags>
        {
            #region Factory Methods
            public static string[] GetTags(Guid ownerId)
            {
                var cmd = new CommandGetTags(ownerId);
                // The data portal returns a new command instance whose Result was filled by
                // DataPortal_Execute, so the returned instance must be the one that is read.
                cmd = DataPortal.Execute<CommandGetTags>(cmd);
                return cmd.Result;
            }

            public static async Task<string[]> GetTagsAsync(Guid ownerId)
            {
                var cmd = new CommandGetTags(ownerId);
                // This works like GetTags, except that the returned command is awaited before
                // Result is read.
                cmd = await DataPortal.ExecuteAsync<CommandGetTags>(cmd);
                return cmd.Result;
            }
            #endregion

            #region Properties (In, Out)
            //In
            public Guid OwnerId { get; private set; }
            //Out
            public string[] Result { get; private set; }
            #endregion

            #region CtorDtor
            // ReSharper disable once ParameterHidesMember
            private void Create(Guid ownerId)
            {
                OwnerId = ownerId;
            }

            private CommandGetTags(Guid ownerId)
            {
                // The private constructor records the owner id that DataPortal_Execute uses to
                // filter bookmarks.
                Create(ownerId);
            }

            /// <summary>
            /// The data portal needs a public parameterless constructor to recreate the command.
            /// </summary>
            public CommandGetTags() { }
            #endregion

            #region Data Access - Server-Side
            protected override void DataPortal_Execute()
            {
                // The common strings are filtered by a fixed type code and deduplicated. They are
                // included whatever the owner is.
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // tags from CommonString table
                    var commonTags = ctx.CommonStrings.Where(s => s.Type == 1000).Select(s => s.Value).Distinct();

                    // tags from Bookmarks
                    var isGeneral = OwnerId.IsEmpty();
                    // An empty OwnerId matches bookmarks with no key set. Any other id matches a
                    // bookmark whose project, company or contact id equals it. Null and empty Tags
                    // are skipped, and Distinct works on whole Tags strings. Both queries are
                    // deferred, so Result must be computed inside the using block, while the
                    // context is still open.
                    var ctTags =
                        ctx.Bookmarks.Where(b => (isGeneral && b.ProjectId == null && b.CompanyId == null && b.ContactId == null || !isGeneral && (b.ProjectId == OwnerId || b.CompanyId == OwnerId || b.ContactId == OwnerId)) && b.Tags != null && b.Tags != string.Empty).Select(b => b.Tags).Distinct();

                    // sort list
                    Result = TagsHelper.GetSortedTags(true, commonTags, ctTags);
                }
            }
            #endregion
        }
        #endregion
    }
}

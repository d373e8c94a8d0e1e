/*
 * Editable CSLA root object for one document collection, owned by a project, company or contact,
 * or, for a "General" collection, only by free owner text. The static factories build a Criteria
 * or pass an id to the data portal. The portal then runs DataPortal_Create, Fetch, Insert, Update
 * or Delete. Saves map fields to an EF row in SetData and then save the authorisations and folder
 * children in UpdateChildren. The superseded-folder setters convert the path between absolute and
 * relative forms, using m_isScanningForRelativeSupersededPath to stop each other re-entering.
 * Rules check the owner text length and run an async name-uniqueness command against the database.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;

using Csla;
using Csla.Data.EntityFrameworkCore;
using Csla.Rules;
using Csla.Rules.CommonRules;

using Dravidor.Business.Csla;
using Dravidor.Data;
using Dravidor.Data.Ef;
using Dravidor.CslaExtensions;

using Dravidor.Cooperative.DalEf;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// DocumentCollection (editable root object).
    /// </summary>
    [Serializable]
    public class DocumentCollection : CtOwnedFolderBase<DocumentCollection>, IDocumentCollection, Dravidor.Business.IHasTags
    {
        #region Fields

        /// <summary>
        /// Limit that OwnerRule applies to the custom owner text of General collections; Owner
        /// itself carries no StringLength attribute.
        /// </summary>
        private const int OWNER_MAX_LENGTH = 50;

        /// <summary>
        /// Custom owner text, meaningful only when OwnerType is General; SetData clears it to empty
        /// for every other owner type before saving.
        /// </summary>
        private string m_owner = string.Empty;
        private string m_name = string.Empty;

        /// <summary>
        /// Defaults for a new collection: a relative superseded folder named by the Superseded
        /// resource text in parentheses. DataPortal_Fetch overwrites both values from the stored
        /// row.
        /// </summary>
        private FolderTypeAR m_supersededFolderType = FolderTypeAR.Relative;
        private string m_supersededFolder = $"({StringsCtb.Superseded})";
        private bool m_supersedeOnRevUp = true;
        private string m_tags = string.Empty;
        private string m_notes = string.Empty;

        /// <summary>
        /// Copied from the fetched row onto the update entity before it is attached. It is
        /// refreshed from the entity after each insert or update, so the next update sends the
        /// value the database last returned.
        /// </summary>
        private DateTime m_lastChanged;

        /// <summary>
        /// True only while TryScanForRelativeSupersededPath assigns SupersededFolderType and
        /// SupersededFolder. Those setters then skip their own conversions instead of starting
        /// another scan.
        /// </summary>
        private bool m_isScanningForRelativeSupersededPath = false;

        /// <summary>
        /// Cached TagsValueItem built from m_tags through the type's conversion from string; built
        /// lazily by the TagsValueItem getter and rebuilt whenever Tags changes.
        /// </summary>
        private Dravidor.Business.TagsValueItem m_tagsValueItem = null;

        #endregion

        #region Icon Property

        /// <summary>
        /// Icon lives in a plain auto-property, not behind GetProperty; this PropertyInfo is used
        /// only to raise change notifications for it.
        /// </summary>
        public static readonly PropertyInfo<CommonIcon16> IconProperty =
            RP<CommonIcon16>(p => p.Icon, Dravidor.Business.StringsBiz.Icon);

        /// <summary>
        /// Assigned in SetDocumentCollectionType, DataPortal_Create and DataPortal_Fetch; SetData
        /// does not save it, because it always comes from the collection type.
        /// </summary>
        public CommonIcon16 Icon { get; protected set; }

        #endregion

        #region New Document Collection

        public static string NewDocumentCollectionName
        {
            get
            {
                // Formats the NewObject resource pattern with the lower-cased DocumentCollection
                // text, so the result depends entirely on those two resources.
                return string.Format(Dravidor.Business.StringsBiz.NewObject, StringsCtb.DocumentCollection.ToLower());
            }
        }

        #endregion

        #region Id Property
        public static readonly PropertyInfo<Guid> IdProperty =
            RP<Guid>(p => p.Id, Dravidor.Business.StringsBiz.Id);

        private Guid m_id;

        /// <summary> Gets the Id value. </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public Guid Id
        {
            // Read-only; m_id is assigned only in DataPortal_Create, which uses a new Guid, and in
            // DataPortal_Fetch.
            get { return GetProperty(IdProperty, m_id); }
        }
        #endregion

        #region DocumentCollectionType Properties

        public static readonly PropertyInfo<Guid> DocumentCollectionTypeIdProperty =
            RP<Guid>(p => p.DocumentCollectionTypeId, StringsCtb.DocumentCollectionType);

        private Guid m_documentCollectionTypeId;

        public Guid DocumentCollectionTypeId
        {
            get { return GetProperty(DocumentCollectionTypeIdProperty, m_documentCollectionTypeId); }
            private set { SetProperty(DocumentCollectionTypeIdProperty, ref m_documentCollectionTypeId, value); }
        }

        /// <summary>
        /// Only the type id goes through SetProperty, which marks the object dirty. The name and
        /// icon are plain assignments, which is why their change notifications are raised by hand
        /// afterwards. The argument must not be null.
        /// </summary>
        public void SetDocumentCollectionType(DocumentCollectionTypeInfo documentCollectionType)
        {
            DocumentCollectionTypeId = documentCollectionType.Id;
            DocumentCollectionTypeName = documentCollectionType.Name;
            Icon = documentCollectionType.Icon;
            OnPropertyChanged(DocumentCollectionTypeNameProperty);
            OnPropertyChanged(IconProperty);
        }

        public static readonly PropertyInfo<string> DocumentCollectionTypeNameProperty =
            RP<string>(p => p.DocumentCollectionTypeName, StringsCtb.DocumentCollectionType);
        /// <summary>
        /// Display-only name of the collection type; it is not written by SetData and is reloaded
        /// from the joined type row on fetch.
        /// </summary>
        public string DocumentCollectionTypeName { get; private set; }

        #endregion

        #region Owner Properties

        /// <summary>
        /// For non-General owners the text comes from the base class and writes are silently
        /// ignored. Only General collections keep their own text in m_owner.
        /// </summary>
        public override string Owner
        {
            get
            {
                if (OwnerType != OwnerType.General)
                    return base.Owner;

                return GetProperty(OwnerProperty, m_owner);
            }
            set
            {
                if (OwnerType != OwnerType.General)
                    return;
                    
                SetProperty(OwnerProperty, ref m_owner, value);
            }
        }

        /// <summary>
        /// Returns customOwner unless it is null or empty. For example ("", "Base") gives "Base",
        /// while (" ", "Base") gives " ", because whitespace is not treated as empty.
        /// </summary>
        public static string GetOwner(string customOwner, string baseOwner)
        {
            if (!string.IsNullOrEmpty(customOwner))
                return customOwner;

            return baseOwner;
        }

        #endregion

        #region Name Property
        public static readonly PropertyInfo<string> NameProperty =
            RP<string>(p => p.Name, Dravidor.Business.StringsBiz.Name);

        /// <summary>
        /// Beyond these attributes, IsNameUniqueRule requires the name to be unique within the
        /// collection's owner scope.
        /// </summary>
        [Required]
        [StringLength(50)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }
        #endregion

        #region Folder Methods

        protected override bool IsFolderRequired
        {
            get { return true; }
        }

        /// <summary>
        /// Reads the field directly, so it gives the current name even while rules are running.
        /// </summary>
        protected override string DefaultFolderName
        {
            get { return m_name; }
        }

        #endregion

        #region Friendly Names

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.DocumentCollection; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.DocumentCollections; }
        }

        #endregion

        #region OnEntitySaved

        /// <summary>
        /// Ignores saves of any other type. Only the display name is refreshed; Icon keeps the
        /// value it was given when the type was set or loaded.
        /// </summary>
        public void OnDocumentCollectionTypeSaved(DocumentCollectionType documentCollectionType)
        {
            if (documentCollectionType.Id != m_documentCollectionTypeId)
                return;

            DocumentCollectionTypeName = documentCollectionType.Name;
            OnPropertyChanged(DocumentCollectionTypeNameProperty);
        }

        #endregion

        #region Superseded

        public static readonly PropertyInfo<FolderTypeAR> SupersededFolderTypeProperty =
            RP<FolderTypeAR>(p => p.SupersededFolderType, StringsCtb.SupersededFolderType);

        /// <summary>
        /// The setter stores the new type and notifies both derived flags, since those read the
        /// field directly. Outside a scan, switching to Absolute turns the relative text into a
        /// full path under FolderPath. Switching to any other type scans the current text with the
        /// type check bypassed, because the type has already changed by then.
        /// </summary>
        public FolderTypeAR SupersededFolderType
        {
            get { return GetProperty(SupersededFolderTypeProperty, m_supersededFolderType); }
            set 
            { 
                SetProperty(SupersededFolderTypeProperty, ref m_supersededFolderType, value);
                OnPropertyChanged(IsSupersededFolderAbsoluteProperty);
                OnPropertyChanged(IsSupersededFolderNotAbsoluteProperty); 

                // Assignments made by the scan itself must not trigger another conversion.
                if (!m_isScanningForRelativeSupersededPath)
                {
                    if (value == FolderTypeAR.Absolute)
                    {
                        if (PathDataParent != null)
                        {
                            // An empty folder stays empty; otherwise Path.Combine would turn it
                            // into FolderPath itself.
                            if (m_supersededFolder != string.Empty)
                            {
                                // The field still holds the relative text here. For example,
                                // FolderPath "D:\Coll" with folder "Old" gives "D:\Coll\Old".
                                var folderPath = System.IO.Path.Combine(FolderPath, m_supersededFolder);
                                // Uses SetProperty rather than the SupersededFolder setter. Now
                                // that the type is Absolute, that setter would start a scan that
                                // could turn the path straight back into a relative one.
                                SetProperty(SupersededFolderProperty, ref m_supersededFolder, folderPath);
                            }
                        }
                    }
                    else
                        TryScanForRelativeSupersededPath(true);
                }
            }
        }

        public static readonly PropertyInfo<bool> IsSupersededFolderAbsoluteProperty =
            RP<bool>(p => p.IsSupersededFolderAbsolute);

        public bool IsSupersededFolderAbsolute
        {
            // Reads the field rather than GetProperty, so it reflects the stored type without
            // going through property access checks.
            get { return m_supersededFolderType.IsAbsolute(); }
        }

        public static readonly PropertyInfo<bool> IsSupersededFolderNotAbsoluteProperty =
            RP<bool>(p => p.IsSupersededFolderNotAbsolute);

        public bool IsSupersededFolderNotAbsolute
        {
            get { return !m_supersededFolderType.IsAbsolute(); }
        }

        public static readonly PropertyInfo<string> SupersededFolderProperty =
            RP<string>(p => p.SupersededFolder, StringsCtb.SupersededFolder);

        /// <summary>
        /// Holds either a full path when the type is Absolute or text that is resolved against
        /// FolderPath by SupersededFolderPath.
        /// </summary>
        [Required]
		[StringLength(255)]
        public string SupersededFolder
        {
            get { return GetProperty(SupersededFolderProperty, m_supersededFolder); }
            set 
            { 
                SetProperty(SupersededFolderProperty, ref m_supersededFolder, value);
                // After an absolute path is entered, the scan tries to express it relative to
                // FolderPath. When that succeeds, both the type and the folder change on their
                // own.
                if (IsSupersededFolderAbsolute && !m_isScanningForRelativeSupersededPath)
                    TryScanForRelativeSupersededPath(false);
            }
        }

        public static readonly PropertyInfo<string> SupersededFolderPathProperty =
            RP<string>(p => p.SupersededFolderPath, StringsCtb.SupersededFolder);

        /// <summary>
        /// Computed only, never stored. An absolute folder is returned as entered; any other type
        /// is resolved through GetPath using this collection's FolderPath.
        /// </summary>
        public string SupersededFolderPath
        {
            get
            {
                if (IsSupersededFolderAbsolute)
                    return m_supersededFolder;

                return m_supersededFolderType.GetPath(m_supersededFolder, FolderPath);
            }
        }

        /// <summary>
        /// Without ignoreSupersededFolderType it does nothing unless the type is Absolute. When
        /// ScanForRelativePath reports success, its outputs are written back through the public
        /// setters while the guard is set. Any exception from the scan or the setters is swallowed,
        /// leaving whatever had already been assigned.
        /// </summary>
        public void TryScanForRelativeSupersededPath(bool ignoreSupersededFolderType = false)
        {
            if (!ignoreSupersededFolderType && 
                !IsSupersededFolderAbsolute)
            {
                return;
            }

            try
            {
                m_isScanningForRelativeSupersededPath = true;
                var folderType = m_supersededFolderType;
                var folder = m_supersededFolder;
                var result = m_supersededFolder.ScanForRelativePath(FolderPath, out folderType, out folder);

                if (result)
                {
                    SupersededFolderType = folderType;
                    SupersededFolder = folder;
                }
            }
            catch
            { }
            finally
            {
                // Clears the guard on every path, including after an exception, so later setter
                // calls convert paths again.
                m_isScanningForRelativeSupersededPath = false;
            }
        }

        public static readonly PropertyInfo<bool> SupersedeOnRevUpProperty =
            RP<bool>(p => p.SupersedeOnRevUp, StringsCtb.SupersedeOnRevUp);

        /// <summary>
        /// Defaults to true for new collections and is saved as-is by SetData.
        /// </summary>
        public bool SupersedeOnRevUp
        {
            get { return GetProperty(SupersedeOnRevUpProperty, m_supersedeOnRevUp); }
            set { SetProperty(SupersedeOnRevUpProperty, ref m_supersedeOnRevUp, value); }
        }

        #endregion

        #region Tags

        public static readonly PropertyInfo<string> TagsProperty =
            RP<string>(p => p.Tags, Dravidor.Business.StringsBiz.Tags);

        /// <summary>
        /// An equal value returns early, so no change notification or cache rebuild happens.
        /// Otherwise the text is stored, the cached TagsValueItem is replaced, and its notification
        /// is raised.
        /// </summary>
        public string Tags
        {
            get
            {
                return GetProperty(TagsProperty, m_tags);
            }
            set
            {
                if (m_tags == value)
                    return;

                SetProperty(TagsProperty, ref m_tags, value);
                m_tagsValueItem = m_tags;
                OnPropertyChanged(TagsValueItemProperty);
            }
        }

        public static readonly PropertyInfo<Dravidor.Business.TagsValueItem> TagsValueItemProperty =
            RP<Dravidor.Business.TagsValueItem>(p => p.TagsValueItem, Dravidor.Business.StringsBiz.Tags);

        /// <summary>
        /// Builds the cached item on first read; after DataPortal_Fetch, which writes m_tags
        /// directly, this is how the cache is first filled.
        /// </summary>
        public Dravidor.Business.TagsValueItem TagsValueItem
        {
            get
            {
                if (m_tagsValueItem == null)
                    m_tagsValueItem = m_tags;

                return m_tagsValueItem;
            }
        }

        #endregion

        #region Notes

        public static readonly PropertyInfo<string> NotesProperty =
            RP<string>(p => p.Notes, Dravidor.Business.StringsBiz.Notes);

        public string Notes
        {
            get { return GetProperty(NotesProperty, m_notes); }
            set { SetProperty(NotesProperty, ref m_notes, value); }
        }

        #endregion

        #region IsSelfDirty

        /// <summary>
        /// Folder counts toward self-dirtiness because its type and path are columns of this
        /// collection's own row in SetData. A folder-only change must therefore still rewrite the
        /// row in DataPortal_Update.
        /// </summary>
        public override bool IsSelfDirty
        {
            get { return base.IsSelfDirty || Folder.IsDirty; }
        }

        #endregion

        #region ToString Method

        /// <summary>
        /// Prefixes the name with the owner text when there is one. For example, owner "North" and
        /// name "Drawings" give "North Drawings", and an empty owner gives "Drawings".
        /// </summary>
        public override string ToString()
        {
            var owner = Owner;
            if (owner != string.Empty)
                return owner + " " + m_name;

            return m_name;
        }

        #endregion

        #region LoadFromProjectTemplateDocumentCollection

        /// <summary>
        /// Name goes through its setter, so rules run on it. The template's folder is applied as a
        /// relative folder only when OwnerFolder is non-empty; otherwise the folder set at creation
        /// stays.
        /// </summary>
        public void LoadFromProjectTemplateDocumentCollection(ProjectTemplateDocumentCollection template)
        {
            Name = template.Name;
            if (!string.IsNullOrEmpty(OwnerFolder))
            {
                Folder.FolderType = FolderTypeAPSJF.Relative;
                Folder.Folder = template.Folder;
            }
        }

        #endregion

        #region Permissions

        public static readonly PropertyInfo<DocumentCollectionAuthorisations> AuthorisationsProperty =
            RegisterProperty<DocumentCollectionAuthorisations>(p => p.Authorisations, StringsCtb.Authorisations, RelationshipTypes.Child);

        /// <summary>
        /// A new, empty authorisation list is created on first read if none was loaded.
        /// UpdateChildren saves it only when the field exists, so an untouched new collection saves
        /// no authorisations.
        /// </summary>
        public DocumentCollectionAuthorisations Authorisations
        {
            get
            {
                if (!FieldManager.FieldExists(AuthorisationsProperty))
                    LoadProperty(AuthorisationsProperty, DocumentCollectionAuthorisations.NewDocumentCollectionAuthorisations());

                return GetProperty(AuthorisationsProperty);
            }
        }

        /// <summary>
        /// Each Can* flag reads Authorisations, so reading one on a new object creates the empty
        /// list.
        /// </summary>
        public bool CanView
        {
            get { return Authorisations.CanView; }
        }

        public bool CanCreate
        {
            get { return Authorisations.CanCreate; }
        }

        public bool CanEdit
        {
            get { return Authorisations.CanEdit; }
        }

        public bool CanDelete
        {
            get { return Authorisations.CanDelete; }
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// The Dependency reruns Name's rules when Owner changes, because the uniqueness check for
        /// General collections compares the owner text.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            BusinessRules.AddRule(new Dependency(OwnerProperty, NameProperty));

            BusinessRules.AddRule(new OwnerRule(OwnerProperty, OwnerTypeProperty));
            BusinessRules.AddRule(new IsNameUniqueRule(NameProperty, IdProperty, OwnerTypeProperty, OwnerIdProperty, OwnerProperty));
        }

        /// <summary>
        /// Applies only to General collections and checks the target's m_owner field rather than
        /// the input value. For example, 51 characters adds a string-length error on Owner, while
        /// 50 passes.
        /// </summary>
        private class OwnerRule : BusinessRule
        {
            public OwnerRule(Csla.Core.IPropertyInfo primaryProperty, Csla.Core.IPropertyInfo typeProperty)
                : base(primaryProperty)
            {
                InputProperties.Add(primaryProperty);
                InputProperties.Add(typeProperty);
            }

            protected override void Execute(IRuleContext context)
            {
                var type = context.GetInputValue<OwnerType>(OwnerTypeProperty);
                if (type != OwnerType.General)
                    return;

                var target = (DocumentCollection) context.Target;

                if (target.m_owner.Length > OWNER_MAX_LENGTH)
                    context.AddErrorResultStringLengthRule(OwnerProperty, OWNER_MAX_LENGTH);
            }
        }

        /// <summary>
        /// The five inputs supply everything the uniqueness command needs. The id excludes this
        /// collection from the match, and the owner type with the owner id or owner text selects
        /// the scope compared.
        /// </summary>
        private class IsNameUniqueRule : BusinessRule
        {
            public IsNameUniqueRule(Csla.Core.IPropertyInfo primaryProperty, Csla.Core.IPropertyInfo idProperty, Csla.Core.IPropertyInfo typeProperty, Csla.Core.IPropertyInfo ownerIdProperty, Csla.Core.IPropertyInfo ownerProperty)
                : base(primaryProperty)
            {
                InputProperties.Add(primaryProperty);
                InputProperties.Add(idProperty);
                InputProperties.Add(typeProperty);
                InputProperties.Add(ownerIdProperty);
                InputProperties.Add(ownerProperty);

                IsAsync = true;
            }

            /// <summary>
            /// The rule is async, so it must call Complete on every path. An exception from
            /// IsNameUniqueAsync is reported as an error result, and Complete is still called,
            /// because the method is async void and the caller cannot observe the exception.
            /// </summary>
            protected async override void Execute(IRuleContext context)
            {
                try
                {
                    string name = context.GetInputValue<string>(NameProperty);
                    Guid id = context.GetInputValue<Guid>(IdProperty);
                    OwnerType type = context.GetInputValue<OwnerType>(OwnerTypeProperty);
                    Guid ownerId = context.GetInputValue<Guid>(OwnerIdProperty);
                    string owner = context.GetInputValue<string>(OwnerProperty);

                    var isNameUnique = await IsNameUniqueAsync(id, type, ownerId, owner, name);
                    if (!isNameUnique)
                        context.AddErrorResultIsNotUnique(NameProperty);
                }
                catch (Exception ex)
                {
                    context.AddErrorResult(ex.Message);
                }
                finally
                {
                    context.Complete();
                }
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Each factory wraps its owner and type in the matching Criteria constructor, and
        /// DataPortal.Create then runs DataPortal_Create with it.
        /// </summary>
        public static DocumentCollection NewGeneralDocumentCollection(Business.DocumentCollectionTypeInfo type)
        {
            var criteria = new Criteria(type);
            return DataPortal.Create<DocumentCollection>(criteria);
        }

        public static DocumentCollection NewProjectDocumentCollection(IProjectDriveInfo projectInfo, IDocumentCollectionType type)
        {
            var criteria = new Criteria(projectInfo, type);
            return DataPortal.Create<DocumentCollection>(criteria);
        }

        public static DocumentCollection NewCompanyDocumentCollection(ICompanyInfo companyInfo, IDocumentCollectionType type)
        {
            var criteria = new Criteria(companyInfo, type);
            return DataPortal.Create<DocumentCollection>(criteria);
        }

        public static DocumentCollection NewContactDocumentCollection(IContactInfo contactInfo, IDocumentCollectionType type)
        {
            var criteria = new Criteria(contactInfo, type);
            return DataPortal.Create<DocumentCollection>(criteria);
        }

        /// <summary>
        /// Runs DataPortal_Fetch, which throws when no row has this id.
        /// </summary>
        public static DocumentCollection GetDocumentCollection(Guid id)
        {
            return DataPortal.Fetch<DocumentCollection>(id);
        }

        public static async Task<DocumentCollection> GetDocumentCollectionAsync(Guid id)
        {
            return await DataPortal.FetchAsync<DocumentCollection>(id);
        }

        /// <summary>
        /// Deletes by id without loading the object first; DataPortal_Delete removes the row by
        /// primary key.
        /// </summary>
        public static void DeleteDocumentCollection(Guid id)
        {
            DataPortal.Delete<DocumentCollection>(id);
        }

        public static async Task DeleteDocumentCollectionAsync(Guid id)
        {
            await DataPortal.DeleteAsync<DocumentCollection>(id);
        }

        /// <summary>
        /// Fields are written directly, so nothing here marks the object dirty or runs rules one
        /// field at a time. The name starts as the type's name. The base Create sets up owner data
        /// and the folder from the owner info and the type's default folder.
        /// </summary>
        private void DataPortal_Create(Criteria criteria)
        {
            var documentCollectionType = criteria.Type;

            m_id = Guid.NewGuid();
            m_documentCollectionTypeId = documentCollectionType.Id;
            DocumentCollectionTypeName = documentCollectionType.Name;
            Icon = documentCollectionType.Icon;
            m_name = documentCollectionType.Name;
            Create(criteria.OwnerType, criteria.OwnerId, 
                criteria.ProjectInfo, criteria.CompanyInfo, criteria.ContactInfo,
                documentCollectionType.Folder);

            // Runs every rule once the state is complete, including the async name check, so a new
            // collection named like an existing one shows as invalid at once.
            BusinessRules.CheckRules();
        }

        /// <summary>
        /// The collection with its type, its owner's names and folders, and the grants on it.
        /// Single throws when no collection has this id.
        /// </summary>
        private void DataPortal_Fetch(Guid id)
        {
            using (var docManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = docManager.DbContext;
                // One query returns the row together with the type's and owner's details. Owner
                // kinds the collection lacks come back as null; the byte? casts allow that.
                // MapProjectDrive tests Project explicitly because a plain bool cannot be null.
                var row = ctx.DocumentCollections.Where(c => c.Id == id).Select(c => new
                {
                    DocumentCollection = c,
                    TypeName = c.DocumentCollectionType.Name,
                    TypeIcon = c.DocumentCollectionType.Icon,
                    ProjectNumber = c.Project.ProjectBase.Number,
                    ProjectName = c.Project.ProjectBase.Name,
                    ProjectInternalName = c.Project.ProjectBase.InternalName,
                    MapProjectDrive = c.Project != null && c.Project.MapProjectDrive,
                    ProjectDriveLetter = c.Project.ProjectDriveLetter,
                    ProjectFolderType = (byte?)c.Project.ProjectBase.FolderType,
                    ProjectFolder = c.Project.ProjectBase.Folder,
                    CompanyName = c.Company.Name,
                    CompanyFolderType = (byte?)c.Company.FolderType,
                    CompanyFolder = c.Company.Folder,
                    ContactSurname = c.Contact.Surname,
                    ContactFirstName = c.Contact.FirstName,
                    ContactFolderType = (byte?)c.Contact.FolderType,
                    ContactFolder = c.Contact.Folder,
                }).Single();
                var data = row.DocumentCollection;

                // Missing owner text becomes empty and missing folder types become 0 for owner
                // kinds the collection does not have; the contact names are passed through
                // unchanged.
                Fetch(data.ProjectId, data.CompanyId, data.ContactId,
                    row.ProjectNumber ?? string.Empty, row.ProjectName ?? string.Empty, row.ProjectInternalName ?? string.Empty,
                    row.CompanyName ?? string.Empty,
                    row.ContactSurname, row.ContactFirstName,
                    row.MapProjectDrive, row.ProjectDriveLetter,
                    (FolderTypeAF)(row.ProjectFolderType ?? 0), row.ProjectFolder ?? string.Empty,
                    (FolderTypeAF)(row.CompanyFolderType ?? 0), row.CompanyFolder ?? string.Empty,
                    (FolderTypeAF)(row.ContactFolderType ?? 0), row.ContactFolder ?? string.Empty,
                    (FolderTypeARF)data.FolderType, data.Folder);

                // Direct field writes keep the loaded object clean, with no dirty flags or rule
                // runs.
                m_id = data.Id;
                m_documentCollectionTypeId = data.DocumentCollectionTypeId;
                DocumentCollectionTypeName = row.TypeName;
                Icon = (CommonIcon16)row.TypeIcon;
                m_owner = data.Owner ?? string.Empty;
                m_name = data.Name;
                m_supersededFolderType = (FolderTypeAR)data.SupersededFolderType;
                m_supersededFolder = data.SupersededFolder ?? string.Empty;
                m_supersedeOnRevUp = data.SupersedeOnRevUp;
                m_tags = data.Tags ?? string.Empty;
                m_notes = data.Notes ?? string.Empty;
                m_lastChanged = data.LastChanged;

                // Authorisations are loaded ordered by role name and stored as the child list, so
                // UpdateChildren later saves them.
                var authorisations = ctx.DocumentCollectionAuthorisations.Where(a => a.DocumentCollectionId == id)
                    .OrderBy(a => a.Authorisation.Role.Name)
                    .Select(a => new DalEfDocumentCollectionAuthorisation { DocumentCollectionAuthorisation = a, Authorisation = a.Authorisation, RoleName = a.Authorisation.Role.Name })
                    .ToArray();
                LoadProperty(AuthorisationsProperty, DocumentCollectionAuthorisations.GetDocumentCollectionAuthorisations(authorisations));
            }
        }

        /// <summary>
        /// The row is saved before the children so they can refer to it. The whole save runs in one
        /// transaction scope, so a failing child save also undoes the row.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var docManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = docManager.DbContext;
                var data = new DalEf.DocumentCollection();
                SetData(data);
                ctx.DocumentCollections.Add(data);
                ctx.SaveChanges();
                m_lastChanged = data.LastChanged;
                UpdateChildren();
            }
        }

        /// <summary>
        /// The row is written only when IsSelfDirty is true, meaning its own fields or the folder
        /// changed; children are always passed on to be saved. The fresh entity carries every
        /// mapped value and is attached as modified rather than loaded first.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var docManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                if (IsSelfDirty)
                {
                    var ctx = docManager.DbContext;
                    var data = new DalEf.DocumentCollection();
                    SetData(data);
                    data.LastChanged = m_lastChanged;
                    ctx.AttachAsModified(data);
                    ctx.SaveChanges();
                    m_lastChanged = data.LastChanged;
                }
                UpdateChildren();
            }
        }

        /// <summary>
        /// Trims the owner text, name, superseded folder, tags and notes, and writes each trimmed
        /// value back to its field as well, so the object matches what is stored. Only the owner-id
        /// column matching OwnerType is set; a General collection sets none, which is how the
        /// uniqueness query recognises it.
        /// </summary>
        private void SetData(DalEf.DocumentCollection data)
        {
            if (OwnerType == OwnerType.General)
                m_owner = m_owner.Trim();
            else
                m_owner = string.Empty;

            data.Id = m_id;
            data.DocumentCollectionTypeId = m_documentCollectionTypeId;
            data.Owner = m_owner;
            data.Name = m_name = m_name.Trim();
            data.FolderType = Folder.FolderTypeByte;
            data.Folder = Folder.SiteFolderNameSLASHFolder;
            data.SupersededFolderType = (byte)m_supersededFolderType;
            data.SupersededFolder = m_supersededFolder = m_supersededFolder.Trim();
            data.SupersedeOnRevUp = m_supersedeOnRevUp;
            data.Tags = m_tags = m_tags.Trim();
            data.Notes = m_notes = m_notes.Trim();
            switch (OwnerType)
            {
                case OwnerType.Project:
                    data.ProjectId = OwnerId;
                    break;
                case OwnerType.Company:
                    data.CompanyId = OwnerId;
                    break;
                case OwnerType.Contact:
                    data.ContactId = OwnerId;
                    break;
            }
        }

        /// <summary>
        /// Authorisations are saved only if they were loaded or created, with this object passed as
        /// their parent; the folder child is always saved.
        /// </summary>
        private void UpdateChildren()
        {
            if (FieldManager.FieldExists(AuthorisationsProperty))
                DataPortal.UpdateChild(ReadProperty(AuthorisationsProperty), this);

            DataPortal.UpdateChild(ReadProperty(FolderProperty));
        }

        /// <summary>
        /// Deletes this object's own row through the same by-id path the static delete uses.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(m_id);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Guid id)
        {
            using (var docManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                docManager.DbContext.DeleteByPK<DalEf.DocumentCollection>(id);
            }
        }
        #endregion

        #region Commands

        #region GetDocumentCount
        /// <summary>
        /// Gets the total number of documents in the database matching the specified criteria.
        /// </summary>
        /// <param name="id">Identity of the document collection</param>
        public static int GetDocumentCount(Guid id)
        {
            return CommandGetDocumentCount.Execute(id);
        }

        /// <summary>
        /// Gets the total number of documents in the database matching the specified criteria.
        /// </summary>
        /// <param name="id">Identity of the document collection</param>
        public static async Task<int> GetDocumentCountAsync(Guid id)
        {
            return await CommandGetDocumentCount.ExecuteAsync(id);
        }

        /// <summary>
        /// Command that counts the Documents rows whose DocumentCollectionId equals Id; an unknown
        /// id gives 0.
        /// </summary>
        [Serializable]
        private class CommandGetDocumentCount : CslaCommandBase<CommandGetDocumentCount>
        {
            /// <summary>
            /// Identity of the document collection
            /// </summary>
            public Guid Id { get; private set; }

            /// <summary>
            /// Gets a count of the documents in the given document collection
            /// </summary>
            public int Result { get; private set; }

            private void Create(Guid id)
            {
                Id = id;
            }

            #region Static Calls

            /// <summary>
            /// The private constructor stores the id; the data portal returns the instance that ran
            /// DataPortal_Execute, and Result is read from that.
            /// </summary>
            public static int Execute(Guid id)
            {
                var cmd = new CommandGetDocumentCount(id);
                cmd = DataPortal.Execute<CommandGetDocumentCount>(cmd);
                return cmd.Result;
            }

            public static async Task<int> ExecuteAsync(Guid id)
            {
                var cmd = new CommandGetDocumentCount(id);
                cmd = await DataPortal.ExecuteAsync<CommandGetDocumentCount>(cmd);
                return cmd.Result;
            }

            private CommandGetDocumentCount(Guid id)
            {
                Create(id);
            }

            #endregion

            public CommandGetDocumentCount() { }

            protected override void DataPortal_Execute()
            {
                // Opens its own EfDbContext instead of the DbContextManager used by the load and
                // save methods, and disposes it when done.
                using (var docManager = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    this.Result = docManager.Documents.Where(d => d.DocumentCollectionId == this.Id).Count();
                }
            }
        }
        #endregion

        #region IsNameUnique

        /// <summary>
        /// Check asynchronously whether a doc collection with the same name already exists.
        /// </summary>
        /// <param name="id">DocumentCollection's ID</param>
        /// <param name="type">DocumentCollection's owner type (Project, Company, etc.)</param>
        /// <param name="ownerId">DocumentCollection's owner ID (project Id, company Id, etc.)</param>
        /// <param name="owner">DocumentCollection's owner (general document collection only otherwaise empty)</param>
        /// <param name="name">DocumentCollection's name</param>
        /// <returns>True if the name is unique</returns>
        public static async Task<bool> IsNameUniqueAsync(Guid id, OwnerType type, Guid ownerId, string owner, string name)
        {
            return await CommandIsNameUnique.ExecuteAsync(id, type, ownerId, owner, name);
        }

        [Serializable]
        private class CommandIsNameUnique : CslaCommandBase<CommandIsNameUnique>
        {
            /// <summary>
            /// Id of the doc collection
            /// </summary>
            public Guid Id { get; private set; }

            /// <summary>
            /// DocumentCollection type
            /// </summary>
            public OwnerType Type { get; private set; }

            /// <summary>
            /// Owner Id
            /// </summary>
            public Guid OwnerId { get; private set; }

            /// <summary>
            /// Owner 
            /// </summary>
            public string Owner { get; private set; }

            /// <summary>
            /// Name of the document collection to check
            /// </summary>
            public string Name { get; private set; }

            /// <summary>
            /// Result [true if unique]
            /// </summary>
            public bool Result { get; private set; }

            #region Factory Methods

            /// <summary>
            /// Owner text is kept only for General collections, matching SetData, which stores
            /// empty owner text for every other owner type.
            /// </summary>
            private void Create(Guid id, OwnerType type, Guid ownerId, string owner, string name)
            {
                Id = id;
                Type = type;
                OwnerId = ownerId;
                Name = name;
                if (type == OwnerType.General)
                    Owner = owner;
                else
                    Owner = string.Empty;
            }

            #region Static Calls

            public static async Task<bool> ExecuteAsync(Guid id, OwnerType type, Guid ownerId, string owner, string name)
            {
                var cmd = new CommandIsNameUnique(id, type, ownerId, owner, name);
                cmd = await DataPortal.ExecuteAsync<CommandIsNameUnique>(cmd);
                return cmd.Result;
            }

            private CommandIsNameUnique(Guid id, OwnerType type, Guid ownerId, string owner, string name)
            {
                Create(id, type, ownerId, owner, name);
            }

            #endregion

            #endregion

            public CommandIsNameUnique() { }

            /// <summary>
            /// Scopes the match by owner type and excludes this collection by Id, so resaving an
            /// unchanged collection passes. For example, with Type Project and owner P, any other
            /// collection with ProjectId P and the same name makes Result false. Name matching
            /// follows the database's comparison rules.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                using (var docManager = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    Result = !(docManager.DocumentCollections
                        .Where(d => (d.Id != Id)
                            && ((Type == OwnerType.Project
                            && d.ProjectId == OwnerId)
                            || (Type == OwnerType.Company
                            && d.CompanyId == OwnerId)
                            || (Type == OwnerType.Contact
                            && d.ContactId == OwnerId)
                            || (Type == OwnerType.General
                            && d.ProjectId == null
                            && d.CompanyId == null
                            && d.ContactId == null
                            && d.Owner == Owner))
                            && d.Name == Name).Any());
                }
            }
        }

        #endregion

        #endregion

        #region Criteria

        /// <summary>
        /// Each constructor records the owner type, the owner id (Guid.Empty for General) and the
        /// collection type, and keeps only the owner info object that matches.
        /// </summary>
        [Serializable]
        private class Criteria : CtOwnedBase<DocumentCollection>.CriteriaOwnedBase<Criteria>
        {
            public IDocumentCollectionType Type { get; private set; }

            /// <summary>
            /// A general document collection.
            /// </summary>
            /// <param name="type">A document collection type</param>
            public Criteria(IDocumentCollectionType type)
            {
                OwnerType = Business.OwnerType.General;
                OwnerId = Guid.Empty;
                Type = type;
            }

            /// <summary>
            /// A project document collection.
            /// </summary>
            /// <param name="projectInfo">The project info object</param>
            /// <param name="type">A document collection type</param>
            public Criteria(IProjectDriveInfo projectInfo, IDocumentCollectionType type)
            {
                OwnerType = Business.OwnerType.Project;
                OwnerId = projectInfo.Id;
                Type = type;
                ProjectInfo = projectInfo;
            }

            /// <summary>
            /// A company document collection.
            /// </summary>
            /// <param name="companyInfo">The company info object</param>
            /// <param name="type">A document collection type</param>
            public Criteria(ICompanyInfo companyInfo, IDocumentCollectionType type)
            {
                OwnerType = Business.OwnerType.Company;
                OwnerId = companyInfo.Id;
                Type = type;
                CompanyInfo = companyInfo;
            }

            /// <summary>
            /// A contact document collection.
            /// </summary>
            /// <param name="contactInfo">The contact info object</param>
            /// <param name="type">A document collection type</param>
            public Criteria(IContactInfo contactInfo, IDocumentCollectionType type)
            {
                OwnerType = Business.OwnerType.Contact;
                OwnerId = contactInfo.Id;
                Type = type;
                ContactInfo = contactInfo;
            }
        }

        #endregion
    }
}

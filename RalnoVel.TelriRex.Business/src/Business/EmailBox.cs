/*
 * Defines an email box that belongs to a project, company or contact, or stands alone as a General
 * box with a free-text owner. Each box has a required folder, a taxonomy and a list of role
 * grants. Static factory methods go through the CSLA data portal, which runs DataPortal_Create,
 * DataPortal_Fetch, DataPortal_Insert, DataPortal_Update or DataPortal_Delete on the server side.
 * A save writes the box row through SetData first and then the grant list through UpdateChildren,
 * inside one transaction scope. Business rules check the free-text owner's length and,
 * asynchronously against the database, that no other box in the same owner scope has the same
 * name. Three nested commands run read-only queries for email counts, name uniqueness and category
 * lists.
 */
namespace RalnoVel.TelriRex.Business
{
   using System;
   using System.ComponentModel.DataAnnotations;
   using Dravidor.Business;
   using Dravidor.Business.Csla;
   using System.Linq.Expressions;
   using Csla;
   using Csla.Core;
   using Csla.Rules;
   using Csla.Rules.CommonRules;
   using Csla.Data;
   using Csla.Data.EntityFrameworkCore;
   using DalEfEmailBox = RalnoVel.TelriRex.DalEf.EmailBox;
   using Dravidor.Cooperative.Business;
   using Dravidor.Data.Ef;
   using System.Linq;
   using RalnoVel.TelriRex.DalEf;

   /// <summary>
   /// Adds a name, a taxonomy, a free-text owner and role grants to what CtOwnedFolderBase
   /// provides.
   /// </summary>
   [Serializable]
   public class EmailBox : CtOwnedFolderBase<EmailBox>, IEmailBox, IHasTaxonomy
   {
      #region Business Properties

      /// <summary>
      /// Set only in DataPortal_Create or DataPortal_Fetch; Id has no setter.
      /// </summary>
      private Guid m_id;
      /// <summary>
      /// LastChanged of the row as last read from the database; DataPortal_Update sends it back
      /// with the entity and refreshes it after each save.
      /// </summary>
      private DateTime m_lastChanged;
      /// <summary>
      /// Maximum length of the free-text owner, checked by OwnerRule for General boxes only.
      /// </summary>
      private const int OWNER_MAX_LENGTH = 50;

      public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);

      [System.ComponentModel.DataObjectField(true, true)]
      public Guid Id
      {
         get { return GetProperty(IdProperty, m_id); }
      }

      /// <summary>
      /// Free-text owner, used only when OwnerType is General; SetData clears it for any other type
      /// before saving.
      /// </summary>
      private string m_owner = string.Empty;

      public override string Owner
      {
         // A box tied to a project, company or contact shows the owner supplied by base.Owner;
         // only a General box returns its own stored text.
         get { return OwnerType != OwnerType.General ? base.Owner : GetProperty(OwnerProperty, m_owner); }
         // On a non-General box, writes are dropped without error.
         set { if (OwnerType != OwnerType.General) return; SetProperty(OwnerProperty, ref m_owner, value); }
      }

      public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);

      private string m_name = string.Empty;

      /// <summary>
      /// SetData trims the name before saving, and IsNameUniqueRule checks it against the other
      /// boxes in the same owner scope.
      /// </summary>
      [Required]
      [StringLength(50)]
      public string Name
      {
         get { return GetProperty(NameProperty, m_name); }
         set { SetProperty(NameProperty, ref m_name, value); }
      }

      protected override bool IsFolderRequired
      {
         // Tells the base class that every box needs a folder.
         get { return true; }
      }

      protected override string DefaultFolderName
      {
         // The default folder name is the box name as it stands when read.
         get { return m_name; }
      }

      public static readonly PropertyInfo<string> TaxonomyProperty = RP<string>(p => p.Taxonomy, StringsBiz.Taxonomy);

      private string m_taxonomy = string.Empty;

      /// <summary>
      /// Trimmed on save; CommandGetCategories expands the stored value into taxonomy paths.
      /// </summary>
      public string Taxonomy
      {
         get { return GetProperty(TaxonomyProperty, m_taxonomy); }
         set { SetProperty(TaxonomyProperty, ref m_taxonomy, value); }
      }

      protected override string FriendlyNameSingular
      {
         get { return StringsCtb.EmailBox; }
      }

      protected override string FriendlyNamePlural
      {
         get { return StringsCtb.EmailBoxes; }
      }

      #endregion
      #region IsDirty

      public override bool IsSelfDirty
      {
         // A change to the folder alone counts as a change to the box, so DataPortal_Update
         // rewrites the row even when none of the box's own properties changed.
         get { return base.IsSelfDirty || Folder.IsDirty; }
      }

      #endregion
      #region ToString

      public override string ToString()
      {
         string owner = Owner;
         // Example: owner "Sales" and name "Inbox" give "Sales Inbox"; an empty owner gives just
         // "Inbox".
         if (owner != string.Empty) return owner + " " + m_name;
         return m_name;
      }

      #endregion
      #region Templates

      public void LoadFromProjectTemplateEmailBox(ProjectTemplateEmailBox template)
      {
         Name = template.Name;
         // The template's folder is copied as a relative folder only when OwnerFolder is
         // non-empty; otherwise only the name is taken from the template.
         if (!string.IsNullOrEmpty(OwnerFolder))
         {
            Folder.FolderType = Dravidor.Cooperative.Business.FolderTypeAPSJF.Relative;
            Folder.Folder = template.Folder;
         }
      }

      #endregion
      #region Authorisations

      /// <summary>
      /// Registered as lazy-loaded. A new box has no grant list until Authorisations is read, while
      /// DataPortal_Fetch loads the list straight away.
      /// </summary>
      public static readonly PropertyInfo<EmailBoxAuthorisations> AuthorisationsProperty = RegisterProperty<EmailBoxAuthorisations>(p => p.Authorisations, StringsCtb.Authorisations, RelationshipTypes.LazyLoad);

      public EmailBoxAuthorisations Authorisations
      {
         get
         {
            // The first read on a box without the field creates an empty list. From then on,
            // UpdateChildren saves that list as well.
            if (!FieldManager.FieldExists(AuthorisationsProperty)) LoadProperty(AuthorisationsProperty, EmailBoxAuthorisations.NewEmailBoxAuthorisations());
            return GetProperty(AuthorisationsProperty);
         }
      }

      /// <summary>
      /// These four flags read through Authorisations, so reading any of them on a new box creates
      /// the empty grant list.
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

      #region Business Rules

      protected override void AddBusinessRules()
      {
         base.AddBusinessRules();

         // When Owner changes, the rules on Name run again, so the uniqueness check uses the new
         // owner.
         BusinessRules.AddRule(new Dependency(OwnerProperty, NameProperty));
         BusinessRules.AddRule(new OwnerRule(OwnerProperty, OwnerTypeProperty));
         BusinessRules.AddRule(new IsNameUniqueRule(NameProperty, IdProperty, OwnerTypeProperty, OwnerIdProperty, OwnerProperty));
      }

      /// <summary>
      /// Checks the owner's length only for General boxes; for other types Owner comes from
      /// base.Owner and is not checked here.
      /// </summary>
      private class OwnerRule : BusinessRule
      {
         public OwnerRule(IPropertyInfo primaryProperty, IPropertyInfo typeProperty)
             : base(primaryProperty)
         {
            InputProperties.Add(primaryProperty);
            InputProperties.Add(typeProperty);
         }

         protected override void Execute(IRuleContext context)
         {
            OwnerType type = context.GetInputValue<OwnerType>(OwnerTypeProperty);
            if (type != RalnoVel.TelriRex.Business.OwnerType.General) return;

            EmailBox target = (EmailBox)context.Target;
            // Reads the backing field rather than an input value. Example: a 51-character owner
            // adds a string-length error that names 50, while exactly 50 characters passes.
            if (target.m_owner.Length > OWNER_MAX_LENGTH) context.AddErrorResultStringLengthRule(OwnerProperty, OWNER_MAX_LENGTH);
         }
      }


      /// <summary>
      /// Runs asynchronously because it queries the database through CommandIsNameUnique. The five
      /// inputs together define the owner scope and let the query exclude the box itself.
      /// </summary>
      private class IsNameUniqueRule : BusinessRule
      {
         public IsNameUniqueRule(IPropertyInfo primaryProperty, IPropertyInfo idProperty, IPropertyInfo typeProperty, IPropertyInfo ownerIdProperty, IPropertyInfo ownerProperty)
             : base(primaryProperty)
         {
            InputProperties.Add(primaryProperty);
            InputProperties.Add(idProperty);
            InputProperties.Add(typeProperty);
            InputProperties.Add(ownerIdProperty);
            InputProperties.Add(ownerProperty);

            // Marked async, so CSLA reports the rule as running until context.Complete is called.
            IsAsync = true;
         }

         /// <summary>
         /// Every path must reach context.Complete, or the async rule stays busy. An exception
         /// thrown by the query is reported as an error result before Complete is called.
         /// </summary>
         protected override async void Execute(IRuleContext context)
         {
            string name = context.GetInputValue<string>(NameProperty);
            Guid id = context.GetInputValue<Guid>(IdProperty);
            OwnerType type = context.GetInputValue<OwnerType>(OwnerTypeProperty);
            Guid ownerId = context.GetInputValue<Guid>(OwnerIdProperty);
            string owner = context.GetInputValue<string>(OwnerProperty);

            try
            {
               // Example: a Project box named "Inbox" fails when another box with a different id
               // and the same ProjectId is also named "Inbox".
               bool isNameUnique = await IsNameUniqueAsync(id, type, ownerId, owner, name);
               if (!isNameUnique) context.AddErrorResultIsNotUnique(EmailBox.NameProperty);
            }
            catch (Exception ex)
            {
               context.AddErrorResult(ex.Message);
            }

            context.Complete();
         }
      }
      #endregion

      #region Factory Methods

      public static string NewEmailBoxName
      {
         // DataPortal_Create does not use this value; it names a new box StringsBiz.Emails
         // instead.
         get { return string.Format(StringsBiz.NewObject, StringsCtb.EmailBox.ToLower()); }
      }

      public EmailBox() { }

      public static EmailBox NewGeneralEmailBox()
      {
         // The factories differ only in the owner info placed in the criteria, and
         // DataPortal_Create reads the owner type and id back from it.
         CriteriaOwned criteria = new CriteriaOwned();
         return DataPortal.Create<EmailBox>(criteria);
      }

      public static EmailBox NewProjectEmailBox(IProjectDriveInfo projectInfo)
      {
         CriteriaOwned criteria = new CriteriaOwned(projectInfo);
         return DataPortal.Create<EmailBox>(criteria);
      }

      public static EmailBox NewCompanyEmailBox(ICompanyInfo companyInfo)
      {
         CriteriaOwned criteria = new CriteriaOwned(companyInfo);
         return DataPortal.Create<EmailBox>(criteria);
      }

      public static EmailBox NewContactEmailBox(IContactInfo contactInfo)
      {
         CriteriaOwned criteria = new CriteriaOwned(contactInfo);
         return DataPortal.Create<EmailBox>(criteria);
      }

      public static EmailBox GetEmailBox(Guid id)
      {
         return DataPortal.Fetch<EmailBox>(id);
      }

      public static async System.Threading.Tasks.Task<EmailBox> GetEmailBoxAsync(Guid id)
      {
         return await DataPortal.FetchAsync<EmailBox>(id);
      }

      public static void DeleteEmailBox(Guid id)
      {
         // Runs DataPortal_Delete by id without loading the box first.
         DataPortal.Delete<EmailBox>(id);
      }

      public static async System.Threading.Tasks.Task DeleteEmailBoxAsync(Guid id)
      {
         await DataPortal.DeleteAsync<EmailBox>(id);
      }

      private void DataPortal_Create(CriteriaOwned criteria)
      {
         m_id = Guid.NewGuid();
         // A new box is named StringsBiz.Emails, not NewEmailBoxName.
         m_name = StringsBiz.Emails;
         // Passes the owner details from the criteria to the base Create, together with the
         // configured EmailBoxFolderName.
         Create(criteria.OwnerType, criteria.OwnerId, criteria.ProjectInfo, criteria.CompanyInfo, criteria.ContactInfo, Configuration.Instance.EmailBoxFolderName);
         // Rules run once at creation, so a new box reports broken rules, including the async name
         // check, before any edit.
         BusinessRules.CheckRules();
      }

      /// <summary>
      /// The box with its owner's names and folders, and the grants on it. Single throws when no
      /// box has this id.
      /// </summary>
      private void DataPortal_Fetch(Guid id)
      {
         using (var ctx = DbContextManager<EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
         {
            EfDbContext efDbContext = ctx.DbContext;
            // One query projects the box with its owner's names and folder settings. A box with no
            // project, company or contact yields nulls for those fields, and the byte? casts allow
            // for that.
            var row = efDbContext.EmailBoxes.Where(b => b.Id == id).Select(b => new
            {
               EmailBox = b,
               ProjectNumber = b.Project.ProjectBase.Number,
               ProjectName = b.Project.ProjectBase.Name,
               ProjectInternalName = b.Project.ProjectBase.InternalName,
               MapProjectDrive = b.Project != null && b.Project.MapProjectDrive,
               ProjectDriveLetter = b.Project.ProjectDriveLetter,
               ProjectFolderType = (byte?)b.Project.ProjectBase.FolderType,
               ProjectFolder = b.Project.ProjectBase.Folder,
               CompanyName = b.Company.Name,
               CompanyFolderType = (byte?)b.Company.FolderType,
               CompanyFolder = b.Company.Folder,
               ContactSurname = b.Contact.Surname,
               ContactFirstName = b.Contact.FirstName,
               ContactFolderType = (byte?)b.Contact.FolderType,
               ContactFolder = b.Contact.Folder,
            }).Single();
            DalEfEmailBox data = row.EmailBox;

            // Missing owner values become empty strings and folder type 0. Contact names are
            // passed through as read and can be null.
            Fetch(data.ProjectId, data.CompanyId, data.ContactId,
               row.ProjectNumber ?? string.Empty, row.ProjectName ?? string.Empty, row.ProjectInternalName ?? string.Empty,
               row.CompanyName ?? string.Empty,
               row.ContactSurname, row.ContactFirstName,
               row.MapProjectDrive, row.ProjectDriveLetter,
               (FolderTypeAF)(row.ProjectFolderType ?? 0), row.ProjectFolder ?? string.Empty,
               (FolderTypeAF)(row.CompanyFolderType ?? 0), row.CompanyFolder ?? string.Empty,
               (FolderTypeAF)(row.ContactFolderType ?? 0), row.ContactFolder ?? string.Empty,
               (FolderTypeARF)data.FolderType, data.Folder);

            m_id = data.Id;
            // Owner and taxonomy may be null in the row and are normalised to empty; Name is taken
            // as stored.
            m_owner = data.Owner ?? string.Empty;
            m_name = data.Name;
            m_taxonomy = data.Taxonomy ?? string.Empty;
            m_lastChanged = data.LastChanged;

            // Grants are read in a second query, sorted by role name, and each role name is
            // carried alongside so the child receives it directly.
            var authorisations = efDbContext.EmailBoxAuthorisations.Where(a => a.EmailBoxId == id)
               .OrderBy(a => a.Authorisation.Role.Name)
               .Select(a => new DalEfEmailBoxAuthorisation { EmailBoxAuthorisation = a, Authorisation = a.Authorisation, RoleName = a.Authorisation.Role.Name })
               .ToArray();
            // Because the list is loaded here, UpdateChildren saves it on every later update of a
            // fetched box.
            LoadProperty(AuthorisationsProperty, EmailBoxAuthorisations.GetEmailBoxAuthorisations(authorisations));
         }
      }

      /// <summary>
      /// The transaction scope covers both the box row and the grant rows that UpdateChildren
      /// writes after it.
      /// </summary>
      [Transactional(TransactionalTypes.TransactionScope)]
      protected override void DataPortal_Insert()
      {
         using (var ctx = DbContextManager<EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
         {
            EfDbContext efDbContext = ctx.DbContext;
            DalEfEmailBox efDalEmailBox = new DalEfEmailBox();
            // SetData also trims Owner, Name and Taxonomy on the object itself, so the object
            // matches what is stored.
            SetData(efDalEmailBox);
            efDbContext.EmailBoxes.Add(efDalEmailBox);
            efDbContext.SaveChanges();
            // LastChanged is read back from the entity after SaveChanges, so the next update sends
            // the current value.
            m_lastChanged = efDalEmailBox.LastChanged;

            // Children are saved only after the box row exists, because each grant's link row
            // stores this box's id.
            UpdateChildren();
         }
      }

      [Transactional(TransactionalTypes.TransactionScope)]
      protected override void DataPortal_Update()
      {
         using (var ctx = DbContextManager<EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
         {
            // A clean box skips the row write, but its grant list is still saved.
            if (IsSelfDirty)
            {
               EfDbContext efDbContext = ctx.DbContext;
               // The row is written from a new entity attached as modified, without reading the
               // stored row first.
               DalEfEmailBox efDalEmailBox = new DalEfEmailBox();
               SetData(efDalEmailBox);
               // SetData does not set LastChanged, so the value last read is carried over here.
               efDalEmailBox.LastChanged = m_lastChanged;
               efDbContext.AttachAsModified(efDalEmailBox);
               efDbContext.SaveChanges();
               m_lastChanged = efDalEmailBox.LastChanged;
            }

            UpdateChildren();
         }
      }

      /// <summary>
      /// Copies the object's state into a row entity. Only the foreign key that matches OwnerType
      /// is set; a General box sets none, so all three keep the new entity's defaults.
      /// </summary>
      private void SetData(DalEfEmailBox data)
      {
         m_owner = m_owner.Trim();
         // Example: a Company box with leftover owner text "x" stores an empty owner.
         m_owner = OwnerType == OwnerType.General ? m_owner : string.Empty;
         data.Id = m_id;
         data.Owner = m_owner;
         m_name = m_name.Trim();
         data.Name = m_name;
         data.FolderType = Folder.FolderTypeByte;
         data.Folder = Folder.SiteFolderNameSLASHFolder;
         m_taxonomy = m_taxonomy.Trim();
         data.Taxonomy = m_taxonomy;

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
            default:
               break;
         }
      }

      private void UpdateChildren()
      {
         // Passes this box to the list, so each new grant's Child_Insert can read its Id.
         if (FieldManager.FieldExists(AuthorisationsProperty)) DataPortal.UpdateChild(ReadProperty(AuthorisationsProperty), this);
      }

      [Transactional(TransactionalTypes.TransactionScope)]
      protected override void DataPortal_DeleteSelf()
      {
         // Deletes by the box's own id, through the same path the static delete uses.
         DataPortal_Delete(m_id);
      }

      [Transactional(TransactionalTypes.TransactionScope)]
      private void DataPortal_Delete(Guid id)
      {
         using (var ctx = DbContextManager<EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
         {
            ctx.DbContext.DeleteByPK<DalEfEmailBox>(id);
         }
      }

      public static int GetEmailCount(Guid id)
      {
         return CommandGetEmailCount.Execute(id);
      }

      public static async System.Threading.Tasks.Task<int> GetEmailCountAsync(Guid id)
      {
         return await CommandGetEmailCount.ExecuteAsync(id);
      }

      /// <summary>
      /// True when no other box in the same owner scope already has this name. The box's own id is
      /// excluded, so saving a box again with its unchanged name passes.
      /// </summary>
      public static async System.Threading.Tasks.Task<bool> IsNameUniqueAsync(Guid id, OwnerType type, Guid ownerId, string owner, string name)
      {
         return await CommandIsNameUnique.ExecuteAsync(id, type, ownerId, owner, name);
      }

      public static string[] GetAllCategories(Guid id)
      {
         return CommandGetCategories.Execute(id);
      }

      public static async System.Threading.Tasks.Task<string[]> GetAllCategoriesAsync(Guid id)
      {
         return await CommandGetCategories.ExecuteAsync(id);
      }

      #endregion
      #region Data Access

      [Serializable]
      private class CommandGetEmailCount : CslaCommandBase<CommandGetEmailCount>
      {
         #region Factory Methods

         private CommandGetEmailCount(Guid id)
         {
            Create(id);
         }

         public CommandGetEmailCount() { }

         public static int Execute(Guid id)
         {
            CommandGetEmailCount result = new CommandGetEmailCount(id);
            // The data portal returns the executed command, so the result is read from the
            // returned instance.
            result = DataPortal.Execute<CommandGetEmailCount>(result);

            return result.Result;
         }

         public static async System.Threading.Tasks.Task<int> ExecuteAsync(Guid id)
         {
            var cmd = new CommandGetEmailCount(id);
            cmd = await DataPortal.ExecuteAsync<CommandGetEmailCount>(cmd);

            return cmd.Result;
         }

         #endregion
         #region Business Properties

         public Guid Id { get; private set; }

         public int Result { get; private set; }

         #endregion
         #region Command Create Method

         private void Create(Guid id)
         {
            Id = id;
         }

         #endregion
         #region Server-Side Execute

         protected override void DataPortal_Execute()
         {
            // Opens its own context directly rather than through DbContextManager.
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
               // A box with no emails, or an id that matches no box, gives 0.
               var q = ctx.Emails.Where(e => e.EmailBoxId == Id);

               Result = q.Count();
            }
         }

         #endregion
      }

      [Serializable]
      private class CommandIsNameUnique : CslaCommandBase<CommandIsNameUnique>
      {
         #region Factory Methods

         private CommandIsNameUnique(Guid id, OwnerType type, Guid ownerId, string owner, string name)
         {
            Create(id, type, ownerId, owner, name);
         }

         public CommandIsNameUnique() { }

         public static async System.Threading.Tasks.Task<bool> ExecuteAsync(Guid id, OwnerType type, Guid ownerId, string owner, string name)
         {
            var cmd = new CommandIsNameUnique(id, type, ownerId, owner, name);
            cmd = await DataPortal.ExecuteAsync<CommandIsNameUnique>(cmd);

            return cmd.Result;
         }

         #endregion
         #region Business Properties

         public Guid Id { get; private set; }

         public OwnerType Type { get; private set; }

         public Guid OwnerId { get; private set; }

         public string Owner { get; private set; }

         public string Name { get; private set; }

         public bool Result { get; private set; }

         #endregion
         #region Command Create Method

         private void Create(Guid id, OwnerType type, Guid ownerId, string owner, string name)
         {
            Id = id;
            Type = type;
            OwnerId = ownerId;
            Name = name;
            // Owner text narrows the search only for General boxes; for other types it is blanked.
            Owner = type == OwnerType.General ? owner : string.Empty;
         }

         #endregion
         #region Server-Side Execute

         protected override void DataPortal_Execute()
         {
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
               // Looks for another box with a different id and the same name in the same scope.
               // The scope is the same project, company or contact id, or, for General, no owner
               // key at all plus the same owner text.
               var q = ctx.EmailBoxes.Where(e =>
                                                e.Id != Id &&
                                                (Type == OwnerType.Project && e.ProjectId == OwnerId ||
                                                 Type == OwnerType.Company && e.CompanyId == OwnerId ||
                                                 Type == OwnerType.Contact && e.ContactId == OwnerId ||
                                                 Type == OwnerType.General && e.ProjectId == null && e.CompanyId == null && e.ContactId == null && e.Owner == Owner) &&
                                                e.Name == Name);

               // The name counts as unique when the query finds nothing.
               Result = !q.Any();
            }
         }

         #endregion
      }

      [Serializable]
      private class CommandGetCategories : CslaCommandBase<CommandGetCategories>
      {
         #region Factory Methods

         private CommandGetCategories(Guid id)
         {
            Create(id);
         }

         public CommandGetCategories() { }

         public static string[] Execute(Guid id)
         {
            CommandGetCategories result = new CommandGetCategories(id);
            result = DataPortal.Execute<CommandGetCategories>(result);

            return result.Result;
         }

         public static async System.Threading.Tasks.Task<string[]> ExecuteAsync(Guid id)
         {
            var cmd = new CommandGetCategories(id);
            cmd = await DataPortal.ExecuteAsync<CommandGetCategories>(cmd);

            return cmd.Result;
         }

         #endregion
         #region Business Properties

         public Guid Id { get; private set; }

         public string[] Result { get; private set; }

         #endregion
         #region Command Create Method

         private void Create(Guid id)
         {
            Id = id;
         }

         #endregion
         #region Server-Side Execute

         protected override void DataPortal_Execute()
         {
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
               // First throws when no box has this id.
               string taxonomy = ctx.EmailBoxes.Where(b => b.Id == Id).Select(b => b.Taxonomy).First();
               string[] taxonomies = Dravidor.Business.IHasTaxonomyExtensions.GetTaxonomyPaths(taxonomy);

               // Each category used by this box's emails appears once.
               string[] categories = ctx.Emails.Where(e => e.EmailBoxId == Id).Select(e => e.Category).Distinct().ToArray();

               // Taxonomy paths and email categories are combined into one array by
               // SortValueItemsHelper.
               Result = SortValueItemsHelper.GetSortedValues(true, taxonomies, categories);
            }
         }

         #endregion
      }
      #endregion
   }
}

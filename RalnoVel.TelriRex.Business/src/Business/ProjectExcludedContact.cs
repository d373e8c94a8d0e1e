/*
 * An editable child business object for one excluded contact of a project. It holds the project,
 * company and contact ids, plus company and person names that are read-only and used only for
 * display. It is created or fetched from a ProjectExcludedContactDto through the CSLA data portal.
 * When saved with its owning Project, Child_Insert writes only the three ids through Entity
 * Framework, and Child_DeleteSelf removes the row by the same three ids. A nested command reads
 * the excluded contact ids of a project straight from the database, without building child
 * objects.
 */
using Csla;
using RalnoVel.TelriRex.DalEf;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;


namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// ProjectExcludedContact (editable child object).
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="ProjectExcludedContacts"/> collection.
    /// </remarks>
    [Serializable]
    public class ProjectExcludedContact : BusinessBaseMgd<ProjectExcludedContact>
    {
        /// <summary>
        /// Maintains metadata about <see cref="ProjectId"/> property.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> ProjectIdProperty = RegisterProperty<System.Guid>(p => p.ProjectId);
        /// <summary>
        /// Gets or sets the Project Id value.
        /// </summary>
        /// <value>The Project Id.</value>
        public System.Guid ProjectId
        {
            get { return GetProperty<System.Guid>(ProjectIdProperty); }
            // SetProperty checks write authorization, runs rules and marks the object dirty;
            // Child_Fetch wraps these setters in BypassPropertyChecks to skip the checks while
            // loading.
            set { SetProperty<System.Guid>(ProjectIdProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="CompanyId"/> property.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> CompanyIdProperty = RegisterProperty<System.Guid>(p => p.CompanyId);
        /// <summary>
        /// Gets or sets the Company Id value.
        /// </summary>
        /// <value>The Company Id.</value>
        public System.Guid CompanyId
        {
            get { return GetProperty<System.Guid>(CompanyIdProperty); }
            set { SetProperty<System.Guid>(CompanyIdProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="CompanyName"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CompanyNameProperty = RegisterProperty<string>(p => p.CompanyName, StringsBiz.Company);
        /// <summary>
        /// Gets the Company value.
        /// </summary>
        /// <value>The Company.</value>
        [DisplayBiz(DisplayBizAttribute.ResourceName.Company)]
        public string CompanyName
        {
            get { return ReadProperty<string>(CompanyNameProperty); }
            // The setter is private and uses LoadProperty, so setting the name neither runs rules
            // nor marks the object dirty; it is filled only from a DTO.
            private set { LoadProperty<string>(CompanyNameProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="ContactId"/> property.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> ContactIdProperty = RegisterProperty<System.Guid>(p => p.ContactId);
        /// <summary>
        /// Gets or sets the Contact Id value.
        /// </summary>
        /// <value>The Contact Id.</value>
        public System.Guid ContactId
        {
            get { return GetProperty<System.Guid>(ContactIdProperty); }
            set { SetProperty<System.Guid>(ContactIdProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Surname"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> SurnameProperty = RegisterProperty<string>(p => p.Surname, StringsBiz.Surname);
        /// <summary>
        /// Gets the Surname value.
        /// </summary>
        /// <value>The Surname.</value>
        [DisplayBiz(DisplayBizAttribute.ResourceName.Surname)]
        public string Surname
        {
            get { return ReadProperty<string>(SurnameProperty); }
            private set { LoadProperty<string>(SurnameProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="FirstName"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> FirstNameProperty = RegisterProperty<string>(p => p.FirstName, StringsBiz.FirstName);
        /// <summary>
        /// Gets the First Name value.
        /// </summary>
        /// <value>The First Name.</value>
        [DisplayBiz(DisplayBizAttribute.ResourceName.FirstName)]
        public string FirstName
        {
            get { return ReadProperty<string>(FirstNameProperty); }
            private set { LoadProperty<string>(FirstNameProperty, value); }
        }

        /// <summary>
        /// Returns the contact's full name.
        /// </summary>
        public override string ToString()
        {
            // Builds the display text from Surname and FirstName through the static helper on
            // ContactBase<Contact>.
            return ContactBase<Contact>.FormatSurnameFirstName(Surname, FirstName);
        }

        /// <summary>
        /// No rules are added here beyond those of the base class.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #region Factory Methods

        /// <summary>
        /// CreateChild runs Child_Create, and the object starts out marked as new, so saving the
        /// parent inserts it.
        /// </summary>
        internal static ProjectExcludedContact NewProjectExcludedContact(ProjectExcludedContactDto dto)
        {
            return DataPortal.CreateChild<ProjectExcludedContact>(dto);
        }

        /// <summary>
        /// FetchChild runs Child_Fetch, and the object is marked as existing and clean, so it is
        /// not inserted again on save.
        /// </summary>
        internal static ProjectExcludedContact GetProjectExcludedContact(ProjectExcludedContactDto dto)
        {
            return DataPortal.FetchChild<ProjectExcludedContact>(dto);
        }

        /// <summary>
        /// RunLocal keeps creation on the client side of the data portal. ProjectId is not copied
        /// from the DTO here; it is filled from the parent Project in Child_Insert.
        /// </summary>
        [RunLocal()]
        private void Child_Create(ProjectExcludedContactDto dto)
        {
            CompanyId = dto.CompanyId;
            CompanyName = dto.CompanyName;
            ContactId = dto.ContactId;
            Surname = dto.Surname;
            FirstName = dto.FirstName;
        }

        private void Child_Fetch(ProjectExcludedContactDto dto)
        {
            // Property checks are bypassed so that loading stored values runs no authorization or
            // rule checks.
            using (BypassPropertyChecks)
            {
                ProjectId = dto.ProjectId;
                CompanyId = dto.CompanyId;
                CompanyName = dto.CompanyName;
                ContactId = dto.ContactId;
                Surname = dto.Surname;
                FirstName = dto.FirstName;
            }
        }

        /// <summary>
        /// The data portal passes the owning Project, whose Id becomes ProjectId before the entity
        /// is built, because Child_Create leaves ProjectId empty. Only the three ids are stored;
        /// the names are display data from the DTO. DbContextManager shares one context per
        /// connection string across nested calls within the same data portal operation, and
        /// SaveChanges runs once for each inserted item.
        /// </summary>
        private void Child_Insert(Project project)
        {
            ProjectId = project.Id;
            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = ctxManager.DbContext;
                var entity = new RalnoVel.TelriRex.DalEf.ProjectExcludedContact();
                using (BypassPropertyChecks)
                {
                    entity.ProjectId = ProjectId;
                    entity.CompanyId = CompanyId;
                    entity.ContactId = ContactId;
                }
                ctx.ProjectExcludedContacts.Add(entity);
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Runs when a removed, previously saved item is deleted during the parent's save; the row
        /// is identified by the combination of ProjectId, CompanyId and ContactId.
        /// </summary>
        private void Child_DeleteSelf()
        {
            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                using (BypassPropertyChecks)
                {
                    ctxManager.DbContext.ProjectExcludedContactDelete(ProjectId, CompanyId, ContactId);
                }
            }
        }
        #endregion //Factory Methods
        #region commands
        /// <summary>
        /// Reads from the database, so unsaved additions or removals in a loaded
        /// ProjectExcludedContacts list are not reflected; a project with no rows gives an empty
        /// array.
        /// </summary>
        public static Guid[] GetExcludedContactIds(Guid projectId)
        {
            return CommandGetExcludedContactIds.Execute(projectId);
        }
        public static async Task<Guid[]> GetExcludedContactIdsAsync(Guid projectId)
        {
            return await CommandGetExcludedContactIds.ExecuteAsync(projectId);
        }

        [Serializable]
        private class CommandGetExcludedContactIds : CslaCommandBase<CommandGetExcludedContactIds>
        {
            public static Guid[] Execute(Guid projectId)
            {
                var cmd = new CommandGetExcludedContactIds(projectId);
                // The data portal may return a different instance (for example a deserialized copy
                // from a remote portal), so the result is read from the returned command, not from
                // the original.
                cmd = DataPortal.Execute(cmd);
                return cmd.ContactIds;
            }

            public static async Task<Guid[]> ExecuteAsync(Guid projectId)
            {
                var cmd = new CommandGetExcludedContactIds(projectId);
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.ContactIds;
            }

            public Guid ProjectId { get; private set; }
            public Guid[] ContactIds { get; private set; }

            private void Create(Guid projectId)
            {
                ProjectId = projectId;
            }

            /// <summary>
            /// Used only by the static Execute methods to set the project to query.
            /// </summary>
            private CommandGetExcludedContactIds(Guid projectId)
            {
                Create(projectId);
            }

            /// <summary>
            /// The data portal and serializer need a public parameterless constructor to create the
            /// command.
            /// </summary>
            public CommandGetExcludedContactIds() { }

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // The query has no Distinct, so a contact stored under two companies of the
                    // same project appears twice in the array.
                    ContactIds = ctx.ProjectExcludedContacts.Where(c => c.ProjectId == ProjectId).Select(c => c.ContactId).ToArray();
                }
            }
        }
        #endregion //commands
        #region Misc
        /// <summary>
        /// Gets the display name of a single excluded contact.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            // Both friendly names come from the StringsCtb resources.
            get { return StringsCtb.ProjectExcludedContact; }
        }

        /// <summary>
        /// Gets the display name of several excluded contacts.
        /// </summary>
        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.ProjectExcludedContacts; }
        }
        #endregion
    }
}

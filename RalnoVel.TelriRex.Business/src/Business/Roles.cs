/*
 * Edits the full set of roles as one list, fetched in name order and saved in a single
 * transaction. Fetch turns each row into a Role child. On save, DataPortal_Update shares one EF
 * context and passes it to each child's Child_Insert, Child_Update or Child_DeleteSelf. Each child
 * writes a freshly built DalEf.Role from NewData, which also trims the object's own name and
 * notes.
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
    /// The roles that operators have and that authorisations are granted to, edited together.
    /// </summary>
    [Serializable]
    public class Roles : CoreBusinessListBase<Roles, Role>
    {
        public static async Task<Roles> GetRolesAsync()
        {
            return await DataPortal.FetchAsync<Roles>();
        }

        private void DataPortal_Fetch()
        {
            RaiseListChangedEvents = false;
            // GetManager hands out a shared, reference-counted context for this connection string,
            // and disposing the manager releases that reference.
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                foreach (var data in manager.DbContext.Roles.OrderBy(r => r.Name).ToArray())
                    Add(DataPortal.FetchChild<Role>(data));
            }
            // Events are switched back on only after every child has been added.
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Each child calls SaveChanges on its own, so the scope is what makes all inserts, updates
        /// and deletes of one save commit or roll back together.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // The list's Child_Update passes this context to the data method of each child.
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                Child_Update(manager.DbContext);
        }
    }

    /// <summary>
    /// A role, by name, with notes.
    /// </summary>
    [Serializable]
    public class Role : IdBusinessBase<Role>, IRole
    {
        private string m_name = string.Empty;
        private string m_notes = string.Empty;

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        /// <summary>
        /// These annotations act as validation rules: a role whose name is empty or longer than 255
        /// characters is not valid.
        /// </summary>
        [Required]
        [StringLength(255)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }

        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
        public string Notes
        {
            get { return GetProperty(NotesProperty, m_notes); }
            set { SetProperty(NotesProperty, ref m_notes, value); }
        }

        public override string ToString()
        {
            return m_name;
        }

        protected override string FriendlyNameSingular => StringsCtb.Role;
        protected override string FriendlyNamePlural => StringsCtb.Roles;

        #region Data Access

        private void Child_Fetch(DalEf.Role data)
        {
            m_id = data.Id;
            m_name = data.Name;
            // Notes may be null here when the column is null; NewData treats null as empty when
            // saving.
            m_notes = data.Notes;
        }

        private void Child_Insert(EfDbContext context)
        {
            // The new entity carries the id already held in m_id.
            context.Roles.Add(NewData());
            context.SaveChanges();
        }

        private void Child_Update(EfDbContext context)
        {
            // The row is written from a new entity built by NewData, not from one tracked by the
            // context.
            context.AttachAsModified(NewData());
            context.SaveChanges();
        }

        private void Child_DeleteSelf(EfDbContext context)
        {
            context.DeleteByPK<DalEf.Role>(m_id);
        }

        private DalEf.Role NewData()
        {
            // The trimmed values are written back to the fields as well as to the entity. For
            // example, a name of "  Admin " is saved as "Admin", and the object afterwards holds
            // "Admin" too. These field assignments bypass SetProperty.
            return new DalEf.Role
            {
                Id = m_id,
                Name = m_name = m_name.Trim(),
                Notes = m_notes = (m_notes ?? string.Empty).Trim(),
            };
        }

        #endregion
    }
}

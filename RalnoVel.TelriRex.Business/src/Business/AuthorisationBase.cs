/*
 * Holds one role's four permission flags (view, create, edit, delete) as a CSLA child object and
 * moves them to and from an Authorisation row. A derived class creates it with Child_Create or
 * loads it with Fetch, then saves it through Insert or Update on a context the caller supplies.
 * Child_DeleteSelf opens a context of its own. Id and role are fixed once set; only the flags have
 * setters.
 */
using System;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// One role's permissions on an owner (project, document collection or email box), stored as
    /// an Authorisation row. The derived child writes the row that links it to its owner; deleting
    /// the row removes that link too (cascade).
    /// </summary>
    [Serializable]
    public abstract class AuthorisationBase<T> : CoreBusinessBase<T>, IAuthorisation
        where T : AuthorisationBase<T>
    {
        #region Properties

        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id);
        public static readonly PropertyInfo<Guid> RoleIdProperty = RP<Guid>(p => p.RoleId);
        /// <summary>
        /// RoleName's registration also passes StringsCtb.Role as its display name.
        /// </summary>
        public static readonly PropertyInfo<string> RoleNameProperty = RP<string>(p => p.RoleName, StringsCtb.Role);
        public static readonly PropertyInfo<bool> CanViewProperty = RP<bool>(p => p.CanView);
        public static readonly PropertyInfo<bool> CanCreateProperty = RP<bool>(p => p.CanCreate);
        public static readonly PropertyInfo<bool> CanEditProperty = RP<bool>(p => p.CanEdit);
        public static readonly PropertyInfo<bool> CanDeleteProperty = RP<bool>(p => p.CanDelete);

        private Guid m_id;
        /// <summary>
        /// The row's LastChanged as last read or saved: Fetch stores it, Update sends it back with
        /// the row, and both Insert and Update take the value after SaveChanges.
        /// </summary>
        private DateTime m_lastChanged;
        private Guid m_roleId;
        /// <summary>
        /// Starts empty, so ToString and RoleName give empty rather than null before a fetch.
        /// </summary>
        private string m_roleName = string.Empty;
        private bool m_canView;
        private bool m_canCreate;
        private bool m_canEdit;
        private bool m_canDelete;

        public Guid Id
        {
            get { return GetProperty(IdProperty, m_id); }
        }

        public Guid RoleId
        {
            get { return GetProperty(RoleIdProperty, m_roleId); }
        }

        public string RoleName
        {
            get { return GetProperty(RoleNameProperty, m_roleName); }
        }

        public bool CanView
        {
            get { return GetProperty(CanViewProperty, m_canView); }
            set { SetProperty(CanViewProperty, ref m_canView, value); }
        }

        public bool CanCreate
        {
            get { return GetProperty(CanCreateProperty, m_canCreate); }
            set { SetProperty(CanCreateProperty, ref m_canCreate, value); }
        }

        public bool CanEdit
        {
            get { return GetProperty(CanEditProperty, m_canEdit); }
            set { SetProperty(CanEditProperty, ref m_canEdit, value); }
        }

        public bool CanDelete
        {
            get { return GetProperty(CanDeleteProperty, m_canDelete); }
            set { SetProperty(CanDeleteProperty, ref m_canDelete, value); }
        }

        public override string ToString()
        {
            return m_roleName;
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.Authorisations; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.Authorisations; }
        }

        #endregion
        #region Data Access

        /// <summary>
        /// A new grant for the role allows viewing only, until the other flags are ticked.
        /// </summary>
        protected void Child_Create(IRole role)
        {
            // A fresh Guid is the row key from the start, before anything is saved.
            m_id = Guid.NewGuid();
            m_roleId = role.Id;
            m_roleName = role.Name;
            m_canView = true;
            // Rules are checked after the fields are written directly, since direct field writes
            // bypass SetProperty.
            BusinessRules.CheckRules();
        }

        protected void Fetch(Authorisation data, string roleName)
        {
            m_id = data.Id;
            m_lastChanged = data.LastChanged;
            m_roleId = data.RoleId;
            // The role name is not stored on the Authorisation row; the caller passes it, and null
            // becomes empty.
            m_roleName = roleName ?? string.Empty;
            m_canView = data.CanView;
            m_canCreate = data.CanCreate;
            m_canEdit = data.CanEdit;
            m_canDelete = data.CanDelete;
        }

        /// <summary>
        /// Writes the Authorisation row, so Id can be used by the link row the caller adds next.
        /// </summary>
        protected void Insert(EfDbContext ctx)
        {
            var data = new Authorisation();
            SetData(data);
            ctx.Authorisations.Add(data);
            // Saved at once rather than with the caller's later changes, so the row exists before
            // the link row; LastChanged is read back from the saved entity.
            ctx.SaveChanges();
            m_lastChanged = data.LastChanged;
        }

        protected void Update(EfDbContext ctx)
        {
            // Nothing is written when this object's own flags have not changed.
            if (!IsSelfDirty)
                return;
            // A new entity with the same key is attached as modified instead of being loaded
            // first; it carries the LastChanged last read.
            var data = new Authorisation();
            SetData(data);
            data.LastChanged = m_lastChanged;
            ctx.AttachAsModified(data);
            ctx.SaveChanges();
            m_lastChanged = data.LastChanged;
        }

        private void SetData(Authorisation data)
        {
            // Writes every column but LastChanged, which Update sets separately and Insert leaves
            // unset.
            data.Id = m_id;
            data.RoleId = m_roleId;
            data.CanView = m_canView;
            data.CanCreate = m_canCreate;
            data.CanEdit = m_canEdit;
            data.CanDelete = m_canDelete;
        }

        private void Child_DeleteSelf(object parent)
        {
            // Uses its own context from the connection string rather than one from the parent, and
            // deletes by key alone.
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                ctx.DbContext.DeleteByPK<Authorisation>(m_id);
            }
        }

        #endregion
    }
}

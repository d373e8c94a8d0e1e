using System;
using System.Linq;
using Csla;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Roles (editable child list).<br />
    /// This is a generated <see cref="OperatorRoles"/> business object.
    /// </summary>
    [Serializable]
    public class OperatorRoles : CoreBusinessListBase<OperatorRoles, OperatorRole>
    {
        #region Business Methods


        /// <summary>
        /// Gets the parent Operator instance.
        /// </summary>
        /// <value>The the parent Operator instance.</value>
        public Operator Operator { get { return Parent as Operator; } }

        /// <summary>
        /// Adds the specified role if it is not yet in the list.
        /// </summary>
        /// <param name="role">The role to add.</param>
        public void Add(IRole role)
        {
            // Role ids are kept unique. A role that is already present is ignored rather than
            // added twice.
            if (Contains(role)) return;

            var item = OperatorRole.NewOperatorRole(role);
            Add(item);
        }

        /// <summary>
        /// Gets the <see cref="OperatorRole"/> with the specified role id.
        /// </summary>
        /// <param name="roleId">Role id.</param>
        /// <returns><see cref="OperatorRole"/>, null if id is not found.</returns>
        public OperatorRole GetOperatorRole(Guid roleId)
        {
            // Roles are matched by Id only, so two roles with the same Name but different Ids are
            // both kept.
            foreach (var operatorRole in this)
                if (operatorRole.RoleId == roleId) return operatorRole;

            return null;
        }

        /// <summary>
        /// Gets an array of <see cref="OperatorRole"/>' Ids.
        /// </summary>
        /// <returns>Array containing all <see cref="Guid"/> Ids.</returns>
        public Guid[] GetRoleIds()
        {
            return this.Select(a => a.RoleId).ToArray();
        }

        /// <summary>
        /// Removes the <see cref="OperatorRole"/> with the specified role id.
        /// </summary>
        /// <param name="roleId">The role id.</param>
        public void Remove(Guid roleId)
        {
            // The loop runs from the end and stops at the first match, so only one entry is
            // removed. A missing id leaves the list unchanged.
            for (var index = Count - 1; index >= 0; index--)
            {
                var operatorRole = this[index];
                if (operatorRole.RoleId != roleId) continue;

                // In a CSLA editable list, a removed child that is not new is kept for deletion,
                // and its Child_DeleteSelf runs on the next save.
                RemoveAt(index);
                break;
            }
        }

        /// <summary>
        /// Gets a value indicating whether <see cref="OperatorRole"/> for the given role exists.
        /// </summary>
        /// <param name="role">Role to check.</param>
        /// <returns>True if <see cref="OperatorRole"/> exists; otherwise False.</returns>
        public bool Contains(IRole role) { return GetOperatorRole(role.Id) != null; }

        /// <summary>
        /// Gets <see cref="String"/> array of <see cref="OperatorRole"/>s.
        /// </summary>
        /// <returns>Returns all names of <see cref="OperatorRoles"/>, sorted.</returns>
        public string[] GetNames() { return this.Select(r => r.Name).OrderBy(r => r).ToArray(); }

        #endregion

        #region Factory Methods
        /// <summary>
        /// Factory method. Creates a new <see cref="OperatorRoles"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="OperatorRoles"/> collection.</returns>
        internal static OperatorRoles NewOperatorRoles()
        {
            return DataPortal.CreateChild<OperatorRoles>();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="OperatorRoles" /> collection, based on given data.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="OperatorRoles" /> collection.</returns>
        internal static OperatorRoles GetOperatorRoles(OperatorRoleData[] data)  { return DataPortal.FetchChild<OperatorRoles>((object)data);  }
        #endregion

        #region Data Access
        /// <summary>
        /// A null array leaves the list empty. Change events are turned off during the bulk load so
        /// bound controls are refreshed once, not once per role.
        /// </summary>
        private void Child_Fetch(OperatorRoleData[] data)
        {
            if (data == null) return;
            RaiseListChangedEvents = false;
            foreach (var child in data)
            {
                var operatorRole = OperatorRole.GetOperatorRole(child);
                // base.Add is used, not Add(IRole), because fetched rows need no duplicate check
                // or new-child creation.
                base.Add(operatorRole);
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}

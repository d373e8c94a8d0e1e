using System;
using System.Linq;
using Csla;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public abstract class AuthorisationsBase<T, C> : CoreBusinessListBase<T, C>, IAuthorisations, IAuthorisationCanCreate, IAuthorisationCanDelete
        where T : CoreBusinessListBase<T, C>
        where C : AuthorisationBase<C>, IAuthorisation
    {
        public abstract C AddNew(IRole role);

        /// <summary>
        /// Explicit interface form lets callers holding only IAuthorisations add a grant through
        /// the typed abstract AddNew.
        /// </summary>
        IAuthorisation IAuthorisations.AddNew(IRole role)
        {
            IAuthorisation result = AddNew(role);
            return result;
        }

        public Guid[] GetRoleIds()
        {
            return this.Select(a => a.RoleId).ToArray();
        }

        public bool Remove(Guid roleId)
        {
            // Scans from the end so RemoveAt does not shift unvisited items; only the last grant
            // for the role is removed, leaving any earlier duplicates.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                C item = this[i];
                if (item.RoleId == roleId)
                {
                    RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        public bool Remove(IAuthorisation authorisation)
        {
            // A grant of a different concrete type cannot belong to this list, so it is reported
            // as not removed instead of throwing.
            C item = authorisation as C;
            if (item == null)
                return false;
            return base.Remove(item);
        }

        public C GetAuthorisation(Guid id)
        {
            foreach (C authorisation in this)
            {
                if (authorisation.Id == id)
                    return authorisation;
            }
            return null;
        }

        /// <summary>
        /// Returns the first grant for the role, or null when none exists; later duplicates are
        /// never consulted by the Check methods.
        /// </summary>
        public C GetByRole(Guid id)
        {
            foreach (C authorisation in this)
            {
                if (authorisation.RoleId == id)
                    return authorisation;
            }
            return null;
        }

        /// <summary>
        /// Returns True if the specified role has the CanView flag.
        /// Returns False if the specified role does not have the CanView flag,
        /// or the role is not listed.
        /// </summary>
        public bool CheckCanView(Guid roleId)
        {
            C authorisation = GetByRole(roleId);
            if (authorisation == null)
                return false;
            return authorisation.CanView;
        }

        /// <summary>
        /// Returns True if any of the specified roles has the CanView flag.
        /// Returns False if none of the specified roles have the CanView flag,
        /// or the any of the specified roles are not listed.
        /// </summary>
        public bool CheckCanView(Guid[] roleIds)
        {
            // Any single role with the flag is enough; an empty array yields false.
            foreach (Guid roleId in roleIds)
            {
                if (CheckCanView(roleId))
                    return true;
            }
            return false;
        }

        public bool CanView
        {
            get 
            {
                // No current operator means no access; administrators bypass the grants entirely,
                // so the list is never read for them.
                OperatorIdentity operatorIdentity = OperatorIdentity.Current;
                if (operatorIdentity == null)
                    return false;
                if (operatorIdentity.IsAdministrator)
                    return true;
                Guid[] roleIds = operatorIdentity.RoleIds;
                return CheckCanView(roleIds);
            }
        }

        /// <summary>
        /// Returns True if the specified role has the CanCreate flag.
        /// Returns False if the specified role does not have the CanCreate flag,
        /// or the role is not listed.
        /// </summary>
        public bool CheckCanCreate(Guid roleId)
        {
            // An empty list means no grants are configured, so creation is open to every role;
            // with any grant present, a role without a grant is refused.
            if (Count == 0)
                return true;
            C authorisation = GetByRole(roleId);
            if (authorisation == null)
                return false;
            return authorisation.CanCreate;
        }

        /// <summary>
        /// Returns True if any of the specified roles has the CanCreate flag.
        /// Returns False if none of the specified roles have the CanCreate flag,
        /// or the any of the specified roles are not listed.
        /// </summary>
        public bool CheckCanCreate(Guid[] roleIds)
        {
            if (Count == 0)
                return true;
            foreach (Guid roleId in roleIds)
            {
                if (CheckCanCreate(roleId))
                    return true;
            }
            return false;
        }

        public bool CanCreate
        {
            get
            {
                OperatorIdentity operatorIdentity = OperatorIdentity.Current;
                if (operatorIdentity == null)
                    return false;
                if (operatorIdentity.IsAdministrator)
                    return true;
                Guid[] roleIds = operatorIdentity.RoleIds;
                return CheckCanCreate(roleIds);
            }
        }

        public bool CheckCanEdit(Guid roleId)
        {
            C authorisation = GetByRole(roleId);
            if (authorisation == null)
                return false;
            return authorisation.CanEdit;
        }

        public bool CheckCanEdit(Guid[] roleIds)
        {
            // Only the role-array check treats an empty list as open: editing is allowed when no
            // grants exist, while CheckCanEdit(Guid) alone returns false for an unlisted role.
            if (Count == 0)
                return true;
            foreach (Guid roleId in roleIds)
            {
                if (CheckCanEdit(roleId))
                    return true;
            }
            return false;
        }

        public bool CanEdit
        {
            get
            {
                OperatorIdentity operatorIdentity = OperatorIdentity.Current;
                if (operatorIdentity == null)
                    return false;
                if (operatorIdentity.IsAdministrator)
                    return true;
                Guid[] roleIds = operatorIdentity.RoleIds;
                return CheckCanEdit(roleIds);
            }
        }

        public bool CheckCanDelete(Guid roleId)
        {
            C authorisation = GetByRole(roleId);
            if (authorisation == null)
                return false;
            return authorisation.CanDelete;
        }

        /// <summary>
        /// Unlike create and edit, an empty list grants no delete rights here; only administrators
        /// can delete then.
        /// </summary>
        public bool CheckCanDelete(Guid[] roleIds)
        {
            foreach (Guid roleId in roleIds)
            {
                if (CheckCanDelete(roleId))
                    return true;
            }
            return false;
        }

        public bool CanDelete
        {
            get
            {
                OperatorIdentity operatorIdentity = OperatorIdentity.Current;
                if (operatorIdentity == null)
                    return false;
                if (operatorIdentity.IsAdministrator)
                    return true;
                Guid[] roleIds = operatorIdentity.RoleIds;
                return CheckCanDelete(roleIds);
            }
        }
    }
}

/*
 * Role-keyed authorisation set: add one entry per role, remove by role id or entry, and list role
 * ids.
 */
namespace RalnoVel.TelriRex.Business {
    using System;

    public interface IAuthorisations : IAuthorisationCanCreate, IAuthorisationCanDelete {
        IAuthorisation AddNew(IRole role);
        bool Remove(Guid roleId);
        bool Remove(IAuthorisation authorisation);
        Guid[] GetRoleIds();
    }
}

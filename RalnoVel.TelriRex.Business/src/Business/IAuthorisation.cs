/*
 * Per-role permission record: a fixed role id and name, plus editable view, create, edit and
 * delete flags.
 */
namespace RalnoVel.TelriRex.Business {
    using System;
    using Dravidor.Business;

    public interface IAuthorisation : IHasId {
        Guid RoleId { get; }
        string RoleName { get; }
        bool CanView { get; set; }
        bool CanCreate { get; set; }
        bool CanEdit { get; set; }
        bool CanDelete { get; set; }
    }
}

/*
 * Read-only delete permission flag, shared by authorisation sets and document collections.
 */
namespace RalnoVel.TelriRex.Business {
    public interface IAuthorisationCanDelete {
        bool CanDelete { get; }
    }
}

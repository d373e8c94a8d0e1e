/*
 * Read-only create permission flag, shared by authorisation sets and document collections.
 */
namespace RalnoVel.TelriRex.Business {
    public interface IAuthorisationCanCreate {
        bool CanCreate { get; }
    }
}

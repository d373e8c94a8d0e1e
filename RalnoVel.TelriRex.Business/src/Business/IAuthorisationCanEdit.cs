/*
 * Exposes a read-only edit permission flag with no setter for consumers.
 */
namespace RalnoVel.TelriRex.Business {
    public interface IAuthorisationCanEdit {
        bool CanEdit { get; }
    }
}

/*
 * Read-only Notes string; ISetNotes redeclares it with a setter.
 */
namespace Dravidor.Business {
    public interface IHasNotes {
        string Notes { get; }
    }
}

/*
 * Redeclares Notes with new so it gains a setter over IHasNotes.
 */
namespace Dravidor.Business {
    public interface ISetNotes : IHasNotes {
        new string Notes { get; set; }
    }
}

/*
 * Redeclares IsArchived with new so it gains a setter over IHasIsArchived.
 */
namespace Dravidor.Business {
    public interface ISetIsArchived : IHasIsArchived {
        new bool IsArchived { get; set; }
    }
}

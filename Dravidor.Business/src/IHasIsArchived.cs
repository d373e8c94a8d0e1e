/*
 * Read-only archived flag; ISetIsArchived redeclares it with a setter.
 */
namespace Dravidor.Business {
    public interface IHasIsArchived {
        bool IsArchived { get; }
    }
}

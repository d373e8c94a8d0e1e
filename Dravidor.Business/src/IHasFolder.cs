/*
 * Read-only Folder string exposed by an implementing object.
 */
namespace Dravidor.Business {
    public interface IHasFolder {
        string Folder { get; }
    }
}

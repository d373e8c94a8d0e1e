/*
 * Read-only file path string exposed by an implementing object.
 */
namespace Dravidor.Business {
    public interface IHasFilePath {
        string FilePath { get; }
    }
}

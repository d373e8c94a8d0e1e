/*
 * Read-only Name string; ISetName redeclares it with a setter.
 */
namespace Dravidor.Business {
    public interface IHasName {
        string Name { get; }
    }
}

/*
 * Read-only string Code; ISetCode redeclares it with a setter.
 */
namespace Dravidor.Business {
    public interface IHasCode {
        string Code { get; }
    }
}

/*
 * Exposes a single untyped, read-only Value of any kind.
 */
namespace Dravidor.Business {
    public interface IHasValue {
        object Value { get; }
    }
}

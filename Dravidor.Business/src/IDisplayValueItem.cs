/*
 * Item pairing read-only display text with an untyped underlying value.
 */
namespace Dravidor.Business {
    public interface IDisplayValueItem {
        string Display { get; }
        object Value { get; }
    }
}

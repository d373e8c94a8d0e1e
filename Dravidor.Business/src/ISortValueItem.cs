/*
 * Untyped view of an item and its string sort key, which SortValueItemBase implements.
 */
namespace Dravidor.Business {
    public interface ISortValueItem {
        object Value { get; }
        string SortValue { get; }
    }
}

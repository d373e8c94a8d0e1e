/*
 * Read-only access to Category, CategoryOrNone, CategoryPath and CategorySort for an item.
 */
namespace Dravidor.Business {
    public interface IHasCategory {
        string Category { get; }
        string CategoryOrNone { get; }
        string CategoryPath { get; }
        CategorySort CategorySort { get; }
    }
}

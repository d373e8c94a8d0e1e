/*
 * Holds a string equal to the name of the IHasCategory.CategoryPath property.
 */
namespace Dravidor.Business {
    public static class IHasCategoryExtensions {
        public const string CATEGORY_PATH = "CategoryPath";
    }
}

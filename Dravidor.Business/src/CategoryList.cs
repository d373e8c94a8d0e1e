using System.Collections;
using System.Collections.Generic;

namespace Dravidor.Business
{
    /// <summary>
    /// The items of a list that have a category.
    /// </summary>
    public class CategoryList : List<IHasCategory>, ICategoryList
    {
        /// <summary>
        /// Takes the items that are IHasCategory and skips the others.
        /// </summary>
        public static CategoryList ToCategoryList(IEnumerable list)
        {
            var categoryList = new CategoryList();
            if (list != null)
                foreach (object item in list)
                {
                    var hasCategory = item as IHasCategory;
                    if (hasCategory != null)
                        categoryList.Add(hasCategory);
                }
            return categoryList;
        }

        /// <summary>
        /// Each category path once, in the order first met; items without a path are skipped.
        /// </summary>
        public string[] GetDistinctCategoryPaths()
        {
            var paths = new List<string>();
            var seen = new HashSet<string>();
            foreach (IHasCategory item in this)
            {
                string path = item.CategoryPath;
                if (string.IsNullOrEmpty(path))
                    continue;
                if (seen.Add(path))
                    paths.Add(path);
            }
            return paths.ToArray();
        }

        IEnumerator<IHasCategory> ICategoryList.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

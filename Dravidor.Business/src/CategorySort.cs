using System;

namespace Dravidor.Business
{
    /// <summary>
    /// Sorts by category first, then by any further values given, e.g. the number of the item.
    /// </summary>
    [Serializable]
    public class CategorySort : MultiValueSortItem
    {
        public CategorySort(string category)
            : base(category.ToStringEmpty().Trim())
        {
        }

        public CategorySort(string category, IComparable sortValue)
            : base(category.ToStringEmpty().Trim(), sortValue)
        {
        }

        public CategorySort(string category, params IComparable[] sortValues)
            : base(category.ToStringEmpty().Trim(), sortValues ?? new IComparable[0])
        {
        }

        public string Category { get { return (string)Value; } }

        /// <summary>
        /// See CategoryHelper.GetCategoryPath.
        /// </summary>
        public string CategoryPath { get { return CategoryHelper.GetCategoryPath(Category); } }
    }
}

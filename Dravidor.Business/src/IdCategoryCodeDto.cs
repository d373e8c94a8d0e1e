using System;

namespace Dravidor.Business
{
    /// <summary>
    /// DTO with Id, Category, Code.
    /// </summary>
    [Serializable] // For JS.
    public class IdCategoryCodeDto : IdCodeDto, IHasIdCategoryCode
    {
        /// <summary>
        /// Category.
        /// </summary>
        public string Category { get; set; } = string.Empty;

        /// <summary>
        /// Category (or None).
        /// </summary>
        string IHasCategory.CategoryOrNone
        {
            get
            {
                // The explicit interface members compute from Category on every read and store
                // nothing themselves.
                return CategoryHelper.GetCategoryOrNone(Category);
            }
        }

        /// <summary>
        /// Path of Category.
        /// </summary>
        string IHasCategory.CategoryPath
        {
            get
            {
                // The path is derived through CategoryHelper, so it always tracks the current
                // Category.
                return CategoryHelper.GetCategoryPath(Category);
            }
        }

        /// <summary>
        /// Sort order for Category.
        /// </summary>
        CategorySort IHasCategory.CategorySort
        {
            get
            {
                // A new CategorySort is built on each access from the current Category.
                return new CategorySort(this.Category);
            }
        }
    }
}

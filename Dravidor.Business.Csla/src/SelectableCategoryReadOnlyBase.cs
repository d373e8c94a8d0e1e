using Csla;
using Csla.Core;
using Csla.Serialization;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace Dravidor.Business.Csla
{
    /// <summary>
    /// Implements Category and SelectableItem patterns to provide readonly
    /// objects with a user-defined name, category and sort.
    /// </summary>
    /// <remarks>
    /// You can get the Category using the Category property.
    /// You can keep multiple object instances (for example, in a list box)
    /// synchronized using the CategorySort property.
    /// You can get a represtation of the item suitable for a TreeView control using the CategoryTree property.
    /// </remarks>
    /// <typeparam name="T">Type of the actual business object being defined.</typeparam>
    [Serializable]
    public abstract class SelectableCategoryReadOnlyBase<T>
        : SelectableReadOnlyBase<T>, IHasCategory
        where T : SelectableCategoryReadOnlyBase<T>
    {
        /// <summary>
        /// Maintains metadata about <see cref="Category"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryProperty = RP<string>(p => p.Category, StringsBiz.Category);
        /// <summary>
        /// Maintains metadata about <see cref="CategoryOrNone"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryOrNoneProperty = RP<string>(p => p.CategoryOrNone, StringsBiz.Category);

        /// <summary>
        /// Maintains metadata about <see cref="CategoryPath"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryPathProperty = RP<string>(p => p.CategoryPath, StringsBiz.Category);

        /// <summary>
        /// Maintains metadata about <see cref="CategorySort"/> property.
        /// </summary>
        public static readonly PropertyInfo<CategorySort> CategorySortProperty = RP<CategorySort>(p => p.CategorySort, StringsBiz.Category);

        /// <summary>
        /// Maintains metadata about <see cref="CategoryTree"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryTreeProperty = RP<string>(p => p.CategoryTree, StringsBiz.Category);

        /// <summary>
        /// Category of the object.
        /// </summary>
        public string Category { get; private set; }

        /// <summary>
        /// <see cref="Category"/> or <see cref="StringsBiz.None"/>.
        /// </summary>
        public string CategoryOrNone { get; private set; }

        /// <summary>
        /// Complete Category Path.
        /// </summary>
        public string CategoryPath { get; private set; }

        /// <summary>
        /// Sort-based reference.
        /// </summary>
        public CategorySort CategorySort { get; private set; }

        /// <summary>
        /// Category-based tree reference.
        /// </summary>
        public string CategoryTree { get; private set; }

        /// <summary>
        /// Sets the category values and properties from its category string.
        /// </summary>
        /// <param name="category">String.</param>
        /// <param name="argsSort">Additional arguments for sort property.</param>
        protected void SetCategoryProperties(string category, params IComparable[] argsSort)
        {
            // Category stores the ToStringEmpty result, while the following helpers get the
            // original argument.
            this.Category = category.ToStringEmpty();
            // The values are computed once here and stored. Because the setters are private, this
            // method is the only way to change them.
            this.CategoryOrNone = CategoryHelper.GetCategoryOrNone(category);
            // In this class the path is built from the raw category, not from CategoryOrNone, so a
            // record with no category gets whatever GetCategoryPath returns for that input.
            this.CategoryPath = CategoryHelper.GetCategoryPath(category);
            // argsSort supplies further keys that order items sharing the same category.
            this.CategorySort = CategoryHelper.NewCategorySort(category, argsSort);
            this.CategoryTree = CategoryHelper.GetCategoryTree(category);
        }

    }

}

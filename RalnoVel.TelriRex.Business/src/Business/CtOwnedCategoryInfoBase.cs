using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>Provides the base type for owned objects that have a category.</summary>
    /// <typeparam name="T">The objects preceise business type.</typeparam>
    [Serializable]
    public abstract class CtOwnedCategoryInfoBase<T> : CtOwnedInfoBase<T>, IHasCategory where T : CtOwnedCategoryInfoBase<T>
    {
        #region Business Properties and Methods

        public static readonly PropertyInfo<string> CategoryProperty = RP<string>(p => p.Category, StringsBiz.Category);
        /// <inheritdoc cref="Category"/>
        /// <remarks>The property is handled by <see cref="IHasCategory"/> helper (extension) methods.</remarks>
        public string Category { get; private set; }

        public static readonly PropertyInfo<string> CategoryOrNoneProperty = RP<string>(p => p.CategoryOrNone, StringsBiz.Category);
        /// <inheritdoc cref="CategoryOrNone"/>
        public string CategoryOrNone { get; private set; }

        public static readonly PropertyInfo<CategorySort> CategorySortProperty = RP<CategorySort>(p => p.CategorySort, StringsBiz.Category);
        /// <inheritdoc cref="CategorySort"/>
        public CategorySort CategorySort { get; private set; }

        public static readonly PropertyInfo<string> CategoryPathProperty = RP<string>(p => p.CategoryPath, StringsBiz.Category);
        /// <inheritdoc cref="CategoryPath"/>
        public string CategoryPath { get; private set; }

        public static readonly PropertyInfo<string> CategoryTreeProperty = RP<string>(p => p.CategoryTree, StringsBiz.Category);
        /// <inheritdoc cref="CategoryTree"/>
        public string CategoryTree { get; private set; }

        /// <summary>Utility method that sets all the properties used by category.</summary>
        /// <param name="category">The Category from which to derive the others.</param>
        /// <param name="argsSort">Additional arguments for CategorySort value</param>
        /// <remarks>
        /// Set the <see cref="Category"/> properties when they do not depend 
        /// on Database fetch, Create, or EditableRoot saved/updated edits.
        /// </remarks>
        protected void SetCategoryProperties(string category, params IComparable[] argsSort)
        {
            // All derived category values come from this one input, so they stay consistent only
            // if Category is set through this method.
            Category = category;
            CategoryOrNone = CategoryHelper.GetCategoryOrNone(category);
            CategoryPath = CategoryHelper.GetCategoryPath(category);
            // The extra sort arguments break ties between items of the same category, so passing
            // the same arguments for every item of a list keeps the ordering stable.
            CategorySort = CategoryHelper.NewCategorySort(category, argsSort);
            CategoryTree = CategoryHelper.GetCategoryTree(category);
        }

        #endregion
    }
}

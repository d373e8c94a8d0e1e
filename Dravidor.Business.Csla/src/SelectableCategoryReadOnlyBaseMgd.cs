using Csla;
using System;
using System.ComponentModel;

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
    public abstract class SelectableCategoryReadOnlyBaseMgd<T>
        : SelectableReadOnlyBaseMgd<T>, IHasCategory
        where T : SelectableCategoryReadOnlyBaseMgd<T>
    {

        /// <summary>
        /// Maintains metadata about <see cref="Category"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryProperty = RegisterProperty<string>(p => p.Category, StringsBiz.Category);
        
        /// <summary>
        /// Maintains metadata about <see cref="CategoryOrNone"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryOrNoneProperty = RegisterProperty<string>(p => p.CategoryOrNone, StringsBiz.Category);

        /// <summary>
        /// Maintains metadata about <see cref="CategoryPath"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryPathProperty = RegisterProperty<string>(p => p.CategoryPath, StringsBiz.Category);

        /// <summary>
        /// Maintains metadata about <see cref="CategorySort"/> property.
        /// </summary>
        public static readonly PropertyInfo<CategorySort> CategorySortProperty = RegisterProperty<CategorySort>(p => p.CategorySort, StringsBiz.Category);

        /// <summary>
        /// Maintains metadata about <see cref="CategoryTree"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryTreeProperty = RegisterProperty<string>(p => p.CategoryTree, StringsBiz.Category);

        /// <summary>
        /// Maintains metadata about <see cref="HasCategory"/> property.
        /// </summary>
        public static readonly PropertyInfo<bool> HasCategoryProperty = RegisterProperty<bool>(p => p.HasCategory);

        /// <summary>
        /// Sets the category values and properties from its category string.
        /// </summary>
        /// <param name="category">String.</param>
        /// <param name="argsSort">Additional arguments for sort property.</param>
        protected void SetCategoryProperties(string category, params IComparable[] argsSort)
        {
            // A null category is stored as the result of ToStringEmpty, while the other helpers
            // below get the raw argument.
            this.Category = category.ToStringEmpty();
            // Each value is stored once here rather than computed on read, so the whole set
            // changes only by calling this method again.
            this.CategoryOrNone = CategoryHelper.GetCategoryOrNone(category);
            // The path is built from CategoryOrNone, which was set on the line above, so this line
            // must stay after it. A record with no category therefore gets the path of the "none"
            // text.
            this.CategoryPath = CategoryHelper.GetCategoryPath(CategoryOrNone);
            // argsSort adds further keys after the category, so items with the same category can
            // still be ordered, for example by name.
            this.CategorySort = CategoryHelper.NewCategorySort(category, argsSort);
            this.CategoryTree = CategoryHelper.GetCategoryTree(category);
        }

        /// <summary>
        /// Category of the object.
        /// </summary>
        [DisplayBiz(resource: DisplayBizAttribute.ResourceName.CategoryDisplayName)]
        public virtual string Category
        {
            get { return GetProperty(CategoryProperty); }
            // LoadProperty stores the value without running rules, raising change notices or
            // marking the object dirty, as fits read-only data filled during fetch.
            protected set { LoadProperty(CategoryProperty, value); }
        }

        /// <summary>
        /// <see cref="Category"/> or <see cref="StringsBiz.None"/>.
        /// </summary>
        [DisplayBiz(resource: DisplayBizAttribute.ResourceName.CategoryDisplayName)]
        public string CategoryOrNone
        {
            get { return GetProperty(CategoryOrNoneProperty); }
            protected set { LoadProperty(CategoryOrNoneProperty, value); }
        }

        /// <summary>
        /// Complete Category Path.
        /// </summary>
        [DisplayBiz(resource: DisplayBizAttribute.ResourceName.CategoryDisplayName)]
        public string CategoryPath
        {
            get { return GetProperty(CategoryPathProperty); }
            protected set { LoadProperty(CategoryPathProperty, value); }
        }

        /// <summary>
        /// Sort-based reference.
        /// </summary>
        [DisplayBiz(resource: DisplayBizAttribute.ResourceName.CategoryDisplayName)]
        public CategorySort CategorySort
        {
            get { return GetProperty(CategorySortProperty); }
            protected set { LoadProperty(CategorySortProperty, value); }
        }

        /// <summary>
        /// Category-based tree reference.
        /// </summary>
        [DisplayBiz(resource: DisplayBizAttribute.ResourceName.CategoryDisplayName)]
        public string CategoryTree
        {
            get { return GetProperty(CategoryTreeProperty); }
            protected set { LoadProperty(CategoryTreeProperty, value); }
        }

        /// <summary>
        /// Indicates if object has a certain Category.
        /// </summary>
        public bool HasCategory
        {
            // Whitespace-only counts as no category. Unlike the other values this one is computed
            // on each read from the stored Category.
            get { return Category.Trim() != string.Empty; }
        }

    }

}

using Csla;
using Csla.Core;
using Csla.Serialization;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Dravidor.Business.Csla
{
    /// <summary>
    /// Implements Category pattern to provide objects with a user-defined category.
    /// </summary>
    /// <remarks>
    /// Category.Category can be set using the Category property.
    /// You can keep multiple object instances (for example, in a list box) synchronized using the CategorySort property.
    /// </remarks>
    /// <typeparam name="T">Type of the actual business object being defined.</typeparam>
    [Serializable]
    public abstract class CategoryBusinessBase<T>
        : CoreBusinessBase<T>, IHasCategory
        where T : CategoryBusinessBase<T>
    {

        /// <summary>
        /// Upper bound for Category length, enforced by the StringLength attribute on Category.
        /// </summary>
        public const int CATEGORY_MAX_LENGTH = 255;

        #region Variables and properties

        /// <summary>
        /// Maintains metadata about <see cref="Category"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryProperty = RP<string>(p => p.Category, StringsBiz.Category);

        #region Core

        /// <summary>
        /// Category of the object.
        /// </summary>
        [StringLength(CATEGORY_MAX_LENGTH)]
        public virtual string Category { get { return GetProperty(CategoryProperty, m_category); } set { SetProperty(CategoryProperty, ref m_category, value); } }
        /// <summary>
        /// Starts empty rather than null, so on a new object the derived getters that call Trim or
        /// pass it to CategoryHelper get a string.
        /// </summary>
        protected string m_category = string.Empty;

        /// <summary>
        /// Called when <see cref="Category"/> has changed.
        /// </summary>
        protected virtual void OnCategoryChanged() { }

        #endregion

        #region Derived

        /// <summary>
        /// Maintains metadata about <see cref="CategorySort"/> property.
        /// </summary>
        public static readonly PropertyInfo<CategorySort> CategorySortProperty = RP<CategorySort>(p => p.CategorySort, StringsBiz.Category);

        /// <summary>
        /// Object sort values.
        /// </summary>
        public virtual CategorySort CategorySort { get { return new CategorySort(m_category); } }

        /// <summary>
        /// Maintains metadata about <see cref="CategoryOrNone"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryOrNoneProperty = RP<string>(p => p.CategoryOrNone, StringsBiz.Category);
        /// <summary>
        /// <see cref="Category"/> or <see cref="StringsBiz.None"/>.
        /// </summary>
        public string CategoryOrNone { get { return CategoryHelper.GetCategoryOrNone(m_category); } }

        /// <summary>
        /// Maintains metadata about <see cref="HasCategory"/> property.
        /// </summary>
        public static readonly PropertyInfo<bool> HasCategoryProperty = RP<bool>(p => p.HasCategory);

        /// <summary>
        /// Indicates if object has a certain Category.
        /// </summary>
        public bool HasCategory { get { return m_category.Trim() != string.Empty; } }

        /// <summary>
        /// Complete Category Path.
        /// </summary>
        public string CategoryPath { get { return CategoryHelper.GetCategoryPath(m_category); } }

        #endregion

        #endregion

        #region Methods
        /// <summary>
        /// The derived properties read m_category directly and have no stored state, so bound
        /// controls only learn that they changed through the notices raised here.
        /// </summary>
        protected override void OnPropertyChanged(IPropertyInfo propertyInfo)
        {
            base.OnPropertyChanged(propertyInfo);

            if (propertyInfo == CategoryProperty)
            {
                // The subclass hook runs first, so handlers for the notices below see whatever it
                // changes.
                OnCategoryChanged();
                OnPropertyChanged(CategoryOrNoneProperty);
                OnPropertyChanged(CategorySortProperty);
                OnPropertyChanged(HasCategoryProperty);
            }
        }

        protected override Task<T> SaveAsync(bool forceUpdate, object userState, bool isSync)
        {
            // The field is assigned directly, so no change notice, rule check or dirty marking
            // happens for the trim. The derived getters read the field, so they return trimmed
            // results from this point on.
            m_category = m_category.Trim();
            return base.SaveAsync(forceUpdate, userState, isSync);
        }
        #endregion
    }

    /// <summary>
    /// Implements SelectableItem and Category patterns to provide editable
    /// objects with a name/value pair, a category and a sort.
    /// </summary>
    /// <remarks>You can set the Category using the Category property.
    /// You can keep multiple object instances (for example, in a list box) synchronized using the CategorySort property.</remarks>
    /// <typeparam name="T">Type of the actual business object being defined.</typeparam>
    [Serializable]
    public abstract class SelectableCategoryBusinessBase<T>
        : SelectableBusinessBase<T>, IHasCategory
        where T : SelectableCategoryBusinessBase<T>
    {

        public const int CATEGORY_MAX_LENGTH = 255;

        #region Variables and properties

        /// <summary>
        /// Maintains metadata about <see cref="Category"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryProperty = RP<string>(p => p.Category, StringsBiz.Category);

        #region Core

        /// <summary>
        /// Category of the object.
        /// </summary>
        [StringLength(CATEGORY_MAX_LENGTH)]
        public virtual string Category { get { return GetProperty(CategoryProperty, m_category); } set { SetProperty(CategoryProperty, ref m_category, value); } }
        protected string m_category = string.Empty;

        /// <summary>
        /// Called when <see cref="Category"/> has changed.
        /// </summary>
        protected virtual void OnCategoryChanged() { }

        #endregion

        #region Accessory

        /// <summary>
        /// Maintains metadata about <see cref="CategoryOrNone"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryOrNoneProperty = RP<string>(p => p.CategoryOrNone, StringsBiz.Category);

        /// <summary>
        /// <see cref="Category"/> or <see cref="StringsBiz.None"/>.
        /// </summary>
        public string CategoryOrNone { get { return CategoryHelper.GetCategoryOrNone(m_category); } }

        #endregion

        #region Derived

        /// <summary>
        /// Maintains metadata about <see cref="CategorySort"/> property.
        /// </summary>
        public static readonly PropertyInfo<CategorySort> CategorySortProperty = RP<CategorySort>(p => p.CategorySort, StringsBiz.Category);

        /// <summary>
        /// Object sort values.
        /// </summary>
        public virtual CategorySort CategorySort { get { return new CategorySort(m_category); } }

        /// <summary>
        /// Maintains metadata about <see cref="HasCategory"/> property.
        /// </summary>
        public static readonly PropertyInfo<bool> HasCategoryProperty = RP<bool>(p => p.HasCategory);

        /// <summary>
        /// Indicates if object has a certain Category.
        /// </summary>
        public bool HasCategory { get { return m_category.Trim() != string.Empty; } }

        /// <summary>
        /// Complete Category Path.
        /// </summary>
        public string CategoryPath { get { return CategoryHelper.GetCategoryPath(m_category); } }

        #endregion

        #endregion

        #region Methods
        /// <summary>
        /// The derived properties read m_category directly, so the notices raised here are the only
        /// way bound controls hear that they changed.
        /// </summary>
        protected override void OnPropertyChanged(IPropertyInfo propertyInfo)
        {
            base.OnPropertyChanged(propertyInfo);

            if (propertyInfo == CategoryProperty)
            {
                // The subclass hook runs before the notices for the derived values.
                OnCategoryChanged();
                OnPropertyChanged(CategoryOrNoneProperty);
                OnPropertyChanged(CategorySortProperty);
                OnPropertyChanged(HasCategoryProperty);
            }
        }

        protected override Task<T> SaveAsync(bool forceUpdate, object userState, bool isSync)
        {
            // Assigned directly, bypassing SetProperty, so trimming raises no change notice or
            // rule check. The derived getters read the field and see the trimmed value.
            m_category = m_category.Trim();
            return base.SaveAsync(forceUpdate, userState, isSync);
        }
        #endregion
    }

    /// <summary>
    /// Implements Category pattern to provide read-only
    /// objects with a category.
    /// </summary>
    [Serializable]
    public abstract class CategoryReadOnlyBase<T>
        : ReadOnlyBaseHasId<T>, IHasCategory
        where T : CategoryReadOnlyBase<T>
    {

        #region Properties

        #region Core

        /// <summary>
        /// Maintains metadata about <see cref="Category"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryProperty = RP<string>(p => p.Category, StringsBiz.Category);

        /// <summary>
        /// Category of the object.
        /// </summary>
        public string Category { get; private set; }

        #endregion

        #region Derived

        /// <summary>
        /// Maintains metadata about <see cref="CategoryOrNone"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryOrNoneProperty = RP<string>(p => p.CategoryOrNone, StringsBiz.Category);

        /// <summary>
        /// <see cref="Category"/> or <see cref="StringsBiz.None"/>.
        /// </summary>
        public string CategoryOrNone { get; private set; }

        /// <summary>
        /// Maintains metadata about <see cref="CategoryPath"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryPathProperty = RP<string>(p => p.CategoryPath, StringsBiz.Category);

        /// <summary>
        /// Maintains metadata about <see cref="CategorySort"/> property.
        /// </summary>
        public static readonly PropertyInfo<CategorySort> CategorySortProperty = RP<CategorySort>(p => p.CategorySort, StringsBiz.Category);

        /// <summary>
        /// Sort-based reference.
        /// </summary>
        public CategorySort CategorySort { get; private set; }

        /// <summary>
        /// Complete Category Path.
        /// </summary>
        public string CategoryPath { get; private set; }

        /// <summary>
        /// Maintains metadata about <see cref="CategoryTree"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryTreeProperty = RP<string>(p => p.CategoryTree, StringsBiz.Category);

        /// <summary>
        /// Category-based tree reference.
        /// </summary>
        public string CategoryTree { get; private set; }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Sets the category values and properties from its category string.
        /// </summary>
        /// <param name="category">String.</param>
        /// <param name="argsSort">Additional arguments for sort property.</param>
        protected void SetCategoryProperties(string category, params IComparable[] argsSort)
        {
            // Category holds the ToStringEmpty result, while the helpers below receive the raw
            // argument, which may be null.
            Category = category.ToStringEmpty();
            // All derived values are computed once here and stored, so they stay fixed until this
            // method is called again.
            CategoryOrNone = CategoryHelper.GetCategoryOrNone(category);
            // This depends on CategoryOrNone from the line above, so the order of these two lines
            // matters. With no category the path is built from the "none" text.
            CategoryPath = CategoryHelper.GetCategoryPath(CategoryOrNone);
            // argsSort supplies extra comparison keys after the category for ordering items that
            // share a category.
            CategorySort = CategoryHelper.NewCategorySort(category, argsSort);
            CategoryTree = CategoryHelper.GetCategoryTree(category);
        }

        #endregion

    }

}

using Csla;
using Csla.Core;
using System;
using System.ComponentModel.DataAnnotations;
using System.Resources;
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
    public abstract class SelectableCategoryBusinessBaseMgd<T>
        : SelectableBusinessBase<T>, IHasCategory
        where T : SelectableCategoryBusinessBaseMgd<T>
    {

        /// <summary>
        /// Upper bound for Category length, enforced by the StringLength attribute on Category.
        /// </summary>
        public const int CATEGORY_MAX_LENGTH = 255;

        /// <summary>
        /// Maintains metadata about <see cref="Category"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryProperty = RegisterProperty<string>(p => p.Category, StringsBiz.Category);

        /// <summary>
        /// Maintains metadata about <see cref="CategorySort"/> property.
        /// </summary>
        public static readonly PropertyInfo<CategorySort> CategorySortProperty = RegisterProperty<CategorySort>(p => p.CategorySort, StringsBiz.Category);

        /// <summary>
        /// Maintains metadata about <see cref="CategoryOrNone"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> CategoryOrNoneProperty = RegisterProperty<string>(p => p.CategoryOrNone, StringsBiz.Category);


        /// <summary>
        /// Maintains metadata about <see cref="HasCategory"/> property.
        /// </summary>
        public static readonly PropertyInfo<bool> HasCategoryProperty = RegisterProperty<bool>(p => p.HasCategory);

        /// <summary>
        /// Category of the object.
        /// </summary>
        [StringLength(CATEGORY_MAX_LENGTH)]
        public virtual string Category
        {
            get { return GetProperty(CategoryProperty); }
            set { SetProperty(CategoryProperty, value); }
        }

        /// <summary>
        /// Called when <see cref="Category"/> has changed.
        /// </summary>
        protected virtual void OnCategoryChanged()
        {
        }

        /// <summary>
        /// Object sort values.
        /// </summary>
        public virtual CategorySort CategorySort
        {
            // Built fresh from Category on each read, so it always matches the current value and
            // needs no backing field; the change notice from OnPropertyChanged is what tells bound
            // lists to re-sort.
            get { return new CategorySort(Category); }
        }

        /// <summary>
        /// <see cref="Category"/> or <see cref="StringsBiz.None"/>.
        /// </summary>
        public string CategoryOrNone
        {
            get { return CategoryHelper.GetCategoryOrNone(Category); }
        }

        /// <summary>
        /// Indicates if object has a certain Category.
        /// </summary>
        public bool HasCategory
        {
            // A category made only of whitespace counts as no category, e.g. "  " gives false.
            get { return Category.Trim() != string.Empty; }
        }

        /// <summary>
        /// Complete Category Path.
        /// </summary>
        public string CategoryPath
        {
            get { return CategoryHelper.GetCategoryPath(Category); }
        }

        protected override void OnPropertyChanged(IPropertyInfo propertyInfo)
        {
            base.OnPropertyChanged(propertyInfo);

            // Category is the only stored value here. The others are computed from it, so each of
            // them gets its own change notice when Category changes.
            if (propertyInfo == CategoryProperty)
            {
                // The subclass hook runs before the notices, so handlers for the derived notices
                // see any state the hook sets.
                OnCategoryChanged();
                OnPropertyChanged(CategoryOrNoneProperty);
                OnPropertyChanged(CategorySortProperty);
                OnPropertyChanged(HasCategoryProperty);
            }

        }

        protected override Task<T> SaveAsync(bool forceUpdate, object userState, bool isSync)
        {
            // Reading the stored value this way skips the property's authorization check. Setting
            // it back through Category runs SetProperty, which raises the change notices and the
            // rules for the trimmed value before the save starts.
            var c = ReadProperty(CategoryProperty).Trim();
            Category = c;
            return base.SaveAsync(forceUpdate, userState, isSync);
        }


    }

}

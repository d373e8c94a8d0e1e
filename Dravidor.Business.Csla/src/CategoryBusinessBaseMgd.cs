/*
 * An editable business object built around a single Category string. Its other category values
 * (the none-or-category text, the sort key, the has-category flag and the path) are computed from
 * that string on every read. When Category changes, change notifications are also raised for the
 * registered computed properties. Create paths start Category as empty, and saving trims it first.
 */
using Csla;
using Csla.Core;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class CategoryBusinessBaseMgd<T> : BusinessBaseMgd<T>, IHasCategoryEdit
		where T : CategoryBusinessBaseMgd<T>
	{
		public const Int32 CATEGORY_MAX_LENGTH = 255;

		/// <summary>
		/// Category is capped at 255 characters by the StringLength attribute.
		/// </summary>
		public static readonly PropertyInfo<String> CategoryProperty = RegisterProperty<String>(p => p.Category, StringsBiz.Category);
		[StringLength(CATEGORY_MAX_LENGTH)]
		public virtual String Category
		{
			get { return GetProperty(CategoryProperty); }
			set { SetProperty(CategoryProperty, value); }
		}

		protected virtual void OnCategoryChanged()
		{
		}

		/// <summary>
		/// CategorySort, CategoryOrNone and HasCategory are registered only so that change
		/// notifications can name them. Their values are never stored.
		/// </summary>
		public static readonly PropertyInfo<CategorySort> CategorySortProperty
			= RegisterProperty<CategorySort>(p => p.CategorySort, StringsBiz.Category);
		public virtual CategorySort CategorySort
		{
			get { return new CategorySort(Category); }
		}

		public static readonly PropertyInfo<String> CategoryOrNoneProperty = RegisterProperty<String>(p => p.CategoryOrNone, StringsBiz.Category);
		#region IHasCategory implementation
		public String CategoryOrNone
		{
			get { return CategoryHelper.GetCategoryOrNone(Category); }
		}
		public static readonly PropertyInfo<Boolean> HasCategoryProperty = RegisterProperty<Boolean>(p => p.HasCategory);
		public Boolean HasCategory
		{
			// A category made only of whitespace counts as none: "  " trims to empty, so this
			// returns false.
			get { return Category.Trim() != String.Empty; }
		}
		public String CategoryPath
		{
			get { return CategoryHelper.GetCategoryPath(Category); }
		}
		#endregion

		protected override void OnPropertyChanged(IPropertyInfo propertyInfo)
		{
			base.OnPropertyChanged(propertyInfo);

			// The computed properties have no setters of their own, so their notifications must be
			// raised here or bound views would keep stale values.
			if (propertyInfo == CategoryProperty)
			{
				OnCategoryChanged();
				OnPropertyChanged(CategoryOrNoneProperty);
				OnPropertyChanged(CategorySortProperty);
				OnPropertyChanged(HasCategoryProperty);
			}
		}

		protected override Task<T> SaveAsync(Boolean forceUpdate, Object userState, Boolean isSync)
		{
			// Trimming runs without the usual property checks. It assigns only when trimming
			// changes the text, so "abc" stays untouched and " abc " becomes "abc".
			using (BypassPropertyChecks)
			{
				var tryCategory = Category.Trim();

				if (Category != tryCategory)
					Category = tryCategory;
			}

			return base.SaveAsync(forceUpdate, userState, isSync);
		}

		protected override void DataPortal_Create()
		{
			using (BypassPropertyChecks)
			{
				Category = String.Empty;
			}

			base.DataPortal_Create();
		}

		protected override void Child_Create()
		{
			using (BypassPropertyChecks)
			{
				Category = String.Empty;
			}

			base.Child_Create();
		}

		protected virtual void SanitiseValues()
		{
			using (BypassPropertyChecks)
			{
				Category = Category.Trim();
			}
		}
	}
}

/*
 * Holds category fields for a CSLA read-only object whose type parameter names its own concrete
 * subclass. A derived class calls SetCategoryProperties while loading, and that one call fills all
 * five stored category fields from a single raw value. Each setter is protected and writes through
 * LoadProperty, so no business rules run and only this hierarchy can change the values.
 * HasCategory is not stored: it is worked out from Category on every read.
 */
namespace Dravidor.Business.Csla;

using System;
using global::Csla;
using global::Csla.Core;

[Serializable]
public abstract class CategoryReadOnlyBaseMgd<T> :
	IdReadOnlyBase<T>,
	IHasCategory
	where T : CategoryReadOnlyBaseMgd<T>
{
	#region Properties
	/// <summary>
	/// Category Property
	/// </summary>
	[DisplayBizAttribute(DisplayBizAttribute.ResourceName.Category)]
	public virtual string Category
	{
		get => GetProperty(CategoryProperty);
		protected set => LoadProperty(CategoryProperty, value);
	}
	/// <summary>
	/// RegisterProperty ties the property name taken from the lambda to this field, and the
	/// StringsBiz value becomes the property's friendly name.
	/// </summary>
	public static readonly PropertyInfo<string> CategoryProperty = RegisterProperty<string>(p => p.Category, StringsBiz.Category);

	/// <summary>
	/// CategoryOrNone Property
	/// </summary>
	[DisplayBizAttribute(DisplayBizAttribute.ResourceName.Category)]
	public string CategoryOrNone
	{
		get => GetProperty(CategoryOrNoneProperty);
		protected set => LoadProperty(CategoryOrNoneProperty, value);
	}
	public static readonly PropertyInfo<string> CategoryOrNoneProperty = RegisterProperty<string>(p => p.CategoryOrNone, StringsBiz.Category);

	/// <summary>
	/// CategoryPath Property
	/// </summary>
	[DisplayBizAttribute(DisplayBizAttribute.ResourceName.Category)]
	public string CategoryPath
	{
		get => GetProperty(CategoryPathProperty);
		protected set => LoadProperty(CategoryPathProperty, value);
	}
	public static readonly PropertyInfo<string> CategoryPathProperty = RegisterProperty<string>(p => p.CategoryPath, StringsBiz.Category);

	/// <summary>
	/// CategorySort Property
	/// </summary>
	[DisplayBizAttribute(DisplayBizAttribute.ResourceName.Category)]
	public CategorySort CategorySort
	{
		get => GetProperty(CategorySortProperty);
		protected set => LoadProperty(CategorySortProperty, value);
	}
	public static readonly PropertyInfo<CategorySort> CategorySortProperty = RegisterProperty<CategorySort>(p => p.CategorySort, StringsBiz.Category);

	/// <summary>
	/// CategoryTree Property
	/// </summary>
	[DisplayBizAttribute(DisplayBizAttribute.ResourceName.Category)]
	public string CategoryTree
	{
		get => GetProperty(CategoryTreeProperty);
		protected set => LoadProperty(CategoryTreeProperty, value);
	}
	public static readonly PropertyInfo<string> CategoryTreeProperty = RegisterProperty<string>(p => p.CategoryTree, StringsBiz.Category);

	/// <summary>
	/// HasCategory Property
	/// </summary>
	public bool HasCategory =>
		Category.Trim() != string.Empty;
	/// <summary>
	/// HasCategory trims Category before comparing it, so a category of "  " counts as empty and
	/// gives false.
	/// </summary>
	public static readonly PropertyInfo<bool> HasCategoryProperty = RegisterProperty<bool>(p => p.HasCategory);
	#endregion

	#region Methods
	/// <summary>
	/// Sets every category field from one raw category. The argsSort values are passed on to
	/// NewCategorySort as extra sort arguments after the category.
	/// </summary>
	protected void SetCategoryProperties(string category, params IComparable[] argsSort)
	{
		Category = category.ToStringEmpty();
		CategoryOrNone = CategoryHelper.GetCategoryOrNone(category);
		// CategoryPath is built from CategoryOrNone rather than from the raw argument, so
		// CategoryOrNone must be assigned first. The remaining fields take category directly.
		CategoryPath = CategoryHelper.GetCategoryPath(CategoryOrNone);
		CategorySort = CategoryHelper.NewCategorySort(category, argsSort);
		CategoryTree = CategoryHelper.GetCategoryTree(category);
	}
	#endregion

	#region Factory Methods

	#endregion
}

/*
 * A CSLA read-only object filled from a DTO of type D that carries Id, Category and Code, with the
 * same derived category fields as the category read-only base. FromDto first lets the base load
 * its part of the DTO. It then derives Category, CategoryOrNone, CategoryPath, CategorySort and
 * CategoryTree from the DTO's category in a single call. Every field is written through
 * LoadProperty behind a protected setter, so the values change only during loading and no rules
 * run.
 */
namespace Dravidor.Business.Csla;

using System;
using global::Csla;

[Serializable]
public abstract class IdCategoryCodeFilePathDtoReadOnlyBaseMgd<T, D> :
	IdCodeFilePathDtoReadOnlyBaseMgd<T, D>,
	IHasCategory
	where T : IdCategoryCodeFilePathDtoReadOnlyBaseMgd<T, D>
	where D : IHasId, IHasCategory, IHasCode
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
	/// The StringsBiz value registered here is the friendly name for Category, and the derived
	/// category fields share it.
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
	/// HasCategory trims before it compares: a category of "  " gives false, and "A" gives true.
	/// </summary>
	public static readonly PropertyInfo<bool> HasCategoryProperty = RegisterProperty<bool>(p => p.HasCategory);
	#endregion

	#region Methods
	/// <summary>
	/// Fills all five category fields from one raw category and passes argsSort to NewCategorySort
	/// as extra sort arguments.
	/// </summary>
	protected void SetCategoryProperties(string category, params IComparable[] argsSort)
	{
		Category = category.ToStringEmpty();
		CategoryOrNone = CategoryHelper.GetCategoryOrNone(category);
		// CategoryPath depends on the CategoryOrNone value stored on the line before, so those two
		// assignments must stay in this order.
		CategoryPath = CategoryHelper.GetCategoryPath(CategoryOrNone);
		CategorySort = CategoryHelper.NewCategorySort(category, argsSort);
		CategoryTree = CategoryHelper.GetCategoryTree(category);
	}
	#endregion

	#region Factory Methods
	protected override void FromDto(D dto)
	{
		base.FromDto(dto);

		// Runs after base.FromDto, so Code already holds its loaded value when it is passed as the
		// extra sort argument. Calling it earlier would pass Code as it was before loading.
		SetCategoryProperties(dto.Category, Code);
	}
	#endregion
}

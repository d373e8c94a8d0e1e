using System;
using System.Linq;

namespace Dravidor.Business.Csla
{
	/// <summary>
	/// Represents a category on class
	/// implementing IHasCategory. To be 
	/// used by classes that cannot inherit
	/// from CategoryBusinessBase.
	/// </summary>
	[Serializable]
	public class CategoryBase : IHasCategory
	{
		public string Category { get; private set; }
		public string CategoryOrNone { get; private set; }
		public CategorySort CategorySort { get; private set; }
		public String CategoryPath { get; private set; }
		public string CategoryTree { get; private set; }

		/// <summary>
		/// Sets all derived category values together so they stay consistent with the same
		/// category.
		/// </summary>
		protected void SetCategoryProperties(string category, params IComparable[] argsSort)
		{
			// Category is never null afterwards, and argsSort adds extra sort keys after the
			// category.
			Category = category.ToStringEmpty();
			CategoryOrNone = CategoryHelper.GetCategoryOrNone(category);
			CategoryPath = CategoryHelper.GetCategoryPath(category);
			CategorySort = CategoryHelper.NewCategorySort(category, argsSort);
			CategoryTree = CategoryHelper.GetCategoryTree(category);
		}
	}
}

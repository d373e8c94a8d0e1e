/*
 * A standalone editor for one category string. It is created through the data portal with an empty
 * category, or fetched as a child with a given category loaded into Category. Child insert and
 * update have empty bodies, so saving it as a child writes nothing.
 */
using Csla;
using System;

namespace Dravidor.Business.Csla
{
	[Serializable]
	public class CategoryEditor : CategoryBusinessBaseMgd<CategoryEditor>
	{
		public static CategoryEditor NewCategoryEditor()
		{
			return DataPortal.Create<CategoryEditor>();
		}

		public static CategoryEditor GetCategoryEditor(String category)
		{
			return DataPortal.FetchChild<CategoryEditor>(category);
		}

		protected override void Child_Create()
		{
			using (BypassPropertyChecks)
			{
				Category = String.Empty;
			}

			base.Child_Create();
		}

		/// <summary>
		/// The category is loaded without property checks, so fetching does not run rules on the
		/// incoming value.
		/// </summary>
		private void Child_Fetch(String category)
		{
			using (BypassPropertyChecks)
			{
				Category = category;
			}
		}

		private void Child_Insert()
		{
		}

		private void Child_Update()
		{
		}

		#region IBiz configuration

		protected override String FriendlyNameSingular
		{
			get { return StringsBiz.Category; }
		}

		protected override String FriendlyNamePlural
		{
			get { return StringsBiz.Categories; }
		}

		#endregion
	}
}

using System;
using System.Threading.Tasks;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Opens the generic data editors (generic classes, generic objects, categorical data types)
	/// where the program keeps its windows (the main form sets GenericDataUI.Instance to itself).
	/// </summary>
	public interface IGenericDataUI
	{
		void NewCategoricalDataType();

		void EditCategoricalDataType(Guid id);

		void NewGenericClass();

		void EditGenericClass(Guid id);

		/// <summary>
		/// A new object of a generic class the user picks, of the owner type, below the owner.
		/// </summary>
		void NewGenericObject(int type, Guid parentId);

		void EditGenericObject(Guid id, int type);

		/// <summary>
		/// Edits the values of a project's objects of one generic class (picked from
		/// genericClassIds, or from all when null) side by side.
		/// </summary>
		Task ShowMultipleGenericObjectsEditorAsync(Guid projectId, Guid[] genericClassIds = null);
	}

	/// <summary>
	/// The program's IGenericDataUI.
	/// </summary>
	public static class GenericDataUI
	{
		public static IGenericDataUI Instance { get; set; }
	}
}

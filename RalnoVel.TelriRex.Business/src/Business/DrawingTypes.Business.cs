/*
 * Holds a project's list of DrawingType children, with lookup by id or name and a way to find the
 * item with the lowest sort order. New and copied items are given NextSortOrder before they are
 * added. The list counts as invalid while it is empty. On fetch, each DalEfDrawingType becomes one
 * DrawingType, with list-changed events turned off while the items are added.
 */
using System;

using Csla;

using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
	/// <summary>
	/// Choices of <see cref="DrawingType" />s.
	/// Should have unique (display) names.
	/// </summary>
	[Serializable]
	public class DrawingTypes : DrawingTypesBase<DrawingTypes>
	{
		#region DrawingTypeData
		/// <summary>
		/// Snapshots are returned in list order, one per item.
		/// </summary>
		public DrawingTypeData[] ToDrawingTypeDataArray()
		{
			int count = Count;
			var result = new DrawingTypeData[count];
			for (int i = 0; i < count; ++i)
				result[i] = this[i].ToDrawingTypeData();
			return result;
		}
		#endregion

		#region Factory Methods

		internal static DrawingTypes NewDrawingTypes()
		{
			return DataPortal.CreateChild<DrawingTypes>();
		}
		/// <summary>
		/// The cast to object makes the array a single criteria argument instead of being spread
		/// out as the params argument list.
		/// </summary>
		internal static DrawingTypes GetDrawingTypes(DalEfDrawingType[] data)
		{
			return DataPortal.FetchChild<DrawingTypes>((object)data);
		}

		private void Child_Fetch(DalEfDrawingType[] data)
		{
			// A null array leaves the list empty.
			if (data == null)
				return;
			// Turned off during the bulk load so that adding each item raises no per-item list
			// events; turned on again afterwards.
			RaiseListChangedEvents = false;
			foreach (DalEfDrawingType dalEfDrawingType in data)
				Add(DrawingType.GetDrawingType(dalEfDrawingType));
			RaiseListChangedEvents = true;
		}

		public DrawingTypes() { }

		#endregion
	}
	/// <summary>
	/// Base class for <see cref="DrawingTypes" />, which has only drawing types like it is in the database.
	/// </summary>
	[Serializable]
	public abstract class DrawingTypesBase<T> : SortOrderListBase<T, DrawingType>, IDrawingTypes
		where T : DrawingTypesBase<T>
	{
		#region Properties

		public Project Project
		{
			get { return Parent as Project; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// <see cref="DrawingType.IdProperty" />
		/// </summary>
		public DrawingType GetDrawingType(Guid id)
		{
			foreach (DrawingType drawingType in this)
			{
				if (drawingType.Id == id)
					return drawingType;
			}
			return null;
		}
		/// <summary>
		/// <see cref="DrawingType.NameProperty" />
		/// </summary>
		public DrawingType GetDrawingType(string name)
		{
			foreach (DrawingType drawingType in this)
			{
				if (drawingType.Name == name)
					return drawingType;
			}
			return null;
		}
		/// <summary>
		/// <see cref="DrawingType.NameProperty" />
		/// </summary>
		public bool Contains(string name)
		{
			DrawingType drawingType = GetDrawingType(name);
			return drawingType != null;
		}
		/// <summary>
		/// Returns the item with the smallest SortOrder; on a tie the earlier item wins, and an
		/// empty list gives null.
		/// </summary>
		public DrawingType GetFirstDrawingType()
		{
			DrawingType result = null;
			int smallestSortOrder = Int32.MaxValue;
			foreach (DrawingType drawingType in this)
			{
				int sortOrder = drawingType.SortOrder;
				if (sortOrder < smallestSortOrder)
				{
					result = drawingType;
					smallestSortOrder = sortOrder;
				}
			}
			return result;
		}

		#endregion

		#region Auto Validation

		/// <summary>
		/// Rules are checked again whenever an item is inserted, removed or replaced.
		/// </summary>
		protected override Boolean CheckRulesOnInsertRemoveOrSetItemIfRaiseListChangedEvents { get { return true; } }

		/// <summary>
		/// Each new item gets NextSortOrder before Add, so items added one after another get their
		/// own sort orders.
		/// </summary>
		protected override Object AddNewCore()
		{
			var result = DrawingType.NewDrawingType();
			result.SortOrder = NextSortOrder;
			Add(result);
			return result;
		}
		public DrawingType AddNew(DrawingType copyFrom)
		{
			var result = DrawingType.NewDrawingType(copyFrom);
			result.SortOrder = NextSortOrder;
			Add(result);
			return result;
		}
		#endregion
		#region Validation Rules

		/// <summary>
		/// An empty list is invalid even though it has no invalid items.
		/// </summary>
		protected override Boolean IsSelfValid { get { return base.IsSelfValid && Count > 0; } }

		#endregion
		#region Immutable

		#endregion
	}
}

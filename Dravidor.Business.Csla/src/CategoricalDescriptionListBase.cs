/*
 * A sorted list of categorical description children. Items can be looked up by Id or by
 * description text, and removals are refused for children that report they cannot be deleted.
 * Rules are checked whenever an insert, remove or set raises list-changed events.
 */
using System;

namespace Dravidor.Business.Csla
{
	[Serializable]
	public class CategoricalDescriptionListBase<T, C> : SortOrderListBase<T, C>, ICategoricalDescriptionList
		where T : CategoricalDescriptionListBase<T, C>
		where C : CategoricalDescriptionBase<C>, ICategoricalDescription
	{
		protected override bool CheckRulesOnInsertRemoveOrSetItemIfRaiseListChangedEvents
		{
			get
			{
				return true;
			}
		}

		public C GetItem(Guid id)
		{
			foreach (var child in this)
			{
				if (child.Id == id)
					return child;
			}
			return null;
		}

		/// <summary>
		/// Returns the first child whose description matches in the current culture,
		/// case-insensitive by default. It returns null when none matches.
		/// </summary>
		public C GetItem(string description, bool ignoreCase = true)
		{
			var comparison = ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;

			foreach (var child in this)
			{
				if (child.Description.Equals(description, comparison))
					return child;
			}

			return null;
		}

		/// <summary>
		/// Returns without removing anything when the index is past the end or the child's
		/// CanDelete is false. The item then stays in the list and no error is raised.
		/// </summary>
		protected override void RemoveItem(int index)
		{
			if (index >= Count)
				return;

			C child = this[index];

			if (!child.CanDelete)
			{
				return;
			}

			base.RemoveItem(index);
		}

		public Boolean Contains(Guid id)
		{
			return GetItem(id) != null;
		}
	}
}

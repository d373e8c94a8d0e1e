/*
 * Adds lookups by code to an Id list. A code match uses ordinal, case-sensitive string equality
 * and returns default(C) when no item matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class ReadOnlyListBaseHasIdCode<T, C> : ReadOnlyListBaseHasId<T, C>
		where T : ReadOnlyListBaseHasIdCode<T, C>
		where C : IHasId, IHasCode
	{
		public C GetItem(String code)
		{
			foreach (var item in this)
			{
				if (item.Code == code)
					return item;
			}

			return default(C);
		}

		public String[] GetCodes()
		{
			var items = this.Select(x => x.Code).ToArray();
			return items;
		}

		public DisplayValueItems ToDisplayValueItems()
		{
			// Items are keyed by code and ordered by SortValueItem. When two items share a code,
			// the later one's Id overwrites the earlier, so only one entry is kept.
			var sorted = new SortedDictionary<SortValueItem, Guid>();

			foreach (var item in this)
				sorted[(SortValueItem)item.Code] = item.Id;

			var list = new DisplayValueItems();

			foreach (var pair in sorted)
				list.Add(pair.Key.Value, pair.Value);

			return list;
		}
	}
}

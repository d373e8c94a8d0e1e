/*
 * A read-only list of items with an Id. GetIds copies each item's Id in list order, and an empty
 * list gives an empty array.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class ReadOnlyListBaseHasId<T, C> : CoreReadOnlyListBase<T, C> 
		where T : ReadOnlyListBaseHasId<T, C> 
		where C : IHasId
	{
		public Guid[] GetIds()
		{
			var list = new List<Guid>();
			foreach (var value in this)
				list.Add(value.Id);

			return list.ToArray();
		}
	}
}

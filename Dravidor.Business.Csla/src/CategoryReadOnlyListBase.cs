/*
 * Exposes a read-only list's items as IHasCategory through ICategoryList, casting each one lazily
 * by index.
 */
using Csla;
using System;
using System.Collections.Generic;

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class CategoryReadOnlyListBase<T, C> : CoreReadOnlyListBase<T, C>, ICategoryList
		where T : CategoryReadOnlyListBase<T, C>
		where C : IHasCategory
	{
		IEnumerator<IHasCategory> ICategoryList.GetEnumerator()
		{
			for (var i = 0; i < Count; i++)
				yield return (IHasCategory)this[i];
		}
	}
}

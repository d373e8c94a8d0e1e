/*
 * Lets a folder list of id-and-code items be walked as IHasCategory items through ICategoryList.
 */
using Csla;
using System;
using System.Collections.Generic;

namespace Dravidor.Business.Csla
{
	[Serializable]
	public class CategoryFolderReadOnlyListBaseHasIdCode<T, C> : FolderReadOnlyListBaseHasIdCode<T, C>,
		ICategoryList
		where T : CategoryFolderReadOnlyListBaseHasIdCode<T, C>
		where C : IHasCategory, IHasId, IHasCode
	{
		/// <summary>
		/// Items are yielded lazily by index, each one cast to IHasCategory.
		/// </summary>
		IEnumerator<IHasCategory> ICategoryList.GetEnumerator()
		{
			for (var i = 0; i < Count; i++)
				yield return (IHasCategory)this[i];
		}
	}
}

/*
 * Lets a selectable read-only list serve as an ICategoryList by yielding each item, taken by
 * index, as IHasCategory.
 */
using System.Collections.Generic;

namespace Dravidor.Business.Csla
{
    [System.Serializable]
	public abstract class SelectableCategoryReadOnlyListBase<T, C>
		: SelectableReadOnlyListBase<T, C>, ICategoryList
		where T : SelectableReadOnlyListBase<T, C>
		where C : IHasCategory, ISelectableHasId
	{
        IEnumerator<IHasCategory> ICategoryList.GetEnumerator()
        {
            for (int i = 0; i < this.Count; i++)
            {
                var item = this[i] as IHasCategory;
                yield return item;
            }
        }
    }
}

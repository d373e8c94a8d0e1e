/*
 * Reorders a sortable list so that every selected item comes first, keeps each group's existing
 * relative order, and renumbers the whole list from 0 with no gaps.
 */
using System.Collections.Generic;

namespace Dravidor.Business.Csla
{
    public static class SortOrderListExtensions
    {
        public static void MoveSelectedItemsToTop<T, C>(this SortOrderListBase<T, C> list)
            where T : SortOrderListBase<T, C>
            where C : ISortOrder, ISelectable
        {
            List<C> sortedItems = list.GetSortedItems();

            List<C> selectedItems = new List<C>();
            List<C> notSelectedItems = new List<C>();

            foreach (C item in sortedItems)
            {
                if (item.Selected)
                    selectedItems.Add(item);
                else
                    notSelectedItems.Add(item);
            }

            // For example, items with orders 0 to 3 where those at 1 and 3 are selected end up as
            // 0 and 1 for the selected pair and 2 and 3 for the others.
            int sortOrder = 0;
            foreach (C item in selectedItems)
                item.SortOrder = sortOrder++;

            foreach (C item in notSelectedItems)
                item.SortOrder = sortOrder++;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Csla;

namespace Dravidor.Business.Csla
{
    /// <summary>
    /// List whose items carry a 0-based SortOrder. Moves swap values with neighbours. Removal and
    /// saving renumber the items to 0..Count-1.
    /// </summary>
    [Serializable]
    public class SortOrderListBase<T, C> : CoreBusinessListBase<T, C>, ISortOrderList
        where T : SortOrderListBase<T, C>
        where C : ISortOrder
    {
        #region MoveUp/MoveDown

        /// <summary>
        /// Moves item up (towards top)
        /// </summary>
        /// <param name="item">Item to move up</param>
        /// <returns>True if any movement took place - i.e. when item not already at top</returns>
        public bool MoveUp(ISortOrder item)
        {
            // At 0 nothing moves. Otherwise the item trades places with the one above. For
            // example, an item at 2 with a neighbour at 1 ends at 1, and the neighbour ends at 2.
            // If no item holds the lower value (a gap), only the item moves.
            if (item.SortOrder == 0)
                return false;

            int newSortOrder = item.SortOrder - 1;
            // If values are duplicated, only the first match in list order is shifted.
            C itemAbove = GetItemBySortOrder(newSortOrder);
            if (itemAbove != null)
                itemAbove.SortOrder = itemAbove.SortOrder + 1;

            item.SortOrder = newSortOrder;

            OnItemInsertedRemovedOrSortOrderChanged();

            return true;
        }

        /// <summary>
        /// Moves item down (towards bottom)
        /// </summary>
        /// <param name="item">Item to move down</param>
        /// <returns>True if any movement took place - i.e. when item not already at bottom</returns>
        public bool MoveDown(ISortOrder item)
        {
            // The bottom is taken as Count - 1. This only holds when values are contiguous from 0.
            if (item.SortOrder == Count - 1)
                return false;

            int newSortOrder = item.SortOrder + 1;
            C itemBelow = GetItemBySortOrder(newSortOrder);
            if (itemBelow != null)
                itemBelow.SortOrder = itemBelow.SortOrder - 1;

            item.SortOrder = newSortOrder;

            OnItemInsertedRemovedOrSortOrderChanged();

            return true;
        }

        /// <summary>
        /// Moves item to the first item (index 0)
        /// </summary>
        /// <param name="item">Item to move to the top</param>
        /// <returns>True if any movement took place - i.e. when item not already at top</returns>
        public bool MoveToFirst(ISortOrder item)
        {
            // Without an item at 0 the loop below could never stop, so the list is renumbered
            // first.
            NormaliseSortOrderIfAnyLessThan0();
            CheckHasItemWithSortOrderZero();

            if (item.SortOrder == 0)
                return false;

            // Each MoveUp lowers SortOrder by one, so an item at 3 takes three steps.
            while (item.SortOrder != 0)
                MoveUp(item);

            return true;
        }
        /// <summary>
        /// Moves item to the last item (index Count - 1)
        /// </summary>
        /// <param name="item">Item to move to the bottom</param>
        /// <returns>True if any movement took place - i.e. when item not already at bottom</returns>
        public bool MoveToLast(ISortOrder item)
        {
            // Check if there is an empty space
            NormaliseSortOrder();

            // (if so there will now be no clash)
            int maxSortOrder = MaxSortOrder;
            // After renumbering, the maximum is Count - 1. On an empty list it is -1.
            if (item.SortOrder == maxSortOrder)
                return false;

            while (item.SortOrder != maxSortOrder)
                MoveDown(item);
            return true;
        }

        #endregion

        #region SortOrderHelpers

        /// <summary>
        /// Returns an item with the given sortOrder, or returns null if no item of that sortOrder exists
        /// </summary>
        /// <param name="sortOrder">SortOrder to retrieve by</param>
        /// <returns>Item or null</returns>
        private C GetItemBySortOrder(int sortOrder)
        {
            foreach (C item in this)
            {
                // Returns the first item in list order with this value, or default(C) if there is
                // none.
                if (item.SortOrder == sortOrder)
                    return item;
            }

            return default(C);
        }

        /// <summary>
        /// Check to see if an item exists with SortOrder = 0 (to prevent previous bug)
        /// No item will exist with SortOrder = 0 if database was previously inconsistent
        /// </summary>
        private void CheckHasItemWithSortOrderZero()
        {
            foreach (C item in this)
                if (item.SortOrder == 0)
                    return;

            // An item doesn't exist; renormalise the list then try again
            NormaliseSortOrder();
        }

        private static SortOrderComparer<C> s_sortOrderComparer = new SortOrderComparer<C>();

        /// <summary>
        /// Return maximum sortOrder in the list
        /// </summary>
        private int MaxSortOrder
        {
            get
            {
                // Starts at -1 so that an empty list gives -1, and NextSortOrder gives 0.
                int maxSortOrder = -1;
                foreach (C item in this)
                {
                    int sortOrder = item.SortOrder;
                    if (sortOrder > maxSortOrder)
                        maxSortOrder = sortOrder;
                }
                return maxSortOrder;
            }
        }

        /// <summary>
        /// Returns a default sort Order for a new item to be created.
        /// </summary>
        /// <remarks>
        /// This is the MaxSortOrder for other new items in the collection +1.
        /// Note that this may give a clash with an existing item, but if this
        /// situation is not rectified by the user, then the list is automatically
        /// renormalised on save. This will only result in a clash if there is a
        /// gap in the previous sortOrder values, otherwise there will be no clash.
        /// </remarks>
        /// <returns></returns>
        protected int NextSortOrder
        {
            // For orders 0, 1 and 2 this gives 3. For 0 and 5 it gives 6.
            get { return MaxSortOrder + 1; }
        }

        /// <summary>
        /// Normalises SortOrder so that clashes and gaps are removed.
        /// </summary>
        protected void NormaliseSortOrder()
        {
            // Assigns 0..Count-1 in sorted order. For example, 0, 0, 4 becomes 0, 1, 2.
            int normaliseCounter = 0;
            foreach (C item in GetSortedItems())
            {
                item.SortOrder = normaliseCounter++;
            }

            OnItemInsertedRemovedOrSortOrderChanged();
        }

        protected void NormaliseSortOrderIfAnyLessThan0()
        {
            foreach (C item in this)
                if (item.SortOrder < 0)
                {
                    NormaliseSortOrder();
                    return;
                }

        }
        #endregion

        /// <summary>
        /// Returns a list of the items sorted by sort order
        /// </summary>
        /// <returns></returns>
        public List<C> GetSortedItems()
        {
            List<C> sortedItems = new List<C>();
            foreach (C item in this)
                sortedItems.Add(item);

            sortedItems.Sort(s_sortOrderComparer);
            return sortedItems;
        }

        /// <summary>
        /// Returns the last item in the sorting order, or returns null if no
        /// items exist in the collection.
        /// </summary>
        protected C GetLastSortedItem()
        {
            C item = default(C);
            foreach (C currItem in this)
            {
                // The strict > keeps the earliest of several items that share the top value.
                if (item == null || currItem.SortOrder > item.SortOrder)
                    item = currItem;
            }
            return item;
        }

        #region InsertItem / RemoveItem

        /// <summary>
        /// The insert is not renumbered. The new item keeps the SortOrder the caller gave it.
        /// </summary>
        protected override void InsertItem(int index, C item)
        {
            base.InsertItem(index, item);

            OnItemInsertedRemovedOrSortOrderChanged();
        }

        protected override void RemoveItem(int index)
        {
            // Renumbering closes the gap the removed item leaves. For example, removing 1 from 0,
            // 1, 2 leaves 0, 1.
            base.RemoveItem(index);

            NormaliseSortOrder();
        }

        #endregion

        #region Sorting

        public virtual void SortAscending()
        {
            SortValueCache sortValueCache = new SortValueCache();
            // One cache serves the whole sort. OrderBy is stable, so equal keys keep their current
            // list order.
            C[] sortedArray = this.OrderBy(
                    x => StringNumberSortValueParser.ToSortValue(x.ToString(), sortValueCache)).ToArray();
            for (int i = 0; i < sortedArray.Length; i++)
                sortedArray[i].SortOrder = i;
            OnItemInsertedRemovedOrSortOrderChanged();
        }

        public virtual void SortDescending()
        {
            SortValueCache sortValueCache = new SortValueCache();
            // This is the ascending order reversed, so items with equal keys come out in reverse
            // list order.
            C[] sortedArray = this.OrderBy(
                    x => StringNumberSortValueParser.ToSortValue(x.ToString(), sortValueCache)).Reverse().ToArray();
            for (int i = 0; i < sortedArray.Length; i++)
                sortedArray[i].SortOrder = i;

            OnItemInsertedRemovedOrSortOrderChanged();
        }

        #endregion

        protected virtual void OnItemInsertedRemovedOrSortOrderChanged()
        { }

        /// <summary>
        /// Only renumbers. The base update is not called here.
        /// </summary>
        protected override void DataPortal_Update()
        {
            NormaliseSortOrder();
        }

        protected override void Child_Update(params object[] parameters)
        {
            // Renumbering happens before the base update, so children are saved with contiguous
            // values.
            NormaliseSortOrder();

            base.Child_Update(parameters);
        }
    }
}

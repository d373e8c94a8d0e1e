/*
 * Binding list that reports filter and sort changes with paired before and after events, plus a
 * static helper that attaches one handler to the before events of many lists. Each override raises
 * the Changing event, lets the base do the work, then raises Changed, so a listener can act both
 * before the list changes and after it. If the base call throws, Changed is not raised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Dravidor.Business
{
    /// <summary>
    /// Wraps every filter change in FilterChanging and FilterChanged, and every sort change in
    /// SortChanging and SortChanged. Both fire around the base call, so the Reset raised by the
    /// base always falls between them.
    /// </summary>
    public class FilterableBindingList<T> : FilterableBindingListBase<T>, IFilterable
    {
        public FilterableBindingList(IList<T> list)
            : base(list)
        {
        }

        IEnumerable IFilterable.SourceList
        {
            // Both interface views return the same SourceList of the base.
            get { return SourceList; }
        }

        IEnumerable ISortable.SourceList
        {
            get { return SourceList; }
        }

        /// <summary>
        /// Nothing is compared first, so Changing and Changed fire even when the filter is
        /// unchanged.
        /// </summary>
        public override void ApplyFilter(string propertyName, object filter)
        {
            OnFilterChanging();
            base.ApplyFilter(propertyName, filter);
            OnFilterChanged();
        }

        public override void RemoveFilter()
        {
            OnFilterChanging();
            base.RemoveFilter();
            OnFilterChanged();
        }

        public override void ApplySort(PropertyDescriptor[] properties, ListSortDirection direction)
        {
            OnSortChanging();
            base.ApplySort(properties, direction);
            OnSortChanged();
        }

        public override void RemoveSort()
        {
            OnSortChanging();
            base.RemoveSort();
            OnSortChanged();
        }

        /// <summary>
        /// A re-sort with the current sort is reported like any other sort change.
        /// </summary>
        public override void RefreshSort()
        {
            OnSortChanging();
            base.RefreshSort();
            OnSortChanged();
        }

        public event EventHandler FilterChanging;
        public event EventHandler FilterChanged;
        public event EventHandler SortChanging;
        public event EventHandler SortChanged;

        /// <summary>
        /// The null-conditional call does nothing when no handler is attached.
        /// </summary>
        private void OnFilterChanging()
        {
            FilterChanging?.Invoke(this, EventArgs.Empty);
        }

        private void OnFilterChanged()
        {
            FilterChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnSortChanging()
        {
            SortChanging?.Invoke(this, EventArgs.Empty);
        }

        private void OnSortChanged()
        {
            SortChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public static class FilterableBindingList
    {
        /// <summary>
        /// Attaches handler to FilterChanging and SortChanging of each list, once (a null array
        /// does nothing).
        /// </summary>
        public static void SubscribeFilterOrSortChanging(IEnumerable<IFilterable> filters, EventHandler handler)
        {
            if (filters == null)
                return;
            // Removing first leaves exactly one subscription per list after repeated calls, and
            // removing a handler that is not attached does nothing. The sequence is walked twice,
            // so it must yield the same lists both times.
            UnsubscribeFilterOrSortChanging(filters, handler);
            foreach (IFilterable filter in filters)
            {
                // Null entries are skipped.
                if (filter == null)
                    continue;
                filter.FilterChanging += handler;
                filter.SortChanging += handler;
            }
        }

        /// <summary>
        /// Detaches the handler from both events of each non-null list; a null sequence does
        /// nothing.
        /// </summary>
        public static void UnsubscribeFilterOrSortChanging(IEnumerable<IFilterable> filters, EventHandler handler)
        {
            if (filters == null)
                return;
            foreach (IFilterable filter in filters)
            {
                if (filter == null)
                    continue;
                filter.FilterChanging -= handler;
                filter.SortChanging -= handler;
            }
        }
    }
}

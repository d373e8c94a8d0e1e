/*
 * Sorting contract for a list: sort by property descriptor or by name, reapply or remove the sort,
 * and events around sort changes. SortableBindingList only holds a separator character, '|'.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Dravidor.Business
{
    public interface ISortable
    {
        IEnumerable SourceList { get; }
        void ApplySort(PropertyDescriptor property, ListSortDirection direction);
        void ApplySort(string propertyName, ListSortDirection direction);
        void RefreshSort();
        void RemoveSort();
        bool IsSorted { get; }
        PropertyDescriptor SortProperty { get; }
        event EventHandler SortChanging;
        event EventHandler SortChanged;
    }

    public static class SortableBindingList
    {
        public const char SEPARATOR = '|';
    }
}

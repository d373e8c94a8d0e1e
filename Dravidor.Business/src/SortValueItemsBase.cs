/*
 * List of sort items holding one item per value, which returns its values ordered by their sort
 * keys. Add and AddRange skip values already present, and GetSortedValues sorts the list in place
 * and then projects the values out. SortValueItemsHelper merges one or more collections, drops
 * duplicates and sorts them through a temporary list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravidor.Business {
    [Serializable]
    public class SortValueItemsBase<T> : List<SortValueItemBase<T>> where T : class {
        /// <summary>
        /// Returns the existing item when Value.Equals finds the value already present; otherwise
        /// it wraps the value and appends it. A null value is not matched and reaches the
        /// constructor, which calls ToString on it.
        /// </summary>
        public SortValueItemBase<T> Add(T value) {
            SortValueItemBase<T> item = GetItem(value);
            if(item != null)
                return item;

            item = new SortValueItemBase<T>(value);
            // Because item is a SortValueItemBase, this resolves to List.Add and does not recurse
            // into this overload.
            Add(item);
            return item;
        }

        public void AddRange(IEnumerable<T> values) {
            if(values == null)
                return;
            // Each value goes through Add, so duplicates within values collapse; a null sequence
            // adds nothing.
            foreach(T value in values)
                Add(value);
        }

        public SortValueItemBase<T> GetItem(T value) {
            // Linear scan, so adding n distinct values costs on the order of n squared
            // comparisons.
            foreach(SortValueItemBase<T> item in this) {
                if(item.Value.Equals(value))
                    return item;
            }
            return null;
        }

        public bool ContainsValue(T value) {
            SortValueItemBase<T> item = GetItem(value);
            return (item != null);
        }

        public T[] GetSortedValues() {
            // Sorts the list itself in place, ordering by SortValue and then by text, so the
            // list's own order changes as a side effect.
            Sort();
            return this.Select(i => i.Value).ToArray();
        }

        public List<T> GetSortedValuesList() {
            Sort();
            return this.Select(i => i.Value).ToList();
        }

        public static T[] GetSortedValues(IEnumerable<T> values) {
            // A temporary list drops duplicate values before sorting, and the caller's collection
            // is left untouched.
            SortValueItemsBase<T> sortValueItems = new SortValueItemsBase<T>();
            sortValueItems.AddRange(values);

            return sortValueItems.GetSortedValues();
        }
    }

    public static class SortValueItemsHelper {
        public static T[] GetSortedValues<T>(IEnumerable<T> values) where T : class {
            return SortValueItemsBase<T>.GetSortedValues(values);
        }

        public static T[] GetSortedValues<T>(params IEnumerable<T>[] collections) where T : class {
            // The dictionary keeps the first occurrence of each item across all collections:
            // {"b","a"} and {"a","c"} give b, a, c, which are then sorted to a, b, c.
            Dictionary<T, T> uniqueValues = new Dictionary<T, T>();
            foreach(IEnumerable<T> collection in collections) {
                foreach(T item in collection) {
                    if(!uniqueValues.ContainsKey(item))
                        uniqueValues[item] = item;
                }
            }
            return GetSortedValues<T>(uniqueValues.Keys);
        }

        public static string[] GetSortedValues(bool addEmptyString, IEnumerable<string> values) {
            if(!addEmptyString)
                return GetSortedValues<string>(values);

            // Copying to a list avoids changing the caller's collection when the empty string is
            // added; it is added only if missing, and it sorts first.
            var tmpList = values.ToList();
            if(!tmpList.Contains(string.Empty))
                tmpList.Add(string.Empty);

            return GetSortedValues<string>(tmpList);
        }

        public static string[] GetSortedValues(bool addEmptyString, params IEnumerable<string>[] collections) {
            Dictionary<string, string> uniqueValues = new Dictionary<string, string>();
            if(addEmptyString)
                uniqueValues[string.Empty] = string.Empty;
            foreach(IEnumerable<string> collection in collections) {
                foreach(string item in collection) {
                    if(!uniqueValues.ContainsKey(item))
                        uniqueValues[item] = item;
                }
            }
            return GetSortedValues<string>(uniqueValues.Keys);
        }
    }
}

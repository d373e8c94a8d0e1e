using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Dravidor.Business
{
    /// <summary>
    /// A bindable list of values that can be ticked. Added values start unticked; lists built from
    /// the values of a property (NewSelectableValues) start with every value ticked.
    /// </summary>
    [Serializable]
    public class SelectableValues<T> : BindingList<SelectableValue<T>>
    {
        public SelectableValue<T> Add(T value)
        {
            return Add(value, false);
        }

        public SelectableValue<T> Add(T value, bool selected)
        {
            var item = new SelectableValue<T>(value);
            item.Selected = selected;
            Add(item);
            return item;
        }

        public SelectableValue<T> Add(T value, object tag)
        {
            var item = new SelectableValue<T>(value);
            item.Tag = tag;
            Add(item);
            return item;
        }

        public void AddRange(IEnumerable<T> values)
        {
            if (values == null)
                return;
            foreach (T value in values)
                Add(value);
        }

        /// <summary>
        /// The first item holding value, or null.
        /// </summary>
        public SelectableValue<T> GetSelectableValue(T value)
        {
            foreach (SelectableValue<T> item in this)
                if (Equals(item.Value, value))
                    return item;
            return null;
        }

        public bool ContainsSelectableValue(T value)
        {
            return GetSelectableValue(value) != null;
        }

        public T[] GetSelectedValues()
        {
            return this.Where(i => i.Selected).Select(i => i.Value).ToArray();
        }

        public int SelectedCount
        {
            get { return this.Count(i => i.Selected); }
        }

        public void SetAllSelected(bool selected)
        {
            foreach (SelectableValue<T> item in this)
                item.Selected = selected;
        }

        /// <summary>
        /// Copies the ticks of the values that other also holds; the other values keep theirs.
        /// </summary>
        public void SetSelectedFrom(SelectableValues<T> other)
        {
            if (other == null)
                return;
            foreach (SelectableValue<T> item in this)
            {
                SelectableValue<T> otherItem = other.GetSelectableValue(item.Value);
                if (otherItem != null)
                    item.Selected = otherItem.Selected;
            }
        }

        /// <summary>
        /// A copy of the list and of its items, so ticks in the copy do not change this list.
        /// </summary>
        public SelectableValues<T> Clone()
        {
            var clone = new SelectableValues<T>();
            CopyTo(clone);
            return clone;
        }

        protected void CopyTo(SelectableValues<T> list)
        {
            foreach (SelectableValue<T> item in this)
                list.Add(item.Clone());
        }

        /// <summary>
        /// One ticked value per distinct value of the property among items (the item itself when
        /// propertyName is empty), with the number of items holding it, sorted by value. Display
        /// is the value formatted with format when it is IFormattable.
        /// </summary>
        public static SelectableValues<T> NewSelectableValues(IEnumerable items, string propertyName, string format)
        {
            var list = new SelectableValues<T>();
            foreach (var pair in CountValues(items, propertyName, v => v == null ? default(T) : (T)v))
            {
                var item = new SelectableValue<T>(pair.Key.Value, FormatValue(pair.Key.Value, format));
                item.Count = pair.Value;
                item.Selected = true;
                list.Add(item);
            }
            return list;
        }

        internal static string FormatValue(object value, string format)
        {
            if (value == null)
                return string.Empty;
            var formattable = value as IFormattable;
            if (formattable != null && !string.IsNullOrEmpty(format))
                return formattable.ToString(format, CultureInfo.CurrentCulture);
            return value.ToString();
        }

        /// <summary>
        /// The distinct values (converted by toValue) with their counts, sorted by value, nulls
        /// first.
        /// </summary>
        internal static List<KeyValuePair<NullObject<V>, int>> CountValues<V>(IEnumerable items, string propertyName, Func<object, V> toValue)
        {
            var counts = new Dictionary<NullObject<V>, int>();
            if (items != null)
            {
                PropertyDescriptor property = null;
                Type propertyOwner = null;
                foreach (object item in items)
                {
                    object value = item;
                    if (!string.IsNullOrEmpty(propertyName))
                    {
                        if (item == null)
                            continue;
                        if (propertyOwner != item.GetType())
                        {
                            propertyOwner = item.GetType();
                            property = TypeDescriptor.GetProperties(item).Find(propertyName, false);
                        }
                        value = property == null ? null : property.GetValue(item);
                    }
                    NullObject<V> key = toValue(value);
                    int count;
                    counts.TryGetValue(key, out count);
                    counts[key] = count + 1;
                }
            }
            var sorted = counts.ToList();
            sorted.Sort((a, b) => CompareValues(a.Key.Value, b.Key.Value));
            return sorted;
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null)
                return b == null ? 0 : -1;
            if (b == null)
                return 1;
            var text = a as string;
            if (text != null)
                return string.Compare(text, b as string, StringComparison.CurrentCultureIgnoreCase);
            var comparable = a as IComparable;
            if (comparable != null)
            {
                try { return comparable.CompareTo(b); }
                catch (ArgumentException) { }
            }
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }
    }
}

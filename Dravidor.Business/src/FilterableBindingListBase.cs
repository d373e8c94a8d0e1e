using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Dravidor.Business
{
    /// <summary>
    /// A filtered and sorted view over an IList&lt;T&gt; that never changes the order of the source.
    /// The view is a list of source positions; while it is neither filtered nor sorted it shows
    /// the source as it is. Views can be chained: the source may itself be a filtered list.
    /// When the source is an IBindingList, its ListChanged events are followed and add, edit and
    /// search calls are passed to it.
    /// </summary>
    public class FilterableBindingListBase<T> : IList<T>, IBindingList, IList, ICancelAddNew
    {
        private readonly IList<T> m_list;
        private readonly IBindingList m_bindingList;

        // Source positions in view order. Null while the view shows the source as it is.
        private List<int> m_map;

        private bool m_isFiltered;
        private string m_filterProperties;
        private object m_filter;
        private FilterMethod m_filterMethod = DefaultFilter.Filter;

        private bool m_isSorted;
        private PropertyDescriptor[] m_sortBy;
        private ListSortDirection m_sortDirection = ListSortDirection.Ascending;

        public FilterableBindingListBase(IList<T> list)
        {
            if (list == null)
                throw new ArgumentNullException(nameof(list));
            m_list = list;
            m_bindingList = list as IBindingList;
            if (m_bindingList != null)
                m_bindingList.ListChanged += SourceChanged;
        }

        /// <summary>
        /// The list this view is built on.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IList<T> SourceList
        {
            get { return m_list; }
        }

        #region Filter

        /// <summary>
        /// Decides whether a value passes the filter. It gets the value of the filtered property
        /// (or the item itself when no property is named) and the filter given to ApplyFilter.
        /// Null sets back the default, DefaultFilter.Filter.
        /// </summary>
        public FilterMethod FilterMethod
        {
            get { return m_filterMethod; }
            set { m_filterMethod = value ?? DefaultFilter.Filter; }
        }

        /// <summary>
        /// The property name(s) last given to ApplyFilter.
        /// </summary>
        public string FilterProperties
        {
            get { return m_filterProperties; }
        }

        /// <summary>
        /// The filter last given to ApplyFilter.
        /// </summary>
        public object FilterValue
        {
            get { return m_filter; }
        }

        public bool IsFiltered
        {
            get { return m_isFiltered; }
        }

        /// <summary>
        /// Shows only the items whose property passes FilterMethod. Several properties can be named,
        /// separated by '|', e.g. "Number|Name": an item passes when any of them passes. A null or
        /// empty name hands the item itself to FilterMethod. Names that match no property are
        /// skipped.
        /// </summary>
        public virtual void ApplyFilter(string propertyName, object filter)
        {
            m_filterProperties = propertyName;
            m_filter = filter;
            m_isFiltered = true;
            Rebuild();
        }

        public virtual void RemoveFilter()
        {
            m_filterProperties = null;
            m_filter = null;
            m_isFiltered = false;
            Rebuild();
        }

        private bool PassesFilter(T item, PropertyDescriptor[] properties)
        {
            if (properties == null)
                return m_filterMethod(item, m_filter);
            foreach (PropertyDescriptor property in properties)
            {
                object value = item == null ? null : property.GetValue(item);
                if (m_filterMethod(value, m_filter))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Null when the item itself is filtered.
        /// </summary>
        private PropertyDescriptor[] GetFilterProperties()
        {
            if (string.IsNullOrEmpty(m_filterProperties))
                return null;
            return GetProperties(m_filterProperties);
        }

        private static PropertyDescriptor[] GetProperties(string propertyNames)
        {
            var list = new List<PropertyDescriptor>();
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
            foreach (string name in propertyNames.Split(SortableBindingList.SEPARATOR))
            {
                PropertyDescriptor descriptor = properties.Find(name.Trim(), false);
                if (descriptor != null)
                    list.Add(descriptor);
            }
            return list.ToArray();
        }

        #endregion

        #region Sort

        public bool IsSorted
        {
            get { return m_isSorted; }
        }

        public ListSortDirection SortDirection
        {
            get { return m_sortDirection; }
        }

        /// <summary>
        /// The first sort property, or null.
        /// </summary>
        public PropertyDescriptor SortProperty
        {
            get { return m_sortBy != null && m_sortBy.Length > 0 ? m_sortBy[0] : null; }
        }

        public virtual void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            ApplySort(property == null ? new PropertyDescriptor[0] : new PropertyDescriptor[] { property }, direction);
        }

        /// <summary>
        /// Several properties can be given, separated by '|'. For example, "LastName|FirstName"
        /// sorts by LastName, then by FirstName. Names that match no property are skipped.
        /// </summary>
        public virtual void ApplySort(string propertyName, ListSortDirection direction)
        {
            PropertyDescriptor[] properties = string.IsNullOrEmpty(propertyName)
                ? new PropertyDescriptor[0] : GetProperties(propertyName);
            ApplySort(properties, direction);
        }

        public virtual void ApplySort(PropertyDescriptor[] properties, ListSortDirection direction)
        {
            m_sortBy = properties;
            m_sortDirection = direction;
            m_isSorted = true;
            Rebuild();
        }

        public virtual void RemoveSort()
        {
            m_sortBy = null;
            m_sortDirection = ListSortDirection.Ascending;
            m_isSorted = false;
            Rebuild();
        }

        /// <summary>
        /// Sorts again with the current properties and direction, e.g. after values changed.
        /// </summary>
        public virtual void RefreshSort()
        {
            if (m_isSorted)
                Rebuild();
        }

        /// <summary>
        /// Compares the sort values one by one; a null ranks after any other value. Equal items
        /// keep their source order.
        /// </summary>
        private int CompareItems(object[] valuesA, object[] valuesB)
        {
            for (int i = 0; i < valuesA.Length; i++)
            {
                int result = CompareValues(valuesA[i], valuesB[i]);
                if (result != 0)
                    return m_sortDirection == ListSortDirection.Ascending ? result : -result;
            }
            return 0;
        }

        private static int CompareValues(object valueA, object valueB)
        {
            if (valueA == null)
                return valueB == null ? 0 : 1;
            if (valueB == null)
                return -1;
            var text = valueA as string;
            if (text != null)
                return string.Compare(text, valueB as string, StringComparison.CurrentCultureIgnoreCase);
            var comparable = valueA as IComparable;
            if (comparable != null)
                return comparable.CompareTo(valueB);
            if (valueA.Equals(valueB))
                return 0;
            return string.Compare(valueA.ToString(), valueB.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        private object[] GetSortValues(T item)
        {
            if (m_sortBy == null || m_sortBy.Length == 0)
                return new object[] { item };
            var values = new object[m_sortBy.Length];
            for (int i = 0; i < m_sortBy.Length; i++)
                values[i] = item == null ? null : m_sortBy[i].GetValue(item);
            return values;
        }

        #endregion

        #region View

        /// <summary>
        /// Builds the view again from the source and raises a single Reset.
        /// </summary>
        private void Rebuild()
        {
            BuildMap();
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        private void BuildMap()
        {
            if (!m_isFiltered && !m_isSorted)
            {
                m_map = null;
                return;
            }

            var map = new List<int>(m_list.Count);
            PropertyDescriptor[] filterProperties = m_isFiltered ? GetFilterProperties() : null;
            for (int i = 0; i < m_list.Count; i++)
            {
                if (!m_isFiltered || PassesFilter(m_list[i], filterProperties))
                    map.Add(i);
            }

            if (m_isSorted)
            {
                // OrderBy is stable, so equal items keep their source order.
                var keys = map.ToDictionary(i => i, i => GetSortValues(m_list[i]));
                map = map.OrderBy(i => keys[i], Comparer<object[]>.Create(CompareItems)).ToList();
            }

            m_map = map;
        }

        private int ToSourceIndex(int viewIndex)
        {
            if (m_map == null || viewIndex < 0)
                return viewIndex;
            return m_map[viewIndex];
        }

        private int ToViewIndex(int sourceIndex)
        {
            if (m_map == null || sourceIndex < 0)
                return sourceIndex;
            return m_map.IndexOf(sourceIndex);
        }

        /// <summary>
        /// Turns source changes into view changes. An added item is shown at the end of the view
        /// (whether or not it passes the filter) until the next filter or sort; a deleted item
        /// leaves it; an edited item stays where it is. Anything else builds the view again.
        /// </summary>
        private void SourceChanged(object sender, ListChangedEventArgs e)
        {
            if (m_map == null)
            {
                OnListChanged(e);
                return;
            }

            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    for (int i = 0; i < m_map.Count; i++)
                        if (m_map[i] >= e.NewIndex)
                            m_map[i]++;
                    m_map.Add(e.NewIndex);
                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, m_map.Count - 1));
                    break;

                case ListChangedType.ItemDeleted:
                    int viewIndex = m_map.IndexOf(e.NewIndex);
                    if (viewIndex >= 0)
                        m_map.RemoveAt(viewIndex);
                    for (int i = 0; i < m_map.Count; i++)
                        if (m_map[i] > e.NewIndex)
                            m_map[i]--;
                    if (viewIndex >= 0)
                        OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, viewIndex));
                    break;

                case ListChangedType.ItemChanged:
                    int changedIndex = m_map.IndexOf(e.NewIndex);
                    if (changedIndex >= 0)
                        OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, changedIndex, e.PropertyDescriptor));
                    break;

                default:
                    Rebuild();
                    break;
            }
        }

        /// <summary>
        /// A copy of the items in view order.
        /// </summary>
        public T[] ToArray()
        {
            var array = new T[Count];
            CopyTo(array, 0);
            return array;
        }

        #endregion

        #region IBindingList

        public event ListChangedEventHandler ListChanged;

        protected void OnListChanged(ListChangedEventArgs e)
        {
            ListChanged?.Invoke(this, e);
        }

        public bool AllowEdit
        {
            get { return m_bindingList != null ? m_bindingList.AllowEdit : !m_list.IsReadOnly; }
        }

        public bool AllowNew
        {
            get { return m_bindingList != null && m_bindingList.AllowNew; }
        }

        public bool AllowRemove
        {
            get { return m_bindingList != null ? m_bindingList.AllowRemove : !m_list.IsReadOnly; }
        }

        public bool SupportsChangeNotification
        {
            get { return true; }
        }

        public bool SupportsSearching
        {
            get { return m_bindingList != null && m_bindingList.SupportsSearching; }
        }

        public bool SupportsSorting
        {
            get { return true; }
        }

        public object AddNew()
        {
            if (m_bindingList == null)
                return null;
            return m_bindingList.AddNew();
        }

        public void AddIndex(PropertyDescriptor property)
        {
            if (m_bindingList != null)
                m_bindingList.AddIndex(property);
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
            if (m_bindingList != null)
                m_bindingList.RemoveIndex(property);
        }

        /// <summary>
        /// The view position of the first item whose property equals key, or -1.
        /// </summary>
        public int Find(PropertyDescriptor property, object key)
        {
            for (int i = 0; i < Count; i++)
                if (Equals(property.GetValue(this[i]), key))
                    return i;
            return -1;
        }

        void ICancelAddNew.CancelNew(int itemIndex)
        {
            var cancelAddNew = m_list as ICancelAddNew;
            if (cancelAddNew != null && itemIndex >= 0 && itemIndex < Count)
                cancelAddNew.CancelNew(ToSourceIndex(itemIndex));
        }

        void ICancelAddNew.EndNew(int itemIndex)
        {
            var cancelAddNew = m_list as ICancelAddNew;
            if (cancelAddNew != null && itemIndex >= 0 && itemIndex < Count)
                cancelAddNew.EndNew(ToSourceIndex(itemIndex));
        }

        #endregion

        #region IList<T>

        public T this[int index]
        {
            get { return m_list[ToSourceIndex(index)]; }
            set { m_list[ToSourceIndex(index)] = value; }
        }

        public int Count
        {
            get { return m_map == null ? m_list.Count : m_map.Count; }
        }

        public bool IsReadOnly
        {
            get { return m_list.IsReadOnly; }
        }

        /// <summary>
        /// Add, Insert, Remove and Clear go to the source; the view follows its events.
        /// </summary>
        public void Add(T item)
        {
            m_list.Add(item);
        }

        public void Clear()
        {
            m_list.Clear();
        }

        public bool Contains(T item)
        {
            return IndexOf(item) >= 0;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            foreach (T item in this)
                array[arrayIndex++] = item;
        }

        public IEnumerator<T> GetEnumerator()
        {
            if (m_map == null)
                return m_list.GetEnumerator();
            return m_map.ToArray().Select(i => m_list[i]).GetEnumerator();
        }

        public int IndexOf(T item)
        {
            return ToViewIndex(m_list.IndexOf(item));
        }

        /// <summary>
        /// Inserts into the source before the item at this view position.
        /// </summary>
        public void Insert(int index, T item)
        {
            m_list.Insert(index < Count ? ToSourceIndex(index) : m_list.Count, item);
        }

        public bool Remove(T item)
        {
            return m_list.Remove(item);
        }

        public void RemoveAt(int index)
        {
            m_list.RemoveAt(ToSourceIndex(index));
        }

        #endregion

        #region IList

        object IList.this[int index]
        {
            get { return this[index]; }
            set { this[index] = (T)value; }
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        int IList.Add(object value)
        {
            Add((T)value);
            return IndexOf((T)value);
        }

        bool IList.Contains(object value)
        {
            return value is T && Contains((T)value);
        }

        int IList.IndexOf(object value)
        {
            return value is T ? IndexOf((T)value) : -1;
        }

        void IList.Insert(int index, object value)
        {
            Insert(index, (T)value);
        }

        void IList.Remove(object value)
        {
            if (value is T)
                Remove((T)value);
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return m_list; }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            foreach (T item in this)
                array.SetValue(item, index++);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}

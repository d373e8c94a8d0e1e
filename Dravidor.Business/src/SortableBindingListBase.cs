/*
 * Presents a sorted view of an IList<T> without reordering the list itself. m_sortIndexes holds
 * one ListItem per source item, carrying the sort key values and the item's position in the
 * source, and DoSort rebuilds it in ascending key order. Descending order comes from reading that
 * list from its end in OriginalIndex, SortedIndex and SortedEnumerator. Indexing, enumeration and
 * removal go through this mapping, while writes go to the source. When the source is an
 * IBindingList, its ListChanged events update the mapping and are re-raised with view positions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Dravidor.Business {
    public class SortableBindingListBase<T> : IList<T>, IBindingList, System.Collections.IList, ICancelAddNew {

        /// <summary>
        /// The wrapped list; items live only here, and every add, insert and removal is applied to
        /// it.
        /// </summary>
        private IList<T> m_list;
        /// <summary>
        /// Set only when the source implements IBindingList; otherwise the forwarded capabilities
        /// report false, null or -1, and source changes raise no events here.
        /// </summary>
        private bool m_supportsBinding;
        private IBindingList m_bindingList;

        private ListSortDirection m_sortOrder = ListSortDirection.Ascending;
        private bool m_isSorted;
        /// <summary>
        /// Kept in ascending key order even for a descending sort; the direction is applied
        /// whenever positions are read.
        /// </summary>
        private List<ListItem> m_sortIndexes = new List<ListItem>();
        private PropertyDescriptor[] m_sortBy;

        public SortableBindingListBase(IList<T> list) {
            m_list = list;

            IBindingList bindingList = m_list as IBindingList;
            if (bindingList != null) {
                m_supportsBinding = true;
                m_bindingList = bindingList;
                m_bindingList.ListChanged += new ListChangedEventHandler(this.SourceChanged);
            }
        }

        /// <summary>
        /// When unsorted, view and source positions are equal, so the event is passed on unchanged.
        /// When sorted, the handler brings m_sortIndexes into step before re-raising with view
        /// positions.
        /// </summary>
        private void SourceChanged(object sender, ListChangedEventArgs e) {

            if (m_isSorted) {

                switch (e.ListChangedType) {
                    case ListChangedType.ItemAdded:
                        T newItemAdded = m_list[e.NewIndex];

                        // An item appended at the end of the source is placed without comparing
                        // keys: added at the end for ascending, inserted at the front for
                        // descending, so it shows as the last row either way. With 4 entries
                        // afterwards in descending order, entry 0 maps to view row 4 - 1 - 0 = 3,
                        // the last one.
                        if (e.NewIndex == m_list.Count - 1) {
                            ListItem newItem = NewListItem(newItemAdded, e.NewIndex);

                            if (m_sortOrder == ListSortDirection.Ascending) {
                                m_sortIndexes.Add(newItem);
                            } else {
                                m_sortIndexes.Insert(0, newItem);
                            }

                            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, SortedIndex(e.NewIndex)));
                        }
                        else {
                            // An insert elsewhere shifts the source positions of later items, so
                            // the whole mapping is rebuilt.
                            DoSort();
                        }
                        break;
                    case ListChangedType.ItemChanged:
                        // The item is not moved even if a sort key changed; its row stays where it
                        // is until the next sort.
                        OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, SortedIndex(e.NewIndex), e.PropertyDescriptor));
                        break;
                    case ListChangedType.ItemDeleted:
                        // e.NewIndex is the source position the item had before removal. Its entry
                        // is removed and every later source position shifts down by one: deleting
                        // index 1 from a, b, c drops b's entry and turns c's BaseIndex from 2 into
                        // 1.
                        int index = InternalIndex(e.NewIndex);
                        int reverseIndex = index;
                        // reverseIndex is the row the deleted item occupied in the descending
                        // view.
                        if (m_isSorted && m_sortOrder == ListSortDirection.Descending)
                            reverseIndex = m_sortIndexes.Count - 1 - index; 
                        m_sortIndexes.RemoveAt(index);
                        foreach (ListItem item in m_sortIndexes)
                            if (item.BaseIndex > e.NewIndex)
                                item.BaseIndex -= 1;
                        OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, reverseIndex, e.PropertyDescriptor));
                        break;
                    default:
                        // Moves, resets and other change kinds rebuild the mapping.
                        DoSort();
                        break;
                }
            }
            else {
                OnListChanged(e);
            }
        }
        /// <summary>
        /// Rebuilds the mapping from the current source order and raises Reset, since any row may
        /// have moved. With no sort properties each key is the item itself, compared as
        /// ListItem.CompareTo describes, and m_isSorted is still set. List.Sort is not stable, so
        /// items with equal keys may come out in any order.
        /// </summary>
        private void DoSort() {
            int index = 0;
            m_sortIndexes.Clear();

            if (m_sortBy == null || m_sortBy.Length == 0) {
                foreach (T obj in m_list) {
                    m_sortIndexes.Add(new ListItem(obj, index));
                    index++;
                }
            }
            else {
                Dictionary<int, int> addedIndex = new Dictionary<int, int>();
                foreach (T obj in m_list) {
                    if (!addedIndex.ContainsKey(index)) {
                        ListItem newItem = NewListItem(obj, index);
                        m_sortIndexes.Add(newItem);
                        addedIndex.Add(index, index);
                        index++;
                    }
                }
            }

            m_sortIndexes.Sort();
            m_isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
        }

        /// <summary>
        /// Builds a key with one value per sort property, in property order.
        /// </summary>
        private ListItem NewListItem(T obj, int index) {
            if (m_sortBy == null || m_sortBy.Length == 0)
                return new ListItem(obj, index);

            ListItem listItem = null;

            foreach (PropertyDescriptor descriptor in m_sortBy) {
                object value = descriptor.GetValue(obj);
                // A null DateTime? becomes DateTime.MaxValue, so empty dates sort after every real
                // date in ascending order.
                if (value == null && descriptor.PropertyType == typeof(DateTime?))
                    value = DateTime.MaxValue;
                if (listItem == null)
                    listItem = new ListItem(value, index);
                else
                    listItem.Values.Add(value);
            }

            if (listItem == null)
                listItem = new ListItem(obj, index);

            return listItem;
        }

        /// <summary>
        /// Returns the view to source order and raises Reset; the direction falls back to
        /// ascending.
        /// </summary>
        private void UndoSort() {
            m_sortIndexes.Clear();
            m_sortBy = null;
            m_sortOrder = ListSortDirection.Ascending;
            m_isSorted = false;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
        }

        #region Sorted Enumerator

        /// <summary>
        /// Walks m_sortIndexes forward for ascending and backward for descending, reading each item
        /// from the source through BaseIndex. It holds the live lists, so changing them during
        /// enumeration changes what it yields.
        /// </summary>
        private class SortedEnumerator : IEnumerator<T> {
            #region IEnumerator<T> Members

            public T Current {
                get {
                    return m_list[m_sortIndex[m_index].BaseIndex];
                }
            }

            #endregion

            #region IDisposable Members

            private bool m_disposedValue = false;
            protected virtual void Dispose(bool disposing) {
                if (!this.m_disposedValue) {
                    if (disposing)
                    { }
                }

                this.m_disposedValue = true;
            }

            public void Dispose() {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            ~SortedEnumerator() {
                Dispose(false);
            }

            #endregion

            #region IEnumerator Members

            object System.Collections.IEnumerator.Current {
                get {
                    return m_list[m_sortIndex[m_index].BaseIndex];
                }
            }

            public bool MoveNext() {
                if (m_sortDirection == ListSortDirection.Ascending) {
                    if (m_index < m_sortIndex.Count - 1) {
                        m_index++;
                        return true;
                    }
                    else {
                        return false;
                    }
                }
                else {
                    if (m_index > 0) {
                        m_index--;
                        return true;
                    }
                    else {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Starts one step outside the list, so the first MoveNext lands on the first row in
            /// the chosen direction.
            /// </summary>
            public void Reset() {
                if (m_sortDirection == ListSortDirection.Ascending) {
                    m_index = -1;
                }
                else {
                    m_index = m_sortIndex.Count;
                }
            }

            #endregion

            public SortedEnumerator(IList<T> list, List<ListItem> sortIndex, ListSortDirection direction) {
                m_list = list;
                m_sortIndex = sortIndex;
                m_sortDirection = direction;
                Reset();
            }

            private IList<T> m_list;
            private List<ListItem> m_sortIndex;
            private ListSortDirection m_sortDirection;
            private int m_index;
        }

        #endregion

        #region List Item

        /// <summary>
        /// One entry of the mapping: Values holds the key values and BaseIndex the item's source
        /// position, lowered when an earlier source item is deleted.
        /// </summary>
        private class ListItem : IComparable<ListItem> {
            public List<object> Values { get; private set; }
            public int BaseIndex { get; set; }

            public ListItem(object value, int baseIndex) {
                Values = new List<object>();
                BaseIndex = baseIndex;
                Values.Add(value);
            }

            #region IComparable<ListItem> Members

            /// <summary>
            /// Compares keys value by value and returns the first difference: for keys Smith, 30
            /// and Smith, 25 the names tie and 30 against 25 gives a positive result. A null sorts
            /// after any non-null value. When this key has more values than the other and the
            /// shared ones tie, it counts as greater. Values that are not IComparable compare by
            /// ToString when they are not equal.
            /// </summary>
            public int CompareTo(ListItem other) {
                if (other == null)
                    return 1;

                List<object> otherValues = other.Values;
                for (int i = 0; i < Values.Count; i++) {
                    if (otherValues.Count <= i)
                        return 1;

                    object valueA = Values[i];
                    object valueB = otherValues[i];

                    if (valueA == null) {
                        if (valueB != null)
                            return 1;
                    }
                    if (valueB == null) {
                        if (valueA != null)
                            return -1;
                    }
                    if (valueA == null && valueB == null)
                        continue;
                    if (valueA is IComparable) {
                        int result = ((IComparable)valueA).CompareTo(valueB);
                        if (result != 0)
                            return result;
                    }
                    else {
                        if (!valueA.Equals(valueB)) {
                            int result = valueA.ToString().CompareTo(valueB.ToString());
                            if (result != 0)
                                return result;
                        }
                    }
                }

                return 0;
            }

            #endregion

            public override string ToString() {
                // Key values joined by spaces.
                return string.Join(" ", Values.ToArray()).Trim();
            }
        }

        #endregion

        #region IBindingList Members

        /// <summary>
        /// The wrapped list in source order, bypassing the sorted view.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IList<T> SourceList {
            get {
                return m_list;
            }
        }

        public IEnumerator<T> GetEnumerator() {
            if (m_isSorted)
                return new SortedEnumerator(m_list, m_sortIndexes, m_sortOrder);
            else
                return m_list.GetEnumerator();
        }

        public void AddIndex(PropertyDescriptor property) {
            if (m_supportsBinding)
                m_bindingList.AddIndex(property);
        }

        /// <summary>
        /// Forwarded to the source; null when the source is not an IBindingList.
        /// </summary>
        public object AddNew() {
            if (m_supportsBinding)
                return m_bindingList.AddNew();
            else
                return null;
        }

        public bool AllowEdit {
            get {
                if (m_supportsBinding)
                    return m_bindingList.AllowEdit;
                else
                    return false;
            }
        }

        public bool AllowNew {
            get {
                if (m_supportsBinding)
                    return m_bindingList.AllowNew;
                else
                    return false;
            }
        }

        public bool AllowRemove {
            get {
                if (m_supportsBinding)
                    return m_bindingList.AllowRemove;
                else
                    return false;
            }
        }

        /// <summary>
        /// Names separated by '|' give a multi-key sort in the order written, such as
        /// "LastName|FirstName"; unknown names are skipped without error. A null or empty name
        /// yields no properties, so DoSort compares the items themselves.
        /// </summary>
        public virtual void ApplySort(string propertyName, ListSortDirection direction) {
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();

            if (!string.IsNullOrEmpty(propertyName)) {
                string[] names = propertyName.Split(new char[] { '|' });
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));

                foreach (string name in names) {
                    foreach (PropertyDescriptor descriptor in properties) {
                        if (name == descriptor.Name)
                            list.Add(descriptor);
                    }
                }
            }

            ApplySort(list.ToArray(), direction);
        }

        public virtual void ApplySort(PropertyDescriptor property, ListSortDirection direction) {
            m_sortBy = new PropertyDescriptor[] { property };
            m_sortOrder = direction;
            DoSort();
        }

        public virtual void ApplySort(PropertyDescriptor[] properties, ListSortDirection direction) {
            m_sortBy = properties;
            m_sortOrder = direction;
            DoSort();
        }

        public int Find(string propertyName, object key) {
            PropertyDescriptor property = GetPropertyDescriptor(propertyName);
            return Find(property, key);
        }

        /// <summary>
        /// Throws ArgumentException for a name T has no property for, and returns null for a null
        /// or empty name.
        /// </summary>
        private static PropertyDescriptor GetPropertyDescriptor(string propertyName) {
            if (!string.IsNullOrEmpty(propertyName)) {
                Type type = typeof(T);
                foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(type)) {
                    if (descriptor.Name == propertyName)
                        return descriptor;
                }
                throw new ArgumentException(string.Format(StringsBiz.PropertyNameNotFound,
                    propertyName), propertyName);
            }
            return null;
        }

        /// <summary>
        /// Searching is done by the source only; the found source position is translated to its row
        /// in the view.
        /// </summary>
        public int Find(PropertyDescriptor property, object key) {
            if (m_supportsBinding) {
                int index = m_bindingList.Find(property, key);
                if (index > -1)
                    return SortedIndex(index);
                else
                    return -1;
            }
            return -1;
        }

        public bool IsSorted {
            get { return m_isSorted; }
        }

        public event ListChangedEventHandler ListChanged;

        protected void OnListChanged(ListChangedEventArgs e) {
            if (ListChanged != null)
                ListChanged(this, e);
        }

        public void RemoveIndex(PropertyDescriptor property) {
            if (m_supportsBinding)
                m_bindingList.RemoveIndex(property);
        }

        public virtual void RemoveSort() {
            UndoSort();
        }

        public ListSortDirection SortDirection {
            get {
                return m_sortOrder;
            }
        }

        /// <summary>
        /// For a multi-key sort this is only the first key.
        /// </summary>
        public PropertyDescriptor SortProperty {
            get {
                if (m_sortBy != null && m_sortBy.Length > 0)
                    return m_sortBy[0];
                else
                    return null;
            }
        }

        public bool SupportsChangeNotification {
            get { return true; }
        }

        public bool SupportsSearching {
            get {
                if (m_supportsBinding)
                    return m_bindingList.SupportsSearching;
                else
                    return false;
            }
        }

        public bool SupportsSorting {
            get { return true; }
        }

        #endregion

        #region IList Members

        /// <summary>
        /// Copies in view order, starting at arrayIndex.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex) {
            int count = arrayIndex;
            foreach (T item in this) {
                array[count] = item;
                count++;
            }
        }
        /// <summary>
        /// Fills a temporary T[] as long as the target in view order, then copies the part from
        /// index onward.
        /// </summary>
        void System.Collections.ICollection.CopyTo(Array array, int index) {
            T[] tmp = new T[array.Length];
            CopyTo(tmp, index);
            Array.Copy(tmp, index, array, index, array.Length - index);
        }

        public int Count {
            get { return m_list.Count; }
        }

        bool System.Collections.ICollection.IsSynchronized {
            get { return false; }
        }

        object System.Collections.ICollection.SyncRoot {
            get { return m_list; }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        public void Add(T item) {
            m_list.Add(item);
        }

        /// <summary>
        /// The return value is the new item's view row. For a source that raises ItemAdded during
        /// Add, SourceChanged has already placed the item, so SortedIndex finds it.
        /// </summary>
        int System.Collections.IList.Add(object value) {
            Add((T)value);

            return SortedIndex(m_list.Count - 1);
        }

        public void Clear() {
            m_list.Clear();
        }

        public bool Contains(T item) {
            return m_list.Contains(item);
        }

        bool System.Collections.IList.Contains(object value) {
            return Contains((T)value);
        }

        public int IndexOf(T item) {
            // Looks the item up in the source and translates the result to its view row; -1 passes
            // through.
            return SortedIndex(m_list.IndexOf(item));
        }

        int System.Collections.IList.IndexOf(object value) {
            return IndexOf((T)value);
        }

        /// <summary>
        /// index goes to the source as is, so it is a source position, not a view row.
        /// </summary>
        public void Insert(int index, T item) {
            m_list.Insert(index, item);
        }

        void System.Collections.IList.Insert(int index, object value) {
            Insert(index, (T)value);
        }

        bool System.Collections.IList.IsFixedSize {
            get { return false; }
        }

        public bool IsReadOnly {
            get { return m_list.IsReadOnly; }
        }

        object System.Collections.IList.this[int index] {
            get {
                return this[index];
            }
            set {
                this[index] = (T)value;
            }
        }

        public bool Remove(T item) {
            return m_list.Remove(item);
        }

        void System.Collections.IList.Remove(object value) {
            Remove((T)value);
        }

        /// <summary>
        /// When sorted, the view row is translated to a source position before removal; a binding
        /// source's ItemDeleted event then updates the mapping.
        /// </summary>
        public void RemoveAt(int index) {
            if (m_isSorted) {
                int actualIndex = OriginalIndex(index);
                m_list.RemoveAt(actualIndex);
            }
            else {
                m_list.RemoveAt(index);
            }
        }

        public T this[int index] {
            get {
                if (m_isSorted) {
                    return m_list[OriginalIndex(index)];
                }
                else
                    return m_list[index];
            }
            set {
                if (m_isSorted) {
                    m_list[OriginalIndex(index)] = value;
                }
                else
                    m_list[index] = value;
            }
        }
        /// <summary>
        /// Maps a view row to a source position. In descending order rows are mirrored: with 5
        /// entries, row 0 reads m_sortIndexes[4].
        /// </summary>
        private int OriginalIndex(int sortedIndex) {
            if (sortedIndex == -1)
                return -1;
            else if (m_isSorted) {
                if (m_sortOrder == ListSortDirection.Ascending)
                    return m_sortIndexes[sortedIndex].BaseIndex;
                else
                    return m_sortIndexes[m_sortIndexes.Count - 1 - sortedIndex].BaseIndex;
            }
            else
                return sortedIndex;
        }

        /// <summary>
        /// Maps a source position to a view row by a linear search of m_sortIndexes, mirrored for
        /// descending order: with 5 entries, an item at entry 1 appears at row 5 - 1 - 1 = 3.
        /// </summary>
        private int SortedIndex(int originalIndex) {
            if (originalIndex == -1)
                return -1;

            int index = 0;
            if (m_isSorted) {
                for (int i = 0; i < m_sortIndexes.Count; i++) {
                    if (m_sortIndexes[i].BaseIndex == originalIndex) {
                        index = i;
                        break;
                    }
                }

                if (m_sortOrder == ListSortDirection.Descending)
                    index = m_sortIndexes.Count - 1 - index;
            }
            else
                index = originalIndex;
            return index;
        }

        /// <summary>
        /// Like SortedIndex but without mirroring, giving the position in m_sortIndexes itself,
        /// which RemoveAt on that list needs.
        /// </summary>
        private int InternalIndex(int originalIndex) {
            int index = 0;
            if (m_isSorted) {
                for (int i = 0; i < m_sortIndexes.Count; i++) {
                    if (m_sortIndexes[i].BaseIndex == originalIndex) {
                        index = i;
                        break;
                    }
                }
            }
            else
                index = originalIndex;
            return index;
        }

        #endregion

        #region ICancelAddNew Members

        void ICancelAddNew.CancelNew(int itemIndex) {
            if (itemIndex < 0) {
                // nothing to cancel
                return;
            }
            // Only the source knows which row is new; a source that cannot cancel keeps its rows.
            ICancelAddNew cancelAddNew = m_list as ICancelAddNew;
            if (cancelAddNew != null)
                cancelAddNew.CancelNew(OriginalIndex(itemIndex));
        }

        /// <summary>
        /// The view row is translated to a source position before the source commits the new item.
        /// </summary>
        void ICancelAddNew.EndNew(int itemIndex) {
            ICancelAddNew cancelAddNew = m_list as ICancelAddNew;
            if (cancelAddNew != null)
                cancelAddNew.EndNew(OriginalIndex(itemIndex));
        }

        #endregion

        /// <summary>
        /// Items in view order.
        /// </summary>
        public T[] ToArray() {
            List<T> list = new List<T>();
            foreach (T item in this)
                list.Add(item);

            return list.ToArray();
        }
    }
}

/*
 * Raises SortChanging before and SortChanged after every sort change made through the three
 * overridden methods. The base class work between them re-sorts and raises ListChanged.
 * RefreshSort reapplies the current sort so the order reflects item values changed since the last
 * sort.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Dravidor.Business {
    public class SortableBindingList<T> : SortableBindingListBase<T>, ISortable {
        System.Collections.IEnumerable ISortable.SourceList {
            get {
                return this.SourceList;
            }
        }

        public SortableBindingList(IList<T> list)
            : base(list) {
        }

        public override void ApplySort(PropertyDescriptor property, ListSortDirection direction) {
            OnSortChanging();
            base.ApplySort(property, direction);
            OnSortChanged();
        }

        /// <summary>
        /// The base method resolves the names and calls ApplySort(PropertyDescriptor[], ...), which
        /// is not overridden here, so exactly one pair of events fires.
        /// </summary>
        public override void ApplySort(string propertyName, ListSortDirection direction) {
            OnSortChanging();
            base.ApplySort(propertyName, direction);
            OnSortChanged();
        }

        public override void RemoveSort() {
            OnSortChanging();
            base.RemoveSort();
            OnSortChanged();
        }

        public void RefreshSort() {
            // SortProperty returns only the first stored sort property, so this re-sorts by that
            // single property.
            ApplySort(this.SortProperty, this.SortDirection);
        }

        #region Event SortChanging
        public event EventHandler SortChanging;
        private void OnSortChanging() {
            if (SortChanging != null)
                SortChanging(this, EventArgs.Empty);
        }
        #endregion

        #region Event SortChanged
        public event EventHandler SortChanged;
        private void OnSortChanged() {
            if (SortChanged != null)
                SortChanged(this, EventArgs.Empty);
        }
        #endregion

    }
}

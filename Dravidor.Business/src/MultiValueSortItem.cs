/*
 * Sortable item ordered first by its primary Value and then by each extra sort value in turn.
 * Equality and hash codes use Value alone, so two items with the same Value are equal even when
 * their sort values differ and CompareTo is non-zero.
 */
using System;

namespace Dravidor.Business {
    /// <summary>
    /// Supports comparing multiple sort orders.
    /// Note that values may contribute to a string alphabetically. This means that both 1 and 10 come before 2. Use <see cref="StringNumberSortValueParser"/> to handle this behaviour.
    /// </summary>
    [Serializable]
    public class MultiValueSortItem : IComparable, IComparable<MultiValueSortItem> {
        public IComparable Value {
            get;
            private set;
        }

        /// <summary>
        /// Set only by the constructor and UpdateValues; UpdateValue replaces Value and leaves
        /// these untouched.
        /// </summary>
        public IComparable[] SortValues {
            get;
            private set;
        }

        public void UpdateValue(IComparable value) {
            this.Value = value;
        }

        public void UpdateValues(IComparable value, params IComparable[] args) {
            this.Value = value;
            this.SortValues = args;
        }

        public string Display { get { return ToString(); } }

        public string ValueAndSortItems {
            get { 
                // Joins Value and each sort value with single spaces: Value "Smith" with sort
                // values 3 and "B" gives "Smith 3 B".
                string result = this.Value.ToString();
                foreach(IComparable sortValue in this.SortValues)
                    result += " " + sortValue;
                return result;
            }
        }

        public override string ToString() {
            return this.Value.ToString();
        }

        public MultiValueSortItem(IComparable value, params IComparable[] args) {
            this.Value = value;
            this.SortValues = args;
        }

        #region Sorting
        public int CompareTo(object obj) {
            if(obj == null)
                return 1;

            MultiValueSortItem sortItem = obj as MultiValueSortItem;
            if(sortItem == null)
                return this.Value.CompareTo(obj);

            return CompareTo(sortItem);
        }

        public int CompareTo(MultiValueSortItem other) {
            if(other == null)
                return 1;

            // A difference in primary Value decides the order before any sort value is looked at.
            int result = this.Value.CompareTo(other.Value);
            if(result != 0)
                return result;

            IComparable[] values = other.SortValues;
            // The loop runs over this item's sort values only: (5, "a", "b") against (5, "a")
            // reaches i = 1 with the other's length 1 and returns 1, but (5, "a") against (5, "a",
            // "b") ends the loop and returns 0.
            for(int i = 0; i < this.SortValues.Length; i++) {
                if(values.Length <= i)
                    return 1;
                IComparable val1 = this.SortValues[i];
                IComparable val2 = values[i];
                // Each pair is compared with the left value's CompareTo, so the two values at the
                // same position need to be mutually comparable types.
                result = val1.CompareTo(val2);
                if(result != 0)
                    return result;
            }

            return 0;
        }

        public override bool Equals(object obj) {
            if(obj == null)
                return false;
            MultiValueSortItem sortItem = obj as MultiValueSortItem;
            if(sortItem == null)
                return false;
            return Equals(sortItem);
        }

        public bool Equals(MultiValueSortItem other) {
            if(other == null)
                return false;
            // Only Value is compared; SortValues take no part in equality.
            return Value.Equals(other.Value);
        }

        public override int GetHashCode() {
            return this.Value.GetHashCode();
        }
        #endregion
    }
}

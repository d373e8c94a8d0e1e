/*
 * Pairs a value with a string sort key. Items order by SortValue first and fall back to the
 * value's text, while equality and hash codes use SortValue alone.
 */
using System;

namespace Dravidor.Business {
    [Serializable]
    public class SortValueItemBase<T> : IComparable, IComparable<SortValueItemBase<T>>, ISortValueItem where T : class {
        public T Value {
            get;
            protected set;
        }

        public string SortValue {
            get;
            protected set;
        }

        #region ISortValueItem Implementation
        object ISortValueItem.Value { get { return this.Value; } }
        #endregion

        public SortValueItemBase(T value, string sortValue) {
            this.Value = value;
            this.SortValue = sortValue;
        }

        public SortValueItemBase(T value) {
            this.Value = value;
            // The key comes from ToSortValue, which left-pads each run of digits to ten
            // characters: "Ward 2" becomes "Ward 0000000002" and sorts before "Ward 0000000010".
            // The value must be non-null, because ToString is called on it.
            this.SortValue = value.ToString().ToSortValue();
        }

        public override string ToString() {
            return this.Value.ToString();
        }

        #region IComparable Implementation
        public int CompareTo(object obj) {
            if(obj == null)
                return 1;

            SortValueItemBase<T> sortItem = obj as SortValueItemBase<T>;
            if(sortItem == null)
                return this.Value.ToString().CompareTo(obj.ToString());

            return CompareTo(sortItem);
        }

        public int CompareTo(SortValueItemBase<T> other) {
            if(other == null)
                return 1;

            // string.CompareTo is culture-sensitive, so key order follows the current culture and
            // not raw character codes.
            int result = this.SortValue.CompareTo(other.SortValue);
            if(result != 0)
                return result;

            // Breaks a tie between equal keys with the value texts, so items that share a key
            // still get a repeatable order even though Equals treats them as equal.
            return this.Value.ToString().CompareTo(other.Value.ToString());
        }
        #endregion

        #region IEquatable Implementation
        public override bool Equals(object obj) {
            if(obj == null)
                return false;

            SortValueItemBase<T> sortItem = obj as SortValueItemBase<T>;
            if(sortItem == null)
                return false;

            return Equals(sortItem);
        }

        public bool Equals(SortValueItemBase<T> sortValueItem) {
            if(sortValueItem == null)
                return false;

            // Equality uses SortValue, as GetHashCode does.
            return (this.SortValue == sortValueItem.SortValue);
        }
        #endregion

        /// <summary>
        /// Hashes SortValue, matching Equals, so dictionary and hash lookups treat equal-key items
        /// as one.
        /// </summary>
        public override int GetHashCode() {
            return this.SortValue.GetHashCode();
        }
    }
}

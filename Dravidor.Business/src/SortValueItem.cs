/*
 * String form of SortValueItemBase; the implicit conversion lets a plain string stand wherever a
 * SortValueItem is expected, with its sort key derived from the text.
 */
using System;

namespace Dravidor.Business {
    [Serializable]
    public class SortValueItem : SortValueItemBase<string> {
        public SortValueItem(string value)
            : base(value) {
        }

        public SortValueItem(string value, string sortValue)
            : base(value, sortValue) {
        }

        public static implicit operator SortValueItem(string value) {
            return new SortValueItem(value);
        }
    }
}

/*
 * List of string sort items whose bool constructor can seed an empty-string entry, which sorts
 * first because its key is empty.
 */
using System;

namespace Dravidor.Business {
    [Serializable]
    public class SortValueItems : SortValueItemsBase<string> {
        public SortValueItems() {
        }

        public SortValueItems(bool addEmptyString) {
            if(addEmptyString)
                Add(string.Empty);
        }
    }
}

using System.Collections.Generic;
using System.ComponentModel;

namespace Dravidor.Business
{
    public static class FilterFactory
    {
        /// <summary>
        /// A filterable, sortable view over list, in the list's own order until a sort is applied.
        /// </summary>
        public static FilterableBindingList<T> GetSortedFilter<T>(IList<T> list)
        {
            return new FilterableBindingList<T>(list);
        }

        /// <summary>
        /// A filterable view over list sorted by sortPropertyName ('|' separates several).
        /// </summary>
        public static FilterableBindingList<T> GetSortedFilter<T>(IList<T> list, string sortPropertyName,
            ListSortDirection direction = ListSortDirection.Ascending)
        {
            var filter = new FilterableBindingList<T>(list);
            if (!string.IsNullOrEmpty(sortPropertyName))
                filter.ApplySort(sortPropertyName, direction);
            return filter;
        }
    }
}

using System;
using System.Collections;

namespace Dravidor.Business
{
    // Filter methods for FilterableBindingList<T>.FilterMethod. Each gets the value of the
    // filtered property (or the item) and the filter given to ApplyFilter. A filter that is a list
    // of values (e.g. the values ticked in a column's auto-filter) lets a value pass when it
    // matches any of them; a single value must match itself.

    internal static class FilterHelper
    {
        /// <summary>
        /// Applies match to filter, or to each element when filter is a list (a string is a single
        /// value).
        /// </summary>
        public static bool MatchesAny(object filter, Func<object, bool> match)
        {
            if (filter is IEnumerable values && !(filter is string))
            {
                foreach (object value in values)
                    if (match(value))
                        return true;
                return false;
            }
            return match(filter);
        }
    }

    /// <summary>
    /// The filter of a list with no other filter method: a text filter passes values whose text
    /// contains it, whatever the case; any other filter passes values equal to it. A null filter
    /// passes everything.
    /// </summary>
    public static class DefaultFilter
    {
        public static bool Filter(object item, object filter)
        {
            if (filter == null)
                return true;
            var text = filter as string;
            if (text != null)
                return item != null && item.ToString().IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
            return FilterHelper.MatchesAny(filter, f => Equals(item, f));
        }
    }

    /// <summary>
    /// A text filter passes values whose text contains it, whatever the case; a list of texts
    /// passes values whose text is one of them (null counts as empty).
    /// </summary>
    public static class StringFilter
    {
        public static bool FilterString(object item, object filter)
        {
            string value = item == null ? string.Empty : item.ToString();
            var text = filter as string;
            if (text != null)
                return value.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
            if (filter == null)
                return true;
            return FilterHelper.MatchesAny(filter, f => value == (f == null ? string.Empty : f.ToString()));
        }
    }

    /// <summary>
    /// Passes items whose text starts with the filter, whatever the case, e.g. a category path
    /// "Steel\Beams\" under the tree node "Steel\".
    /// </summary>
    public static class StartsWithFilter
    {
        public static bool Filter(object item, object filter)
        {
            string text = filter == null ? string.Empty : filter.ToString();
            string value = item == null ? string.Empty : item.ToString();
            return value.StartsWith(text, StringComparison.CurrentCultureIgnoreCase);
        }
    }

    /// <summary>
    /// Passes ISelectable items whose Selected equals the filter (true when the filter is not a
    /// bool).
    /// </summary>
    public static class SelectableFilter
    {
        public static bool FilterSelected(object item, object filter)
        {
            var selectable = item as ISelectable;
            if (selectable == null)
                return false;
            bool selected = filter is bool ? (bool)filter : true;
            return selectable.Selected == selected;
        }
    }

    public static class BoolFilter
    {
        public static bool FilterBool(object item, object filter)
        {
            bool value = item is bool ? (bool)item : false;
            return FilterHelper.MatchesAny(filter, f => f is bool && (bool)f == value);
        }
    }

    public static class IntegerFilter
    {
        public static bool FilterInteger(object item, object filter)
        {
            return FilterHelper.MatchesAny(filter, f => Equals(item, f));
        }
    }

    public static class NullableIntegerFilter
    {
        public static bool FilterNullableInteger(object item, object filter)
        {
            return FilterHelper.MatchesAny(filter, f => Equals(item, f));
        }
    }

    public static class DoubleFilter
    {
        public static bool FilterDouble(object item, object filter)
        {
            return FilterHelper.MatchesAny(filter, f => Equals(item, f));
        }
    }

    public static class NullableDoubleFilter
    {
        public static bool FilterNullableDouble(object item, object filter)
        {
            return FilterHelper.MatchesAny(filter, f => Equals(item, f));
        }
    }

    /// <summary>
    /// Compares days: a time of day on the value or the filter is ignored.
    /// </summary>
    public static class DateTimeFilter
    {
        public static bool FilterDate(object item, object filter)
        {
            if (!(item is DateTime))
                return false;
            DateTime date = ((DateTime)item).Date;
            return FilterHelper.MatchesAny(filter, f => f is DateTime && ((DateTime)f).Date == date);
        }
    }

    /// <summary>
    /// As DateTimeFilter; a null value passes a null in the filter.
    /// </summary>
    public static class NullableDateTimeFilter
    {
        public static bool FilterNullableDate(object item, object filter)
        {
            if (item == null)
                return FilterHelper.MatchesAny(filter, f => f == null);
            return DateTimeFilter.FilterDate(item, filter);
        }
    }

    /// <summary>
    /// Compares the first value of MultiValueSortItems by its text, and the category of
    /// CategorySorts, so that items sorted by further values still match their group.
    /// </summary>
    public static class MultiValueSortItemFilter
    {
        public static bool FilterMultiValueSortItem(object item, object filter)
        {
            string key = GetKey(item);
            return FilterHelper.MatchesAny(filter, f => GetKey(f) == key);
        }

        private static string GetKey(object value)
        {
            var categorySort = value as CategorySort;
            if (categorySort != null)
                return categorySort.Category;
            var multiValueSortItem = value as MultiValueSortItem;
            if (multiValueSortItem != null)
                return multiValueSortItem.Value == null ? string.Empty : multiValueSortItem.Value.ToString();
            return value == null ? string.Empty : value.ToString();
        }
    }

    public static class SortValueItemFilter
    {
        public static bool FilterSortValueItem(object item, object filter)
        {
            return FilterHelper.MatchesAny(filter, f => Equals(item, f));
        }
    }

    /// <summary>
    /// The filter holds single tags: a value passes when it has any of them. A value with no tags
    /// passes an empty tag.
    /// </summary>
    public static class TagsValueItemFilter
    {
        public static bool FilterTagsValueItem(object item, object filter)
        {
            var tagsValueItem = item as IHasTags;
            string tags = tagsValueItem == null || tagsValueItem.Tags == null ? string.Empty : tagsValueItem.Tags;
            string[] itemTags = IHasTagsExtensions.SplitTags(tags, true);
            return FilterHelper.MatchesAny(filter, f =>
            {
                var tag = f as IHasTags;
                string text = tag == null ? (f == null ? string.Empty : f.ToString()) : tag.Tags;
                foreach (string itemTag in itemTags)
                    if (string.Equals(itemTag, text.Trim(), StringComparison.CurrentCultureIgnoreCase))
                        return true;
                return false;
            });
        }
    }
}

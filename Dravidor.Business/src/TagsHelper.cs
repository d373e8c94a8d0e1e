using System.Collections.Generic;

namespace Dravidor.Business
{
    public static class TagsHelper
    {
        /// <summary>
        /// A Dictionary with the default comparer dedupes ordinally, so "Red" and "red" are both
        /// kept. Each item may itself be a comma-separated tag list.
        /// </summary>
        public static string[] GetSortedTags(bool addEmptyString, params IEnumerable<string>[] collections)
        {
            var dictionary = new Dictionary<string, string>();

            // This puts a blank entry in the sorted result, for example as a "no tag" choice.
            if (addEmptyString)
                dictionary[string.Empty] = string.Empty;

            foreach (var collection in collections)
                AddTags(dictionary, collection);

            return SortValueItemsBase<string>.GetSortedValues(dictionary.Keys);
        }

        private static void AddTags(Dictionary<string, string> dictionary, IEnumerable<string> collection)
        {
            foreach (var item in collection)
            {
                var tags = IHasTagsExtensions.SplitTags(item);
                foreach (var tag in tags)
                    if (!dictionary.ContainsKey(tag))
                        dictionary[tag] = tag; // May be case different, must enter all cases otherwise user doesn't know that it isn't there already, causes error later
            }
        }
    }
}

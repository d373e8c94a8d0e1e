using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravidor.Business
{
    /// <summary>
    /// Tags are held as one comma-separated string; every method here splits it, edits the parts
    /// and joins them back with a bare comma.
    /// </summary>
    public static class IHasTagsExtensions
    {
        private const char SEPARATOR = ',';

        /// <summary>
        /// Throws when Tags is null, because the string overload calls Split on it.
        /// </summary>
        public static string[] SplitTags(this IHasTags obj, bool addEmptyStringIfNoTags = false)
        {
            return SplitTags(obj.Tags, addEmptyStringIfNoTags);
        }

        /// <summary>
        /// Whitespace is trimmed and empty entries are dropped, so " a,,b " gives ["a","b"]. With
        /// the flag set, an empty result becomes a single "" so callers can still show one blank
        /// entry.
        /// </summary>
        public static string[] SplitTags(string tags, bool addEmptyStringIfNoTags = false)
        {
            var bits = tags.Split(SEPARATOR);

            var list = new List<string>();
            foreach (var bit in bits)
            {
                string text = bit.Trim();
                if (text == string.Empty)
                    continue;
                list.Add(text);
            }

            if (addEmptyStringIfNoTags && list.Count == 0)
                list.Add(string.Empty);

            return list.ToArray();
        }

        /// <summary>
        /// Culture-aware and case-insensitive, so "Red" and "red" count as the same tag in
        /// Contains, AddTag, EditTag and RemoveTag.
        /// </summary>
        private static StringComparer s_comparer = StringComparer.CurrentCultureIgnoreCase;

        /// <summary>
        /// Case-insensitive
        /// </summary>
        public static bool Contains(this IHasTags obj, string tag)
        {
            return Contains(obj.Tags, tag);
        }

        /// <summary>
        /// Case-insensitive
        /// </summary>
        public static bool Contains(string tags, string tag)
        {
            // The search tag is sanitised first, so "a, b" is looked for as "a b".
            tag = SanitiseTag(tag);
            var tagsArray = SplitTags(tags);
            foreach (var existingTag in tagsArray)
                if (s_comparer.Equals(existingTag, tag))
                    return true;

            return false;
        }

        /// <summary>
        /// Commas cannot survive, or the tag would split in two on the next read. "a, b" becomes "a
        /// b" and "a,b" becomes "ab". The order matters: removing "," first would turn "a, b" into
        /// "a b" with a double space.
        /// </summary>
        public static string SanitiseTag(this string tag)
        {
            tag = tag.Replace(", ", " ") // first replace ", " as it might contain ","
                .Replace(",", "")
                .Trim();

            return tag;
        }

        public static void SetTags(this IHasTags obj, IEnumerable<string> tags)
        {
            var list = new List<string>();
            foreach (var newTag in tags)
            {
                // Empty results are not filtered here, so a blank input leaves an empty slot
                // between separators, which SplitTags drops on the next read.
                string sanitisedTag = SanitiseTag(newTag);
                list.Add(sanitisedTag);
            }

            obj.Tags = string.Join(SEPARATOR.ToString(), list);
        }

        /// <summary>
        /// Tags is only written back when a tag was really added, so an unchanged object is never
        /// reassigned.
        /// </summary>
        public static bool AddTag(this IHasTags obj, string tag)
        {
            string tags = obj.Tags;
            bool result = AddTag(ref tags, tag);
            if (result)
                obj.Tags = tags;

            return result;
        }

        /// <summary>
        /// Added to the end of the list
        /// </summary>
        public static bool AddTag(ref string tags, string tag)
        {
            // Returns false without changing the string when the tag is already present in any
            // case. Because SplitTags runs first, the rejoined result also loses any blanks and
            // surrounding spaces from the old string.
            tag = SanitiseTag(tag);

            var currentTags = SplitTags(tags);
            foreach (var currentTag in currentTags)
                if (s_comparer.Equals(currentTag, tag))
                    return false;

            var list = currentTags.ToList();
            list.Add(tag);

            tags = string.Join(SEPARATOR.ToString(), list);

            return true;
        }

        /// <summary>
        /// In-place
        /// </summary>
        public static bool EditTag(this IHasTags obj, string oldTag, string newTag)
        {
            // Only newTag is sanitised; oldTag is matched as given.
            newTag = SanitiseTag(newTag);

            // This check is case-sensitive, so renaming "red" to "Red" gets past it and changes
            // the case.
            if (oldTag == newTag)
                return false; // no changes

            var currentTags = SplitTags(obj);
            var list = new List<string>();

            // First test if the old tag exists
            if (!Contains(obj, oldTag))
                return false;

            // Search for the new tag, just in case it is already there
            bool newTagExists = currentTags.Contains(newTag);

            foreach (var tag in currentTags)
            {
                // The edited tag keeps the old tag's position in the list.
                if (s_comparer.Equals(tag, oldTag))
                {
                    if (!newTagExists) // If we do not have the new tag already, add it - otherwise just delete the old tag
                        list.Add(newTag);
                }
                else
                    list.Add(tag);
            }

            string tags = string.Join(SEPARATOR.ToString(), list);
            obj.Tags = tags;
            return true;
        }

        /// <summary>
        /// The match is case-insensitive and removes every copy. Nothing happens if the tag is
        /// absent, but Tags is still rewritten in normalised form.
        /// </summary>
        public static void RemoveTag(this IHasTags obj, string tag)
        {
            var currentTags = SplitTags(obj);
            var list = new List<string>();
            foreach (var existingTag in currentTags)
                if (!s_comparer.Equals(existingTag, tag))
                    list.Add(existingTag);

            string tags = string.Join(SEPARATOR.ToString(), list);
            obj.Tags = tags;
        }

        public static bool MoveTagUp(this IHasTags obj, string tag)
        {
            var currentTags = SplitTags(obj);
            if (currentTags.Length < 2)
                // If items count is 1 or lower we cant move anything anywhere
                return false;

            int index = -1;
            for (int i = 0; i < currentTags.Length; i++)
            {
                var existingTag = currentTags[i];
                // This match is ordinal and case-sensitive, unlike the rest of this class, so
                // "red" will not move "Red".
                if (existingTag == tag)
                {
                    index = i;
                    break;
                }
            }

            // index stays -1 when the tag is not found, so this test covers both "not found" and
            // "already first".
            if (index < 1)
                // If not found or at top of list cant move it up
                return false;

            // Move it up
            var tempTag = currentTags[index - 1];
            currentTags[index - 1] = tag;
            currentTags[index] = tempTag;

            string tags = string.Join(SEPARATOR.ToString(), currentTags);
            obj.Tags = tags;
            return true;
        }

        public static bool MoveTagDown(this IHasTags obj, string tag)
        {
            var currentTags = SplitTags(obj);
            if (currentTags.Length < 2)
                // If items count is 1 or lower we cant move anything anywhere
                return false;

            // int.MaxValue stands for "not found" and fails the bounds test below.
            int index = int.MaxValue;
            for (int i = 0; i < currentTags.Length; i++)
            {
                var existingTag = currentTags[i];
                if (existingTag == tag)
                {
                    index = i;
                    break;
                }
            }

            if (index >= currentTags.Length - 1)
                // If not found or at bottom of list cant move it down
                return false;

            // Move it down
            var tempTag = currentTags[index + 1];
            currentTags[index + 1] = tag;
            currentTags[index] = tempTag;

            string tags = string.Join(SEPARATOR.ToString(), currentTags);
            obj.Tags = tags;
            return true;
        }

        /// <summary>
        /// The sort order comes from SortValueItems.
        /// </summary>
        public static void SortTags(this IHasTags obj)
        {
            var currentTags = SplitTags(obj);

            // Add the tags individually to the sorter so that they can be sorted properly
            var sorter = new SortValueItems();
            sorter.AddRange(currentTags);
            currentTags = sorter.GetSortedValues();

            // Rejoin them back into a string again
            string tags = string.Join(SEPARATOR.ToString(), currentTags);
            obj.Tags = tags;
        }
    }
}

/*
 * Wraps a comma-separated tag string so it can be sorted, compared, hashed and shown. Tags keeps
 * the text as given, while TagsWithSpaces is a display copy with one space after each comma.
 * Ordering, equality and hashing use Tags only, and implicit conversions build an item from a
 * string or from an array of strings.
 */
using System;
using System.Linq;

namespace Dravidor.Business
{
    [Serializable]
    public class TagsValueItem : IHasTags, IComparable, IComparable<TagsValueItem>
    {
        public string Tags { get; set; }

        public string TagsWithSpaces { get; set; }

        public TagsValueItem(string tags)
        {
            Tags = tags;
            // Spaces after commas are stripped first, then every comma gets exactly one, e.g. "a,
            // b,c" gives "a,b,c" and then "a, b, c".
            TagsWithSpaces = tags.Replace(", ", ",")
                .Replace(",", ", ");
        }

        public string ToStringMultiline()
        {
            return Tags.Replace(", ", Environment.NewLine)
                .Replace(",", Environment.NewLine);
        }

        public override string ToString()
        {
            return TagsWithSpaces;
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;

            var item = obj as TagsValueItem;
            // Any other object is compared with the Tags string, which throws unless obj is a
            // string.
            if (item == null)
                return Tags.CompareTo(obj);

            return CompareTo(item);
        }

        public int CompareTo(TagsValueItem other)
        {
            if (other == null)
                return 1;

            return Tags.CompareTo(other.Tags);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var item = obj as TagsValueItem;
            if (item == null)
                return false;

            return Equals(item);
        }

        public bool Equals(TagsValueItem tagsValueItem)
        {
            if (tagsValueItem == null)
                return false;

            // Ordinal, case-sensitive comparison, so "A,b" and "a,b" differ, consistent with the
            // hash below.
            return (Tags == tagsValueItem.Tags);
        }

        public override int GetHashCode()
        {
            return Tags.GetHashCode();
        }

        public static implicit operator TagsValueItem(string tags)
        {
            return new TagsValueItem(tags);
        }

        public static implicit operator TagsValueItem(string[] values)
        {
            string tags = string.Join(",", values);
            return new TagsValueItem(tags);
        }
    }
}

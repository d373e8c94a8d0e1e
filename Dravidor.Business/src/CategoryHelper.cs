using System;
using System.Collections.Generic;

namespace Dravidor.Business
{
    /// <summary>
    /// A category is a path of names separated by '\' (or '/'), e.g. "Steel\Beams".
    /// </summary>
    public static class CategoryHelper
    {
        public const char SEPARATOR = '\\';

        static readonly char[] s_separators = new char[] { '\\', '/' };

        /// <summary>
        /// The names of the category, trimmed, without empty ones.
        /// </summary>
        public static string[] GetCategoryParts(string category)
        {
            var parts = new List<string>();
            if (category != null)
            {
                foreach (string part in category.Split(s_separators))
                {
                    string name = part.Trim();
                    if (name.Length != 0)
                        parts.Add(name);
                }
            }
            return parts.ToArray();
        }

        /// <summary>
        /// The category, or StringsBiz.None when it is empty.
        /// </summary>
        public static string GetCategoryOrNone(string category)
        {
            string path = string.Join(SEPARATOR.ToString(), GetCategoryParts(category));
            return path.Length == 0 ? StringsBiz.None : path;
        }

        /// <summary>
        /// The category with a trailing separator, e.g. "Steel\Beams\", so that a filter on
        /// "Steel\" finds it and one on "Ste\" does not. Empty when there is no category.
        /// </summary>
        public static string GetCategoryPath(string category)
        {
            string[] parts = GetCategoryParts(category);
            if (parts.Length == 0)
                return string.Empty;
            return string.Join(SEPARATOR.ToString(), parts) + SEPARATOR;
        }

        /// <summary>
        /// The full path of the category's node in a category tree, whose root is StringsBiz.All,
        /// e.g. "All\Steel\Beams".
        /// </summary>
        public static string GetCategoryTree(string category)
        {
            string[] parts = GetCategoryParts(category);
            if (parts.Length == 0)
                return StringsBiz.All;
            return StringsBiz.All + SEPARATOR + string.Join(SEPARATOR.ToString(), parts);
        }

        public static CategorySort NewCategorySort(string category, params IComparable[] argsSort)
        {
            return new CategorySort(category, argsSort);
        }
    }
}

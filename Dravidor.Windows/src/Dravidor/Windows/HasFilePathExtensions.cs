using System.Collections.Generic;
using System.Linq;
using Dravidor.Business;

namespace Dravidor.Windows
{
    public static class HasFilePathExtensions
    {
        /// <summary>
        /// The file paths of the items, without nulls and empty paths.
        /// </summary>
        public static string[] GetFilePaths(this IEnumerable<IHasFilePath> items)
        {
            if (items == null) return new string[0];
            return items.Where(i => i != null && !string.IsNullOrEmpty(i.FilePath)).Select(i => i.FilePath).ToArray();
        }
    }
}

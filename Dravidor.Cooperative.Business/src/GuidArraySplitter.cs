using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// Splits id sets for queries of the form "ids.Contains(x.Id)", which send one parameter an
    /// id: SQL Server takes at most 2100 parameters a command.
    /// </summary>
    public static class GuidArraySplitter
    {
        public const int MAX_COUNT = 2000;

        /// <summary>
        /// The ids as they are when there are at most 2000 of them; otherwise chunks of 2000 (the
        /// last one shorter), in order.
        /// </summary>
        public static List<Guid[]> SplitIfGT2000(IEnumerable<Guid> ids)
        {
            Guid[] all = ids == null ? new Guid[0] : ids as Guid[] ?? ids.ToArray();
            var result = new List<Guid[]>();
            if (all.Length <= MAX_COUNT)
            {
                result.Add(all);
                return result;
            }
            for (int start = 0; start < all.Length; start += MAX_COUNT)
            {
                var chunk = new Guid[Math.Min(MAX_COUNT, all.Length - start)];
                Array.Copy(all, start, chunk, 0, chunk.Length);
                result.Add(chunk);
            }
            return result;
        }
    }
}

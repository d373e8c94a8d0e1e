/*
 * Partitions an array into items whose CanDelete flag is set and items whose flag is not, keeping
 * input order within each part.
 */
using System.Collections.Generic;

namespace RalnoVel.TelriRex.Business
{
    public static class AuthorisationHelper
    {
        public static void GetDeletableItems<T>(T[] values, out T[] canDelete, out T[] cannotDelete) where T : IAuthorisationCanDelete
        {
            List<T> allowedItems = new List<T>();
            List<T> notAllowedItems = new List<T>();
            foreach (T item in values)
            {
                if (item.CanDelete)
                    allowedItems.Add(item);
                else
                    notAllowedItems.Add(item);
            }
            // An empty input yields two empty arrays, and each item lands in exactly one of them.
            canDelete = allowedItems.ToArray();
            cannotDelete = notAllowedItems.ToArray();
        }
    }
}

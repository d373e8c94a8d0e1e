/*
 * Calls Dispose on every item of a non-null list; the list itself is left with its items in place.
 */
using System;
using System.Collections.Generic;

namespace Dravidor.AutoCAD
{
    public static class ListDisposableExtensions
    {
        public static void DisposeOf<T>(this List<T> list) where T : IDisposable
        {
            if (list != null)
            {
                foreach (T item in list) item.Dispose();
            }
        }
    }
}

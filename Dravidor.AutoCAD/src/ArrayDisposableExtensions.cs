/*
 * Extension that disposes each element of an array in order; a null array is ignored, but a null
 * element throws.
 */
using System;

namespace Dravidor.AutoCAD
{
    public static class ArrayDisposableExtensions
    {
        public static void DisposeOf<T>(this T[] array) where T : IDisposable
        {
            if (array != null)
            {
                foreach (T item in array) item.Dispose();
            }
        }
    }
}

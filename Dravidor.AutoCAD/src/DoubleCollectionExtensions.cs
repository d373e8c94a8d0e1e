/*
 * Sorts a DoubleCollection ascending in place by copying it to an array, sorting that array and
 * writing the values back by index.
 */
using Autodesk.AutoCAD.Geometry;
using System;

namespace Dravidor.AutoCAD
{
    public static class DoubleCollectionExtensions
    {
        public static void Sort(this DoubleCollection doubles)
        {
            var array = doubles.ToArray();
            Array.Sort(array, 0, array.Length);
            for (int ix = 0; ix < array.Length; ix++) doubles[ix] = array[ix];
        }
    }
}

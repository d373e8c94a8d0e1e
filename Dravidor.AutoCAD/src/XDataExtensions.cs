/*
 * Copies the TypedValue entries of a ResultBuffer into a new list, in enumeration order.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;

namespace Dravidor.AutoCAD
{
    public static class XDataExtensions
    {
        static public List<TypedValue> ToList(this ResultBuffer xdata)
        {
            List<TypedValue> result = new List<TypedValue>();
            if (xdata != null)
            {
                // A buffer whose UnmanagedObject is zero is treated like a null one, and both give
                // an empty list.
                if (xdata.UnmanagedObject != System.IntPtr.Zero)
                {
                    ResultBufferEnumerator e = xdata.GetEnumerator();
                    while (e.MoveNext())
                    {
                        TypedValue typedValue = e.Current;
                        result.Add(typedValue);
                    }
                }
            }
            return result;
        }
    }
}

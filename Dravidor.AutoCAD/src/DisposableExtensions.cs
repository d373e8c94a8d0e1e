/*
 * Disposes a non-null value, routing database objects through AcadDisposer.DisposeOf and calling
 * Dispose directly on anything else.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;

namespace Dravidor.AutoCAD
{
    public static class DisposableExtensions
    {
        public static void DisposeOf<T>(this T value) where T : IDisposable
        {
            if (value != null)
            {
                if (value is DBObject dbObject) AcadDisposer.DisposeOf(dbObject);
                else value.Dispose();
            }
        }
    }
}

using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;

namespace Dravidor.AutoCAD
{
    // This static class provides extension methods for safely disposing DBObject objects in AutoCAD.
    public static class AcadDisposer
    {
        // Extension method to safely dispose a single DBObject.
        public static void DisposeOf(this DBObject dbObject)
        {
            if (dbObject != null)
            {
                // Report the object to the allocator before any disposal, so its bookkeeping runs
                // even if a later step throws.
                AcadAllocator.Deallocated(dbObject);

                // Handle special case for Polyline3d to dispose its vertices.
                if (dbObject.UnmanagedObject != System.IntPtr.Zero)
                {
                    // Only a 3D polyline that still has a native object is walked, because
                    // enumerating its vertices needs that native object.
                    Polyline3d polyline3d = dbObject as Polyline3d;
                    if (polyline3d != null)
                    {
                        foreach (var item in polyline3d)
                        {
                            PolylineVertex3d vertex = item as PolylineVertex3d;
                            // Each vertex the enumeration yields is disposed here; disposing the
                            // polyline alone does not release these.
                            if (vertex != null)
                                vertex.Dispose();
                        }
                    }
                }

                // Dispose the DBObject itself.
                dbObject.Dispose();
            }
        }

        // Extension method to dispose all members within a DBObjectCollection.
        public static void DisposeMembers(this DBObjectCollection objects)
        {
            if(objects!=null)
            {
                // Each member is disposed first, then the collection is emptied, so it no longer
                // holds references to disposed objects.
                foreach(DBObject dbObject in objects)
                    dbObject.DisposeOf();
                objects.Clear();
            }
        }

        // Extension method to safely dispose a DBObjectCollection and its members.
        public static void DisposeOf(this DBObjectCollection objects)
        {
            if (objects != null)
            {
                // Members go first; disposing the collection itself does not release the objects
                // it holds.
                objects.DisposeMembers();
                objects.Dispose();
            }
        }

        // Extension method to safely dispose a list of DBObjectCollections.
        public static void DisposeOf(this List<DBObjectCollection> list)
        {
            if (list != null)
            {
                int it = list.Count;
                // Walks from the end so that RemoveAt never shifts an index not yet visited; the
                // list is empty afterwards.
                while (it-- > 0)
                {
                    list[it].DisposeOf();
                    list.RemoveAt(it);
                }
            }
        }
    }
}

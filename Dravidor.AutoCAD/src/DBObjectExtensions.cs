using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.AutoCAD
{
    // This static class contains extension methods for working with AutoCAD database objects (DBObjects) 
    public static class DBObjectExtensions
    {
        // Use case:
        // DBObject dbObject = someDBObject.TryCloneWithLayer();
        static public DBObject TryCloneWithLayer(this DBObject obj)
        {
            // Entities use their own layer-aware clone; other objects are cloned through the
            // allocator.
            Entity entity = obj as Entity;
            if (entity != null)
                return entity.TryCloneWithLayer();
            else
                return AcadAllocator.NewClone(obj);
        }
    }
}

using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.AutoCAD
{
    public static class ObjectIdCollectionExtensions
    {
        /// <summary>
        /// Adds the id unless the collection holds it already.
        /// </summary>
        public static void AddUnique(this ObjectIdCollection objectIds, ObjectId objectId)
        {
            if (!objectIds.Contains(objectId))
                objectIds.Add(objectId);
        }
    }
}

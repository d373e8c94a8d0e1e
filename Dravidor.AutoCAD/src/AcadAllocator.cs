using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.AutoCAD
{
    /// <summary>
    /// Makes the copies of drawing objects that the extension methods hand out, and is told when
    /// such an object is disposed.
    /// </summary>
    public static class AcadAllocator
    {
        /// <summary>
        /// A copy of the object that is not in any database; the caller owns it.
        /// </summary>
        public static DBObject NewClone(DBObject dbObject)
        {
            return (DBObject)dbObject.Clone();
        }

        /// <summary>
        /// Called before an object is disposed. A managed copy holds nothing else to release.
        /// </summary>
        public static void Deallocated(DBObject dbObject)
        {
        }
    }
}

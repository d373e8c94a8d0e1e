using Autodesk.AutoCAD.Geometry;

namespace Dravidor.AutoCAD
{
    /// <summary>
    /// Helpers for extents that start empty: new Extents3d() is the null extents, and adding to it
    /// takes the added extents as they are.
    /// </summary>
    public static class Extents3dExtensions
    {
        public static bool IsNull(this Extents3d extents)
        {
            return extents.Equals(new Extents3d());
        }

        /// <summary>
        /// Adds other to extents; null extents are skipped, and null extents take the other as it is.
        /// </summary>
        public static void AddIfNotNull(ref this Extents3d extents, Extents3d other)
        {
            if (IsNull(other))
                return;
            if (IsNull(extents))
                extents = other;
            else
                extents.AddExtents(other);
        }

        public static Point3d MidPoint(this Extents3d extents)
        {
            return extents.MinPoint + (extents.MaxPoint - extents.MinPoint) * 0.5;
        }

        public static double DeltaX(this Extents3d extents)
        {
            return extents.MaxPoint.X - extents.MinPoint.X;
        }

        public static double DeltaY(this Extents3d extents)
        {
            return extents.MaxPoint.Y - extents.MinPoint.Y;
        }
    }
}

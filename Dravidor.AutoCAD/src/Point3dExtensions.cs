using Autodesk.AutoCAD.Geometry;

namespace Dravidor.AutoCAD
{
    public static class Point3dExtensions
    {
        /// <summary>
        /// X and Y of the point; Z is dropped.
        /// </summary>
        public static Point2d AsPoint2d(this Point3d point)
        {
            return new Point2d(point.X, point.Y);
        }

        public static Vector3d AsVector3d(this Point3d point)
        {
            return point.GetAsVector();
        }
    }
}

using Autodesk.AutoCAD.Geometry;
using Dravidor.Business;
using Dravidor.Geometry;

namespace Dravidor.AutoCAD
{
    public static class Vector3dExtensions
    {
        /// <summary>
        /// The dot product rounded to the vector tolerance, so nearly perpendicular vectors give 0
        /// (as Dravidor.Geometry.Vector3D.DotProductRounded).
        /// </summary>
        public static double DotProductRounded(this Vector3d vector1, Vector3d vector2)
        {
            PointVectorTolerance tolerance = null;
            return GeometryHelper.Round(vector1.DotProduct(vector2), tolerance.Vector(), GeometryHelper.RoundMode.Accurate);
        }

        /// <summary>
        /// The point at the vector's tip from the origin (XData stores directions as points).
        /// </summary>
        public static Point3d AsPoint3d(this Vector3d vector)
        {
            return new Point3d(vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// World to the frame whose X axis is the vector (the frame of Trig.Line2Wcs).
        /// </summary>
        public static Matrix3d ToMatrix3d(this Vector3d xAxis)
        {
            return Trig.Line2Wcs(Point3d.Origin, Point3d.Origin + xAxis).Inverse();
        }
    }
}

using Dravidor.Business;
using System;

namespace Dravidor.Geometry
{
    /// <summary>
    /// Line calculations on Point3D/Vector3D: projections, distances, intersections and closest
    /// approach of lines given by two points or by a point and a direction.
    /// </summary>
    public static class Trig3D
    {
        /// <summary>
        /// The foot of the perpendicular from point to the infinite line through linePoint along
        /// direction; linePoint itself when the direction has no length.
        /// </summary>
        public static Point3D SnapToLine(Point3D point, Point3D linePoint, Vector3D direction)
        {
            Vector3D unit = direction.GetNormal();
            double distance = (point - linePoint).DotProduct(unit);
            return linePoint + unit * distance;
        }

        /// <summary>
        /// The foot of the perpendicular from point to the infinite line through two points.
        /// </summary>
        public static Point3D SnapToLine(Point3D point, Point3D lineStart, Point3D lineEnd)
        {
            return SnapToLine(point, lineStart, lineEnd - lineStart);
        }

        public static double DistanceToLine(Point3D point, Point3D linePoint, Vector3D direction)
        {
            return point.DistanceTo(SnapToLine(point, linePoint, direction));
        }

        /// <summary>
        /// The distance from origin to the projection of point on the axis, negative when the
        /// projection lies behind origin.
        /// </summary>
        public static double SignedDistance(Point3D origin, Vector3D axis, Point3D point)
        {
            return (point - origin).DotProduct(axis.GetNormal());
        }

        /// <summary>
        /// True when the projection of point on the line through lineStart and lineEnd falls between
        /// the two (ends included).
        /// </summary>
        public static bool IsBetween(Point3D point, Point3D lineStart, Point3D lineEnd)
        {
            double length = lineStart.DistanceTo(lineEnd);
            double distance = SignedDistance(lineStart, lineEnd - lineStart, point);
            return distance >= -GeometryHelper.TOLERANCE && distance <= length + GeometryHelper.TOLERANCE;
        }

        /// <summary>
        /// 0 when point is nearer lineStart, 1 when it is nearer lineEnd (ties go to lineEnd).
        /// </summary>
        public static int ClosestEnd(Point3D point, Point3D lineStart, Point3D lineEnd)
        {
            return point.DistanceTo(lineStart) < point.DistanceTo(lineEnd) ? 0 : 1;
        }

        public static Point3D ClosestEndPoint(Point3D point, Point3D lineStart, Point3D lineEnd)
        {
            return ClosestEnd(point, lineStart, lineEnd) == 0 ? lineStart : lineEnd;
        }

        /// <summary>
        /// The closest approach of the lines p1-p2 and p3-p4: onLine1 = p1 + mua (p2 - p1) and
        /// onLine2 = p3 + mub (p4 - p3). False for parallel lines or a line of no length.
        /// </summary>
        public static bool ShortestLine(Point3D p1, Point3D p2, Point3D p3, Point3D p4, out Point3D onLine1, out Point3D onLine2,
            out double mua, out double mub)
        {
            onLine1 = null; onLine2 = null; mua = mub = 0.0;
            Vector3D v21 = p2 - p1;
            Vector3D v43 = p4 - p3;
            double d2121 = v21.DotProduct(v21);
            double d4343 = v43.DotProduct(v43);
            if (d2121 == 0.0 || d4343 == 0.0)
                return false;

            Vector3D v13 = p1 - p3;
            double d1343 = v13.DotProduct(v43);
            double d4321 = v43.DotProduct(v21);
            double d1321 = v13.DotProduct(v21);

            // |v21|²|v43|² - (v21.v43)² is |v21 x v43|², zero only for parallel lines.
            double denominator = d2121 * d4343 - d4321 * d4321;
            if (Math.Abs(denominator) <= GeometryHelper.TOLERANCE * d2121 * d4343)
                return false;

            mua = (d1343 * d4321 - d1321 * d4343) / denominator;
            mub = (d1343 + d4321 * mua) / d4343;
            onLine1 = p1 + v21 * mua;
            onLine2 = p3 + v43 * mub;
            return true;
        }

        /// <summary>
        /// True when the lines p1-p2 and p3-p4 come within the point tolerance of each other; with
        /// onSegment the meeting points must also lie on both segments (ends widened by the tolerance).
        /// </summary>
        public static bool LineIntersect(Point3D p1, Point3D p2, Point3D p3, Point3D p4, out Point3D onLine1, out Point3D onLine2,
            bool onSegment = false, PointVectorTolerance tolerance = null)
        {
            double mua, mub;
            if (!ShortestLine(p1, p2, p3, p4, out onLine1, out onLine2, out mua, out mub))
                return false;

            double t = tolerance.Point();
            if (onLine1.DistanceTo(onLine2) > t)
                return false;

            if (onSegment)
            {
                double length1 = p1.DistanceTo(p2);
                double length2 = p3.DistanceTo(p4);
                return (mua * length1).IsInRange(0.0, length1, t) && (mub * length2).IsInRange(0.0, length2, t);
            }
            return true;
        }
    }
}

/*
 * Computes frames, angles, projections and closest points for AutoCAD geometry, building on the
 * Autodesk.AutoCAD.Geometry types. Most queries reduce to one of two primitives: projecting a
 * point onto an infinite line (SnapToLine) or solving for the closest pair of points on two lines
 * (ShortestLine, or Line3d.GetClosestPointTo in GetClosestPoints). The distance, on-line, between
 * and signed-distance tests are layered on the projection, and LineIntersect on the closest-pair
 * solver. Angle helpers share GeometryHelper.Radians2PI, except the Point3d XYangle overload,
 * which returns Math.Atan2's raw result. That means AngleOnPlane with points gives results in (-π,
 * π] while the vector overload does not. No state is shared except the s_tolerance constant.
 */
using System;
using Autodesk.AutoCAD;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Dravidor.Business;

namespace Dravidor.AutoCAD
{
    public static class GeometryTools
    {
        #region    Enums

        /// <summary>
        /// Result of VectorCompare: the first two values are for parallel vectors, the hemisphere
        /// values for non-parallel ones, split by the sign of their dot product.
        /// </summary>
        public enum VectorDirection
        {
            Same,
            Opposite,
            SameHemisphere,
            OppositeHemisphere
        }

        #endregion Enums


        #region    Points on Planes

        /// <summary>
        /// Builds a right-handed orthonormal frame whose X axis runs from pt1 toward pt2 and whose
        /// origin is pt1, e.g. pt1 = origin, pt2 = (2,0,0) gives Wx = X, Wz = X×Y = Z, Wy = Z×X =
        /// Y, the world frame.
        /// </summary>
        public static Matrix3d Line2Wcs(Point3d pt1, Point3d pt2)
        {
            Vector3d Wx = pt2 - pt1;
            // Coincident points have no direction, so world X is used instead of normalising a
            // zero vector.
            if (Wx.IsZeroLength())
                Wx = Vector3d.XAxis;
            else
                Wx = Wx.GetNormal();

            Vector3d Wz;
            // Crossing with world Y would give a zero vector when Wx lies along Y, so world Z is
            // used then; e.g. Wx = Y gives Wz = Y×Z = X and Wy = X×Y = Z.
            if (Wx.IsParallelTo(Vector3d.YAxis))
                Wz = Wx.CrossProduct(Vector3d.ZAxis);
            else
                Wz = Wx.CrossProduct(Vector3d.YAxis);
            Wz = Wz.GetNormal();
            // Wz and Wx are already unit and perpendicular, so their cross product is unit length
            // without normalising.
            Vector3d Wy = Wz.CrossProduct(Wx);

            Matrix3d ucsMat = Matrix3dExtensions.AlignOrtho(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, pt1, Wx, Wy, Wz);
            return ucsMat;
        }

        /// <summary>
        /// X points from pt1 toward pt2 and Z is normal to the plane of the three points. Y is
        /// rebuilt as Z×X so it is perpendicular to X even when pt3 is not at a right angle to the
        /// pt1-pt2 line.
        /// </summary>
        public static Matrix3d Plane2Wcs(Point3d pt1, Point3d pt2, Point3d pt3)
        {
            Vector3d Wx = (pt2 - pt1).GetNormal();
            Vector3d Wy = (pt3 - pt1).GetNormal();
            Vector3d Wz = Wx.CrossProduct(Wy).GetNormal();
            Wy = Wz.CrossProduct(Wx);
            Matrix3d ucsMat = Matrix3dExtensions.AlignOrtho(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, pt1, Wx, Wy, Wz);
            return ucsMat;
        }

        /// <summary>
        /// Unlike the Point2d overload, the Math.Atan2 result is returned as is, so it lies in (-π,
        /// π].
        /// </summary>
        public static double XYangle(Point3d start, Point3d end)
        {
            double dx = end.X - start.X;
            double dy = end.Y - start.Y;
            return Math.Atan2(dy, dx);
        }

        public static double XYangle(Point2d start, Point2d end)
        {
            double dx = end.X - start.X;
            double dy = end.Y - start.Y;
            return GeometryHelper.Radians2PI(Math.Atan2(dy, dx));
        }

        /// <summary>
        /// Elevation of the start-to-end direction above the XY plane, from the arctangent of rise
        /// over horizontal run. For example, (0,0,0) to (1,0,1) gives atan(1) = π/4 before
        /// Radians2PI.
        /// </summary>
        public static double AngleToXYPlane(Point3d start, Point3d end)
        {
            double dx = end.X - start.X;
            double dy = end.Y - start.Y;
            double dz = end.Z - start.Z;

            double length = Math.Sqrt(dx * dx + dy * dy);
            // A zero horizontal run would divide by zero, so a fixed constant is returned instead,
            // chosen by the sign of dz.
            return length.IsEqualToZero()
                    ? (dz < 0.0) ? 4.71238898038469 : 1.5707963267948966
                    : GeometryHelper.Radians2PI(Math.Atan(dz / length));
        }

        public static double XYangle(Vector3d vec)
        {
            // A vector with no X or Y part has no direction in the XY plane, and 0 is returned for
            // it.
            return (vec.X.IsEqualToZero() && vec.Y.IsEqualToZero())
                        ? 0.0
                        : GeometryHelper.Radians2PI(Math.Atan2(vec.Y, vec.X));
        }

        /// <summary>
        /// Same elevation calculation as AngleToXYPlane, applied to a vector instead of two points.
        /// </summary>
        public static double XZPlaneAngle(Vector3d vec)
        {
            double length = Math.Sqrt(vec.X * vec.X + vec.Y * vec.Y);
            return length.IsEqualToZero()
                    ? (vec.Z < 0.0) ? 4.71238898038469 : 1.5707963267948966
                    : GeometryHelper.Radians2PI(Math.Atan(vec.Z / length));
        }

        /// <summary>
        /// Reflects an angle about a line at mirrorAngle; e.g. mirrorAngle 30° and angle 10° gives
        /// 50°. No normalisation is applied.
        /// </summary>
        public static double MirrorAngle(double mirrorAngle, double angle)
        {
            //   Angle + NewAngle = 2 * MirrorLineAngle
            return 2.0 * mirrorAngle - angle;
        }

        public static VectorDirection VectorCompare(Vector3d vector1, Vector3d vector2)
        {
            // Parallelism and codirection use a fixed 1e-10 tolerance rather than
            // Tolerance.Global.
            Tolerance tol = new Tolerance(1.0E-10, 1.0E-10);
            if (vector1.IsParallelTo(vector2, tol))
            {
                if (vector1.IsCodirectionalTo(vector2, tol))
                    return VectorDirection.Same;
                else
                    return VectorDirection.Opposite;
            }
            else
            {
                // A rounded dot product of zero, as for perpendicular vectors, counts as
                // SameHemisphere.
                if (vector1.DotProductRounded(vector2) < 0)
                    return VectorDirection.OppositeHemisphere;
                else
                    return VectorDirection.SameHemisphere;
            }
        }

        /// <summary>
        /// Measures the angle of vector within the frame formed by xVec and zVec. It takes the
        /// components along X and along Y = Z×X and applies Atan2; e.g. vector (0,1,0) with X and Z
        /// world axes gives atan2(1, 0) = π/2.
        /// </summary>
        public static double AngleOnPlane(Vector3d vector, Vector3d xVec, Vector3d zVec)
        {
            Vector3d Wx = xVec.GetNormal();
            Vector3d Wz = zVec.GetNormal();
            Vector3d Wy = Wz.CrossProduct(Wx);

            double prod1 = vector.DotProduct(Wx);
            double prod2 = vector.DotProduct(Wy);

            return GeometryHelper.Radians2PI(Math.Atan2(prod2, prod1));
        }

        public static double AngleOnPlane(Point3d startPoint, Point3d endPoint, Vector3d normal)
        {
            // WorldToPlane maps the plane of normal onto XY, so the planar angle is the XY angle
            // of the transformed points.
            Matrix3d xform = Matrix3d.WorldToPlane(normal);
            Point3d p1 = startPoint.TransformBy(xform);
            Point3d p2 = endPoint.TransformBy(xform);

            return XYangle(p1, p2);
        }

        /// <summary>
        /// A transform that flips handedness maps Z opposite to X×Y. If the transformed Z is not
        /// parallel to X×Y at all, as under shear, the result is false.
        /// </summary>
        public static bool IsMirrored(Matrix3d xform)
        {
            Vector3d x = Vector3d.XAxis.TransformBy(xform);
            Vector3d y = Vector3d.YAxis.TransformBy(xform);
            Vector3d z = Vector3d.ZAxis.TransformBy(xform);

            return VectorCompare(z, x.CrossProduct(y)) == VectorDirection.Opposite;
        }

        public static double CosineTo(Vector3d vec1, Vector3d vec2)
        {
            // If either vector is zero length, 0 is returned. Otherwise rounding can push the
            // ratio slightly past ±1, so it is clamped to [-1, 1].
            double length = vec1.Length * vec2.Length;
            if (length != 0.0)
            {
                double cos = vec1.DotProduct(vec2) / length;
                if (cos > 1.0)
                    cos = 1.0;
                else if (cos < -1.0)
                    cos = -1.0;
                return cos;
            }
            else
                return 0.0;
        }

        public static Point3d SnapToLine(Point3d pt, Point3d lineStart, Point3d lineEnd)
        {
            return SnapToLine(pt, lineStart, lineEnd - lineStart);
        }

        /// <summary>
        /// Orthogonal projection onto the infinite line. For example, pt (3,4,0), linePt at the
        /// origin and direction (2,0,0) give a unit direction (1,0,0), d = 3 and a result of
        /// (3,0,0).
        /// </summary>
        public static Point3d SnapToLine(Point3d pt, Point3d linePt, Vector3d direction)
        {
            Vector3d vec = (pt - linePt);
            Vector3d normal = direction.GetNormal();
            double d = vec.DotProduct(normal);
            return linePt + normal * d;
        }

        public static double DistanceToLine(Point3d pt, Point3d lineStart, Point3d lineEnd)
        {
            return DistanceToLine(pt, lineStart, lineEnd - lineStart);
        }

        /// <summary>
        /// Perpendicular distance to the infinite line; with the SnapToLine example this is 4.
        /// </summary>
        public static double DistanceToLine(Point3d pt, Point3d linePt, Vector3d direction)
        {
            Point3d newPoint = SnapToLine(pt, linePt, direction);
            return pt.DistanceTo(newPoint);
        }
        /// <summary>
        /// Default tolerance shared by the on-line, between, signed-distance and shortest-line
        /// tests.
        /// </summary>
        const double s_tolerance = 1e-10;

        /// <summary>
        /// Tests against the infinite line through both points, not the segment between them.
        /// </summary>
        public static bool IsOnLine(Point3d pt, Point3d lineStart, Point3d lineEnd, double tolerance)
        {
            return DistanceToLine(pt, lineStart, lineEnd) <= tolerance;
        }

        public static bool IsOnLine(Point3d pt, Point3d lineStart, Point3d lineEnd)
        {
            return IsOnLine(pt, lineStart, lineEnd, s_tolerance);
        }

        public static bool IsOnLine(Point3d pt, Point3d linePt, Vector3d direction, double tolerance)
        {
            return DistanceToLine(pt, linePt, direction) <= tolerance;
        }

        public static bool IsOnLine(Point3d pt, Point3d linePt, Vector3d direction)
        {
            return IsOnLine(pt, linePt, direction, s_tolerance);
        }

        /// <summary>
        /// Only the projection onto the line is tested, so the point's offset from the line is
        /// ignored. The two distances add up to the segment length only when the projection lies
        /// inside it. For start (0,0,0), end (10,0,0) and point (12,5,0) the projection is
        /// (12,0,0), and 12 + 2 &gt; 10 gives false.
        /// </summary>
        public static bool IsBetween(Point3d point, Point3d lineStart, Point3d lineEnd)
        {
            Point3d point2 = SnapToLine(point, lineStart, lineEnd);
            double length1 = lineStart.DistanceTo(point2);
            double length2 = lineEnd.DistanceTo(point2);
            double length3 = lineStart.DistanceTo(lineEnd);
            return length1 + length2 < length3 + s_tolerance;
        }

        /// <summary>
        /// +ve if contained within axis
        /// </summary>
        public static double SignedDistance(Point3d origin, Vector3d axis, Point3d point)
        {
            // Distance is measured along axis from origin to the point's projection. A near-zero
            // distance is returned unsigned, because its sign would be unreliable.
            Point3d pointOnLine = SnapToLine(point, origin, axis);
            double distance = origin.DistanceTo(pointOnLine);
            if (distance < s_tolerance)
                return distance;
            else
            {
                if (axis.DotProductRounded(pointOnLine - origin) < 0.0)
                    distance = -distance;
                return distance;
            }
        }

        public static Point3d ClosestPointTo(Point3d point, Point3d point1, Point3d point2)
        {
            double distance1 = point.DistanceTo(point1);
            double distance2 = point.DistanceTo(point2);

            // Equal distances return point2.
            return (distance1 < distance2) ? point1 : point2;
        }

        public static Vector3d AngleAsVector3d(double radians)
        {
            return new Vector3d(Math.Cos(radians), Math.Sin(radians), 0.0);
        }

        public static Vector2d AngleAsVector2d(double radians)
        {
            return new Vector2d(Math.Cos(radians), Math.Sin(radians));
        }

        /// http://paulbourke.net/geometry/pointlineplane/

        public static bool ShortestLine(Point3d p1, Point3d p2,
                                        Point3d p3, Point3d p4,
                                        out Point3d Pa, out Point3d Pb,
                                        out double mua, out double mub)
        {
            // Outputs are preset so a false return leaves them at origin and zero. When true, Pa =
            // p1 + mua·(p2−p1) and Pb = p3 + mub·(p4−p3), so a parameter outside [0, 1] lies
            // beyond its segment.
            Pa = Pb = Point3d.Origin;
            mua = mub = 0;

            Vector3d p43 = p4 - p3;
            if (p43.IsZeroLength())
                return false;

            Vector3d p21 = p2 - p1;
            if (p21.IsZeroLength())
                return false;

            Vector3d p13 = p1 - p3;

            double d1343 = p13.DotProduct(p43);
            double d4321 = p43.DotProduct(p21);
            double d1321 = p13.DotProduct(p21);
            double d4343 = p43.DotProduct(p43);
            double d2121 = p21.DotProduct(p21);

            // The denominator vanishes when the two lines are parallel, and then no unique closest
            // pair exists.
            double denom = d2121 * d4343 - d4321 * d4321;
            if (Math.Abs(denom) < s_tolerance)
                return false;

            double numer = d1343 * d4321 - d1321 * d4343;

            mua = numer / denom;
            // mub follows from mua. For example, p1 (0,0,0), p2 (1,0,0), p3 (0,1,1) and p4 (0,2,1)
            // give mua = 0 and mub = −1, so Pa = (0,0,0) and Pb = (0,0,1), one unit apart.
            mub = (d1343 + d4321 * mua) / d4343;

            Pa = p1 + p21 * mua;
            Pb = p3 + p43 * mub;

            return true;
        }

        public static bool ShortestLine(Point3d point1, Vector3d direction1,
                                       Point3d point2, Vector3d direction2,
                                       out Point3d onLine1, out Point3d onLine2)
        {
            double mua, mub;
            // The second points are built from the directions, so the discarded parameters are in
            // multiples of each direction's length.
            return ShortestLine(point1, point1 + direction1, point2, point2 + direction2, out onLine1, out onLine2, out mua, out mub);
        }

        public static bool LineIntersect(Point3d p1, Point3d p2, Point3d p3, Point3d p4,
                                                out Point3d inters, bool on_segment = false, double tolerance = 1e-10)
        {
            inters = Point3d.Origin;

            Point3d pa, pb;
            double mua, mub;
            if (!ShortestLine(p1, p2, p3, p4, out pa, out pb, out mua, out mub))
                return false;

            // The lines must actually meet; in the ShortestLine example the gap is 1, so this
            // returns false.
            if (pa.DistanceTo(pb) > tolerance)
                return false;

            inters = pa;

            // The same tolerance value serves as a distance above and as a parameter margin here.
            return on_segment
                   ? (mua >= -tolerance && mua <= 1.0 + tolerance && mub >= -tolerance && mub <= 1.0 + tolerance)
                   : true;
        }

        /// <summary>
        /// Rotates world X by rotation about Z, then maps the result into the plane whose normal is
        /// given using PlaneToWorld.
        /// </summary>
        public static Vector3d GetRotationVector(double rotation, Vector3d normal)
        {
            Matrix3d mat = Matrix3d.PlaneToWorld(normal);
            Vector3d dir = Vector3d.XAxis.RotateBy(rotation, Vector3d.ZAxis);
            return dir.TransformBy(mat);
        }

        public static double CalcBulge(double radians, Point3d arcStart, Point3d arcEnd, Point3d centre, Vector3d normal)
        {
            Vector3d vec1 = (arcStart - centre).GetNormal();
            Vector3d vec2 = (arcEnd - centre).GetNormal();
            double angle = AngleOnPlane(vec1, vec2, normal);
            // A polyline bulge is the tangent of a quarter of the included angle; e.g. π/2 gives
            // tan(π/8) ≈ 0.414.
            double bulge = Math.Tan(radians / 4);

            // The angle of the start direction is measured from the end direction about normal.
            // When it matches the sweep, the bulge sign is flipped.
            if (GeometryHelper.IsEqualToRadians(GeometryHelper.Radians2PI(radians), angle))
                bulge = -bulge;
            return bulge;
        }

        public static bool GetClosestPoints(Point3d point1, Vector3d vector1, Point3d point2, Vector3d vector2,
                                              out Point3d on1, out Point3d on2)
        {
            // Inputs are preset as outputs so every false return hands back the original points.
            on1 = point1;
            on2 = point2;
            try
            {
                using (Line3d lin1 = new Line3d(point1, vector1))
                using (Line3d lin2 = new Line3d(point2, vector2))
                {
                    // The returned PointOnCurve3d objects hold resources, so they are disposed in
                    // the finally block whether or not they are used.
                    PointOnCurve3d[] ptoc = lin1.GetClosestPointTo(lin2);
                    try
                    {
                        if (ptoc != null)
                        {
                            on1 = ptoc[0].Point;
                            on2 = ptoc[1].Point;
                            return true;
                        }
                    }
                    finally
                    {
                        ArrayDisposableExtensions.DisposeOf(ptoc);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are reported through ShowException, and the method then falls through to
                // return false.
                ex.ShowException();
            }
            return false;
        }

        public static bool GetClosestPoints(Point3d point1, Vector3d vector1, Point3d point2, Vector3d vector2, Vector3d? alignment,
                                              out Point3d on1, out Point3d on2)
        {
            try
            {
                // Without an alignment this overload falls through to the plain closest-points
                // overload below.
                if (alignment.HasValue)
                {
                    using (Line3d lin1 = new Line3d(point1, vector1))
                    using (Line3d lin2 = new Line3d(point2, vector2))
                    {
                        // Intersection is sought as seen along the alignment direction; the first
                        // and last points found become the pair.
                        Point3d[] pts = lin1.ProjectedIntersectWith(lin2, alignment.Value);
                        if (pts != null && pts.Length > 0)
                        {
                            on1 = pts[0];
                            on2 = pts[pts.Length - 1];
                            return true;
                        }
                        PointOnCurve3d[] ptoc = lin1.GetClosestPointTo(lin2);
                        try
                        {
                            if (ptoc != null)
                            {
                                on1 = ptoc[0].Point;
                                on2 = ptoc[1].Point;
                                Vector3d horzVec = vector1.CrossProduct(alignment.Value).GetNormal();
                                Vector3d zVec = horzVec.CrossProduct(alignment.Value).GetNormal();
                                if (!zVec.IsZeroLength())
                                {
                                    using (Plane plane = new Plane(on1, zVec))
                                    {
                                        pts = lin2.IntersectWith(plane);
                                        if (pts != null && pts.Length > 0)
                                            on2 = pts[0];
                                    }
                                    return true;
                                }
                            }
                            // This branch returns false directly and does not try the fallback
                            // overload.
                            on1 = point1;
                            on2 = point2;
                            return false;
                        }
                        finally
                        {
                            ArrayDisposableExtensions.DisposeOf(ptoc);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ex.ShowException();
            }

            // Reached with no alignment or after an exception, in either case using the overload
            // without alignment.
            return GetClosestPoints(point1, vector1, point2, vector2, out on1, out on2);
        }

        public static bool GetPointOnPlane(Point3d point1, Vector3d vector1,
                                             Point3d point2, Vector3d vector2, Vector3d alignment,
                                             out Point3d on2)
        {
            on2 = point2;
            Vector3d axis;
            // The axis must be perpendicular to alignment. vector2 is used unless it is parallel
            // to alignment, then vector1, then any perpendicular.
            if (vector2.IsParallelTo(alignment))
            {
                if (vector1.IsParallelTo(alignment))
                    axis = alignment.GetPerpendicularVector();
                else
                    axis = vector1.CrossProduct(alignment);
            }
            else
                axis = vector2.CrossProduct(alignment);

            if (axis.IsZeroLength())
                return false;
            //https://forums.autodesk.com/t5/net/getting-the-normal-of-a-plane-to-a-line-definition/td-p/10408754
            Vector3d normal = axis.GetNormal();
            // The plane's normal is perpendicular to both axis and alignment, so the plane through
            // point1 contains the alignment direction.
            normal = normal.CrossProduct(alignment);
            normal = normal.GetNormal();
            using (Plane plane = new Plane(point1, normal))
            {
                using (Line3d line = new Line3d(point2, vector2))
                {
                    var pts = line.IntersectWith(plane);
                    // A line parallel to the plane gives no intersection, and on2 stays at point2.
                    if (pts == null || pts.Length == 0) return false;
                    on2 = pts[0];
                    return true;
                }
            }
        }
    #endregion Points on planes
    }
}

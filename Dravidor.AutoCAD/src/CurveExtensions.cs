/*
 * Extension methods on AutoCAD curves that wrap native geometry queries (distance, parameter,
 * tangent, extension, point at distance) with fallbacks for when the native call throws. Each
 * caught exception is passed to Dump and the value is then worked out another way, or the
 * exception is rethrown. Several methods build on each other: GetDistanceNear falls back on
 * GetParameterNear, GetFirstDerivativeNear steps through parameters from GetParameterNear, and
 * AsSpline uses MidPoint, which uses MidParam. GetParameterNear and ExtendToPoint can modify the
 * curve, so the curve must be open in a way that permits writing.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Dravidor.Business;
using System;

namespace Dravidor.AutoCAD
{
    public static class CurveExtensions
    {
        public static readonly double DERIVATIVE_TOLERANCE = 0.01;

        /// <summary>
        /// First asks for the exact distance at the point, which throws when the point is off the
        /// curve. In that case it snaps to the nearest in-range parameter and converts that
        /// parameter to a distance.
        /// </summary>
        public static double GetDistanceNear(this Curve curve, Point3d point)
        {
            double param;
            try
            {
                param = curve.GetDistAtPoint(point);
            }
            catch (Exception ex)
            {
                ex.Dump("GetDistanceNear " + point.ToString());
                param = curve.GetParameterNear(point);
                param = curve.GetDistanceAtParameter(param);
            }

            return param;
        }

        /// <summary>
        /// Returns the tangent at the curve point closest to the given point, and reports that
        /// point through closest. A curve with no parameter span returns a zero vector, and closest
        /// is then left as the input point.
        /// </summary>
        public static Vector3d GetFirstDerivativeNear(this Curve curve, Point3d point, out Point3d closest)
        {
            Vector3d result;

            result = default(Vector3d);
            closest = point;

            try
            {
                if (GeometryHelper.IsEqualTo(curve.StartParam, curve.EndParam))
                {
                    return result;
                }
                closest = curve.GetClosestPointTo(point, false);
                result = curve.GetFirstDerivative(closest);
            }
            catch (Exception ex)
            {
                ex.Dump("GetFirstDerivativeNear " + point.ToString());
            }

            // A zero-length tangent, for example at a cusp, is retried by stepping along the curve
            // until a non-zero tangent is found.
            if (!result.IsZeroLength()) return result;

            var startParam = curve.StartParam;
            var endParam = curve.EndParam;

            var closestParam = curve.GetParameterNear(closest);
            var distance = Math.Abs(endParam - startParam);
            // The step is 1/1000 of the parameter span, taken toward the farther end. Example:
            // span 0..10 with closest at 8 gives delta 0.01, and because 8 > 10 - 8 it becomes
            // -0.01, so the search walks toward the start.
            var delta = distance / 1000d;
            if ((closestParam - startParam) > (endParam - closestParam)) delta = -delta;
            if (Math.Abs(delta) < 0.0000000001) return result;

            do
            {
                closestParam += delta;
                // Leaving the parameter range ends the search and returns the zero vector.
                if ((closestParam < startParam) || (closestParam > endParam))
                {
                    return result;
                }
                try
                {
                    result = curve.GetFirstDerivative(closestParam);
                    if (!result.IsZeroLength()) return result;
                }
                catch (Exception ex)
                {
                    ex.Dump();
                    // If the derivative throws partway through the search, the unit chord from
                    // start point to end point is returned instead.
                    return (curve.EndPoint - curve.StartPoint).GetNormal();
                }
            } while (true);

        }

        public static Vector3d GetFirstDerivativeNear(this Curve curve, Point3d point)
        {
            Point3d closest;
            return curve.GetFirstDerivativeNear(point, out closest);
        }

        /// <summary>
        /// Returns the parameter of the closest point, clamped to [StartParam, EndParam]. If the
        /// native lookup throws, points within 1e-10 of an end map to that end's parameter.
        /// Otherwise the curve is moved so the query point sits at the origin, the query is retried
        /// there, and the move is undone.
        /// </summary>
        public static double GetParameterNear(this Curve curve, Point3d point)
        {
            var startParam = curve.StartParam;
            var endParam = curve.EndParam;
            var closest = curve.GetClosestPointTo(point, false);
            double param;
            try
            {
                param = curve.GetParameterAtPoint(closest);
                if (param < startParam) param = startParam;
                if (param > endParam) param = endParam;
                return param;
            }
            catch (Exception ex)
            {
                ex.Dump();
                if (closest.DistanceTo(curve.StartPoint) < 0.0000000001) return startParam;
                if (closest.DistanceTo(curve.EndPoint) < 0.0000000001) return endParam;
                var translation = point.AsVector3d();
                // The nested call queries Point3d.Origin, so its translation is zero and it
                // rethrows rather than recursing again. This limits the retry to one level.
                if (!translation.IsZeroLength())
                {
                    var xform = Matrix3d.Displacement(-translation);
                    try
                    {
                        if (!curve.IsWriteEnabled) curve.UpgradeOpen();
                        curve.TransformBy(xform);
                        return curve.GetParameterNear(Point3d.Origin);
                    }
                    finally
                    {
                        // Runs even when the nested call throws, so the curve is always moved
                        // back.
                        curve.TransformBy(xform.Inverse());
                    }
                }

                throw;
            }
        }

        /// <summary>
        /// Length is the distance at EndParam; a null curve gives 0.
        /// </summary>
        public static double GetLength(this Curve curve)
        {
            if (curve != null) return curve.GetDistanceAtParameter(curve.EndParam);
            return 0;
        }

        /// <summary>
        /// True when the closest point on the unextended curve equals the point within the global
        /// or given tolerance.
        /// </summary>
        public static bool IsOn(this Curve curve, Point3d point) => curve.GetClosestPointTo(point, false).IsEqualTo(point);
        public static bool IsOn(this Curve curve, Point3d point, Tolerance tolerance) => curve.GetClosestPointTo(point, false).IsEqualTo(point, tolerance);

        /// <summary>
        /// Returns 0 for the start and 1 for the end; a tie goes to the start.
        /// </summary>
        public static int ClosestEnd(this Curve curve, Point3d point)
        {
            var sdist = point.DistanceTo(curve.StartPoint);
            var edist = point.DistanceTo(curve.EndPoint);
            return (sdist <= edist) ? 0 : 1;
        }

        /// <summary>
        /// If the curve cannot give its own spline, a substitute spline is built through the start
        /// point, the arc-length midpoint and the end point.
        /// </summary>
        public static Spline AsSpline(this Curve curve)
        {
            if (curve == null) return null;
            try
            {
                return curve.Spline;
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
            var points = new Point3dCollection();
            points.Add(curve.StartPoint);
            points.Add(curve.MidPoint());
            points.Add(curve.EndPoint);
            return new Spline(points, 2, 0);
        }

        /// <summary>
        /// Intersects an infinite construction line through the point along the direction with the
        /// curve, in the curve's plane. Among the hits, the one nearest the point is kept,
        /// whichever side of the point it lies on. Returns false with closest unchanged when there
        /// is no hit.
        /// </summary>
        public static bool ClosestPoint(this Curve curve, Point3d point, Vector3d direction, out Point3d closest)
        {
            closest = point;
            using (var ray = new Xline())
            {
                ray.BasePoint = point;
                ray.UnitDir = direction.GetNormal();
                var points = new Point3dCollection();
                var plane = curve.GetPlane();
                ray.IntersectWith(curve, Intersect.ExtendThis, plane, points, IntPtr.Zero, IntPtr.Zero);
                if (points.Count == 0) return false;

                var mind = double.PositiveInfinity;
                foreach (Point3d pt in points)
                {
                    var dist = pt.DistanceTo(point);
                    if (dist < mind)
                    {
                        mind = dist;
                        closest = pt;
                    }
                }
                return true;
            }
        }

        public static Point3d MidPoint(this Curve curve)
        {
            return curve.GetPointAtParameter(curve.MidParam());
        }

        /// <summary>
        /// Midpoint by arc length, not by averaging parameters. Example: a curve of length 10
        /// returns the parameter at distance 5.
        /// </summary>
        public static double MidParam(this Curve curve)
        {
            var length = curve.GetDistanceAtParameter(curve.EndParam);
            return curve.GetParameterAtDistance(length / 2);
        }

        /// <summary>
        /// If the native Extend throws, a Polyline gets a new first or last vertex. That vertex is
        /// the point converted to the polyline's plane, with zero bulge and width. A Line gets its
        /// chosen end moved to the point's projection onto the extended line, not to the point
        /// itself. Any other curve type rethrows.
        /// </summary>
        public static void ExtendToPoint(this Curve curve, bool extendStart, Point3d point)
        {

            try
            {
                curve.Extend(extendStart, point);
            }
            catch (Exception ex)
            {
                ex.Dump();

                if (curve is Polyline poly)
                {
                    var xform = Matrix3d.WorldToPlane(poly.Normal);
                    var location = point.TransformBy(xform);
                    var index = extendStart ? 0 : poly.NumberOfVertices;
                    poly.AddVertexAt(index, new Point2d(location.X, location.Y), 0, 0, 0);
                    return;
                }

                if (curve is Line line)
                {
                    var closest = line.GetClosestPointTo(point, true);
                    if (extendStart) line.StartPoint = closest; else line.EndPoint = closest;
                    return;
                }

                throw;
            }
        }

        /// <summary>
        /// Distances outside the curve are extrapolated along the end tangents. Only the
        /// InvalidInput error is handled this way; anything else is rethrown. Example: length 10
        /// and distance 12 give EndPoint + 2 × unit end tangent. A negative distance moves backward
        /// from StartPoint along the start tangent.
        /// </summary>
        public static Point3d GetPointAtDistance(this Curve curve, double distance)
        {
            try
            {
                return curve.GetPointAtDist(distance);
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                if (ex.ErrorStatus == Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput)
                {
                    if (distance < 0)
                    {
                        var derivative = curve.GetFirstDerivative(curve.StartParam);
                        // A zero tangent gives no direction to extrapolate along, so the original
                        // error is rethrown.
                        if (derivative.IsZeroLength()) throw;
                        return curve.StartPoint + (derivative.GetNormal() * distance);
                    }
                    else
                    {
                        var length = curve.GetLength();
                        if (distance > length)
                        {
                            var derivative = curve.GetFirstDerivative(curve.EndParam);
                            if (derivative.IsZeroLength()) throw;
                            return curve.EndPoint + (derivative.GetNormal() * (distance - length));
                        }
                    }
                }
                throw;
            }
        }
    }
}

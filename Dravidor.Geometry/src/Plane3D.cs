using Dravidor.Business;
using System;
using System.Linq;

namespace Dravidor.Geometry
{
    /// <summary>
    /// A 3-dimensional plane class, holding a normal and a point.
    /// </summary>
    public class Plane3D
    {
        #region FIELDS

        /// <summary>
        /// The fixed point.
        /// </summary>
        protected Point3D m_point;
        /// <summary>
        /// The normalized normal.
        /// </summary>
        protected Vector3D m_normal;

        /// <summary>
        /// The distance to the origin.
        /// </summary>
        protected double m_d;
        #endregion

        #region PROPERTIES
        public Vector3D Normal
        {
            get { return m_normal; }
        }

        public Point3D Point
        {
            get { return m_point; }
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Gets whether this class is initialized, i.e. a plane is in play.
        /// </summary>
        public bool IsValid { get; protected set; }
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Creates the XY plane through the origin.
        /// </summary>
        public Plane3D()
        {
            Set(Point3D.Origin, Vector3D.ZAxis);
        }
        /// <summary>
        /// Creates an plane with point and normal.
        /// </summary>
        public Plane3D(Point3D point, Vector3D normal)
        {
            Set(point, normal);
        }
        /// <summary>
        /// Creates an plane with three points.
        /// </summary>
        public Plane3D(Point3D point1, Point3D point2, Point3D point3)
        {
            Set(point1, point2, point3);
        }
        /// <summary>
        /// Creates a copy of another plane.
        /// </summary>
        public Plane3D(Plane3D copyFrom)
        {
            m_point = copyFrom.m_point.Clone();
            m_normal = copyFrom.m_normal.Clone();
            m_d = copyFrom.m_d;
            IsValid = copyFrom.IsValid;
        }

        /// <summary>
        /// Allows cloning a plane (as if it was a value).
        /// </summary>
        /// <returns>a new copy of this plane.</returns>
        public Plane3D Clone()
        {
            return new Plane3D(this);
        }
        #endregion

        #region SETTER
        /// <summary>
        /// Set the instance contents from normal and a point.
        /// </summary>
        /// <param name="normal">the normal vector</param>
        /// <param name="point">a point in space</param>
        public void Set(Point3D point, Vector3D normal)
        {
            m_point = point.Clone();
            m_normal = normal.GetNormal();
            // A zero normal, such as from collinear points, leaves the plane invalid. The distance
            // queries then report failure.
            IsValid = !m_normal.IsZeroLength;
            // The plane is stored as n.x + d = 0 with a unit n. For example, normal (0,0,2)
            // through (0,0,5) gives n = (0,0,1) and d = -5, and (0,0,7) is then at distance 2.
            m_d = -(m_normal.X * point.X + m_normal.Y * point.Y + m_normal.Z * point.Z);
        }

        /// <summary>
        /// Set the instance contents from three points in space.
        /// </summary>
        /// <param name="point1">vertex of the triangle</param>
        /// <param name="point2">vertex of the triangle</param>
        /// <param name="point3">vertex of the triangle</param>
        public void Set(Point3D point1, Point3D point2, Point3D point3)
        {
            // cross fingers that it's FLAT, man
            Vector3D v1 = point3 - point1;
            // The normal is (p3 - p1) x (p2 - p1), so the order of the points decides which side
            // counts as positive distance.
            Vector3D v2 = point2 - point1;

            // make a normal to the plane
            Set(point1, v1.CrossProduct(v2));
        }
        #endregion

        #region SPATIALITY
        /// <summary>
        /// Computes the signed distance from the plane to a point in space.
        /// </summary>
        /// <param name="point">The point to compute its signed distance to.</param>
        /// <param name="distance">The resulting signed distance.</param>
        /// <returns>False on failure.</returns>
        public bool SignedDistanceTo(Point3D point, out double distance)
        {
            if (!IsValid)
            {
                // NaN is also what the one-argument wrappers return for an invalid plane, because
                // the out value overwrites their default of 0.
                distance = double.NaN;
                return false;
            }

            distance = m_normal.X * point.X + m_normal.Y * point.Y + m_normal.Z * point.Z + m_d;
            return true;
        }

        /// <summary>
        /// A simple wrapper over SignedDistanceTo for scripting purposes.
        /// </summary>
        public double SignedDistanceTo(Point3D point)
        {
            double dst = 0;
            this.SignedDistanceTo(point, out dst);

            return dst;
        }
        /// <summary>
        /// Computes the unsigned distance from the plane to a point in space.
        /// </summary>
        /// <param name="point">The point to compute its distance to.</param>
        /// <param name="distance">The resulting distance.</param>
        /// <returns>False on failure.</returns>
        public bool DistanceTo(Point3D point, out double distance)
        {
            bool retValue = SignedDistanceTo(point, out distance);

            if (retValue)
                distance = Math.Abs(distance);

            return retValue;
        }

        /// <summary>
        /// A simple wrapper over DistanceTo for scripting purposes.
        /// </summary>
        public double DistanceTo(Point3D point)
        {
            double dst = 0;
            this.DistanceTo(point, out dst);

            return dst;
        }

        public bool DistanceTo(Plane3D plane, out double distance)
        {
            // The distance is measured to the other plane's stored point only, whatever that
            // plane's normal is.
            return DistanceTo(plane.Point, out distance);
        }

        /// <summary>
        /// Checks if the plane contains a point.
        /// </summary>
        /// <param name="point">The point to check.</param>
        public bool IsOn(Point3D point, PointVectorTolerance tolerance = null)
        {
            double distance;
            if (!this.DistanceTo(point, out distance))
                return false;

            return distance <= tolerance.Point();
        }

        /// <summary>
        /// Computes the angle [RAD] between the 2 planes.
        /// </summary>
        /// <param name="plane">The second plane.</param>
        /// <returns>The angle in radians.</returns>
        public double AngleTo(Plane3D plane)
        {
            if (!IsValid || !plane.IsValid)
                return 0.0;

            double dotprod = m_normal.X * plane.m_normal.X + m_normal.Y * plane.m_normal.Y + m_normal.Z * plane.m_normal.Z;

            // Taking the absolute value ignores normal direction, so the result lies in [0, pi/2].
            return Math.Acos(Math.Abs(dotprod));
        }

        /// <summary>
        /// Projects a point onto the plane.
        /// </summary>
        /// <param name="point">The point to project.</param>
        /// <returns>The corresponding point.</returns>
        public Point3D Project(Point3D point)
        {
            Point3D ret;
            // Projecting along the normal cannot be parallel to the plane. On an invalid plane,
            // however, the zero normal makes this return null.
            this.Intersect(point, m_normal, out ret, false);
            return ret;
        }
        /// <summary>
        /// Computes the intersection of the line through 2 points with the plane.
        /// </summary>
        /// <param name="point1">The first point.</param>
        /// <param name="point2">The second point.</param>
        /// <param name="intersection">The resulting intersection point.</param>
        /// <param name="touches">true to require the segment to touch the plane.</param>
        /// <param name="tolerance">An optional tolerance.</param>
        /// <returns>False if no point, or the point segment doesnt actaully touch the plane.</returns>
        public bool Intersect(Point3D point1, Point3D point2, out Point3D intersection, bool touches = false, PointVectorTolerance tolerance = null)
        {
            Vector3D vector = point2 - point1;
            return Intersect(point1, vector, out intersection, touches, tolerance);
        }

        /// <summary>
        /// Intersects with a vector.
        /// </summary>
        /// <param name="point1">the starting point</param>
        /// <param name="vector">the end vector</param>
        /// <param name="intersection">the intersection point</param>
        /// <param name="touches">true to take head and tail into consideration</param>
        /// <returns>true on sucess</returns>
        public bool Intersect(Point3D point1, Vector3D vector, out Point3D intersection, bool touches = false, PointVectorTolerance tolerance = null)
        {
            Vector3D v1 = Point - point1;
            double divisor = vector.DotProduct(m_normal);

            // A direction lying parallel to the plane has no single crossing, so the intersection
            // is null and the result is false.
            if (Math.Abs(divisor).IsEqualToZero())
            {
                intersection = null;
                return false;
            }

            // 'factor' is the line parameter, so point1 + factor * vector lies on the plane. A
            // factor of 0 is point1 and 1 is the end of the vector.
            double factor = v1.DotProduct(m_normal) / divisor;

            intersection = new Point3D(
                point1.X + factor * vector.X,
                point1.Y + factor * vector.Y,
                point1.Z + factor * vector.Z
                );

            if (touches)
            {
                double L = tolerance.Point();
                // The point tolerance widens the allowed parameter range [0,1] directly, not as a
                // distance along the line.
                if (factor < -L || factor > 1.0 + L)
                    return false;
            }

            return true;
        }

        public void TransformBy(Matrix3D xform)
        {
            // The point is the plane's own field instance, so it is changed in place before Set
            // recomputes the normal and d.
            Vector3D n = Normal;
            Point3D p = Point;

            // Two in-plane directions and one point off the plane are carried through the
            // transform, so the new normal stays perpendicular and keeps the same side.
            Vector3D u = n.CrossProduct(Vector3D.ZAxis).GetNormal();
            if (u.IsZeroLength)
                u = n.CrossProduct(new Point3D(1, 0, 0) - Point3D.Origin).GetNormal();
            Vector3D w = u.CrossProduct(n);
            Point3D pu = new Point3D(p.X + u.X, p.Y + u.Y, p.Z + u.Z);
            Point3D pw = new Point3D(p.X + w.X, p.Y + w.Y, p.Z + w.Z);
            Point3D pn = new Point3D(p.X + n.X, p.Y + n.Y, p.Z + n.Z);

            pu.TransformBy(xform);
            pw.TransformBy(xform);
            pn.TransformBy(xform);
            p.TransformBy(xform);

            Set(p, pu, pw);
            if (SignedDistanceTo(pn) < 0)
                Set(p, pw, pu);
        }

        public bool IsParallel(Plane3D that, PointVectorTolerance tolerance = null)
        {
            return this.Normal.IsParallelTo(that.Normal, tolerance);
        }
        #endregion

    }
}

using Dravidor.Business;
using System;

namespace Dravidor.Geometry
{
    /// <summary>
    /// A mutable point in space. Equals compares the coordinates exactly; IsEqualTo compares the
    /// distance with a tolerance.
    /// </summary>
    [Serializable]
    public class Point3D : IPoint3D
    {
        double m_x, m_y, m_z;

        public double X { get { return m_x; } set { m_x = value; } }
        public double Y { get { return m_y; } set { m_y = value; } }
        public double Z { get { return m_z; } set { m_z = value; } }

        public Point3D() { }
        public Point3D(double x, double y, double z) { m_x = x; m_y = y; m_z = z; }
        public Point3D(Point3D copyFrom) { CopyFrom(copyFrom); }

        /// <summary>
        /// A new point at the origin on each read, so a caller may change the one it gets.
        /// </summary>
        public static Point3D Origin { get { return new Point3D(); } }

        public Point3D Clone() { return new Point3D(this); }

        public void CopyFrom(Point3D that)
        {
            m_x = that.m_x; m_y = that.m_y; m_z = that.m_z;
        }

        public double DistanceTo(Point3D that)
        {
            double dx = that.m_x - m_x, dy = that.m_y - m_y, dz = that.m_z - m_z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public bool IsEqualTo(Point3D that, PointVectorTolerance tolerance = null)
        {
            return IsEqualTo(that, tolerance.Point());
        }

        public bool IsEqualTo(Point3D that, double tolerance)
        {
            if (that == null) return false;
            return DistanceTo(that) <= tolerance;
        }

        public Point3D MidPoint(Point3D that)
        {
            return new Point3D((m_x + that.m_x) / 2.0, (m_y + that.m_y) / 2.0, (m_z + that.m_z) / 2.0);
        }

        #region Transforms
        /// <summary>
        /// Transforms this point in place (rotation, scale and translation of the matrix).
        /// </summary>
        public void TransformBy(Matrix3D xform)
        {
            double[,] m = xform.Values;
            double x = m[0, 0] * m_x + m[0, 1] * m_y + m[0, 2] * m_z + m[0, 3];
            double y = m[1, 0] * m_x + m[1, 1] * m_y + m[1, 2] * m_z + m[1, 3];
            double z = m[2, 0] * m_x + m[2, 1] * m_y + m[2, 2] * m_z + m[2, 3];
            m_x = x; m_y = y; m_z = z;
        }

        public Point3D TransformedCopy(Matrix3D xform)
        {
            Point3D that = Clone();
            that.TransformBy(xform);
            return that;
        }

        public static Point3D TransformBy(Point3D point, Matrix3D xform)
        {
            return point.TransformedCopy(xform);
        }

        /// <summary>
        /// Transforms once per pass: a point already in visited is left alone.
        /// </summary>
        public void TransformIfNotVisited(Matrix3D xform, VisitedHelper visited)
        {
            if (visited != null)
            {
                if (visited.Has(this)) return;
                visited.Add(this);
            }
            TransformBy(xform);
        }
        #endregion

        #region Projections
        /// <summary>
        /// The point where the line through this point along vector meets the plane; null when the
        /// vector runs parallel to the plane.
        /// </summary>
        public Point3D Project(Plane3D plane, Vector3D vector)
        {
            Point3D result;
            plane.Intersect(this, vector, out result);
            return result;
        }

        /// <summary>
        /// The foot of the perpendicular from this point to the plane.
        /// </summary>
        public Point3D OrthoProject(Plane3D plane)
        {
            return plane.Project(this);
        }
        #endregion

        #region Streaming
        /// <summary>
        /// Sets a coordinate read from a stream, marking the owner dirty when it changes.
        /// </summary>
        public void LoadX(IStreamable owner, double value) { owner.LoadField(ref m_x, value); }
        public void LoadY(IStreamable owner, double value) { owner.LoadField(ref m_y, value); }
        public void LoadZ(IStreamable owner, double value) { owner.LoadField(ref m_z, value); }
        #endregion

        #region Operators
        public static Point3D operator +(Point3D point, Vector3D vector)
        {
            return new Point3D(point.m_x + vector.X, point.m_y + vector.Y, point.m_z + vector.Z);
        }

        public static Point3D operator -(Point3D point, Vector3D vector)
        {
            return new Point3D(point.m_x - vector.X, point.m_y - vector.Y, point.m_z - vector.Z);
        }

        public static Vector3D operator -(Point3D point1, Point3D point2)
        {
            return new Vector3D(point1.m_x - point2.m_x, point1.m_y - point2.m_y, point1.m_z - point2.m_z);
        }

        public static Point3D operator -(Point3D point)
        {
            return new Point3D(-point.m_x, -point.m_y, -point.m_z);
        }

        /// <summary>
        /// The point reached from the origin by the vector.
        /// </summary>
        public static explicit operator Point3D(Vector3D vector)
        {
            return new Point3D(vector.X, vector.Y, vector.Z);
        }
        #endregion

        #region Overrides
        public override bool Equals(object obj)
        {
            Point3D that = obj as Point3D;
            if (that == null) return false;
            return m_x == that.m_x && m_y == that.m_y && m_z == that.m_z;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = m_x.GetHashCode();
                hash = hash * 397 ^ m_y.GetHashCode();
                return hash * 397 ^ m_z.GetHashCode();
            }
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", m_x, m_y, m_z);
        }
        #endregion
    }
}

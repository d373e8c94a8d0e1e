using Dravidor.Business;
using System;

namespace Dravidor.Geometry
{
    /// <summary>
    /// A mutable direction/displacement in space. Transforms apply the matrix without its translation.
    /// </summary>
    [Serializable]
    public class Vector3D : IVector3D
    {
        /// <summary>
        /// Below this |normal.X| and |normal.Y| the arbitrary axis of ChooseXYaxis is built from
        /// world Y instead of world Z.
        /// </summary>
        const double ARBITRARY_AXIS_LIMIT = 1.0 / 64.0;

        double m_x, m_y, m_z;

        public double X { get { return m_x; } set { m_x = value; } }
        public double Y { get { return m_y; } set { m_y = value; } }
        public double Z { get { return m_z; } set { m_z = value; } }

        public Vector3D() { }
        public Vector3D(double x, double y, double z) { m_x = x; m_y = y; m_z = z; }
        public Vector3D(Vector3D copyFrom) { CopyFrom(copyFrom); }

        /// <summary>
        /// New unit vectors on each read, so a caller may change the one it gets.
        /// </summary>
        public static Vector3D XAxis { get { return new Vector3D(1, 0, 0); } }
        public static Vector3D YAxis { get { return new Vector3D(0, 1, 0); } }
        public static Vector3D ZAxis { get { return new Vector3D(0, 0, 1); } }

        public Vector3D Clone() { return new Vector3D(this); }

        public void CopyFrom(Vector3D that)
        {
            m_x = that.m_x; m_y = that.m_y; m_z = that.m_z;
        }

        #region Measures
        public double Length { get { return Math.Sqrt(m_x * m_x + m_y * m_y + m_z * m_z); } }

        /// <summary>
        /// True when the length is within the global vector tolerance.
        /// </summary>
        public bool IsZeroLength { get { return Length <= PointVectorTolerance.Global.VectorTolerance; } }

        /// <summary>
        /// A unit vector the same way; a vector of no length at all gives a zero vector.
        /// </summary>
        public Vector3D GetNormal()
        {
            double length = Length;
            if (length == 0.0) return new Vector3D();
            return new Vector3D(m_x / length, m_y / length, m_z / length);
        }

        public double DotProduct(Vector3D that)
        {
            return m_x * that.m_x + m_y * that.m_y + m_z * that.m_z;
        }

        /// <summary>
        /// The dot product rounded to the vector tolerance, so a value that is zero but for noise
        /// reads as zero and its sign can be trusted.
        /// </summary>
        public double DotProductRounded(Vector3D that, PointVectorTolerance tolerance = null)
        {
            return GeometryHelper.Round(DotProduct(that), tolerance.Vector(), GeometryHelper.RoundMode.Accurate);
        }

        public Vector3D CrossProduct(Vector3D that)
        {
            return new Vector3D(
                m_y * that.m_z - m_z * that.m_y,
                m_z * that.m_x - m_x * that.m_z,
                m_x * that.m_y - m_y * that.m_x);
        }

        /// <summary>
        /// The angle between the two vectors, in radians from 0 to π; 0 when either has no length.
        /// </summary>
        public double AngleTo(Vector3D that)
        {
            double cross = CrossProduct(that).Length;
            double dot = DotProduct(that);
            if (cross == 0.0 && dot == 0.0) return 0.0;
            return Math.Atan2(cross, dot);
        }

        /// <summary>
        /// True when both vectors have length and the sine of the angle between them is within the
        /// vector tolerance (same or opposite direction).
        /// </summary>
        public bool IsParallelTo(Vector3D that, PointVectorTolerance tolerance = null)
        {
            double length1 = Length, length2 = that.Length;
            if (length1 == 0.0 || length2 == 0.0) return false;
            return CrossProduct(that).Length / (length1 * length2) <= tolerance.Vector();
        }

        public bool IsEqualTo(Vector3D that, PointVectorTolerance tolerance = null)
        {
            return IsEqualTo(that, tolerance.Vector());
        }

        public bool IsEqualTo(Vector3D that, double tolerance)
        {
            if (that == null) return false;
            return (this - that).Length <= tolerance;
        }
        #endregion

        #region Axes
        /// <summary>
        /// A unit vector at right angles to this one (the X axis of ChooseXYaxis).
        /// </summary>
        public Vector3D GetPerpVector()
        {
            Vector3D xAxis, yAxis;
            ChooseXYaxis(out xAxis, out yAxis);
            return xAxis;
        }

        /// <summary>
        /// Picks unit X and Y axes for a plane with this vector as its normal (arbitrary axis rule):
        /// X is world Z cross the normal, or world Y cross the normal when the normal is close to
        /// world Z, and Y is the normal cross X. A normal along world Z gives world X and Y.
        /// </summary>
        public void ChooseXYaxis(out Vector3D xAxis, out Vector3D yAxis)
        {
            Vector3D normal = GetNormal();
            if (Math.Abs(normal.m_x) < ARBITRARY_AXIS_LIMIT && Math.Abs(normal.m_y) < ARBITRARY_AXIS_LIMIT)
                xAxis = YAxis.CrossProduct(normal).GetNormal();
            else
                xAxis = ZAxis.CrossProduct(normal).GetNormal();
            yAxis = normal.CrossProduct(xAxis).GetNormal();
        }
        #endregion

        #region Transforms
        /// <summary>
        /// Transforms this vector in place; the translation of the matrix does not apply.
        /// </summary>
        public void TransformBy(Matrix3D xform)
        {
            double[,] m = xform.Values;
            double x = m[0, 0] * m_x + m[0, 1] * m_y + m[0, 2] * m_z;
            double y = m[1, 0] * m_x + m[1, 1] * m_y + m[1, 2] * m_z;
            double z = m[2, 0] * m_x + m[2, 1] * m_y + m[2, 2] * m_z;
            m_x = x; m_y = y; m_z = z;
        }

        public Vector3D TransformedCopy(Matrix3D xform)
        {
            Vector3D that = Clone();
            that.TransformBy(xform);
            return that;
        }

        public static Vector3D TransformBy(Vector3D vector, Matrix3D xform)
        {
            return vector.TransformedCopy(xform);
        }

        /// <summary>
        /// Transforms once per pass: a vector already in visited is left alone.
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

        #region Streaming
        /// <summary>
        /// Sets a component read from a stream, marking the owner dirty when it changes.
        /// </summary>
        public void LoadX(IStreamable owner, double value) { owner.LoadField(ref m_x, value); }
        public void LoadY(IStreamable owner, double value) { owner.LoadField(ref m_y, value); }
        public void LoadZ(IStreamable owner, double value) { owner.LoadField(ref m_z, value); }
        #endregion

        #region Operators
        public static Vector3D operator *(Vector3D vector, double factor)
        {
            return new Vector3D(vector.m_x * factor, vector.m_y * factor, vector.m_z * factor);
        }

        public static Vector3D operator -(Vector3D vector1, Vector3D vector2)
        {
            return new Vector3D(vector1.m_x - vector2.m_x, vector1.m_y - vector2.m_y, vector1.m_z - vector2.m_z);
        }
        #endregion

        #region Overrides
        public override bool Equals(object obj)
        {
            Vector3D that = obj as Vector3D;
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

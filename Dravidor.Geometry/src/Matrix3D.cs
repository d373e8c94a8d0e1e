using Dravidor.Business;
using System;
using System.Linq;
using System.Text;

namespace Dravidor.Geometry
{
    /// <summary>
    /// A 4x4 matrix to be used for affine translations. <see href="http://en.wikipedia.org/wiki/Affine_transformation">http://en.wikipedia.org/wiki/Affine_transformation</see>
    /// Can be used for reflections (change left-handed-ness).
    /// </summary>
    /// <remarks>
    /// This class is not immutable.
    /// </remarks>
    public class Matrix3D
    {
        #region INTRINSICS (VALUES)
        /// <summary>
        /// Row and column indices. Rows X, Y and Z hold the axes, and column T holds the
        /// translation, so points are transformed as column vectors.
        /// </summary>
        public const int X = 0;
        public const int Y = 1;
        public const int Z = 2;
        public const int T = 3;

        /// <summary>
        /// The value buffer.
        /// </summary>
        public double[,] Values
        {
            get { return m_values; }
        }

        /// <summary>
        /// The protected array that handles the data.
        /// </summary>
        protected double[,] m_values = new double[4, 4];
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Creates a new instance of the Matrix3D class.
        /// </summary>
        public Matrix3D()
        {
            SetToIdentity();
        }

        /// <summary>
        /// Creates a new instance of the Matrix3D class by cloning a copy.
        /// </summary>
        /// <param name="that">The other matrix to read the stats from.</param>
        public Matrix3D(Matrix3D that)
        {
            this.CopyFrom(that);
        }

        /// <summary>
        /// Creates a new matrix by interpreting a displacement.
        /// </summary>
        /// <param name="origin">The displacement to be interpreted.</param>
        public Matrix3D(Point3D origin)
        {
            SetToIdentity();
            m_values[X, 3] = origin.X;
            m_values[Y, 3] = origin.Y;
            m_values[Z, 3] = origin.Z;
        }

        /// <summary>
        /// Copies the data from another matrix.
        /// </summary>
        /// <param name="that">the other matrix to read the values from.</param>
        public void CopyFrom(Matrix3D that)
        {
            Array.Copy(that.m_values, 0, m_values, 0, 16);
        }
        #endregion

        #region STATES
        /// <summary>
        /// Each entry is compared with tolerance, so a matrix that is only nearly the identity
        /// still reports true.
        /// </summary>
        public bool IsIdentity
        {
            get
            {
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if (i == j)
                        {
                            if (m_values[i, j].IsNotEqualTo(1)) return false;
                        }
                        else
                        {
                            if (m_values[i, j].IsNotEqualToZero()) return false;
                        }
                    }
                }
                return true;
            }
        }
        #endregion

        #region IDENTITY
        /// <summary>
        /// Revert to the identity matrix.
        /// </summary>
        public void SetToIdentity()
        {
            // The layout is copied straight into the existing buffer, so other holders of the
            // Values array see the reset.
            Array.Copy(s_identity, 0, m_values, 0, 16);
        }


        /// <summary>
        /// This array is shared by all instances and is never written, because it is only ever the
        /// source of Array.Copy.
        /// </summary>
        protected static readonly double[,] s_identity = new double[4, 4]
        {
            {1, 0, 0, 0} , 
            {0, 1, 0, 0} , 
            {0, 0, 1, 0} , 
            {0, 0, 0, 1}
        };
        #endregion

        #region DIRECTIONS & EXTENTS
        /// <summary>
        /// Gets or sets the X-axis.
        /// </summary>
        public Vector3D XAxis
        {
            get { return Axis(X); }
            set { SetAxis(X, value); }
        }

        /// <summary>
        /// Gets or sets the Y-axis.
        /// </summary>
        public Vector3D YAxis
        {
            get { return Axis(Y); }
            set { SetAxis(Y, value); }
        }

        /// <summary>
        /// Gets or sets the Z-axis.
        /// </summary>
        public Vector3D ZAxis
        {
            get { return Axis(Z); }
            set { SetAxis(Z, value); }
        }

        /// <summary>
        /// Gets the axis for a given axis. It is the corresponding row in the matrix.
        /// </summary>
        /// <param name="axis">one of X, Y, Z</param>
        /// <returns>the axis as a vector</returns>
        public Vector3D Axis(int axis)
        {
            return new Vector3D(m_values[axis, X], m_values[axis, Y], m_values[axis, Z]);
        }

        /// <summary>
        /// Sets the axis for a given axis. It is the corresponding row in the matrix.
        /// </summary>
        /// <param name="axis">one of X, Y, Z</param>
        /// <param name="vector">the axis in vector form.</param>
        public void SetAxis(int axis, Vector3D vector)
        {
            m_values[axis, X] = vector.X;
            m_values[axis, Y] = vector.Y;
            m_values[axis, Z] = vector.Z;
        }
        #endregion

        #region PARTS
        /// <summary>
        /// The setter also forces [T,T] to 1, which restores the bottom-right entry that affine
        /// multiplication relies on.
        /// </summary>
        public Vector3D Translation
        {
            get
            {
                return new Vector3D(m_values[X, T], m_values[Y, T], m_values[Z, T]);
            }
            set
            {
                m_values[X, T] = value.X;
                m_values[Y, T] = value.Y;
                m_values[Z, T] = value.Z;
                m_values[T, T] = 1.0f;
            }
        }

        /// <summary>
        /// The getter returns the raw diagonal, not the axis lengths. The two only agree when the
        /// matrix has no rotation.
        /// </summary>
        public Vector3D ScaleFactors
        {
            get
            {
                return new Vector3D(m_values[X, X], m_values[Y, Y], m_values[Z, Z]);
            }
            // The setter rescales each axis row to the requested length. For example, axis (3,4,0)
            // has length 5, so scale 10 gives (6,8,0). A zero component, or a zero-length axis,
            // leaves that row unchanged.
            set
            {
                // length of each axis must be equal to the scale

                if (value.X.IsNotEqualToZero())
                {
                    Vector3D vector = Axis(X);
                    if (!vector.IsZeroLength)
                    {
                        vector = vector * (value.X / vector.Length);
                        SetAxis(X, vector);
                    }
                }
                if (value.Y.IsNotEqualToZero())
                {
                    Vector3D vector = Axis(Y);
                    if (!vector.IsZeroLength)
                    {
                        vector = vector * (value.Y / vector.Length);
                        SetAxis(Y, vector);
                    }
                }
                if (value.Z.IsNotEqualToZero())
                {
                    Vector3D vector = Axis(Z);
                    if (!vector.IsZeroLength)
                    {
                        vector = vector * (value.Z / vector.Length);
                        SetAxis(Z, vector);
                    }
                }
            }
        }
        #endregion

        #region SCALE
        /// <summary>
        /// Creates a scale matrix. No need to worry about the current
        /// Axes (as >= version 8.1).
        /// </summary>
        /// <param name="scale">the scale factor to apply to the axes.</param>
        /// <param name="scalePoint">the scale point</param>
        /// <returns>a new matrix implementing a scaling transformation.</returns>
        public static Matrix3D Scale(double scale, Point3D scalePoint)
        {
            // shift the scale point to the origin
            Matrix3D disp = Displacement(-scalePoint);

            // do the scale
            Matrix3D scaler = new Matrix3D();
            // The scale is applied about the origin. The displacements on either side move the
            // scale point there and back.
            scaler.m_values[X, X] = scale;
            scaler.m_values[Y, Y] = scale;
            scaler.m_values[Z, Z] = scale;

            // PreMultiply(m) computes m * this, so each later step applies after the earlier ones.
            // The result is T(p) * S * T(-p). For example, scaling by 2 about (1,0,0) sends
            // (2,0,0) to (3,0,0).
            disp.PreMultiply(scaler);

            // shift the matrix back
            Matrix3D backDisp = Displacement(scalePoint);
            disp.PreMultiply(backDisp);

            return disp;
        }
        #endregion

        #region MULTIPLY
        /// <summary>
        /// Multiplies matrix A by matrix B to get matrix C and returns it.
        ///          A     *    B    =    C
        ///    [ A00    A01]  [B00  B01]  [C00  C01]
        ///    [ A10    A11]  [B10  B11]  [C10  C11]
        ///    so . . .
        ///        C = A * B
        /// C00 = A00 * B00  +  A01 * B10
        /// C01 = A00 * B01  +  A01 * B11
        /// C11 = A10 * B01  +  A11 * B11
        /// C10 = A10 * B00  +  A11 * B10
        /// </summary>
        /// <param name="left">left hand side matrix</param>
        /// <param name="right">right</param>
        /// <returns>a new matrix containing the result</returns>
        public static Matrix3D Multiply(Matrix3D left, Matrix3D right)
        {
            // This is a new result matrix, so callers may pass the same instance as both left and
            // right.
            Matrix3D res = new Matrix3D();

            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // This is a full 4x4 product. The bottom row takes part, so a non-affine
                    // bottom row is carried through.
                    res.m_values[i, j] =
                                       left.m_values[i, 0] * right.m_values[0, j] +
                                       left.m_values[i, 1] * right.m_values[1, j] +
                                       left.m_values[i, 2] * right.m_values[2, j] +
                                       left.m_values[i, 3] * right.m_values[3, j];
                }
            }

            return res;
        }

        public static Matrix3D operator *(Matrix3D left, Matrix3D right)
        {
            return Multiply(left, right);
        }

        /// <summary>
        /// Post-multiplies this matrix by another.
        /// </summary>
        /// <param name="that">the other matrix, the added-on transform</param>
        public Matrix3D PostMultiply(Matrix3D that)
        {
            // The result is this * that, so 'that' acts first on a column vector.
            Matrix3D result = Matrix3D.Multiply(this, that);
            CopyFrom(result);
            return this;
        }

        /// <summary>
        /// Pre-multiplies this matrix by another.
        /// </summary>
        /// <param name="that">the other matrix, the added-on transform</param>
        public Matrix3D PreMultiply(Matrix3D that)
        {
            // The result is that * this, so 'that' acts after the current transform.
            Matrix3D result = Matrix3D.Multiply(that, this);
            CopyFrom(result);
            return this;
        }
        #endregion

        #region INVERSION
        /// <summary>
        /// Gets the determinant of this matrix.
        /// </summary>
        public double Determinant
        {
            // Only the upper-left 3x3 block is used, so translation never affects the determinant.
            get
            {
                double M00 = Ad_bc(m_values[1, 1], m_values[1, 2], m_values[2, 1], m_values[2, 2]);
                double M01 = Ad_bc(m_values[1, 0], m_values[1, 2], m_values[2, 0], m_values[2, 2]);
                double M02 = Ad_bc(m_values[1, 0], m_values[1, 1], m_values[2, 0], m_values[2, 1]);

                return m_values[0, 0] * M00 - m_values[0, 1] * M01 + m_values[0, 2] * M02;
            }
        }
        double Ad_bc(double a, double b, double c, double d)
        {
            return a * d - b * c;
        }

        /// <summary>
        /// Calculate the inverse of the matrix.
        /// </summary>
        /// <returns>a new Matrix3D representing the inverse of this matrix.</returns>
        public Matrix3D Inverse()
        {
            // calculate displacements
            Matrix3D disp = new Matrix3D();
            Matrix3D result = new Matrix3D();

            // The translation is negated here and applied before the inverse 3x3. For M = [R | t],
            // M^-1 x = R^-1 (x - t).
            disp.m_values[0, 3] = -m_values[0, 3];
            disp.m_values[1, 3] = -m_values[1, 3];
            disp.m_values[2, 3] = -m_values[2, 3];

            // A singular 3x3 block (determinant zero within tolerance) yields the identity rather
            // than an error. Callers cannot tell the two apart from the result.
            if (Inverse3by3(result, this))
                return Multiply(result, disp);

            // not inversible
            return new Matrix3D();
        }

        /// <summary>
        /// Only the 3x3 block is divided. A zero divisor leaves the values unchanged.
        /// </summary>
        void ScalarDivide(double scale)
        {
            if (scale.IsNotEqualToZero())
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        m_values[i, j] /= scale;
                    }
                }
        }

        bool Inverse3by3(Matrix3D result, Matrix3D that)
        {
            double det = that.Determinant;

            if (det.IsEqualToZero())
                return false; // indeterminant or un-invertible matrix

            // These entries are the 2x2 minors of the 3x3 block. They are then transposed and
            // sign-flipped in a checkerboard pattern to form the adjugate, and finally divided by
            // the determinant.
            result.m_values[0, 0] = Ad_bc(that.m_values[1, 1], that.m_values[1, 2], that.m_values[2, 1], that.m_values[2, 2]);
            result.m_values[0, 1] = Ad_bc(that.m_values[1, 0], that.m_values[1, 2], that.m_values[2, 0], that.m_values[2, 2]);
            result.m_values[0, 2] = Ad_bc(that.m_values[1, 0], that.m_values[1, 1], that.m_values[2, 0], that.m_values[2, 1]);

            result.m_values[1, 0] = Ad_bc(that.m_values[0, 1], that.m_values[0, 2], that.m_values[2, 1], that.m_values[2, 2]);
            result.m_values[1, 1] = Ad_bc(that.m_values[0, 0], that.m_values[0, 2], that.m_values[2, 0], that.m_values[2, 2]);
            result.m_values[1, 2] = Ad_bc(that.m_values[0, 0], that.m_values[0, 1], that.m_values[2, 0], that.m_values[2, 1]);

            result.m_values[2, 0] = Ad_bc(that.m_values[0, 1], that.m_values[0, 2], that.m_values[1, 1], that.m_values[1, 2]);
            result.m_values[2, 1] = Ad_bc(that.m_values[0, 0], that.m_values[0, 2], that.m_values[1, 0], that.m_values[1, 2]);
            result.m_values[2, 2] = Ad_bc(that.m_values[0, 0], that.m_values[0, 1], that.m_values[1, 0], that.m_values[1, 1]);

            double temp = result.m_values[0, 1];
            result.m_values[0, 1] = result.m_values[1, 0];
            result.m_values[1, 0] = temp;

            temp = result.m_values[0, 2];
            result.m_values[0, 2] = result.m_values[2, 0];
            result.m_values[2, 0] = temp;

            temp = result.m_values[1, 2];
            result.m_values[1, 2] = result.m_values[2, 1];
            result.m_values[2, 1] = temp;

            // The minors at (0,2) and (2,0) keep their sign, because their cofactor sign is
            // positive. Only the (0,1), (1,0), (1,2) and (2,1) positions are negated.
            result.m_values[0, 1] = -result.m_values[0, 1];
            result.m_values[1, 0] = -result.m_values[1, 0];
            result.m_values[1, 2] = -result.m_values[1, 2];
            result.m_values[2, 1] = -result.m_values[2, 1];

            result.ScalarDivide(det);

            return true;
        }
        #endregion

        #region TRANSPOSE
        /// <summary>
        /// Only the 3x3 block is transposed. The result starts as the identity, so translation is
        /// dropped and the bottom row becomes 0,0,0,1.
        /// </summary>
        public Matrix3D Transpose()
        {
            Matrix3D result = new Matrix3D();

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                    result.m_values[i, j] = m_values[j, i];
            }

            return result;
        }
        public Matrix3D TransposeThis()
        {
            Matrix3D result = Transpose();
            CopyFrom(result);
            return this;
        }
        #endregion

        #region UCS / WCS
        /// <summary>
        /// Creates a UCS coordinate system from 3 points and the caller is
        /// asked to specify whether the resulting coordinate system is to
        /// transform world-to-UCS or UCS-to-world.
        /// </summary>
        /// <param name="origin">the origin of the UCS</param>
        /// <param name="onXaxis">a point on the x-axis</param>
        /// <param name="onYaxis">a point on the y-axis</param>
        /// <param name="toUcs">true if the transform takes world coordinates into
        /// the local coordinate system, false to transform local coordinates into
        /// the world coordinate system</param>
        public static Matrix3D Ucs(Point3D origin, Point3D onXaxis, Point3D onYaxis, bool toUcs)
        {
            Vector3D xaxis = onXaxis - origin;
            Vector3D yaxis = onYaxis - origin;

            return Ucs(origin, xaxis, yaxis, toUcs);
        }

        /// <summary>
        /// Creates a UCS coordinate system from 2 axis vectors and an origin and the caller is
        /// asked to specify whether the resulting coordinate system is to
        /// transform world-to-UCS or UCS-to-world.
        /// </summary>
        /// <param name="origin">the origin of the UCS</param>
        /// <param name="xAxis">the x-axis vector</param>
        /// <param name="yAxis">the y-axis</param>
        /// <param name="toUcs">true if the transform takes world coordinates into
        /// the local coordinate system, false to transform local coordinates into
        /// the world coordinate system</param>
        public static Matrix3D Ucs(Point3D origin, Vector3D xAxis, Vector3D yAxis, bool toUcs)
        {
            // The z-axis comes from the cross product only, so a y-axis that is not perpendicular
            // to x is kept as given.
            Vector3D zAxis = xAxis.CrossProduct(yAxis);

            return Ucs(origin, xAxis, yAxis, zAxis, toUcs);
        }

        /// <summary>
        /// Creates a UCS coordinate system from 3 axis vectors and an origin and the caller is
        /// asked to specify whether the resulting coordinate system is to
        /// transform world-to-UCS or UCS-to-world.
        /// </summary>
        /// <param name="origin">the origin of the UCS</param>
        /// <param name="xAxis">the x-axis vector</param>
        /// <param name="yAxis">the y-axis</param>
        /// <param name="zAxis">the z-axis</param>
        /// <param name="toUcs">true if the transform takes world coordinates into
        /// the local coordinate system, false to transform local coordinates into
        /// the world coordinate system</param>
        public static Matrix3D Ucs(Point3D origin, Vector3D xAxis, Vector3D yAxis, Vector3D zAxis, bool toUcs)
        {
            Matrix3D t = new Matrix3D();
            // The origin is negated when going to the UCS, so a point is shifted first and then
            // rotated. In the other direction, the rotation is applied first and the shift back
            // last.
            Matrix3D disp = new Matrix3D(toUcs ? -origin : origin);

            // Each axis is normalised, so the lengths of the input vectors have no effect on
            // scale.
            Vector3D xNormal = xAxis.GetNormal();
            Vector3D yNormal = yAxis.GetNormal();
            Vector3D zNormal = zAxis.GetNormal();

            t.SetAxis(X, xNormal);
            t.SetAxis(Y, yNormal);
            t.SetAxis(Z, zNormal);

            // The transpose stands in for the inverse. This only holds when the three axes are
            // mutually perpendicular.
            if (!toUcs)
            {
                // take the transpose to efficiently invert the transform
                t.TransposeThis();
                // This produces T(origin) * R^T, the exact reverse of R * T(-origin) in the other
                // branch.
                t.PreMultiply(disp);
            }
            else
            {
                t.PostMultiply(disp);
            }

            return t;
        }
        #endregion

        #region WSC/UCS/PCS SHORTCUTS
        /// <summary>
        /// Shortcut to WorldToUcs.
        /// </summary>
        /// <param name="origin">the origin of the UCS</param>
        /// <param name="xAxis">the x-axis vector</param>
        /// <param name="yAxis">the y-axis</param>
        public static Matrix3D WcsToUcs(Point3D origin, Vector3D xAxis, Vector3D yAxis)
        {
            return Ucs(origin, xAxis, yAxis, true);
        }

        /// <summary>
        /// Shortcut to WorldToUcs.
        /// </summary>
        /// <param name="origin">the origin of the UCS</param>
        /// <param name="xAxis">the x-axis vector</param>
        /// <param name="yAxis">the y-axis</param>
        /// <param name="zAxis">the z-axis</param>
        public static Matrix3D WcsToUcs(Point3D origin, Vector3D xAxis, Vector3D yAxis, Vector3D zAxis)
        {
            return Ucs(origin, xAxis, yAxis, zAxis, true);
        }

        /// <summary>
        /// Shortcut to UcsToWcs.
        /// </summary>
        /// <param name="origin">the origin of the UCS</param>
        /// <param name="xAxis">the x-axis vector</param>
        /// <param name="yAxis">the y-axis</param>
        public static Matrix3D UcsToWcs(Point3D origin, Vector3D xAxis, Vector3D yAxis)
        {
            return Ucs(origin, xAxis, yAxis, false);
        }

        /// <summary>
        /// Shortcut to UcsToWcs.
        /// </summary>
        /// <param name="origin">the origin of the UCS</param>
        /// <param name="xAxis">the x-axis vector</param>
        /// <param name="yAxis">the y-axis</param>
        /// <param name="zAxis">the z-axis</param>
        public static Matrix3D UcsToWcs(Point3D origin, Vector3D xAxis, Vector3D yAxis, Vector3D zAxis)
        {
            return Ucs(origin, xAxis, yAxis, zAxis, false);
        }
        #endregion

        #region NORMAL VECTOR
        public static Matrix3D FromZaxis(Point3D origin, Vector3D zAxis, bool toUcs)
        {
            Vector3D xaxis, yaxis;

            // The x- and y-axes are chosen by ChooseXYaxis, so the rotation about the normal
            // within the plane is fixed by that method and not by the caller.
            zAxis.ChooseXYaxis(out xaxis, out yaxis);

            return Ucs(origin, xaxis, yaxis, toUcs);
        }

        public static Matrix3D WorldToPlane(Vector3D normal)
        {
            return FromZaxis(Point3D.Origin, normal, true);
        }
        public static Matrix3D WorldToPlane(Point3D origin, Vector3D normal)
        {
            return FromZaxis(origin, normal, true);
        }
        public static Matrix3D PlaneToWorld(Vector3D normal)
        {
            return FromZaxis(Point3D.Origin, normal, false);
        }
        public static Matrix3D PlaneToWorld(Point3D origin, Vector3D normal)
        {
            return FromZaxis(origin, normal, false);
        }
        #endregion

        #region COORDINATE SYSTEMS
        /// <summary>
        /// Converts a coordinate system from one basis to another. Note that it does not
        /// convert the actual point, that would be done when converting a point in the one
        /// system to coordinates in the other.
        /// </summary>
        /// <param name="fromOrigin">the source origin</param>
        /// <param name="fromXAxis">the source x-axis</param>
        /// <param name="fromYAxis">the source y-axis</param>
        /// <param name="fromZAxis">the source z-axis</param>
        /// <param name="toOrigin">the target origin</param>
        /// <param name="toXAxis">the target x-axis</param>
        /// <param name="toYAxis">the target y-axis</param>
        /// <param name="toZAxis">the target z-axis</param>
        /// <returns>a matrix that when applied to a set of coordinates, produces the same point
        /// but expressed in the target system.</returns>
        public static Matrix3D AlignCoordinateSystem(Point3D fromOrigin, Vector3D fromXAxis, Vector3D fromYAxis, Vector3D fromZAxis,
                                                Point3D toOrigin, Vector3D toXAxis, Vector3D toYAxis, Vector3D toZAxis)
        {
            // The result first maps into the source local system and then out through the target
            // axes. Multiply(Ucs2Wcs, Wcs2Ucs) applies Wcs2Ucs first.
            Matrix3D Wcs2Ucs = Ucs(fromOrigin, fromXAxis, fromYAxis, fromZAxis, true);
            Matrix3D Ucs2Wcs = Ucs(toOrigin, toXAxis, toYAxis, toZAxis, false);

            Matrix3D xform = Matrix3D.Multiply(Ucs2Wcs, Wcs2Ucs);

            return xform;
        }

        /// <summary>
        /// Aligns a co-ordinates system with a second one. Note that this converts the coordinate
        /// system to a point in the second one.
        /// </summary>
        /// <param name="fromCoords">the source coordinate system</param>
        /// <param name="toCoords">the target coordinates system</param>
        /// <returns>the matrix corresponding to the change of basis</returns>
        public static Matrix3D AlignCoordinateSystem(Coordinates3D fromCoords, Coordinates3D toCoords)
        {
            return AlignCoordinateSystem(fromCoords.Origin, fromCoords.XAxis, fromCoords.YAxis, fromCoords.ZAxis,
                toCoords.Origin, toCoords.XAxis, toCoords.YAxis, toCoords.ZAxis);
        }
        #endregion

        #region ROTATION
        /// <summary>
        /// Returns a rotation transform about one of the axes.
        /// </summary>
        /// <param name="angle">in radians</param>
        /// <param name="axis">one of X,Y,Z</param>
        /// <returns></returns>
        public static Matrix3D Rotate(double angle, int axis)
        {
            Matrix3D result = new Matrix3D();

            double sin = Math.Sin(angle);
            double cos = Math.Cos(angle);

            // An axis value other than X, Y or Z falls through and returns the identity.
            switch (axis)
            {
                case X:
                    result.m_values[Y, Y] = cos;
                    result.m_values[Z, Z] = cos;
                    result.m_values[Y, Z] = -sin;
                    result.m_values[Z, Y] = sin;
                    break;

                case Y:
                    result.m_values[X, X] = cos;
                    result.m_values[Z, Z] = cos;
                    result.m_values[X, Z] = sin;
                    result.m_values[Z, X] = -sin;
                    break;

                case Z:
                    result.m_values[X, X] = cos;
                    result.m_values[Y, Y] = cos;
                    // For Z, the rotation is counter-clockwise when looking down +Z. Angle pi/2
                    // sends (1,0,0) to (0,1,0).
                    result.m_values[Y, X] = sin;
                    result.m_values[X, Y] = -sin;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Rotates a point by an angle around an axis.
        /// </summary>
        /// <param name="angle">the rotation angle (in radians)</param>
        /// <param name="axis">the rotation axis (one of X, Y, Z)</param>
        /// <param name="point">the rotation point</param>
        /// <returns>a matrix to be applied on a vector to produce a rotation around 
        /// a point in space</returns>
        public static Matrix3D Rotate(double angle, int axis, Point3D point)
        {
            // Translate to the pivot, rotate, then translate back. Each PreMultiply applies after
            // what is already there.
            Matrix3D disp = new Matrix3D(-point);

            Matrix3D rotation = Rotate(angle, axis);
            disp.PreMultiply(rotation);

            Matrix3D returnDisp = new Matrix3D(point);
            disp.PreMultiply(returnDisp);

            return disp;
        }

        /// <summary>
        /// Rotate around an arbitrary vector.
        /// </summary>
        /// <param name="angle">the rotation angle (in radians)</param>
        /// <param name="vector">the rotation vector</param>
        /// <param name="point">the rotation point</param>
        /// <returns>a newly created matrix corresponding to the rotation transform.</returns>
        public static Matrix3D Rotate(double angle, Vector3D vector, Point3D point)
        {
            // convert the rotation to a rotation by Z (use alias since I don't want 
            // to mess with the state of Z)
            Matrix3D Z = Matrix3D.WorldToPlane(point, vector);

            // the rotation is about Z, but by calculation
            Matrix3D rotate = Matrix3D.Rotate(angle, 2);

            // convert back to the original coordinate system
            Matrix3D Zinverse = Matrix3D.PlaneToWorld(point, vector);

            // apply the hole transform
            Matrix3D matrix = Matrix3D.Multiply(rotate, Z);
            // The composite is PlaneToWorld * Rz * WorldToPlane, so the rotation about the local
            // z-axis is a rotation about 'vector' through 'point'.
            matrix = Matrix3D.Multiply(Zinverse, matrix);

            return matrix;
        }
        #endregion

        #region MIRROR
        public static Matrix3D Mirror(Point3D origin, Vector3D xAxis, Vector3D yAxis)
        {
            Vector3D zAxis = xAxis.CrossProduct(yAxis);

            // build the transforms
            Matrix3D Wcs2Ucs = WcsToUcs(origin, xAxis, yAxis, zAxis);
            Matrix3D Ucs2Wcs = UcsToWcs(origin, xAxis, yAxis, zAxis);

            // build an identity matrix but negate the z-coordinate
            Matrix3D neg = new Matrix3D();
            // Flipping only the local z-axis mirrors across the local XY plane, which passes
            // through the origin and contains the given axes.
            neg.m_values[Z, Z] = -1;

            // build the transform
            Matrix3D xform = Matrix3D.Multiply(neg, Wcs2Ucs);
            xform = Matrix3D.Multiply(Ucs2Wcs, xform);

            return xform;
        }
        public static Matrix3D Mirror(Point3D origin, Vector3D normal)
        {
            Vector3D xaxis, yaxis;
            normal.ChooseXYaxis(out xaxis, out yaxis);

            return Mirror(origin, xaxis, yaxis);
        }
        public bool IsMirrored
        {
            get
            {
                // if the dot product is < 0, the matrix has been mirrored and therefore BMPs will need
                // to be flipped.
                Vector3D x = this.XAxis.CrossProduct(this.YAxis);
                // The test is negative when the z row points against X cross Y, meaning the axes
                // form a left-handed system.
                return x.DotProductRounded(ZAxis) < 0;
            }
        }
        #endregion

        #region DISPLACEMENTS
        public static Matrix3D Displacement(Point3D point)
        {
            return new Matrix3D(point);
        }

        public static Matrix3D Displacement(Vector3D shift)
        {
            return new Matrix3D((Point3D)shift);
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Converts this matrix to coordinate system origin and axes
        /// </summary>
        /// <param name="origin">the output origin</param>
        /// <param name="xAxis">output X-axis</param>
        /// <param name="yAxis">output Y-axis</param>
        /// <param name="zAxis">output Z-axis</param>
        public void CoordinateSystem(out Point3D origin, out Vector3D xAxis, out Vector3D yAxis, out Vector3D zAxis)
        {
            // The origin and the unit axes are pushed through the matrix. The axes are transformed
            // as vectors, so translation only moves the origin.
            origin = Point3D.TransformBy(Point3D.Origin, this);
            xAxis = Vector3D.TransformBy(Vector3D.XAxis, this);
            yAxis = Vector3D.TransformBy(Vector3D.YAxis, this);
            zAxis = Vector3D.TransformBy(Vector3D.ZAxis, this);
        }
        #endregion

        #region OVERRIDES
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // Values use the current culture's number format, so the separators in the
                    // output can vary by locale.
                    builder.Append(m_values[i, j]);
                    if (j < 3)
                        builder.Append(',');
                }
                builder.Append(Environment.NewLine);
            }

            return builder.ToString();
        }
        #endregion
    }


}

// Stand-in for AutoCAD: Autodesk.AutoCAD.Geometry.Matrix3d (4x4 affine transforms, real math;
// points are column vectors, p' = M * p).
using System;
using System.Globalization;
using System.Text;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Matrix3d : IEquatable<Matrix3d>
    {
        private double[] _m; // row-major 4x4; null means identity

        /// <param name="data">16 values, row by row.</param>
        public Matrix3d(double[] data)
        {
            if (data == null || data.Length != 16)
                throw new ArgumentException("A Matrix3d takes 16 values.", nameof(data));
            _m = (double[])data.Clone();
        }

        private double[] M => _m ?? (_m = IdentityArray());

        private static double[] IdentityArray() => new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };

        public static Matrix3d Identity => new Matrix3d(IdentityArray());

        public double this[int row, int column] => _m == null ? (row == column ? 1 : 0) : _m[row * 4 + column];
        public double ElementAt(int row, int column) => this[row, column];
        public double[] ToArray() => (double[])M.Clone();

        public Vector3d Translation => new Vector3d(this[0, 3], this[1, 3], this[2, 3]);
        public CoordinateSystem3d CoordinateSystem3d =>
            new CoordinateSystem3d(new Point3d(this[0, 3], this[1, 3], this[2, 3]),
                new Vector3d(this[0, 0], this[1, 0], this[2, 0]),
                new Vector3d(this[0, 1], this[1, 1], this[2, 1]));
        public Point3d Origin => new Point3d(this[0, 3], this[1, 3], this[2, 3]);

        public double Determinant
        {
            get
            {
                var a = M;
                double det = 0;
                for (int c = 0; c < 4; c++)
                    det += (c % 2 == 0 ? 1 : -1) * a[c] * Minor3(a, 0, c);
                return det;
            }
        }

        private static double Minor3(double[] a, int skipRow, int skipCol)
        {
            var m = new double[9];
            int k = 0;
            for (int r = 0; r < 4; r++)
            {
                if (r == skipRow) continue;
                for (int c = 0; c < 4; c++)
                {
                    if (c == skipCol) continue;
                    m[k++] = a[r * 4 + c];
                }
            }
            return m[0] * (m[4] * m[8] - m[5] * m[7]) - m[1] * (m[3] * m[8] - m[5] * m[6]) + m[2] * (m[3] * m[7] - m[4] * m[6]);
        }

        public Matrix3d Inverse()
        {
            // Gauss-Jordan elimination with partial pivoting.
            var a = ToArray();
            var inv = IdentityArray();
            for (int col = 0; col < 4; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < 4; r++)
                    if (Math.Abs(a[r * 4 + col]) > Math.Abs(a[pivot * 4 + col]))
                        pivot = r;
                if (Math.Abs(a[pivot * 4 + col]) < 1e-300)
                    throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "Singular matrix.");
                if (pivot != col)
                {
                    for (int c = 0; c < 4; c++)
                    {
                        Swap(a, pivot * 4 + c, col * 4 + c);
                        Swap(inv, pivot * 4 + c, col * 4 + c);
                    }
                }
                double d = a[col * 4 + col];
                for (int c = 0; c < 4; c++)
                {
                    a[col * 4 + c] /= d;
                    inv[col * 4 + c] /= d;
                }
                for (int r = 0; r < 4; r++)
                {
                    if (r == col) continue;
                    double f = a[r * 4 + col];
                    if (f == 0) continue;
                    for (int c = 0; c < 4; c++)
                    {
                        a[r * 4 + c] -= f * a[col * 4 + c];
                        inv[r * 4 + c] -= f * inv[col * 4 + c];
                    }
                }
            }
            return new Matrix3d(inv);
        }

        private static void Swap(double[] a, int i, int j) { var t = a[i]; a[i] = a[j]; a[j] = t; }

        public Matrix3d Transpose()
        {
            var r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    r[i * 4 + j] = this[j, i];
            return new Matrix3d(r);
        }

        public Matrix3d PreMultiplyBy(Matrix3d left) => left * this;
        public Matrix3d PostMultiplyBy(Matrix3d right) => this * right;

        public bool IsSingular(Tolerance tolerance) => Math.Abs(Determinant) <= tolerance.EqualVector;

        /// <summary>True when the 3x3 part is a rotation (or mirror) times one scale for all axes.</summary>
        public bool IsUniscaledOrtho() => IsUniscaledOrtho(Tolerance.Global);
        public bool IsUniscaledOrtho(Tolerance tolerance)
        {
            var cs = CoordinateSystem3d;
            double sx = cs.Xaxis.Length, sy = cs.Yaxis.Length, sz = cs.Zaxis.Length;
            if (sx <= tolerance.EqualVector)
                return false;
            double eps = Math.Max(tolerance.EqualVector, 1e-10) * sx;
            return Math.Abs(sx - sy) <= eps && Math.Abs(sx - sz) <= eps && IsScaledOrtho(tolerance) && !HasPerspective();
        }

        public bool IsScaledOrtho() => IsScaledOrtho(Tolerance.Global);
        public bool IsScaledOrtho(Tolerance tolerance)
        {
            var cs = CoordinateSystem3d;
            var x = cs.Xaxis.GetNormal(); var y = cs.Yaxis.GetNormal(); var z = cs.Zaxis.GetNormal();
            double eps = Math.Max(tolerance.EqualVector, 1e-10);
            return Math.Abs(x.DotProduct(y)) <= eps && Math.Abs(y.DotProduct(z)) <= eps && Math.Abs(x.DotProduct(z)) <= eps;
        }

        private bool HasPerspective() => this[3, 0] != 0 || this[3, 1] != 0 || this[3, 2] != 0 || this[3, 3] != 1;

        /// <summary>The largest axis scale of the transform.</summary>
        public double GetScale()
        {
            var cs = CoordinateSystem3d;
            return Math.Max(cs.Xaxis.Length, Math.Max(cs.Yaxis.Length, cs.Zaxis.Length));
        }

        public bool IsEqualTo(Matrix3d m) => IsEqualTo(m, Tolerance.Global);
        public bool IsEqualTo(Matrix3d m, Tolerance tolerance)
        {
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    if (Math.Abs(this[i, j] - m[i, j]) > Math.Max(tolerance.EqualVector, 1e-12))
                        return false;
            return true;
        }

        // ---- constructors of common transforms ----

        public static Matrix3d Displacement(Vector3d v) =>
            new Matrix3d(new double[] { 1, 0, 0, v.X, 0, 1, 0, v.Y, 0, 0, 1, v.Z, 0, 0, 0, 1 });

        public static Matrix3d Scaling(double scale, Point3d center) =>
            new Matrix3d(new double[]
            {
                scale, 0, 0, center.X * (1 - scale),
                0, scale, 0, center.Y * (1 - scale),
                0, 0, scale, center.Z * (1 - scale),
                0, 0, 0, 1
            });

        /// <summary>Right-handed rotation by angle about the axis through center.</summary>
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            var u = axis.GetNormal();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            double x = u.X, y = u.Y, z = u.Z;
            var r = new double[]
            {
                t * x * x + c, t * x * y - s * z, t * x * z + s * y, 0,
                t * x * y + s * z, t * y * y + c, t * y * z - s * x, 0,
                t * x * z - s * y, t * y * z + s * x, t * z * z + c, 0,
                0, 0, 0, 1
            };
            var rot = new Matrix3d(r);
            return Displacement(center.GetAsVector()) * rot * Displacement(-center.GetAsVector());
        }

        public static Matrix3d Mirroring(Plane plane)
        {
            var n = plane.Normal;
            var p = plane.PointOnPlane.GetAsVector();
            double d = n.DotProduct(p);
            var r = new double[]
            {
                1 - 2 * n.X * n.X, -2 * n.X * n.Y, -2 * n.X * n.Z, 2 * d * n.X,
                -2 * n.Y * n.X, 1 - 2 * n.Y * n.Y, -2 * n.Y * n.Z, 2 * d * n.Y,
                -2 * n.Z * n.X, -2 * n.Z * n.Y, 1 - 2 * n.Z * n.Z, 2 * d * n.Z,
                0, 0, 0, 1
            };
            return new Matrix3d(r);
        }

        public static Matrix3d Mirroring(Point3d point) => Scaling(-1, point);

        public static Matrix3d Mirroring(Line3d line) => Rotation(Math.PI, line.Direction, line.PointOnLine);

        /// <summary>Maps the 'from' coordinate system on the 'to' coordinate system.</summary>
        public static Matrix3d AlignCoordinateSystem(Point3d fromOrigin, Vector3d fromXAxis, Vector3d fromYAxis, Vector3d fromZAxis,
            Point3d toOrigin, Vector3d toXAxis, Vector3d toYAxis, Vector3d toZAxis)
        {
            var from = FromAxes(fromOrigin, fromXAxis, fromYAxis, fromZAxis);
            var to = FromAxes(toOrigin, toXAxis, toYAxis, toZAxis);
            return to * from.Inverse();
        }

        /// <summary>The matrix whose columns are the axes and the origin.</summary>
        internal static Matrix3d FromAxes(Point3d origin, Vector3d x, Vector3d y, Vector3d z) =>
            new Matrix3d(new double[]
            {
                x.X, y.X, z.X, origin.X,
                x.Y, y.Y, z.Y, origin.Y,
                x.Z, y.Z, z.Z, origin.Z,
                0, 0, 0, 1
            });

        public static Matrix3d PlaneToWorld(Vector3d normal) => PlaneToWorld(new Plane(Point3d.Origin, normal));
        public static Matrix3d PlaneToWorld(Plane plane)
        {
            plane.Axes(out var x, out var y);
            return FromAxes(plane.PointOnPlane, x, y, plane.Normal);
        }
        public static Matrix3d WorldToPlane(Vector3d normal) => PlaneToWorld(normal).Inverse();
        public static Matrix3d WorldToPlane(Plane plane) => PlaneToWorld(plane).Inverse();

        /// <summary>Projection on the plane along the direction.</summary>
        public static Matrix3d Projection(Plane plane, Vector3d direction)
        {
            var n = plane.Normal;
            double d = direction.DotProduct(n);
            if (Math.Abs(d) < 1e-300)
                throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
            double k = n.DotProduct(plane.PointOnPlane.GetAsVector());
            var r = new double[16];
            double[] dir = { direction.X, direction.Y, direction.Z };
            double[] nn = { n.X, n.Y, n.Z };
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                    r[i * 4 + j] = (i == j ? 1 : 0) - dir[i] * nn[j] / d;
                r[i * 4 + 3] = dir[i] * k / d;
            }
            r[15] = 1;
            return new Matrix3d(r);
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            var r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++)
                        s += a[i, k] * b[k, j];
                    r[i * 4 + j] = s;
                }
            return new Matrix3d(r);
        }

        public static Point3d operator *(Matrix3d m, Point3d p)
        {
            double x = m[0, 0] * p.X + m[0, 1] * p.Y + m[0, 2] * p.Z + m[0, 3];
            double y = m[1, 0] * p.X + m[1, 1] * p.Y + m[1, 2] * p.Z + m[1, 3];
            double z = m[2, 0] * p.X + m[2, 1] * p.Y + m[2, 2] * p.Z + m[2, 3];
            double w = m[3, 0] * p.X + m[3, 1] * p.Y + m[3, 2] * p.Z + m[3, 3];
            return w == 1 || w == 0 ? new Point3d(x, y, z) : new Point3d(x / w, y / w, z / w);
        }

        public static Vector3d operator *(Matrix3d m, Vector3d v) =>
            new Vector3d(m[0, 0] * v.X + m[0, 1] * v.Y + m[0, 2] * v.Z,
                m[1, 0] * v.X + m[1, 1] * v.Y + m[1, 2] * v.Z,
                m[2, 0] * v.X + m[2, 1] * v.Y + m[2, 2] * v.Z);

        public static bool operator ==(Matrix3d a, Matrix3d b)
        {
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    if (a[i, j] != b[i, j])
                        return false;
            return true;
        }
        public static bool operator !=(Matrix3d a, Matrix3d b) => !(a == b);
        public bool Equals(Matrix3d other) => this == other;
        public override bool Equals(object obj) => obj is Matrix3d m && this == m;
        public override int GetHashCode()
        {
            int h = 17;
            for (int i = 0; i < 16; i++)
                h = h * 31 + this[i / 4, i % 4].GetHashCode();
            return h;
        }
        public override string ToString()
        {
            var sb = new StringBuilder("(");
            for (int i = 0; i < 4; i++)
            {
                sb.Append(i == 0 ? "(" : ",(");
                for (int j = 0; j < 4; j++)
                    sb.Append(j == 0 ? "" : ",").Append(this[i, j].ToString(CultureInfo.CurrentCulture));
                sb.Append(")");
            }
            return sb.Append(")").ToString();
        }
    }
}

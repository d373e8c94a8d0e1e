// Stand-in for AutoCAD: Autodesk.AutoCAD.Geometry.Vector3d (real vector algebra).
using System;
using System.Globalization;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Vector3d : IEquatable<Vector3d>, IFormattable
    {
        private readonly double _x, _y, _z;

        public Vector3d(double x, double y, double z) { _x = x; _y = y; _z = z; }
        public Vector3d(double[] xyz) : this(xyz[0], xyz[1], xyz[2]) { }
        public Vector3d(Plane plane, Vector2d vector)
        {
            plane.Axes(out var xAxis, out var yAxis);
            var v = xAxis * vector.X + yAxis * vector.Y;
            _x = v._x; _y = v._y; _z = v._z;
        }

        public double X => _x;
        public double Y => _y;
        public double Z => _z;
        public double this[int i] => i == 0 ? _x : i == 1 ? _y : i == 2 ? _z : throw new IndexOutOfRangeException();

        public static Vector3d XAxis => new Vector3d(1, 0, 0);
        public static Vector3d YAxis => new Vector3d(0, 1, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);

        public double Length => Math.Sqrt(_x * _x + _y * _y + _z * _z);
        public double LengthSqrd => _x * _x + _y * _y + _z * _z;
        public Vector3d UnitVector => GetNormal();
        public Point3d ToPoint3d() => new Point3d(_x, _y, _z);
        public double[] ToArray() => new[] { _x, _y, _z };

        public Vector3d Add(Vector3d v) => this + v;
        public Vector3d Subtract(Vector3d v) => this - v;
        public Vector3d MultiplyBy(double f) => this * f;
        public Vector3d DivideBy(double f) => this / f;
        public Vector3d Negate() => -this;
        public double DotProduct(Vector3d v) => _x * v._x + _y * v._y + _z * v._z;
        public Vector3d CrossProduct(Vector3d v) => new Vector3d(_y * v._z - _z * v._y, _z * v._x - _x * v._z, _x * v._y - _y * v._x);

        public Vector3d GetNormal() => GetNormal(Tolerance.Global);
        public Vector3d GetNormal(Tolerance tolerance)
        {
            double len = Length;
            return len <= tolerance.EqualVector ? this : this / len;
        }

        public bool IsZeroLength() => IsZeroLength(Tolerance.Global);
        public bool IsZeroLength(Tolerance tolerance) => Length <= tolerance.EqualVector;
        public bool IsUnitLength() => IsUnitLength(Tolerance.Global);
        public bool IsUnitLength(Tolerance tolerance) => Math.Abs(Length - 1.0) <= tolerance.EqualVector;

        public bool IsEqualTo(Vector3d v) => IsEqualTo(v, Tolerance.Global);
        public bool IsEqualTo(Vector3d v, Tolerance tolerance) => (this - v).Length <= tolerance.EqualVector;

        /// <summary>Parallel when the sine of the angle between the unit vectors is within the vector tolerance.</summary>
        public bool IsParallelTo(Vector3d v) => IsParallelTo(v, Tolerance.Global);
        public bool IsParallelTo(Vector3d v, Tolerance tolerance)
        {
            if (IsZeroLength(tolerance) || v.IsZeroLength(tolerance))
                return false;
            return GetNormal().CrossProduct(v.GetNormal()).Length <= tolerance.EqualVector;
        }
        public bool IsCodirectionalTo(Vector3d v) => IsCodirectionalTo(v, Tolerance.Global);
        public bool IsCodirectionalTo(Vector3d v, Tolerance tolerance) => IsParallelTo(v, tolerance) && DotProduct(v) > 0;
        public bool IsPerpendicularTo(Vector3d v) => IsPerpendicularTo(v, Tolerance.Global);
        public bool IsPerpendicularTo(Vector3d v, Tolerance tolerance)
        {
            if (IsZeroLength(tolerance) || v.IsZeroLength(tolerance))
                return false;
            return Math.Abs(GetNormal().DotProduct(v.GetNormal())) <= tolerance.EqualVector;
        }

        /// <summary>Angle in [0, pi].</summary>
        public double GetAngleTo(Vector3d v)
        {
            double a = Length, b = v.Length;
            if (a == 0 || b == 0)
                return 0;
            var cross = CrossProduct(v).Length;
            return Math.Atan2(cross, DotProduct(v));
        }

        /// <summary>Angle in [0, 2pi), counter-clockwise seen from the tip of the reference vector.</summary>
        public double GetAngleTo(Vector3d v, Vector3d reference)
        {
            double angle = GetAngleTo(v);
            if (CrossProduct(v).DotProduct(reference) < 0)
                angle = 2 * Math.PI - angle;
            return angle >= 2 * Math.PI ? 0 : angle;
        }

        /// <summary>A unit vector perpendicular to this one (the arbitrary axis rule of drawing coordinate systems).</summary>
        public Vector3d GetPerpendicularVector()
        {
            var n = GetNormal();
            if (Math.Abs(n._x) < 1.0 / 64 && Math.Abs(n._y) < 1.0 / 64)
                return YAxis.CrossProduct(n).GetNormal();
            return ZAxis.CrossProduct(n).GetNormal();
        }

        public Vector3d RotateBy(double angle, Vector3d axis) => Matrix3d.Rotation(angle, axis, Point3d.Origin) * this;
        public Vector3d TransformBy(Matrix3d m) => m * this;
        public Vector3d Mirror(Vector3d normalToPlane)
        {
            var n = normalToPlane.GetNormal();
            return this - n * (2 * DotProduct(n));
        }

        /// <summary>The orthogonal projection onto the plane with the given normal.</summary>
        public Vector3d OrthoProjectTo(Vector3d planeNormal)
        {
            var n = planeNormal.GetNormal();
            return this - n * DotProduct(n);
        }
        public Vector3d OrthoProjectTo(Plane plane) => OrthoProjectTo(plane.Normal);
        /// <summary>Projection onto the plane along the given direction.</summary>
        public Vector3d ProjectTo(Vector3d planeNormal, Vector3d projectDirection)
        {
            double d = projectDirection.DotProduct(planeNormal);
            if (Math.Abs(d) < 1e-300)
                throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
            return this - projectDirection * (DotProduct(planeNormal) / d);
        }
        public Vector3d Project(Plane plane, Vector3d direction) => ProjectTo(plane.Normal, direction);

        public Vector2d Convert2d(PlanarEntity plane)
        {
            plane.Axes(out var xAxis, out var yAxis);
            return new Vector2d(DotProduct(xAxis), DotProduct(yAxis));
        }

        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a._x + b._x, a._y + b._y, a._z + b._z);
        public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a._x - b._x, a._y - b._y, a._z - b._z);
        public static Vector3d operator -(Vector3d a) => new Vector3d(-a._x, -a._y, -a._z);
        public static Vector3d operator *(Vector3d a, double f) => new Vector3d(a._x * f, a._y * f, a._z * f);
        public static Vector3d operator *(double f, Vector3d a) => a * f;
        public static Vector3d operator /(Vector3d a, double f) => new Vector3d(a._x / f, a._y / f, a._z / f);
        public static bool operator ==(Vector3d a, Vector3d b) => a._x == b._x && a._y == b._y && a._z == b._z;
        public static bool operator !=(Vector3d a, Vector3d b) => !(a == b);

        public bool Equals(Vector3d other) => this == other;
        public override bool Equals(object obj) => obj is Vector3d v && this == v;
        public override int GetHashCode() => _x.GetHashCode() ^ (_y.GetHashCode() * 397) ^ (_z.GetHashCode() * 7919);
        public override string ToString() => ToString(null, CultureInfo.CurrentCulture);
        public string ToString(IFormatProvider provider) => ToString(null, provider);
        public string ToString(string format, IFormatProvider provider) =>
            "(" + _x.ToString(format, provider) + "," + _y.ToString(format, provider) + "," + _z.ToString(format, provider) + ")";
    }
}

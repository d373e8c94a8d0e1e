// Stand-in for AutoCAD: Autodesk.AutoCAD.Geometry.Point2d and Vector2d (real 2D algebra).
using System;
using System.Globalization;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point2d : IEquatable<Point2d>, IFormattable
    {
        private readonly double _x, _y;

        public Point2d(double x, double y) { _x = x; _y = y; }
        public Point2d(double[] xy) : this(xy[0], xy[1]) { }

        public double X => _x;
        public double Y => _y;
        public double this[int i] => i == 0 ? _x : i == 1 ? _y : throw new IndexOutOfRangeException();
        public static Point2d Origin => new Point2d(0, 0);

        public double GetDistanceTo(Point2d p) => (this - p).Length;
        public Vector2d GetAsVector() => new Vector2d(_x, _y);
        public Vector2d GetVectorTo(Point2d p) => p - this;
        public double[] ToArray() => new[] { _x, _y };
        public bool IsEqualTo(Point2d p) => IsEqualTo(p, Tolerance.Global);
        public bool IsEqualTo(Point2d p, Tolerance tolerance) => GetDistanceTo(p) <= tolerance.EqualPoint;
        public Point2d Add(Vector2d v) => this + v;
        public Point2d Subtract(Vector2d v) => this - v;
        public Point2d RotateBy(double angle, Point2d center)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle), dx = _x - center._x, dy = _y - center._y;
            return new Point2d(center._x + dx * c - dy * s, center._y + dx * s + dy * c);
        }
        public Point2d ScaleBy(double factor, Point2d center) => center + (this - center) * factor;
        public Point3d Convert3d(PlanarEntity plane) => new Point3d(plane as Plane ?? new Plane(plane.PointOnPlane, plane.Normal), this);

        public static Point2d operator +(Point2d p, Vector2d v) => new Point2d(p._x + v.X, p._y + v.Y);
        public static Point2d operator -(Point2d p, Vector2d v) => new Point2d(p._x - v.X, p._y - v.Y);
        public static Vector2d operator -(Point2d a, Point2d b) => new Vector2d(a._x - b._x, a._y - b._y);
        public static bool operator ==(Point2d a, Point2d b) => a._x == b._x && a._y == b._y;
        public static bool operator !=(Point2d a, Point2d b) => !(a == b);

        public bool Equals(Point2d other) => this == other;
        public override bool Equals(object obj) => obj is Point2d p && this == p;
        public override int GetHashCode() => _x.GetHashCode() ^ (_y.GetHashCode() * 397);
        public override string ToString() => ToString(null, CultureInfo.CurrentCulture);
        public string ToString(string format, IFormatProvider provider) => "(" + _x.ToString(format, provider) + "," + _y.ToString(format, provider) + ")";
    }

    public struct Vector2d : IEquatable<Vector2d>, IFormattable
    {
        private readonly double _x, _y;

        public Vector2d(double x, double y) { _x = x; _y = y; }
        public Vector2d(double[] xy) : this(xy[0], xy[1]) { }

        public double X => _x;
        public double Y => _y;
        public static Vector2d XAxis => new Vector2d(1, 0);
        public static Vector2d YAxis => new Vector2d(0, 1);
        public double Length => Math.Sqrt(_x * _x + _y * _y);
        public double LengthSqrd => _x * _x + _y * _y;
        /// <summary>Angle from the X axis in [0, 2pi).</summary>
        public double Angle
        {
            get
            {
                double a = Math.Atan2(_y, _x);
                return a < 0 ? a + 2 * Math.PI : a;
            }
        }
        public Vector2d GetNormal() { double l = Length; return l == 0 ? this : this / l; }
        public double DotProduct(Vector2d v) => _x * v._x + _y * v._y;
        public double GetAngleTo(Vector2d v) => Math.Atan2(Math.Abs(_x * v._y - _y * v._x), DotProduct(v));
        public bool IsZeroLength() => Length <= Tolerance.Global.EqualVector;
        public bool IsEqualTo(Vector2d v) => (this - v).Length <= Tolerance.Global.EqualVector;
        public bool IsParallelTo(Vector2d v) => IsParallelTo(v, Tolerance.Global);
        public bool IsParallelTo(Vector2d v, Tolerance tolerance)
        {
            var a = GetNormal(); var b = v.GetNormal();
            return Math.Abs(a._x * b._y - a._y * b._x) <= tolerance.EqualVector;
        }
        public Vector2d GetPerpendicularVector() => new Vector2d(-_y, _x);
        public Vector2d RotateBy(double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            return new Vector2d(_x * c - _y * s, _x * s + _y * c);
        }
        public Vector2d Negate() => -this;
        public Vector2d MultiplyBy(double f) => this * f;
        public double[] ToArray() => new[] { _x, _y };

        public static Vector2d operator +(Vector2d a, Vector2d b) => new Vector2d(a._x + b._x, a._y + b._y);
        public static Vector2d operator -(Vector2d a, Vector2d b) => new Vector2d(a._x - b._x, a._y - b._y);
        public static Vector2d operator -(Vector2d a) => new Vector2d(-a._x, -a._y);
        public static Vector2d operator *(Vector2d a, double f) => new Vector2d(a._x * f, a._y * f);
        public static Vector2d operator *(double f, Vector2d a) => a * f;
        public static Vector2d operator /(Vector2d a, double f) => new Vector2d(a._x / f, a._y / f);
        public static bool operator ==(Vector2d a, Vector2d b) => a._x == b._x && a._y == b._y;
        public static bool operator !=(Vector2d a, Vector2d b) => !(a == b);

        public bool Equals(Vector2d other) => this == other;
        public override bool Equals(object obj) => obj is Vector2d v && this == v;
        public override int GetHashCode() => _x.GetHashCode() ^ (_y.GetHashCode() * 397);
        public override string ToString() => ToString(null, CultureInfo.CurrentCulture);
        public string ToString(string format, IFormatProvider provider) => "(" + _x.ToString(format, provider) + "," + _y.ToString(format, provider) + ")";
    }
}

// Stand-in for AutoCAD: Autodesk.AutoCAD.Geometry.Point3d (real point algebra).
using System;
using System.Globalization;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d : IEquatable<Point3d>, IFormattable
    {
        private readonly double _x, _y, _z;

        public Point3d(double x, double y, double z) { _x = x; _y = y; _z = z; }
        public Point3d(double[] xyz) : this(xyz[0], xyz[1], xyz[2]) { }
        public Point3d(Plane plane, Point2d point)
        {
            plane.Axes(out var xAxis, out var yAxis);
            var p = plane.PointOnPlane + xAxis * point.X + yAxis * point.Y;
            _x = p._x; _y = p._y; _z = p._z;
        }

        public double X => _x;
        public double Y => _y;
        public double Z => _z;
        public double this[int i] => i == 0 ? _x : i == 1 ? _y : i == 2 ? _z : throw new IndexOutOfRangeException();

        public static Point3d Origin => new Point3d(0, 0, 0);

        public double DistanceTo(Point3d p)
        {
            double dx = _x - p._x, dy = _y - p._y, dz = _z - p._z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public Vector3d GetAsVector() => new Vector3d(_x, _y, _z);
        public Vector3d GetVectorTo(Point3d p) => p - this;
        public double[] ToArray() => new[] { _x, _y, _z };
        public Point2d Convert2d(PlanarEntity plane)
        {
            plane.Axes(out var xAxis, out var yAxis);
            var v = this - plane.PointOnPlane;
            return new Point2d(v.DotProduct(xAxis), v.DotProduct(yAxis));
        }

        public bool IsEqualTo(Point3d p) => IsEqualTo(p, Tolerance.Global);
        public bool IsEqualTo(Point3d p, Tolerance tolerance) => DistanceTo(p) <= tolerance.EqualPoint;

        public Point3d Add(Vector3d v) => this + v;
        public Point3d Subtract(Vector3d v) => this - v;
        public Point3d MultiplyBy(double f) => new Point3d(_x * f, _y * f, _z * f);
        public Point3d DivideBy(double f) => new Point3d(_x / f, _y / f, _z / f);
        public Point3d TransformBy(Matrix3d m) => m * this;
        public Point3d RotateBy(double angle, Vector3d axis, Point3d center) => Matrix3d.Rotation(angle, axis, center) * this;
        public Point3d ScaleBy(double factor, Point3d center) => center + (this - center) * factor;
        public Point3d Mirror(Plane plane) => Matrix3d.Mirroring(plane) * this;

        /// <summary>The foot of the perpendicular from this point on the plane.</summary>
        public Point3d OrthoProject(Plane plane)
        {
            var n = plane.Normal;
            return this - n * (this - plane.PointOnPlane).DotProduct(n);
        }

        /// <summary>Projection on the plane along the given direction.</summary>
        public Point3d Project(Plane plane, Vector3d direction)
        {
            var n = plane.Normal;
            double d = direction.DotProduct(n);
            if (Math.Abs(d) < 1e-300)
                throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
            return this - direction * ((this - plane.PointOnPlane).DotProduct(n) / d);
        }

        public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p._x + v.X, p._y + v.Y, p._z + v.Z);
        public static Point3d operator -(Point3d p, Vector3d v) => new Point3d(p._x - v.X, p._y - v.Y, p._z - v.Z);
        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a._x - b._x, a._y - b._y, a._z - b._z);
        public static Point3d operator *(Point3d p, double f) => p.MultiplyBy(f);
        public static Point3d operator *(double f, Point3d p) => p.MultiplyBy(f);
        public static Point3d operator /(Point3d p, double f) => p.DivideBy(f);
        public static bool operator ==(Point3d a, Point3d b) => a._x == b._x && a._y == b._y && a._z == b._z;
        public static bool operator !=(Point3d a, Point3d b) => !(a == b);

        public bool Equals(Point3d other) => this == other;
        public override bool Equals(object obj) => obj is Point3d p && this == p;
        public override int GetHashCode() => _x.GetHashCode() ^ (_y.GetHashCode() * 397) ^ (_z.GetHashCode() * 7919);
        public override string ToString() => ToString(null, CultureInfo.CurrentCulture);
        public string ToString(IFormatProvider provider) => ToString(null, provider);
        public string ToString(string format, IFormatProvider provider) =>
            "(" + _x.ToString(format, provider) + "," + _y.ToString(format, provider) + "," + _z.ToString(format, provider) + ")";
    }
}

// Stand-in for AutoCAD: Autodesk.AutoCAD.Geometry planes, coordinate systems and scales, and the
// DatabaseServices extents.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public abstract class Entity3d : IDisposable
    {
        public bool IsDisposed { get; private set; }
        /// <summary>
        /// Dispose only sets the IsDisposed flag in this stub and releases nothing, whereas the
        /// AutoCAD class wraps a native object that Dispose frees; a disposed object here stays
        /// fully usable.
        /// </summary>
        public void Dispose() { IsDisposed = true; }
        public virtual object Clone() => MemberwiseClone();
        public abstract Entity3d TransformBy(Matrix3d transform);
        public override string ToString() => GetType().Name;
    }

    public abstract class Surface : Entity3d { }

    public abstract class PlanarEntity : Surface
    {
        protected Point3d _origin;
        protected Vector3d _normal;

        public Point3d PointOnPlane => _origin;
        public Vector3d Normal => _normal;

        /// <summary>The plane's own X and Y axes: the arbitrary axis rule on the normal.</summary>
        internal bool Axes(out Vector3d xAxis, out Vector3d yAxis)
        {
            xAxis = _normal.GetPerpendicularVector();
            yAxis = _normal.CrossProduct(xAxis).GetNormal();
            return true;
        }

        public CoordinateSystem3d GetCoordinateSystem()
        {
            Axes(out var x, out var y);
            return new CoordinateSystem3d(_origin, x, y);
        }

        public double GetSignedDistanceTo(Point3d point) => (point - _origin).DotProduct(_normal);
        public double DistanceTo(Point3d point) => Math.Abs(GetSignedDistanceTo(point));
        public Point3d ClosestPointTo(Point3d point) => point - _normal * GetSignedDistanceTo(point);
        public bool IsOn(Point3d point) => IsOn(point, Tolerance.Global);
        public bool IsOn(Point3d point, Tolerance tolerance) => DistanceTo(point) <= tolerance.EqualPoint;

        public bool IsParallelTo(PlanarEntity other) => IsParallelTo(other, Tolerance.Global);
        public bool IsParallelTo(PlanarEntity other, Tolerance tolerance) => _normal.IsParallelTo(other._normal, tolerance);
        public bool IsCoplanarTo(PlanarEntity other) => IsCoplanarTo(other, Tolerance.Global);
        public bool IsCoplanarTo(PlanarEntity other, Tolerance tolerance) =>
            _normal.IsParallelTo(other._normal, tolerance) && IsOn(other._origin, tolerance);

        /// <summary>The line where two planes meet, or null when parallel.</summary>
        public Line3d IntersectWith(PlanarEntity other) => IntersectWith(other, Tolerance.Global);
        public Line3d IntersectWith(PlanarEntity other, Tolerance tolerance)
        {
            var dir = _normal.CrossProduct(other._normal);
            if (dir.IsZeroLength(tolerance))
                return null;
            // A point on both planes: solve along the in-plane direction perpendicular to the line.
            var inThis = dir.CrossProduct(_normal);
            double d = inThis.DotProduct(other._normal);
            var p = _origin + inThis * ((other._origin - _origin).DotProduct(other._normal) / d);
            return new Line3d(p, dir.GetNormal());
        }

        public Point3d? IntersectWith(LinearEntity3d line) => IntersectWith(line, Tolerance.Global);
        public Point3d? IntersectWith(LinearEntity3d line, Tolerance tolerance)
        {
            double d = line.Direction.DotProduct(_normal);
            if (Math.Abs(d) <= tolerance.EqualVector)
                return null;
            double t = (_origin - line.PointOnLine).DotProduct(_normal) / d;
            var p = line.PointOnLine + line.Direction * t;
            return line.IsOn(p, tolerance) ? p : (Point3d?)null;
        }
    }

    public class Plane : PlanarEntity
    {
        public Plane() { _origin = Point3d.Origin; _normal = Vector3d.ZAxis; }
        public Plane(Point3d origin, Vector3d normal)
        {
            if (normal.IsZeroLength())
                throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "A plane needs a normal.");
            _origin = origin;
            _normal = normal.GetNormal();
        }
        /// <summary>
        /// Here the two axes only set the normal through their cross product and are then dropped,
        /// so GetCoordinateSystem later gives axes derived from the normal instead of uAxis and
        /// vAxis, unlike AutoCAD, where the plane keeps the axes it was built with.
        /// </summary>
        public Plane(Point3d origin, Vector3d uAxis, Vector3d vAxis) : this(origin, uAxis.CrossProduct(vAxis)) { }
        public Plane(Point3d p1, Point3d p2, Point3d p3) : this(p1, (p2 - p1).CrossProduct(p3 - p1)) { }

        public void Set(Point3d origin, Vector3d normal) { _origin = origin; _normal = normal.GetNormal(); }

        public override Entity3d TransformBy(Matrix3d transform)
        {
            // The normal of the transformed plane is the cross product of its transformed axes.
            Axes(out var x, out var y);
            var n = (transform * x).CrossProduct(transform * y);
            _origin = transform * _origin;
            if (!n.IsZeroLength())
                _normal = n.GetNormal();
            return this;
        }

        public override string ToString() => $"Plane({_origin},{_normal})";
    }

    public struct CoordinateSystem3d : IEquatable<CoordinateSystem3d>
    {
        private readonly Point3d _origin;
        private readonly Vector3d _x, _y, _z;

        public CoordinateSystem3d(Point3d origin, Vector3d xAxis, Vector3d yAxis)
        {
            _origin = origin;
            _x = xAxis;
            _y = yAxis;
            _z = xAxis.CrossProduct(yAxis);
        }

        public Point3d Origin => _origin;
        public Vector3d Xaxis => _x;
        public Vector3d Yaxis => _y;
        public Vector3d Zaxis => _z;

        public static CoordinateSystem3d Identity => new CoordinateSystem3d(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis);

        public bool Equals(CoordinateSystem3d other) => _origin == other._origin && _x == other._x && _y == other._y;
        public override bool Equals(object obj) => obj is CoordinateSystem3d c && Equals(c);
        public override int GetHashCode() => _origin.GetHashCode() ^ _x.GetHashCode() ^ _y.GetHashCode();
        public static bool operator ==(CoordinateSystem3d a, CoordinateSystem3d b) => a.Equals(b);
        public static bool operator !=(CoordinateSystem3d a, CoordinateSystem3d b) => !a.Equals(b);
        public override string ToString() => $"({_origin},{_x},{_y},{_z})";
    }

}

// Extents are in DatabaseServices, as in AutoCAD.
namespace Autodesk.AutoCAD.DatabaseServices
{
    using Autodesk.AutoCAD.Geometry;

    public struct Extents3d : IEquatable<Extents3d>
    {
        private Point3d _min, _max;
        private bool _set; // default(Extents3d) is empty: the first point added becomes both corners

        public Extents3d(Point3d min, Point3d max)
        {
            _min = new Point3d(Math.Min(min.X, max.X), Math.Min(min.Y, max.Y), Math.Min(min.Z, max.Z));
            _max = new Point3d(Math.Max(min.X, max.X), Math.Max(min.Y, max.Y), Math.Max(min.Z, max.Z));
            _set = true;
        }

        public Point3d MinPoint => _min;
        public Point3d MaxPoint => _max;

        public void Set(Point3d min, Point3d max) { this = new Extents3d(min, max); }

        public void AddPoint(Point3d p)
        {
            if (!_set)
            {
                _min = _max = p;
                _set = true;
                return;
            }
            _min = new Point3d(Math.Min(_min.X, p.X), Math.Min(_min.Y, p.Y), Math.Min(_min.Z, p.Z));
            _max = new Point3d(Math.Max(_max.X, p.X), Math.Max(_max.Y, p.Y), Math.Max(_max.Z, p.Z));
        }

        public void AddExtents(Extents3d other)
        {
            if (!other._set)
                return;
            AddPoint(other._min);
            AddPoint(other._max);
        }

        /// <summary>The box that holds the transformed corners of this box.</summary>
        public void TransformBy(Matrix3d transform)
        {
            if (!_set)
                return;
            var corners = new[]
            {
                new Point3d(_min.X, _min.Y, _min.Z), new Point3d(_max.X, _min.Y, _min.Z),
                new Point3d(_min.X, _max.Y, _min.Z), new Point3d(_max.X, _max.Y, _min.Z),
                new Point3d(_min.X, _min.Y, _max.Z), new Point3d(_max.X, _min.Y, _max.Z),
                new Point3d(_min.X, _max.Y, _max.Z), new Point3d(_max.X, _max.Y, _max.Z)
            };
            _set = false;
            foreach (var c in corners)
                AddPoint(transform * c);
        }

        public bool IsEqualTo(Extents3d other) => IsEqualTo(other, Tolerance.Global);
        public bool IsEqualTo(Extents3d other, Tolerance tolerance) => _min.IsEqualTo(other._min, tolerance) && _max.IsEqualTo(other._max, tolerance);

        public bool Equals(Extents3d other) => _min == other._min && _max == other._max;
        public override bool Equals(object obj) => obj is Extents3d e && Equals(e);
        public override int GetHashCode() => _min.GetHashCode() ^ (_max.GetHashCode() * 31);
        public static bool operator ==(Extents3d a, Extents3d b) => a.Equals(b);
        public static bool operator !=(Extents3d a, Extents3d b) => !a.Equals(b);
        public override string ToString() => $"({_min},{_max})";
    }

    public struct Extents2d : IEquatable<Extents2d>
    {
        private Point2d _min, _max;

        public Extents2d(Point2d min, Point2d max)
        {
            _min = new Point2d(Math.Min(min.X, max.X), Math.Min(min.Y, max.Y));
            _max = new Point2d(Math.Max(min.X, max.X), Math.Max(min.Y, max.Y));
        }
        public Extents2d(double minX, double minY, double maxX, double maxY) : this(new Point2d(minX, minY), new Point2d(maxX, maxY)) { }

        public Point2d MinPoint => _min;
        public Point2d MaxPoint => _max;
        public void AddPoint(Point2d p)
        {
            _min = new Point2d(Math.Min(_min.X, p.X), Math.Min(_min.Y, p.Y));
            _max = new Point2d(Math.Max(_max.X, p.X), Math.Max(_max.Y, p.Y));
        }
        public bool Equals(Extents2d other) => _min == other._min && _max == other._max;
        public override bool Equals(object obj) => obj is Extents2d e && Equals(e);
        public override int GetHashCode() => _min.GetHashCode() ^ (_max.GetHashCode() * 31);
        public override string ToString() => $"({_min},{_max})";
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    public struct Scale3d : IEquatable<Scale3d>
    {
        private readonly double _x, _y, _z;

        public Scale3d(double factor) : this(factor, factor, factor) { }
        public Scale3d(double x, double y, double z) { _x = x; _y = y; _z = z; }

        public double X => _x;
        public double Y => _y;
        public double Z => _z;
        public double this[int i] => i == 0 ? _x : i == 1 ? _y : _z;
        public static Scale3d Identity => new Scale3d(1);
        public bool IsProportional() => IsProportional(Tolerance.Global);
        public bool IsProportional(Tolerance tolerance) => Math.Abs(_x - _y) <= tolerance.EqualVector && Math.Abs(_x - _z) <= tolerance.EqualVector;
        public Scale3d MultiplyBy(double f) => new Scale3d(_x * f, _y * f, _z * f);
        public double[] ToArray() => new[] { _x, _y, _z };
        public static Scale3d operator *(Scale3d s, double f) => s.MultiplyBy(f);

        public bool IsEqualTo(Scale3d other) => IsEqualTo(other, Tolerance.Global);
        public bool IsEqualTo(Scale3d other, Tolerance tolerance) =>
            Math.Abs(_x - other._x) <= tolerance.EqualVector && Math.Abs(_y - other._y) <= tolerance.EqualVector && Math.Abs(_z - other._z) <= tolerance.EqualVector;

        public bool Equals(Scale3d other) => _x == other._x && _y == other._y && _z == other._z;
        public override bool Equals(object obj) => obj is Scale3d s && Equals(s);
        public override int GetHashCode() => _x.GetHashCode() ^ (_y.GetHashCode() * 397) ^ (_z.GetHashCode() * 7919);
        public static bool operator ==(Scale3d a, Scale3d b) => a.Equals(b);
        public static bool operator !=(Scale3d a, Scale3d b) => !a.Equals(b);
        public override string ToString() => $"({_x},{_y},{_z})";
    }
}

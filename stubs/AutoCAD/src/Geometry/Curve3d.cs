// Stand-in for AutoCAD: Autodesk.AutoCAD.Geometry curves (Curve3d, Line3d, LineSegment3d, Ray3d,
// CircularArc3d, PointOnCurve3d, Interval) with real math.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Interval
    {
        public Interval(double lower, double upper, double tolerance)
        {
            LowerBound = lower;
            UpperBound = upper;
            Tolerance = tolerance;
            IsBoundedBelow = !double.IsInfinity(lower);
            IsBoundedAbove = !double.IsInfinity(upper);
        }
        public double LowerBound { get; }
        public double UpperBound { get; }
        public double Tolerance { get; }
        public bool IsBoundedBelow { get; }
        public bool IsBoundedAbove { get; }
        public double Length => UpperBound - LowerBound;
        public bool Contains(double value) => value >= LowerBound - Tolerance && value <= UpperBound + Tolerance;
    }

    public class PointOnCurve3d : Entity3d
    {
        public PointOnCurve3d(Curve3d curve, double parameter) { Curve = curve; Parameter = parameter; }
        public Curve3d Curve { get; }
        public double Parameter { get; }
        public Point3d Point => Curve.EvaluatePoint(Parameter);
        public Point3d GetPoint() => Point;
        public double GetParameter() => Parameter;
        public Vector3d Deriv(int order) => Curve.EvaluateDerivative(Parameter, order);
        public override Entity3d TransformBy(Matrix3d transform) => this;
    }

    /// <summary>A parametric curve: subclasses give the point and derivatives at a parameter and the parameter interval.</summary>
    public abstract class Curve3d : Entity3d
    {
        public abstract Point3d EvaluatePoint(double parameter);
        /// <summary>Derivative of the given order (1 or 2) at the parameter.</summary>
        public virtual Vector3d EvaluateDerivative(double parameter, int order)
        {
            double h = 1e-6 * Math.Max(1, Math.Abs(parameter));
            if (order == 1)
                return (EvaluatePoint(parameter + h) - EvaluatePoint(parameter - h)) / (2 * h);
            var a = EvaluatePoint(parameter - h); var b = EvaluatePoint(parameter); var c = EvaluatePoint(parameter + h);
            return ((c - b) - (b - a)) / (h * h);
        }
        public abstract Interval GetInterval();

        public virtual Point3d StartPoint => EvaluatePoint(GetInterval().LowerBound);
        public virtual Point3d EndPoint => EvaluatePoint(GetInterval().UpperBound);
        public virtual bool IsClosed() => IsClosed(Tolerance.Global);
        public virtual bool IsClosed(Tolerance tolerance)
        {
            var i = GetInterval();
            return i.IsBoundedBelow && i.IsBoundedAbove && StartPoint.IsEqualTo(EndPoint, tolerance);
        }

        /// <summary>Parameter of the nearest point (numerical search; exact overrides in subclasses).</summary>
        public virtual double GetParameterOf(Point3d point) => ClosestParameter(point);

        protected double ClosestParameter(Point3d point)
        {
            var interval = GetInterval();
            double lo = interval.IsBoundedBelow ? interval.LowerBound : -1e6;
            double hi = interval.IsBoundedAbove ? interval.UpperBound : 1e6;
            const int n = 128;
            double best = lo, bestD = double.MaxValue;
            for (int i = 0; i <= n; i++)
            {
                double t = lo + (hi - lo) * i / n;
                double d = EvaluatePoint(t).DistanceTo(point);
                if (d < bestD) { bestD = d; best = t; }
            }
            double step = (hi - lo) / n;
            for (int iter = 0; iter < 60 && step > 1e-14; iter++)
            {
                double a = Math.Max(lo, best - step), b = Math.Min(hi, best + step);
                double da = EvaluatePoint(a).DistanceTo(point), db = EvaluatePoint(b).DistanceTo(point);
                if (da < bestD) { bestD = da; best = a; }
                else if (db < bestD) { bestD = db; best = b; }
                else step /= 2;
            }
            return best;
        }

        public virtual PointOnCurve3d GetClosestPointTo(Point3d point) => new PointOnCurve3d(this, GetParameterOf(point));
        /// <summary>
        /// The tolerance argument is ignored in this stub and the call simply forwards to the
        /// one-argument overload, whereas AutoCAD uses the given tolerance in finding the nearest
        /// point.
        /// </summary>
        public PointOnCurve3d GetClosestPointTo(Point3d point, Tolerance tolerance) => GetClosestPointTo(point);

        /// <summary>The pair of nearest points: [0] on this curve, [1] on the other.</summary>
        public virtual PointOnCurve3d[] GetClosestPointTo(Curve3d other)
        {
            if (this is LinearEntity3d l1 && other is LinearEntity3d l2)
            {
                LinearEntity3d.ClosestParameters(l1, l2, out double t1, out double t2);
                return new[] { new PointOnCurve3d(this, t1), new PointOnCurve3d(other, t2) };
            }
            // Alternating projection from a sampled start.
            var interval = GetInterval();
            double lo = interval.IsBoundedBelow ? interval.LowerBound : -1e6;
            double hi = interval.IsBoundedAbove ? interval.UpperBound : 1e6;
            double bestT = lo, bestD = double.MaxValue;
            for (int i = 0; i <= 64; i++)
            {
                double t = lo + (hi - lo) * i / 64;
                var p = EvaluatePoint(t);
                double d = other.EvaluatePoint(other.GetParameterOf(p)).DistanceTo(p);
                if (d < bestD) { bestD = d; bestT = t; }
            }
            double s = other.GetParameterOf(EvaluatePoint(bestT));
            for (int i = 0; i < 50; i++)
            {
                bestT = GetParameterOf(other.EvaluatePoint(s));
                s = other.GetParameterOf(EvaluatePoint(bestT));
            }
            return new[] { new PointOnCurve3d(this, bestT), new PointOnCurve3d(other, s) };
        }

        public double GetDistanceTo(Point3d point) => GetClosestPointTo(point).Point.DistanceTo(point);
        /// <summary>
        /// The tolerance argument is ignored in this stub and the distance always comes from the
        /// one-argument overload, whereas AutoCAD uses the given tolerance when it measures the
        /// distance.
        /// </summary>
        public double GetDistanceTo(Point3d point, Tolerance tolerance) => GetDistanceTo(point);
        public double GetDistanceTo(Curve3d other)
        {
            var pair = GetClosestPointTo(other);
            return pair[0].Point.DistanceTo(pair[1].Point);
        }

        public bool IsOn(Point3d point) => IsOn(point, Tolerance.Global);
        public virtual bool IsOn(Point3d point, Tolerance tolerance) => GetDistanceTo(point) <= tolerance.EqualPoint;

        /// <summary>Arc length between two parameters (Simpson integration; exact overrides).</summary>
        public virtual double GetLength(double fromParameter, double toParameter)
        {
            const int n = 256;
            double h = (toParameter - fromParameter) / n, sum = 0;
            for (int i = 0; i <= n; i++)
            {
                double w = i == 0 || i == n ? 1 : (i % 2 == 1 ? 4 : 2);
                sum += w * EvaluateDerivative(fromParameter + i * h, 1).Length;
            }
            return Math.Abs(sum * h / 3);
        }
        /// <summary>
        /// The tolerance argument is ignored in this stub, so the length always comes from the
        /// fixed 256-step Simpson sum or an exact override, whereas in AutoCAD this tolerance sets
        /// the accuracy of the computed length.
        /// </summary>
        public double GetLength(double fromParameter, double toParameter, double tolerance) => GetLength(fromParameter, toParameter);

        /// <summary>Intersections with another curve (numerical for general curves).</summary>
        public virtual Point3d[] IntersectWith(Curve3d other) => IntersectWith(other, Tolerance.Global);
        public virtual Point3d[] IntersectWith(Curve3d other, Tolerance tolerance)
        {
            var result = new List<Point3d>();
            var interval = GetInterval();
            double lo = interval.IsBoundedBelow ? interval.LowerBound : -1e6;
            double hi = interval.IsBoundedAbove ? interval.UpperBound : 1e6;
            const int n = 256;
            for (int i = 0; i < n; i++)
            {
                double a = lo + (hi - lo) * i / n, b = lo + (hi - lo) * (i + 1) / n;
                // Refine the distance minimum inside the sample span.
                for (int k = 0; k < 60; k++)
                {
                    double m1 = a + (b - a) / 3, m2 = b - (b - a) / 3;
                    var p1 = EvaluatePoint(m1); var p2 = EvaluatePoint(m2);
                    if (other.GetDistanceTo(p1) < other.GetDistanceTo(p2)) b = m2; else a = m1;
                }
                var p = EvaluatePoint((a + b) / 2);
                if (other.GetDistanceTo(p) <= Math.Max(tolerance.EqualPoint, 1e-8) && !result.Exists(q => q.IsEqualTo(p, new Tolerance(1e-9, 1e-6))))
                    result.Add(p);
            }
            return result.Count == 0 ? null : result.ToArray();
        }

        public virtual Point3d[] GetSamplePoints(int numberOfSamples)
        {
            var interval = GetInterval();
            var points = new Point3d[numberOfSamples];
            for (int i = 0; i < numberOfSamples; i++)
                points[i] = EvaluatePoint(interval.LowerBound + interval.Length * i / Math.Max(1, numberOfSamples - 1));
            return points;
        }
    }

    public abstract class LinearEntity3d : Curve3d
    {
        protected Point3d _point;
        protected Vector3d _direction; // the full vector: for a segment, start to end

        public Point3d PointOnLine => _point;
        public Vector3d Direction => _direction.GetNormal();

        public override Point3d EvaluatePoint(double parameter) => _point + _direction * parameter;
        public override Vector3d EvaluateDerivative(double parameter, int order) => order == 1 ? _direction : new Vector3d();
        public override double GetParameterOf(Point3d point)
        {
            double t = (point - _point).DotProduct(_direction) / _direction.LengthSqrd;
            var i = GetInterval();
            if (i.IsBoundedBelow && t < i.LowerBound) t = i.LowerBound;
            if (i.IsBoundedAbove && t > i.UpperBound) t = i.UpperBound;
            return t;
        }
        public override double GetLength(double fromParameter, double toParameter) => Math.Abs(toParameter - fromParameter) * _direction.Length;

        public bool IsParallelTo(LinearEntity3d other) => IsParallelTo(other, Tolerance.Global);
        public bool IsParallelTo(LinearEntity3d other, Tolerance tolerance) => _direction.IsParallelTo(other._direction, tolerance);
        public bool IsPerpendicularTo(LinearEntity3d other) => _direction.IsPerpendicularTo(other._direction);
        public bool IsColinearTo(LinearEntity3d other) => IsColinearTo(other, Tolerance.Global);
        public bool IsColinearTo(LinearEntity3d other, Tolerance tolerance)
        {
            if (!IsParallelTo(other, tolerance))
                return false;
            var v = other._point - _point;
            return v.CrossProduct(Direction).Length <= tolerance.EqualPoint;
        }

        public Plane GetPerpendicularPlane(Point3d point) => new Plane(point, Direction);

        /// <summary>Parameters of the mutually nearest points of two lines, clamped to their intervals.</summary>
        internal static void ClosestParameters(LinearEntity3d a, LinearEntity3d b, out double t1, out double t2)
        {
            var d1 = a._direction; var d2 = b._direction; var r = a._point - b._point;
            double aa = d1.DotProduct(d1), bb = d1.DotProduct(d2), cc = d2.DotProduct(d2), dd = d1.DotProduct(r), ee = d2.DotProduct(r);
            double den = aa * cc - bb * bb;
            if (Math.Abs(den) <= 1e-24 * aa * cc)
            {
                t1 = a.GetInterval().IsBoundedBelow ? a.GetInterval().LowerBound : 0;
                t2 = b.GetParameterOf(a.EvaluatePoint(t1));
            }
            else
            {
                t1 = (bb * ee - cc * dd) / den;
                t2 = (aa * ee - bb * dd) / den;
            }
            // Clamp and re-project for bounded entities.
            var i1 = a.GetInterval(); var i2 = b.GetInterval();
            for (int k = 0; k < 4; k++)
            {
                double c1 = Clamp(t1, i1), c2 = Clamp(t2, i2);
                if (c1 == t1 && c2 == t2) break;
                if (c1 != t1) { t1 = c1; t2 = b.GetParameterOf(a.EvaluatePoint(t1)); }
                else { t2 = c2; t1 = a.GetParameterOf(b.EvaluatePoint(t2)); }
            }
        }

        private static double Clamp(double t, Interval i)
        {
            if (i.IsBoundedBelow && t < i.LowerBound) return i.LowerBound;
            if (i.IsBoundedAbove && t > i.UpperBound) return i.UpperBound;
            return t;
        }

        public override Point3d[] IntersectWith(Curve3d other, Tolerance tolerance)
        {
            if (other is LinearEntity3d line)
            {
                ClosestParameters(this, line, out double t1, out double t2);
                var p1 = EvaluatePoint(t1); var p2 = line.EvaluatePoint(t2);
                if (IsParallelTo(line, tolerance))
                    return null; // parallel or overlapping lines have no single point
                return p1.DistanceTo(p2) <= tolerance.EqualPoint ? new[] { p1 } : null;
            }
            if (other is CircularArc3d arc)
                return arc.IntersectWith(this, tolerance);
            return base.IntersectWith(other, tolerance);
        }

        /// <summary>Intersection of the projections of both lines on a plane, along the direction.</summary>
        /// <summary>The point where the line meets the plane, or null.</summary>
        public Point3d[] IntersectWith(PlanarEntity plane) => IntersectWith(plane, Tolerance.Global);
        public Point3d[] IntersectWith(PlanarEntity plane, Tolerance tolerance)
        {
            var p = plane.IntersectWith(this, tolerance);
            return p.HasValue ? new[] { p.Value } : null;
        }

        /// <summary>Where the lines cross when seen along the direction: [0] on this line, [1] on the other.</summary>
        public Point3d[] ProjectedIntersectWith(LinearEntity3d other, Vector3d projectionDirection)
        {
            var plane = new Plane(Point3d.Origin, projectionDirection);
            var m = Matrix3d.Projection(plane, projectionDirection);
            var a = new Line3d(m * _point, m * _direction);
            var b = new Line3d(m * other._point, m * other._direction);
            var hits = a.IntersectWith(b);
            if (hits == null)
                return null;
            double t1 = GetParameterOfProjected(this, hits[0], projectionDirection);
            double t2 = GetParameterOfProjected(other, hits[0], projectionDirection);
            return new[] { EvaluatePoint(t1), other.EvaluatePoint(t2) };
        }

        private static double GetParameterOfProjected(LinearEntity3d line, Point3d projected, Vector3d dir)
        {
            var n = line._direction.CrossProduct(dir);
            var inPlane = dir.CrossProduct(n);
            double d = line._direction.DotProduct(inPlane);
            return Math.Abs(d) < 1e-300 ? 0 : (projected - line._point).DotProduct(inPlane) / d;
        }

        public override Entity3d TransformBy(Matrix3d transform)
        {
            var end = transform * (_point + _direction);
            _point = transform * _point;
            _direction = end - _point;
            return this;
        }
    }

    public class Line3d : LinearEntity3d
    {
        public Line3d() { _direction = Vector3d.XAxis; }
        public Line3d(Point3d point, Vector3d vector) { _point = point; _direction = vector.GetNormal(); }
        public Line3d(Point3d point1, Point3d point2) { _point = point1; _direction = (point2 - point1).GetNormal(); }
        public void Set(Point3d point, Vector3d vector) { _point = point; _direction = vector.GetNormal(); }
        public override Interval GetInterval() => new Interval(double.NegativeInfinity, double.PositiveInfinity, 0);
        public override bool IsOn(Point3d point, Tolerance tolerance) => (point - _point).CrossProduct(Direction).Length <= tolerance.EqualPoint;
    }

    public class Ray3d : LinearEntity3d
    {
        public Ray3d() { _direction = Vector3d.XAxis; }
        public Ray3d(Point3d point, Vector3d vector) { _point = point; _direction = vector.GetNormal(); }
        public Ray3d(Point3d point1, Point3d point2) { _point = point1; _direction = (point2 - point1).GetNormal(); }
        public override Interval GetInterval() => new Interval(0, double.PositiveInfinity, 0);
    }

    public class LineSegment3d : LinearEntity3d
    {
        public LineSegment3d() { _direction = Vector3d.XAxis; }
        public LineSegment3d(Point3d start, Point3d end) { _point = start; _direction = end - start; }
        public LineSegment3d(Point3d point, Vector3d vector) { _point = point; _direction = vector; }
        public void Set(Point3d start, Point3d end) { _point = start; _direction = end - start; }
        public override Interval GetInterval() => new Interval(0, 1, 0);
        public override Point3d StartPoint => _point;
        public override Point3d EndPoint => _point + _direction;
        public Point3d MidPoint => _point + _direction * 0.5;
        public double Length => _direction.Length;
        public override bool IsClosed(Tolerance tolerance) => false;
    }

    public class CircularArc3d : Curve3d
    {
        private Point3d _center;
        private Vector3d _normal, _reference;
        private double _radius, _startAngle, _endAngle;

        public CircularArc3d() : this(Point3d.Origin, Vector3d.ZAxis, 1) { }
        public CircularArc3d(Point3d center, Vector3d normal, double radius) : this(center, normal, normal.GetPerpendicularVector(), radius, 0, 2 * Math.PI) { }
        public CircularArc3d(Point3d center, Vector3d normal, Vector3d referenceVector, double radius, double startAngle, double endAngle)
        {
            _center = center;
            _normal = normal.GetNormal();
            _reference = referenceVector.OrthoProjectTo(_normal).GetNormal();
            _radius = radius;
            _startAngle = startAngle;
            _endAngle = endAngle;
        }
        /// <summary>The arc through three points.</summary>
        public CircularArc3d(Point3d start, Point3d middle, Point3d end)
        {
            var n = (middle - start).CrossProduct(end - start);
            if (n.IsZeroLength())
                throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "Collinear points.");
            _normal = n.GetNormal();
            var a = start - end; var b = middle - end;
            var axb = a.CrossProduct(b);
            var c = (b * a.LengthSqrd - a * b.LengthSqrd).CrossProduct(axb) / (2 * axb.LengthSqrd);
            _center = end + c;
            _radius = c.Length;
            _reference = (start - _center).GetNormal();
            _startAngle = 0;
            _endAngle = AngleOf(end);
        }

        public Point3d Center => _center;
        public Vector3d Normal => _normal;
        public double Radius => _radius;
        public double StartAngle => _startAngle;
        public double EndAngle => _endAngle;
        public Vector3d ReferenceVector => _reference;

        private Vector3d YRef => _normal.CrossProduct(_reference);

        /// <summary>Angle of a point about the centre from the reference vector, in [0, 2pi).</summary>
        internal double AngleOf(Point3d p)
        {
            var v = p - _center;
            double a = Math.Atan2(v.DotProduct(YRef), v.DotProduct(_reference));
            return a < 0 ? a + 2 * Math.PI : a;
        }

        public override Interval GetInterval() => new Interval(_startAngle, _endAngle, 0);
        public override Point3d EvaluatePoint(double parameter) =>
            _center + _reference * (_radius * Math.Cos(parameter)) + YRef * (_radius * Math.Sin(parameter));
        public override Vector3d EvaluateDerivative(double parameter, int order) =>
            order == 1
                ? _reference * (-_radius * Math.Sin(parameter)) + YRef * (_radius * Math.Cos(parameter))
                : _reference * (-_radius * Math.Cos(parameter)) + YRef * (-_radius * Math.Sin(parameter));
        public override double GetLength(double fromParameter, double toParameter) => Math.Abs(toParameter - fromParameter) * _radius;

        public override double GetParameterOf(Point3d point)
        {
            double a = AngleOf(point);
            while (a < _startAngle) a += 2 * Math.PI;
            if (a <= _endAngle)
                return a;
            // Outside the sweep: the nearer end.
            double toEnd = a - _endAngle, toStart = _startAngle + 2 * Math.PI - a;
            return toEnd <= toStart ? _endAngle : _startAngle;
        }

        public override Point3d[] IntersectWith(Curve3d other, Tolerance tolerance)
        {
            if (other is LinearEntity3d line)
            {
                // Line against the arc's plane circle.
                var plane = new Plane(_center, _normal);
                var hits = new List<Point3d>();
                double dn = line.Direction.DotProduct(_normal);
                if (Math.Abs(dn) > tolerance.EqualVector)
                {
                    var p = plane.IntersectWith(new Line3d(line.PointOnLine, line.Direction));
                    if (p.HasValue && Math.Abs(p.Value.DistanceTo(_center) - _radius) <= tolerance.EqualPoint)
                        hits.Add(p.Value);
                }
                else if (plane.IsOn(line.PointOnLine, tolerance))
                {
                    var d = line.Direction;
                    var f = line.PointOnLine - _center;
                    double b = f.DotProduct(d), c = f.LengthSqrd - _radius * _radius, disc = b * b - c;
                    if (disc >= -tolerance.EqualPoint)
                    {
                        double sq = Math.Sqrt(Math.Max(0, disc));
                        hits.Add(line.PointOnLine + d * (-b - sq));
                        if (sq > tolerance.EqualPoint)
                            hits.Add(line.PointOnLine + d * (-b + sq));
                    }
                }
                hits.RemoveAll(h => !IsOn(h, tolerance) || !line.IsOn(h, tolerance));
                return hits.Count == 0 ? null : hits.ToArray();
            }
            return base.IntersectWith(other, tolerance);
        }

        public override Entity3d TransformBy(Matrix3d transform)
        {
            // The new plane comes from the transformed in-plane axes, which stay valid when the
            // transform flattens along the normal (a projection) or mirrors.
            var x = transform * _reference;
            var y = transform * YRef;
            var newCenter = transform * _center;
            _radius = x.Length * _radius;
            _center = newCenter;
            _normal = x.CrossProduct(y).GetNormal();
            _reference = x.GetNormal();
            return this;
        }
    }
}

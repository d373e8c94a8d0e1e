// Stand-in for AutoCAD: the stand-in's curve pieces (not an AutoCAD API). Every curve entity is a run
// of pieces (line segments, circular arcs, or a general parametric function) over its parameter range;
// the Curve methods are computed from them.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    internal abstract class Seg
    {
        /// <summary>Point at the local parameter t in [0, 1].</summary>
        public abstract Point3d At(double t);
        public abstract Vector3d D1(double t);
        public abstract Vector3d D2(double t);
        public abstract double Length { get; }
        public abstract double LengthTo(double t);
        public abstract double TAtLength(double s);
        /// <summary>Local parameter of the nearest point; beyond [0, 1] only when extended.</summary>
        public abstract double Closest(Point3d p, bool extendStart, bool extendEnd);
        /// <summary>The piece as a Ge curve (extended at an end when asked) for intersections.</summary>
        public abstract Curve3d Ge(bool extendStart, bool extendEnd);
        public abstract Seg Offset(double distance, Vector3d normal);
        public abstract Seg Sub(double t0, double t1);
        public abstract Seg Transform(Matrix3d m);
        public abstract Seg Reverse();
        public Point3d Start => At(0);
        public Point3d End => At(1);

        /// <summary>Local parameter of a Ge point found on Ge(), as a parameter of this piece.</summary>
        public virtual double LocalOf(Point3d p) => Closest(p, true, true);
    }

    internal sealed class LineSeg : Seg
    {
        public readonly Point3d A, B;
        public LineSeg(Point3d a, Point3d b) { A = a; B = b; }
        private Vector3d V => B - A;
        public override Point3d At(double t) => A + V * t;
        public override Vector3d D1(double t) => V;
        public override Vector3d D2(double t) => new Vector3d();
        public override double Length => V.Length;
        public override double LengthTo(double t) => V.Length * t;
        public override double TAtLength(double s) => Length == 0 ? 0 : s / Length;
        public override double Closest(Point3d p, bool extendStart, bool extendEnd)
        {
            double l2 = V.LengthSqrd;
            double t = l2 == 0 ? 0 : (p - A).DotProduct(V) / l2;
            if (t < 0 && !extendStart) t = 0;
            if (t > 1 && !extendEnd) t = 1;
            return t;
        }
        public override Curve3d Ge(bool extendStart, bool extendEnd)
        {
            if (extendStart && extendEnd) return new Line3d(A, B);
            if (extendStart) return new Ray3d(B, A);
            if (extendEnd) return new Ray3d(A, B);
            return new LineSegment3d(A, B);
        }
        public override Seg Offset(double d, Vector3d normal)
        {
            var right = V.CrossProduct(normal).GetNormal() * d;
            return new LineSeg(A + right, B + right);
        }
        public override Seg Sub(double t0, double t1) => new LineSeg(At(t0), At(t1));
        public override Seg Transform(Matrix3d m) => new LineSeg(m * A, m * B);
        public override Seg Reverse() => new LineSeg(B, A);
    }

    internal sealed class ArcSeg : Seg
    {
        public readonly Point3d C;
        public readonly double R, A0, Sweep; // sweep > 0: counter-clockwise about N
        public readonly Vector3d N, X;
        private Vector3d Y => N.CrossProduct(X);

        public ArcSeg(Point3d center, double radius, Vector3d normal, Vector3d xAxis, double startAngle, double sweep)
        {
            C = center; R = radius; N = normal.GetNormal(); X = xAxis.GetNormal(); A0 = startAngle; Sweep = sweep;
        }

        /// <summary>The polyline arc from a to b with the given bulge, in the plane of the normal.</summary>
        public static Seg FromBulge(Point3d a, Point3d b, double bulge, Vector3d normal)
        {
            var chord = b - a;
            double d = chord.Length;
            if (bulge == 0 || d == 0)
                return new LineSeg(a, b);
            double sweep = 4 * Math.Atan(bulge);
            double radius = d * (1 + bulge * bulge) / (4 * Math.Abs(bulge));
            var n = normal.GetNormal();
            var left = n.CrossProduct(chord).GetNormal();
            var mid = a + chord * 0.5;
            var center = mid + left * (d / 2 * (1 - bulge * bulge) / (2 * bulge));
            var x = (a - center).GetNormal();
            return new ArcSeg(center, radius, n, x, 0, sweep);
        }

        public double Bulge => Math.Tan(Sweep / 4);

        public override Point3d At(double t)
        {
            double a = A0 + Sweep * t;
            return C + X * (R * Math.Cos(a)) + Y * (R * Math.Sin(a));
        }
        public override Vector3d D1(double t)
        {
            double a = A0 + Sweep * t;
            return (X * (-R * Math.Sin(a)) + Y * (R * Math.Cos(a))) * Sweep;
        }
        public override Vector3d D2(double t)
        {
            double a = A0 + Sweep * t;
            return (X * (-R * Math.Cos(a)) + Y * (-R * Math.Sin(a))) * (Sweep * Sweep);
        }
        public override double Length => Math.Abs(Sweep) * R;
        public override double LengthTo(double t) => Math.Abs(Sweep) * R * t;
        public override double TAtLength(double s) => Length == 0 ? 0 : s / Length;

        internal double AngleOf(Point3d p)
        {
            var v = p - C;
            return Math.Atan2(v.DotProduct(Y), v.DotProduct(X));
        }

        public override double Closest(Point3d p, bool extendStart, bool extendEnd)
        {
            if (Sweep == 0)
                return 0;
            double a = AngleOf(p) - A0;
            // Local parameter of the angle, taken in the sweep's turning sense, in [0, 2pi/|sweep|).
            double turn = Math.Sign(Sweep) * a;
            turn = ((turn % (2 * Math.PI)) + 2 * Math.PI) % (2 * Math.PI);
            double t = turn / Math.Abs(Sweep);
            if (t <= 1)
                return t;
            if (extendStart || extendEnd)
            {
                // On the full circle: the nearer side of the gap.
                double back = t - 2 * Math.PI / Math.Abs(Sweep);
                if (extendStart && extendEnd) return (t - 1) < -back ? t : back;
                return extendEnd ? t : back;
            }
            double overEnd = (t - 1) * Math.Abs(Sweep);
            double beforeStart = 2 * Math.PI - t * Math.Abs(Sweep);
            return overEnd <= beforeStart ? 1 : 0;
        }

        public override double LocalOf(Point3d p) => Closest(p, false, false);

        public override Curve3d Ge(bool extendStart, bool extendEnd)
        {
            var n = Sweep >= 0 ? N : -N;
            var start = At(0) - C;
            if (extendStart || extendEnd)
                return new CircularArc3d(C, n, start, R, 0, 2 * Math.PI);
            return new CircularArc3d(C, n, start, R, 0, Math.Abs(Sweep));
        }

        public override Seg Offset(double d, Vector3d normal)
        {
            // Right of the travel direction: outward for a counter-clockwise arc.
            double sign = Sweep >= 0 ? 1 : -1;
            if (normal.DotProduct(N) < 0) sign = -sign;
            double r = R + sign * d;
            if (r <= 0)
                return null;
            return new ArcSeg(C, r, N, X, A0, Sweep);
        }
        public override Seg Sub(double t0, double t1) => new ArcSeg(C, R, N, X, A0 + Sweep * t0, Sweep * (t1 - t0));
        public override Seg Transform(Matrix3d m)
        {
            var c = m * C;
            var p0 = m * At(0);
            var px = m * (C + X * R);
            var py = m * (C + Y * R);
            var x = px - c; var y = py - c;
            var n = x.CrossProduct(y).GetNormal();
            var r = x.Length;
            var xn = (p0 - c).GetNormal();
            return new ArcSeg(c, r, n, xn, 0, Sweep);
        }
        public override Seg Reverse() => new ArcSeg(C, R, N, X, A0 + Sweep, -Sweep);
    }

    /// <summary>A general parametric piece over [p0, p1] of a function (numerical lengths and projections).</summary>
    internal sealed class FuncSeg : Seg
    {
        private readonly Func<double, Point3d> _f;
        private readonly double _p0, _p1;
        private double[] _lengths;
        private const int Samples = 256;

        public FuncSeg(Func<double, Point3d> f, double p0, double p1) { _f = f; _p0 = p0; _p1 = p1; }

        private double P(double t) => _p0 + (_p1 - _p0) * t;
        public override Point3d At(double t) => _f(P(t));
        public override Vector3d D1(double t)
        {
            const double h = 1e-6;
            return (At(t + h) - At(t - h)) / (2 * h);
        }
        public override Vector3d D2(double t)
        {
            const double h = 1e-4;
            return ((At(t + h) - At(t)) - (At(t) - At(t - h))) / (h * h);
        }
        private double[] Lengths()
        {
            if (_lengths != null) return _lengths;
            var l = new double[Samples + 1];
            var prev = At(0);
            for (int i = 1; i <= Samples; i++)
            {
                var p = At((double)i / Samples);
                l[i] = l[i - 1] + p.DistanceTo(prev);
                prev = p;
            }
            return _lengths = l;
        }
        public override double Length => Lengths()[Samples];
        public override double LengthTo(double t)
        {
            var l = Lengths();
            double x = Math.Max(0, Math.Min(1, t)) * Samples;
            int i = Math.Min(Samples - 1, (int)x);
            return l[i] + (l[i + 1] - l[i]) * (x - i);
        }
        public override double TAtLength(double s)
        {
            var l = Lengths();
            for (int i = 0; i < Samples; i++)
                if (s <= l[i + 1])
                    return (i + (l[i + 1] > l[i] ? (s - l[i]) / (l[i + 1] - l[i]) : 0)) / Samples;
            return 1;
        }
        public override double Closest(Point3d p, bool extendStart, bool extendEnd)
        {
            double best = 0, bestD = double.MaxValue;
            for (int i = 0; i <= Samples; i++)
            {
                double t = (double)i / Samples;
                double d = At(t).DistanceTo(p);
                if (d < bestD) { bestD = d; best = t; }
            }
            double step = 1.0 / Samples;
            while (step > 1e-13)
            {
                double a = Math.Max(0, best - step), b = Math.Min(1, best + step);
                double da = At(a).DistanceTo(p), db = At(b).DistanceTo(p);
                if (da < bestD) { bestD = da; best = a; }
                else if (db < bestD) { bestD = db; best = b; }
                else step /= 2;
            }
            return best;
        }
        public override Curve3d Ge(bool extendStart, bool extendEnd) => new SegCurve3d(this);
        public override Seg Offset(double d, Vector3d normal)
        {
            Point3d F(double p)
            {
                double t = (p - _p0) / (_p1 - _p0);
                var right = D1(t).CrossProduct(normal).GetNormal();
                return At(t) + right * d;
            }
            return new FuncSeg(F, _p0, _p1);
        }
        public override Seg Sub(double t0, double t1) => new FuncSeg(_f, P(t0), P(t1));
        public override Seg Transform(Matrix3d m) => new FuncSeg(p => m * _f(p), _p0, _p1);
        public override Seg Reverse() => new FuncSeg(p => _f(_p0 + _p1 - p), _p0, _p1);
    }

    /// <summary>A piece seen as a Ge curve over [0, 1].</summary>
    internal sealed class SegCurve3d : Curve3d
    {
        private Seg _seg;
        public SegCurve3d(Seg seg) { _seg = seg; }
        public override Point3d EvaluatePoint(double parameter) => _seg.At(parameter);
        public override Vector3d EvaluateDerivative(double parameter, int order) => order == 1 ? _seg.D1(parameter) : _seg.D2(parameter);
        public override Interval GetInterval() => new Interval(0, 1, 0);
        public override double GetParameterOf(Point3d point) => _seg.Closest(point, false, false);
        public override Entity3d TransformBy(Matrix3d transform) { _seg = _seg.Transform(transform); return this; }
    }

    /// <summary>A Ge curve of a function over [lower, upper].</summary>
    internal sealed class FuncCurve3d : Curve3d
    {
        private readonly Func<double, Point3d> _f;
        private readonly double _lower, _upper;
        public FuncCurve3d(Func<double, Point3d> f, double lower, double upper) { _f = f; _lower = lower; _upper = upper; }
        public override Point3d EvaluatePoint(double parameter) => _f(parameter);
        public override Interval GetInterval() => new Interval(_lower, _upper, 0);
        /// <summary>
        /// Transforming this curve always throws NotSupportedException in this stub, whereas
        /// AutoCAD's Entity3d.TransformBy transforms the curve in place and returns it.
        /// </summary>
        public override Entity3d TransformBy(Matrix3d transform) => throw new NotSupportedException();
    }

    /// <summary>Intersections of pieces (exact for lines and arcs; numerical otherwise).</summary>
    internal static class SegIntersect
    {
        public static IEnumerable<Point3d> Of(Curve3d a, Curve3d b)
        {
            var tol = new Tolerance(1e-10, 1e-9);
            Point3d[] hits;
            if (a is CircularArc3d ca && b is CircularArc3d cb)
                hits = ArcArc(ca, cb, tol);
            else if (b is LinearEntity3d && !(a is LinearEntity3d))
                hits = b.IntersectWith(a, tol);
            else
                hits = a.IntersectWith(b, tol);
            return hits ?? new Point3d[0];
        }

        private static Point3d[] ArcArc(CircularArc3d a, CircularArc3d b, Tolerance tol)
        {
            var result = new List<Point3d>();
            bool coplanar = a.Normal.IsParallelTo(b.Normal, tol) && Math.Abs((b.Center - a.Center).DotProduct(a.Normal)) <= tol.EqualPoint;
            if (coplanar)
            {
                var d = b.Center - a.Center;
                double dist = d.Length;
                if (dist <= tol.EqualPoint || dist > a.Radius + b.Radius + tol.EqualPoint || dist < Math.Abs(a.Radius - b.Radius) - tol.EqualPoint)
                    return null;
                double x = (dist * dist + a.Radius * a.Radius - b.Radius * b.Radius) / (2 * dist);
                double h2 = a.Radius * a.Radius - x * x;
                double h = h2 > 0 ? Math.Sqrt(h2) : 0;
                var u = d / dist;
                var v = a.Normal.CrossProduct(u).GetNormal();
                var m = a.Center + u * x;
                result.Add(m + v * h);
                if (h > tol.EqualPoint)
                    result.Add(m - v * h);
            }
            else
            {
                // Each circle meets the other's plane in at most two points.
                var plane = new Plane(b.Center, b.Normal);
                var line = plane.IntersectWith(new Plane(a.Center, a.Normal));
                if (line == null)
                    return null;
                var onA = a.IntersectWith(line, tol);
                if (onA != null)
                    foreach (var p in onA)
                        if (Math.Abs(p.DistanceTo(b.Center) - b.Radius) <= tol.EqualPoint)
                            result.Add(p);
            }
            result.RemoveAll(p => !a.IsOn(p, new Tolerance(1e-9, 1e-7)) || !b.IsOn(p, new Tolerance(1e-9, 1e-7)));
            return result.Count == 0 ? null : result.ToArray();
        }
    }
}

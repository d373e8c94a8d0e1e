// Stand-in for AutoCAD: the curve entities (Line, Arc, Circle, Ellipse, Ray, Xline) with real geometry.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    internal static class SegTools
    {
        /// <summary>Joins neighbouring arc pieces of one circle into one piece.</summary>
        public static List<Seg> MergeArcs(List<Seg> segs)
        {
            var result = new List<Seg>();
            foreach (var s in segs)
            {
                if (result.Count > 0 && result[result.Count - 1] is ArcSeg a && s is ArcSeg b
                    && a.C.IsEqualTo(b.C) && Math.Abs(a.R - b.R) < 1e-9 * Math.Max(1, a.R)
                    && a.N.IsCodirectionalTo(b.N) == (Math.Sign(a.Sweep) == Math.Sign(b.Sweep)) && a.End.IsEqualTo(b.Start))
                {
                    var n = a.N;
                    double sweepB = a.N.IsCodirectionalTo(b.N) ? b.Sweep : -b.Sweep;
                    result[result.Count - 1] = new ArcSeg(a.C, a.R, a.N, a.X, a.A0, a.Sweep + sweepB);
                }
                else if (result.Count > 0 && result[result.Count - 1] is LineSeg la && s is LineSeg lb
                    && la.B.IsEqualTo(lb.A) && (la.B - la.A).IsCodirectionalTo(lb.B - lb.A))
                    result[result.Count - 1] = new LineSeg(la.A, lb.B);
                else
                    result.Add(s);
            }
            return result;
        }

        /// <summary>Angle of a point about a centre in the coordinate system of the normal (arbitrary axis rule).</summary>
        public static double OcsAngle(Point3d center, Vector3d normal, Point3d p)
        {
            var x = normal.GetPerpendicularVector();
            var y = normal.GetNormal().CrossProduct(x);
            var v = p - center;
            double a = Math.Atan2(v.DotProduct(y), v.DotProduct(x));
            return a < 0 ? a + 2 * Math.PI : a;
        }

        public static double Normalize(double angle)
        {
            angle %= 2 * Math.PI;
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }
    }

    public class Line : Curve
    {
        internal Point3d _start, _end;
        internal Vector3d _normal = Vector3d.ZAxis;
        internal double _thickness;

        public Line() { }
        public Line(Point3d pointer1, Point3d pointer2) { _start = pointer1; _end = pointer2; }

        public override Point3d StartPoint { get => _start; set { AssertWriteEnabled(); _start = value; } }
        public override Point3d EndPoint { get => _end; set { AssertWriteEnabled(); _end = value; } }
        public Vector3d Normal { get => _normal; set { AssertWriteEnabled(); _normal = value.GetNormal(); } }
        public double Thickness { get => _thickness; set { AssertWriteEnabled(); _thickness = value; } }
        public Vector3d Delta => _end - _start;
        public double Length => _start.DistanceTo(_end);
        /// <summary>Angle of the line in its plane, from the X axis of the normal's coordinate system.</summary>
        public double Angle => SegTools.OcsAngle(Point3d.Origin, _normal, Point3d.Origin + (_end - _start));
        public override bool Closed => false;
        internal override Vector3d DefaultNormal => _normal;

        internal override List<Piece> Pieces() => new List<Piece> { new Piece(new LineSeg(_start, _end), 0, Length) };

        internal override Curve FromSegs(List<Seg> segs)
        {
            var merged = SegTools.MergeArcs(segs);
            return new Line(merged[0].Start, merged[merged.Count - 1].End) { _normal = _normal };
        }

        internal override void ApplyTransform(Matrix3d m)
        {
            _start = m * _start;
            _end = m * _end;
            var n = m * _normal;
            _normal = n.IsZeroLength() ? _normal : n.GetNormal();
        }

        public override void Extend(double newParameter)
        {
            AssertWriteEnabled();
            var dir = (_end - _start).GetNormal();
            if (newParameter < 0) _start = _start + dir * newParameter;
            else _end = _start + dir * newParameter;
        }

        public override void Extend(bool extendStart, Point3d toPoint)
        {
            AssertWriteEnabled();
            var seg = new LineSeg(_start, _end);
            var p = seg.At(seg.Closest(toPoint, true, true));
            if (extendStart) _start = p; else _end = p;
        }

        public override void ReverseCurve()
        {
            AssertWriteEnabled();
            var s = _start; _start = _end; _end = s;
        }

        public override Curve3d GetGeCurve() => new LineSegment3d(_start, _end);

        /// <summary>Joins a collinear line that touches or overlaps this one.</summary>
        public override void JoinEntity(Entity secondaryEntity)
        {
            AssertWriteEnabled();
            if (!(secondaryEntity is Line other))
                throw new Runtime.Exception(ErrorStatus.NotApplicable);
            var line = new Line3d(_start, _end);
            if (!line.IsOn(other._start) || !line.IsOn(other._end))
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "The lines are not collinear.");
            var dir = _end - _start;
            double Param(Point3d p) => (p - _start).DotProduct(dir) / dir.LengthSqrd;
            double a = Param(other._start), b = Param(other._end);
            double lo = Math.Min(a, b), hi = Math.Max(a, b);
            if (hi < -1e-9 || lo > 1 + 1e-9)
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "The lines do not touch.");
            var s = _start;
            if (lo < 0) _start = s + dir * lo;
            if (hi > 1) _end = s + dir * hi;
        }
    }

    public class Arc : Curve
    {
        internal Point3d _center;
        internal double _radius = 1, _startAngle, _endAngle = Math.PI, _thickness;
        internal Vector3d _normal = Vector3d.ZAxis;

        public Arc() { }
        public Arc(Point3d center, double radius, double startAngle, double endAngle) : this(center, Vector3d.ZAxis, radius, startAngle, endAngle) { }
        public Arc(Point3d center, Vector3d normal, double radius, double startAngle, double endAngle)
        {
            _center = center; _normal = normal.GetNormal(); _radius = radius;
            _startAngle = SegTools.Normalize(startAngle); _endAngle = SegTools.Normalize(endAngle);
        }

        public Point3d Center { get => _center; set { AssertWriteEnabled(); _center = value; } }
        public double Radius { get => _radius; set { AssertWriteEnabled(); _radius = value; } }
        public Vector3d Normal { get => _normal; set { AssertWriteEnabled(); _normal = value.GetNormal(); } }
        public double StartAngle { get => _startAngle; set { AssertWriteEnabled(); _startAngle = SegTools.Normalize(value); } }
        public double EndAngle { get => _endAngle; set { AssertWriteEnabled(); _endAngle = SegTools.Normalize(value); } }
        public double Thickness { get => _thickness; set { AssertWriteEnabled(); _thickness = value; } }
        public double TotalAngle { get { double s = _endAngle - _startAngle; return s <= 0 ? s + 2 * Math.PI : s; } }
        public double Length => TotalAngle * _radius;
        public override bool Closed => false;
        internal override Vector3d DefaultNormal => _normal;

        internal ArcSeg ToSeg() => new ArcSeg(_center, _radius, _normal, _normal.GetPerpendicularVector(), _startAngle, TotalAngle);

        internal override List<Piece> Pieces() => new List<Piece> { new Piece(ToSeg(), _startAngle, _startAngle + TotalAngle) };

        /// <summary>An arc (counter-clockwise about its normal) for an arc piece of either sense.</summary>
        internal static Arc FromArcSeg(ArcSeg s)
        {
            var normal = s.Sweep >= 0 ? s.N : -s.N;
            var start = s.Start;
            double a0 = SegTools.OcsAngle(s.C, normal, start);
            return new Arc(s.C, normal, s.R, a0, a0 + Math.Abs(s.Sweep));
        }

        internal override Curve FromSegs(List<Seg> segs)
        {
            var merged = SegTools.MergeArcs(segs);
            if (merged.Count == 1 && merged[0] is ArcSeg a)
                return FromArcSeg(a);
            throw new Runtime.Exception(ErrorStatus.NotApplicable);
        }

        internal override void ApplyTransform(Matrix3d m)
        {
            if (!m.IsUniscaledOrtho())
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "eCannotScaleNonUniformly");
            var s = (ArcSeg)ToSeg().Transform(m);
            var arc = FromArcSeg(s);
            _center = arc._center; _normal = arc._normal; _radius = arc._radius; _startAngle = arc._startAngle; _endAngle = arc._endAngle;
        }

        public override void Extend(double newParameter)
        {
            AssertWriteEnabled();
            if (newParameter < _startAngle) _startAngle = SegTools.Normalize(newParameter);
            else _endAngle = SegTools.Normalize(newParameter);
        }

        public override void Extend(bool extendStart, Point3d toPoint)
        {
            AssertWriteEnabled();
            double a = SegTools.OcsAngle(_center, _normal, toPoint);
            if (extendStart) _startAngle = a; else _endAngle = a;
        }

        public override void ReverseCurve()
        {
            AssertWriteEnabled();
            var end = EndPoint;
            double sweep = TotalAngle;
            _normal = -_normal;
            _startAngle = SegTools.OcsAngle(_center, _normal, end);
            _endAngle = SegTools.Normalize(_startAngle + sweep);
        }

        public override Curve3d GetGeCurve() => new CircularArc3d(_center, _normal, _normal.GetPerpendicularVector(), _radius, _startAngle, _startAngle + TotalAngle);

        /// <summary>Joins an arc of the same circle that touches or overlaps this one.</summary>
        public override void JoinEntity(Entity secondaryEntity)
        {
            AssertWriteEnabled();
            if (!(secondaryEntity is Arc other) || !other._center.IsEqualTo(_center) || Math.Abs(other._radius - _radius) > 1e-9 * Math.Max(1, _radius))
                throw new Runtime.Exception(ErrorStatus.NotApplicable);
            var o = other._normal.IsCodirectionalTo(_normal) ? other : null;
            if (o == null)
                throw new Runtime.Exception(ErrorStatus.NotApplicable);
            if (EndPoint.IsEqualTo(o.StartPoint)) _endAngle = o._endAngle;
            else if (StartPoint.IsEqualTo(o.EndPoint)) _startAngle = o._startAngle;
            else throw new Runtime.Exception(ErrorStatus.NotApplicable, "The arcs do not touch.");
        }
    }

    public class Circle : Curve
    {
        internal Point3d _center;
        internal double _radius = 1, _thickness;
        internal Vector3d _normal = Vector3d.ZAxis;

        public Circle() { }
        public Circle(Point3d center, Vector3d normal, double radius) { _center = center; _normal = normal.GetNormal(); _radius = radius; }

        public Point3d Center { get => _center; set { AssertWriteEnabled(); _center = value; } }
        public double Radius { get => _radius; set { AssertWriteEnabled(); _radius = value; } }
        public double Diameter { get => 2 * _radius; set { AssertWriteEnabled(); _radius = value / 2; } }
        public Vector3d Normal { get => _normal; set { AssertWriteEnabled(); _normal = value.GetNormal(); } }
        public double Thickness { get => _thickness; set { AssertWriteEnabled(); _thickness = value; } }
        public double Circumference => 2 * Math.PI * _radius;
        public override bool Closed => true;
        public override double Area => Math.PI * _radius * _radius;
        internal override Vector3d DefaultNormal => _normal;

        internal override List<Piece> Pieces() =>
            new List<Piece> { new Piece(new ArcSeg(_center, _radius, _normal, _normal.GetPerpendicularVector(), 0, 2 * Math.PI), 0, 2 * Math.PI) };

        internal override Curve FromSegs(List<Seg> segs)
        {
            var merged = SegTools.MergeArcs(segs);
            if (merged.Count == 1 && merged[0] is ArcSeg a)
            {
                if (Math.Abs(Math.Abs(a.Sweep) - 2 * Math.PI) < 1e-12)
                    return new Circle(a.C, a.Sweep > 0 ? a.N : -a.N, a.R);
                return Arc.FromArcSeg(a);
            }
            throw new Runtime.Exception(ErrorStatus.NotApplicable);
        }

        internal override void ApplyTransform(Matrix3d m)
        {
            if (!m.IsUniscaledOrtho())
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "eCannotScaleNonUniformly");
            var p = m * (_center + _normal.GetPerpendicularVector() * _radius);
            _center = m * _center;
            _radius = p.DistanceTo(_center);
            var n = m * _normal;
            if (m.Determinant < 0) n = -n;
            _normal = n.GetNormal();
        }

        public override void ReverseCurve()
        {
            AssertWriteEnabled();
            _normal = -_normal;
        }

        public override Curve3d GetGeCurve() => new CircularArc3d(_center, _normal, _radius);
    }

    public class Ellipse : Curve
    {
        internal Point3d _center;
        internal Vector3d _normal = Vector3d.ZAxis, _majorAxis = Vector3d.XAxis;
        internal double _ratio = 1, _startParam, _endParam = 2 * Math.PI;

        public Ellipse() { }
        /// <summary>The ellipse between the two parameters (angles of the parametric form).</summary>
        public Ellipse(Point3d center, Vector3d unitNormal, Vector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
        {
            _center = center; _normal = unitNormal.GetNormal(); _majorAxis = majorAxis; _ratio = radiusRatio;
            _startParam = startAngle;
            _endParam = endAngle <= startAngle ? endAngle + 2 * Math.PI : endAngle;
        }

        public void Set(Point3d center, Vector3d unitNormal, Vector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
        {
            AssertWriteEnabled();
            _center = center; _normal = unitNormal.GetNormal(); _majorAxis = majorAxis; _ratio = radiusRatio;
            _startParam = startAngle;
            _endParam = endAngle <= startAngle ? endAngle + 2 * Math.PI : endAngle;
        }

        public Point3d Center { get => _center; set { AssertWriteEnabled(); _center = value; } }
        public Vector3d Normal => _normal;
        public Vector3d MajorAxis => _majorAxis;
        public Vector3d MinorAxis => _normal.CrossProduct(_majorAxis).GetNormal() * (_majorAxis.Length * _ratio);
        public double MajorRadius => _majorAxis.Length;
        public double MinorRadius => _majorAxis.Length * _ratio;
        public double RadiusRatio { get => _ratio; set { AssertWriteEnabled(); _ratio = value; } }
        public bool IsNull => _majorAxis.IsZeroLength();
        public override double StartParam => _startParam;
        public override double EndParam => _endParam;
        /// <summary>
        /// StartAngle and EndAngle return the same values as StartParam and EndParam in this stub.
        /// In AutoCAD, an ellipse's start and end angles are geometric angles from the major axis,
        /// so they differ from the parameters unless the radius ratio is 1.
        /// </summary>
        public double StartAngle => _startParam;
        public double EndAngle => _endParam;
        public override bool Closed => Math.Abs(_endParam - _startParam - 2 * Math.PI) < 1e-12;
        internal override Vector3d DefaultNormal => _normal;

        internal Point3d PointAt(double p) => _center + _majorAxis * Math.Cos(p) + MinorAxis * Math.Sin(p);

        internal override List<Piece> Pieces() => new List<Piece> { new Piece(new FuncSeg(PointAt, _startParam, _endParam), _startParam, _endParam) };

        internal override Curve FromSegs(List<Seg> segs) => DatabaseServices.Spline.FromPieces(segs);

        internal override Curve SubCurve(double p0, double p1)
        {
            var e = new Ellipse(_center, _normal, _majorAxis, _ratio, p0, p1);
            e.SetPropertiesFrom(this);
            return e;
        }

        internal override Curve WrapCurve(double fromParam, double toParam, List<Seg> segs) => SubCurve(fromParam, toParam + 2 * Math.PI);

        internal override void ApplyTransform(Matrix3d m)
        {
            var minor = MinorAxis;
            var c = m * _center;
            var major = m * _majorAxis;
            var newMinor = m * minor;
            _center = c;
            _majorAxis = major;
            _normal = major.CrossProduct(newMinor).GetNormal();
            _ratio = newMinor.Length / major.Length;
        }

        internal override Spline ToSpline()
        {
            // The unit circle's exact rational form, mapped by the ellipse's axes.
            var circle = new ArcSeg(Point3d.Origin, 1, Vector3d.ZAxis, Vector3d.XAxis, _startParam, _endParam - _startParam);
            var spline = DatabaseServices.Spline.FromPieces(new List<Seg> { circle });
            spline.ApplyTransform(Matrix3d.FromAxes(_center, _majorAxis, MinorAxis, _normal));
            spline.SetPropertiesFrom(this);
            return spline;
        }

        internal override bool KeepsKindUnder(Vector3d direction) => false;
    }

    public class Ray : Curve
    {
        internal Point3d _base;
        internal Vector3d _direction = Vector3d.XAxis;

        public Point3d BasePoint { get => _base; set { AssertWriteEnabled(); _base = value; } }
        public Vector3d UnitDir { get => _direction; set { AssertWriteEnabled(); _direction = value.GetNormal(); } }
        public Point3d SecondPoint { get => _base + _direction; set { AssertWriteEnabled(); _direction = (value - _base).GetNormal(); } }
        public override Point3d StartPoint { get => _base; set { AssertWriteEnabled(); _base = value; } }
        public override bool Closed => false;
        public override double StartParam => 0;
        public override double EndParam => 1e300;

        internal override List<Piece> Pieces() => new List<Piece> { new Piece(new LineSeg(_base, _base + _direction), 0, 1) };
        internal override Curve FromSegs(List<Seg> segs) => new Line(segs[0].Start, segs[segs.Count - 1].End);
        internal override IEnumerable<Curve3d> GePieces(bool extend) { yield return new Ray3d(_base, _direction); }
        internal override bool TryGetExtents(out Extents3d extents) { extents = new Extents3d(_base, _base); return false; }

        public override Point3d GetPointAtParameter(double value) => _base + _direction * value;
        public override Vector3d GetFirstDerivative(double value) => _direction;
        public override Vector3d GetSecondDerivative(double value) => new Vector3d();
        public override double GetDistanceAtParameter(double value) => value;
        public override double GetParameterAtDistance(double dist) => dist;
        public override double GetParameterAtPoint(Point3d point)
        {
            double t = (point - _base).DotProduct(_direction);
            if (t < -1e-9 || GetPointAtParameter(t).DistanceTo(point) > 1e-9 * Math.Max(1, Math.Abs(t)))
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "ePointNotOnEntity");
            return t;
        }

        internal override void ApplyTransform(Matrix3d m)
        {
            var p = m * (_base + _direction);
            _base = m * _base;
            _direction = (p - _base).GetNormal();
        }

        public override Curve3d GetGeCurve() => new Ray3d(_base, _direction);

        internal override double ClosestParameter(Point3d point, bool extend, out Point3d nearest)
        {
            double t = Math.Max(0, (point - _base).DotProduct(_direction));
            nearest = _base + _direction * t;
            return t;
        }
    }

    public class Xline : Curve
    {
        internal Point3d _base;
        internal Vector3d _direction = Vector3d.XAxis;

        public Point3d BasePoint { get => _base; set { AssertWriteEnabled(); _base = value; } }
        public Vector3d UnitDir { get => _direction; set { AssertWriteEnabled(); _direction = value.GetNormal(); } }
        public Point3d SecondPoint { get => _base + _direction; set { AssertWriteEnabled(); _direction = (value - _base).GetNormal(); } }
        public override bool Closed => false;
        public override double StartParam => -1e300;
        public override double EndParam => 1e300;
        public override Point3d StartPoint { get => _base; set => throw new Runtime.Exception(ErrorStatus.NotApplicable); }

        internal override List<Piece> Pieces() => new List<Piece> { new Piece(new LineSeg(_base, _base + _direction), 0, 1) };
        internal override Curve FromSegs(List<Seg> segs) => new Line(segs[0].Start, segs[segs.Count - 1].End);
        internal override IEnumerable<Curve3d> GePieces(bool extend) { yield return new Line3d(_base, _direction); }
        internal override bool TryGetExtents(out Extents3d extents) { extents = new Extents3d(_base, _base); return false; }

        public override Point3d GetPointAtParameter(double value) => _base + _direction * value;
        public override Vector3d GetFirstDerivative(double value) => _direction;
        public override Vector3d GetSecondDerivative(double value) => new Vector3d();
        public override double GetDistanceAtParameter(double value) => value;
        public override double GetParameterAtDistance(double dist) => dist;
        public override double GetParameterAtPoint(Point3d point)
        {
            double t = (point - _base).DotProduct(_direction);
            if (GetPointAtParameter(t).DistanceTo(point) > 1e-9 * Math.Max(1, Math.Abs(t)))
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "ePointNotOnEntity");
            return t;
        }

        internal override void ApplyTransform(Matrix3d m)
        {
            var p = m * (_base + _direction);
            _base = m * _base;
            _direction = (p - _base).GetNormal();
        }

        public override Curve3d GetGeCurve() => new Line3d(_base, _direction);

        internal override double ClosestParameter(Point3d point, bool extend, out Point3d nearest)
        {
            double t = (point - _base).DotProduct(_direction);
            nearest = _base + _direction * t;
            return t;
        }
    }
}

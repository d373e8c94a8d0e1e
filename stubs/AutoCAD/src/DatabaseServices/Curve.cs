// Stand-in for AutoCAD: Autodesk.AutoCAD.DatabaseServices.Curve, computed from the curve's pieces
// (see Segments.cs): points, derivatives, lengths, nearest points, splitting, offsets, areas.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    internal struct Piece
    {
        public Seg Seg;
        public double P0, P1;
        public Piece(Seg seg, double p0, double p1) { Seg = seg; P0 = p0; P1 = p1; }
        public double Span => P1 - P0;
    }

    public abstract class Curve : Entity
    {
        /// <summary>The curve as pieces in parameter order.</summary>
        internal abstract List<Piece> Pieces();

        /// <summary>A curve of this kind made of the given pieces (for split and offset results).</summary>
        internal abstract Curve FromSegs(List<Seg> segs);

        internal override IEnumerable<Curve3d> GePieces(bool extend)
        {
            var pieces = Pieces();
            bool closed = Closed;
            for (int i = 0; i < pieces.Count; i++)
                yield return pieces[i].Seg.Ge(extend && !closed && i == 0, extend && !closed && i == pieces.Count - 1);
        }

        internal override bool TryGetExtents(out Extents3d extents)
        {
            var points = new List<Point3d>();
            foreach (var piece in Pieces())
            {
                if (piece.Seg is ArcSeg arc)
                    points.AddRange(ArcExtremes(arc));
                else if (piece.Seg is LineSeg line)
                {
                    points.Add(line.A);
                    points.Add(line.B);
                }
                else
                    for (int i = 0; i <= 64; i++)
                        points.Add(piece.Seg.At(i / 64.0));
            }
            return ExtentsOf(points, out extents);
        }

        private static IEnumerable<Point3d> ArcExtremes(ArcSeg arc)
        {
            yield return arc.Start;
            yield return arc.End;
            var y = arc.N.CrossProduct(arc.X);
            for (int axis = 0; axis < 3; axis++)
            {
                double a = Math.Atan2(y[axis], arc.X[axis]);
                foreach (var angle in new[] { a, a + Math.PI })
                {
                    var p = arc.C + arc.X * (arc.R * Math.Cos(angle)) + y * (arc.R * Math.Sin(angle));
                    double t = arc.Closest(p, false, false);
                    if (arc.At(t).DistanceTo(p) < 1e-9 * Math.Max(1, arc.R))
                        yield return p;
                }
            }
        }

        // ---- parameters ----

        public virtual double StartParam => Pieces()[0].P0;
        public virtual double EndParam { get { var p = Pieces(); return p[p.Count - 1].P1; } }
        public virtual Point3d StartPoint
        {
            get => GetPointAtParameter(StartParam);
            set => throw new Runtime.Exception(ErrorStatus.NotApplicable);
        }
        public virtual Point3d EndPoint
        {
            get => GetPointAtParameter(EndParam);
            set => throw new Runtime.Exception(ErrorStatus.NotApplicable);
        }
        public virtual bool Closed
        {
            get => StartPoint.IsEqualTo(EndPoint);
            set => throw new Runtime.Exception(ErrorStatus.NotApplicable);
        }
        public virtual bool IsPeriodic => false;

        private const double ParamEps = 1e-9;

        private Piece Locate(double param, out double t)
        {
            var pieces = Pieces();
            double span = Math.Max(1, Math.Abs(EndParam - StartParam));
            if (param < pieces[0].P0 - ParamEps * span || param > pieces[pieces.Count - 1].P1 + ParamEps * span)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "Parameter " + param + " is off the curve.");
            foreach (var piece in pieces)
            {
                if (param <= piece.P1 + ParamEps * span)
                {
                    t = piece.Span == 0 ? 0 : Math.Max(0, Math.Min(1, (param - piece.P0) / piece.Span));
                    return piece;
                }
            }
            var last = pieces[pieces.Count - 1];
            t = 1;
            return last;
        }

        public virtual Point3d GetPointAtParameter(double value)
        {
            var piece = Locate(value, out double t);
            return piece.Seg.At(t);
        }

        public virtual Vector3d GetFirstDerivative(double value)
        {
            var piece = Locate(value, out double t);
            return piece.Span == 0 ? new Vector3d() : piece.Seg.D1(t) / piece.Span;
        }
        public Vector3d GetFirstDerivative(Point3d point) => GetFirstDerivative(GetParameterAtPoint(point));

        public virtual Vector3d GetSecondDerivative(double value)
        {
            var piece = Locate(value, out double t);
            return piece.Span == 0 ? new Vector3d() : piece.Seg.D2(t) / (piece.Span * piece.Span);
        }
        public Vector3d GetSecondDerivative(Point3d point) => GetSecondDerivative(GetParameterAtPoint(point));

        public virtual double GetDistanceAtParameter(double value)
        {
            double sum = 0;
            var pieces = Pieces();
            foreach (var piece in pieces)
            {
                if (value >= piece.P1)
                {
                    sum += piece.Seg.Length;
                    continue;
                }
                if (value > piece.P0)
                    sum += piece.Seg.LengthTo((value - piece.P0) / piece.Span);
                break;
            }
            Locate(value, out _);
            return sum;
        }

        public virtual double GetParameterAtDistance(double dist)
        {
            double acc = 0;
            var pieces = Pieces();
            foreach (var piece in pieces)
            {
                double len = piece.Seg.Length;
                if (dist <= acc + len + 1e-10 * Math.Max(1, len))
                    return piece.P0 + piece.Span * Math.Min(1, piece.Seg.TAtLength(Math.Max(0, dist - acc)));
                acc += len;
            }
            throw new Runtime.Exception(ErrorStatus.InvalidInput, "Distance " + dist + " is beyond the curve.");
        }

        public double GetDistAtPoint(Point3d point) => GetDistanceAtParameter(GetParameterAtPoint(point));
        public Point3d GetPointAtDist(double value) => GetPointAtParameter(GetParameterAtDistance(value));

        /// <summary>Parameter of the nearest point; throws eInvalidInput when the point is not on the curve.</summary>
        public virtual double GetParameterAtPoint(Point3d point)
        {
            double param = ClosestParameter(point, false, out var q);
            double size = 1;
            if (TryGetExtents(out var ext))
                size = Math.Max(1, ext.MinPoint.DistanceTo(ext.MaxPoint));
            if (q.DistanceTo(point) > Math.Max(Tolerance.Global.EqualPoint, 1e-9 * size))
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "ePointNotOnEntity");
            return param;
        }

        internal virtual double ClosestParameter(Point3d point, bool extend, out Point3d nearest)
        {
            var pieces = Pieces();
            bool closed = Closed;
            double bestParam = StartParam, bestDist = double.MaxValue;
            nearest = StartPoint;
            for (int i = 0; i < pieces.Count; i++)
            {
                var piece = pieces[i];
                double t = piece.Seg.Closest(point, extend && !closed && i == 0, extend && !closed && i == pieces.Count - 1);
                var q = piece.Seg.At(t);
                double d = q.DistanceTo(point);
                if (d < bestDist)
                {
                    bestDist = d;
                    bestParam = piece.P0 + piece.Span * t;
                    nearest = q;
                }
            }
            return bestParam;
        }

        public Point3d GetClosestPointTo(Point3d givenPoint, bool extend)
        {
            ClosestParameter(givenPoint, extend, out var q);
            return q;
        }

        /// <summary>The point of the curve nearest to the given point when both are seen along the direction.</summary>
        public Point3d GetClosestPointTo(Point3d givenPoint, Vector3d direction, bool extend)
        {
            var plane = new Plane(givenPoint, direction);
            var project = Matrix3d.Projection(plane, direction);
            var pieces = Pieces();
            bool closed = Closed;
            double bestDist = double.MaxValue;
            var best = StartPoint;
            for (int i = 0; i < pieces.Count; i++)
            {
                var seg = pieces[i].Seg;
                Seg flat;
                if (seg is ArcSeg arc && !arc.N.IsParallelTo(direction))
                    flat = new FuncSeg(t => project * seg.At(t), 0, 1);
                else
                    flat = seg.Transform(project);
                double tt = flat.Closest(givenPoint, extend && !closed && i == 0, extend && !closed && i == pieces.Count - 1);
                double d = flat.At(tt).DistanceTo(givenPoint);
                if (d < bestDist)
                {
                    bestDist = d;
                    best = seg.At(tt);
                }
            }
            return best;
        }

        public virtual double Area
        {
            get
            {
                var pieces = Pieces();
                var normal = PlaneNormal();
                double sum = 0;
                foreach (var piece in pieces)
                {
                    var a = piece.Seg.Start.GetAsVector();
                    var b = piece.Seg.End.GetAsVector();
                    sum += 0.5 * a.CrossProduct(b).DotProduct(normal);
                    if (piece.Seg is ArcSeg arc)
                    {
                        double sweep = arc.N.DotProduct(normal) >= 0 ? arc.Sweep : -arc.Sweep;
                        sum += 0.5 * arc.R * arc.R * (sweep - Math.Sin(sweep));
                    }
                    else if (piece.Seg is FuncSeg)
                    {
                        // Area between the chord and the piece, by the trapezium rule on samples.
                        var prev = piece.Seg.Start.GetAsVector();
                        double inner = 0;
                        for (int i = 1; i <= 256; i++)
                        {
                            var p = piece.Seg.At(i / 256.0).GetAsVector();
                            inner += 0.5 * prev.CrossProduct(p).DotProduct(normal);
                            prev = p;
                        }
                        sum += inner - 0.5 * a.CrossProduct(b).DotProduct(normal);
                    }
                }
                return Math.Abs(sum);
            }
        }

        // ---- planes ----

        internal Vector3d PlaneNormal()
        {
            if (TryFitPlane(out var plane))
                return plane.Normal;
            throw new Runtime.Exception(ErrorStatus.NonPlanarEntity);
        }

        internal bool TryFitPlane(out Plane plane)
        {
            plane = null;
            var pieces = Pieces();
            var points = new List<Point3d>();
            Vector3d? normal = null;
            foreach (var piece in pieces)
            {
                if (piece.Seg is ArcSeg arc && normal == null)
                    normal = arc.N;
                if (piece.Seg is LineSeg)
                {
                    points.Add(piece.Seg.Start);
                    points.Add(piece.Seg.End);
                }
                else
                    for (int i = 0; i <= 8; i++)
                        points.Add(piece.Seg.At(i / 8.0));
            }
            var origin = points[0];
            if (normal == null)
            {
                Vector3d direction = new Vector3d();
                foreach (var p in points)
                {
                    var v = p - origin;
                    if (v.IsZeroLength()) continue;
                    if (direction.IsZeroLength()) { direction = v; continue; }
                    var n = direction.CrossProduct(v);
                    if (n.Length > 1e-9 * direction.Length * v.Length) { normal = n.GetNormal(); break; }
                }
                if (normal == null)
                {
                    // A straight curve lies in many planes: the one of its default normal when that holds it.
                    var preferred = DefaultNormal;
                    normal = direction.IsZeroLength() || preferred.IsPerpendicularTo(direction) ? preferred : direction.GetPerpendicularVector();
                }
            }
            var candidate = new Plane(origin, normal.Value);
            double size = 1;
            foreach (var p in points) size = Math.Max(size, p.DistanceTo(origin));
            foreach (var p in points)
                if (candidate.DistanceTo(p) > 1e-9 * size)
                    return false;
            plane = candidate;
            return true;
        }

        internal virtual Vector3d DefaultNormal => Vector3d.ZAxis;

        public override Plane GetPlane()
        {
            if (!TryFitPlane(out var plane))
                throw new Runtime.Exception(ErrorStatus.NonPlanarEntity);
            return plane;
        }

        public Plane GetPlane(out Planarity result)
        {
            if (TryFitPlane(out var plane))
            {
                result = Pieces().All(p => p.Seg is LineSeg) && Pieces().Select(p => (p.Seg.End - p.Seg.Start).GetNormal()).Distinct().Count() <= 1 ? Planarity.Linear : Planarity.Planar;
                return plane;
            }
            result = Planarity.NonPlanar;
            return null;
        }

        public override bool IsPlanar => TryFitPlane(out _);

        // ---- split, offset, extend, reverse ----

        public DBObjectCollection GetSplitCurves(DoubleCollection value)
        {
            double start = StartParam, end = EndParam;
            double eps = 1e-9 * Math.Max(1, Math.Abs(end - start));
            var cuts = value.Where(p => p > start + eps && p < end - eps).Distinct().OrderBy(p => p).ToList();
            var result = new DBObjectCollection();
            bool closed = Closed;
            if (cuts.Count == 0)
            {
                result.Add(Clone() as DBObject);
                return result;
            }
            if (!closed)
            {
                double from = start;
                foreach (var cut in cuts.Concat(new[] { end }))
                {
                    result.Add(SubCurve(from, cut));
                    from = cut;
                }
            }
            else
            {
                for (int i = 0; i + 1 < cuts.Count; i++)
                    result.Add(SubCurve(cuts[i], cuts[i + 1]));
                // The piece across the start point joins the end and the start.
                var wrap = SegsBetween(cuts[cuts.Count - 1], end).Concat(SegsBetween(start, cuts[0])).ToList();
                result.Add(WrapCurve(cuts[cuts.Count - 1], cuts[0], wrap));
            }
            return result;
        }

        public DBObjectCollection GetSplitCurves(Point3dCollection points)
        {
            var parameters = new DoubleCollection();
            foreach (Point3d p in points)
                parameters.Add(ClosestParameter(p, false, out _));
            return GetSplitCurves(parameters);
        }

        internal virtual Curve WrapCurve(double fromParam, double toParam, List<Seg> segs) => FromSegs(segs);

        internal List<Seg> SegsBetween(double p0, double p1)
        {
            var segs = new List<Seg>();
            foreach (var piece in Pieces())
            {
                if (piece.P1 <= p0 || piece.P0 >= p1 || piece.Span == 0)
                    continue;
                double t0 = Math.Max(0, (p0 - piece.P0) / piece.Span);
                double t1 = Math.Min(1, (p1 - piece.P0) / piece.Span);
                if (t1 - t0 < 1e-12)
                    continue;
                segs.Add(t0 == 0 && t1 == 1 ? piece.Seg : piece.Seg.Sub(t0, t1));
            }
            return segs;
        }

        internal virtual Curve SubCurve(double p0, double p1)
        {
            var curve = FromSegs(SegsBetween(p0, p1));
            curve.SetPropertiesFrom(this);
            return curve;
        }

        /// <summary>Offsets to the right of the direction of travel (seen from the curve's normal) for positive distances.</summary>
        public virtual DBObjectCollection GetOffsetCurves(double offsetDist)
        {
            var normal = PlaneNormal();
            return GetOffsetCurvesGivenPlaneNormal(normal, offsetDist);
        }

        public DBObjectCollection GetOffsetCurvesGivenPlaneNormal(Vector3d normal, double offsetDist)
        {
            var pieces = Pieces();
            var offsets = new List<Seg>();
            foreach (var piece in pieces)
            {
                var o = piece.Seg.Offset(offsetDist, normal);
                if (o == null)
                    throw new Runtime.Exception(ErrorStatus.InvalidOffset);
                offsets.Add(o);
            }
            var joined = JoinOffsets(offsets, Closed);
            var curve = FromSegs(joined);
            curve.SetPropertiesFrom(this);
            return new DBObjectCollection(new DBObject[] { curve });
        }

        /// <summary>Trims or extends neighbouring offset pieces to meet.</summary>
        private static List<Seg> JoinOffsets(List<Seg> segs, bool closed)
        {
            if (segs.Count < 2)
                return segs;
            var result = new List<Seg>(segs);
            int n = result.Count;
            int joints = closed ? n : n - 1;
            var starts = result.Select(s => s.Start).ToArray();
            var ends = result.Select(s => s.End).ToArray();
            for (int i = 0; i < joints; i++)
            {
                int j = (i + 1) % n;
                var a = result[i]; var b = result[j];
                if (a.End.IsEqualTo(b.Start))
                    continue;
                var hits = SegIntersect.Of(a.Ge(false, true), b.Ge(true, false)).ToList();
                if (hits.Count == 0)
                    continue;
                var corner = hits.OrderBy(h => h.DistanceTo(a.End)).First();
                ends[i] = corner;
                starts[j] = corner;
            }
            for (int i = 0; i < n; i++)
                result[i] = Reshape(result[i], starts[i], ends[i]);
            return result;
        }

        private static Seg Reshape(Seg seg, Point3d start, Point3d end)
        {
            if (seg is LineSeg)
                return new LineSeg(start, end);
            if (seg is ArcSeg arc)
            {
                double a0 = arc.AngleOf(start), a1 = arc.AngleOf(end);
                double sweep = a1 - a0;
                if (arc.Sweep > 0) { while (sweep <= 0) sweep += 2 * Math.PI; }
                else { while (sweep >= 0) sweep -= 2 * Math.PI; }
                if (Math.Abs(sweep - arc.Sweep) > Math.PI)
                    sweep += arc.Sweep > 0 ? -2 * Math.PI : 2 * Math.PI;
                return new ArcSeg(arc.C, arc.R, arc.N, arc.X, a0, sweep);
            }
            return seg;
        }

        public virtual void Extend(double newParameter) => throw new Runtime.Exception(ErrorStatus.NotApplicable);
        public virtual void Extend(bool extendStart, Point3d toPoint) => throw new Runtime.Exception(ErrorStatus.NotApplicable);
        public virtual void ReverseCurve() => throw new Runtime.Exception(ErrorStatus.NotApplicable);

        // ---- conversions ----

        public virtual Curve3d GetGeCurve() => new FuncCurve3d(GetPointAtParameter, StartParam, EndParam);
        /// <summary>
        /// This stub ignores the tolerance and gives the same curve as GetGeCurve(); AutoCAD uses
        /// the tolerance when it converts the curve.
        /// </summary>
        public Curve3d GetGeCurve(Tolerance tolerance) => GetGeCurve();

        /// <summary>The curve as a NURBS spline (exact for lines and arcs).</summary>
        public Spline Spline => ToSpline();

        internal virtual Spline ToSpline()
        {
            var spline = DatabaseServices.Spline.FromPieces(Pieces().Select(p => p.Seg).ToList());
            spline.SetPropertiesFrom(this);
            return spline;
        }

        public virtual Curve GetProjectedCurve(Plane planeToProjectOn, Vector3d projectDirection)
        {
            var project = Matrix3d.Projection(planeToProjectOn, projectDirection);
            if (KeepsKindUnder(projectDirection))
                return (Curve)GetTransformedCopy(project);
            // Where the projection does not keep the curve's kind, this stub always returns a
            // spline; AutoCAD returns an ellipse when a circle or arc is projected at a slant.
            var spline = Spline;
            spline.ApplyTransform(project);
            return spline;
        }

        public Curve GetOrthoProjectedCurve(Plane planeToProjectOn) => GetProjectedCurve(planeToProjectOn, planeToProjectOn.Normal);

        /// <summary>True when a projection along the direction leaves a curve of the same kind.</summary>
        internal virtual bool KeepsKindUnder(Vector3d direction) => Pieces().All(p => p.Seg is LineSeg || (p.Seg is ArcSeg a && a.N.IsParallelTo(direction)));

        public Curve GetTransformedCurve(Matrix3d transform) => (Curve)GetTransformedCopy(transform);
    }

    public enum Planarity
    {
        NonPlanar = 0,
        Planar = 1,
        Linear = 2,
    }
}

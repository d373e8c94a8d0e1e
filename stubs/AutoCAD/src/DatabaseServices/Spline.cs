// Stand-in for AutoCAD: Spline as a NURBS curve (de Boor evaluation, knot insertion for splitting,
// exact conversion of lines and arcs).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Spline : Curve
    {
        internal int _degree = 1;
        internal List<Point3d> _controlPoints = new List<Point3d>();
        internal List<double> _weights = new List<double>();
        internal List<double> _knots = new List<double>();
        internal List<Point3d> _fitPoints = new List<Point3d>();
        internal bool _periodic;

        public Spline() { }

        /// <summary>The spline through the fit points (order 2: straight spans through them).</summary>
        public Spline(Point3dCollection fitPoints, int order, double fitTolerance)
        {
            // Any order other than 2 throws here, and fitTolerance is ignored, so the result
            // always passes straight through every fit point. AutoCAD instead fits a smooth spline
            // of the requested order, for example order 4 for the usual cubic, and approximates
            // the fit points within fitTolerance.
            if (order != 2)
                throw new Runtime.Exception(ErrorStatus.NotImplementedYet, "The stand-in fits splines of order 2 only.");
            _degree = 1;
            _fitPoints = fitPoints.ToList();
            _controlPoints = fitPoints.ToList();
            _weights = _controlPoints.Select(_ => 1.0).ToList();
            _knots = new List<double> { 0 };
            double acc = 0;
            _knots.Add(0);
            for (int i = 1; i < _controlPoints.Count; i++)
            {
                acc += _controlPoints[i].DistanceTo(_controlPoints[i - 1]);
                _knots.Add(acc);
            }
            _knots.Add(acc);
        }

        public Spline(int degree, bool rational, bool closed, bool periodic, Point3dCollection controlPoints, DoubleCollection knots, DoubleCollection weights, double controlPointTolerance, double knotTolerance)
        {
            _degree = degree;
            _controlPoints = controlPoints.ToList();
            _knots = knots.ToList();
            _weights = rational && weights != null && weights.Count == controlPoints.Count ? weights.ToList() : _controlPoints.Select(_ => 1.0).ToList();
            _periodic = periodic;
        }

        public int Degree => _degree;
        public int NumControlPoints => _controlPoints.Count;
        public int NumFitPoints => _fitPoints.Count;
        public int NumWeights => _weights.Count;
        public bool HasFitData => _fitPoints.Count > 0;
        public bool IsRational => _weights.Any(w => Math.Abs(w - 1) > 1e-15);
        public override bool IsPeriodic => _periodic;
        public Point3d GetControlPointAt(int index) => _controlPoints[index];
        public void SetControlPointAt(int index, Point3d point) { AssertWriteEnabled(); _controlPoints[index] = point; _fitPoints.Clear(); }
        public Point3d GetFitPointAt(int index) => _fitPoints[index];
        public double WeightAt(int index) => _weights[index];
        public DoubleCollection Knots => new DoubleCollection(_knots.ToArray());

        public override double StartParam => _knots[_degree];
        public override double EndParam => _knots[_controlPoints.Count];

        internal Point3d Evaluate(double u)
        {
            int p = _degree, n = _controlPoints.Count - 1;
            u = Math.Max(StartParam, Math.Min(EndParam, u));
            int k = p;
            while (k < n && u >= _knots[k + 1]) k++;
            var d = new double[p + 1, 4];
            for (int j = 0; j <= p; j++)
            {
                var cp = _controlPoints[k - p + j]; double w = _weights[k - p + j];
                d[j, 0] = cp.X * w; d[j, 1] = cp.Y * w; d[j, 2] = cp.Z * w; d[j, 3] = w;
            }
            for (int r = 1; r <= p; r++)
                for (int j = p; j >= r; j--)
                {
                    int i = k - p + j;
                    double den = _knots[i + p - r + 1] - _knots[i];
                    double a = den == 0 ? 0 : (u - _knots[i]) / den;
                    for (int c = 0; c < 4; c++)
                        d[j, c] = (1 - a) * d[j - 1, c] + a * d[j, c];
                }
            double ww = d[p, 3];
            return new Point3d(d[p, 0] / ww, d[p, 1] / ww, d[p, 2] / ww);
        }

        internal override List<Piece> Pieces()
        {
            if (_controlPoints.Count < 2)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "The spline has no span.");
            return new List<Piece> { new Piece(new FuncSeg(Evaluate, StartParam, EndParam), StartParam, EndParam) };
        }

        internal override Curve FromSegs(List<Seg> segs) => FromPieces(segs);

        /// <summary>A degree-2 rational spline of the pieces: exact for lines and arcs, sampled for others.</summary>
        internal static Spline FromPieces(List<Seg> segs)
        {
            var beziers = new List<(Point3d p0, Point3d p1, Point3d p2, double w)>();
            foreach (var seg in segs)
            {
                if (seg is LineSeg l)
                    beziers.Add((l.A, l.A + (l.B - l.A) * 0.5, l.B, 1));
                else if (seg is ArcSeg a)
                {
                    int count = Math.Max(1, (int)Math.Ceiling(Math.Abs(a.Sweep) / (Math.PI / 2) - 1e-12));
                    for (int i = 0; i < count; i++)
                    {
                        var part = (ArcSeg)a.Sub((double)i / count, (double)(i + 1) / count);
                        double half = Math.Abs(part.Sweep) / 2;
                        var mid = part.At(0.5);
                        var p1 = part.C + (mid - part.C) / Math.Cos(half);
                        beziers.Add((part.Start, p1, part.End, Math.Cos(half)));
                    }
                }
                else
                {
                    const int samples = 64;
                    for (int i = 0; i < samples; i++)
                    {
                        var p0 = seg.At((double)i / samples); var p2 = seg.At((double)(i + 1) / samples);
                        beziers.Add((p0, p0 + (p2 - p0) * 0.5, p2, 1));
                    }
                }
            }
            var spline = new Spline { _degree = 2 };
            double u = 0;
            spline._knots.AddRange(new[] { 0.0, 0.0, 0.0 });
            for (int i = 0; i < beziers.Count; i++)
            {
                var b = beziers[i];
                if (i == 0) { spline._controlPoints.Add(b.p0); spline._weights.Add(1); }
                spline._controlPoints.Add(b.p1); spline._weights.Add(b.w);
                spline._controlPoints.Add(b.p2); spline._weights.Add(1);
                double len = Math.Max(1e-12, b.p0.DistanceTo(b.p1) + b.p1.DistanceTo(b.p2));
                u += len;
                if (i + 1 < beziers.Count) { spline._knots.Add(u); spline._knots.Add(u); }
            }
            spline._knots.AddRange(new[] { u, u, u });
            return spline;
        }

        /// <summary>Inserts the knot until its multiplicity is the degree (Boehm), then splits there.</summary>
        private static void SplitAt(Spline s, double u, out Spline left, out Spline right)
        {
            int p = s._degree;
            var knots = s._knots.ToList();
            var pw = s._controlPoints.Select((c, i) => new[] { c.X * s._weights[i], c.Y * s._weights[i], c.Z * s._weights[i], s._weights[i] }).ToList();
            int mult = knots.Count(k => Math.Abs(k - u) < 1e-14);
            for (int r = mult; r < p; r++)
            {
                int k = knots.FindLastIndex(x => x <= u);
                var next = new List<double[]>();
                for (int i = 0; i <= pw.Count; i++)
                {
                    if (i <= k - p) next.Add(pw[i]);
                    else if (i > k) next.Add(pw[i - 1]);
                    else
                    {
                        double den = knots[i + p] - knots[i];
                        double a = den == 0 ? 0 : (u - knots[i]) / den;
                        next.Add(Enumerable.Range(0, 4).Select(c => (1 - a) * pw[i - 1][c] + a * pw[i][c]).ToArray());
                    }
                }
                pw = next;
                knots.Insert(k + 1, u);
            }
            int split = knots.FindIndex(x => Math.Abs(x - u) < 1e-14); // first of the p copies
            left = Build(p, knots.Take(split + p).Concat(new[] { u }).ToList(), pw.Take(split).ToList());
            right = Build(p, new[] { u }.Concat(knots.Skip(split)).ToList(), pw.Skip(split - 1).ToList());
        }

        private static Spline Build(int degree, List<double> knots, List<double[]> pw) =>
            new Spline
            {
                _degree = degree,
                _knots = knots,
                _controlPoints = pw.Select(h => new Point3d(h[0] / h[3], h[1] / h[3], h[2] / h[3])).ToList(),
                _weights = pw.Select(h => h[3]).ToList(),
            };

        internal override Curve SubCurve(double p0, double p1)
        {
            var s = this;
            if (p0 > StartParam + 1e-12) { SplitAt(s, p0, out _, out var right); s = right; }
            if (p1 < s.EndParam - 1e-12) { SplitAt(s, p1, out var left, out _); s = left; }
            var result = s == this ? (Spline)Clone() : s;
            result.SetPropertiesFrom(this);
            return result;
        }

        internal override Curve WrapCurve(double fromParam, double toParam, List<Seg> segs)
        {
            var a = (Spline)SubCurve(fromParam, EndParam);
            var b = (Spline)SubCurve(StartParam, toParam);
            // Join b after a: shift b's knots and match the weight at the joint.
            double shift = a.EndParam - b.StartParam;
            double scale = a._weights[a._weights.Count - 1] / b._weights[0];
            var joined = new Spline { _degree = _degree };
            joined._controlPoints.AddRange(a._controlPoints);
            joined._weights.AddRange(a._weights);
            joined._controlPoints.AddRange(b._controlPoints.Skip(1));
            joined._weights.AddRange(b._weights.Skip(1).Select(w => w * scale));
            joined._knots.AddRange(a._knots.Take(a._knots.Count - 1));
            joined._knots.AddRange(b._knots.Skip(_degree + 1).Select(k => k + shift));
            joined.SetPropertiesFrom(this);
            return joined;
        }

        internal override void ApplyTransform(Matrix3d m)
        {
            for (int i = 0; i < _controlPoints.Count; i++)
                _controlPoints[i] = m * _controlPoints[i];
            for (int i = 0; i < _fitPoints.Count; i++)
                _fitPoints[i] = m * _fitPoints[i];
        }

        public override void ReverseCurve()
        {
            AssertWriteEnabled();
            _controlPoints.Reverse();
            _weights.Reverse();
            _fitPoints.Reverse();
            double a = _knots[0], b = _knots[_knots.Count - 1];
            _knots = _knots.Select(k => a + b - k).Reverse().ToList();
        }

        internal override Spline ToSpline() => (Spline)Clone();

        internal override bool KeepsKindUnder(Vector3d direction) => true;
    }
}

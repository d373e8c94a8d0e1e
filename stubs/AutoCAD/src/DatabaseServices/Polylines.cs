// Stand-in for AutoCAD: Polyline (lightweight), Polyline2d with Vertex2d, Polyline3d with
// PolylineVertex3d. A resident 2D/3D polyline enumerates its vertex ObjectIds, a new one its vertex
// objects; the vertex objects read and write the polyline's own vertex list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum SegmentType
    {
        Line = 0,
        Arc = 1,
        Coincident = 2,
        Point = 3,
        Empty = 4,
    }

    public enum Poly2dType
    {
        SimplePoly = 0,
        FitCurvePoly = 1,
        QuadSplinePoly = 2,
        CubicSplinePoly = 3,
    }

    public enum Poly3dType
    {
        SimplePoly = 0,
        QuadSplinePoly = 1,
        CubicSplinePoly = 2,
    }

    public enum Vertex2dType
    {
        Vertex = 0,
        SplineFitVertex = 1,
        SplineControlVertex = 2,
        CurveFitVertex = 3,
    }

    public enum Vertex3dType
    {
        SimpleVertex = 0,
        ControlVertex = 1,
        FitVertex = 2,
    }

    [Serializable]
    internal struct PlVertex
    {
        public Point2d P;
        public double Bulge, StartWidth, EndWidth;
    }

    /// <summary>The lightweight polyline: 2D vertices with bulges in the plane of its normal at its elevation.</summary>
    public class Polyline : Curve
    {
        internal List<PlVertex> _vertices = new List<PlVertex>();
        internal bool _closed, _plinegen;
        internal double _elevation, _thickness;
        internal Vector3d _normal = Vector3d.ZAxis;

        public Polyline() { }
        public Polyline(int vertices) { }

        private Matrix3d ToWorld => Matrix3d.PlaneToWorld(_normal);

        internal Point3d To3d(Point2d p) => ToWorld * new Point3d(p.X, p.Y, _elevation);
        internal Point2d To2d(Point3d p)
        {
            var q = Matrix3d.WorldToPlane(_normal) * p;
            return new Point2d(q.X, q.Y);
        }

        public int NumberOfVertices => _vertices.Count;
        public override bool Closed
        {
            get => _closed;
            set { AssertWriteEnabled(); _closed = value; }
        }
        public double Elevation { get => _elevation; set { AssertWriteEnabled(); _elevation = value; } }
        public Vector3d Normal { get => _normal; set { AssertWriteEnabled(); _normal = value.GetNormal(); } }
        public double Thickness { get => _thickness; set { AssertWriteEnabled(); _thickness = value; } }
        public bool Plinegen { get => _plinegen; set { AssertWriteEnabled(); _plinegen = value; } }
        public double Length => _vertices.Count < 2 ? 0 : GetDistanceAtParameter(EndParam);
        public bool HasBulges => _vertices.Any(v => v.Bulge != 0);
        public bool HasWidth => _vertices.Any(v => v.StartWidth != 0 || v.EndWidth != 0);
        public bool IsOnlyLines => !HasBulges;
        public double ConstantWidth
        {
            get => _vertices.Count > 0 ? _vertices[0].StartWidth : 0;
            set
            {
                AssertWriteEnabled();
                for (int i = 0; i < _vertices.Count; i++)
                {
                    var v = _vertices[i]; v.StartWidth = value; v.EndWidth = value; _vertices[i] = v;
                }
            }
        }
        internal override Vector3d DefaultNormal => _normal;

        private void Check(int index)
        {
            if (index < 0 || index >= _vertices.Count)
                throw new Runtime.Exception(ErrorStatus.InvalidIndex);
        }

        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth)
        {
            AssertWriteEnabled();
            if (index < 0 || index > _vertices.Count)
                throw new Runtime.Exception(ErrorStatus.InvalidIndex);
            _vertices.Insert(index, new PlVertex { P = pt, Bulge = bulge, StartWidth = startWidth, EndWidth = endWidth });
        }

        public void RemoveVertexAt(int index) { AssertWriteEnabled(); Check(index); _vertices.RemoveAt(index); }
        public Point2d GetPoint2dAt(int index) { Check(index); return _vertices[index].P; }
        public Point3d GetPoint3dAt(int index) { Check(index); return To3d(_vertices[index].P); }
        public void SetPointAt(int index, Point2d pt) { AssertWriteEnabled(); Check(index); var v = _vertices[index]; v.P = pt; _vertices[index] = v; }
        public double GetBulgeAt(int index) { Check(index); return _vertices[index].Bulge; }
        public void SetBulgeAt(int index, double bulge) { AssertWriteEnabled(); Check(index); var v = _vertices[index]; v.Bulge = bulge; _vertices[index] = v; }
        public double GetStartWidthAt(int index) { Check(index); return _vertices[index].StartWidth; }
        public double GetEndWidthAt(int index) { Check(index); return _vertices[index].EndWidth; }
        public void SetStartWidthAt(int index, double w) { AssertWriteEnabled(); Check(index); var v = _vertices[index]; v.StartWidth = w; _vertices[index] = v; }
        public void SetEndWidthAt(int index, double w) { AssertWriteEnabled(); Check(index); var v = _vertices[index]; v.EndWidth = w; _vertices[index] = v; }

        private int SegmentCount => _vertices.Count < 2 ? 0 : (_closed ? _vertices.Count : _vertices.Count - 1);

        public SegmentType GetSegmentType(int index)
        {
            if (_vertices.Count == 0) return SegmentType.Empty;
            if (_vertices.Count == 1) return SegmentType.Point;
            if (index < 0 || index >= SegmentCount) throw new Runtime.Exception(ErrorStatus.InvalidIndex);
            var a = _vertices[index].P; var b = _vertices[(index + 1) % _vertices.Count].P;
            if (a.IsEqualTo(b)) return SegmentType.Coincident;
            return _vertices[index].Bulge == 0 ? SegmentType.Line : SegmentType.Arc;
        }

        private Seg SegAt(int index) =>
            ArcSeg.FromBulge(To3d(_vertices[index].P), To3d(_vertices[(index + 1) % _vertices.Count].P), _vertices[index].Bulge, _normal);

        public LineSegment3d GetLineSegmentAt(int index)
        {
            if (GetSegmentType(index) != SegmentType.Line && GetSegmentType(index) != SegmentType.Coincident)
                throw new Runtime.Exception(ErrorStatus.NotApplicable);
            return new LineSegment3d(To3d(_vertices[index].P), To3d(_vertices[(index + 1) % _vertices.Count].P));
        }

        public CircularArc3d GetArcSegmentAt(int index)
        {
            if (GetSegmentType(index) != SegmentType.Arc)
                throw new Runtime.Exception(ErrorStatus.NotApplicable);
            return (CircularArc3d)SegAt(index).Ge(false, false);
        }

        public bool OnSegmentAt(int index, Point2d pt2d, double value)
        {
            var seg = SegAt(index);
            var p = To3d(pt2d);
            return seg.At(seg.Closest(p, false, false)).DistanceTo(p) <= Tolerance.Global.EqualPoint;
        }

        internal override List<Piece> Pieces()
        {
            if (_vertices.Count == 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "The polyline has no vertices.");
            if (_vertices.Count == 1)
            {
                var p = To3d(_vertices[0].P);
                return new List<Piece> { new Piece(new LineSeg(p, p), 0, 0) };
            }
            var pieces = new List<Piece>();
            for (int i = 0; i < SegmentCount; i++)
                pieces.Add(new Piece(SegAt(i), i, i + 1));
            return pieces;
        }

        internal override bool TryGetExtents(out Extents3d extents)
        {
            if (_vertices.Count == 0) { extents = new Extents3d(); return false; }
            return base.TryGetExtents(out extents);
        }

        /// <summary>Fills this polyline from pieces in one plane.</summary>
        internal void LoadSegs(List<Seg> segs, Vector3d normal)
        {
            _normal = normal.GetNormal();
            var first = segs[0].Start;
            var ocs = Matrix3d.WorldToPlane(_normal) * first;
            _elevation = ocs.Z;
            _vertices.Clear();
            foreach (var s in segs)
            {
                double bulge = 0;
                if (s is ArcSeg a)
                    bulge = a.N.DotProduct(_normal) >= 0 ? a.Bulge : -a.Bulge;
                _vertices.Add(new PlVertex { P = To2d(s.Start), Bulge = bulge });
            }
            var end = segs[segs.Count - 1].End;
            if (segs.Count > 1 && end.IsEqualTo(first))
                _closed = true;
            else
            {
                _closed = false;
                _vertices.Add(new PlVertex { P = To2d(end) });
            }
        }

        internal override Curve FromSegs(List<Seg> segs)
        {
            var pl = new Polyline();
            Vector3d normal = _normal;
            var arc = segs.OfType<ArcSeg>().FirstOrDefault();
            if (arc != null && !arc.N.IsParallelTo(_normal))
                normal = arc.N;
            pl.LoadSegs(segs, normal);
            return pl;
        }

        internal override void ApplyTransform(Matrix3d m)
        {
            var toWorld = ToWorld;
            var x = m * (toWorld * Vector3d.XAxis);
            var y = m * (toWorld * Vector3d.YAxis);
            var newNormal = x.CrossProduct(y).GetNormal();
            double scale = Math.Sqrt(x.Length * y.Length);
            var points = _vertices.Select(v => m * To3d(v.P)).ToList();
            _normal = newNormal;
            var toPlane = Matrix3d.WorldToPlane(_normal);
            for (int i = 0; i < _vertices.Count; i++)
            {
                var q = toPlane * points[i];
                var v = _vertices[i];
                v.P = new Point2d(q.X, q.Y);
                v.StartWidth *= scale;
                v.EndWidth *= scale;
                _vertices[i] = v;
                if (i == 0) _elevation = q.Z;
            }
        }

        public override void Explode(DBObjectCollection entitySet)
        {
            for (int i = 0; i < SegmentCount; i++)
            {
                var seg = SegAt(i);
                Curve c = seg is ArcSeg a ? (Curve)Arc.FromArcSeg(a) : new Line(seg.Start, seg.End) { _normal = _normal };
                c.SetPropertiesFrom(this);
                entitySet.Add(c);
            }
        }

        public override void ReverseCurve()
        {
            AssertWriteEnabled();
            int n = _vertices.Count;
            if (n < 2) return;
            var old = _vertices.ToList();
            var result = new List<PlVertex>();
            if (!_closed)
            {
                for (int i = n - 1; i >= 0; i--)
                {
                    var v = old[i];
                    var prev = i > 0 ? old[i - 1] : old[i];
                    result.Add(new PlVertex { P = v.P, Bulge = i > 0 ? -prev.Bulge : 0, StartWidth = i > 0 ? prev.EndWidth : 0, EndWidth = i > 0 ? prev.StartWidth : 0 });
                }
            }
            else
            {
                // Keep the start vertex; walk the segments backwards.
                result.Add(new PlVertex { P = old[0].P, Bulge = -old[n - 1].Bulge, StartWidth = old[n - 1].EndWidth, EndWidth = old[n - 1].StartWidth });
                for (int i = n - 1; i >= 1; i--)
                    result.Add(new PlVertex { P = old[i].P, Bulge = -old[i - 1].Bulge, StartWidth = old[i - 1].EndWidth, EndWidth = old[i - 1].StartWidth });
            }
            _vertices = result;
        }

        public override void Extend(bool extendStart, Point3d toPoint)
        {
            AssertWriteEnabled();
            if (_vertices.Count < 2 || _closed)
                throw new Runtime.Exception(ErrorStatus.NotApplicable);
            int i = extendStart ? 0 : _vertices.Count - 1;
            int segIndex = extendStart ? 0 : _vertices.Count - 2;
            var seg = SegAt(segIndex);
            if (seg is LineSeg line)
            {
                var p = line.At(line.Closest(toPoint, true, true));
                SetPointAt(i, To2d(p));
            }
            else if (seg is ArcSeg arc)
            {
                var p = arc.C + (toPoint - arc.C).OrthoProjectTo(arc.N).GetNormal() * arc.R;
                var fixedEnd = extendStart ? arc.End : arc.Start;
                double a0 = arc.AngleOf(extendStart ? p : fixedEnd), a1 = arc.AngleOf(extendStart ? fixedEnd : p);
                double sweep = a1 - a0;
                if (arc.Sweep > 0) { while (sweep <= 0) sweep += 2 * Math.PI; } else { while (sweep >= 0) sweep -= 2 * Math.PI; }
                SetPointAt(i, To2d(p));
                double bulge = Math.Tan(sweep / 4) * (arc.N.DotProduct(_normal) >= 0 ? 1 : -1);
                SetBulgeAt(segIndex, bulge);
            }
        }

        public override void Extend(double newParameter)
        {
            if (newParameter < StartParam)
                Extend(true, Pieces()[0].Seg.At(newParameter - StartParam));
            else
                Extend(false, Pieces()[Pieces().Count - 1].Seg.At(1 + newParameter - EndParam));
        }

        /// <summary>Appends lines, arcs and polylines that touch either end, in this polyline's plane.</summary>
        public override void JoinEntity(Entity secondaryEntity)
        {
            AssertWriteEnabled();
            if (!(secondaryEntity is Curve other) || other is Ray || other is Xline)
                throw new Runtime.Exception(ErrorStatus.NotApplicable);
            if (_closed)
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "The polyline is closed.");
            var mine = Pieces().Select(p => p.Seg).ToList();
            var theirs = other.Pieces().Select(p => p.Seg).ToList();
            if (theirs.Any(s => s is FuncSeg))
                throw new Runtime.Exception(ErrorStatus.NotApplicable);
            var plane = new Plane(Point3d.Origin + _normal * _elevation, _normal);
            foreach (var s in theirs)
                if (!plane.IsOn(s.Start, new Tolerance(1e-9, 1e-6)) || !plane.IsOn(s.End, new Tolerance(1e-9, 1e-6)))
                    throw new Runtime.Exception(ErrorStatus.NonCoplanarGeometry);
            var start = mine[0].Start; var end = mine[mine.Count - 1].End;
            var oStart = theirs[0].Start; var oEnd = theirs[theirs.Count - 1].End;
            List<Seg> joined;
            if (end.IsEqualTo(oStart)) joined = mine.Concat(theirs).ToList();
            else if (end.IsEqualTo(oEnd)) joined = mine.Concat(Reverse(theirs)).ToList();
            else if (start.IsEqualTo(oEnd)) joined = theirs.Concat(mine).ToList();
            else if (start.IsEqualTo(oStart)) joined = Reverse(theirs).Concat(mine).ToList();
            else throw new Runtime.Exception(ErrorStatus.NotApplicable, "The curves do not touch.");
            joined.RemoveAll(s => s.Length == 0);
            // LoadSegs rebuilds every vertex with zero widths, so a join clears this polyline's
            // existing widths, unlike AutoCAD, which keeps the widths of the segments already
            // there.
            LoadSegs(joined, _normal);
        }

        private static List<Seg> Reverse(List<Seg> segs) => segs.AsEnumerable().Reverse().Select(s => s.Reverse()).ToList();

        public Point3d GetPointAtParameter2(double value) => GetPointAtParameter(value);

        public void Reset(bool reuse, int vertices)
        {
            AssertWriteEnabled();
            if (!reuse) _vertices.Clear();
            else if (vertices < _vertices.Count) _vertices.RemoveRange(vertices, _vertices.Count - vertices);
        }
    }

    /// <summary>Common vertex storage of the 2D and 3D polylines (stand-in helper).</summary>
    public abstract class PolylineBase : Curve, IEnumerable
    {
        internal List<Point3d> _points = new List<Point3d>();
        internal List<double> _bulges = new List<double>();
        internal List<int> _vertexTypes = new List<int>();
        internal List<ObjectId> _vertexIds = new List<ObjectId>();
        internal bool _closed;

        internal abstract Vertex NewVertex();

        internal void AddPoint(int index, Point3d p, double bulge, int type)
        {
            _points.Insert(index, p);
            _bulges.Insert(index, bulge);
            _vertexTypes.Insert(index, type);
        }

        /// <summary>The vertex objects match the vertex list: one per vertex, owned by the polyline.</summary>
        private void SyncVertexObjects()
        {
            if (_db == null)
                return;
            while (_vertexIds.Count < _points.Count)
            {
                var v = NewVertex();
                v._index = _vertexIds.Count;
                _db.AddObject(v, ObjectId);
                v._openMode = null;
                _vertexIds.Add(v.ObjectId);
            }
            while (_vertexIds.Count > _points.Count)
            {
                var id = _vertexIds[_vertexIds.Count - 1];
                if (_db.TryGet(id._handle, out var o)) o._erased = true;
                _vertexIds.RemoveAt(_vertexIds.Count - 1);
            }
        }

        internal override void OnAppended()
        {
            base.OnAppended();
            SyncVertexObjects();
        }

        internal override IEnumerable<ObjectId> OwnedIds() => base.OwnedIds().Concat(_vertexIds);

        /// <summary>Vertex ObjectIds when in a database, else vertex objects.</summary>
        public IEnumerator GetEnumerator()
        {
            if (_db != null)
            {
                SyncVertexObjects();
                return _vertexIds.ToList().GetEnumerator();
            }
            var list = new List<Vertex>();
            for (int i = 0; i < _points.Count; i++)
            {
                var v = NewVertex();
                v._index = i;
                v._detachedOwner = this;
                list.Add(v);
            }
            return list.GetEnumerator();
        }

        /// <summary>Appends a vertex (its own position is copied into the polyline).</summary>
        internal ObjectId AppendVertexObject(Vertex vertex)
        {
            AssertWriteEnabled();
            AddPoint(_points.Count, vertex._position, vertex._bulge, vertex._type);
            if (_db == null)
                return ObjectId.Null;
            vertex._index = _points.Count - 1;
            _db.AddObject(vertex, ObjectId);
            _vertexIds.Add(vertex.ObjectId);
            return vertex.ObjectId;
        }

        public override bool Closed
        {
            get => _closed;
            set { AssertWriteEnabled(); _closed = value; }
        }
        public double Length => _points.Count < 2 ? 0 : GetDistanceAtParameter(EndParam);
        internal int SegmentCount => _points.Count < 2 ? 0 : (_closed ? _points.Count : _points.Count - 1);

        internal override bool TryGetExtents(out Extents3d extents)
        {
            if (_points.Count == 0) { extents = new Extents3d(); return false; }
            return base.TryGetExtents(out extents);
        }

        public override void ReverseCurve()
        {
            AssertWriteEnabled();
            _points.Reverse();
            var b = _bulges.ToList();
            int n = b.Count;
            for (int i = 0; i < n; i++)
                _bulges[i] = i + 1 < n ? -b[n - 2 - i] : 0;
            _vertexTypes.Reverse();
        }

        public override void Explode(DBObjectCollection entitySet)
        {
            foreach (var piece in Pieces())
            {
                Curve c = piece.Seg is ArcSeg a ? (Curve)Arc.FromArcSeg(a) : new Line(piece.Seg.Start, piece.Seg.End);
                c.SetPropertiesFrom(this);
                entitySet.Add(c);
            }
        }
    }

    /// <summary>Common part of Vertex2d and PolylineVertex3d (stand-in helper).</summary>
    public abstract class Vertex : Entity
    {
        internal int _index = -1;
        internal Point3d _position;
        internal double _bulge;
        internal int _type;
        [NonSerialized] internal PolylineBase _detachedOwner;

        private PolylineBase Owner
        {
            get
            {
                if (_detachedOwner != null) return _detachedOwner;
                if (_index >= 0 && _db != null && !_ownerId.IsNull) return (PolylineBase)_db.Get(_ownerId._handle);
                return null;
            }
        }

        /// <summary>Changing a vertex changes its polyline: opened for write along with it.</summary>
        private PolylineBase WritableOwner()
        {
            AssertWriteEnabled();
            var owner = Owner;
            if (owner != null && owner._db != null && owner._openMode != OpenMode.ForWrite)
            {
                var tr = owner._db.TransactionManager.TopTransaction;
                if (tr != null) tr.OpenObject(owner, OpenMode.ForWrite); else owner._openMode = OpenMode.ForWrite;
            }
            return owner;
        }

        public Point3d Position
        {
            get { var o = Owner; return o != null && _index < o._points.Count ? o._points[_index] : _position; }
            set { var o = WritableOwner(); if (o != null) o._points[_index] = value; else _position = value; }
        }

        internal double BulgeValue
        {
            get { var o = Owner; return o != null && _index < o._bulges.Count ? o._bulges[_index] : _bulge; }
            set { var o = WritableOwner(); if (o != null) o._bulges[_index] = value; else _bulge = value; }
        }

        internal int TypeValue
        {
            get { var o = Owner; return o != null && _index < o._vertexTypes.Count ? o._vertexTypes[_index] : _type; }
        }

        internal override void ApplyTransform(Matrix3d m) => Position = m * Position;
        internal override bool TryGetExtents(out Extents3d extents) { extents = new Extents3d(Position, Position); return true; }
    }

    public class Vertex2d : Vertex
    {
        public Vertex2d() { }
        /// <summary>
        /// The widths and the tangent are dropped in this stub; AutoCAD keeps them on the new
        /// vertex.
        /// </summary>
        public Vertex2d(Point3d position, double bulge, double startWidth, double endWidth, double tangent)
        {
            _position = position; _bulge = bulge;
        }
        public double Bulge { get => BulgeValue; set => BulgeValue = value; }
        public Vertex2dType VertexType => (Vertex2dType)TypeValue;
        /// <summary>
        /// These widths live only on this object and never reach the polyline's vertex lists, so
        /// vertex objects from enumeration always read zero; in AutoCAD they are the stored widths
        /// of that vertex.
        /// </summary>
        public double StartWidth { get; set; }
        public double EndWidth { get; set; }
    }

    public class PolylineVertex3d : Vertex
    {
        public PolylineVertex3d() { }
        public PolylineVertex3d(Point3d position) { _position = position; }
        public Vertex3dType VertexType => (Vertex3dType)TypeValue;
    }

    /// <summary>The old-style 2D polyline: vertices in the plane of its normal.</summary>
    public class Polyline2d : PolylineBase
    {
        internal Vector3d _normal = Vector3d.ZAxis;
        internal double _elevation;
        internal Poly2dType _polyType;
        internal double _thickness;

        public Polyline2d() { }
        /// <summary>
        /// startWidth and endWidth are ignored in this stub; AutoCAD keeps them as the polyline's
        /// default widths.
        /// </summary>
        public Polyline2d(Poly2dType type, Point3dCollection vertices, double elevation, bool closed, double startWidth, double endWidth, DoubleCollection bulges)
        {
            _polyType = type; _elevation = elevation; _closed = closed;
            for (int i = 0; i < vertices.Count; i++)
                AddPoint(i, new Point3d(vertices[i].X, vertices[i].Y, elevation), bulges != null && i < bulges.Count ? bulges[i] : 0, 0);
        }

        public Vector3d Normal { get => _normal; set { AssertWriteEnabled(); _normal = value.GetNormal(); } }
        public double Elevation { get => _elevation; set { AssertWriteEnabled(); _elevation = value; } }
        public Poly2dType PolyType { get => _polyType; set { AssertWriteEnabled(); _polyType = value; } }
        public double Thickness { get => _thickness; set { AssertWriteEnabled(); _thickness = value; } }
        internal override Vector3d DefaultNormal => _normal;

        internal override Vertex NewVertex() => new Vertex2d();
        public ObjectId AppendVertex(Vertex2d vertexToAppend) => AppendVertexObject(vertexToAppend);

        private Point3d World(int i) => Matrix3d.PlaneToWorld(_normal) * _points[i];

        /// <summary>
        /// Segments always run straight or as bulge arcs between the stored points, whatever
        /// PolyType is; in AutoCAD a fit or spline polyline follows its generated curve.
        /// </summary>
        internal override List<Piece> Pieces()
        {
            if (_points.Count == 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "The polyline has no vertices.");
            if (_points.Count == 1)
                return new List<Piece> { new Piece(new LineSeg(World(0), World(0)), 0, 0) };
            var pieces = new List<Piece>();
            for (int i = 0; i < SegmentCount; i++)
                pieces.Add(new Piece(ArcSeg.FromBulge(World(i), World((i + 1) % _points.Count), _bulges[i], _normal), i, i + 1));
            return pieces;
        }

        internal override Curve FromSegs(List<Seg> segs)
        {
            var pl = new Polyline();
            pl.LoadSegs(segs, _normal);
            var result = new Polyline2d { _normal = pl._normal, _elevation = pl._elevation, _closed = pl._closed };
            for (int i = 0; i < pl._vertices.Count; i++)
                result.AddPoint(i, new Point3d(pl._vertices[i].P.X, pl._vertices[i].P.Y, pl._elevation), pl._vertices[i].Bulge, 0);
            return result;
        }

        internal override void ApplyTransform(Matrix3d m)
        {
            var toWorld = Matrix3d.PlaneToWorld(_normal);
            var x = m * (toWorld * Vector3d.XAxis);
            var y = m * (toWorld * Vector3d.YAxis);
            var world = Enumerable.Range(0, _points.Count).Select(i => m * World(i)).ToList();
            _normal = x.CrossProduct(y).GetNormal();
            var toPlane = Matrix3d.WorldToPlane(_normal);
            for (int i = 0; i < _points.Count; i++)
                _points[i] = toPlane * world[i];
            if (_points.Count > 0) _elevation = _points[0].Z;
        }
    }

    public class Polyline3d : PolylineBase
    {
        internal Poly3dType _polyType;

        public Polyline3d() { }
        public Polyline3d(Poly3dType type, Point3dCollection vertices, bool closed)
        {
            _polyType = type; _closed = closed;
            for (int i = 0; i < vertices.Count; i++)
                AddPoint(i, vertices[i], 0, 0);
        }

        public Poly3dType PolyType { get => _polyType; set { AssertWriteEnabled(); _polyType = value; } }

        internal override Vertex NewVertex() => new PolylineVertex3d();
        public ObjectId AppendVertex(PolylineVertex3d vertexToAppend) => AppendVertexObject(vertexToAppend);

        /// <summary>
        /// The pieces are always straight lines between the stored points, whatever PolyType is; in
        /// AutoCAD a spline-fit 3D polyline follows its generated spline.
        /// </summary>
        internal override List<Piece> Pieces()
        {
            if (_points.Count == 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "The polyline has no vertices.");
            if (_points.Count == 1)
                return new List<Piece> { new Piece(new LineSeg(_points[0], _points[0]), 0, 0) };
            var pieces = new List<Piece>();
            for (int i = 0; i < SegmentCount; i++)
                pieces.Add(new Piece(new LineSeg(_points[i], _points[(i + 1) % _points.Count]), i, i + 1));
            return pieces;
        }

        internal override Curve FromSegs(List<Seg> segs)
        {
            if (segs.Any(s => !(s is LineSeg)))
                return DatabaseServices.Spline.FromPieces(segs);
            var points = new Point3dCollection();
            foreach (var s in segs) points.Add(s.Start);
            var end = segs[segs.Count - 1].End;
            bool closed = segs.Count > 1 && end.IsEqualTo(segs[0].Start);
            if (!closed) points.Add(end);
            return new Polyline3d(_polyType, points, closed);
        }

        internal override void ApplyTransform(Matrix3d m)
        {
            for (int i = 0; i < _points.Count; i++)
                _points[i] = m * _points[i];
        }
    }
}

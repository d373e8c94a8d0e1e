/*
 * Traces outlines through a set of planar curves. The curves are split against each other once,
 * indexed by endpoint, and then walked from edge to edge until the walk returns to a curve already
 * on the outline or runs out of connections. TraceOutlines calls TraceOutline repeatedly. Each
 * call rebuilds the endpoint index from the curves not yet used, picks a start edge by casting a
 * ray across the curves, follows connections through TraceNext, and then closes small gaps in
 * Join. Where several curves meet, the nested CurveChooser moves the candidates into a frame
 * aligned with the direction of travel and tries right-hand curves first, then straight ahead,
 * then left. OutlineEntities, DeadEnds, StartEdge, RayVector and IsClosed are shared between these
 * steps, so TraceOutline has to run them in its fixed order.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Dravidor.AutoCAD
{
    /// <summary>
    /// Holds the split curves between calls, so one instance can yield several outlines in turn.
    /// Dispose releases the split curves it created.
    /// </summary>
    public class OutlineTracer : IDisposable
    {
        /// <summary>
        /// Default used for both the equal-point and equal-vector parts of the trace tolerance when
        /// the double constructor is called.
        /// </summary>
        public const double TOLERANCE = 0.1;

        /// <summary>
        /// Result of one step of the walk. Found means a new curve was appended and the walk goes
        /// on from it. The three Closed values end the walk and mark the outline closed. NoneFound
        /// makes TraceNext back off and try another branch.
        /// </summary>
        protected enum TraceState
        {
            NoneFound,
            Found,
            ClosedToStart,
            ClosedToOther,
            ClosedCurve,
        }

        #region Properties

        /// <summary>
        /// Curves supplied by the caller. They are only read and split, and Dispose drops the
        /// reference without disposing them.
        /// </summary>
        protected DBObjectCollection SourceEntities { get; set; }

        /// <summary>
        /// Split pieces of SourceEntities. They are created once by BreakCurves, and each traced
        /// outline's curves are taken out of this collection before the next call.
        /// </summary>
        protected DBObjectCollection BrokenEntities { get; set; }

        /// <summary>
        /// Curves of the outline being traced, in walk order. Each TraceOutline call replaces it
        /// with a new collection.
        /// </summary>
        protected DBObjectCollection OutlineEntities { get; set; }

        /// <summary>
        /// Curves ruled out as continuations. It is created only in the constructor and never
        /// cleared between outlines, so a curve marked here stays excluded for later traces by this
        /// instance.
        /// </summary>
        protected DBObjectCollection DeadEnds { get; set; }

        protected Vector3d Normal { get; set; }

        /// <summary>
        /// Direction of the ray that hit the start edge. SelectEnd compares the start edge's
        /// tangent against it to choose which way to walk.
        /// </summary>
        protected Vector3d RayVector { get; set; }

        protected Point3d MinPoint { get; set; }

        protected Point3d MaxPoint { get; set; }
        protected Curve StartEdge { get; set; }

        protected Plane Plane { get; set; }

        /// <summary>
        /// Map from endpoint to the curves meeting there. It is built from BrokenEntities with
        /// TraceTolerance and looked up by FindCurvesAtPoint and SelectStartEdge.
        /// </summary>
        protected CurvesAtPoint CurvesAtPoint { get; set; }

        /// <summary>
        /// Tolerance for matching endpoints. When it differs from the global equal-point tolerance,
        /// Join also snaps gaps up to this size.
        /// </summary>
        protected Tolerance TraceTolerance { get; set; }

        /// <summary>
        /// Maps world coordinates onto the plane defined by Normal. UcsToWcs is its inverse.
        /// </summary>
        protected Matrix3d WcsToUcs { get; set; }

        protected Matrix3d UcsToWcs { get; set; }

        /// <summary>
        /// True when the last traced outline closed on itself, or when its start edge was a closed
        /// curve.
        /// </summary>
        public bool IsClosed { get; protected set; }

        protected bool m_isDisposed = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Convenience overload that builds a Tolerance using the same value for point and vector
        /// comparison, 0.1 by default.
        /// </summary>
        public OutlineTracer(DBObjectCollection sourceEntities, Vector3d normal, double tolerance = TOLERANCE)
            :
            this(sourceEntities, normal, new Tolerance(tolerance, tolerance))
        { }

        public OutlineTracer(DBObjectCollection sourceEntities, Vector3d normal, Tolerance tolerance)
        {
            TraceTolerance = tolerance;
            SourceEntities = sourceEntities;
            DeadEnds = new DBObjectCollection();
            Normal = normal;
            // The extents are measured in plane coordinates and then mapped back to world, so
            // MinPoint is a corner of the curves' box as seen along Normal.
            WcsToUcs = Matrix3d.WorldToPlane(normal);
            UcsToWcs = WcsToUcs.Inverse();
            var extents = sourceEntities.CalcExtents(WcsToUcs);
            MinPoint = extents.MinPoint.TransformBy(UcsToWcs);
            MaxPoint = extents.MaxPoint.TransformBy(UcsToWcs);
            // Plane through the extents corner with the given normal. It is the plane used for
            // every ray and curve intersection below.
            Plane = new Plane(MinPoint, Normal);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Collects outlines until a trace yields nothing or every split curve has been used. On
        /// any exception the partial result is disposed and the exception is rethrown, so the
        /// caller receives either the full set or none of it.
        /// </summary>
        public OutlineTracerCurves TraceOutlines()
        {
            var rtnVal = new OutlineTracerCurves();

            try
            {
                while (true)
                {
                    var isClosed = false;
                    var outline = TraceOutline(out isClosed);
                    if ((outline != null) && (outline.Count > 0))
                    {
                        var ot = new OutlineTracerCurve();
                        ot.Curves = outline;
                        ot.IsClosed = isClosed;
                        rtnVal.Add(ot);
                    }
                    else
                    {
                        break;
                    }
                    // Checked after each outline because TraceOutline removes the traced curves
                    // from BrokenEntities. An empty collection means nothing is left to start
                    // from.
                    if (BrokenEntities.Count <= 0)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Dump is called before the partial result is disposed, so the exception's details
                // are recorded while the curves still exist.
                ex.Dump();
                rtnVal.Dispose();
                throw;
            }

            return rtnVal;
        }

        /// <summary>
        /// Produces one outline. It returns an empty collection when there are no source curves or
        /// no start edge is found, which ends the loop in TraceOutlines.
        /// </summary>
        public DBObjectCollection TraceOutline(out bool isClosed)
        {
            OutlineEntities = new DBObjectCollection();
            IsClosed = isClosed = false;

            if (SourceEntities != null && SourceEntities.Count > 0)
            {
                // Splits the curves only on the first call. Later calls reuse the remaining
                // pieces.
                BreakCurves();
                // The index is rebuilt from BrokenEntities on every call so that curves taken by
                // earlier outlines are no longer offered as connections.
                CurvesAtPoint = new CurvesAtPoint(BrokenEntities, TraceTolerance);
                Trace();
                Join();
                // The outline collection is handed to BrokenEntities.Remove so that the next
                // call's index and start-edge search see only unused curves.
                BrokenEntities.Remove(OutlineEntities);
            }

            isClosed = IsClosed;
            return OutlineEntities;
        }

        #endregion

        #region Protected methods

        protected void BreakCurves()
        {
            // The null check makes this a one-time step per instance. Later outlines share the
            // same split curves.
            if (BrokenEntities == null)
            {
                BrokenEntities = new DBObjectCollection();
                CurveBreaker.BreakAll(SourceEntities, BrokenEntities, Plane, TraceTolerance);
            }
        }

        /// <summary>
        /// Picks the start edge, decides which of its ends to leave from, and walks until the
        /// outline closes or the connections run out. A closed start curve, such as a circle, is an
        /// outline by itself, so no walk is done.
        /// </summary>
        protected void Trace()
        {
            Point3d startPoint = Point3d.Origin;
            StartEdge = SelectStartEdge(ref startPoint);
            if (StartEdge != null)
            {
                OutlineEntities.Add(StartEdge);
                if (!StartEdge.Closed)
                {
                    var end = SelectEnd(StartEdge, startPoint);
                    var edge = StartEdge;
                    TraceNext(edge, end);
                    // Runs after the walk because a loop closed onto a middle curve leaves its
                    // earlier part hanging off the loop.
                    RemoveOrphanedEdges();
                }
                else
                {
                    IsClosed = true;
                }
            }
        }

        /// <summary>
        /// For a closed outline, repeatedly drops any open curve whose end meets no other outline
        /// curve and moves it to DeadEnds. The pass repeats because removing one dangling curve can
        /// leave its neighbour dangling. For example, for a tail A–B attached to a loop, A goes in
        /// the first pass and B in the second. Open outlines are left as they are.
        /// </summary>
        protected void RemoveOrphanedEdges()
        {
            if (!IsClosed)
                return;

            bool removed;
            do
            {
                removed = false;
                // The index is rebuilt on each pass so that the curves removed in the previous
                // pass no longer count as connections.
                var curvesAtPoint = new CurvesAtPoint(OutlineEntities, TraceTolerance);
                foreach (var kvp in curvesAtPoint)
                {
                    var curves = kvp.Value;
                    if (curves.Count > 1)
                        continue;

                    var edge = curves[0];
                    // A curve can appear alone at both of its ends in the same pass. The Contains
                    // check skips it once it has already been removed.
                    if (edge.Closed || !OutlineEntities.Contains(edge))
                        continue;

                    OutlineEntities.Remove(edge);
                    DeadEnds.Add(edge);
                    removed = true;
                }
            } while (removed);
        }

        /// <summary>
        /// Walks on from the given end of edge, where 1 means EndPoint and 0 means StartPoint. Each
        /// Found step recurses, so the call depth grows with the outline length. When a branch
        /// comes back NoneFound, the curve taken at this point is marked as a dead end, removed
        /// from the candidates, and the walk retries from the same point.
        /// </summary>
        protected TraceState TraceNext(Curve edge, int end)
        {
            // The candidate list is fetched once and shrinks as dead ends are removed. The loop
            // ends when a step returns without leaving a candidate to drop.
            Point3d point = (end > 0) ? edge.EndPoint : edge.StartPoint;
            var curves = FindCurvesAtPoint(point, edge);

            while (true)
            {
                // Copies are passed by ref, so the current edge and end stay unchanged if this
                // attempt fails.
                var knownEnd = edge;
                var knownEndNo = end;
                // Remembered so that a failed branch can be rolled back to the outline as it stood
                // before the attempt.
                var outlinesBefore = OutlineEntities.Count;

                var state = TraceNextCurve(ref knownEnd, ref knownEndNo, point, curves);
                switch (state)
                {
                    case TraceState.Found:
                        state = TraceNext(knownEnd, knownEndNo);
                        // A branch that closes somewhere is final. Only NoneFound falls through to
                        // the dead-end handling below.
                        if (state == TraceState.NoneFound)
                            break;
                        return state;

                    case TraceState.ClosedCurve:
                    case TraceState.ClosedToOther:
                    case TraceState.ClosedToStart:
                        edge = knownEnd;
                        IsClosed = true;
                        return state;

                    default:
                        break;
                }

                if (knownEnd != null)
                {
                    // Only a curve taken from this point's candidates is marked as a dead end.
                    // When no other candidates remain, the appended curves are kept, and the next
                    // pass ends the loop.
                    if (curves.Contains(knownEnd))
                    {
                        DeadEnds.Add(knownEnd);
                        curves.Remove(knownEnd);
                        if (curves.Count > 0)
                        {
                            while (OutlineEntities.Count > outlinesBefore)
                                OutlineEntities.RemoveAt(outlinesBefore);
                        }
                        continue;
                    }
                }

                return state;
            }
        }

        /// <summary>
        /// Takes one step from point. A single candidate is taken directly, several go to
        /// ChooseNext, and none ends the walk. A candidate already on the outline closes it.
        /// Arriving on a curve's start means the walk continues from its end (end = 1), and the
        /// other way round.
        /// </summary>
        protected TraceState TraceNextCurve(ref Curve edge, ref int end, Point3d point, CurveList curves)
        {
            // The current edge itself is a dead end, so nothing may continue from it.
            if (DeadEnds.Contains(edge))
                return TraceState.NoneFound;

            switch (curves.Count)
            {
                case 0:
                    edge = null;
                    return TraceState.NoneFound;

                case 1:
                    var curve = curves[0];
                    if (OutlineEntities.Contains(curve))
                    {
                        // Reaching the start edge closes the whole outline. Reaching another
                        // outline curve closes a loop and leaves the earlier part of the trace
                        // hanging, which RemoveOrphanedEdges trims.
                        if (curve == StartEdge)
                            return TraceState.ClosedToStart;
                        return TraceState.ClosedToOther;
                    }
                    OutlineEntities.Add(curve);
                    if (curve.Closed)
                        return TraceState.ClosedCurve;
                    // A ClosestEnd result of 0 is taken as the start, so the walk leaves through
                    // the opposite end.
                    end = (curve.ClosestEnd(point) == 0) ? 1 : 0;
                    edge = curve;
                    return TraceState.Found;

                default:
                    return ChooseNext(ref edge, ref end, ref point, curves);
            }
        }

        /// <summary>
        /// Lets a CurveChooser pick among several candidates. The method returns from inside the
        /// first pass, and the using block disposes the transformed copies the chooser made. A
        /// chosen curve already on the outline closes the outline rather than being appended again.
        /// </summary>
        protected TraceState ChooseNext(ref Curve edge, ref int end, ref Point3d point, CurveList curves)
        {
            Curve nextCurve;
            int nextEnd;

            while (curves.Count > 0)
            {
                using (var chooser = new CurveChooser(edge, point, curves, this))
                {
                    chooser.Choose(out nextCurve, out nextEnd);
                    if (nextCurve == null)
                    {
                        edge = null;
                        return TraceState.NoneFound;
                    }

                    if (OutlineEntities.Contains(nextCurve))
                        return (nextCurve == StartEdge) ? TraceState.ClosedToStart : TraceState.ClosedToOther;

                    OutlineEntities.Add(nextCurve);
                    edge = nextCurve;
                    end = nextEnd;
                    return TraceState.Found;
                }
            }

            edge = null;
            return TraceState.NoneFound;
        }

        /// <summary>
        /// Returns a new list, not the one stored in the index, because TraceNext removes dead ends
        /// from it. The edge being left is excluded. A point with no entry gives an empty list.
        /// </summary>
        protected CurveList FindCurvesAtPoint(Point3d point, Curve exclude)
        {
            var rtnVal = new CurveList();
            CurveList curves;
            if (CurvesAtPoint.TryGetValue(point, out curves))
            {
                foreach (var curve in curves)
                {
                    if (curve != exclude)
                        rtnVal.Add(curve);
                }
            }
            return rtnVal;
        }

        /// <summary>
        /// Takes the curves at the index point nearest the extents' max point, or all split curves
        /// if that entry is empty. It aims a ray from the min point through the midpoint of one of
        /// those curves, preferring one joined at both ends. If the ray hits none of them, the ray
        /// is turned one degree at a time for up to 360 tries. It returns the hit curve, stores the
        /// hit point in point and the ray direction in RayVector, or returns null if every try
        /// misses.
        /// </summary>
        protected Curve SelectStartEdge(ref Point3d point)
        {
            if (BrokenEntities.Count == 0) return null;

            using (Ray ray = new Ray())
            {
                Point3d minPoint, maxPoint;
                CurvesAtPoint.GetClosestPointsToExtents(WcsToUcs, out minPoint, out maxPoint);
                var kvp = CurvesAtPoint.GetClosestPointTo(maxPoint);
                if (kvp == null)
                    return null;

                // The index entry is nullable, and Value.Value is the list of curves stored at
                // that point.
                var entities = kvp.Value.Value.ToDBObjectCollection();
                if (entities.Count == 0)
                    entities = BrokenEntities;

                AcadCurve.SortByLength(entities);

                // Look for a curve which has connections at both ends.
                // Use that as the start of construction, as long as there are
                // other curves available.
                Curve edge = null;
                foreach (Curve curve in entities)
                {
                    if (CurvesAtPoint.HasConnectionsOnBothEnds(curve))
                    {
                        edge = curve;
                        break;
                    }
                }
                if (edge == null)
                    edge = entities[0] as Curve;

                var midPoint = edge.MidPoint();

                // With a single candidate no ray is cast. The midpoint stands in for the hit
                // point, and the min-to-midpoint vector is used as the ray direction.
                if (entities.Count == 1)
                {
                    point = midPoint;
                    RayVector = minPoint.GetVectorTo(midPoint);
                    return edge;
                }

                ray.BasePoint = minPoint;
                ray.SecondPoint = midPoint;

                // The rotation is a negative angle of π/180 about Normal, so 360 steps cover a
                // full turn.
                for (var angle = 0; angle < 360; angle++)
                {
                    edge = SelectEdge(ray, ref point, entities);
                    if (edge != null)
                    {
                        RayVector = ray.UnitDir;
                        return edge;
                    }
                    ray.UnitDir = ray.UnitDir.RotateBy(-(Math.PI / 180), Normal);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the point at the mean of the first curve's start and end parameters, for example
        /// parameter 2 for a curve running from 0 to 4. This is a midpoint by parameter, not by
        /// length.
        /// </summary>
        protected Point3d SelectCurveMidPoint(CurveList curves)
        {
            foreach (var curve in curves)
            {
                var start = curve.StartParam;
                var end = curve.EndParam;
                var mid = (end + start) / 2;
                return curve.GetPointAtParameter(mid);
            }
            return curves[0].StartPoint;
        }

        /// <summary>
        /// Intersects the ray with each curve in the plane and keeps the curve whose intersection
        /// lies farthest from the ray's base. hitPoint is left unchanged when nothing is hit.
        /// </summary>
        protected Curve SelectEdge(Ray ray, ref Point3d hitPoint, DBObjectCollection curves)
        {
            double maxDist = double.NegativeInfinity;
            Curve result = null;
            var pts = new Point3dCollection();
            foreach (DBObject dbobj in curves)
            {
                var target = dbobj as Curve;
                if (target == null)
                    continue;

                pts.Clear();
                ray.IntersectWith(target, Intersect.OnBothOperands, Plane, pts, IntPtr.Zero, IntPtr.Zero);
                foreach (Point3d pt in pts)
                {
                    var dist = ray.BasePoint.DistanceTo(pt);
                    if (dist > maxDist)
                    {
                        maxDist = dist;
                        result = target;
                        hitPoint = pt;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns 1 to walk toward EndPoint when the planar angle from the tangent near point to
        /// RayVector is below π (half a turn), otherwise 0. If the angle cannot be computed, the
        /// exception is shown and 1 is returned.
        /// </summary>
        protected int SelectEnd(Curve curve, Point3d point)
        {
            Vector3d d1;
            double angle;

            try
            {
                d1 = curve.GetFirstDerivativeNear(point);
                angle = Trig.AngleOnPlane(d1, RayVector, Normal);
                if (angle < Math.PI)
                    return 1;
                return 0;
            }
            catch (Exception ex)
            {
                MessageTools.ShowException(ex);
            }
            return 1;
        }

        /// <summary>
        /// Runs only when the trace tolerance differs from the global equal-point tolerance, since
        /// otherwise no gap can have been accepted as a connection. Each curve is paired with the
        /// one before it, and the first curve is paired with the last.
        /// </summary>
        protected void Join()
        {
            if (TraceTolerance.EqualPoint == Tolerance.Global.EqualPoint)
                return;

            var count = OutlineEntities.Count;
            if (count < 2)
                return;

            Curve curve1, curve2;
            for (var i = 0; i < count; i++)
            {
                if (i == 0)
                    curve1 = OutlineEntities[count - 1] as Curve;
                else
                    curve1 = OutlineEntities[i - 1] as Curve;
                curve2 = OutlineEntities[i] as Curve;
                Curve joinCurve;
                JoinCurves(curve1, curve2, out joinCurve);
                if (joinCurve != null)
                {
                    // A new joint goes before curve2. The extra increment, together with the
                    // loop's own increment, moves past both the joint and curve2. For example, in
                    // [A,B,C] a joint J for the pair (C,A) gives [J,A,B,C], and the next pair is
                    // (A,B).
                    OutlineEntities.Insert(i++, joinCurve);
                    count = OutlineEntities.Count;
                }
            }
        }

        /// <summary>
        /// Tests start–start, start–end, end–start and end–end in that order and acts only on the
        /// first pair of ends within the trace tolerance. Ends already within the global tolerance
        /// are left alone. Otherwise, a line endpoint is moved onto the other curve's endpoint,
        /// curve2's point winning when both are lines. When neither is a line, a joining Line is
        /// returned instead. For example, with a 0.1 tolerance a 0.05 gap is closed, while a gap of
        /// 0.2 is left.
        /// </summary>
        protected void JoinCurves(Curve curve1, Curve curve2, out Curve joinCurve)
        {
            joinCurve = null;
            var line1 = curve1 as Line;
            var line2 = curve2 as Line;
            var e1s = curve1.StartPoint;
            var e1e = curve1.EndPoint;
            var e2s = curve2.StartPoint;
            var e2e = curve2.EndPoint;

            var distance = e1s.DistanceTo(e2s);
            if (distance <= TraceTolerance.EqualPoint)
            {
                if (distance > Tolerance.Global.EqualPoint)
                {
                    if (line1 != null)
                    {
                        if (line2 != null)
                            line1.StartPoint = line2.StartPoint = e2s;
                        else
                            line1.StartPoint = e2s;
                    }
                    else if (line2 != null)
                        line2.StartPoint = e1s;
                    else
                        joinCurve = MakeJoint(curve1, e1s, e2s);
                }
            }
            else
            {
                distance = e1s.DistanceTo(e2e);
                if (distance <= TraceTolerance.EqualPoint)
                {
                    if (distance > Tolerance.Global.EqualPoint)
                    {
                        if (line1 != null)
                        {
                            if (line2 != null)
                                line1.StartPoint = line2.EndPoint = e2e;
                            else
                                line1.StartPoint = e2e;
                        }
                        else if (line2 != null)
                            line2.EndPoint = e1s;
                        else
                            joinCurve = MakeJoint(curve1, e1s, e2e);
                    }
                    return;
                }

                distance = e1e.DistanceTo(e2s);
                if (distance <= TraceTolerance.EqualPoint)
                {
                    if (distance > Tolerance.Global.EqualPoint)
                    {
                        if (line1 != null)
                        {
                            if (line2 != null)
                                line1.EndPoint = line2.StartPoint = e2s;
                            else
                                line1.EndPoint = e2s;
                        }
                        else if (line2 != null)
                            line2.StartPoint = e1e;
                        else
                            joinCurve = MakeJoint(curve1, e1e, e2s);
                    }
                    return;
                }

                distance = e1e.DistanceTo(e2e);
                if (distance <= TraceTolerance.EqualPoint)
                {
                    if (distance > Tolerance.Global.EqualPoint)
                    {
                        if (line1 != null)
                        {
                            if (line2 != null)
                                line1.EndPoint = line2.EndPoint = e2e;
                            else
                                line1.EndPoint = e2e;
                        }
                        else if (line2 != null)
                            line2.EndPoint = e1e;
                        else
                            joinCurve = MakeJoint(curve1, e1e, e2e);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a straight line between the two points. It copies the layer and linetype from
        /// curve when they are set, so the joint matches the curve it follows.
        /// </summary>
        protected Line MakeJoint(Curve curve, Point3d startPoint, Point3d endPoint)
        {
            var rtnVal = new Line();
            rtnVal.StartPoint = startPoint;
            rtnVal.EndPoint = endPoint;
            if (!curve.LayerId.IsNull)
                rtnVal.LayerId = curve.LayerId;
            if (!curve.LinetypeId.IsNull)
                rtnVal.LinetypeId = curve.LinetypeId;
            return rtnVal;
        }

        #endregion

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The first call does the work and later calls return at once. Only BrokenEntities and
        /// DeadEnds are released. SourceEntities, StartEdge and OutlineEntities are only
        /// dereferenced.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (m_isDisposed) return;

            m_isDisposed = true;

            SourceEntities = null;
            AcadDisposer.DisposeOf(BrokenEntities);
            BrokenEntities = null;
            DeadEnds.Clear();
            DeadEnds.Dispose();
            DeadEnds = null;
            StartEdge = null;
            OutlineEntities = null;
        }

        #endregion

        #region CurveChoice

        /// <summary>
        /// Pairs a candidate curve with a copy moved into the chooser's frame, along with that
        /// copy's extents. Dispose disposes the copy only, never the original.
        /// </summary>
        protected class CurveChoice : IDisposable
        {
            public Curve CurveOriginal { get; protected set; }

            public Curve CurveTransformed { get; protected set; }

            public Extents3d Extents { get; protected set; }

            protected bool m_isDisposed = false;

            public CurveChoice(Curve curve, Matrix3d xform, Tolerance tolerance)
            {
                CurveOriginal = curve;
                CurveTransformed = curve.TryCloneWithLayer();
                CurveTransformed.TransformBy(xform);

                // Spline extents are taken from a faceted version at the equal-point tolerance.
                // Other curves use their geometric extents.
                if (CurveTransformed is Spline)
                {
                    var fc = new FacetCurve(CurveTransformed, tolerance.EqualPoint);
                    Extents = fc.GetExtents();
                }
                else
                    Extents = CurveTransformed.GeometricExtents;
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool isDisposing)
            {
                if (m_isDisposed) return;

                m_isDisposed = true;

                CurveTransformed.DisposeOf();
                CurveTransformed = null;
                CurveOriginal = null;
            }
        }

        #endregion

        #region CurveChooser

        /// <summary>
        /// Chooses among several curves meeting at Point. Each candidate not already on the outline
        /// is added to the list as a transformed copy, and the copies are disposed with the
        /// chooser.
        /// </summary>
        protected class CurveChooser : List<CurveChoice>, IDisposable
        {
            protected Curve Edge { get; set; }

            protected Point3d Point { get; set; }

            protected Vector3d Normal { get; set; }

            protected Vector3d Direction { get; set; }

            protected CurveList Curves { get; set; }

            protected Matrix3d Transformation { get; set; }

            protected Tolerance TraceTolerance { get; set; }

            protected Plane Plane { get; set; }

            protected OutlineTracer Tracer { get; set; }

            protected DBObjectCollection OutlineEntities { get; set; }

            protected bool m_isDisposed = false;

            public CurveChooser(Curve edge, Point3d point, CurveList curves, OutlineTracer tracer)
            {
                Edge = edge;
                Point = point;
                Normal = tracer.Normal;
                Curves = curves;
                Tracer = tracer;
                TraceTolerance = tracer.TraceTolerance;
                OutlineEntities = tracer.OutlineEntities;
                Plane = tracer.Plane;
                MakeTransformation();
            }

            /// <summary>
            /// Builds the frame in which the choice is made. Direction is the tangent at Point
            /// projected onto the plane and normalised, and it is negated when Point is nearest the
            /// start of Edge. Direction is therefore the way of travel along Edge. X follows
            /// Direction, Y is Normal × Direction, which lies to the left of travel, and Z is
            /// Normal, all with Point as the origin.
            /// </summary>
            private void MakeTransformation()
            {
                Point3d point;
                Direction = Edge.GetFirstDerivativeNear(Point, out point);

                // Project direction onto the plane
                var d = Direction;
                d = d.OrthoProjectTo(Plane.Normal);
                Direction = d.GetNormal();

                // Flip if the point is nearest the start of the curve
                if (Edge.ClosestEnd(point) == 0)
                    Direction = Direction.Negate();

                Transformation =
                    Matrix3dExtensions.AlignOrtho(
                        Point,
                        Direction,
                        Normal.CrossProduct(Direction),
                        Normal,
                        Point3d.Origin,
                        Vector3d.XAxis,
                        Vector3d.YAxis,
                        Vector3d.ZAxis);
            }

            /// <summary>
            /// Curves already on the outline are taken only when they are the sole candidates,
            /// which lets ChooseNext report a closure. Otherwise the order is: right-hand curves,
            /// then curves lying along the travel line, then left-hand curves. Each group is tried
            /// only if the group before it gave no choice. The chosen curve's far end becomes
            /// nextEnd.
            /// </summary>
            public void Choose(out Curve nextCurve, out int nextEnd)
            {
                var outlineOnly = new CurveList();
                // Add curves to choiceList
                foreach (Curve curve in Curves)
                {
                    if (OutlineEntities.Contains(curve))
                        outlineOnly.Add(curve);
                    else
                        Add(new CurveChoice(curve, Transformation, TraceTolerance));
                }

                if (this.Count == 0)
                {
                    if (outlineOnly.Count > 0)
                    {
                        nextCurve = outlineOnly[0];
                        nextEnd = (nextCurve.ClosestEnd(Point) == 0) ? 1 : 0;
                        return;
                    }
                }

                // Because we are using XOY, curves can only be :
                //  - to the right of the current point
                //  - in front of the current point
                //  - to the left of the current point

                CurveChoice curChoice = null;

                var curvesOnRight = FindCurvesOnRight();

                switch (curvesOnRight.Count)
                {
                    case 0:
                        break;

                    case 1:
                        curChoice = curvesOnRight[0];
                        break;

                    default:
                        curChoice = ChooseFromRight(curvesOnRight);
                        break;
                }

                if (curChoice == null)
                {
                    var curvesInFront = FindCurvesOnFront();

                    switch (curvesInFront.Count)
                    {
                        case 0:
                            break;

                        case 1:
                            curChoice = curvesInFront[0];
                            break;

                        default:
                            curChoice = ChooseFromFront(curvesInFront);
                            break;
                    }
                }

                if (curChoice == null)
                {
                    var curvesOnLeft = FindCurvesOnLeft();

                    switch (curvesOnLeft.Count)
                    {
                        case 0:
                            break;

                        case 1:
                            curChoice = curvesOnLeft[0];
                            break;

                        default:
                            curChoice = ChooseFromLeft(curvesOnLeft);
                            break;
                    }
                }

                if (curChoice != null)
                {
                    nextCurve = curChoice.CurveOriginal;
                    nextEnd = (nextCurve.ClosestEnd(Point) == 0) ? 1 : 0;
                }
                else
                {
                    // Didn't find any curves
                    nextCurve = null;
                    nextEnd = 0;
                }
            }

            /// <summary>
            /// Left-hand group: copies with no part below -tolerance on local Y.
            /// </summary>
            private List<CurveChoice> FindCurvesOnLeft()
            {
                var rtnVal = new List<CurveChoice>();
                var y = -TraceTolerance.EqualPoint;
                foreach (var curve in this)
                {
                    var value = curve.Extents.MinPoint.Y;
                    if (value > y)
                        rtnVal.Add(curve);
                }
                return rtnVal;
            }

            /// <summary>
            /// Straight-ahead group: copies whose whole Y extent stays within ±tolerance. With a
            /// 0.1 tolerance, a curve spanning Y from -0.05 to 0.05 qualifies, and one reaching 0.2
            /// does not.
            /// </summary>
            private List<CurveChoice> FindCurvesOnFront()
            {
                var rtnVal = new List<CurveChoice>();
                var y = TraceTolerance.EqualPoint;
                var mny = -y;
                foreach (var curve in this)
                {
                    var value = curve.Extents.MinPoint.Y;
                    if (value <= y && value >= mny)
                    {
                        value = curve.Extents.MaxPoint.Y;
                        if (value <= y && value >= mny)
                            rtnVal.Add(curve);
                    }
                }
                return rtnVal;
            }

            /// <summary>
            /// Right-hand group: copies reaching below -tolerance on local Y.
            /// </summary>
            private List<CurveChoice> FindCurvesOnRight()
            {
                var rtnVal = new List<CurveChoice>();
                var y = -TraceTolerance.EqualPoint;
                foreach (var curve in this)
                {
                    var value = curve.Extents.MinPoint.Y;
                    if (value < y)
                        rtnVal.Add(curve);
                }
                return rtnVal;
            }

            /// <summary>
            /// Uses the lowest top edge among the left-hand curves, lowered by the tolerance when
            /// it is above it, and picks the curve with the largest X crossing at that height.
            /// </summary>
            private CurveChoice ChooseFromLeft(List<CurveChoice> curves)
            {
                var minY = double.PositiveInfinity;

                // Find the smallest MaxY of all curves
                foreach (var curve in curves)
                {
                    var max = curve.Extents.MaxPoint;
                    if (max.Y < minY)
                        minY = max.Y;
                }
                if (minY > TraceTolerance.EqualPoint)
                    minY -= TraceTolerance.EqualPoint;
                return ChooseWithRay(minY, curves, false);
            }

            /// <summary>
            /// Picks the straight-ahead curve whose extents reach farthest along +X.
            /// </summary>
            private CurveChoice ChooseFromFront(List<CurveChoice> curves)
            {
                CurveChoice result = null;
                var maxX = double.NegativeInfinity;
                foreach (var curve in curves)
                {
                    var max = curve.Extents.MaxPoint;
                    if (max.X > maxX)
                    {
                        maxX = max.X;
                        result = curve;
                    }
                }
                return result;
            }

            /// <summary>
            /// Uses the highest bottom edge among the right-hand curves and picks the curve with
            /// the smallest X crossing at that height. For example, with MinY values of -2 and
            /// -0.5, the line is drawn at Y = -0.5.
            /// </summary>
            private CurveChoice ChooseFromRight(List<CurveChoice> curves)
            {
                // Find the largest MinY of all curves
                var maxY = double.NegativeInfinity;
                foreach (var curve in curves)
                {
                    var min = curve.Extents.MinPoint;
                    if (min.Y > maxY)
                        maxY = min.Y;
                }
                return ChooseWithRay(maxY, curves, true);
            }

            /// <summary>
            /// Casts an infinite line parallel to local X at height y. It keeps the curve with the
            /// smallest crossing X when first is true, or the largest otherwise. It returns null
            /// when no curve crosses, which lets Choose fall through to the next group.
            /// </summary>
            private CurveChoice ChooseWithRay(double y, List<CurveChoice> curves, bool first)
            {
                CurveChoice result = null;
                using (var ray = new Xline())
                {
                    ray.BasePoint = new Point3d(0.0, y, 0.0);
                    ray.UnitDir = Vector3d.XAxis;
                    // Intersect the ray with all the curves, choosing the curve that
                    // is closest in the positive or negative direction
                    var value = first ? double.PositiveInfinity : double.NegativeInfinity;
                    var pts = new Point3dCollection();
                    foreach (var curve in curves)
                    {
                        pts.Clear();
                        curve.CurveTransformed.IntersectWith(ray, Intersect.OnBothOperands, Plane, pts, IntPtr.Zero, IntPtr.Zero);
                        foreach (Point3d pt in pts)
                        {
                            var x = pt.X;
                            if (first)
                            {
                                if (x < value)
                                {
                                    value = x;
                                    result = curve;
                                }
                            }
                            else
                            {
                                if (x > value)
                                {
                                    value = x;
                                    result = curve;
                                }
                            }
                        }
                    }
                    return result;
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Disposes every CurveChoice, and with it each transformed copy, then empties the
            /// list. Later calls do nothing.
            /// </summary>
            protected virtual void Dispose(bool isDisposing)
            {
                if (m_isDisposed) return;

                m_isDisposed = true;

                foreach (var choice in this)
                    choice.Dispose();
                Clear();
            }
        }

        #endregion
    }
}

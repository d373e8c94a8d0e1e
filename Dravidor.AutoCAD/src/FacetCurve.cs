/*
 * Tessellates an AutoCAD curve between two parameters into a doubly linked chain of FacetCurveNode
 * objects and exposes their points as Points. Every constructor ends in Initialize, which runs
 * three steps in order: seed the chain (lines and the three polyline kinds by their vertices, any
 * other curve by two or three generic nodes), refine it, then collect the points. Refine walks the
 * chain one span at a time and asks SpanWithinTolerance whether the span stays within
 * ToleranceGoal; a failing span is split at its parameter midpoint and re-tested, and a passing
 * span raises ToleranceAchieved. Points stays null when refinement stops at the step limit or an
 * exception is caught, and the extents, boundary, polyline and transform helpers then work from
 * the chain or from Points.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Dravidor.AutoCAD;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravidor.AutoCAD
{
    /// <summary>
    /// Converts a curve into a set of discrete tessellated points such that they are within a specified tolerance of the curve.
    /// </summary>
    public class FacetCurve
    {
        /// <summary>
        /// The maximum number of iterations.
        /// </summary>
        public const int MAX_STEPS = 100000;

        /// <summary>
        /// Source curve that every node and the midpoint test evaluate; TransformBy can modify it
        /// in place.
        /// </summary>
        private Curve m_curve;
        /// <summary>
        /// Largest chord deviation a span may have before SpanWithinTolerance rejects it and Refine
        /// splits it.
        /// </summary>
        private double m_toleranceGoal;
        /// <summary>
        /// Running maximum of the deviations reported for accepted spans; Initialize resets it to
        /// zero.
        /// </summary>
        private double m_toleranceAchieved;

        /// <summary>
        /// Number of splits Refine has made; accepted spans do not count.
        /// </summary>
        private int m_stepCount;
        /// <summary>
        /// Split limit; Refine stops once m_stepCount exceeds it, so up to maxSteps + 1 splits
        /// happen before it gives up.
        /// </summary>
        private int m_maxSteps;
        /// <summary>
        /// Set only when Refine reaches the end of the chain; GetPoints and CreatePolyline return
        /// null while it is false.
        /// </summary>
        private bool m_isRefined;

        /// <summary>
        /// Head of the node chain, held in the order the seeding step added the nodes; null until
        /// seeding builds at least one node.
        /// </summary>
        private FacetCurveNode m_firstNode;
        /// <summary>
        /// The source curve.
        /// </summary>
        public Curve Curve { get { return m_curve; } }
        /// <summary>
        /// The desired fidelity of the points generated.
        /// </summary>
        public double ToleranceGoal { get { return m_toleranceGoal; } set { m_toleranceGoal = value; } }
        /// <summary>
        /// The maxinum achievable tolerance.
        /// </summary>
        public double ToleranceAchieved { get { return m_toleranceAchieved; } set { m_toleranceAchieved = value; } }
        /// <summary>
        /// Gets the points collection.
        /// </summary>
        /// <value>
        /// The points.
        /// </value>
        public Point3dCollection Points { get; protected set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FacetCurve" /> class.
        /// </summary>
        /// <param name="curve">The curve.</param>
        /// <param name="toleranceGoal">The tolerance goal.</param>
        public FacetCurve(Curve curve, double toleranceGoal) : this(curve, curve.StartParam, curve.EndParam, toleranceGoal, MAX_STEPS)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FacetCurve" /> class.
        /// </summary>
        /// <param name="curve">The curve.</param>
        /// <param name="toleranceGoal">The tolerance goal.</param>
        /// <param name="maxSteps">The maximum steps.</param>
        public FacetCurve(Curve curve, double toleranceGoal, int maxSteps) : this(curve, curve.StartParam, curve.EndParam, toleranceGoal, maxSteps)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="FacetCurve"/> class.
        /// </summary>
        /// <param name="curve">The curve.</param>
        /// <param name="startParam">The start param.</param>
        /// <param name="endParam">The end param.</param>
        /// <param name="toleranceGoal">The tolerance goal.</param>
        public FacetCurve(Curve curve, double startParam, double endParam, double toleranceGoal) : this(curve, startParam, endParam, toleranceGoal, MAX_STEPS)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FacetCurve"/> class.
        /// </summary>
        /// <param name="curve">The curve.</param>
        /// <param name="startParam">The start param.</param>
        /// <param name="endParam">The end param.</param>
        /// <param name="toleranceGoal">The tolerance goal.</param>
        /// <param name="maxSteps">The maximum steps.</param>
        public FacetCurve(Curve curve, double startParam, double endParam, double toleranceGoal, int maxSteps)
        {
            Initialize(curve, startParam, endParam, toleranceGoal, maxSteps);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FacetCurve"/> class.
        /// </summary>
        /// <param name="curve">The curve.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="toleranceGoal">The tolerance goal.</param>
        public FacetCurve(Curve curve, Point3d startPoint, Point3d endPoint, double toleranceGoal) : this(curve, startPoint, endPoint, toleranceGoal, MAX_STEPS)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FacetCurve"/> class.
        /// </summary>
        /// <param name="curve">The curve.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="toleranceGoal">The tolerance goal.</param>
        /// <param name="maxSteps">The maximum steps.</param>
        public FacetCurve(Curve curve, Point3d startPoint, Point3d endPoint, double toleranceGoal, int maxSteps)
        {
            // Both endpoints become parameters here, so point-based construction follows the same
            // seeding and refinement path as the parameter-based constructors.
            double startParam = curve.GetParameterNear(startPoint);
            double endParam = curve.GetParameterNear(endPoint);

            Initialize(curve, startParam, endParam, toleranceGoal, maxSteps);
        }

        protected void Initialize(Curve curve, double startParam, double endParam, double toleranceGoal, int maxSteps)
        {
            // Any exception in seeding, refinement or collection is shown, not rethrown, so the
            // constructor still returns an object whose Points may be null.
            try
            {
                m_curve = curve;
                m_toleranceGoal = toleranceGoal;
                m_maxSteps = maxSteps;

                // Resets the results so that state from an earlier run cannot leak into this one.
                m_toleranceAchieved = 0.0;
                m_stepCount = 0;
                m_isRefined = false;

                // A type-specific seeder returns true once it recognises the curve type, and then
                // the generic two- or three-node start is skipped.
                if (!CheckCurve(startParam, endParam))
                    StartNodes(startParam, endParam);

                // Refine's return value is ignored here; its outcome reaches GetPoints through
                // m_isRefined.
                Refine();

                // Gets null when Refine returned early, which also happens on an empty chain.
                Points = GetPoints();
            }
            catch(Exception ex)
            {
                ex.ShowException();
            }
        }

        /// <summary>
        /// The first type test that matches wins, and it returns true even if it built no nodes;
        /// for example, a Polyline2d whose first usable vertex lies beyond endParam leaves
        /// m_firstNode null, so Refine returns false and Points stays null.
        /// </summary>
        protected bool CheckCurve(double startParam, double endParam)
        {
            if (CheckLine(startParam, endParam)) return true;

            if (CheckPolyline(startParam, endParam)) return true;

            if (CheckPolyline2d(startParam, endParam)) return true;

            if (CheckPolyline3d(startParam, endParam)) return true;

            return false;
        }

        /// <summary>
        /// A line is seeded with only its two end nodes, and Refine still tests that single span.
        /// </summary>
        protected bool CheckLine(double startParam, double endParam)
        {
            Line line = m_curve as Line;

            if (line != null)
            {
                FacetCurveNode first = new FacetCurveNode(startParam, m_curve);
                FacetCurveNode last = new FacetCurveNode(endParam, m_curve);

                m_firstNode = first;
                first.Next = last;
                last.Previous = first;

                return true;
            }

            return false;
        }

        /// <summary>
        /// A lightweight polyline is seeded with startParam, the parameter of each vertex inside
        /// the range, and an extra midpoint on every arc segment. Trace: vertices at parameters 0,
        /// 1 and 2, bulge 0.5 at vertex 0, range 0 to 2: vertex 0 is skipped but its bulge is kept,
        /// vertex 1 adds 0.5 and then 1, vertex 2 adds 2, which already equals endParam, giving 0,
        /// 0.5, 1 and 2.
        /// </summary>
        protected bool CheckPolyline(double startParam, double endParam)
        {
            Polyline polyline = m_curve as Polyline;

            if(polyline != null)
            {
                List<double> paramList = new List<double>();
                paramList.Add(startParam);

                // The bulge stored at the previous vertex describes the segment that ends at the
                // current vertex.
                double lastBulge = 0.0;
                double lastParam = 0.0;

                for (int i = 0, n = polyline.NumberOfVertices; i < n; i++)
                {
                    Point3d point = polyline.GetPoint3dAt(i);

                    double param = m_curve.GetParameterNear(point);

                    // Keeps the parameters non-decreasing: a vertex that maps to a smaller
                    // parameter than the one before it is placed one unit after the previous
                    // parameter.
                    if (param < lastParam)
                        param = lastParam + 1.0;

                    // Vertices at or before startParam are skipped. Seeding begins at startParam.
                    if (param <= startParam)
                    {
                        // Even a skipped vertex records its bulge, so an arc that leads into the
                        // first kept vertex still gets its midpoint.
                        lastBulge = polyline.GetBulgeAt(i);
                        lastParam = param;
                        continue;
                    }

                    if (param > endParam)
                    {
                        // we've gone beyond the range we're asked for
                        break;
                    }

                    // Splitting an arc segment halves its sweep; a semicircle with bulge 1 becomes
                    // two quarter arcs whose end tangents are not parallel.
                    if (lastBulge.IsNotEqualToZero())
                    {
                        // Midpoint in parameter space between the last entry and this vertex, e.g.
                        // (0 + 1) / 2 = 0.5.
                        double mid = (paramList.Last() + param) / 2.0;
                        paramList.Add(mid);
                    }

                    paramList.Add(param);

                    lastBulge = polyline.GetBulgeAt(i);
                    lastParam = param;
                }

                if (paramList.Count > 0)
                {
                    // Closes the list at endParam when the loop broke early or ran out of
                    // vertices; lastBulge is then the bulge of the segment that holds endParam.
                    if (paramList.Last().IsNotEqualTo(endParam))
                    {
                        if (lastBulge.IsNotEqualToZero())
                        {
                            double mid = (paramList.Last() + endParam) / 2.0;
                            paramList.Add(mid);
                        }

                        paramList.Add(endParam);
                    }
                }

                // Links the parameters into the chain in list order; the first one becomes
                // m_firstNode.
                FacetCurveNode lastNode = null;

                foreach(var p in paramList)
                {
                    FacetCurveNode node = new FacetCurveNode(p, m_curve);

                    if (lastNode == null)
                        m_firstNode = node;
                    else
                    {
                        lastNode.Next = node;
                        node.Previous = lastNode;
                    }

                    lastNode = node;
                }

                return true;
            }

            return false;
        }

        protected bool CheckPolyline2d(double startParam, double endParam)
        {
            Polyline2d polyline = m_curve as Polyline2d;

            if (polyline != null)
            {
                // A database-resident 2D polyline has its vertices opened for read inside a
                // transaction on its database; an unsaved polyline is enumerated directly, and the
                // using block accepts the null transaction in that case.
                using (AutoTransaction autoTransaction = polyline.ObjectId.IsValid?new AutoTransaction(polyline.ObjectId.Database):null)
                {
                    FacetCurveNode lastNode = null;

                    List<Vertex2d> vertexList = new List<Vertex2d>();

                    if (polyline.ObjectId.IsValid)
                    {
                        Transaction transaction = autoTransaction.Transaction;
                        foreach(ObjectId id in polyline)
                        {
                            var vertex = (Vertex2d)transaction.GetObject(id, OpenMode.ForRead);
                            vertexList.Add(vertex);
                        }
                    }
                    else
                    {
                        foreach(Vertex2d vertex in polyline)
                            vertexList.Add(vertex);
                    }

                    foreach(var vertex in vertexList)
                    {
                        // Spline-fit and curve-fit vertices are skipped, so only the remaining
                        // vertices seed nodes and Refine fills in the shape between them.
                        switch(vertex.VertexType)
                        {
                            case Vertex2dType.SplineFitVertex:
                            case Vertex2dType.CurveFitVertex:
                                continue;
                        }

                        Point3d point = vertex.Position;

                        double param = m_curve.GetParameterNear(point);

                        // Vertices are assumed to come in increasing parameter order, so the first
                        // vertex past endParam ends the scan.
                        if (param > endParam)
                        {
                            // we've gone beyond the range we're asked for
                            break;
                        }

                        FacetCurveNode node = new FacetCurveNode(param, m_curve);

                        if (lastNode == null)
                            m_firstNode = node;
                        else
                        {
                            lastNode.Next = node;
                            node.Previous = lastNode;
                        }

                        lastNode = node;
                    }

                    if (lastNode != null)
                    {
                        // Appends an endParam node when the last kept vertex does not sit at it.
                        if (endParam.IsNotEqualTo(lastNode.Parameter))
                        {
                            FacetCurveNode node = new FacetCurveNode(endParam, m_curve);

                            lastNode.Next = node;
                            node.Previous = lastNode;
                        }
                    }
                }

                return true;
            }

            return false;
        }

        protected bool CheckPolyline3d(double startParam, double endParam)
        {
            Polyline3d polyline = m_curve as Polyline3d;

            if (polyline != null)
            {
                // Same vertex-seeding pattern as the 2D case, for 3D polyline vertices.
                using (AutoTransaction autoTransaction = polyline.ObjectId.IsValid ? new AutoTransaction(polyline.ObjectId.Database) : null)
                {
                    FacetCurveNode lastNode = null;

                    List<PolylineVertex3d> vertexList = new List<PolylineVertex3d>();

                    if (polyline.ObjectId.IsValid)
                    {
                        Transaction transaction = autoTransaction.Transaction;
                        foreach (ObjectId id in polyline)
                        {
                            var vertex = (PolylineVertex3d)transaction.GetObject(id, OpenMode.ForRead);
                            vertexList.Add(vertex);
                        }
                    }
                    else
                    {
                        foreach (PolylineVertex3d vertex in polyline)
                            vertexList.Add(vertex);
                    }

                    foreach (var vertex in vertexList)
                    {
                        // Fit vertices are skipped, leaving only the other vertices as seeds.
                        if (vertex.VertexType == Vertex3dType.FitVertex)
                            continue;

                        Point3d point = vertex.Position;

                        double param = m_curve.GetParameterNear(point);

                        if (param > endParam)
                        {
                            // we've gone beyond the range we're asked for
                            break;
                        }

                        FacetCurveNode node = new FacetCurveNode(param, m_curve);

                        if (lastNode == null)
                            m_firstNode = node;
                        else
                        {
                            lastNode.Next = node;
                            node.Previous = lastNode;
                        }

                        lastNode = node;
                    }

                    if (lastNode != null)
                    {
                        // Appends an endParam node when the last kept vertex does not sit at it.
                        if (endParam.IsNotEqualTo(lastNode.Parameter))
                        {
                            FacetCurveNode node = new FacetCurveNode(endParam, m_curve);

                            lastNode.Next = node;
                            node.Previous = lastNode;
                        }
                    }
                }

                return true;
            }

            return false;
        }

        protected Point3dCollection GetPoints()
        {
            // A partly refined chain is not handed out as points.
            if (!m_isRefined)
                return null;

            // Builds a fresh collection on each call, in chain order from m_firstNode;
            // CreatePolyline disposes the one it gets.
            Point3dCollection points = new Point3dCollection();

            var node = m_firstNode;
            int i = 0;

            while (node != null)
            {
                points.Add(node.Point);
                node = node.Next;

                ++i;
            }

            return points;
        }

        /// <summary>
        /// Gets the extents.
        /// </summary>
        /// <returns></returns>
        public Extents3d GetExtents()
        {
            // Reads the chain directly, not Points, so it returns the nodes' extents even when
            // refinement stopped early.
            Extents3d extents = new Extents3d();

            for (var node = m_firstNode; node != null; node = node.Next)
            {
                extents.AddPoint(node.Point);
            }


            return extents;
        }

        /// <summary>
        /// Creates the polyline.
        /// </summary>
        /// <param name="isClosed">if set to <c>true</c> [is closed].</param>
        /// <returns></returns>
        public Polyline3d CreatePolyline(bool isClosed)
        {
            // The collection is disposed when the block exits, including after the return inside
            // it.
            using (var points = GetPoints())
            {
                if(points != null)
                {
                    // The polyline is newly created and not added to any database; the caller
                    // receives it.
                    var polyline = new Polyline3d(Poly3dType.SimplePoly, points, isClosed);

                    return polyline;
                }
            }

            return null;
        }

        /// <summary>
        /// Spans the within tolerance.
        /// </summary>
        /// <param name="startNode">The start node.</param>
        /// <param name="endNode">The end node.</param>
        /// <param name="midParameter">The mid parameter.</param>
        /// <param name="toleranceAchieved">The tolerance achieved.</param>
        /// <returns></returns>
        public virtual bool SpanWithinTolerance(FacetCurveNode startNode, FacetCurveNode endNode, out double midParameter, out double toleranceAchieved)
        {
            // The midpoint is produced whether or not the span passes; Refine uses it only to
            // split a failing span.
            midParameter = (startNode.Parameter + endNode.Parameter) / 2.0;
            toleranceAchieved = 0.0;

            // Two tests run in turn. First, where the end tangent lines come closest, their
            // distance from the chord estimates the bulge. Second, the curve point at midParameter
            // is measured against the chord. Example: a unit-circle quarter arc from (1,0) to
            // (0,1) has tangents meeting at (1,1), which is about 0.707 from the chord x + y = 1,
            // while the curve midpoint (0.707,0.707) is about 0.293 away; with a goal of 0.5 the
            // tangent test already fails.
            using (Line3d startLine = new Line3d(startNode.Point, startNode.Tangent))
            {
                using (Line3d endLine = new Line3d(endNode.Point, endNode.Tangent))
                {
                    using (Line3d chordLine = new Line3d(startNode.Point, endNode.Point))
                    {
                        var pts = startLine.GetClosestPointTo(endLine);

                        try
                        {
                            // When fewer than two closest points come back, only the midpoint test
                            // below decides.
                            if (pts.Length > 1)
                            {
                                Point3d startPoint = pts[0].GetPoint();
                                Point3d endPoint = pts[1].GetPoint();

                                double startDist = chordLine.GetDistanceTo(startPoint);
                                double endDist = chordLine.GetDistanceTo(endPoint);

                                // The larger of the two distances is kept as the span's deviation
                                // estimate.
                                toleranceAchieved = startDist > endDist ? startDist : endDist;

                                // Fails the span early, without evaluating the curve.
                                if (toleranceAchieved > ToleranceGoal)
                                    return false;
                            }

                            Point3d midPoint;

                            try
                            {
                                midPoint = m_curve.GetPointAtParameter(midParameter);
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception ex)
                            {
                                // On an InvalidInput error the midpoint is taken by arc length
                                // instead, e.g. distances 2 and 6 give a midpoint at distance 4.
                                if (ex.ErrorStatus == Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput)
                                {
                                    double dist0 = m_curve.GetDistanceAtParameter(startNode.Parameter);
                                    double dist1 = m_curve.GetDistanceAtParameter(endNode.Parameter);

                                    // If both ends lie at the same distance along the curve, no
                                    // distance-based midpoint exists, and the error propagates to
                                    // Initialize's handler.
                                    if (Math.Abs(dist0 - dist1) < Autodesk.AutoCAD.Geometry.Tolerance.Global.EqualPoint)
                                        throw;

                                    double dist = (dist0 + dist1) / 2.0;

                                    midPoint = m_curve.GetPointAtDist(dist);
                                }
                                else
                                {
                                    throw;
                                }
                            }

                            // Actual deviation of the curve's midpoint from the chord.
                            double thickness = chordLine.GetDistanceTo(midPoint);

                            if (thickness > ToleranceGoal)
                            {
                                // Reported only on failure; a passing span reports the tangent
                                // estimate, or zero when no tangent points came back.
                                toleranceAchieved = thickness;
                                return false;
                            }
                        }
                        finally
                        {
                            pts.DisposeOf();
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Starts the nodes.
        /// </summary>
        /// <param name="startParam">The start param.</param>
        /// <param name="endParam">The end param.</param>
        protected void StartNodes(double startParam, double endParam)
        {
            // Generic seeding for curve types without their own vertex logic.
            try
            {
                var startNode = new FacetCurveNode(startParam, m_curve);
                var endNode = new FacetCurveNode(endParam, m_curve);

                m_firstNode = startNode;

                // When the range covers a whole closed curve, its start and end points coincide
                // and a single span would have a zero-length chord; an extra node a third of the
                // way along avoids that, e.g. parameters 0 and 6 give a node at 2.
                if (m_curve.Closed)
                {
                    double midParam = startParam + (endParam - startParam) / 3.0;
                    var midNode = new FacetCurveNode(midParam, m_curve);

                    startNode.Next = midNode;
                    midNode.Previous = startNode;

                    midNode.Next = endNode;
                    endNode.Previous = midNode;
                }
                else
                {
                    startNode.Next = endNode;
                    endNode.Previous = startNode;
                }
            }
            catch(Exception ex)
            {
                ex.ShowException();
            }
        }

        /// <summary>
        /// Refines this instance.
        /// </summary>
        /// <returns></returns>
        protected bool Refine()
        {
            // Nothing to refine; m_isRefined stays false.
            if (m_firstNode == null)
                return false;

            var startNode = m_firstNode;
            var endNode = startNode.Next;

            // startNode is always the last accepted node. After a split, endNode moves back to the
            // new midpoint, so the left half is re-tested first and the right half only once
            // startNode advances. Example: span 0 to 4 fails, giving a node at 2; span 0 to 2
            // passes; then span 2 to 4 is tested.
            while (endNode != null)
            {
                double achievedTolerance;
                double midParameter;

                bool withinTolerance = SpanWithinTolerance(startNode, endNode, out midParameter, out achievedTolerance);
                if (!withinTolerance)
                {
                    var newNode = new FacetCurveNode(midParameter, m_curve);

                    startNode.Next = newNode;
                    newNode.Next = endNode;
                    newNode.Previous = startNode;
                    endNode.Previous = newNode;

                    // The span is re-tested with the new node as its end.
                    endNode = newNode;

                    m_stepCount++;
                }
                else
                {
                    // Only accepted spans contribute to ToleranceAchieved.
                    if (achievedTolerance > m_toleranceAchieved) m_toleranceAchieved = achievedTolerance;

                    startNode = endNode;
                    endNode = startNode.Next;
                }

                // Checked after each iteration; stopping here leaves a partly refined chain and
                // m_isRefined false.
                if (m_stepCount > m_maxSteps)
                    return false;
            }

            // Sets the flag and returns true in one step.
            return m_isRefined = true;
        }

        /// <summary>
        /// Calculates the extents.
        /// </summary>
        /// <returns></returns>
        public Extents3d CalcExtents()
        {
            // Starts from infinite bounds and reads Points, not the chain, so with Points null the
            // infinite corners go straight to Extents3d.
            double minX = double.PositiveInfinity;
            double minY = double.PositiveInfinity;
            double minZ = double.PositiveInfinity;
            double maxX = double.NegativeInfinity;
            double maxY = double.NegativeInfinity;
            double maxZ = double.NegativeInfinity;

            if (Points != null)
            {
                foreach (Point3d pt in Points)
                {
                    if (pt.X < minX) minX = pt.X;
                    if (pt.Y < minY) minY = pt.Y;
                    if (pt.Z < minZ) minZ = pt.Z;

                    if (pt.X > maxX) maxX = pt.X;
                    if (pt.Y > maxY) maxY = pt.Y;
                    if (pt.Z > maxZ) maxZ = pt.Z;
                }
            }

            var extents = new Extents3d(new Point3d(minX, minY, minZ), new Point3d(maxX, maxY, maxZ));

            return extents;
        }

        /// <summary>
        /// Finds the boundary.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <returns></returns>
        public bool FindBoundary(Point3dCollection points)
        {
            // Appends the six extremes in the order left, right, bottom, top, low, high; when
            // Points is null nothing is appended and the result is false.
            Point3d left, right, bottom, top, low, high;

            if (FindBoundary(out left, out right, out bottom, out top, out low, out high))
            {
                points.Add(left); points.Add(right); points.Add(bottom);
                points.Add(top); points.Add(low); points.Add(high);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the boundary.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <param name="bottom">The bottom.</param>
        /// <param name="top">The top.</param>
        /// <param name="low">The low.</param>
        /// <param name="high">The high.</param>
        /// <returns></returns>
        public bool FindBoundary(out Point3d left, out Point3d right, out Point3d bottom, out Point3d top, out Point3d low, out Point3d high)
        {
            // Each extreme is tracked as a whole point, not as a single coordinate; the
            // comparisons are strict, so on a tie the first point found is kept.
            Point3d infPt = new Point3d(double.PositiveInfinity, double.PositiveInfinity, double.PositiveInfinity);

            left = bottom = low = infPt;
            right = top = high = new Point3d(double.NegativeInfinity, double.NegativeInfinity, double.NegativeInfinity);

            if (Points != null)
            {
                foreach (Point3d pt in Points)
                {
                    if (pt.X < left.X) left = pt;
                    if (pt.Y < bottom.Y) bottom = pt;
                    if (pt.Z < low.Z) low = pt;

                    if (pt.X > right.X) right = pt;
                    if (pt.Y > top.Y) top = pt;
                    if (pt.Z > high.Z) high = pt;
                }

                // Each extreme is replaced by its closest point on the source curve, without
                // extending the curve.
                left = this.Curve.GetClosestPointTo(left, false);
                right = this.Curve.GetClosestPointTo(right, false);
                bottom = this.Curve.GetClosestPointTo(bottom, false);
                top = this.Curve.GetClosestPointTo(top, false);
                low = this.Curve.GetClosestPointTo(low, false);
                high = this.Curve.GetClosestPointTo(high, false);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Transforms the curve and/or points by the specified transformation.
        /// </summary>
        /// <param name="xform"></param>
        /// <param name="doCurve">Whether the Curve should be transformed.</param>
        public void TransformBy(Matrix3d xform, bool doCurve)
        {
            // The curve is changed in place only when doCurve is set; with doCurve false, Points
            // is transformed while Curve keeps its old position.
            if (doCurve && m_curve != null)
                m_curve.TransformBy(xform);

            if (Points != null)
                Points.TransformBy(xform);
        }
    }
}

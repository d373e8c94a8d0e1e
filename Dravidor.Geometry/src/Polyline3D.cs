using Dravidor.Business;
using System;
using System.Collections.Generic;

namespace Dravidor.Geometry
{
    /// <summary>
    /// One vertex of a polyline: its point and the bulge of the segment that starts there
    /// (tan of a quarter of the arc's sweep, positive counter-clockwise about the polyline normal,
    /// 0 for a straight segment).
    /// </summary>
    public class Vertex3D
    {
        public Point3D Point { get; set; }
        public double Bulge { get; set; }

        public Vertex3D(Point3D point, double bulge = 0.0)
        {
            Point = point;
            Bulge = bulge;
        }

        public Vertex3D(Vertex3D copyFrom) : this(copyFrom.Point.Clone(), copyFrom.Bulge) { }
    }

    public class Vertex3Ds : List<Vertex3D>
    {
        /// <summary>
        /// Adds a vertex holding a copy of point; index -1 appends, any other index inserts there.
        /// </summary>
        public Vertex3D NewVertex(Point3D point, double bulge = 0.0, int index = -1)
        {
            Vertex3D vertex = new Vertex3D(point.Clone(), bulge);
            if (index < 0)
                Add(vertex);
            else
                Insert(index, vertex);
            return vertex;
        }
    }

    public class Polyline3Ds : List<Polyline3D> { }

    /// <summary>
    /// A chain of straight and arc segments through the vertices, lying in the plane of Normal.
    /// A closed polyline has a last segment from the last vertex back to the first. Positions along
    /// it are distances from the first vertex.
    /// </summary>
    public class Polyline3D : IHasExtents3D
    {
        Vector3D m_normal = Vector3D.ZAxis;

        public Vertex3Ds Vertices { get; } = new Vertex3Ds();

        /// <summary>
        /// The getter hands out the polyline's own vector, so changing it changes the polyline; the
        /// setter stores a copy.
        /// </summary>
        public Vector3D Normal
        {
            get { return m_normal; }
            set { m_normal = new Vector3D(value); }
        }

        public bool IsClosed { get; set; }

        public Polyline3D() { }

        public Polyline3D(Polyline3D copyFrom)
        {
            foreach (Vertex3D vertex in copyFrom.Vertices)
                Vertices.Add(new Vertex3D(vertex));
            m_normal = copyFrom.m_normal.Clone();
            IsClosed = copyFrom.IsClosed;
        }

        #region Segments
        int SegmentCount
        {
            get
            {
                int count = Vertices.Count;
                if (count < 2) return 0;
                return IsClosed ? count : count - 1;
            }
        }

        Segment GetSegment(int index)
        {
            Vertex3D start = Vertices[index];
            Vertex3D end = Vertices[(index + 1) % Vertices.Count];
            return new Segment(start.Point, end.Point, start.Bulge, m_normal);
        }

        IEnumerable<Segment> Segments()
        {
            for (int i = 0; i < SegmentCount; i++)
                yield return GetSegment(i);
        }

        double Length
        {
            get
            {
                double length = 0.0;
                foreach (Segment segment in Segments())
                    length += segment.Length;
                return length;
            }
        }

        /// <summary>
        /// Finds the segment nearest to point and the distance along the polyline of the nearest
        /// point on it. False when the polyline has no segment or the point is further than the
        /// point tolerance from it.
        /// </summary>
        bool Locate(Point3D point, PointVectorTolerance tolerance, out Segment found, out double segmentDistance, out double distance)
        {
            found = null; segmentDistance = 0.0; distance = 0.0;
            double best = double.PositiveInfinity;
            double startDistance = 0.0;
            foreach (Segment segment in Segments())
            {
                double along = segment.ClosestDistanceAlong(point);
                double gap = segment.PointAtDistance(along).DistanceTo(point);
                if (gap < best)
                {
                    best = gap; found = segment; segmentDistance = along; distance = startDistance + along;
                }
                startDistance += segment.Length;
            }
            return found != null && best <= tolerance.Point();
        }

        Point3D PointAtDistance(double distance)
        {
            double startDistance = 0.0;
            Segment last = null;
            foreach (Segment segment in Segments())
            {
                if (distance <= startDistance + segment.Length)
                    return segment.PointAtDistance(distance - startDistance);
                startDistance += segment.Length;
                last = segment;
            }
            return last?.PointAtDistance(last.Length);
        }
        #endregion

        #region Queries
        public Extents3D GetExtents()
        {
            Extents3D extents = new Extents3D();
            foreach (Vertex3D vertex in Vertices)
                extents.Extend(vertex.Point);
            foreach (Segment segment in Segments())
                segment.ExtendArcExtents(extents);
            return extents;
        }

        /// <summary>
        /// The point distance further along the polyline than point (back for a negative distance).
        /// A closed polyline wraps round; on an open one null is returned past either end, and null
        /// too when point is not on the polyline.
        /// </summary>
        public Point3D OffsetPoint(Point3D point, double distance, PointVectorTolerance tolerance = null)
        {
            Segment segment;
            double segmentDistance, at;
            if (!Locate(point, tolerance, out segment, out segmentDistance, out at))
                return null;

            double length = Length;
            double target = at + distance;
            if (IsClosed)
            {
                if (length <= 0.0) return null;
                target %= length;
                if (target < 0.0) target += length;
            }
            else if (!target.IsInRange(0.0, length, GeometryHelper.TOLERANCE))
                return null;

            return PointAtDistance(Math.Max(0.0, Math.Min(length, target)));
        }

        /// <summary>
        /// The derivative at the point of the polyline nearest to point, for a parameter running
        /// from 0 to 1 along each segment: the chord vector on a straight segment, sweep times the
        /// tangent radius vector on an arc.
        /// </summary>
        public Vector3D FirstDerivative(Point3D point, PointVectorTolerance tolerance = null)
        {
            Segment segment;
            double segmentDistance, at;
            Locate(point, tolerance, out segment, out segmentDistance, out at);
            return segment == null ? new Vector3D() : segment.FirstDerivative(segmentDistance);
        }

        /// <summary>
        /// The second derivative at the point nearest to point: zero on a straight segment, pointing
        /// to the centre on an arc.
        /// </summary>
        public Vector3D SecondDerivative(Point3D point, PointVectorTolerance tolerance = null)
        {
            Segment segment;
            double segmentDistance, at;
            Locate(point, tolerance, out segment, out segmentDistance, out at);
            return segment == null ? new Vector3D() : segment.SecondDerivative(segmentDistance);
        }

        /// <summary>
        /// Adds to points every point where a segment of this polyline meets one of that polyline
        /// (for segments lying along each other, the ends of the shared stretch). Points already in
        /// the list within the tolerance are not added again. True when any point was found.
        /// </summary>
        public bool IntersectWith(Polyline3D that, Point3DList points, PointVectorTolerance tolerance = null)
        {
            tolerance = tolerance ?? PointVectorTolerance.Global;
            bool found = false;
            foreach (Segment segment1 in Segments())
            {
                foreach (Segment segment2 in that.Segments())
                {
                    foreach (Point3D point in segment1.IntersectWith(segment2, tolerance))
                    {
                        points.AddUnique(point, tolerance);
                        found = true;
                    }
                }
            }
            return found;
        }
        #endregion

        #region Transforms
        /// <summary>
        /// Transforms the vertices and the normal; a mirroring matrix also turns the arcs the other
        /// way round the new normal, so the bulges change sign.
        /// </summary>
        public void TransformBy(Matrix3D xform)
        {
            foreach (Vertex3D vertex in Vertices)
                vertex.Point.TransformBy(xform);
            m_normal.TransformBy(xform);
            m_normal = m_normal.GetNormal();
            if (xform.IsMirrored)
            {
                foreach (Vertex3D vertex in Vertices)
                    vertex.Bulge = -vertex.Bulge;
            }
        }
        #endregion

        /// <summary>
        /// A straight or arc segment. On an arc, a point is Centre + A cos(φ) + B sin(φ) with A the
        /// radius vector to the start, B = Normal x A and φ from 0 to Sweep (negative clockwise).
        /// </summary>
        class Segment
        {
            public Point3D Start, End, Centre;
            public Vector3D Normal, A, B;
            public double Bulge, Sweep, Radius;

            public bool IsArc { get { return Centre != null; } }

            public Segment(Point3D start, Point3D end, double bulge, Vector3D normal)
            {
                Start = start; End = end; Bulge = bulge; Normal = normal.GetNormal();
                double chord = start.DistanceTo(end);
                if (bulge.IsEqualToZero() || chord == 0.0 || Normal.Length == 0.0)
                    return;

                // The centre lies off the chord's midpoint, to the left of the chord (about the
                // normal) for a counter-clockwise arc, at radius minus the sagitta from it.
                Vector3D chordUnit = (end - start) * (1.0 / chord);
                Vector3D left = Normal.CrossProduct(chordUnit);
                double sagitta = Math.Abs(bulge) * chord / 2.0;
                Radius = chord * (1.0 + bulge * bulge) / (4.0 * Math.Abs(bulge));
                Centre = start.MidPoint(end) + left * ((Radius - sagitta) * Math.Sign(bulge));
                Sweep = 4.0 * Math.Atan(bulge);
                A = start - Centre;
                B = Normal.CrossProduct(A);
            }

            public double Length { get { return IsArc ? Radius * Math.Abs(Sweep) : Start.DistanceTo(End); } }

            double AngleAt(double distance)
            {
                return Radius == 0.0 ? 0.0 : Math.Sign(Sweep) * distance / Radius;
            }

            Point3D PointAtAngle(double angle)
            {
                return Centre + A * Math.Cos(angle) + B * Math.Sin(angle);
            }

            public Point3D PointAtDistance(double distance)
            {
                if (IsArc)
                    return PointAtAngle(AngleAt(distance));
                double length = Length;
                if (length == 0.0) return Start.Clone();
                return Start + (End - Start) * (distance / length);
            }

            /// <summary>
            /// The angle of point about the centre, from the start, measured in the direction of the
            /// sweep and folded into [0, 2π).
            /// </summary>
            double SweepAngleOf(Point3D point)
            {
                Vector3D radial = point - Centre;
                double angle = Math.Atan2(radial.DotProduct(B), radial.DotProduct(A));
                return (Math.Sign(Sweep) * angle).Radians2PI();
            }

            /// <summary>
            /// True when point (taken as on the circle) lies on the arc, the ends widened by the
            /// point tolerance.
            /// </summary>
            bool IsWithinSweep(Point3D point, double tolerance)
            {
                double angle = SweepAngleOf(point);
                double sweep = Math.Abs(Sweep);
                double angleTolerance = tolerance / Radius;
                return angle <= sweep + angleTolerance || angle >= GeometryHelper.TWO_PI - angleTolerance;
            }

            /// <summary>
            /// The distance along the segment of the point on it nearest to point.
            /// </summary>
            public double ClosestDistanceAlong(Point3D point)
            {
                if (!IsArc)
                {
                    double length = Length;
                    if (length == 0.0) return 0.0;
                    return Math.Max(0.0, Math.Min(length, Trig3D.SignedDistance(Start, End - Start, point)));
                }

                double sweep = Math.Abs(Sweep);
                double angle = SweepAngleOf(point);
                if (angle > sweep)
                {
                    // Outside the arc: the nearer end.
                    return point.DistanceTo(Start) <= point.DistanceTo(End) ? 0.0 : Length;
                }
                return angle * Radius;
            }

            public Vector3D FirstDerivative(double distance)
            {
                if (!IsArc)
                    return End - Start;
                Vector3D radial = PointAtDistance(distance) - Centre;
                return Normal.CrossProduct(radial) * Sweep;
            }

            public Vector3D SecondDerivative(double distance)
            {
                if (!IsArc)
                    return new Vector3D();
                Vector3D radial = PointAtDistance(distance) - Centre;
                return radial * (-Sweep * Sweep);
            }

            /// <summary>
            /// Widens extents by the points of an arc that stick out furthest along each world
            /// axis (the ends are added by the caller).
            /// </summary>
            public void ExtendArcExtents(Extents3D extents)
            {
                if (!IsArc) return;
                double[] a = { A.X, A.Y, A.Z };
                double[] b = { B.X, B.Y, B.Z };
                for (int axis = 0; axis < 3; axis++)
                {
                    // Along one axis the arc point is c + a cos φ + b sin φ, extreme where
                    // tan φ = b / a, and half a turn further.
                    if (a[axis] == 0.0 && b[axis] == 0.0) continue;
                    double angle = Math.Atan2(b[axis], a[axis]);
                    foreach (double candidate in new[] { angle, angle + Math.PI })
                    {
                        Point3D point = PointAtAngle(candidate);
                        if ((Math.Sign(Sweep) * candidate).Radians2PI() <= Math.Abs(Sweep))
                            extents.Extend(point);
                    }
                }
            }

            #region Intersections
            public IEnumerable<Point3D> IntersectWith(Segment that, PointVectorTolerance tolerance)
            {
                if (!IsArc && !that.IsArc)
                    return IntersectLines(that, tolerance);
                if (IsArc && that.IsArc)
                    return IntersectArcs(that, tolerance);
                Segment line = IsArc ? that : this;
                Segment arc = IsArc ? this : that;
                return line.IntersectLineArc(arc, tolerance);
            }

            bool IsOn(Point3D point, double tolerance)
            {
                return PointAtDistance(ClosestDistanceAlong(point)).DistanceTo(point) <= tolerance;
            }

            List<Point3D> IntersectLines(Segment that, PointVectorTolerance tolerance)
            {
                List<Point3D> result = new List<Point3D>();
                double t = tolerance.Point();
                Point3D onThis, onThat;
                if (Trig3D.LineIntersect(Start, End, that.Start, that.End, out onThis, out onThat, true, tolerance))
                {
                    result.Add(onThis);
                    return result;
                }

                // Parallel segments on one line share the stretch between the inner ends.
                foreach (Point3D end in new[] { that.Start, that.End })
                    if (IsOn(end, t)) result.Add(end.Clone());
                foreach (Point3D end in new[] { Start, End })
                    if (that.IsOn(end, t)) result.Add(end.Clone());
                return result;
            }

            List<Point3D> IntersectLineArc(Segment arc, PointVectorTolerance tolerance)
            {
                List<Point3D> candidates = new List<Point3D>();
                double t = tolerance.Point();
                Vector3D direction = End - Start;
                double along = direction.DotProduct(arc.Normal);
                double offset = (Start - arc.Centre).DotProduct(arc.Normal);

                if (Math.Abs(along) <= tolerance.Vector() * direction.Length)
                {
                    // The line runs in the arc's plane (or beside it): where it is at the radius.
                    if (Math.Abs(offset) > t) return candidates;
                    Vector3D f = Start - arc.Centre;
                    double qa = direction.DotProduct(direction);
                    double qb = 2.0 * f.DotProduct(direction);
                    double qc = f.DotProduct(f) - offset * offset - arc.Radius * arc.Radius;
                    double discriminant = qb * qb - 4.0 * qa * qc;
                    if (qa == 0.0) return candidates;
                    if (discriminant < 0.0)
                    {
                        // A line passing within the tolerance of the circle touches it.
                        double mu = -qb / (2.0 * qa);
                        Point3D near = Start + direction * mu;
                        if (Math.Abs((near - arc.Centre).Length - arc.Radius) <= t) candidates.Add(near);
                    }
                    else
                    {
                        double root = Math.Sqrt(discriminant);
                        candidates.Add(Start + direction * ((-qb - root) / (2.0 * qa)));
                        if (root > 0.0) candidates.Add(Start + direction * ((-qb + root) / (2.0 * qa)));
                    }
                }
                else
                {
                    // The line crosses the arc's plane at one point.
                    candidates.Add(Start + direction * (-offset / along));
                }

                List<Point3D> result = new List<Point3D>();
                foreach (Point3D point in candidates)
                {
                    if (IsOn(point, t) && arc.IsOn(point, t))
                        result.Add(point);
                }
                return result;
            }

            List<Point3D> IntersectArcs(Segment that, PointVectorTolerance tolerance)
            {
                List<Point3D> candidates = new List<Point3D>();
                double t = tolerance.Point();
                if (Normal.IsParallelTo(that.Normal, tolerance))
                {
                    double planeGap = (that.Centre - Centre).DotProduct(Normal);
                    if (Math.Abs(planeGap) > t) return candidates;

                    // Two circles in one plane.
                    Vector3D between = that.Centre - Centre;
                    between = between - Normal * between.DotProduct(Normal);
                    double d = between.Length;
                    if (d <= t && Math.Abs(Radius - that.Radius) <= t)
                    {
                        // One circle: the arcs share the stretch between their inner ends.
                        foreach (Point3D end in new[] { that.Start, that.End })
                            if (IsOn(end, t)) candidates.Add(end.Clone());
                        foreach (Point3D end in new[] { Start, End })
                            if (that.IsOn(end, t)) candidates.Add(end.Clone());
                        return candidates;
                    }
                    if (d == 0.0 || d > Radius + that.Radius + t || d < Math.Abs(Radius - that.Radius) - t)
                        return candidates;

                    double x = (d * d + Radius * Radius - that.Radius * that.Radius) / (2.0 * d);
                    double h2 = Radius * Radius - x * x;
                    double h = h2 > 0.0 ? Math.Sqrt(h2) : 0.0;
                    Vector3D unit = between * (1.0 / d);
                    Vector3D across = Normal.CrossProduct(unit);
                    Point3D foot = Centre + unit * x;
                    candidates.Add(foot + across * h);
                    if (h > 0.0) candidates.Add(foot - across * h);
                }
                else
                {
                    // This circle meets the other plane where A.n cos φ + B.n sin φ = k.
                    double a = A.DotProduct(that.Normal);
                    double b = B.DotProduct(that.Normal);
                    double k = (that.Centre - Centre).DotProduct(that.Normal);
                    double amplitude = Math.Sqrt(a * a + b * b);
                    if (amplitude == 0.0 || Math.Abs(k) > amplitude) return candidates;
                    double phase = Math.Atan2(b, a);
                    double spread = Math.Acos(k / amplitude);
                    candidates.Add(PointAtAngle(phase + spread));
                    if (spread > 0.0) candidates.Add(PointAtAngle(phase - spread));
                }

                List<Point3D> result = new List<Point3D>();
                foreach (Point3D point in candidates)
                {
                    if (IsWithinSweep(point, t) && that.IsOn(point, t))
                        result.Add(point);
                }
                return result;
            }
            #endregion
        }
    }
}

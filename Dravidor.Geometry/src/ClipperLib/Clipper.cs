// Stand-in for the Clipper polygon clipping library (the members Dravidor.Geometry calls), written for this project.
using System;
using System.Collections.Generic;

namespace ClipperLib
{
    /// <summary>
    /// A vertex on the integer grid; Z is carried along (taken from the input vertex, or
    /// interpolated along the input edge for a crossing point).
    /// </summary>
    public struct IntPoint
    {
        public long X;
        public long Y;
        public long Z;

        public IntPoint(long x, long y, long z = 0) { X = x; Y = y; Z = z; }
    }

    public enum ClipType { ctIntersection, ctUnion, ctDifference, ctXor }

    public enum PolyType { ptSubject, ptClip }

    /// <summary>
    /// Which points a set of paths fills: NonZero fills every point the paths wind round.
    /// </summary>
    public enum PolyFillType { pftNonZero }

    /// <summary>
    /// Boolean operations on closed integer polygons (subject paths against clip paths).
    /// All edges are split where they cross or touch, each piece is kept when the result region
    /// lies on one side of it only (found from the winding numbers just left and right of it), and
    /// the kept pieces are joined into loops: outer boundaries counter-clockwise, holes clockwise,
    /// collinear vertices removed. Crossing points are rounded to the grid.
    /// </summary>
    public class Clipper
    {
        struct Key : IEquatable<Key>
        {
            public readonly long X, Y;
            public Key(long x, long y) { X = x; Y = y; }
            public bool Equals(Key other) { return X == other.X && Y == other.Y; }
            public override bool Equals(object obj) { return obj is Key && Equals((Key)obj); }
            public override int GetHashCode() { unchecked { return X.GetHashCode() * 397 ^ Y.GetHashCode(); } }
        }

        class InputPath
        {
            public List<IntPoint> Points;
            public PolyType Type;
            public bool Closed;
        }

        class Edge
        {
            public Key From, To;
            public PolyType Type;
        }

        readonly List<InputPath> m_paths = new List<InputPath>();

        /// <summary>
        /// Adds a path; a closed path with fewer than three distinct vertices (an open one with fewer
        /// than two) is not added and gives false. An open path may only be a subject.
        /// </summary>
        public bool AddPath(List<IntPoint> path, PolyType polyType, bool closed)
        {
            List<IntPoint> points = new List<IntPoint>();
            foreach (IntPoint point in path)
            {
                if (points.Count > 0 && SameXY(points[points.Count - 1], point)) continue;
                points.Add(point);
            }
            if (closed)
            {
                while (points.Count > 1 && SameXY(points[0], points[points.Count - 1]))
                    points.RemoveAt(points.Count - 1);
                if (points.Count < 3) return false;
            }
            else if (points.Count < 2)
                return false;
            else if (polyType == PolyType.ptClip)
                throw new ClipperException("AddPath: an open path can only be a subject path.");

            m_paths.Add(new InputPath { Points = points, Type = polyType, Closed = closed });
            return true;
        }

        /// <summary>
        /// Clips the subject paths by the clip paths into solution (cleared first). Open subject
        /// paths cannot be given back as a list of closed paths and raise ClipperException.
        /// </summary>
        public bool Execute(ClipType clipType, List<List<IntPoint>> solution, PolyFillType fillType)
        {
            foreach (InputPath path in m_paths)
            {
                if (!path.Closed)
                    throw new ClipperException("Execute: open paths cannot be returned in a list of closed paths.");
            }
            solution.Clear();

            Dictionary<Key, long> zValues = new Dictionary<Key, long>();
            List<IntPoint[]> inputEdges = new List<IntPoint[]>();
            List<PolyType> inputTypes = new List<PolyType>();
            foreach (InputPath path in m_paths)
            {
                for (int i = 0; i < path.Points.Count; i++)
                {
                    IntPoint a = path.Points[i];
                    IntPoint b = path.Points[(i + 1) % path.Points.Count];
                    Key ka = new Key(a.X, a.Y);
                    if (!zValues.ContainsKey(ka)) zValues[ka] = a.Z;
                    inputEdges.Add(new[] { a, b });
                    inputTypes.Add(path.Type);
                }
            }

            List<Edge> pieces = SplitEdges(inputEdges, inputTypes, zValues);
            List<Edge> boundary = SelectBoundary(pieces, clipType);
            foreach (List<Key> loop in JoinLoops(boundary))
            {
                List<IntPoint> polygon = new List<IntPoint>();
                foreach (Key key in loop)
                {
                    long z;
                    zValues.TryGetValue(key, out z);
                    polygon.Add(new IntPoint(key.X, key.Y, z));
                }
                solution.Add(polygon);
            }
            return true;
        }

        #region Splitting
        static bool SameXY(IntPoint a, IntPoint b) { return a.X == b.X && a.Y == b.Y; }

        static long Cross(long ax, long ay, long bx, long by) { return ax * by - ay * bx; }

        /// <summary>
        /// Sign of the turn from a-b to a-c: positive to the left, 0 on the line.
        /// </summary>
        static int Orientation(IntPoint a, IntPoint b, IntPoint c)
        {
            return Math.Sign(Cross(b.X - a.X, b.Y - a.Y, c.X - a.X, c.Y - a.Y));
        }

        static bool IsOnSegment(IntPoint p, IntPoint a, IntPoint b)
        {
            return Orientation(a, b, p) == 0
                && p.X >= Math.Min(a.X, b.X) && p.X <= Math.Max(a.X, b.X)
                && p.Y >= Math.Min(a.Y, b.Y) && p.Y <= Math.Max(a.Y, b.Y);
        }

        static double ParamOf(IntPoint a, IntPoint b, Key p)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y;
            return ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / (dx * dx + dy * dy);
        }

        /// <summary>
        /// Cuts every edge at the points where other edges cross it or touch it, and returns the
        /// pieces (zero-length ones left out).
        /// </summary>
        static List<Edge> SplitEdges(List<IntPoint[]> edges, List<PolyType> types, Dictionary<Key, long> zValues)
        {
            int count = edges.Count;
            List<Key>[] cuts = new List<Key>[count];
            for (int i = 0; i < count; i++)
                cuts[i] = new List<Key>();

            for (int i = 0; i < count; i++)
            {
                IntPoint a = edges[i][0], b = edges[i][1];
                for (int j = i + 1; j < count; j++)
                {
                    IntPoint c = edges[j][0], d = edges[j][1];
                    if (Math.Max(a.X, b.X) < Math.Min(c.X, d.X) || Math.Max(c.X, d.X) < Math.Min(a.X, b.X)
                        || Math.Max(a.Y, b.Y) < Math.Min(c.Y, d.Y) || Math.Max(c.Y, d.Y) < Math.Min(a.Y, b.Y))
                        continue;

                    // Ends lying on the other edge (touching or running along it).
                    if (IsOnSegment(c, a, b)) cuts[i].Add(new Key(c.X, c.Y));
                    if (IsOnSegment(d, a, b)) cuts[i].Add(new Key(d.X, d.Y));
                    if (IsOnSegment(a, c, d)) cuts[j].Add(new Key(a.X, a.Y));
                    if (IsOnSegment(b, c, d)) cuts[j].Add(new Key(b.X, b.Y));

                    // A proper crossing: the ends of each edge lie strictly either side of the other.
                    int o1 = Orientation(a, b, c), o2 = Orientation(a, b, d);
                    int o3 = Orientation(c, d, a), o4 = Orientation(c, d, b);
                    if (o1 * o2 < 0 && o3 * o4 < 0)
                    {
                        double d3 = Cross(d.X - c.X, d.Y - c.Y, a.X - c.X, a.Y - c.Y);
                        double d4 = Cross(d.X - c.X, d.Y - c.Y, b.X - c.X, b.Y - c.Y);
                        double t = d3 / (d3 - d4);
                        Key cross = new Key((long)Math.Round(a.X + (b.X - a.X) * t, MidpointRounding.AwayFromZero),
                                            (long)Math.Round(a.Y + (b.Y - a.Y) * t, MidpointRounding.AwayFromZero));
                        if (!zValues.ContainsKey(cross))
                            zValues[cross] = (long)Math.Round(a.Z + (b.Z - a.Z) * t, MidpointRounding.AwayFromZero);
                        cuts[i].Add(cross);
                        cuts[j].Add(cross);
                    }
                }
            }

            List<Edge> pieces = new List<Edge>();
            for (int i = 0; i < count; i++)
            {
                IntPoint a = edges[i][0], b = edges[i][1];
                List<Key> points = new List<Key>(cuts[i]);
                points.Add(new Key(a.X, a.Y));
                points.Add(new Key(b.X, b.Y));
                points.Sort((p, q) => ParamOf(a, b, p).CompareTo(ParamOf(a, b, q)));
                for (int k = 1; k < points.Count; k++)
                {
                    if (points[k].Equals(points[k - 1])) continue;
                    pieces.Add(new Edge { From = points[k - 1], To = points[k], Type = types[i] });
                }
            }
            return pieces;
        }
        #endregion

        #region Classification
        /// <summary>
        /// The winding number round (x, y) of the pieces of one kind.
        /// </summary>
        static int Winding(List<Edge> pieces, PolyType type, double x, double y)
        {
            int winding = 0;
            foreach (Edge edge in pieces)
            {
                if (edge.Type != type) continue;
                double ax = edge.From.X, ay = edge.From.Y, bx = edge.To.X, by = edge.To.Y;
                double side = (bx - ax) * (y - ay) - (x - ax) * (by - ay);
                if (ay <= y)
                {
                    if (by > y && side > 0) winding++;
                }
                else if (by <= y && side < 0)
                    winding--;
            }
            return winding;
        }

        static bool IsInside(ClipType clipType, int subjectWinding, int clipWinding)
        {
            bool subject = subjectWinding != 0;
            bool clip = clipWinding != 0;
            switch (clipType)
            {
                case ClipType.ctIntersection: return subject && clip;
                case ClipType.ctUnion: return subject || clip;
                case ClipType.ctDifference: return subject && !clip;
                default: return subject != clip;
            }
        }

        static double DistanceToPiece(double x, double y, Edge edge)
        {
            double ax = edge.From.X, ay = edge.From.Y, dx = edge.To.X - ax, dy = edge.To.Y - ay;
            double t = ((x - ax) * dx + (y - ay) * dy) / (dx * dx + dy * dy);
            t = Math.Max(0.0, Math.Min(1.0, t));
            double px = ax + t * dx - x, py = ay + t * dy - y;
            return Math.Sqrt(px * px + py * py);
        }

        /// <summary>
        /// The pieces that separate the result region from the rest, each once, directed with the
        /// region on its left.
        /// </summary>
        static List<Edge> SelectBoundary(List<Edge> pieces, ClipType clipType)
        {
            // Pieces lying on one another (shared stretches of edges) are tested once.
            Dictionary<Tuple<Key, Key>, Edge> unique = new Dictionary<Tuple<Key, Key>, Edge>();
            foreach (Edge edge in pieces)
            {
                bool ordered = edge.From.X < edge.To.X || (edge.From.X == edge.To.X && edge.From.Y < edge.To.Y);
                Tuple<Key, Key> key = ordered ? Tuple.Create(edge.From, edge.To) : Tuple.Create(edge.To, edge.From);
                if (!unique.ContainsKey(key))
                    unique[key] = new Edge { From = key.Item1, To = key.Item2 };
            }

            List<Edge> segments = new List<Edge>(unique.Values);
            List<Edge> boundary = new List<Edge>();
            foreach (Edge segment in segments)
            {
                double dx = segment.To.X - segment.From.X, dy = segment.To.Y - segment.From.Y;
                double length = Math.Sqrt(dx * dx + dy * dy);
                double mx = (segment.From.X + segment.To.X) / 2.0, my = (segment.From.Y + segment.To.Y) / 2.0;

                // Test points just either side of the midpoint, closer than any other piece.
                double gap = length / 4.0;
                foreach (Edge other in segments)
                {
                    if (ReferenceEquals(other, segment)) continue;
                    double distance = DistanceToPiece(mx, my, other);
                    if (distance > 0.0) gap = Math.Min(gap, distance / 2.0);
                }
                double nx = -dy / length * gap, ny = dx / length * gap;

                bool left = IsInside(clipType, Winding(pieces, PolyType.ptSubject, mx + nx, my + ny), Winding(pieces, PolyType.ptClip, mx + nx, my + ny));
                bool right = IsInside(clipType, Winding(pieces, PolyType.ptSubject, mx - nx, my - ny), Winding(pieces, PolyType.ptClip, mx - nx, my - ny));
                if (left == right) continue;
                boundary.Add(left ? segment : new Edge { From = segment.To, To = segment.From });
            }
            return boundary;
        }
        #endregion

        #region Loops
        /// <summary>
        /// Joins the directed boundary pieces into closed loops. Where several pieces leave one
        /// vertex, the sharpest turn to the left is taken, so regions touching at a point come out
        /// as separate loops.
        /// </summary>
        static List<List<Key>> JoinLoops(List<Edge> boundary)
        {
            Dictionary<Key, List<Edge>> outgoing = new Dictionary<Key, List<Edge>>();
            foreach (Edge edge in boundary)
            {
                List<Edge> list;
                if (!outgoing.TryGetValue(edge.From, out list))
                    outgoing[edge.From] = list = new List<Edge>();
                list.Add(edge);
            }

            HashSet<Edge> used = new HashSet<Edge>();
            List<List<Key>> loops = new List<List<Key>>();
            foreach (Edge first in boundary)
            {
                if (used.Contains(first)) continue;
                used.Add(first);
                List<Key> loop = new List<Key> { first.From };
                Edge current = first;
                while (!current.To.Equals(first.From))
                {
                    loop.Add(current.To);
                    Edge next = null;
                    double bestTurn = double.NegativeInfinity;
                    List<Edge> candidates;
                    if (outgoing.TryGetValue(current.To, out candidates))
                    {
                        foreach (Edge candidate in candidates)
                        {
                            if (used.Contains(candidate)) continue;
                            double turn = Turn(current, candidate);
                            if (turn > bestTurn) { bestTurn = turn; next = candidate; }
                        }
                    }
                    if (next == null) break;
                    used.Add(next);
                    current = next;
                }

                List<Key> cleaned = RemoveCollinear(loop);
                if (cleaned.Count >= 3 && Area2(cleaned) != 0)
                    loops.Add(cleaned);
            }
            return loops;
        }

        /// <summary>
        /// The signed angle turned from edge a to edge b, in (-π, π); turning straight back counts
        /// as the sharpest right turn.
        /// </summary>
        static double Turn(Edge a, Edge b)
        {
            double ax = a.To.X - a.From.X, ay = a.To.Y - a.From.Y;
            double bx = b.To.X - b.From.X, by = b.To.Y - b.From.Y;
            double cross = ax * by - ay * bx, dot = ax * bx + ay * by;
            if (cross == 0.0 && dot < 0.0) return -Math.PI;
            return Math.Atan2(cross, dot);
        }

        static List<Key> RemoveCollinear(List<Key> loop)
        {
            List<Key> points = new List<Key>(loop);
            bool removed = true;
            while (removed && points.Count >= 3)
            {
                removed = false;
                for (int i = 0; i < points.Count && points.Count >= 3; i++)
                {
                    Key previous = points[(i + points.Count - 1) % points.Count];
                    Key point = points[i];
                    Key next = points[(i + 1) % points.Count];
                    if (point.Equals(previous) || Cross(point.X - previous.X, point.Y - previous.Y, next.X - point.X, next.Y - point.Y) == 0)
                    {
                        points.RemoveAt(i);
                        removed = true;
                        i--;
                    }
                }
            }
            return points;
        }

        /// <summary>
        /// Twice the signed area of a loop (positive counter-clockwise).
        /// </summary>
        static long Area2(List<Key> loop)
        {
            long area = 0;
            for (int i = 0; i < loop.Count; i++)
            {
                Key a = loop[i], b = loop[(i + 1) % loop.Count];
                area += Cross(a.X, a.Y, b.X, b.Y);
            }
            return area;
        }
        #endregion
    }
}

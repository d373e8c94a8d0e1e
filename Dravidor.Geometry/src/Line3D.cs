/*
 * Defines a line given by a point and a direction, a segment given by two end points, and a
 * dictionary that records which points are joined by lines. Both curve types turn parameters into
 * points along the direction, test closeness against the point tolerance, check whether they lie
 * on a plane, transform in place, and intersect through Trig3D.LineIntersect. LinesAtPoint keys
 * points through a tolerance-based equality comparer and records each line from both ends.
 */
using Dravidor.Geometry;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Dravidor.Geometry
{
    public class Line3D : Curve3D
    {
        public double StartParam { get { return 0.0; } }

        /// <summary>
        /// With double.MaxValue as the end parameter, EndPoint lies that many direction steps from
        /// the start.
        /// </summary>
        public double EndParam { get { return double.MaxValue; } }
        
        public Point3D StartPoint
        {
            get { return Point; }
            // Writes into the held Point through CopyFrom instead of replacing it.
            set { Point.CopyFrom(value); }
        } 
        
        public Point3D EndPoint
        {
            get { return Point + (Direction*EndParam); }
            // Only the direction changes: the line keeps its start and is re-aimed through the
            // given point.
            set { Direction = (value - Point).GetNormal(); }
        }

        /// <summary>
        /// The parameter scales Direction, so it equals a distance only when Direction has unit
        /// length.
        /// </summary>
        public Point3D GetPointAtParam(double param) { return StartPoint + (Direction * param); }
        public double GetParamAtPoint(Point3D point) { return Trig3D.SignedDistance(StartPoint, Direction, point); }
        /// <summary>
        /// Parameter and distance are treated as the same value.
        /// </summary>
        public double GetDistanceAtParam(double param) { return param; }
        public double GetDistanceAtPoint(Point3D point) { return GetParamAtPoint(point); }


        public Point3D Point { get; set; } = Point3D.Origin;
        public Vector3D Direction { get; set; } = Vector3D.XAxis;


        public Line3D() { }
        /// <summary>
        /// The direction is taken from the two points through GetNormal, and the start point is
        /// cloned.
        /// </summary>
        public Line3D(Point3D startPoint, Point3D endPoint) { Point = startPoint.Clone(); Direction = (endPoint - startPoint).GetNormal(); }
        /// <summary>
        /// The direction is cloned as given, with no GetNormal, so a direction of length 2 puts
        /// parameter 1 two units from the start.
        /// </summary>
        public Line3D(Point3D point, Vector3D direction) { Point = point.Clone(); Direction = direction.Clone(); }
        /// <summary>
        /// Copies into the default Point and Direction, this line's own new instances from
        /// Point3D.Origin and Vector3D.XAxis.
        /// </summary>
        public Line3D(Line3D copyFrom) { Point.CopyFrom(copyFrom.Point); Direction.CopyFrom(copyFrom.Direction); }
        public Line3D Clone() { return new Line3D(this); }
        public Curve3D CloneCurve() { return Clone(); }
        public void TransformBy(Matrix3D xform)
        {
            Point.TransformBy(xform);
            Direction.TransformBy(xform);
        }
        public Point3D ClosestPointTo(Point3D point) { return Trig3D.SnapToLine(point, Point, Direction); }
        /// <summary>
        /// A point is on the line when its distance to the point from ClosestPointTo is within the
        /// point tolerance.
        /// </summary>
        public bool IsOn(Point3D point, PointVectorTolerance tolerance = null)
        {
            var onPoint = ClosestPointTo(point);
            var distance = point.DistanceTo(onPoint);
            return distance <= tolerance.Point();
        }
        /// <summary>
        /// Is this line/curve on some plane, may be infinite if line
        /// </summary>
        public bool IsOn(Plane3D plane, PointVectorTolerance tolerance = null)
        {
            // Two distinct points fix a line, so if both the start and the point one Direction
            // step ahead lie on the plane, the whole line does.
            if(plane.IsOn(StartPoint, tolerance))
            {
                if (plane.IsOn(StartPoint + Direction, tolerance)) return true;
            }
            return false;
        }

        public bool Intersect(Curve3D thatCurve, out Point3D[] onThis, out Point3D[] onThat, bool onSegment = false, PointVectorTolerance tolerance = null)
        {
            // Uses the other curve's start and end points only, so it treats that curve as a
            // straight line through them.
            // The far point is taken just beyond the reach of the other curve's end points, so any
            // crossing on the ray lies between StartPoint and it.
            Point3D farPoint = StartPoint + (Direction * (1.0 + StartPoint.DistanceTo(thatCurve.StartPoint) + StartPoint.DistanceTo(thatCurve.EndPoint)));
            bool doesIntersect = Trig3D.LineIntersect(StartPoint, farPoint, thatCurve.StartPoint, thatCurve.EndPoint, out Point3D pOnThis, out Point3D pOnThat,
            onSegment, tolerance);
            // The single result points are wrapped in one-element arrays. With no intersection
            // both outs are null, so callers must check the return first.
            if (doesIntersect)
            {
                onThis = new Point3D[] { pOnThis }; onThat = new Point3D[] { pOnThat };
            }
            else
            {
                onThis = null; onThat = null;
            }
            return doesIntersect;
        }
    }


    /// <summary>
    /// Dictionary containing list of vertices/points specifying their neighbors to the other end of the lines. Note that is also works for polylines meaning
    /// the first point and the last point is also neighbor to one another, but this should be configured beforehand.
    /// </summary>
    public class LinesAtPoint : ConcurrentDictionary<Point3D, Point3DList>
    {
        /// <summary>
        /// Kept so that AddUnique and Has use the same tolerance as the dictionary's key
        /// comparisons.
        /// </summary>
        public Point3DEqualityComparer Point3DEqualityComparer { get; protected set; }
        public LinesAtPoint(PointVectorTolerance tolerance) : this(new Point3DEqualityComparer(tolerance)) { }
        public LinesAtPoint(Point3DEqualityComparer comparer) : base(comparer) { this.Point3DEqualityComparer = comparer; }

        /// <summary>
        /// Recording both directions makes HasLine(a, b) and HasLine(b, a) both true after
        /// AddLine(a, b).
        /// </summary>
        public void AddLine(Point3D startPoint, Point3D endPoint)
        {
            AddPoints(startPoint, endPoint); AddPoints(endPoint, startPoint);
        }
        protected void AddPoints(Point3D startPoint, Point3D endPoint)
        {
            Point3DList plist;
            // A missing list, or one stored as null, is replaced by a new list. AddUnique then
            // keeps a repeated neighbour from being listed twice.
            if(!this.TryGetValue(startPoint, out plist) || plist == null)
            {
                plist = new Point3DList();
                this[startPoint] = plist;
            } 
            plist.AddUnique(endPoint, this.Point3DEqualityComparer.Tolerance);
        }


        /// <summary>
        /// True if line exists
        /// </summary>
        public bool HasLine(Point3D startPoint, Point3D endPoint)
        {
            Point3DList plist;
            // False when the start point has no entry or its list is null.
            if (this.TryGetValue(startPoint, out plist))
            {
                if (plist != null)
                    return plist.Has(endPoint, this.Point3DEqualityComparer.Tolerance);
            }
            return false;
        }
    }

    public class LineSeg3D : Curve3D
    {
        public double StartParam { get { return 0.0; } }

        /// <summary>
        /// Direction is a normal of the end-to-start vector, so parameters run from 0 at the start
        /// to Length at the end.
        /// </summary>
        public double EndParam { get { return Length; } }

        /// <summary>
        /// Recomputed from the end points on every read, so it follows any change to them.
        /// </summary>
        public Vector3D Direction { get { return (EndPoint - StartPoint).GetNormal(); } }

        public double Length { get { return StartPoint.DistanceTo(EndPoint); } }

        public Point3D StartPoint { get; set; } = new Point3D();

        public Point3D EndPoint { get; set; } = new Point3D();

        public LineSeg3D() { }
        public LineSeg3D(Point3D startPoint, Point3D endPoint) { StartPoint = startPoint.Clone(); EndPoint = endPoint.Clone(); }
        /// <summary>
        /// Writes the source's end points into the default new points through CopyFrom.
        /// </summary>
        public LineSeg3D(LineSeg3D copyFrom) { StartPoint.CopyFrom(copyFrom.StartPoint); EndPoint.CopyFrom(copyFrom.EndPoint); }
        public LineSeg3D Clone() { return new LineSeg3D(this); }
        public Curve3D CloneCurve() { return Clone(); }
        public void TransformBy(Matrix3D xform)
        {
            StartPoint.TransformBy(xform);
            EndPoint.TransformBy(xform);
        }

        /// <summary>
        /// Snaps to the unbounded line first. Unless isInfinite is set or IsBetween accepts the
        /// point, the nearer end is returned instead. For a segment from (0,0,0) to (10,0,0), a
        /// point at (12,3,0) snaps to (12,0,0), and when that falls outside the segment the end
        /// (10,0,0) is returned.
        /// </summary>
        public Point3D ClosestPointTo(Point3D point, bool isInfinite = false)
        {
            var onLine = Trig3D.SnapToLine(point, StartPoint, EndPoint);
            if (isInfinite) return onLine;
            if (Trig3D.IsBetween(point, StartPoint, EndPoint))
                return onLine;
            else return Trig3D.ClosestEndPoint(point, StartPoint, EndPoint);
        }
        public Point3D GetPointAtParam(double param) { return StartPoint + (Direction*param); }
        public double GetParamAtPoint(Point3D point) { return Trig3D.SignedDistance(StartPoint, Direction, point); }
        public double GetDistanceAtParam(double param) { return param; }
        public double GetDistanceAtPoint(Point3D point) { return GetParamAtPoint(point); }

        /// <summary>
        /// Tests which end of this van be found closer to the point specified as the argument
        /// </summary>
        public int ClosestEnd(Point3D point) { return Trig3D.ClosestEnd(point, StartPoint, EndPoint); }


        /// <summary>
        /// Casi lo mismo que ClosestPoint pero comprueba cual es el mas lejano para saber que esta cerca
        /// </summary>
        public Point3D ClosestEndPoint(Point3D point) { return Trig3D.ClosestEndPoint(point, StartPoint, EndPoint); }
      
        /// <summary>
        /// Uses the clamped closest point, so a point beyond an end is measured from the nearer
        /// end.
        /// </summary>
        public bool IsOn(Point3D point, PointVectorTolerance tolerance = null)
        {
            var onPoint = ClosestPointTo(point, false);
            var distance = point.DistanceTo(onPoint);
            return distance <= tolerance.Point();
        }
        /// <summary>
        /// Is this line/curve on some plane, infinite if line
        /// </summary>
        public bool IsOn(Plane3D plane, PointVectorTolerance tolerance = null)
        {
            // Both end points on the plane put the whole segment on it.
            if (plane.IsOn(StartPoint, tolerance))
            {
                if (plane.IsOn(EndPoint, tolerance)) return true;
            }
            return false;
        }

        /// <summary>
        /// The onSegment flag and the tolerance go straight to Trig3D.LineIntersect.
        /// </summary>
        public bool Intersect(LineSeg3D thatLine, out Point3D onThis, out Point3D onThat, bool onSegment = false, PointVectorTolerance tolerance = null)
        {
            return Trig3D.LineIntersect(StartPoint, EndPoint, thatLine.StartPoint, thatLine.EndPoint, out onThis, out onThat, 
                onSegment, tolerance);
        }

        public bool Intersect(Curve3D thatCurve, out Point3D[] onThis, out Point3D[] onThat, bool onSegment = false, PointVectorTolerance tolerance = null)
        {
            // Only the other curve's start and end points are used, so it is treated as the
            // straight segment between them.
            bool doesIntersect = Trig3D.LineIntersect(StartPoint, EndPoint, thatCurve.StartPoint, thatCurve.EndPoint, out Point3D pOnThis, out Point3D pOnThat,
            onSegment, tolerance);
            if(doesIntersect)
            {
                onThis = new Point3D[] { pOnThis }; onThat = new Point3D[] { pOnThat }; 
            }
            else
            {
                onThis = null; onThat = null;
            }
            return doesIntersect; 
        }

        public bool ShortestLine(LineSeg3D thatLine, out Point3D onThis, out Point3D onThat)
        {
            // The two parameter values that Trig3D.ShortestLine gives out are discarded, and only
            // the points and the result are returned.
            var r = Trig3D.ShortestLine(StartPoint, EndPoint, thatLine.StartPoint, thatLine.EndPoint, out onThis, out onThat, out double u1, out double u2);
            return r;
        }
    }
}

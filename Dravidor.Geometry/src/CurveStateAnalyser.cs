using Dravidor.Business;

namespace Dravidor.Geometry
{
    /// <summary>
    /// Classifies how two closed polylines relate (separate, enclosing, enclosed, touching,
    /// overlapping) from their intersection points and point-in-polygon tests.
    /// </summary>
    public static class CurveStateAnalyser
    {
        public static CurveStateEnum CalcState(this Polyline3D polyline1, Polyline3D polyline2, Extents3D extents1 = null,
             Extents3D extents2 = null, PointVectorTolerance tolerance = null)
        {
            var points = new Point3DList(); 
            var doCurveIntersect = polyline1.IntersectWith(polyline2, points, tolerance);
            if (doCurveIntersect)
            {
                if (extents1 == null) extents1 = polyline1.GetExtents();
                if (extents2 == null) extents2 = polyline2.GetExtents();
                // Extents are only computed when the curves intersect, so callers that pass none
                // pay for them only on this path.
                CurveStateEnum state = CalcState(polyline1, polyline2, points, extents1, extents2, tolerance);
                // Touching from outside looks like "encloser touching" from both sides, so the
                // test is repeated with the roles swapped and a double result becomes
                // OutsidesTouching.
                if (state == CurveStateEnum.EncloserTouching)
                {
                    CurveStateEnum slaveState = CalcState(polyline2, polyline1, points, extents1, extents2, tolerance);
                    if (slaveState == CurveStateEnum.EncloserTouching)
                        return CurveStateEnum.OutsidesTouching;
                }
                return state;
            }
            else
            {
                // With no intersections one outline is wholly inside the other or they are apart,
                // so testing a single vertex of each is enough; this needs at least one vertex in
                // each polyline.
                Point3DStateEnum pstate = polyline2.PointState(polyline1.Vertices[0].Point, tolerance);
                if (pstate == Point3DStateEnum.Inside) return CurveStateEnum.Enclosed;
                else
                {
                    pstate = polyline1.PointState(polyline2.Vertices[0].Point, tolerance);
                    if (pstate == Point3DStateEnum.Inside) return CurveStateEnum.Encloser;
                    else return CurveStateEnum.Separate;
                }
            }
        }

        public static CurveStateEnum CalcState(this Polyline3D polyline1, Polyline3D polyline2, Point3DList points, 
            Extents3D extents1 = null, Extents3D extents2 = null, PointVectorTolerance tolerance = null)
        {
            Point3D lastPoint;
            return polyline1.CalcState(polyline2, points, out lastPoint, extents1, extents2, tolerance);
        }

        /// <summary>
        /// Walks the intersection points in order and stops at the first decisive state; touching
        /// and Same results carry forward as previousState so repeated touches agree. An empty list
        /// returns Undefined and leaves lastPoint null.
        /// </summary>
        public static CurveStateEnum CalcState(this Polyline3D polyline1, Polyline3D polyline2, Point3DList points, out Point3D lastPoint,
            Extents3D extents1 = null, Extents3D extents2 = null, PointVectorTolerance tolerance = null)
        {
            CurveStateEnum state = CurveStateEnum.Undefined;
            lastPoint = null;
            foreach (var point in points)
            {
                lastPoint = point;
                state = polyline1.CalcState(polyline2, point, state, extents1, extents2, tolerance);
                switch (state)
                {
                    case CurveStateEnum.Undefined: //some indeterminate states remain, keep going
                    case CurveStateEnum.EnclosedTouching:
                    case CurveStateEnum.EncloserTouching:
                    case CurveStateEnum.Same:
                        break;
                    default: //we have a concrete state
                        return state;
                }
            }
            return state;
        }

        /// <summary>
        /// Calculates the state with one point
        /// </summary>
        public static CurveStateEnum CalcState(this Polyline3D polyline1, Polyline3D polyline2, Point3D point, CurveStateEnum previousState, 
            Extents3D extents1 = null, Extents3D extents2 = null, PointVectorTolerance tolerance = null)
        {
            // Samples points 5 point-tolerances before and after the intersection along polyline1,
            // far enough that they are not classed as On the other curve. With a point tolerance
            // of 0.001 the offset is 0.005.
            double p = 5*tolerance.Point();
            var backPoint = polyline1.OffsetPoint(point, -p, tolerance);
            // A null offset point makes this intersection undecidable, so Undefined lets the
            // caller go on to the next point.
            if (backPoint == null) return CurveStateEnum.Undefined;
            var frontPoint = polyline1.OffsetPoint(point, p, tolerance);
            if (frontPoint == null) return CurveStateEnum.Undefined;
      
            var backState = polyline2.PointState(backPoint, tolerance);
            var frontState = polyline2.PointState(frontPoint, tolerance);
            // The sides differ on either side of the crossing, so polyline1 passes through
            // polyline2.
            if (backState != frontState) return CurveStateEnum.Overlapping;
            else if (backState == Point3DStateEnum.On) return CurveStateEnum.Same; //this should not occur sine we did not find the intersection point
            else
            {
                if(backState == Point3DStateEnum.Inside)
                {
                    // A touch on the inside only stays "enclosed touching" while every earlier
                    // point agreed; a contradicting earlier state means the curves overlap.
                    switch (previousState)
                    {
                        case CurveStateEnum.Undefined:
                            return CurveStateEnum.EnclosedTouching; // one point as such means this is likely a touching event 
                        case CurveStateEnum.EnclosedTouching:
                        case CurveStateEnum.Same:
                            break;
                        default:
                            return CurveStateEnum.Overlapping;
                    }
                }
                else
                {
                    switch (previousState)
                    {
                        case CurveStateEnum.Undefined:
                            return CurveStateEnum.EncloserTouching;
                        case CurveStateEnum.EncloserTouching:
                        case CurveStateEnum.Same:
                            break;
                        default:
                            return CurveStateEnum.Overlapping;
                    }
                }
                return previousState; //this means a consecutive repeat is occuring
            }
        }

        /// <summary>
        /// Tests if this point and direction will be incident to this polyline to the front, back, left or right
        /// </summary>
        public static CurveIncidenceEnum CurveIncidence(this Polyline3D polyline, Point3D point, Vector3D direction)
        {
            // When the tangent runs along the direction, the curvature (second derivative) decides
            // the side instead; a zero or parallel curvature counts as straight ahead.
            Vector3D vFirstDer = polyline.FirstDerivative(point);
            if (vFirstDer.IsParallelTo(direction))
            {
                var vSecondDer = polyline.SecondDerivative(point);
                if (vSecondDer.IsZeroLength || vSecondDer.IsParallelTo(direction))
                    return CurveIncidenceEnum.ToFront;
                else
                {
                    Vector3D wCross = vSecondDer.CrossProduct(direction);
                    // The sign of the cross product projected on the polyline normal gives the
                    // turn: negative is right, zero or positive is left.
                    double area = wCross.DotProductRounded(polyline.Normal);
                    if (area < 0) return CurveIncidenceEnum.ToRight;
                    else return CurveIncidenceEnum.ToLeft; //area is bigger than zero
                }
            }
            else
            {
                Vector3D wCross = vFirstDer.CrossProduct(direction);
                double area = wCross.DotProductRounded(polyline.Normal);
                if (area < 0) return CurveIncidenceEnum.ToRight;
                else return CurveIncidenceEnum.ToLeft; //area is bigger than zero
            }
        }

        /// <summary>
        /// It will test a point for its incidence to this polyline. If it is a clockwise oriented polyline Normal.Z will be negative, so if the vector angles
        /// to the points turn clockwise (their cross product will be negative in sign, and angle between zero and PI)
        /// the point will be on the right, otherwise on the left, or outside really, therefore the sum of angles will be zero. If it is counter clockwise turn the
        /// cross product will be positive
        /// </summary>
        public static Point3DStateEnum PointState(this Polyline3D polyline, Point3D point, PointVectorTolerance tolerance = null)
        {
            // Inside and outside only make sense for a closed outline, so an open one gives
            // Unknown.
            if (!polyline.IsClosed) return Point3DStateEnum.Unknown;
            else
            {
                double sumAngle = 0.0;
                Vertex3Ds vertices = polyline.Vertices;
                int len = vertices.Count;
                Vector3D normal = polyline.Normal;
                Point3D thisPoint = null;
                // Starts from the last vertex so the first step covers the closing segment back to
                // vertex 0.
                Point3D nextPoint = vertices[len-1].Point;
                Vector3D refVector = null;
                Vector3D nextVector = nextPoint - point;
                for(int i = 0; i < len; i++)
                {
                    thisPoint = nextPoint;
                    nextPoint = vertices[i].Point;
                    // Skipping repeated vertices keeps a zero-length edge from feeding a
                    // meaningless angle into the sum.
                    if (thisPoint.IsEqualTo(nextPoint, tolerance)) continue; //unfiltered points throws it off
                    refVector = nextVector;
                    nextVector = nextPoint - point;
                    double ang = refVector.AngleTo(nextVector);
                    Vector3D cross;
                    // A near 0 or 180 degree angle (within 1e-3 degrees), or a vertex at the
                    // point, means the point may lie on an edge, so its distance to the edge between
                    // the two vertices is checked first.
                    if(refVector.IsZeroLength || nextVector.IsZeroLength || ang.IsRad0Or180(1.7453292519943296e-05))
                    {
                        var d = point.DistanceTo(new LineSeg3D(thisPoint, nextPoint).ClosestPointTo(point));
                        if (d <= tolerance.Point()) return Point3DStateEnum.On;
                    }
                    cross = refVector.CrossProduct(nextVector);
                    // Angles are signed by the turn direction about the normal, so the total
                    // winding is about 2π inside and cancels to about 0 outside.
                    if (cross.DotProduct(normal) < 0) ang = -ang;
                    sumAngle += ang;
                }
                if (sumAngle.IsRad0(1.7453292519943296e-05)) return Point3DStateEnum.Outside;
                else return Point3DStateEnum.Inside; 
            }
        }
    }
}

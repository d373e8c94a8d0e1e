using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;

namespace Dravidor.AutoCAD
{
    /// <summary>
    /// Classifies how two closed curves relate using ray-cast point-in-curve tests. Every method is
    /// static, so instances carry no state.
    /// </summary>
    public class CurveState
    {
        /// <summary>
        /// Results are read as curve1 relative to curve2, so Enclosed means curve1 lies inside
        /// curve2 and Encloser means curve1 surrounds curve2.
        /// </summary>
        public enum State
        {
            Undefined,
            Enclosed,
            EnclosedTouching,
            Encloser,
            EncloserTouching,
            Overlapping,
            OutsidesTouching,
            Separate,
            Same
        }

        public enum Position
        {
            Error,
            Touch,
            Inside,
            Outside,
            Unknown
        }

        protected enum IncidenceType
        {
            ToLeft,
            ToRight,
            ToFront,
            Unknown
        }

        // Constants used in calculating position of point

        private const double EPSILON = 0.000002;
        /// <summary>
        /// Ten times EPSILON, so the test points taken either side of an intersection stay well
        /// clear of the tangent probes used in CalcPosition.
        /// </summary>
        private const double STEP_DISTANCE = 1.9999999999999998E-05;

        public static Position CalcPosition(Curve curve, Point3d testPt)
        {
            // Returns a Position between testPt and curve

            if (!curve.Closed)
                return Position.Error; // Only applies to closed curves

            // A test point that lies on the curve itself is reported as Touch before any ray is
            // cast, because a ray starting on the boundary would count crossings ambiguously.
            Point3d pt = curve.GetClosestPointTo(testPt, false);
            if (testPt.IsEqualTo(pt))
                return Position.Touch;

            Plane plane = ((Entity)curve).GetPlane();
            if (plane == null)
                return Position.Error;

            Point3dCollection pts = new Point3dCollection();
            Vector3d normal = plane.Normal;

            // This is something of a heuristic. The dir vector is going
            // to be the ray representing the 'inside'-'outside' information.
            // We want the most robust one we can find, so as to avoid
            // silly numerical errors - hence choosing a vector
            // perpendicular to the normal of the plane the polyline is on
            Vector3d dir = normal.GetPerpendicularVector();
            using (Ray ray = new Ray())
            {
                ray.BasePoint = testPt;

                bool badIntersect = false;
                int intersections = 0;
                int intersectionsIn;
                double startParam = curve.StartParam;
                double endParam = curve.EndParam;

                // The loop repeats until no intersection is tangential to the ray. Each retry
                // turns the ray 5 degrees about the plane normal, so 72 retries bring it back to
                // the first direction.
                do
                {
                    badIntersect = false; // Assume all is ok until we know otherwise
                    pts.Clear();
                    ray.UnitDir = dir;
                    curve.IntersectWith(
                      ray,
                      Intersect.OnBothOperands,
                      pts,
                      System.IntPtr.Zero,
                      System.IntPtr.Zero
                    );

                    intersectionsIn = pts.Count;
                    // If we get an intersection count of 0, it's not inside
                    if (intersectionsIn == 0)
                    {
                        return Position.Outside;
                    }

                    // This count is reset for each retry, so only crossings from the last,
                    // unambiguous ray are kept.
                    intersections = 0;
                    // Now we go through the various intersection points
                    // starting with the first
                    for (int i = 0; i < pts.Count; i++)
                    {
                        double param = curve.GetParameterNear(pts[i]);
                        double startP = param - EPSILON;
                        double endP = param + EPSILON;

                        // If we're on un-periodic curves, we need to adjust
                        // the test parameters so they are within range

                        if (startP < startParam)
                            startP = endParam - EPSILON + (startParam - startP);
                        // Parameters that fall past either end wrap to the other end, treating the
                        // closed curve as continuous through its seam. For example, with
                        // parameters from 0 to 4 and param 3.999999, endP is 4.000001 and wraps to
                        // 0.000001.
                        if (endP > endParam)
                            endP = startParam + EPSILON + (endParam - endP);

                        var inc1 = CurveIncidence(curve, startP, dir, normal);
                        var inc2 = CurveIncidence(curve, endP, dir, normal);

                        // To fix intersection ambiguity abort the current
                        // test and retry with a different ray direction.

                        if ((inc1 == IncidenceType.ToFront) ||
                            (inc2 == IncidenceType.ToFront))
                        {
                            badIntersect = true;
                            dir = dir.RotateBy(5.0 * (Math.PI / 180.0), normal);
                            break;
                        }

                        // To count the number of crossings

                        if (inc1 == IncidenceType.ToRight && inc2 == IncidenceType.ToLeft ||
                            inc1 == IncidenceType.ToLeft && inc2 == IncidenceType.ToRight)
                            intersections++;
                    }
                }
                while (badIntersect);

                // If we have an intersection count that is an even multiple of two
                // then it's not inside the curve
                return (((intersectionsIn + intersections) % 2) == 1) ? Position.Inside : Position.Outside;
            }
        }

        /// <summary>
        /// Sorts the curve's direction at param into left or right of the ray by the sign of the
        /// cross product against the plane normal. When the tangent is parallel to the ray, the
        /// second derivative decides the side, and ToFront means the curvature cannot decide it.
        /// </summary>
        protected static IncidenceType CurveIncidence(Curve curve, double param, Vector3d dir, Vector3d normal)
        {
            // Returns an IncidenceType value representing the angle of
            // incidence of the vector at the specified parameter relative
            // to the input vector (dir).

            //   IncidenceType.ToLeft
            //     Means that the ray was going into the curve and will
            //     come out again.
            //   IncidenceType.ToRight
            //     Means that the ray was going into the curve and will
            //     stay into the curve.
            //   IncidenceType.ToFront
            //     Means that the ray was going into the curve and
            //     tangentially touched it.

            IncidenceType iType;
            Vector3d v1 = curve.GetFirstDerivative(param);

            // If these are basically lying parallel to one another,
            // it indicates the ray just touches the curve
            if (v1.IsParallelTo(dir))
            {
                Vector3d v2 = curve.GetSecondDerivative(param);
                if (v2.IsZeroLength() || v2.IsParallelTo(dir))
                {
                    iType = IncidenceType.ToFront; // Just touching
                }
                else if (v2.CrossProduct(dir).DotProduct(normal) < 0.0)
                {
                    iType = IncidenceType.ToRight;
                }
                else
                {
                    iType = IncidenceType.ToLeft;
                }
            }
            else if (v1.CrossProduct(dir).DotProduct(normal) < 0.0)
            {
                iType = IncidenceType.ToLeft; // Our ray just left the curve...
            }
            else
            {
                iType = IncidenceType.ToRight; // We're still in the curve
            }

            return iType;
        }

        public static State CalcState(Curve curve1, Curve curve2)
        {
            try
            {
                if (curve1 == null || curve2 == null)
                    return State.Undefined;

                Point3dCollection points = new Point3dCollection();

                curve1.IntersectWith(
                  curve2,
                  Intersect.OnBothOperands,
                  points,
                  System.IntPtr.Zero,
                  System.IntPtr.Zero
                );

                if (points.Count > 0)
                {
                    State state = CalcState(curve1, curve2, points);
                    // If curve1 is outside curve2 while touching it, the check is repeated with
                    // the roles swapped. When each curve is outside the other, they only touch
                    // from outside.
                    if (state == State.EncloserTouching)
                    {
                        State state2 = CalcState(curve2, curve1, points);
                        if (state2 == State.EncloserTouching)
                        {
                            return State.OutsidesTouching;
                        }
                    }
                    return state;
                }
                else
                {
                    // With no intersections, one start point per curve is enough, because a curve
                    // that never crosses the other lies wholly inside or wholly outside it.
                    Point3d pt = curve1.StartPoint;
                    if (CalcPosition(curve2, pt) == Position.Inside)
                    {
                        return State.Enclosed;
                    }

                    //test second
                    pt = curve2.StartPoint;
                    if (CalcPosition(curve1, pt) == Position.Inside)
                    {
                        return State.Encloser;
                    }

                    return State.Separate;
                }
            }
            catch (Exception ex) { ex.Dump(); }
            return State.Undefined;
        }

        protected static State CalcState(
          Curve curve1,
          Curve curve2,
          Point3dCollection points
        )
        {
            Point3d lastPoint;
            return CalcState(curve1, curve2, points, out lastPoint);
        }

        protected static State CalcState(
          Curve curve1,
          Curve curve2,
          Point3dCollection points,
          out Point3d lastPoint
        )
        {
            State result = State.Undefined;
            lastPoint = Point3d.Origin;

            // Touching and identical results stay ambiguous until every intersection agrees. Any
            // decisive result returns at once, and an empty collection yields Undefined.
            for (int cnt = 0, total = points.Count; cnt < total; cnt++)
            {
                lastPoint = points[cnt];
                result = CalcState(curve1, curve2, lastPoint, result);
                switch (result)
                {
                    // For any of these ambiguous states continue
                    // checking intersect points
                    case State.Undefined:
                    case State.EnclosedTouching:
                    case State.EncloserTouching:
                    case State.Same:
                        break;
                    default:
                        return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Samples curve1 just before and just after the intersection point and locates both
        /// samples relative to curve2. previousState holds the verdict from earlier intersections
        /// so the new result can be merged with it.
        /// </summary>
        protected static State CalcState(
          Curve curve1,
          Curve curve2,
          Point3d point,
          State previousState
        )
        {
            try
            {
                // Take two test points to cover both bases

                double testParam = curve1.GetParameterNear(point);
                double testParamBefore = NextParam(curve1, testParam, -STEP_DISTANCE);
                double testParamAfter = NextParam(curve1, testParam, STEP_DISTANCE);

                Point3d testPt1 = curve1.GetPointAtParameter(testParamBefore);
                Point3d testPt2 = curve1.GetPointAtParameter(testParamAfter);

                Position pos1 = CalcPosition(curve2, testPt1);
                Position pos2 = CalcPosition(curve2, testPt2);
                if (pos1 == Position.Error || pos2 == Position.Error)
                    return State.Undefined;
                // One sample inside and the other outside or on curve2 means curve1 crosses curve2
                // at this point.
                if (pos1 != pos2)
                    return State.Overlapping;
                // Both samples lying on curve2 means the two curves share this stretch.
                if (pos1 == Position.Touch)
                    return State.Same;
                if (pos1 == Position.Inside)
                {
                    // An inside result conflicts with an earlier outside-touching verdict, so
                    // mixed results become Overlapping.
                    switch (previousState)
                    {
                        case State.Undefined:
                            return State.EnclosedTouching;
                        case State.EnclosedTouching:
                        case State.Same:
                            // Can only be touching again - so no change
                            break;
                        default:
                            // Has to be coming inside at least at one point
                            return State.Overlapping;
                    }
                }
                else
                {
                    switch (previousState)
                    {
                        case State.Undefined:
                            return State.EncloserTouching;
                        case State.EncloserTouching:
                        case State.Same:
                            break;
                        default:
                            return State.Overlapping;
                    }
                }
                return previousState;
            }
            catch (Exception ex) { ex.Dump(); }
            return State.Undefined;
        }

        /// <summary>
        /// Moves param by step, wrapping past either end of the curve's parameter range. The wrap
        /// carries the overshoot to the other end: with a range of 0 to 4, param 3.99999 and
        /// step 0.00002 give 4.00001, which maps to 0.00001.
        /// </summary>
        protected static double NextParam(Curve curve, double param, double step)
        {
            // Helper function to deal with non-periodic curves, such as polylines

            double startParam = curve.StartParam;
            double endParam = curve.EndParam;
            double dPara = param + step;
            if (dPara < startParam)
            {
                dPara = endParam - (startParam - dPara);
            }
            else if (dPara > endParam)
            {
                dPara = startParam + (dPara - endParam);
            }
            return dPara;
        }

        /// <summary>
        /// Returns true if the given curve is enclosed by (or enclosed
        /// and touching) any of the given curves.
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="curves"></param>
        /// <returns></returns>
        public static bool IsEnclosed(Curve curve, IEnumerable<Curve> curves)
        {
            foreach (var crv in curves)
            {
                // Returns at the first curve found to enclose curve. Undefined, touching-outside
                // and all other states are passed over.
                switch (CalcState(curve, crv))
                {
                    case CurveState.State.Enclosed:
                    case CurveState.State.EnclosedTouching:
                        return true;
                }
            }
            return false;
        }
    }
}

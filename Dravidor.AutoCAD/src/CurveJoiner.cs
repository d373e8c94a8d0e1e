using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Dravidor.AutoCAD
{
    /// <summary>
    ///     Joins connected curves into single curves.
    /// </summary>
    public class CurveJoiner
    {
        #region Nested Types

        /// <summary>
        ///     CurveType enumeration.
        /// </summary>
        [Flags]
        public enum CurveType
        {
            /// <summary>
            ///     Curve
            /// </summary>
            Curve = 0,

            /// <summary>
            ///     Line
            /// </summary>
            Line = 1 << 0,

            /// <summary>
            ///     Arc
            /// </summary>
            Arc = 1 << 1,

            /// <summary>
            ///     Polyline2d
            /// </summary>
            Polyline2d = 1 << 2,

            /// <summary>
            ///     Polyline3d
            /// </summary>
            Polyline3d = 1 << 3,

            /// <summary>
            ///     Ellipse
            /// </summary>
            Ellipse = 1 << 4,

            /// <summary>
            ///     Spline
            /// </summary>
            Spline = 1 << 5
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Determines the type of the given entity.
        /// </summary>
        /// <param name="entity">
        ///     Entity to check type of.
        /// </param>
        /// <returns>
        ///     The curve type.
        /// </returns>
        public static CurveType DetermineType(Entity entity)
        {
            // Order matters only where types share a base; each test returns the first match, so
            // the later checks see only entities that failed the earlier ones.
            if (entity is Line) return CurveType.Line;
            if (entity is Arc) return CurveType.Arc;
            // A circle is classed with arcs, so it ranks with them when a primary is chosen and
            // can reach the polyline path.
            if (entity is Circle) return CurveType.Arc;
            if (entity is Ellipse) return CurveType.Ellipse;
            // Both the lightweight Polyline and Polyline2d map to the same flag, so they rank
            // equally when choosing the primary.
            if (entity is Polyline) return CurveType.Polyline2d;
            if (entity is Polyline2d) return CurveType.Polyline2d;
            if (entity is Polyline3d) return CurveType.Polyline3d;
            if (entity is Spline) return CurveType.Spline;
            // Anything not listed, including null, falls through to Curve, the lowest rank (zero)
            // in the ordering used by MakePrimary.
            return CurveType.Curve;
        }

        /// <summary>
        ///     Joins the two curves together into a single compound curve.
        /// </summary>
        /// <param name="curve1">
        ///     First curve to join.
        /// </param>
        /// <param name="curve2">
        ///     Second curve to join.
        /// </param>
        /// <returns>
        ///     A new joined curve.
        /// </returns>
        public static Entity JoinCurves(Curve curve1, Curve curve2)
        {
            // The clone, not curve1, receives the join, so curve1 itself is not modified; the
            // caller owns the returned curve.
            Curve newCurve = (Curve)curve1.Clone();

            newCurve.JoinEntity(curve2);

            return newCurve;
        }

        /// <summary>
        ///     Joins the same type of curves.
        /// </summary>
        /// <param name="entities">
        ///     Entities to join.
        /// </param>
        /// <param name="used">
        ///     Entities that were used.
        /// </param>
        /// <param name="newCurves">
        ///     Newly created curves.
        /// </param>
        /// <remarks>
        ///     This method sorts the given collection of entities by type
        ///     and joins touching curves of the same type.
        /// </remarks>
        public static void JoinSameTypes
        (
            DBObjectCollection entities,
            DBObjectCollection used,
            DBObjectCollection newCurves
        )
        {
            // Sorting groups entities of one class together, which FindSameTouching relies on when
            // it stops at the first entity of a different type.
            SortByEntityName(entities);

            Curve primary = null;
            Curve current = null;
            Curve secondary = null;
            Curve newCurve = null;

            // The index advances only when no primary is held and no partner is found or the join
            // fails; a failed lookup or join with a primary held first clears it and retries from
            // the same index.
            for (int i = 0; i < entities.Count; /*i++ handled in the loop*/)
            {
                // Use existing primary if it's there.
                current = primary ?? (Curve)entities[i];

                // The search starts at i, so only entities at or after the current position are
                // considered as partners.
                int secondaryIndex = FindSameTouching(current, entities, i);

                if (secondaryIndex < 0)
                {
                    if (primary != null)
                    {
                        // Dropping the primary makes the next pass restart from entities[i]
                        // without advancing, so that entity still gets its own search.
                        primary = null;
                    }
                    else
                    {
                        ++i;
                    }
                    continue;
                }

                secondary = (Curve)entities[secondaryIndex];

                try
                {
                    DBObjectCollection localEntities = new DBObjectCollection();

                    localEntities.Add(current);
                    localEntities.Add(secondary);

                    // The joined curve replaces the previous primary in newCurves, and the joined
                    // source curves move from entities to used.
                    newCurve = JoinCurves(localEntities);

                    if (primary == null)
                    {
                        used.Add(current);
                        entities.Remove(current);
                    }
                    else
                    {
                        newCurves.Remove(primary);
                        primary.Dispose();
                    }

                    used.Add(secondary);
                    entities.Remove(secondary);

                    newCurves.Add(newCurve);
                    primary = newCurve;
                }
                catch (Exception e)
                {
                    // A failed join is reported and the loop moves on past the failed pair.
                    e.Dump();

                    if (primary != null)
                    {
                        primary = null;
                    }
                    else
                    {
                        ++i;
                    }
                }
            }
        }


        /// <summary>
        ///     Sorts the given entities by entity name.
        /// </summary>
        /// <param name="entities">
        ///     Entities to sort.
        /// </param>
        public static void SortByEntityName(DBObjectCollection entities)
        {
            // The sort key is the runtime class name, so entities with the same class name end up
            // adjacent; OrderBy is stable, so their relative order is kept.
            List<DBObject> sorted = entities
                .Cast<DBObject>()
                .OrderBy(item => item.GetRXClass().Name)
                .ToList();

            // The collection is cleared and refilled in place so the caller's reference sees the
            // new order.
            entities.Clear();

            foreach (DBObject item in sorted)
            {
                entities.Add(item);
            }
        }


        /// <summary>
        ///     Finds the same touching.
        /// </summary>
        /// <param name="curve">
        ///     Curve to join to.
        /// </param>
        /// <param name="entities">
        ///     Entities to find at.
        /// </param>
        /// <param name="startIndex">
        ///     Starting index to search at.
        /// </param>
        /// <returns>
        ///     The index of the first joinable curve, else -1.
        /// </returns>
        public static int FindSameTouching(Curve curve, DBObjectCollection entities, int startIndex)
        {
            // A closed curve has no free end to join, so it never gets a partner.
            if (curve.Closed) return -1;

            Point3d st = curve.StartPoint;
            Point3d en = curve.EndPoint;
            
            for (int i = startIndex; i < entities.Count; ++i)
            {
                Curve joinable = entities[i] as Curve;

                if (joinable == null) continue;

                // Reference comparison skips the curve itself when the search range covers its own
                // position.
                if (curve == joinable) continue;

                // Cannot have different types.
                if (curve.GetType() != joinable.GetType()) break;
                
                // Curves on another layer are skipped but do not end the search, since later
                // same-type curves may still match.
                if (curve.LayerId != joinable.LayerId) continue;  // Needs to be on same layer, even open curves.

                Point3d jst = joinable.StartPoint;
                Point3d jen = joinable.EndPoint;

                // Any of the four end pairings counts as touching; IsEqualTo uses the default
                // global tolerance.
                if (st.IsEqualTo(jst) || st.IsEqualTo(jen) || en.IsEqualTo(jst) || en.IsEqualTo(jen))
                {
                    return i;
                }
            }

            return -1;
        }


        /// <summary>
        ///     Joins the curves together.
        /// </summary>
        /// <param name="entities">
        ///     Entities to join.
        /// </param>
        /// <returns>
        ///     A new curve or curves or null if nothing to join.
        /// </returns>
        /// <remarks>
        ///     This method combines a bunch of independent and connected entities
        ///     into either one curve or multiple curves.  Some entities are ignored
        ///     like non-curves, since none of those types can be joined to curves.
        ///     <br/>
        ///     Only similar types may be joined, plus arcs can be joined to
        ///     polylines.
        /// </remarks>
        public static Curve JoinCurves(DBObjectCollection entities)
        {
            // At this point we should already have only 1 or more lines,
            // arcs and polylines.
            DBObjectCollection filteredEntities = FilterCurves(entities);
            // MakePrimary removes the curve it used from filteredEntities, so whatever is left is
            // what still needs joining.
            Curve primary = MakePrimary(filteredEntities);

            // With a single curve, MakePrimary has already consumed it and nothing is left to
            // join.
            if (filteredEntities.Count > 0)
            {
                try
                {
                    // Primary is set here, since MakePrimary returns null only when there are no
                    // curves at all.
                    JoinEntities(primary, filteredEntities);
                }
                catch (Exception)
                {
                    // The primary is disposed on failure because it is a new object the caller
                    // would otherwise never receive.
                    primary.Dispose();
                    throw;
                }
            }

            return primary;
        }


        /// <summary>
        ///     Filters the given collection of entities for ones
        ///     that are curves.
        /// </summary>
        /// <param name="entities">
        ///     Entities to filter.
        /// </param>
        /// <returns>
        ///     The collection of filtered curves.
        /// </returns>
        public static DBObjectCollection FilterCurves(DBObjectCollection entities)
        {
            DBObjectCollection curves = new DBObjectCollection();

            foreach (DBObject entity in entities)
            {
                Curve curve = entity as Curve;

                if (curve != null)
                {
                    curves.Add(curve);
                }
            }

            return curves;
        }


        /// <summary>
        ///     Makes the primary from the collection of curves.
        /// </summary>
        /// <param name="curves">
        ///     Curves to handle.
        /// </param>
        /// <remarks>
        ///     This method finds the longest curve of the highest type
        ///     in the collection each time it is invoked.
        /// </remarks>
        public static Curve MakePrimary(DBObjectCollection curves)
        {
            Curve longestCurve = null;
            // Starts at zero, but the first curve is always taken because longestCurve is null at
            // that point.
            double longestValue = 0.0;

            CurveType longestType = CurveType.Curve;
            CurveType typesFound = CurveType.Curve;

            int longestIndex = -1;

            int count = curves.Count;

            for (int i = 0; i < count; i++)
            {
                Curve curve = curves[i] as Curve;
                CurveType thisType = DetermineType(curve);

                // typesFound collects every type seen but is not read later in this method.
                typesFound |= thisType;

                if (longestCurve != null)
                {
                    // Enum values act as a rank: a curve with a higher flag value always replaces
                    // the current pick, whatever its length.
                    if (thisType < longestType)
                    {
                        continue;
                    }
                    else if(thisType == longestType)
                    {
                        double thisLength = curve.GetLength();

                        // Among equal types the longest wins; on a tie in length the earlier curve
                        // is kept.
                        if(thisLength <= longestValue)
                        {
                            continue;
                        }
                    }
                }

                longestCurve = curve;
                longestType = thisType;
                longestValue = curve.GetLength();
                longestIndex = i;
            }

            if (longestCurve == null) return null;

            // Check for curve and line combination, but need conditioning
            //  to see if lines are colinear.
            if (count > 1)
            {
                if (longestType == CurveType.Line)
                {
                    // Only lines that are not all colinear become a polyline, so that the other
                    // lines can join at an angle.
                    if (!IsColinear(curves)) return MakePolyline(curves);
                }
                else if (longestType <= CurveType.Arc)
                {
                    // MakePolyline takes the first line or arc in the collection, not the longest
                    // one found above.
                    Curve polyline = MakePolyline(curves);

                    if (polyline != null) return polyline;
                }
            }

            // Curves just turn into splines.
            if (longestType >= CurveType.Ellipse)
            {
                // For ellipses and splines the first curve is converted, not the longest; Spline
                // yields a new spline object.
                Curve temporary = (Curve)curves[0];

                curves.RemoveAt(0);
                return temporary.Spline;
            }
            else
            {
                // The chosen curve is removed so that the caller joins only the remaining curves
                // to its clone.
                curves.RemoveAt(longestIndex);

                return (Curve)longestCurve.Clone();
            }
        }


        /// <summary>
        ///     Determines if the lines are colinear.
        /// </summary>
        /// <param name="curves">
        ///     Curves to consider as lines.
        /// </param>
        /// <returns>
        ///     True if colinear, else false.
        /// </returns>
        /// <remarks>
        ///     This currently only handles lines.
        /// </remarks>
        public static bool IsColinear(DBObjectCollection curves)
        {
            int count = curves.Count;

            // Fewer than two curves are reported as not colinear, which sends a lone line back to
            // the clone path.
            if (count < 2) return false;

            Curve curve = (Curve)curves[0];

            // Every curve is compared against the segment through the first curve's end points;
            // arcs are treated by their chord.
            using (LineSegment3d master = new LineSegment3d
            (
                curve.StartPoint, curve.EndPoint
            ))
            {
                for (int i = 1; i < count; i++)
                {
                    curve = (Curve)curves[i];

                    using (LineSegment3d slave = new LineSegment3d
                    (
                        curve.StartPoint, curve.EndPoint
                    ))
                    {
                        if (!master.IsColinearTo(slave))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }


        /// <summary>
        ///     Makes a polyline from the given collection of curves.
        /// </summary>
        /// <param name="curves">
        ///     Curves to handle.
        /// </param>
        /// <returns>
        ///     The polyline built from the first line or arc in the
        ///     collection, or null if there is none.
        /// </returns>
        /// <remarks>
        ///     The curve used for the polyline is removed from the
        ///     given collection.
        /// </remarks>
        public static Curve MakePolyline(DBObjectCollection curves)
        {
            // Working in the plane's 2D system lets the 3D end points become Polyline vertices;
            // the transform is undone after adding them.
            Plane plane = AcadCurve.CalcPlane(curves);

            Matrix3d xform = Matrix3d.WorldToPlane(plane);

            Polyline polyline = new Polyline();

            for (int i = 0, count = curves.Count; i < count; i++)
            {
                Curve curve = curves[i] as Curve;
                Line line = curve as Line;

                if (line != null)
                {
                    Point3d startPoint = line.StartPoint;
                    Point3d endPoint = line.EndPoint;

                    startPoint = startPoint.TransformBy(xform);
                    endPoint = endPoint.TransformBy(xform);

                    // Inserting at 0 and then 1 gives start then end in order, because the
                    // polyline starts empty.
                    polyline.AddVertexAt
                    (
                        0,
                        new Point2d(startPoint.X, startPoint.Y),
                        0.00,   // Zero bulge at start.
                        0.0, 0.0
                    );

                    polyline.AddVertexAt
                    (
                        1,
                        new Point2d(endPoint.X, endPoint.Y),
                        0.0,    // Zero bulge at end because there is no arc segment in an un-closed polyline.
                        0.0, 0.0
                    );

                    // Move back.
                    polyline.TransformBy(xform.Inverse());
                    // Copies the source line's properties onto the new polyline so the result
                    // keeps its layer and look.
                    AcadProperties.Match
                    (
                        polyline, line, true
                    );

                    // Remove the first line since we've stolen all
                    // the data.  Any left overs can be joined to
                    // the polyline.
                    curves.RemoveAt(i);

                    return polyline;
                }

                Arc arc = curve as Arc;

                if (arc != null)
                {
                    Point3d startPoint = arc.StartPoint;
                    Point3d endPoint = arc.EndPoint;

                    // Bulge is the tangent of a quarter of the included angle; for a half circle,
                    // tan(pi/4) = 1.
                    double bulge = Math.Tan(arc.TotalAngle / 4.0);

                    startPoint = startPoint.TransformBy(xform);
                    endPoint = endPoint.TransformBy(xform);

                    // The bulge goes on the start vertex because it describes the segment that
                    // runs from that vertex to the next one.
                    polyline.AddVertexAt
                    (
                        0,
                        new Point2d(startPoint.X, startPoint.Y),
                        bulge,
                        0.0, 0.0
                    );

                    polyline.AddVertexAt
                    (
                        1,
                        new Point2d(endPoint.X, endPoint.Y),
                        0.0,    // Zero bulge at end because there is no arc segment in an un-closed polyline.
                        0.0, 0.0
                    );

                    // Move back.
                    polyline.TransformBy(xform.Inverse());
                    AcadProperties.Match
                    (
                        polyline, arc, true
                    );

                    // Remove the arc since we've stolen all
                    // the data.  Any left overs can be joined to
                    // the polyline.
                    curves.RemoveAt(i);

                    return polyline;
                }
            }
            // No line or arc was found, so the empty polyline is discarded and null is returned.
            polyline.DisposeOf();
            return null;
        }

        /// <summary>
        /// Closes any gaps left between the given collection of entities.
        /// Gaps are filled in by extending the curves or by inserting a line.
        /// </summary>
        /// <param name="entities">Entities that form the collection.</param>
        /// <param name="isClosed">True if the last curve is also to be connected to the first.</param>
        public static void CloseGaps(DBObjectCollection entities, bool isClosed)
        {
            // entities.Count is read on every pass because inserted lines grow the collection
            // during the loop.
            for (int i = 0; i < entities.Count; i++)
            {
                Curve curve1 = entities[i] as Curve;

                if (curve1 == null) continue;

                int j = i + 1;

                // At end of list. Break out if not closed
                if (j >= entities.Count)
                {
                    // When isClosed is set, the last curve is paired with the first, so the gap at
                    // the wrap-around is closed too.
                    if (!isClosed) break;
                    j = 0;
                }
                
                Curve curve2 = entities[j] as Curve;

                // A non-curve neighbour leaves this gap open and the loop moves on to the next
                // pair.
                if (curve2 == null) continue;

                // Get closest ends
                int end1;
                int end2;

                GetClosestEnds(curve1, curve2, out end1, out end2);

                Point3d point1 = end1 == 0 ? curve1.StartPoint : curve1.EndPoint;

                Point3d point2 = end2 == 0 ? curve2.StartPoint : curve2.EndPoint;

                // Ends that already meet, within the default tolerance, need no work.
                if (point1.IsEqualTo(point2)) continue;

                // Find intersection. Not always the same as closest approach
                Point3dCollection points = new Point3dCollection();

                // ExtendBoth finds where the extended curves would cross, which can lie beyond
                // both ends.
                curve1.IntersectWith(curve2, Intersect.ExtendBoth, points, IntPtr.Zero, IntPtr.Zero);

                if (points.Count > 0)
                {
                    Point3d p = points[0];

                    // The intersection is used only if it lies beyond curve1's end or exactly at
                    // that end, that is, off the curve or at the near point.
                    if(!curve1.IsOn(p) || point1.IsEqualTo(p))
                    {
                        try
                        {
                            curve1.ExtendToPoint(end1 == 0, p);

                            if (!curve2.IsOn(p) || point2.IsEqualTo(p))
                            {
                                // Both curves are trimmed out to the shared corner; if curve2
                                // cannot reach it, the code falls through to the plain extension
                                // below.
                                curve2.ExtendToPoint(end2 == 0, p);
                                continue;
                            }
                        }
                        catch (Exception e)
                        {
                            e.Dump();
                        }
                    }
                }
                
                try
                {
                    // Extending curve1 to the other end point is tried first; a failed extension
                    // throws and drops through to the next option.
                    curve1.ExtendToPoint(end1 == 0, point2);

                    // Now extended, so continue on to next item.
                    continue;
                }
                catch (Exception e)
                {
                    e.Dump();
                }

                try
                {
                    // Extending curve2 back to curve1's end is tried as the second option.
                    curve2.ExtendToPoint(end2 == 0, point1);
                    continue;
                }
                catch (Exception e)
                {
                    e.Dump();
                }

                // As a last resort create a new line.
                Line newLine = new Line(point1, point2);

                // The bridging line takes its properties from curve1.
                AcadProperties.Match(newLine, curve1, false);

                // Pre-incrementing places the line right after curve1 and also skips it, so it is
                // never paired in turn.
                entities.InsertAt(++i, newLine);
            }
        }


        /// <summary>
        ///     Gets the closest ends between the two given curves.
        /// </summary>
        /// <param name="curve1">
        ///     First of two curves to compare.
        /// </param>
        /// <param name="curve2">
        ///     Second of two curves to compare.
        /// </param>
        /// <param name="end1">
        ///     End indicator for first curve.
        /// </param>
        /// <param name="end2">
        ///     End indicator for second curve.
        /// </param>
        /// <remarks>
        ///     In all of the O/P pairs 0 is start and 1 is end.
        /// </remarks>
        public static void GetClosestEnds(Curve curve1, Curve curve2, out int end1, out int end2)
        {
            Point3d[] p1 = new Point3d[] { curve1.StartPoint, curve1.EndPoint };
            Point3d[] p2 = new Point3d[] { curve2.StartPoint, curve2.EndPoint };

            // { s1-s2, s1-e2, e1-s2, e1-e2 }
            double[] distances = new double[]
            {
                p1[0].DistanceTo(p2[0]), p1[0].DistanceTo(p2[1]),
                p1[1].DistanceTo(p2[0]), p1[1].DistanceTo(p2[1])
            };

            // Find the shortest distance.
            int index = 0;

            // Strict less-than keeps the earlier pairing on ties, so start-to-start wins when
            // distances are equal.
            for (int i = 1; i < distances.Length; i++)
            {
                if (distances[i] < distances[index]) index = i;
            }

            // The index maps to the end pairs in the order of the distances array.
            switch (index)
            {
                case 0: // Start of curve1 and start of curve2.
                    end1 = 0;
                    end2 = 0;
                    break;

                case 1: // Start of curve1 and end of curve2.
                    end1 = 0;
                    end2 = 1;
                    break;

                case 2:  // End of curve1 and start of curve2.
                    end1 = 1;
                    end2 = 0;
                    break;

                case 3:  // End of curve1 and end of curve2.
                    end1 = 1;
                    end2 = 1;
                    break;

                default: // Should never get here, but it's required.
                    end1 = 0;
                    end2 = 0;
                    break;
            }
        }


        /// <summary>
        /// Joins the given curves to the given curve.  Curves that
        /// are not coplanar are projected onto the curve's plane
        /// before joining.
        /// </summary>
        /// <param name="curve">
        ///     To join.
        /// </param>
        /// <param name="curves">
        ///     Curves to join with.
        /// </param>
        public static void JoinEntities(Curve curve, DBObjectCollection curves)
        {
            try
            {
                // A curve is joined to every remaining curve in one call.
                Entity[] entities = curves.ToEntityArray();

                curve.JoinEntities(entities);
            }
            catch (Autodesk.AutoCAD.Runtime.Exception e)
            {
                // Only non-coplanar failures are retried, by projecting the other curves onto one
                // plane.
                if(e.ErrorStatus == Autodesk.AutoCAD.Runtime.ErrorStatus.NonCoplanarGeometry)
                {
                    DBObjectCollection newCurves = new DBObjectCollection();

                    try
                    {
                        Plane curvePlane = null;

                        // Prefer the actual object plane first instead of combining all objects plane.
                        if (curve.IsPlanar)
                        {
                            // The curve's own plane is preferred so that the curve being joined to
                            // is not moved.
                            curvePlane = curve.GetPlane();
                        }
                        else
                        {
                            curvePlane = AcadCurve.CalcPlane(curves);
                        }

                        AcadCurve.ProjectCurves(curvePlane, curves, newCurves, false);

                        curve.JoinEntities
                        (
                            newCurves.ToEntityArray()
                        );
                    }
                    finally
                    {
                        // The projected copies are temporary and are disposed whether or not the
                        // join succeeds.
                        AcadDisposer.DisposeOf(newCurves);
                    }
                }
                else if(!curve.Closed)
                {
                    throw;
                }
            }
        }
        #endregion
    }
}

/*
 * A list of 3D points extended with tolerance-aware lookups, sorting within a coordinate frame,
 * removal of duplicate and collinear points, extents and bounding boxes in a chosen frame, and
 * in-place transformation or projection. Point matches use Point3D.IsEqualTo or a distance
 * compared with PointVectorTolerance.PointTolerance, and most methods fall back to
 * PointVectorTolerance.Global when no tolerance is given. SimplifyPolyline runs PurgeDuplicates
 * first, and BoundingBox builds on CalcExtents. BoundingBox, CalcExtents and CreatePolyline return
 * new objects, while the purge, simplify, transform and projection methods change this list.
 */
using System;
using System.Collections.Generic;

namespace Dravidor.Geometry
{
    public class Point3DList : List<Point3D>
    {
        #region Public Constructors

        public Point3DList()
        { }

        public Point3DList(int capacity) : base(capacity)
        { }

        public Point3DList(Point3DList copyFrom)
        {
            AddRange(copyFrom);
        }

        public Point3DList(IEnumerable<Point3D> points)
        {
            AddRange(points);
        }

        #endregion

        #region List Methods

        public void Sort(Coordinates3D coords, PointVectorTolerance tolerance = null)
        {
            Point3DComparer comparer = new Point3DComparer(coords, tolerance);
            base.Sort(comparer);
        }

        /// <summary>
        /// Builds a frame whose X axis is the normalized vector, whose Y axis comes from
        /// GetPerpVector and whose Z axis is their normalized cross product, then sorts in that
        /// frame.
        /// </summary>
        public void Sort(Point3D origin, Vector3D vector, PointVectorTolerance tolerance = null)
        {
            Coordinates3D coords = new Coordinates3D();
            coords.Origin = origin;
            coords.XAxis = vector.GetNormal();
            coords.YAxis = vector.GetPerpVector();
            coords.ZAxis = coords.XAxis.CrossProduct(coords.YAxis).GetNormal();
            Sort(coords, tolerance);
        }

        /// <summary>
        /// Only the last element is compared, so a point matching an earlier element is still
        /// added. A null tolerance is passed straight to IsEqualTo.
        /// </summary>
        public void AddIfNotSameAsLast(Point3D point, PointVectorTolerance tolerance = null)
        {
            if (Count > 0)
            {
                Point3D last = this[Count - 1];
                if (last.IsEqualTo(point, tolerance)) return;
            }

            Add(point);
        }

        /// <summary>
        /// Each call scans the whole list, so adding n points this way costs O(n²) comparisons.
        /// </summary>
        public void AddUnique(Point3D point, PointVectorTolerance tolerance = null)
        {
            tolerance = tolerance ?? PointVectorTolerance.Global;

            for (int i = 0; i < Count; i++)
            {
                Point3D chk = this[i];
                if (chk.IsEqualTo(point, tolerance)) return;
            }

            Add(point);
        }

        public int IndexOf(Point3D point, PointVectorTolerance tolerance = null)
        {
            tolerance = tolerance ?? PointVectorTolerance.Global;

            for (int i = 0; i < Count; i++)
            {
                Point3D chk = this[i];
                if (chk.IsEqualTo(point, tolerance)) return i;
            }

            return -1;
        }

        public bool Has(Point3D point, PointVectorTolerance tolerance = null)
        {
            return IndexOf(point, tolerance) != -1;
        }

        /// <summary>
        /// Returns null for an empty list. Because the comparison is strict, the first of several
        /// equally close points wins.
        /// </summary>
        public Point3D ClosestPointTo(Point3D point)
        {
            Point3D closest = null;
            double closestLen = double.PositiveInfinity;

            for (int i = 0; i < Count; i++)
            {
                Point3D pointI = this[i];
                double lenI = pointI.DistanceTo(point);

                if (lenI < closestLen)
                {
                    closestLen = lenI;
                    closest = pointI;
                }
            }

            return closest;
        }

        public void PurgeDuplicates(PointVectorTolerance tolerance = null)
        {
            tolerance = tolerance ?? PointVectorTolerance.Global;
            int i = Count;

            // Walks backwards so RemoveAt never shifts indices still to be visited. Only
            // neighbours are compared, and the first and last points are never compared with each
            // other. Example: for A, A2, B with A2 within tolerance of A, i=2 compares B with A2,
            // then i=1 removes A2.
            while (i-- > 1)
            {
                double dist = this[i].DistanceTo(this[i - 1]);
                if (dist <= tolerance.PointTolerance) RemoveAt(i);
            }
        }

        public bool SimplifyPolyline(bool isClosed, PointVectorTolerance tolerance = null)
        {
            tolerance = tolerance ?? PointVectorTolerance.Global;
            PurgeDuplicates(tolerance);
            int oldCount = Count;

            // Going down from the end, each point j is tested against the line through its
            // neighbours. Open lists skip the last point, closed lists wrap k to index 0, and
            // index 0 is never removed. Because removals happen above j, the next iteration's k is
            // the surviving former neighbour.
            for (int j = Count - 1; j >= 1; j--)
            {
                int i = j - 1;
                int k = j + 1;

                if (k >= Count)
                {
                    if (!isClosed) continue;
                    k = 0;
                }

                Point3D pointI = this[i];
                Point3D pointJ = this[j];
                Point3D pointK = this[k];

                Point3D next = Trig3D.SnapToLine(pointJ, pointI, pointK);
                double dist = next.DistanceTo(pointJ);

                // Example: for (0,0,0), (1,0,0), (2,0,0), the middle point snaps onto itself at
                // distance 0 and is removed.
                if (dist <= tolerance.PointTolerance) RemoveAt(j);
            }

            // oldCount is taken after the purge, so only the collinear removals decide the result.
            return oldCount != Count;
        }

        #endregion

        #region Advanced Methods

        /// <summary>
        /// Measures extents in the frame's own coordinates, maps the minimum and maximum corners
        /// back to world coordinates, and derives two further corners. It returns them in the order
        /// minimum, Y-axis corner, maximum, X-axis corner, so consecutive entries outline the box.
        /// </summary>
        public Point3DList BoundingBox(Coordinates3D coords)
        {
            Matrix3D wcs2Ucs = coords.WcsToUcs();
            Matrix3D ucs2Wcs = coords.UcsToWcs();
            Extents3D extents = CalcExtents(wcs2Ucs);
            Point3D minPoint = extents.MinPoint.TransformedCopy(ucs2Wcs);
            Point3D maxPoint = extents.MaxPoint.TransformedCopy(ucs2Wcs);
            Point3D point1 = Trig3D.SnapToLine(minPoint, maxPoint, coords.XAxis);
            Point3D point2 = Trig3D.SnapToLine(minPoint, maxPoint, coords.YAxis);

            Point3DList bounds = new Point3DList();
            bounds.Add(minPoint);
            bounds.Add(point2);
            bounds.Add(maxPoint);
            bounds.Add(point1);
            return bounds;
        }

        /// <summary>
        /// With a matrix, each point is transformed as a copy, so the list itself is left
        /// unchanged. An empty list yields a freshly constructed Extents3D.
        /// </summary>
        public Extents3D CalcExtents(Matrix3D xform = null)
        {
            Extents3D extents = new Extents3D();

            if (xform != null)
            {
                foreach (Point3D pt in this)
                {
                    Point3D pt2 = pt.TransformedCopy(xform);
                    extents.Extend(pt2);
                }
            }
            else
            {
                foreach (Point3D pt2 in this) extents.Extend(pt2);
            }

            return extents;
        }

        public void TransformBy(Matrix3D xform)
        {
            // Changes each stored point object itself, whereas Project and OrthoProject replace
            // the elements with returned points.
            for (int i = 0; i < Count; i++) this[i].TransformBy(xform);
        }

        public Polyline3D CreatePolyline(bool isClosed = false)
        {
            Polyline3D result = new Polyline3D();
            Vertex3Ds vertices = result.Vertices;
            result.IsClosed = isClosed;

            foreach (Point3D pt in this)
            {
                vertices.NewVertex(pt, 0.0, -1);
            }

            return result;
        }

        public void Project(Plane3D plane, Vector3D vector)
        {
            for (int i = 0; i < Count; i++) this[i] = this[i].Project(plane, vector);
        }

        public void OrthoProject(Plane3D plane)
        {
            for (int i = 0; i < Count; i++) this[i] = this[i].OrthoProject(plane);
        }

        #endregion
    }
}

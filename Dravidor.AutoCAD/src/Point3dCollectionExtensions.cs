/*
 * Helpers for searching, comparing, copying, transforming, sorting and de-duplicating
 * Point3dCollection instances, most of which modify the target collection in place. Find underlies
 * Has and AddUnique, AppendFrom underlies SetFrom, and ToList underlies Sort. A caller-supplied
 * Tolerance decides point equality in the search and compare methods.
 */
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;

namespace Dravidor.AutoCAD
{
    public static class Point3dCollectionExtensions
    {
        /// <summary>
        /// Returns the first index whose point matches within tolerance, or -1 when none does.
        /// </summary>
        public static int Find(this Point3dCollection points, Point3d point, Tolerance tolerance)
        {
            for (int index = 0; index < points.Count; index++) if (points[index].IsEqualTo(point, tolerance)) return index;
            return -1;
        }

        /// <summary>
        /// Returns -1 for an empty collection; on equal distances the earlier index is kept.
        /// </summary>
        public static int FindClosestTo(this Point3dCollection points, Point3d point)
        {
            int index = -1;
            double leastDist = double.PositiveInfinity;

            for (int ix = 0, n = points.Count; ix < n; ix++)
            {
                var dist = point.DistanceTo(points[ix]);
                if (dist < leastDist)
                {
                    leastDist = dist;
                    index = ix;
                }
            }

            return index;
        }

        public static bool Has(this Point3dCollection points, Point3d point, Tolerance tolerance) => Find(points, point, tolerance) >= 0;

        /// <summary>
        /// Two nulls count as equal. Otherwise the counts must match and the points are compared
        /// pairwise in order, so the same points in a different order are unequal.
        /// </summary>
        public static bool IsEqualTo(this Point3dCollection leftPoints, Point3dCollection rightPoints, Tolerance tolerance)
        {
            if (leftPoints == null)
            {
                if (rightPoints == null) return true;
                return false;
            }

            if (rightPoints == null) return false;

            if ((leftPoints.Count) != (rightPoints.Count)) return false;

            var n = leftPoints.Count;
            for (int ix = 0; ix < n; ix++)
            {
                if (!leftPoints[ix].IsEqualTo(rightPoints[ix], tolerance)) return false;
            }

            return true;
        }

        public static void AppendFrom(this Point3dCollection points, Point3dCollection list)
        {
            foreach (Point3d point in list) points.Add(point);
        }

        /// <summary>
        /// Each candidate is checked against the growing target, so duplicates inside list itself
        /// are also added only once.
        /// </summary>
        public static void AddUnique(this Point3dCollection points, Point3dCollection list, Tolerance tolerance)
        {
            foreach (Point3d point in list)
            {
                if (Find(points, point, tolerance) < 0) points.Add(point);
            }
        }

        public static void SetFrom(this Point3dCollection points, Point3dCollection list)
        {
            points.Clear();
            points.AppendFrom(list);
        }

        public static void TransformBy(this Point3dCollection points, Matrix3d xform)
        {
            if (points != null)
            {
                for (int ix = 0, n = points.Count; ix < n; ix++) points[ix] = points[ix].TransformBy(xform);
            }
        }

        /// <summary>
        /// Drops Z without any projection; use the overload with a matrix to get coordinates in
        /// another plane.
        /// </summary>
        public static Point2dCollection AsPoint2dCollection(this Point3dCollection points)
        {
            var result = new Point2dCollection();
            foreach (Point3d point in points) result.Add(new Point2d(point.X, point.Y));
            return result;
        }

        /// <summary>
        /// Transforms each point before dropping Z.
        /// </summary>
        public static Point2dCollection AsPoint2dCollection(this Point3dCollection points, Matrix3d xform)
        {
            var result = new Point2dCollection();
            foreach (Point3d input in points)
            {
                var point = input.TransformBy(xform);
                result.Add(new Point2d(point.X, point.Y));
            }
            return result;
        }

        public static List<Point3d> ToList(this Point3dCollection points)
        {
            var result = new List<Point3d>();
            foreach (Point3d point in points) result.Add(point);
            return result;
        }

        /// <summary>
        /// Sorts via a list using Point3dTransformComparer and writes the result back by index, so
        /// the count is unchanged.
        /// </summary>
        public static void Sort(this Point3dCollection points, Matrix3d xform)
        {
            var cmp = new Point3dTransformComparer(xform);
            var list = points.ToList();
            list.Sort(cmp);
            for (int ix = 0; ix < list.Count; ix++) points[ix] = list[ix];
        }

        public static void Sort(this Point3dCollection points, Vector3d vector)
        {
            var xform = vector.ToMatrix3d();
            points.Sort(xform);
        }

        /// <summary>
        /// Removes only adjacent duplicates, compared under a Tolerance whose point tolerance is
        /// replaced and whose vector tolerance stays global. Walking backward keeps RemoveAt from
        /// shifting entries that are still to be visited. Example: A, A, B, A becomes A, B, A.
        /// </summary>
        public static void PurgeDuplicates(this Point3dCollection points, double tolerance = 0.0000000001)
        {
            if (points == null) return;
            if (points.Count == 0) return;

            var tol = new Tolerance(Tolerance.Global.EqualVector, tolerance);
            for (int ix = points.Count; --ix > 0;)
            {
                if (points[ix].IsEqualTo(points[ix - 1], tol))
                {
                    points.RemoveAt(ix);
                }
            }
        }
    }
}

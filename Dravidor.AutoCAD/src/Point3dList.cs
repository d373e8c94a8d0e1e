using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Dravidor.Windows;
using Dravidor.Business;
using Colors = Autodesk.AutoCAD.Colors;

namespace Dravidor.AutoCAD
{
    /// <summary>
    /// A list of points with a text form of "x,y,z;x,y,z". Missing Y or Z values are read as 0.
    /// </summary>
    public class Point3dList : List<Point3d>
    {
        static public readonly string s_comma = ",";
        static public readonly string s_semicolon = ";";

        static public Point3dList ParseString(string text)
        {
            return new Point3dList(text);
        }
        public Point3dList()
        { }

        public Point3dList(string text)
        {
            LoadFromString(text);
        }

        public Point3dList(Point3dList points)
        {
            Append(points);
        }

        public Point3dList(Point3dCollection points)
        {
            Append(points);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // A separator is written between points only, never after the last one. Values are
            // rounded to 3 decimals, so a save and reload round trip loses precision.
            for (int i = 0, n = Count; i < n;)
            {
                Point3d pt = this[i];
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###},{1:0.###},{2:0.###}", pt.X, pt.Y, pt.Z);
                if (++i < Count)
                    sb.Append(s_semicolon);
            }
            return sb.ToString();
        }

        public void LoadFromString(string text)
        {
            Clear();
            // Blank text gives an empty list. Parsing blank text would instead throw on
            // double.Parse of an empty item.
            if (text.Trim() != string.Empty)
                AppendFromString(text);
        }

        public void AppendFromString(string text)
        {
            // Parsing uses the invariant culture. A trailing ";" yields an empty item, and that
            // empty item makes double.Parse throw.
            string[] items = text.Split(s_semicolon.ToCharArray());
            foreach (string item in items)
            {
                var vals = item.Split(s_comma.ToCharArray());
                if (vals.Length > 0)
                {
                    var x = double.Parse(vals[0], CultureInfo.InvariantCulture);
                    var y = vals.Length > 1 ? double.Parse(vals[1], CultureInfo.InvariantCulture) : 0.0;
                    var z = vals.Length > 2 ? double.Parse(vals[2], CultureInfo.InvariantCulture) : 0.0;
                    base.Add(new Point3d(x, y, z));
                }
            }
        }

        public void Append(Point3dCollection points)
        {
            foreach (Point3d pt in points)
                base.Add(pt);
        }
        public void Append(Point3dList points)
        {
            foreach (Point3d pt in points)
                base.Add(pt);
        }

        public Point3dCollection AsCollection()
        {
            Point3dCollection points = new Point3dCollection();
            foreach (Point3d pt in this)
                points.Add(pt);
            return points;
        }

        public static implicit operator Point3dCollection(Point3dList list)
        {
            return list.AsCollection();
        }

        /// <summary>
        /// Removes any points from the collection that are duplicates
        /// </summary>
        /// <param name="tolerance"></param>
        public void PurgeDuplicates(double tolerance = 1e-10)
        {
            if (Count > 0)
            {
                Tolerance tol = new Tolerance(Tolerance.Global.EqualVector, tolerance);
                // loop backwards from the end so as to ignore any deleted points
                int i = Count;
                // Only adjacent duplicates are removed. Walking backward keeps lower indices valid
                // after RemoveAt. Index 0 is never removed, so the first of a run survives.
                while (--i > 0)
                {
                    Point3d comp_pt = this[i];

                    if (comp_pt.IsEqualTo(this[i - 1], tol))
                        RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Transforms the points by the specified transform.
        /// </summary>
        /// <param name="xform"></param>
        public void TransformBy(Matrix3d xform)
        {
            // The count is cached, which is safe because the loop replaces points without adding
            // or removing any.
            for (int i = 0, n = Count; i < n; i++)
                this[i] = this[i].TransformBy(xform);
        }

        /// <summary>
        /// Sort the points by the order index.  X, Y, Z or 0, 1, 2
        /// This method evaluates X first, then the results of X are used to evaluate Y.
        /// These results are then used to evaluate Z.
        /// All two- and three- indice values are treated with the same priority.
        /// </summary>
        /// <param name="order"></param>
        public void Sort(int[] order)
        {
            if (Count > 1)
            {
                Point3dComparer comparer = new Point3dComparer(order);
                Sort(comparer);
            }
        }

        /// <summary>
        /// Sorts the points in XYZ order relative to the specified transform.
        /// </summary>
        public void Sort(Matrix3d xform)
        {
            if (Count > 1)
                Sort(xform, Point3dComparer.XYZ);
        }

        /// <summary>
        /// Sorts the points in order with respect to a transform.
        /// </summary>
        public void Sort(Matrix3d xform, int[] order)
        {
            if (Count > 1)
            {
                Point3dMatrixComparer comparer = new Point3dMatrixComparer(xform, order);
                Sort(comparer);
            }
        }

        /// <summary>
        /// Sorts the points in order with respect to the specified X-axis.
        /// </summary>
        public void Sort(Vector3d xAxis)
        {
            if (Count > 1)
            {
                // The sort uses X first along the axis frame built from the vector by ToMatrix3d.
                Matrix3d xform = xAxis.ToMatrix3d();
                Sort(xform, Point3dComparer.XYZ);
            }
        }

        /// <summary>
        /// Sorts the points in XYZ order relative to the current coordinate system.
        /// </summary>
        public void SortXYZ()
        {
            Sort(Point3dComparer.XYZ);
        }

        /// <summary>
        /// Sorts the points in ZXY order relative to the current coordinate system.
        /// </summary>
        public void SortZXY()
        {
            Sort(Point3dComparer.ZXY);
        }

        /// <summary>
        /// Find the closest point in the list.
        /// </summary>
        /// <param name="point">The point in space</param>
        /// <returns>The list item index</returns>
        public int FindClosestTo(Point3d point)
        {
            // An empty list returns -1. On ties, the first closest index is kept.
            int closestIndex = -1;
            double minDist = double.PositiveInfinity;
            for (int i = 0; i < Count; i++)
            {
                double dist = point.DistanceTo(this[i]);
                if (dist < minDist)
                {
                    minDist = dist;
                    closestIndex = i;
                }
            }
            return closestIndex;
        }

        /// <summary>
        /// Calculates the normal to the plane represented by the points but
        /// does not check planarity.
        /// </summary>
        public Vector3d CalcNormal()
        {
            // The first three points that differ from their predecessor are used, and a point
            // equal to the one before it is skipped. A point that repeats a non-adjacent earlier
            // point, or collinear points, can still give a zero normal.
            Point3d[] points = new Point3d[3]; // only use 3 points
            int i = 0;
            for (int j = 0; j < Count && i < 3; j++)
            {
                Point3d point = this[j];

                if (i > 0 && points[i - 1].IsEqualTo(point))
                    continue; // no duplicates

                points[i++] = point;
            }

            // Fewer than three distinct points fall back to world Z.
            if (i < 3)
                return Vector3d.ZAxis; // unable to calculate

            Vector3d vec1 = points[1] - points[0];
            Vector3d vec2 = points[2] - points[1];

            return vec1.CrossProduct(vec2).GetNormal();
        }
    }

    /// <summary>
    /// Orders points by the coordinates listed in order, where 0 is X, 1 is Y and 2 is Z, using a
    /// rounded comparison on each. Other index values are skipped as equal.
    /// </summary>
    public class Point3dComparer : IComparer<Point3d>
    {
        protected int[] m_order;

        public Point3dComparer(int[] order)
        {
            m_order = order;
        }

        public virtual int Compare(Point3d x, Point3d y)
        {
            return Compare(x, y, m_order);
        }

        public static int Compare(Point3d x, Point3d y, int[] order)
        {
            foreach (int i in order)
            {
                double difference = 0; // above and beyond the tolerance
                switch (i)
                {   // chop off on tolerance
                    case 0: difference = x.X.RoundCompare(y.X); break;
                    case 1: difference = x.Y.RoundCompare(y.Y); break;
                    case 2: difference = x.Z.RoundCompare(y.Z); break;
                }
                if (difference < 0)
                    return -1;
                else if (difference > 0)
                    return +1;
            }

            return 0;
        }

        /// <summary>
        /// These arrays are shared and mutable, and the comparers hold a reference to them rather
        /// than a copy. Changing one alters every sort that uses it.
        /// </summary>
        public static int[] XYZ = { 0, 1, 2 };
        public static int[] ZXY = { 2, 0, 1 };
        public static int[] ZYX = { 2, 1, 0 };
    }

    public class Point3dMatrixComparer : Point3dComparer
    {
        public Matrix3d Matrix { get; private set; }

        public Point3dMatrixComparer(Matrix3d xform) : base(Point3dComparer.XYZ)
        {
            Matrix = xform;
        }

        public Point3dMatrixComparer(Matrix3d xform, int[] order) : base(order)
        {
            Matrix = xform;
        }

        /// <summary>
        /// Each point is transformed on every comparison, so a sort of n points costs about n log n
        /// matrix transforms.
        /// </summary>
        public override int Compare(Point3d x, Point3d y)
        {
            Point3d pt1 = x.TransformBy(Matrix);
            Point3d pt2 = y.TransformBy(Matrix);
            return base.Compare(pt1, pt2);
        }
    }

    public class Point3dTransformComparer : IComparer<Point3d>
    {
        public Matrix3d Transform { get; private set; }

        /// <summary>
        /// default(Matrix3d) is all zeros rather than the identity. With that default, every point
        /// transforms to the origin and all points compare equal.
        /// </summary>
        public Point3dTransformComparer(Matrix3d xform = default(Matrix3d))
        {
            Transform = xform;
        }

        public int Compare(Point3d point1, Point3d point2)
        {
            Point3d pt1 = point1.TransformBy(Transform);
            Point3d pt2 = point2.TransformBy(Transform);
            double difference = pt1.X.RoundCompare(pt2.X);
            if (difference.IsEqualToZero())
            {
                difference = pt1.Y.RoundCompare(pt2.Y);
                if (difference.IsEqualToZero())
                    difference = pt1.Z.RoundCompare(pt2.Z);
            }
            if (difference < 0)
                return -1;
            else if (difference > 0)
                return +1;
            else
                return 0;
        }
    }

    /// <summary>
    /// Keys are matched by the Curve object's equality, so the same entity opened twice may produce
    /// two separate entries.
    /// </summary>
    public class PointsOnCurves : Dictionary<Curve, Point3dCollection>
    {
        public Point3dCollection FindOrAdd(Curve curve)
        {
            // Creates and stores an empty collection the first time a curve is seen, so callers
            // can always add points to the result.
            if (!this.TryGetValue(curve, out Point3dCollection points))
                this[curve] = points = new Point3dCollection();
            return points;
        }
    }
}

/*
 * Orders and equates points within a tolerance, optionally after mapping both points through one
 * transform so that they are compared in a local coordinate system. Every comparison ends in the
 * scalar Compare, which treats values within Tolerance.PointTolerance as equal. The full point
 * comparison orders by X, then Y, then Z. Equals reuses that full comparison, while GetHashCode
 * rounds the transformed coordinates instead. Transform and Tolerance are set only by the
 * constructors.
 */
using System;
using System.Collections.Generic;

namespace Dravidor.Geometry
{
    public class Point3DComparer : IComparer<Point3D>, IEqualityComparer<Point3D>
    {
        public Matrix3D Transform { get; private set; }
        public PointVectorTolerance Tolerance { get; private set; }

        public Point3DComparer(PointVectorTolerance tolerance = null)
        {
            // A null tolerance falls back to the shared PointVectorTolerance.Global.
            if (tolerance == null)
                tolerance = PointVectorTolerance.Global;

            Tolerance = tolerance;
        }
        public Point3DComparer(Coordinates3D coords, PointVectorTolerance tolerance = null)
            : this(tolerance)
        {
            // With null coords, Transform stays null and points are compared in their own
            // coordinates.
            if (coords != null)
                Transform = coords.WcsToUcs();
        }

        public Point3DComparer(Matrix3D xform, PointVectorTolerance tolerance = null)
            : this(tolerance)
        {
            Transform = xform;
        }

        #region IComparer<Point3D> Members

        /// <summary>
        /// Compares 2 points.
        /// </summary>
        /// <param name="a">first point</param>
        /// <param name="b">second point</param>
        /// <returns>(0/-1/1) if both points are coincident/one is smaller/bigger</returns>
        public int Compare(Point3D a, Point3D b)
        {
            // if we're using a change of coordinates, 
            Point3D x, y;
            if (Transform != null)
            {
                // Both points go through the same transform before any axis is read.
                x = a.TransformedCopy(Transform);
                y = b.TransformedCopy(Transform);
            }
            else
            {
                x = a;
                y = b;
            }

            // compare X first, then Y and Z as tie breakers.
            int result = Compare(x.X, y.X);
            // Y decides only when X is within tolerance, and Z only when Y is too; e.g. (1,5,0)
            // sorts before (2,0,0) whatever their Y values.
            if (result == 0)
            {
                result = Compare(x.Y, y.Y);
                if (result == 0)
                    result = Compare(x.Z, y.Z);
            }

            return result;
        }

        public int CompareX(Point3D a, Point3D b)
        {
            Point3D x, y;
            if (Transform != null)
            {
                x = a.TransformedCopy(Transform);
                y = b.TransformedCopy(Transform);
            }
            else
            {
                x = a;
                y = b;
            }

            return Compare(x.X, y.X);
        }
        public int CompareY(Point3D a, Point3D b)
        {
            Point3D x, y;
            if (Transform != null)
            {
                x = a.TransformedCopy(Transform);
                y = b.TransformedCopy(Transform);
            }
            else
            {
                x = a;
                y = b;
            }

            return Compare(x.Y, y.Y);
        }
        public int CompareZ(Point3D a, Point3D b)
        {
            Point3D x, y;
            if (Transform != null)
            {
                x = a.TransformedCopy(Transform);
                y = b.TransformedCopy(Transform);
            }
            else
            {
                x = a;
                y = b;
            }

            return Compare(x.Z, y.Z);
        }
        
        public int Compare(double a, double b)
        {
            // Differences up to the tolerance count as equal. With PointTolerance 0.001, 1.0005
            // against 1.0 gives 0, and 1.01 against 1.0 gives 1. A NaN difference also fails this
            // test and yields 0.
            if (Math.Abs(a - b) > Tolerance.PointTolerance)
            {
                if (a < b) return -1;
                if (a > b) return 1;
            }
            return 0;
        }
        #endregion

        #region IEqualityComparer<Point3D>

        public bool Equals(Point3D point1, Point3D point2)
        {
            return Compare(point1, point2) == 0;
        }
        public int GetHashCode(Point3D point)
        {
            Point3D p = point;
            if (Transform != null)
                p = point.TransformedCopy(Transform);

            // Each coordinate, after the same transform that Compare uses, is rounded to a whole
            // number before hashing, so (1.2, 3.7, 2.0) hashes like (1, 4, 2).
            double x = Math.Round(p.X);
            double y = Math.Round(p.Y);
            double z = Math.Round(p.Z);

            return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
        }
        #endregion
    }
}

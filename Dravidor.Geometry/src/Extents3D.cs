/*
 * Keeps an axis-aligned box as a minimum and a maximum point, grown one point or box at a time,
 * with sizes, containment and overlap tests widened by a tolerance, and the eight corner points. A
 * box that is missing either corner counts as null: its sizes read 0, IsInside and Overlaps return
 * false, and GetBoxCorners returns null. The corners are owned by the box and are changed
 * coordinate by coordinate in Extend. A dictionary subclass caches each item's box.
 */
using Dravidor.Business;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Dravidor.Geometry
{
    public class Extents3D
    {
        /// <summary>
        /// Corner indices match GetBoxCorners: left is minimum X, bottom is minimum Y, back is
        /// minimum Z, so 0 is the min point and 6 is the far corner.
        /// </summary>
        public const int BACK_BOTTOM_LEFT = 0;
        public const int BACK_BOTTOM_RIGHT = 1;
        public const int BACK_TOP_RIGHT = 2;
        public const int BACK_TOP_LEFT = 3;
        public const int FRONT_BOTTOM_LEFT = 4;
        public const int FRONT_BOTTOM_RIGHT = 5;
        public const int FRONT_TOP_RIGHT = 6;
        public const int FRONT_TOP_LEFT = 7;

        protected Point3D m_minPoint;
        protected Point3D m_maxPoint;

        /// <summary>
        /// Both getters return the held instances, so changing them reshapes the box.
        /// </summary>
        public Point3D MinPoint { get { return m_minPoint; } }

        public Point3D MaxPoint { get { return m_maxPoint; } }

        /// <summary>
        /// Null while the minimum corner is missing.
        /// </summary>
        public Point3D MidPoint { get { return m_minPoint?.MidPoint(m_maxPoint); } }

        public bool IsNull { get { return m_minPoint == null || m_maxPoint == null; } }

        public double DeltaX { get { return IsNull? 0.0 : m_maxPoint.X - m_minPoint.X;  } }
        public double DeltaY { get { return IsNull ? 0.0 : m_maxPoint.Y - m_minPoint.Y; } }
        public double DeltaZ { get { return IsNull ? 0.0 : m_maxPoint.Z - m_minPoint.Z; } }

        /// <summary>
        /// Zero for a null or flat box. A box 2 by 3 by 4 gives 24.
        /// </summary>
        public double Volume
        {
            get
            {
                var xd = DeltaX; var yd = DeltaY; var zd = DeltaZ;
                return xd * yd * zd;
            }
        }
        /// <summary>
        /// Length of the diagonal: a min of (0,0,0) and a max of (3,4,0) give 5.
        /// </summary>
        public double MinMaxLength { get { if(!IsNull) return m_minPoint.DistanceTo(m_maxPoint); else return 0.0; } }

        public Extents3D() { } 
        /// <summary>
        /// A null source gives a null box.
        /// </summary>
        public Extents3D(Extents3D copyFrom) : this(copyFrom?.MinPoint, copyFrom?.MaxPoint) { }
        public Extents3D(Point3D minPoint, Point3D maxPoint) { m_minPoint = minPoint?.Clone(); m_maxPoint = maxPoint?.Clone(); }
        public Extents3D Clone() { return new Extents3D(this); }
        /// <summary>
        /// The first point sets both corners to clones of itself, so a one-point box has zero size.
        /// Adding (1,5,0) and then (3,2,0) gives a min of (1,2,0) and a max of (3,5,0).
        /// </summary>
        public void Extend(Point3D point)
        {
            if (point == null) return;
            if (m_minPoint == null) m_minPoint = point.Clone();
            if (m_maxPoint == null) m_maxPoint = point.Clone();
            if (point.X < m_minPoint.X) m_minPoint.X = point.X;
            if (point.Y < m_minPoint.Y) m_minPoint.Y = point.Y;
            if (point.Z < m_minPoint.Z) m_minPoint.Z = point.Z;
            if (point.X > m_maxPoint.X) m_maxPoint.X = point.X;
            if (point.Y > m_maxPoint.Y) m_maxPoint.Y = point.Y;
            if (point.Z > m_maxPoint.Z) m_maxPoint.Z = point.Z;
        }
        public void Extend(IEnumerable<Point3D> points)
        {
            foreach (var point in points) Extend(point);
        }
        /// <summary>
        /// Adding both corners of another box is enough to cover all of it. A null box is ignored.
        /// </summary>
        public void Extend(Extents3D extents)
        {
            if (extents != null && !extents.IsNull) { Extend(extents.MinPoint); Extend(extents.MaxPoint); }
        }
        /// <summary>
        /// Each side is widened by the point tolerance, and with is2D the Z bounds are not checked.
        /// </summary>
        public bool IsInside(Point3D point, PointVectorTolerance tolerance = null, bool is2D = false)
        {
            if (IsNull) return false;
            double t = tolerance.Point();
            if (point.X < m_minPoint.X - t) return false; else if (point.Y < m_minPoint.Y - t) return false;
            if (!is2D)
            {
                if (point.Z < m_minPoint.Z - t) return false;
            }
            if (point.X > m_maxPoint.X + t) return false; else if (point.Y > m_maxPoint.Y + t) return false;
            if (!is2D)
            {
                if (point.Z > m_maxPoint.Z + t) return false;
            }
            return true;
        }
        /// <summary>
        /// Along each axis the two ranges overlap when any end of one lies in the other, widened by
        /// t. The four tests also cover either range lying wholly inside the other. For example, X
        /// ranges [0,2] and [1,5] overlap because 2 lies in [1,5]. A failed axis returns false at
        /// once, and with is2D the test stops after Y.
        /// </summary>
        public bool Overlaps(Extents3D that, PointVectorTolerance tolerance = null, bool is2D = false)
        {
            if (IsNull) return false; if (that == null || that.IsNull) return false;
            if (tolerance == null) tolerance = PointVectorTolerance.Global;
            double t = tolerance.Point();
            bool xOverlap = false; 
            if (m_minPoint.X.IsInRange(that.m_minPoint.X, that.m_maxPoint.X, t)) xOverlap = true; //this start is inside that
            else if (m_maxPoint.X.IsInRange(that.m_minPoint.X, that.m_maxPoint.X, t)) xOverlap = true;  //this end is inside that
            else if(that.m_minPoint.X.IsInRange(m_minPoint.X, m_maxPoint.X, t)) xOverlap = true; //that start is inside this
            else if (that.m_maxPoint.X.IsInRange(m_minPoint.X, m_maxPoint.X, t)) xOverlap = true;  //that end is inside this
            if (!xOverlap) return false;

            bool yOverlap = false;
            if (m_minPoint.Y.IsInRange(that.m_minPoint.Y, that.m_maxPoint.Y, t)) yOverlap = true; //this start is inside that
            else if (m_maxPoint.Y.IsInRange(that.m_minPoint.Y, that.m_maxPoint.Y, t)) yOverlap = true;  //this end is inside that
            else if (that.m_minPoint.Y.IsInRange(m_minPoint.Y, m_maxPoint.Y, t)) yOverlap = true; //that start is inside this
            else if (that.m_maxPoint.Y.IsInRange(m_minPoint.Y, m_maxPoint.Y, t)) yOverlap = true;  //that end is inside this
            if (!yOverlap) return false;
            if (is2D) return true;

            bool zOverlap = false;
            if (m_minPoint.Z.IsInRange(that.m_minPoint.Z, that.m_maxPoint.Z, t)) zOverlap = true; //this start is inside that
            else if (m_maxPoint.Z.IsInRange(that.m_minPoint.Z, that.m_maxPoint.Z, t)) zOverlap = true;  //this end is inside that
            else if (that.m_minPoint.Z.IsInRange(m_minPoint.Z, m_maxPoint.Z, t)) zOverlap = true; //that start is inside this
            else if (that.m_maxPoint.Z.IsInRange(m_minPoint.Z, m_maxPoint.Z, t)) zOverlap = true;  //that end is inside this
            if (!zOverlap) return false;

            return true; //if the three axes has overlaps in their coordinates then the boxes are certain to overlap
        }

        public Point3D[] GetBoxCorners()
        {
            if (IsNull) return null;
            var WCS = new Coordinates3D();
            // Signed distances from the min point to the max point along the world axes give the
            // edge vectors from which all the corners are built.
            double x = Trig3D.SignedDistance(m_minPoint, WCS.XAxis, m_maxPoint);
            double y = Trig3D.SignedDistance(m_minPoint, WCS.YAxis, m_maxPoint);
            double z = Trig3D.SignedDistance(m_minPoint, WCS.ZAxis, m_maxPoint);
            Vector3D vx = WCS.XAxis * x;
            Vector3D vy = WCS.YAxis *y;
            Vector3D vz = WCS.ZAxis *z;
            Point3D[] box = new Point3D[8];
            
            // Corner 0 is the held min point itself, so changing it changes the box.
            box[0] = m_minPoint;
            box[1] = box[0] + vx;
            box[2] = box[1] + vy;
            box[3] = box[0] + vy;
            box[4] = box[0] + vz;
            box[5] = box[1] + vz;
            box[6] = box[2] + vz;
            box[7] = box[3] + vz;
            return box;
        }

    }

    /// <summary>
    /// Caches boxes by item. A missing entry, or one stored as null, is computed with GetExtents
    /// and stored, so later calls for that item get the cached box.
    /// </summary>
    public class Extents3DDictionary<T> : ConcurrentDictionary<T, Extents3D> where T : IHasExtents3D
    {
        public Extents3D GetOrAdd(T item)
        {
            Extents3D extents;
            if(!this.TryGetValue(item, out extents) || extents == null)
            {
                extents = item.GetExtents();
                this[item] = extents;
            }
            return extents;
        }
    }
}

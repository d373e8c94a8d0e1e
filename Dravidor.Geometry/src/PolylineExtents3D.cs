using System.Collections.Generic;

namespace Dravidor.Geometry
{
    /// <summary>
    /// A polyline with its extents worked out once, when it is set.
    /// </summary>
    public class PolylineExtents3D
    {
        public Polyline3D Polyline { get; }
        public Extents3D Extents { get; }

        public PolylineExtents3D(Polyline3D polyline)
        {
            Polyline = polyline;
            Extents = polyline.GetExtents();
        }
    }

    /// <summary>
    /// The polylines of one outline (an outer boundary and its voids).
    /// </summary>
    public class PolylineExtents3Ds : List<PolylineExtents3D>, IHasExtents3D
    {
        /// <summary>
        /// The extents of all the polylines together.
        /// </summary>
        public Extents3D GetExtents()
        {
            Extents3D extents = new Extents3D();
            foreach (PolylineExtents3D item in this)
                extents.Extend(item.Extents);
            return extents;
        }

        /// <summary>
        /// Copies of the polylines transformed by xform; this collection is left as it is.
        /// </summary>
        public PolylineExtents3Ds TransformedCopy(Matrix3D xform)
        {
            PolylineExtents3Ds copy = new PolylineExtents3Ds();
            foreach (PolylineExtents3D item in this)
            {
                Polyline3D polyline = new Polyline3D(item.Polyline);
                polyline.TransformBy(xform);
                copy.Add(new PolylineExtents3D(polyline));
            }
            return copy;
        }
    }
}

/*
 * Applies one transform to each point or vector of a sequence by calling that element's own
 * TransformBy. A null sequence or a null transform returns at once and changes nothing.
 */
using System.Collections.Generic;

namespace Dravidor.Geometry
{
    public static class Matrix3DExtensions
    {
        public static void TransformBy(this IEnumerable<Point3D> points, Matrix3D xform)
        {
            if (points == null || xform == null)
                return;

            foreach(var p in points)
                p.TransformBy(xform);
        }
        public static void TransformBy(this IEnumerable<Vector3D> vectors, Matrix3D xform)
        {
            if(vectors == null || xform == null)
                return;

            foreach(var v in vectors)
                v.TransformBy(xform);
        }
    }
}

using System;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

using Dravidor.Geometry;

namespace Dravidor.AutoCAD
{
    public static class GeometryExtensions
    {
        /// <summary>
        /// Converts DraviDor Matrix3D to AutoCAD Matrix3d.
        /// </summary>
        /// <param name="xform3D">The Matrix3D.</param>
        /// <returns></returns>
        public static Matrix3d AsMatrix3d(this Matrix3D xform3D)
        {
            // Copies 16 doubles byte for byte, so the element order of Matrix3D.Values must match
            // the row order that Matrix3d expects.
            double[] values = new double[16];
            Buffer.BlockCopy(xform3D.Values, 0, values, 0, values.Length * sizeof(double));

            return new Matrix3d(values);
        }

        /// <summary>
        /// Converts AutoCAD Matrix3d to DraviDor Matrix3D.
        /// </summary>
        /// <param name="xform">The Matrix3d.</param>
        /// <returns></returns>
        public static Matrix3D AsMatrix3D(this Matrix3d xform)
        {
            // Copies the full array returned by ToArray into matrix.Values. That target must hold
            // at least as many doubles, or BlockCopy throws.
            double[] values = xform.ToArray();

            Matrix3D matrix = new Matrix3D();
            Buffer.BlockCopy(values, 0, matrix.Values, 0, values.Length * sizeof(double));

            return matrix;
        }

        /// <summary>
        /// Converts AutoCAD Point3d to DraviDor Point3D.
        /// </summary>
        /// <param name="point">The Point3d.</param>
        /// <returns></returns>
        public static Point3D AsPoint3D(this Point3d point)
        {
            return new Point3D(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// Converts DraviDor Point3D to AutoCAD Point3d.
        /// </summary>
        /// <param name="point">The Point3D.</param>
        /// <returns></returns>
        public static Point3d AsAcadPoint3d(this Point3D point)
        {
            return new Point3d(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// Converts AutoCAD Vector3d to DraviDor Vector3D.
        /// </summary>
        /// <param name="point">The Vector3d.</param>
        /// <returns></returns>
        public static Vector3D AsVector3D(this Vector3d point)
        {
            return new Vector3D(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// Converts DraviDor Vector3D to AutoCAD Vector3d.
        /// </summary>
        /// <param name="vector">The Vector3D.</param>
        /// <returns></returns>
        public static Vector3d AsAcadVector3d(this Vector3D vector)
        {
            return new Vector3d(vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// Converts AutoCAD Coordinates to DraviDor Coordinates3D.
        /// </summary>
        /// <param name="coords">The Coordinates.</param>
        /// <returns></returns>
        public static Coordinates3D AsCoordinates3D(this Coordinates coords)
        {
            // Copies the origin and all three axes as given. Nothing is normalized or made
            // orthogonal.
            Coordinates3D coords3d = new Coordinates3D();

            coords3d.Origin = coords.Origin.AsPoint3D();
            coords3d.XAxis = coords.XAxis.AsVector3D();
            coords3d.YAxis = coords.YAxis.AsVector3D();
            coords3d.ZAxis = coords.ZAxis.AsVector3D();

            return coords3d;
        }

        /// <summary>
        /// Converts DraviDor Coordinates3D to AutoCAD Coordinates.
        /// </summary>
        /// <param name="coords3d">The Coordinates3D.</param>
        /// <returns></returns>
        public static Coordinates AsAcadCoordinates(this Coordinates3D coords3d)
        {
            Coordinates coords = new Coordinates();

            coords.Origin = coords3d.Origin.AsAcadPoint3d();
            coords.XAxis = coords3d.XAxis.AsAcadVector3d();
            coords.YAxis = coords3d.YAxis.AsAcadVector3d();
            coords.ZAxis = coords3d.ZAxis.AsAcadVector3d();

            return coords;
        }
    }
}

/*
 * Builds and repairs transformation matrices so their axes are unit length and mutually
 * perpendicular. AlignOrtho builds an alignment between two coordinate systems and passes it
 * through MakeUniscaledOrtho. That method returns the matrix unchanged when it already qualifies,
 * and otherwise rebuilds it with ForceUniscaledOrtho. GetAxisLengths reports the per-axis scale of
 * a matrix.
 */
using Autodesk.AutoCAD.Geometry;

namespace Dravidor.AutoCAD
{
    public static class Matrix3dExtensions
    {
        public static Matrix3d AlignOrtho(
            Point3d fromOrigin, Vector3d fromXaxis, Vector3d fromYaxis, Vector3d fromZaxis,
            Point3d toOrigin, Vector3d toXaxis, Vector3d toYaxis, Vector3d toZaxis)
        {
            var xform = Matrix3d.AlignCoordinateSystem(fromOrigin, fromXaxis, fromYaxis, fromZaxis, toOrigin, toXaxis, toYaxis, toZaxis);
            return MakeUniscaledOrtho(xform);
        }

        public static Matrix3d MakeUniscaledOrtho(this Matrix3d xform)
        {
            if (xform.IsUniscaledOrtho()) return xform;

            return ForceUniscaledOrtho(xform);
        }

        /// <summary>
        /// Keeps the Z direction and derives Y = Z × X, then X = Y × Z, so X becomes perpendicular
        /// to Z while staying in the plane of the original X and Z. The unit axes are written as
        /// the columns of the upper-left 3×3 of the row-major array. The translation entries are
        /// not touched, and any scaling is discarded.
        /// </summary>
        public static Matrix3d ForceUniscaledOrtho(this Matrix3d xform)
        {
            var source = xform.ToArray();
            var system = xform.CoordinateSystem3d;
            var zaxis = system.Zaxis.GetNormal();
            var xaxis = system.Xaxis.GetNormal();
            var yaxis = zaxis.CrossProduct(xaxis).GetNormal();  // in case z and x are not perpendicular
            xaxis = yaxis.CrossProduct(zaxis).GetNormal();      // in case z and x are not perpendicular
            source[0] = xaxis.X;
            source[4] = xaxis.Y;
            source[8] = xaxis.Z;
            source[1] = yaxis.X;
            source[5] = yaxis.Y;
            source[9] = yaxis.Z;
            source[2] = zaxis.X;
            source[6] = zaxis.Y;
            source[10] = zaxis.Z;
            var result = new Matrix3d(source);
            return result;
        }

        /// <summary>
        /// Lengths of the matrix's X, Y and Z axis vectors, which is each axis's scale factor; a
        /// uniscaled orthogonal matrix gives 1, 1, 1.
        /// </summary>
        public static double[] GetAxisLengths(this Matrix3d xform)
        {
            var system = xform.CoordinateSystem3d;
            var lengths = new[] { system.Xaxis.Length, system.Yaxis.Length, system.Zaxis.Length };
            return lengths;
        }
    }
}

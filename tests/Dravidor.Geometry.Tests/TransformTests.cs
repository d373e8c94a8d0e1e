/*
 * Checks Vector3D, Point3D, Matrix3D, Coordinates3D and Plane3D arithmetic against results worked
 * out by hand. It includes how points and vectors differ under a translation and how a plane's
 * normal follows a non-uniform stretch.
 */
using System;
using Xunit;

namespace Dravidor.Geometry.Tests
{
    public class TransformTests
    {
        /// <summary>
        /// Compares within a tolerance of 1e-9 and puts the point actually got into the failure
        /// message.
        /// </summary>
        static void AssertPoint(double x, double y, double z, Point3D p)
        {
            Assert.True(p.IsEqualTo(new Point3D(x, y, z), 1e-9), $"expected {x}, {y}, {z} but got {p}");
        }

        [Fact]
        public void VectorProductsAndDistances()
        {
            Vector3D cross = Vector3D.XAxis.CrossProduct(Vector3D.YAxis);
            Assert.True(cross.IsEqualTo(Vector3D.ZAxis, 1e-12));
            // 1·4 + 2·5 + 3·6 = 32. The 12 is the number of decimal places compared.
            Assert.Equal(32.0, new Vector3D(1, 2, 3).DotProduct(new Vector3D(4, 5, 6)), 12);
            Assert.Equal(5.0, new Point3D(1, 1, 0).DistanceTo(new Point3D(4, 5, 0)), 12);
            // The angle ignores length: X and Z are a right angle apart whatever their scales.
            Assert.Equal(Math.PI / 2, new Vector3D(2, 0, 0).AngleTo(new Vector3D(0, 0, 3)), 12);
            Assert.True(new Vector3D(1, 1, 0).IsParallelTo(new Vector3D(-2, -2, 0)));
            Assert.False(new Vector3D(1, 1, 0).IsParallelTo(new Vector3D(1, 0, 0)));
            // A point's distance from the X axis through the origin is its y, here 3.
            Assert.Equal(3.0, Trig3D.DistanceToLine(new Point3D(5, 3, 0), Point3D.Origin, Vector3D.XAxis), 12);
        }

        [Fact]
        public void MatricesMovePointsButNotVectorsByTheTranslation()
        {
            // A quarter turn about Z through (1,1,0) takes (2,1,0) to (1,2,0).
            Matrix3D rotate = Matrix3D.Rotate(Math.PI / 2, Matrix3D.Z, new Point3D(1, 1, 0));
            // Relative to (1,1,0) the point is (1,0,0). A quarter turn makes that (0,1,0), which
            // is (1,2,0) in world terms.
            AssertPoint(1, 2, 0, new Point3D(2, 1, 0).TransformedCopy(rotate));
            AssertPoint(2, 1, 0, Point3D.TransformBy(new Point3D(1, 2, 0), rotate.Inverse()));

            // Scaling by 2 about (1,0,0) sends (2,0,0) to (3,0,0); a vector only doubles.
            Matrix3D scale = Matrix3D.Scale(2.0, new Point3D(1, 0, 0));
            AssertPoint(3, 0, 0, Point3D.TransformBy(new Point3D(2, 0, 0), scale));
            // A vector takes no part of the translation, so only the factor of 2 applies.
            Assert.True(Vector3D.TransformBy(Vector3D.XAxis, scale).IsEqualTo(new Vector3D(2, 0, 0), 1e-12));

            // A system at (10,0,0) turned a quarter: world (10,5,0) is local (5,0,0), and back.
            Coordinates3D coords = new Coordinates3D(new Point3D(10, 0, 0), Vector3D.YAxis, new Vector3D(-1, 0, 0), Vector3D.ZAxis);
            // From the system's origin (10,0,0) the point is (0,5,0). Its dot with the local X
            // axis (world Y) is 5 and with the local Y axis (world −X) is 0.
            Point3D local = new Point3D(10, 5, 0).TransformedCopy(coords.WcsToUcs());
            AssertPoint(5, 0, 0, local);
            // TransformBy changes local in place, unlike TransformedCopy.
            local.TransformBy(coords.UcsToWcs());
            AssertPoint(10, 5, 0, local);

            // Mirroring is told from a rotation.
            Assert.True(Matrix3D.Mirror(Point3D.Origin, Vector3D.XAxis).IsMirrored);
            Assert.False(rotate.IsMirrored);
        }

        [Fact]
        public void APlaneStretchedAlongXHoldsItsStretchedPoints()
        {
            // Doubling x takes the plane x + y = 0 to x + 2y = 0, so (1,-1,5) goes to (2,-1,5) on it.
            Matrix3D stretch = new Matrix3D();
            stretch.SetAxis(Matrix3D.X, new Vector3D(2, 0, 0));
            Plane3D plane = new Plane3D(Point3D.Origin, new Vector3D(1, 1, 0));

            plane.TransformBy(stretch);

            Assert.True(plane.IsOn(new Point3D(1, -1, 5).TransformedCopy(stretch)));
            // The normal is not stretched like a point. Stretching (1,1,0) would give (2,1,0), but
            // x + 2y = 0 needs (1,2,0), made unit length.
            Assert.True(plane.Normal.IsEqualTo(new Vector3D(1, 2, 0).GetNormal(), 1e-12));
        }
    }
}

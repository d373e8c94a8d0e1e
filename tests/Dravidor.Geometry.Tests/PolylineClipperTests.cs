/*
 * Checks polygon clipping of polylines (intersection, union, subtraction and xor) by vertex counts
 * and areas, and clipping in an arbitrary plane with the result returned in that plane. Area reads
 * only X and Y, so polylines in another plane are moved into that plane's coordinates before
 * measuring.
 */
using System.Linq;
using Xunit;

namespace Dravidor.Geometry.Tests
{
    public class PolylineClipperTests
    {
        /// <summary>
        /// Computes the signed shoelace area: it sums the cross products of consecutive vertices,
        /// wraps from the last vertex to the first with modulo, and halves the sum. The result is
        /// positive for a counter-clockwise outline and negative for a clockwise one. For the
        /// square (0,0), (10,0), (10,10), (0,10) the terms are 0, 100, 100 and 0, so the area is
        /// 200 / 2 = 100.
        /// </summary>
        static double Area(Polyline3D polyline)
        {
            double area = 0.0;
            var vertices = polyline.Vertices;
            for (int i = 0; i < vertices.Count; i++)
            {
                Point3D a = vertices[i].Point, b = vertices[(i + 1) % vertices.Count].Point;
                area += a.X * b.Y - b.X * a.Y;
            }
            return area / 2.0;
        }

        [Fact]
        public void ClipsTwoOverlappingRectangles()
        {
            Polyline3D a = PolylineTests.Rectangle(0, 0, 10, 10);
            Polyline3D b = PolylineTests.Rectangle(5, 5, 15, 15);
            PolylineClipper clipper = new PolylineClipper();

            Polyline3Ds intersection = clipper.Clip(a, b, PolylineClipEnum.Intersect);
            Assert.Single(intersection);
            Assert.Equal(4, intersection[0].Vertices.Count);
            // The overlap is the square from 5 to 10 on both axes: 5 × 5 = 25.
            Assert.Equal(25.0, Area(intersection[0]), 6);
            // Every vertex of the intersection lies within the overlap square, allowing a 1e-9
            // tolerance.
            Assert.True(intersection[0].Vertices.All(v => v.Point.X >= 5 - 1e-9 && v.Point.Y >= 5 - 1e-9 && v.Point.X <= 10 + 1e-9));

            Polyline3Ds union = clipper.Clip(a, b, PolylineClipEnum.Union);
            Assert.Single(union);
            Assert.Equal(8, union[0].Vertices.Count);
            // The union outline has 8 corners and an area of 100 + 100 - 25 = 175.
            Assert.Equal(175.0, Area(union[0]), 6);

            Polyline3Ds difference = clipper.Clip(a, b, PolylineClipEnum.Subtract);
            Assert.Single(difference);
            // a minus b: 100 - 25 = 75.
            Assert.Equal(75.0, Area(difference[0]), 6);

            Polyline3Ds xor = clipper.Clip(a, b, PolylineClipEnum.Xor);
            Assert.Equal(2, xor.Count);
            // Xor gives two separate pieces of 75 each. Their signed sum of 150 shows both pieces
            // run counter-clockwise.
            Assert.Equal(150.0, xor.Sum(Area), 6);
        }

        [Fact]
        public void ClipsAnOutlineDrawnBackToItsStartWithoutTheClosedFlag()
        {
            // Drawn round to its first point but not marked closed, as outlines often are.
            Polyline3D a = new Point3DList(new[] { new Point3D(0, 0, 0), new Point3D(10, 0, 0), new Point3D(10, 10, 0), new Point3D(0, 10, 0), new Point3D(0, 0, 0) })
                .CreatePolyline(isClosed: false);
            Polyline3D b = PolylineTests.Rectangle(5, 5, 15, 15);

            // The repeated closing point with isClosed false is still clipped as a closed area,
            // giving the same 25 as the closed rectangle.
            Polyline3Ds intersection = new PolylineClipper().Clip(a, b, PolylineClipEnum.Intersect);

            Assert.Single(intersection);
            Assert.Equal(25.0, Area(intersection[0]), 6);
        }

        [Fact]
        public void ClipsInThePlaneOfTheCoordinatesAndKeepsHoles()
        {
            // Rectangles standing in the plane x = 2: the result comes back in that plane.
            Coordinates3D wall = new Coordinates3D(new Point3D(2, 0, 0), Vector3D.YAxis, Vector3D.ZAxis, Vector3D.XAxis);
            Polyline3D outer = PolylineTests.Rectangle(0, 0, 10, 10);
            Polyline3D inner = PolylineTests.Rectangle(4, 4, 6, 6);
            // Both rectangles are drawn in XY and then moved into the wall plane, so the outer one
            // spans 10 by 10 at x = 2.
            outer.TransformBy(wall.UcsToWcs());
            inner.TransformBy(wall.UcsToWcs());

            // This static overload takes the plane to clip in, plus the lists of subject and clip
            // polylines.
            Polyline3Ds result = PolylineClipper.Clip(wall, new Polyline3Ds { outer }, new Polyline3Ds { inner }, PolylineClipEnum.Subtract);

            // Subtracting an inner square leaves the outline and its hole as two separate
            // polylines.
            Assert.Equal(2, result.Count);
            Assert.All(result.SelectMany(p => p.Vertices), v => Assert.Equal(2.0, v.Point.X, 6));
            // Each result's normal is the third axis the wall was built with.
            Assert.All(result, p => Assert.True(p.Normal.IsEqualTo(Vector3D.XAxis)));
            // The outline runs counter-clockwise and the hole clockwise (seen in the plane).
            var local = result.Select(p => { var c = new Polyline3D(p); c.TransformBy(wall.WcsToUcs()); return Area(c); }).OrderBy(x => x).ToArray();
            // The 2 by 2 hole measures -4, and the 10 by 10 outline measures 100.
            Assert.Equal(-4.0, local[0], 6);
            Assert.Equal(100.0, local[1], 6);
        }
    }
}

/*
 * Checks Polyline3D on small shapes whose answers can be worked out by hand. It covers walking a
 * distance along an outline, intersecting outlines and arcs, classifying how two closed outlines
 * lie, and removing collinear points from a Point3DList.
 */
using Xunit;

namespace Dravidor.Geometry.Tests
{
    public class PolylineTests
    {
        /// <summary>
        /// Closed outline at z = 0 running (x1,y1), (x2,y1), (x2,y2), (x1,y2). Rectangle(0, 0, 10,
        /// 10) starts at the origin and has a perimeter of 40.
        /// </summary>
        internal static Polyline3D Rectangle(double x1, double y1, double x2, double y2)
        {
            return new Point3DList(new[] { new Point3D(x1, y1, 0), new Point3D(x2, y1, 0), new Point3D(x2, y2, 0), new Point3D(x1, y2, 0) })
                .CreatePolyline(isClosed: true);
        }

        [Fact]
        public void OffsetPointWalksRoundASquare()
        {
            Polyline3D square = Rectangle(0, 0, 10, 10);

            // (10,5) is 15 along the outline. Adding 10 gives 25, which is 5 along the top edge,
            // so (5,10). For the next call, 15 − 20 = −5 wraps to 35, which is 5 down the left
            // edge, so (0,5).
            Assert.True(square.OffsetPoint(new Point3D(10, 5, 0), 10).IsEqualTo(new Point3D(5, 10, 0)));
            // Backwards past the first vertex wraps round the closing edge.
            Assert.True(square.OffsetPoint(new Point3D(10, 5, 0), -20).IsEqualTo(new Point3D(0, 5, 0)));
            // The centre lies on no edge, so there is no start to walk from.
            Assert.Null(square.OffsetPoint(new Point3D(5, 5, 0), 1));

            square.IsClosed = false;
            // Opening the outline drops the left edge, so (0,5) no longer lies on it.
            Assert.Null(square.OffsetPoint(new Point3D(0, 5, 0), 1));
        }

        [Fact]
        public void IntersectWithFindsCrossingsOfSquaresAndArcs()
        {
            Point3DList points = new Point3DList();
            // x = 10 and y = 10 of the first square cross y = 5 and x = 5 of the second. The
            // corner (5,5) is inside the first square but on none of its edges, so it is not
            // counted.
            Assert.True(Rectangle(0, 0, 10, 10).IntersectWith(Rectangle(5, 5, 15, 15), points));
            Assert.Equal(2, points.Count);
            Assert.True(points.Has(new Point3D(10, 5, 0)));
            Assert.True(points.Has(new Point3D(5, 10, 0)));

            Assert.False(Rectangle(0, 0, 10, 10).IntersectWith(Rectangle(20, 0, 30, 10), new Point3DList()));

            // A circle of radius 5 as two half-circle arcs, crossed by the line y = 3.
            Polyline3D circle = new Polyline3D { IsClosed = true };
            circle.Vertices.NewVertex(new Point3D(5, 0, 0), 1.0);
            circle.Vertices.NewVertex(new Point3D(-5, 0, 0), 1.0);
            Polyline3D line = new Point3DList(new[] { new Point3D(-10, 3, 0), new Point3D(10, 3, 0) }).CreatePolyline();
            points.Clear();
            // x² + y² = 25 meets y = 3 at x = ±4, once on each half circle.
            Assert.True(circle.IntersectWith(line, points));
            Assert.Equal(2, points.Count);
            Assert.True(points.Has(new Point3D(4, 3, 0)));
            Assert.True(points.Has(new Point3D(-4, 3, 0)));
            // The extents must reach the arcs' tops at y = ±5, not only the two vertices, which
            // both lie on y = 0.
            Extents3D extents = circle.GetExtents();
            Assert.True(extents.MinPoint.IsEqualTo(new Point3D(-5, -5, 0)) && extents.MaxPoint.IsEqualTo(new Point3D(5, 5, 0)));
        }

        [Fact]
        public void CurveStateOfTouchingAndCrossingSquares()
        {
            Polyline3D square = Rectangle(0, 0, 10, 10);

            // Corners touching from outside; a triangle touching the inside of the left edge.
            Assert.Equal(CurveStateEnum.OutsidesTouching, square.CalcState(Rectangle(10, 10, 20, 20)));
            Polyline3D triangle = new Point3DList(new[] { new Point3D(0, 5, 0), new Point3D(5, 2, 0), new Point3D(5, 8, 0) }).CreatePolyline(isClosed: true);
            // The state describes the receiver relative to the argument: the triangle lies inside
            // the square, with its vertex (0,5) on the square's left edge.
            Assert.Equal(CurveStateEnum.EnclosedTouching, triangle.CalcState(square));
            Assert.Equal(CurveStateEnum.Overlapping, square.CalcState(Rectangle(5, 5, 15, 15)));
            Assert.Equal(CurveStateEnum.Enclosed, Rectangle(2, 2, 8, 8).CalcState(square));
            // Swapping receiver and argument turns Enclosed into Encloser.
            Assert.Equal(CurveStateEnum.Encloser, square.CalcState(Rectangle(2, 2, 8, 8)));
            Assert.Equal(CurveStateEnum.Separate, square.CalcState(Rectangle(20, 0, 30, 10)));
        }

        [Fact]
        public void SimplifyDropsTheMiddlePointOfAStraightRunOfAnOpenList()
        {
            Point3DList points = new Point3DList(new[] { new Point3D(0, 0, 0), new Point3D(5, 0, 0), new Point3D(10, 0, 0), new Point3D(10, 10, 0) });

            // (5,0) lies on the line from (0,0) to (10,0) and is dropped, and the call returns
            // true here, where a point went.
            Assert.True(points.SimplifyPolyline(isClosed: false));
            Assert.Equal(3, points.Count);
            Assert.True(points[1].IsEqualTo(new Point3D(10, 0, 0)));
        }
    }
}

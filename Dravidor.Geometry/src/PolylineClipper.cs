/*
 * Runs boolean operations on polylines through the ClipperLib integer clipper. Each vertex is
 * moved from WCS into the UCS of the given Coordinates3D, multiplied by Scale and rounded to
 * integer coordinates. The solution paths are divided by the same Scale and transformed back to
 * WCS as closed polylines. The constructor fixes the tolerance, both matrices and Scale once. So
 * converting out and back in one instance uses the same factor and frame.
 */
using ClipperLib;
using Dravidor.Business;
using System.Collections.Generic;

namespace Dravidor.Geometry
{
    public class PolylineClipper
    {
        /// <summary>
        /// The default tolerance gives a Scale of 1000, so coordinates survive to about the nearest
        /// 0.001 after rounding.
        /// </summary>
        public const double DEFAULT_TOLERANCE = 0.001;

        public Coordinates3D Coordinates { get; protected set; }
        public double Tolerance { get; protected set; }
        public Matrix3D WcsToUcs { get; protected set; }
        public Matrix3D UcsToWcs { get; protected set; }
        /// <summary>
        /// Scale is 1/Tolerance, or 1 when the tolerance is zero, which avoids a division by zero.
        /// </summary>
        public double Scale { get; protected set; }

        /// <summary>
        /// This builds a one-off clipper for the given coordinate system and runs a single
        /// operation.
        /// </summary>
        public static Polyline3Ds Clip(Coordinates3D coords, Polyline3Ds polylines1, Polyline3Ds polylines2, PolylineClipEnum clipEnum, double tolerance = DEFAULT_TOLERANCE)
        {
            PolylineClipper pc = new PolylineClipper(coords, tolerance);
            return pc.Clip(polylines1, polylines2, clipEnum);
        }

        public PolylineClipper() : this(new Coordinates3D())
        { }

        public PolylineClipper(Coordinates3D coordinates, double tolerance = DEFAULT_TOLERANCE)
        {
            this.Coordinates = coordinates;
            this.Tolerance = tolerance;
            this.WcsToUcs = coordinates.WcsToUcs();
            this.UcsToWcs = coordinates.UcsToWcs();
            if (tolerance.IsNotEqualToZero())
                this.Scale = 1 / tolerance;
            else
                this.Scale = 1;
        }

        /// <summary>
        /// Each polyline is wrapped in a one-item collection so the collection overload does the
        /// work.
        /// </summary>
        public Polyline3Ds Clip(Polyline3D polyline1, Polyline3D polyline2, PolylineClipEnum clipEnum)
        {
            var p1 = new Polyline3Ds() { polyline1 };
            var p2 = new Polyline3Ds() { polyline2 };
            return this.Clip(p1, p2, clipEnum);
        }

        /// <summary>
        /// polylines1 are the subject and polylines2 the clip. Open polylines are added as closed
        /// paths, as the library clips closed paths only. Returns null when Execute reports failure.
        /// </summary>
        public Polyline3Ds Clip(Polyline3Ds polylines1, Polyline3Ds polylines2, PolylineClipEnum clipEnum)
        {
            // A new Clipper is made per call, so paths from earlier calls never join this
            // operation.
            Clipper c = new Clipper();
            foreach (var poly in polylines1)
            {
                var path = ToPolygon(poly);
                c.AddPath(path, PolyType.ptSubject, true);
            }
            foreach (var poly in polylines2)
            {
                var path = ToPolygon(poly);
                c.AddPath(path, PolyType.ptClip, true);
            }
            var solution = new List<List<IntPoint>>();

            var clipType = ToClipType(clipEnum);
            // Under the non-zero fill rule, a point is inside when the winding number of the paths
            // around it is not zero.
            bool success = c.Execute(clipType, solution, PolyFillType.pftNonZero);

            if (success)// true = no error
            {
                // Each solution path becomes its own closed polyline.
                var newPolylines = ToPolylines(solution);
                return newPolylines;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// This uses the same per-polyline conversion as Clip, collecting the paths without adding
        /// them to a clipper.
        /// </summary>
        protected List<List<IntPoint>> ToPolygons(Polyline3Ds polylines)
        {
            List<List<IntPoint>> polygons = new List<List<IntPoint>>();
            foreach (var poly in polylines)
            {
                var path = ToPolygon(poly);
                polygons.Add(path);
            }
            return polygons;
        }

        protected List<IntPoint> ToPolygon(Polyline3D polyline)
        {
            List<IntPoint> polygon = new List<IntPoint>();

            foreach (var vertex in polyline.Vertices)
            {
                //0 convert polyline from Wcs to Ucs
                var ucsPoint = vertex.Point.TransformedCopy(this.WcsToUcs);

                //1 Scale polyline to int value (external library is not able to handle double value)
                ucsPoint.X *= Scale;
                ucsPoint.Y *= Scale;
                ucsPoint.Z *= Scale;

                // The struct is filled field by field, so X, Y and Z must each be set before the
                // point is added.
                IntPoint point;
                // Example with Scale 1000: a UCS x of 1.2345 becomes 1234.5 and is then rounded by
                // RoundToNearestInt.
                point.X = GeometryHelper.RoundToNearestInt(ucsPoint.X);
                point.Y = GeometryHelper.RoundToNearestInt(ucsPoint.Y);
                point.Z = GeometryHelper.RoundToNearestInt(ucsPoint.Z);

                polygon.Add(point);
            }

            return polygon;
        }

        protected Polyline3Ds ToPolylines(List<List<IntPoint>> polygons)
        {
            Polyline3Ds polylines = new Polyline3Ds();
            foreach (var polygon in polygons)
            {
                var path = ToPolyline(polygon);
                polylines.Add(path);
            }
            return polylines;
        }

        protected Polyline3D ToPolyline(List<IntPoint> polygon)
        {
            Polyline3D polyline = new Polyline3D();
            var vertices = polyline.Vertices;
            foreach (var vertex in polygon)
            {
                // 1 Scale polyline to double value (external library works with int value)
                Point3D ucsPoint = new Point3D(vertex.X / Scale, vertex.Y / Scale, vertex.Z / Scale); //returns a Point3D

                // 0 Convert polyline from Ucs back to Wcs
                ucsPoint.TransformBy(this.UcsToWcs);

                vertices.NewVertex(ucsPoint);
            }
            // The new polyline's normal is also moved into WCS. Every result is marked closed,
            // matching the closed paths given to the clipper.
            polyline.Normal.TransformBy(this.UcsToWcs);
            polyline.IsClosed = true;
            return polyline;
        }

        protected ClipType ToClipType(PolylineClipEnum clipEnum)
        {
            switch (clipEnum)
            {
                case PolylineClipEnum.Intersect: return ClipType.ctIntersection;
                case PolylineClipEnum.Union: return ClipType.ctUnion;
                case PolylineClipEnum.Subtract: return ClipType.ctDifference;
                case PolylineClipEnum.Xor: return ClipType.ctXor;
                // Any value outside the four mapped cases falls back to intersection.
                default: return ClipType.ctIntersection;
            }
        }
    }
}

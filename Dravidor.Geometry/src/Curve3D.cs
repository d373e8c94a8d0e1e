/*
 * Declares the contract for the geometry's parametric curves. It covers the parameter range and
 * end points, and conversions between parameters, points and distances along the curve. It also
 * covers copying, transforming by a matrix, and tests for lying on a point or plane or meeting
 * another curve, each with an optional tolerance.
 */
namespace Dravidor.Geometry
{
    /// <summary>
    /// A curve with a parameter running from StartParam to EndParam (Line3D, LineSeg3D).
    /// </summary>
    public interface Curve3D
    {
        double StartParam { get; }
        double EndParam { get; }
        Point3D StartPoint { get; }
        Point3D EndPoint { get; }

        Point3D GetPointAtParam(double param);
        double GetParamAtPoint(Point3D point);
        double GetDistanceAtParam(double param);
        double GetDistanceAtPoint(Point3D point);

        Curve3D CloneCurve();
        void TransformBy(Matrix3D xform);

        bool IsOn(Point3D point, PointVectorTolerance tolerance = null);
        bool IsOn(Plane3D plane, PointVectorTolerance tolerance = null);
        bool Intersect(Curve3D thatCurve, out Point3D[] onThis, out Point3D[] onThat, bool onSegment = false, PointVectorTolerance tolerance = null);
    }
}

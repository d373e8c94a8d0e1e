/*
 * Declares the shared geometry contracts: interactive picking of points and distances, mutable
 * X/Y/Z accessors for points and vectors, and access to extents, child coordinates and tolerance,
 * plus enums for winding order and polyline clipping operations.
 */
namespace Dravidor.Geometry
{
    public enum WindingOrderEnum { Clockwise, CounterClockwise };

    public interface IPickPointCommand
    {
        Point3D PickPoint(string prompt);
        Point3D PickSecondPoint(Point3D firstPoint, string prompt);
        /// <summary>
        /// The nullable return type lets an implementation report that no distance was picked.
        /// </summary>
        double? PickDistance(string prompt);
    }

    public interface IPoint3D
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
    }

    public interface IVector3D
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
    }

    public interface INewGeometryTransients
    {
        IGeometryTransients NewGeometryTransients();
    }

    public interface IHasExtents3D
    {
        Extents3D GetExtents();
    }

    public interface IHasCoordinates
    {
        Coordinates3D GetCoordinatesFor(object child);
    }

    public interface IHasPointVectorTolerance
    {
        PointVectorTolerance Tolerance { get; }
    }

    public enum PolylineClipEnum { Intersect, Union, Subtract, Xor };
}

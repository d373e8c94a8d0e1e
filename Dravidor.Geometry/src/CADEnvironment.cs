/*
 * Static slots that hold host-supplied CAD services: the engine, coordinate, pick-point and
 * polyline commands, and a factory for geometry transients. Each slot stays null until something
 * assigns Instance. Redraw and Regen do nothing in that case, and NewGeometryTransients returns
 * null.
 */
namespace Dravidor.Geometry
{
    public static class CADEnvironment
    {
        public static ICADEngine Instance { get; set; }

        public static void Redraw()
        {
            if (Instance != null)
                Instance.Redraw();
        }

        public static void Regen()
        {
            if (Instance != null)
                Instance.Regen();
        }
    }

    public static class CoordinatesCommand
    {
        public static ICoordinatesCommand Instance { get; set; }
    }

    public static class GeometryTransients
    {
        public static INewGeometryTransients Instance { get; set; }

        public static IGeometryTransients NewGeometryTransients()
        {
            if (Instance != null)
                return Instance.NewGeometryTransients();
            else
                return null;
        }
    }

    public class PickPointCommand
    {
        public static IPickPointCommand Instance { get; set; }
    }

    public static class PolylineCommand
    {
        public static IPolylineCommand Instance { get; set; }
    }
}

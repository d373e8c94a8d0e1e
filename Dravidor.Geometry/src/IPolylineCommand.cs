
/*
 * Contracts for interactively picking a polyline and drawing one on a layer, each reporting
 * success.
 */
namespace Dravidor.Geometry
{
    public interface IPolylineCommand
    {
        bool PickPolyline(Coordinates3D coords, out Polyline3D polyline3D, string prompt);
        bool DrawPolyline(Coordinates3D coords, Polyline3D polyline3D, string layer);
    }
}

/*
 * Counts a 3D polyline's vertices by enumerating the vertex ObjectIds it yields.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.AutoCAD
{
    public static class Polyline3dExtensions
    {
        public static int Count(this Polyline3d poly3d)
        {
            int result = 0;
            foreach (ObjectId vertexId in poly3d) result++;
            return result;
        }
    }
}

/*
 * A single instance is registered as the factory for both geometry transients and body transients,
 * and each call hands out a new TransientEntities object.
 */
using Dravidor.Geometry;
using Dravidor.Geometry.Body;

namespace Dravidor.AutoCAD
{
    public class AutoCADNewTransients : INewGeometryTransients, INewBodyTransients
    {
        public static void Initialise()
        {
            AutoCADNewTransients newTransients = new AutoCADNewTransients();
            GeometryTransients.Instance = newTransients;
            BodyTransients.Instance = newTransients;
        }

        public IGeometryTransients NewGeometryTransients()
        {
            return new TransientEntities();
        }

        public IBodyTransients NewBodyTransients()
        {
            return new TransientEntities();
        }
    }
}

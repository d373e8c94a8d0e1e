using System;
using System.Collections.Generic;

namespace Dravidor.Geometry.Body
{
    /// <summary>
    /// Temporary graphics of bodies in the drawing host. Callers own each instance and dispose it
    /// once the graphics are no longer needed.
    /// </summary>
    public interface IBodyTransients : IDisposable
    {
        IBodyTransients NewBodyTransients();
        void AddBodies(IEnumerable<Body3D> bodies, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true);
        void AddBodies(Body3D body, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true);
        void Add(IEnumerable<BodyLine3D> lines, Dictionary<BodyLineTypeEnum, int> colors, Matrix3D xform3D = null, bool updateScreen = true);
        void RemoveAll();
        void Update();
    }

    public interface INewBodyTransients
    {
        IBodyTransients NewBodyTransients();
    }

    /// <summary>
    /// Static hook to the host's body graphics; Instance stays null until the host assigns it.
    /// </summary>
    public static class BodyTransients
    {
        public static INewBodyTransients Instance { get; set; }

        /// <summary>
        /// Returns null while no factory is assigned, so callers must check the result.
        /// </summary>
        public static IBodyTransients NewBodyTransients()
        {
            return Instance?.NewBodyTransients();
        }
    }
}

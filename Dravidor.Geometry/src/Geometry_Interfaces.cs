/*
 * Defines a disposable collection of temporary display geometry: lines, points, rays, construction
 * lines, circles, polylines and coordinate sets, each drawn with a colour index, plus zoom, clear
 * and refresh operations. NewGeometryTransients yields another instance of this contract.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dravidor.Geometry
{
    public interface IGeometryTransients : IDisposable
    {
        IGeometryTransients NewGeometryTransients();
        /// <summary>
        /// When left out, xform3D is null and updateScreen is true; the other Add methods follow
        /// the same convention.
        /// </summary>
        void AddLine(Point3D startPoint, Point3D endPoint, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true);
        void AddLines(IList<Point3D> points, int colorIndex, Matrix3D xform = null, bool updateScreen = true);

        void AddPoint(Point3D point, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true);

        void AddRay(Point3D point, Vector3D direction, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true);
        void AddXline(Point3D point, Vector3D direction, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true);
        void AddCircle(Point3D centre, Vector3D normal, double radius, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true);

        void Add(Coordinates3D coords3D, Matrix3D xform3D = null, bool updateScreen = true);
        void Add(IEnumerable<Polyline3D> polylines, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true);
        void Add(Polyline3D polyline, int colorIndex, Matrix3D xform3D = null, bool updateScreen = true);
        void Zoom(double factor = 1.1);
        void RemoveAll();
        void Update();

    }
    /// <summary>
    /// Unknown is the first member, so a default-initialised value of this enum is Unknown rather
    /// than any containment result.
    /// </summary>
    public enum Point3DStateEnum { Unknown, Outside, On, Inside };
}

/*
 * Converts between Polyline3D and AutoCAD's lightweight Polyline in both directions, carrying the
 * normal, the closed flag and each vertex's bulge. Going to AutoCAD, each vertex is mapped into a
 * plane through the first vertex with the polyline's normal and stored as a 2D point. The finished
 * polyline is then moved back to world space with the inverse matrix.
 */
namespace Dravidor.AutoCAD;

public static class PolylineConverter
{
    public static Polyline AsAcadPolyline(this Polyline3D polyline3D)
    {
        var norm = polyline3D.Normal.AsAcadVector3d();
        var vxt = polyline3D.Vertices;
        var vxcount = vxt.Count;
        // With no vertices the plane passes through the origin, and the loop adds nothing.
        var pip = (vxcount > 0) ? polyline3D.Vertices[0].Point : Point3D.Origin;
        var plane = new Autodesk.AutoCAD.Geometry.Plane(pip.AsAcadPoint3d(), norm);
        var w2p = Matrix3d.WorldToPlane(plane);
        var o2w = w2p.Inverse();

        var resPolyline = new Polyline
        {
            Closed = polyline3D.IsClosed
        };
        for (int i = 0; i < vxcount; i++)
        {
            var vxt3 = vxt[i];
            var pt3d = vxt3.Point.AsAcadPoint3d();
            var bulge = vxt3.Bulge;
            var transformed = pt3d.TransformBy(w2p);
            // The Z of the mapped point is dropped, so a vertex lying off the plane is flattened
            // onto it; widths are set to zero.
            resPolyline.AddVertexAt(i, new(transformed.X, transformed.Y), bulge, 0, 0);
        }

        // This places the planar polyline back at the world position and orientation of the
        // source.
        resPolyline.TransformBy(o2w);
        return resPolyline;
    }

    public static Polyline3D AsPolyline3D(this Polyline polyline)
    {
        var res = new Polyline3D();

        var vertices = res.Vertices;

        var numVertices = polyline.NumberOfVertices;

        res.Normal = polyline.Normal.AsVector3D();
        res.IsClosed = polyline.Closed;

        for (int i = 0; i < numVertices; i++)
        {
            // GetPoint3dAt returns world coordinates, so the Polyline3D holds world points.
            var pt = polyline.GetPoint3dAt(i).AsPoint3D();
            var bulge = polyline.GetBulgeAt(i);

            vertices.NewVertex(pt, bulge, -1);
        }

        return res;
    }
}

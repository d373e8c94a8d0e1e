using System.Collections.Generic;

namespace Dravidor.Geometry.Body
{
    /// <summary>
    /// A corner of a body, shared by the edges that meet there.
    /// </summary>
    public class BodyVertex3D
    {
        public Point3D Point { get; set; }

        public BodyVertex3D(Point3D point) { Point = point; }
    }

    /// <summary>
    /// A straight edge of a body between two of its vertices.
    /// </summary>
    public class BodyEdge3D
    {
        public BodyVertex3D Vertex1 { get; set; }
        public BodyVertex3D Vertex2 { get; set; }

        public BodyEdge3D(BodyVertex3D vertex1, BodyVertex3D vertex2) { Vertex1 = vertex1; Vertex2 = vertex2; }
    }

    /// <summary>
    /// The use of an edge in a loop of a face.
    /// </summary>
    public class BodyLoopEdge3D
    {
        public BodyEdge3D Edge { get; set; }

        public BodyLoopEdge3D(BodyEdge3D edge) { Edge = edge; }
    }

    /// <summary>
    /// A closed chain of edges bounding a face (its outline or a hole in it).
    /// </summary>
    public class BodyLoop3D : List<BodyLoopEdge3D> { }

    /// <summary>
    /// A face of a body, as its loops.
    /// </summary>
    public class BodyFace3D : List<BodyLoop3D> { }

    /// <summary>
    /// A body as its edges, with the bodies it is made up of.
    /// </summary>
    public class Body3D
    {
        public List<BodyEdge3D> Edges { get; } = new List<BodyEdge3D>();
        public Body3Ds SubBodies { get; } = new Body3Ds();
    }

    public class Body3Ds : List<Body3D> { }

    public enum BodyLineTypeEnum { Visible, Hidden }

    /// <summary>
    /// A line of a drawn view of a body, visible or hidden.
    /// </summary>
    public class BodyLine3D
    {
        public BodyLineTypeEnum LineType { get; set; }
        public Point3D StartPoint { get; set; }
        public Point3D EndPoint { get; set; }

        public BodyLine3D(Point3D startPoint, Point3D endPoint, BodyLineTypeEnum lineType = BodyLineTypeEnum.Visible)
        {
            StartPoint = startPoint; EndPoint = endPoint; LineType = lineType;
        }
    }
}

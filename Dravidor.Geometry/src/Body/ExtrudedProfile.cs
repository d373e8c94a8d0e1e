using System.Collections.Generic;
using System.Drawing;

namespace Dravidor.Geometry.Body
{
    /// <summary>
    /// The outline of a profile: its polylines in the profile's own XY plane, the first the outer
    /// boundary, others voids or further parts.
    /// </summary>
    public class ProfileShape
    {
        public PolylineExtents3Ds PolylineExtents { get; set; }

        public ProfileShape(PolylineExtents3Ds polylineExtents) { PolylineExtents = polylineExtents; }
    }

    /// <summary>
    /// A profile shape swept into a body: extruded from the origin of Coordinates along its -Z axis
    /// for Length (optionally cut by end planes), or revolved a full turn about its X axis.
    /// </summary>
    public class ExtrudedProfile : IHasPointVectorTolerance
    {
        public ProfileShape ProfileShape { get; set; }
        /// <summary>
        /// What the part is (a member, a plate, ...); the body is drawn on a layer of that name.
        /// </summary>
        public string Role { get; set; }
        public Color? Color { get; set; }
        public Coordinates3D Coordinates { get; set; } = new Coordinates3D();
        public double Length { get; set; }
        public bool IsRevolved { get; set; }
        public Plane3D PlaneAtStart { get; set; }
        public Plane3D PlaneAtEnd { get; set; }
        public List<ExtrudedProfile> SubExtrudedProfiles { get; } = new List<ExtrudedProfile>();
        /// <summary>
        /// Null for the global tolerance.
        /// </summary>
        public PointVectorTolerance Tolerance { get; set; }

        /// <summary>
        /// Where the profile sits for an extrusion: a copy of Coordinates.
        /// </summary>
        public Coordinates3D GetBodyCoordinates() { return new Coordinates3D(Coordinates); }

        /// <summary>
        /// Where the profile sits for a revolution: a copy of Coordinates, whose XY plane holds the
        /// X axis it turns about.
        /// </summary>
        public Coordinates3D GetRevolveCoordinates() { return new Coordinates3D(Coordinates); }

        public PointVectorTolerance GetExtrudedProfileTolerance() { return Tolerance ?? PointVectorTolerance.Global; }

        /// <summary>
        /// For each polyline of the shape, whether it is a void: enclosed by an odd number of the
        /// others (a hole, not an island inside a hole).
        /// </summary>
        public static bool[] DetermineIsVoid(PolylineExtents3Ds shape, PointVectorTolerance tolerance = null)
        {
            bool[] isVoid = new bool[shape.Count];
            for (int i = 0; i < shape.Count; i++)
            {
                int enclosers = 0;
                for (int j = 0; j < shape.Count; j++)
                {
                    if (i == j || !shape[i].Extents.Overlaps(shape[j].Extents, tolerance)) continue;
                    CurveStateEnum state = shape[i].Polyline.CalcState(shape[j].Polyline, shape[i].Extents, shape[j].Extents, tolerance);
                    if (state == CurveStateEnum.Enclosed || state == CurveStateEnum.EnclosedTouching)
                        enclosers++;
                }
                isVoid[i] = enclosers % 2 == 1;
            }
            return isVoid;
        }
    }
}

namespace Dravidor.Geometry
{
    /// <summary>
    /// Point equality within a tolerance, for dictionaries keyed by points; the comparison is the
    /// one of Point3DComparer.
    /// </summary>
    public class Point3DEqualityComparer : Point3DComparer
    {
        public Point3DEqualityComparer(PointVectorTolerance tolerance = null) : base(tolerance) { }
    }
}

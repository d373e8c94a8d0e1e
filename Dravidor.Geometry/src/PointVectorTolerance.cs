using System;

namespace Dravidor.Geometry
{
    /// <summary>
    /// Tolerances for geometry comparisons: PointTolerance is a distance (two points closer than it
    /// are the same point), VectorTolerance applies to vectors (zero length, equality, parallelism).
    /// </summary>
    [Serializable]
    public class PointVectorTolerance
    {
        public const double DEFAULT_POINT_TOLERANCE = 0.001;
        public const double DEFAULT_VECTOR_TOLERANCE = 0.001;

        /// <summary>
        /// The tolerance used wherever a method is given none.
        /// </summary>
        public static PointVectorTolerance Global { get; set; } = new PointVectorTolerance();

        public double PointTolerance { get; set; }
        public double VectorTolerance { get; set; }

        public PointVectorTolerance() : this(DEFAULT_POINT_TOLERANCE, DEFAULT_VECTOR_TOLERANCE) { }

        public PointVectorTolerance(double pointTolerance, double vectorTolerance)
        {
            PointTolerance = pointTolerance;
            VectorTolerance = vectorTolerance;
        }
    }

    public static class PointVectorToleranceExtensions
    {
        /// <summary>
        /// The point tolerance, taken from Global when the tolerance is null.
        /// </summary>
        public static double Point(this PointVectorTolerance tolerance)
        {
            return (tolerance ?? PointVectorTolerance.Global).PointTolerance;
        }

        /// <summary>
        /// The vector tolerance, taken from Global when the tolerance is null.
        /// </summary>
        public static double Vector(this PointVectorTolerance tolerance)
        {
            return (tolerance ?? PointVectorTolerance.Global).VectorTolerance;
        }
    }
}

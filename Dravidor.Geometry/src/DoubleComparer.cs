/*
 * Compares and hashes doubles using the point tolerance of a PointVectorTolerance, and falls back
 * to the global tolerance when given null. Compare counts a difference within plus or minus the
 * tolerance as equal.
 */
using Dravidor.Business;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Dravidor.Geometry
{
    public class DoubleComparer : IComparer<double>, IEqualityComparer<double>
    {
        public PointVectorTolerance Tolerance { get; protected set; }

        public DoubleComparer(PointVectorTolerance tolerance)
        {
            Tolerance = tolerance;
            if (tolerance == null) Tolerance = PointVectorTolerance.Global;   
        }
        /// <summary>
        /// Rounds to the nearest tolerance step. With a tolerance of 0.01, 2.346 is 234.6 steps,
        /// which rounds to 235, giving 2.35.
        /// </summary>
        public double RoundValue(double value) { return value.Round(Tolerance.PointTolerance); }

        public int Compare(double value1, double value2)
        {
            double d = value1 - value2;
            if (d < -Tolerance.PointTolerance) return -1;
            else if (d > Tolerance.PointTolerance) return 1; //we want to test for +-PointTolerance
            else return 0;
        }

        public bool Equals(double value1, double value2)
        {
            return this.Compare(value1, value2) == 0; //there is a point tolerance to test for equality it must be zero
        }


        /// <summary>
        /// Hashes the value rounded by RoundValue.
        /// </summary>
        public int GetHashCode(double value)
        {
            double rounded = RoundValue(value);
            return rounded.GetHashCode();
        }

    }

}

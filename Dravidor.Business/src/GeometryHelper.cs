using System;

namespace Dravidor.Business
{
    /// <summary>
    /// Number helpers for geometry: comparisons of doubles within a tolerance, rounding to a
    /// tolerance step, and angles folded into [0, 2π). Every method is also an extension on double.
    /// </summary>
    public static class GeometryHelper
    {
        /// <summary>
        /// The tolerance used when none is given.
        /// </summary>
        public const double TOLERANCE = 1e-10;

        public const double TWO_PI = 2.0 * Math.PI;

        public enum Axis { X, Y, Z }

        public enum RoundMode { Accurate }

        #region Comparisons
        public static bool IsEqualToZero(this double value, double tolerance = TOLERANCE)
        {
            return Math.Abs(value) <= tolerance;
        }

        public static bool IsNotEqualToZero(this double value, double tolerance = TOLERANCE)
        {
            return !IsEqualToZero(value, tolerance);
        }

        public static bool IsEqualTo(this double value1, double value2, double tolerance = TOLERANCE)
        {
            return Math.Abs(value1 - value2) <= tolerance;
        }

        public static bool IsNotEqualTo(this double value1, double value2, double tolerance = TOLERANCE)
        {
            return !IsEqualTo(value1, value2, tolerance);
        }

        /// <summary>
        /// True when value lies in [min, max] widened by the tolerance on both sides.
        /// </summary>
        public static bool IsInRange(this double value, double min, double max, double tolerance = TOLERANCE)
        {
            return value >= min - tolerance && value <= max + tolerance;
        }
        #endregion

        #region Rounding
        /// <summary>
        /// Rounds to the given number of decimals.
        /// </summary>
        public static double Round(this double value, int decimals)
        {
            return Math.Round(value, decimals);
        }

        /// <summary>
        /// Rounds to the nearest multiple of tolerance; a zero tolerance leaves the value as it is.
        /// </summary>
        public static double Round(this double value, double tolerance)
        {
            return Round(value, tolerance, RoundMode.Accurate);
        }

        /// <summary>
        /// Rounds to the nearest multiple of tolerance. Accurate works in decimal so that steps such as
        /// 0.1 give the nearest double to the exact multiple (falls back to double arithmetic outside
        /// the decimal range).
        /// </summary>
        public static double Round(double value, double tolerance, RoundMode mode)
        {
            if (tolerance.IsEqualToZero(0.0) || double.IsNaN(value) || double.IsInfinity(value))
                return value;

            tolerance = Math.Abs(tolerance);
            double steps = Math.Round(value / tolerance, MidpointRounding.AwayFromZero);
            try
            {
                return (double)((decimal)steps * (decimal)tolerance);
            }
            catch (OverflowException)
            {
                return steps * tolerance;
            }
        }

        public static long RoundToNearestInt(double value)
        {
            return (long)Math.Round(value, MidpointRounding.AwayFromZero);
        }
        #endregion

        #region Angles
        /// <summary>
        /// Folds an angle in radians into [0, 2π).
        /// </summary>
        public static double Radians2PI(this double radians)
        {
            double result = radians % TWO_PI;
            if (result < 0)
                result += TWO_PI;
            if (result >= TWO_PI)
                result = 0.0;
            return result;
        }

        /// <summary>
        /// True when both angles point the same way, whatever whole turns lie between them.
        /// </summary>
        public static bool IsEqualToRadians(this double radians1, double radians2, double tolerance = TOLERANCE)
        {
            double difference = Radians2PI(radians1 - radians2);
            return difference <= tolerance || TWO_PI - difference <= tolerance;
        }

        /// <summary>
        /// True when the angle is 0 within the tolerance (a whole turn is not folded onto 0, so a
        /// winding sum of 2π is not 0).
        /// </summary>
        public static bool IsRad0(this double radians, double tolerance = TOLERANCE)
        {
            return Math.Abs(radians) <= tolerance;
        }

        /// <summary>
        /// True when the angle is 0 or ±π within the tolerance.
        /// </summary>
        public static bool IsRad0Or180(this double radians, double tolerance = TOLERANCE)
        {
            return IsRad0(radians, tolerance) || Math.Abs(Math.Abs(radians) - Math.PI) <= tolerance;
        }
        #endregion

        public static void Swap<T>(ref T value1, ref T value2)
        {
            T temp = value1;
            value1 = value2;
            value2 = temp;
        }
    }
}

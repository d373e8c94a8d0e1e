using Dravidor.Business;

namespace Dravidor.AutoCAD
{
    public static class DoubleExtensions
    {
        /// <summary>
        /// The difference value1 - value2, or 0 when the two are equal within GeometryHelper.TOLERANCE.
        /// </summary>
        public static double RoundCompare(this double value1, double value2)
        {
            return value1.IsEqualTo(value2) ? 0.0 : value1 - value2;
        }
    }
}

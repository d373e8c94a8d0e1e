namespace Dravidor.Business.Dal
{
    /// <summary>
    /// Conversions between database values and business values.
    /// </summary>
    public static class DalHelper
    {
        /// <summary>
        /// A null text from the database becomes empty.
        /// </summary>
        public static string ToStringEmpty(string value)
        {
            return value ?? string.Empty;
        }
    }
}

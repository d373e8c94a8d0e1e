/*
 * Pairs a DateTime with a DateTime2Precision value; Now0 and UtcNow0 return the current local or
 * UTC time passed through TruncateToSeconds.
 */
using System;

namespace Dravidor.Business
{
    [Serializable]
    public class DateTime2
    {
        public DateTime DateTime { get; set; }
        public DateTime2Precision Precision { get; set; }

        public DateTime2(DateTime dateTime, DateTime2Precision precision)
        {
            DateTime = dateTime;
            Precision = precision;
        }

        public static DateTime Now0
        {
            get { return DateTime.Now.TruncateToSeconds(); }
        }

        public static DateTime UtcNow0
        {
            get { return DateTime.UtcNow.TruncateToSeconds(); }
        }
    }
}

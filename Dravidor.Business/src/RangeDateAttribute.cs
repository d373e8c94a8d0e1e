using System;
using System.ComponentModel.DataAnnotations;

namespace Dravidor.Business
{
    /// <summary>
    /// A date the database can hold: from 1 January 1753 (the first date of an SQL Server
    /// datetime) to 31 December 9999. Null passes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public class RangeDateAttribute : ValidationAttribute
    {
        public static readonly DateTime MINIMUM = new DateTime(1753, 1, 1);
        public static readonly DateTime MAXIMUM = DateTime.MaxValue;

        public RangeDateAttribute()
            : base(() => StringsBiz.DateOutOfRange)
        {
        }

        public DateTime Minimum { get { return MINIMUM; } }
        public DateTime Maximum { get { return MAXIMUM; } }

        public override bool IsValid(object value)
        {
            if (value == null)
                return true;
            if (!(value is DateTime))
                return false;
            var date = (DateTime)value;
            return date >= Minimum && date <= Maximum;
        }

        /// <summary>
        /// E.g. "Date must be between 1/01/1753 and 31/12/9999."
        /// </summary>
        public override string FormatErrorMessage(string name)
        {
            return string.Format(ErrorMessageString, name, Minimum.ToShortDateString(), Maximum.ToShortDateString());
        }
    }
}

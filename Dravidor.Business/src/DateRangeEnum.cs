/*
 * Lists the relative periods that can be chosen and pairs each with display text and a concrete
 * DateRange. GetFriendlyName picks text from StringsBiz. GetDateRange forwards to
 * DateRange.GetDateRange, which resolves against the current date at call time.
 */
namespace Dravidor.Business
{
    /// <summary>
    /// Relative periods; the real dates depend on the current date when they are resolved.
    /// Values are implicit and start at 0 with Tomorrow. Inserting or reordering members changes
    /// the stored numbers. If the enum were loaded through FlagsDictionary.AddRange, Tomorrow (0)
    /// would be skipped.
    /// </summary>
    public enum DateRangeEnum
    {
        Tomorrow,

        Today,
        Yesterday,

        NextWeek,
        ThisWeek,
        LastWeek,

        NextMonth,
        ThisMonth,
        LastMonth,

        NextQuarter,
        ThisQuarter,
        LastQuarter,

        NextYear,
        ThisYear,
        LastYear,

        YearToDate,

        NextFinancialYear,
        ThisFinancialYear,
        LastFinancialYear,

        FinancialYearToDate,

        /// <summary>
        /// Added last, This7Days and Last7Days take the numbers 20 and 21; appending new members
        /// after Last7Days leaves every existing number unchanged.
        /// </summary>
        This7Days,
        Last7Days,
    }

    public static class DateRangeEnumExtensions
    {
        /// <summary>
        /// An undefined value, such as a number cast to the enum, gets an empty string here. The
        /// same value still resolves to Today through GetDateRange, so a range can have dates but
        /// no label.
        /// </summary>
        public static string GetFriendlyName(this DateRangeEnum value)
        {
            switch (value)
            {
                case DateRangeEnum.Tomorrow:
                    return StringsBiz.Tomorrow;

                case DateRangeEnum.Today:
                    return StringsBiz.Today;
                case DateRangeEnum.Yesterday:
                    return StringsBiz.Yesterday;

                case DateRangeEnum.NextWeek:
                    return StringsBiz.NextWeek;
                case DateRangeEnum.ThisWeek:
                    return StringsBiz.ThisWeek;
                case DateRangeEnum.LastWeek:
                    return StringsBiz.LastWeek;

                case DateRangeEnum.NextMonth:
                    return StringsBiz.NextMonth;
                case DateRangeEnum.ThisMonth:
                    return StringsBiz.ThisMonth;
                case DateRangeEnum.LastMonth:
                    return StringsBiz.LastMonth;

                case DateRangeEnum.NextQuarter:
                    return StringsBiz.NextQuarter;
                case DateRangeEnum.ThisQuarter:
                    return StringsBiz.ThisQuarter;
                case DateRangeEnum.LastQuarter:
                    return StringsBiz.LastQuarter;

                case DateRangeEnum.NextYear:
                    return StringsBiz.NextYear;
                case DateRangeEnum.ThisYear:
                    return StringsBiz.ThisYear;
                case DateRangeEnum.LastYear:
                    return StringsBiz.LastYear;

                case DateRangeEnum.YearToDate:
                    return StringsBiz.YearToDate;

                case DateRangeEnum.NextFinancialYear:
                    return StringsBiz.NextFinancialYear;
                case DateRangeEnum.ThisFinancialYear:
                    return StringsBiz.ThisFinancialYear;
                case DateRangeEnum.LastFinancialYear:
                    return StringsBiz.LastFinancialYear;

                case DateRangeEnum.FinancialYearToDate:
                    return StringsBiz.FinancialYearToDate;

                case DateRangeEnum.This7Days:
                    return StringsBiz.This7Days;
                case DateRangeEnum.Last7Days:
                    return StringsBiz.Last7Days;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Each call recomputes from the current date, so one member can give different dates on
        /// different days.
        /// </summary>
        public static DateRange GetDateRange(this DateRangeEnum value)
        {
            return DateRange.GetDateRange(value);
        }
    }
}

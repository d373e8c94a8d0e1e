/*
 * Represents an inclusive span between two DateTime values and builds common reporting periods
 * relative to the local current date. Each named static property reads DateTime.Today when
 * accessed and returns a new instance, usually by shifting today and passing the result to a To*
 * helper. Those helpers expand a date to the whole week, month, quarter, half-year, calendar year
 * or July-to-June financial year that contains it. GetDateRange maps a DateRangeEnum member to the
 * matching property. In every factory here Start and End are midnights, so End names the last day
 * of a period, not its last instant.
 */
using System;

namespace Dravidor.Business
{
    public class DateRange : IRange<DateTime>
    {
        public DateRange(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        /// <summary>
        /// Set only by the constructor, which does not check that Start is on or before End.
        /// </summary>
        public DateTime Start { get; private set; }

        public DateTime End { get; private set; }

        /// <summary>
        /// Both ends are inclusive. Because End is midnight of the last day in every factory here,
        /// a value later than 00:00 on that day compares greater than End and is excluded.
        /// </summary>
        public bool Includes(DateTime value)
        {
            return Start <= value && value <= End;
        }

        /// <summary>
        /// Returns true when the other range lies wholly inside this one, with touching ends
        /// allowed. Only the other range's bounds are compared, so a range whose Start is after its
        /// End can still count as included.
        /// </summary>
        public bool Includes(IRange<DateTime> range)
        {
            return Start <= range.Start && range.End <= End;
        }


        /// <summary>
        /// Any value outside the listed members, such as a number cast to the enum, falls to Today.
        /// The half-year properties have no enum member and cannot be reached through this method.
        /// </summary>
        public static DateRange GetDateRange(DateRangeEnum value)
        {
            switch (value)
            {
                case DateRangeEnum.Tomorrow:
                    return Tomorrow;

                case DateRangeEnum.Today:
                    return Today;
                case DateRangeEnum.Yesterday:
                    return Yesterday;

                case DateRangeEnum.NextWeek:
                    return NextWeek;
                case DateRangeEnum.ThisWeek:
                    return ThisWeek;
                case DateRangeEnum.LastWeek:
                    return LastWeek;

                case DateRangeEnum.NextMonth:
                    return NextMonth;
                case DateRangeEnum.ThisMonth:
                    return ThisMonth;
                case DateRangeEnum.LastMonth:
                    return LastMonth;

                case DateRangeEnum.NextQuarter:
                    return NextQuarter;
                case DateRangeEnum.ThisQuarter:
                    return ThisQuarter;
                case DateRangeEnum.LastQuarter:
                    return LastQuarter;

                case DateRangeEnum.NextYear:
                    return NextYear;
                case DateRangeEnum.ThisYear:
                    return ThisYear;
                case DateRangeEnum.LastYear:
                    return LastYear;

                case DateRangeEnum.YearToDate:
                    return YearToDate;

                case DateRangeEnum.NextFinancialYear:
                    return NextFinancialYear;
                case DateRangeEnum.ThisFinancialYear:
                    return ThisFinancialYear;
                case DateRangeEnum.LastFinancialYear:
                    return LastFinancialYear;

                case DateRangeEnum.FinancialYearToDate:
                    return FinancialYearToDate;

                case DateRangeEnum.This7Days:
                    return This7Days;
                case DateRangeEnum.Last7Days:
                    return Last7Days;

                default:
                    return Today;
            }
        }

        public static DateRange Tomorrow
        {
            get
            {
                var tomorrow = DateTime.Today.AddDays(1);
                return new DateRange(tomorrow, tomorrow);
            }
        }

        public static DateRange Today
        {
            get
            {
                var today = DateTime.Today;
                return new DateRange(today, today);
            }
        }

        public static DateRange Yesterday
        {
            get
            {
                var yesterday = DateTime.Today.AddDays(-1);
                return new DateRange(yesterday, yesterday);
            }
        }

        /// <summary>
        /// Today and the 6 days before it.
        /// </summary>
        public static DateRange This7Days
        {
            get
            {
                var today = DateTime.Today;
                return new DateRange(today.AddDays(-6), today);
            }
        }

        /// <summary>
        /// The 7 days before This7Days.
        /// </summary>
        public static DateRange Last7Days
        {
            get
            {
                var today = DateTime.Today;
                return new DateRange(today.AddDays(-13), today.AddDays(-7));
            }
        }

        public static DateRange NextWeek
        {
            get
            {
                var date = DateTime.Today.AddDays(7);
                return ToWeek(date);
            }
        }

        public static DateRange ThisWeek
        {
            get { return ToWeek(DateTime.Today); }
        }

        public static DateRange LastWeek
        {
            get
            {
                var date = DateTime.Today.AddDays(-7);
                return ToWeek(date);
            }
        }

        /// <summary>
        /// Weeks run Sunday to Saturday because DayOfWeek numbers Sunday as 0. A Wednesday (3)
        /// steps back 3 days to Sunday, and the end is 6 days later, a Saturday. The time of day in
        /// date is kept on both bounds.
        /// </summary>
        public static DateRange ToWeek(DateTime date)
        {
            var daysForCurrentWeek = (int)date.DayOfWeek;
            var startDate = date.AddDays(-daysForCurrentWeek);
            var endDate = startDate.AddDays(6);
            return new DateRange(startDate, endDate);
        }

        public static DateRange NextMonth
        {
            get
            {
                // AddMonths clamps to the last valid day, so the 31st can become the 30th. ToMonth
                // uses only the year and month, so the clamping has no effect here.
                var date = DateTime.Today.AddMonths(1);
                return ToMonth(date);
            }
        }

        public static DateRange ThisMonth
        {
            get { return ToMonth(DateTime.Today); }
        }

        public static DateRange LastMonth
        {
            get
            {
                var date = DateTime.Today.AddMonths(-1);
                return ToMonth(date);
            }
        }

        /// <summary>
        /// The time of day is dropped. The end is the start plus one month minus one day, which
        /// lands on the 28th, 29th, 30th or 31st as the month requires.
        /// </summary>
        public static DateRange ToMonth(DateTime date)
        {
            var startDate = new DateTime(date.Year, date.Month, 1);
            var endDate = startDate.AddMonths(1).AddDays(-1);
            return new DateRange(startDate, endDate);
        }

        public static DateRange NextQuarter
        {
            get
            {
                var date = DateTime.Today.AddMonths(3);
                return ToQuarter(date);
            }
        }

        public static DateRange ThisQuarter
        {
            get { return ToQuarter(DateTime.Today); }
        }

        public static DateRange LastQuarter
        {
            get
            {
                var date = DateTime.Today.AddMonths(-3);
                return ToQuarter(date);
            }
        }

        public static DateRange ToQuarter(DateTime date)
        {
            // (Month + 2) % 3 is the month's offset inside its quarter: months 1, 4, 7 and 10 give
            // 0; 2, 5, 8 and 11 give 1; 3, 6, 9 and 12 give 2. For month 5 the start is day 1 of
            // month 4, and the end is the day before month 7 begins.
            var monthsForCurrentQuarter = (date.Month + 2) % 3;
            var startDate = new DateTime(date.Year, date.Month - monthsForCurrentQuarter, 1);
            var endDate = startDate.AddMonths(3).AddDays(-1);
            return new DateRange(startDate, endDate);
        }

        public static DateRange NextHalfYear
        {
            get
            {
                var date = DateTime.Today.AddMonths(6);
                return ToHalfYear(date);
            }
        }

        public static DateRange ThisHalfYear
        {
            get { return ToHalfYear(DateTime.Today); }
        }

        public static DateRange LastHalfYear
        {
            get
            {
                var date = DateTime.Today.AddMonths(-6);
                return ToHalfYear(date);
            }
        }

        public static DateRange ToHalfYear(DateTime date)
        {
            // (Month + 5) % 6 gives 0 for January and July and 5 for June and December, so the
            // halves are January–June and July–December. Month 9 starts in month 7 and ends on the
            // last day of month 12.
            var monthsForCurrentHalfYear = (date.Month + 5) % 6;
            var startDate = new DateTime(date.Year, date.Month - monthsForCurrentHalfYear, 1);
            var endDate = startDate.AddMonths(6).AddDays(-1);
            return new DateRange(startDate, endDate);
        }

        public static DateRange NextYear
        {
            get
            {
                var date = DateTime.Today.AddYears(1);
                return ToYear(date);
            }
        }

        public static DateRange ThisYear
        {
            get { return ToYear(DateTime.Today); }
        }

        public static DateRange LastYear
        {
            get
            {
                var date = DateTime.Today.AddYears(-1);
                return ToYear(date);
            }
        }

        public static DateRange ToYear(DateTime date)
        {
            var startDate = new DateTime(date.Year, 1, 1);
            var endDate = startDate.AddYears(1).AddDays(-1);
            return new DateRange(startDate, endDate);
        }

        /// <summary>
        /// Ends at midnight today, so under Includes(DateTime) any later time today falls outside.
        /// </summary>
        public static DateRange YearToDate
        {
            get
            {
                var today = DateTime.Today;
                var startDate = new DateTime(today.Year, 1, 1);
                var endDate = today;
                return new DateRange(startDate, endDate);
            }
        }

        public static DateRange NextFinancialYear
        {
            get
            {
                var date = DateTime.Today.AddYears(1);
                return ToFinancialYear(date);
            }
        }

        public static DateRange ThisFinancialYear
        {
            get { return ToFinancialYear(DateTime.Today); }
        }

        public static DateRange LastFinancialYear
        {
            get
            {
                var date = DateTime.Today.AddYears(-1);
                return ToFinancialYear(date);
            }
        }

        /// <summary>
        /// Financial years run from 1 July to 30 June, and months 1 to 6 belong to the year that
        /// began the previous July. Month 3 of year Y gives 1 July Y-1 to 30 June Y, while month 8
        /// of year Y gives 1 July Y to 30 June Y+1.
        /// </summary>
        public static DateRange ToFinancialYear(DateTime date)
        {
            var yearOffset = date.Month < 7 ? -1 : 0;
            var startDate = new DateTime(date.Year + yearOffset, 7, 1);
            var endDate = startDate.AddYears(1).AddDays(-1);
            return new DateRange(startDate, endDate);
        }

        /// <summary>
        /// Starts on the same day as ThisFinancialYear but ends today instead of 30 June.
        /// </summary>
        public static DateRange FinancialYearToDate
        {
            get
            {
                var today = DateTime.Today;
                var yearOffset = today.Month < 7 ? -1 : 0;
                var startDate = new DateTime(today.Year + yearOffset, 7, 1);
                var endDate = today;
                return new DateRange(startDate, endDate);
            }
        }
    }
}

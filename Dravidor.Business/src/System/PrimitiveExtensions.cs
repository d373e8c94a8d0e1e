using Dravidor.Business;

namespace System
{
    /// <summary>
    /// Extensions on primitive types.
    /// </summary>
    public static class PrimitiveExtensions
    {
        #region Primitive values
        #region Int

        /// <summary>
        /// Returns empty if "value" is zero, otherwise "value".
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToStringSuppressZero(this int value)
        {
            // Exact comparison is enough for int; double uses a tolerance below.
            if (value == 0)
                return string.Empty;
            else
                return value.ToString();
        }

        /// <summary>
        /// Returns null if "value" is zero, otherwise "value".
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static object SuppressIfZero(this int value)
        {
            if (value == 0)
                return null;
            else
                return value;
        }

        #endregion

        #region Double

        /// <summary>
        /// Any double within 1e-10 of zero counts as zero, so values like 1e-12 from rounding error
        /// are treated as empty.
        /// </summary>
        private const double TOLERANCE = (double)0.0000000001;



        /// <summary>
        /// Returns empty if "value" is zero, otherwise "value".
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToStringSuppressZero(this double value)
        {
            // Negative values near zero are caught too, because the absolute value is compared.
            if (Math.Abs(value) <= TOLERANCE)
                return string.Empty;
            else
                return value.ToString();
        }

        /// <summary>
        /// Returns null if "value" is zero, otherwise "value".
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static object SuppressIfZero(this double value)
        {
            // Returns a boxed double when not zero, so callers get either null or a double object.
            if (Math.Abs(value) <= TOLERANCE)
                return null;
            else
                return value;
        }

        #endregion

        #region Double nullable

        /// <summary>
        /// If value HasValue then value.Value, otherwise 0.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double ToValue(this Nullable<double> value)
        {
            // Null maps to 0, so a missing value and a real zero look the same afterwards.
            if (value.HasValue)
                return value.Value;
            else
                return 0;
        }

        #endregion

        #region Double to nullable double

        /// <summary>
        /// If value == 0 then null, otherwise value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Nullable<double> ToNullable(this double value)
        {
            // Uses the same 1e-10 tolerance, so 0.00000000005 becomes null while 0.001 keeps its
            // value.
            bool hasValue = !IsEqualToZero(value);

            return value.ToNullable(hasValue);
        }

        /// <summary>
        /// "value" if "hasValue" is true, otherwise null.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="hasValue"></param>
        /// <returns></returns>
        public static Nullable<double> ToNullable(this double value, bool hasValue)
        {
            // The value is ignored when hasValue is false, whatever it holds.
            if (hasValue)
                return new Nullable<double>(value);
            else
                return null;
        }

        #endregion

        #region String

        /// <summary>
        /// Returns value - or String.Empty if null.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToStringEmpty(this string value)
        {
            // Never returns null; an empty string passes through unchanged.
            if (value != null)
                return value;
            else
                return string.Empty;
        }

        /// <summary>
        /// If null, then String.Empty.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static void ToStringEmpty(ref string value)
        {
            // Changes the caller's variable in place; a non-null value is left alone.
            if (value == null)
                value = string.Empty;
        }

        /// <summary>
        /// If String.Empty or null, then null, otherwise "value".
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToNullable(this string value)
        {
            // Only the empty string is turned into null; null comes back as null, and whitespace
            // such as " " comes back unchanged.
            if (value == string.Empty)
                return null;
            else
                return value;
        }

        #endregion

        #region Double utilities

        private static bool IsEqualTo(double num1, double num2, double tolerance)
        {
            // Absolute difference, so the order of the two numbers does not matter.
            double actual = Math.Abs(num1 - num2);

            // Inclusive bound: a difference of exactly the tolerance still counts as equal.
            return actual <= tolerance;
        }

        private static bool IsEqualTo(double num1, double num2)
        {
            return IsEqualTo(num1, num2, TOLERANCE);
        }

        private static bool IsEqualToZero(double num1)
        {
            return IsEqualTo(num1, 0);
        }

        #endregion

        #endregion

        #region Guid

        /// <summary>
        /// GUID to nullable GUID. Null if the GUID is empty.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Nullable<Guid> ToNullable(this Guid value)
        {
            // Guid.Empty and null are treated as the same "no value".
            if (value.IsEmpty())
                return null;

            return new Nullable<Guid>(value);
        }

        /// <summary>
        /// Nullable GUID to GUID. Empty GUID if null.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Guid ToValue(this Nullable<Guid> value)
        {
            if (value.HasValue)
                return value.Value;

            // Null becomes Guid.Empty, the reverse of ToNullable(Guid).
            return Guid.Empty;
        }

        /// <summary>
        /// Is empty?
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsEmpty(this Guid value)
        {
            return (value == Guid.Empty);
        }

        /// <summary>
        /// Is not empty?
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsNotEmpty(this Guid value)
        {
            return (!value.IsEmpty());
        }

        #endregion

        #region Boolean

        /// <summary>
        /// True to Yes, false to No. Util. for Biz.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>String</returns>
        public static string ToYesOrNo(this bool value)
        {
            // Text comes from StringsBiz, so the wording follows whatever those resources hold.
            return value ? StringsBiz.Yes : StringsBiz.No;
        }

        #endregion

        #region Enum Flag utilities

        /// <summary>
        /// Determine whether one or more bit fields are set.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="enumValue"></param>
        /// <param name="flagToCheck"></param>
        /// <returns></returns>
        public static bool IsFlagged<T>(this T enumValue, T flagToCheck) where T : struct, IConvertible
        {
            // Both values are widened to ulong so any enum underlying type can be masked the same
            // way.
            ulong value = Convert.ToUInt64(enumValue);
            ulong flag = Convert.ToUInt64(flagToCheck);
            // True when any bit of the flag is set, not all of them; e.g. value 0b0101 with flag
            // 0b0110 gives 0b0100, so true.
            ulong result = (value & flag);

            // A zero flag always gives false, since nothing survives the mask.
            return (result != 0);
        }

        #endregion

        #region Nullable enums, ints etc.

        /// <summary>
        /// If value HasValue then "value", otherwise the default value of T.
        /// </summary>
        /// <typeparam name="T">Primitive.</typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T ToValue<T>(this Nullable<T> value) where T : struct, IConvertible
        {
            // For T = double or Guid the non-generic overloads above are chosen instead; this one
            // serves enums, ints and the like.
            return ToValue(value, default(T));
        }

        /// <summary>
        /// If value HasValue then "value", otherwise "defaultValue".
        /// </summary>
        /// <typeparam name="T">Primitive.</typeparam>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static T ToValue<T>(this Nullable<T> value, T defaultValue) where T : struct, IConvertible
        {
            // GetValueOrDefault cannot throw here, because null was ruled out.
            if (value != null)
                return value.GetValueOrDefault();

            return defaultValue;
        }

        /// <summary>
        /// If value == the default value of T, then null, otherwise "value".
        /// </summary>
        /// <typeparam name="T">Primitive.</typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Nullable<T> ToNullable<T>(this T value) where T : struct, IConvertible
        {
            // For an enum, default(T) is the member with value 0, so that member turns into null.
            return ToNullable(value, default(T));
        }

        /// <summary>
        /// If value == "defaultValue", then null, otherwise "value".
        /// </summary>
        /// <typeparam name="T">Primitive.</typeparam>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Nullable<T> ToNullable<T>(this T value, T defaultValue) where T : struct, IConvertible
        {
            // Equals compares by value, so any value equal to defaultValue yields null.
            if (value.Equals(defaultValue))
                return null;
            else
                return new Nullable<T>(value);
        }

        /// <summary>
        /// If "hasValue", then "value", otherwise null.
        /// </summary>
        /// <typeparam name="T">Primitive.</typeparam>
        /// <param name="value"></param>
        /// <param name="hasValue"></param>
        /// <returns></returns>
        public static Nullable<T> ToNullable<T>(this T value, bool hasValue) where T : struct, IConvertible
        {
            if (hasValue)
                return new Nullable<T>(value);
            else
                return null;
        }

        #endregion

        #region DateTimes

        /// <summary>
        /// DateTime value, or DateTime.Now.ToUniversalTime() if null.
        /// </summary>
        /// <param name="dateTimeUtc">Date time UTC.</param>
        /// <returns></returns>
        public static DateTime ToDateTimeOrNowUtc(this Nullable<DateTime> dateTimeUtc)
        {
            // A stored value is returned as is, without checking or converting its Kind.
            if (dateTimeUtc.HasValue)
                return dateTimeUtc.Value;

            // The fallback is the current moment in UTC, unlike ToDateTimeOrTodayUtc, which falls
            // back to local midnight.
            return DateTime.Now.ToUniversalTime();
        }

        /// <summary>
        /// DateTime value, or DateTime.Today if null.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static DateTime ToDateTimeOrToday(this Nullable<DateTime> dateTime)
        {
            if (dateTime.HasValue)
                return dateTime.Value;

            return DateTime.Today;
        }

        /// <summary>
        /// DateTime.Value, or DateTime.Today.ToUniversalTime() if null.
        /// </summary>
        /// <param name="dateTimeUtc">Date time UTC.</param>
        /// <returns></returns>
        public static DateTime ToDateTimeOrTodayUtc(this Nullable<DateTime> dateTimeUtc)
        {
            if (dateTimeUtc.HasValue)
                return dateTimeUtc.Value;

            // Local midnight converted to UTC, so the result is usually not 00:00 in UTC; e.g. at
            // UTC+10 it is 14:00 the day before.
            return DateTime.Today.ToUniversalTime();
        }

        /// <summary>
        /// DateTime value as local time, or Today if null. Makes more semantic sense, for DateTime?.
        /// </summary>
        /// <param name="dateTimeUtc"></param>
        /// <returns></returns>
        public static DateTime ToLocalTimeOrToday(this Nullable<DateTime> dateTimeUtc)
        {
            // Assumes the stored value is UTC; the fallback is local midnight and is not
            // converted.
            if (dateTimeUtc.HasValue)
                return dateTimeUtc.Value.ToLocalTime();

            return DateTime.Today;
        }

        /// <summary>
        /// DateTime nullable to local time nullable.
        /// </summary>
        /// <param name="dateTimeUtc">Date time GMT.</param>
        /// <returns></returns>
        public static Nullable<DateTime> ToNullableLocalTime(this Nullable<DateTime> dateTimeUtc)
        {
            if (dateTimeUtc.HasValue)
                return new Nullable<DateTime>(dateTimeUtc.Value.ToLocalTime());

            return null;
        }

        /// <summary>
        /// DateTime nullable to UTC nullable.
        /// </summary>
        /// <param name="dateTimeLocal">Date time local.</param>
        /// <returns></returns>
        public static Nullable<DateTime> ToNullableUniversalTime(this Nullable<DateTime> dateTimeLocal)
        {
            if (dateTimeLocal.HasValue)
                return new Nullable<DateTime>(dateTimeLocal.Value.ToUniversalTime());

            return null;
        }

        /// <summary>
        /// DateTime to UTC nullable.
        /// </summary>
        /// <param name="dateTimeLocal">Date time local.</param>
        /// <returns></returns>
        public static Nullable<DateTime> ToNullableUniversalTime(this DateTime dateTimeLocal, bool hasValue)
        {
            if (hasValue)
                return new Nullable<DateTime>(dateTimeLocal.ToUniversalTime());

            return null;
        }

        /// <summary>
        /// DateTime to UTC date only nullable.
        /// </summary>
        /// <param name="dateTimeLocal"></param>
        /// <param name="hasValue"></param>
        /// <returns></returns>
        public static Nullable<DateTime> ToNullableUniversalDateOnly(this DateTime dateTimeLocal, bool hasValue)
        {
            // Takes the local date first, then converts its midnight to UTC, so the result carries
            // the UTC offset as a time.
            if (hasValue)
                return new Nullable<DateTime>(dateTimeLocal.Date.ToUniversalTime());

            return null;
        }

        /// <summary>
        /// DateTime to datetime nullable.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="hasValue"></param>
        /// <returns></returns>
        public static Nullable<DateTime> ToNullableDateTime(this DateTime value, bool hasValue)
        {
            if (hasValue)
                return new Nullable<DateTime>(value);

            return null;
        }

        /// <summary>
        /// Truncates to timespan, i.e. ignores anything - here seconds
        /// e.g TruncateToSeconds to specify.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="timeSpan"></param>
        /// <returns></returns>
        public static DateTime Truncate(this DateTime value, TimeSpan timeSpan)
        {
            // Guards against division by zero in the modulo below.
            if (timeSpan == TimeSpan.Zero)
                return value;

            // Subtracts the remainder of ticks; e.g. 10:15:42.7 to one second gives 10:15:42.
            // AddTicks keeps the Kind.
            return value.AddTicks(-(value.Ticks % timeSpan.Ticks));
        }

        /// <summary>
        /// Truncates to milliseconds.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static DateTime TruncateToMilliseconds(this DateTime value)
        {
            return value.Truncate(TimeSpan.FromMilliseconds(1));
        }

        /// <summary>
        /// Truncates to seconds.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static DateTime TruncateToSeconds(this DateTime value)
        {
            return value.Truncate(TimeSpan.FromSeconds(1));
        }

        /// <summary>
        /// Truncates to minutes.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static DateTime TruncateToMinutes(this DateTime value)
        {
            return value.Truncate(TimeSpan.FromMinutes(1));
        }
        /// <summary>
        /// Today, Yesterday, or the short date string.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="useLowerCase"></param>
        /// <returns></returns>
        public static string ToFriendlyDateTime(this DateTime value, bool useLowerCase = false)
        {
            // Seconds are dropped first, so 00:00:30 counts as midnight and shows no time.
            DateTime valueTruncated = value.TruncateToMinutes();
            DateTime valueTruncatedDate = valueTruncated.Date;
            DateTime todayDate = DateTime.Today;
            // Comparisons use local dates from DateTime.Today, so the value is expected in local
            // time.
            DateTime yesterdayDate = todayDate.AddDays(-1D);
            string dayString = string.Empty;
            string timeString = string.Empty;

            if (valueTruncatedDate == todayDate)
                dayString = StringsBiz.Today;
            else if (valueTruncatedDate == yesterdayDate)
                dayString = StringsBiz.Yesterday;
            // Only Today or Yesterday can be lowered; the date string is left as it is.
            if (useLowerCase)
                dayString = dayString.ToLower();

            // Exactly midnight leaves timeString empty, so only the day or the date is shown.
            if (valueTruncated.TimeOfDay.TotalMinutes > 0)
            {
                // The comma follows a word ("Today, 3:05 PM"); a plain space follows a date
                // ("1/02/2024 3:05 PM").
                if (dayString != string.Empty)
                    timeString = ", ";
                else
                    timeString = " ";
                timeString = timeString + valueTruncated.ToShortTimeString();
            }
            string dayOrTimeString;
            if (dayString != string.Empty)
                dayOrTimeString = dayString;
            else
                dayOrTimeString = valueTruncatedDate.ToShortDateString();
            dayOrTimeString = dayOrTimeString + timeString;

            return dayOrTimeString;
        }
        #endregion
    }
}

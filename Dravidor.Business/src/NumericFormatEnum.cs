using System;

namespace Dravidor.Business
{
    /// <summary>
    /// The Region values (1, 2, 6, 7) are group headers. The tens digit matches the group and the
    /// units digit gives the decimal places, for example Currency2 is 12. Integer1 to Integer9 are
    /// in the 20s even though IntegerRegion is 2.
    /// </summary>
    public enum NumericFormatEnum
    {
        None            = 0,

        CurrencyRegion  = 1,
        Currency0       = 10,
        Currency1       = 11,
        Currency2       = 12,
        Currency3       = 13,
        Currency4       = 14,

        IntegerRegion   = 2,
        Integer1        = 21,
        Integer2        = 22,
        Integer3        = 23,
        Integer4        = 24,
        Integer5        = 25,
        Integer6        = 26,
        Integer7        = 27,
        Integer8        = 28,
        Integer9        = 29,

        NumberRegion    = 6,

        Number0         = 60,
        Number1         = 61,
        Number2         = 62,
        Number3         = 63,
        Number4         = 64,

        PercentRegion   = 7,
        Percent0        = 70,
        Percent1        = 71,
        Percent2        = 72,
        Percent3        = 73,
        Percent4        = 74,
    }

    public static class NumericFormatEnumExtensions
    {
        /// <summary>
        /// The .NET format string, e.g. Currency2 gives "C2", Integer3 "D3", Number1 "N1" and
        /// Percent0 "P0". None, the group headers and unknown values give an empty string.
        /// </summary>
        public static string GetFormatString(this NumericFormatEnum value)
        {
            int number = (int)value;
            if (number < 10)
                return string.Empty;
            int places = number % 10;
            switch (number / 10)
            {
                case 1: return "C" + places;
                case 2: return places == 0 ? string.Empty : "D" + places;
                case 6: return "N" + places;
                case 7: return "P" + places;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// The formats that suit the data type, each shown as an example number: for Integer the
        /// whole-number formats, for Decimal all of them, for any other type none. The list starts
        /// with None.
        /// </summary>
        public static DisplayValueItems GetList(DataTypeEnum dataType)
        {
            var list = new DisplayValueItems();
            list.Add(StringsBiz.NoneBrackets, NumericFormatEnum.None);
            if (!dataType.IsDecimalOrInteger())
                return list;

            foreach (NumericFormatEnum value in Enum.GetValues(typeof(NumericFormatEnum)))
            {
                string format = value.GetFormatString();
                if (format.Length == 0)
                    continue;
                bool isWholeNumber = format[0] == 'D' || format.EndsWith("0");
                if (dataType == DataTypeEnum.Integer && !isWholeNumber)
                    continue;
                if (dataType == DataTypeEnum.Decimal && format[0] == 'D')
                    continue;
                object example = format[0] == 'D' ? 7 : format[0] == 'P' ? 0.1234 : (object)1234.5678;
                list.Add(string.Format("{0:" + format + "}", example), value);
            }
            return list;
        }
    }
}

/*
 * Defines the kinds of value a field can hold as byte-sized codes. It gives each kind a display
 * name from StringsBiz and has a test for the two numeric kinds. GetList in
 * NumericFormatEnumExtensions uses IsDecimalOrInteger to decide whether to offer number formats.
 */
using System;

namespace Dravidor.Business
{
    /// <summary>
    /// Values are explicit and fit in a byte; keep existing numbers unchanged when adding members.
    /// </summary>
    public enum DataTypeEnum : byte
    {
        None    = 0,

        Date    = 2,

        Text    = 7,

        MultilineText = 9,

        Url     = 12,

        ImageUrl = 13,

        /// <summary>
        /// The three boolean members differ only in the word pair their friendly name shows:
        /// true/false, yes/no or on/off.
        /// </summary>
        Bool     = 50,
        BoolYesNo     = 51,
        BoolOnOff     = 52,
        Integer  = 60,
        Decimal  = 70,

        Guid     = 80,

        Categorical = 255,
    }

    public static class DataTypeEnumExtensions
    {
        public static string GetFriendlyName(this DataTypeEnum value)
        {
            switch (value)
            {
                case DataTypeEnum.Date: return StringsBiz.Date;
                case DataTypeEnum.Text: return StringsBiz.Text;
                case DataTypeEnum.MultilineText: return StringsBiz.MultilineText;
                case DataTypeEnum.Url: return StringsBiz.Url;
                case DataTypeEnum.ImageUrl: return StringsBiz.ImageUrl;
                case DataTypeEnum.Bool: return StringsBiz.TrueFalse;
                case DataTypeEnum.BoolYesNo: return StringsBiz.YesNo;
                case DataTypeEnum.BoolOnOff: return StringsBiz.OnOff;
                case DataTypeEnum.Integer: return StringsBiz.Integer;
                case DataTypeEnum.Decimal: return StringsBiz.Decimal;
                case DataTypeEnum.Guid: return StringsBiz.Guid;
                case DataTypeEnum.Categorical: return StringsBiz.DropDownList;
                // None lands here, and so does any byte value without a member, such as 3; both
                // show the bracketed none text.
                default: return StringsBiz.NoneBrackets;
            }
        }

        public static bool IsDecimalOrInteger(this DataTypeEnum value)
        {
            // Only these two members count as numeric. Bool and Guid return false, so GetList
            // offers them no number formats.
            return value == DataTypeEnum.Decimal || value == DataTypeEnum.Integer;
        }
    }
}

/*
 * Extension helpers on GenericColumnDataType: a localized friendly name for each type, a sorted
 * picker list of all types, and groupings that match how GenericCell stores values (four string
 * types and two integer types).
 */
using System;

namespace Dravidor.Business.Csla
{
    public static class GenericColumnDataTypeExtensions
    {
        /// <summary>
        /// The receiver value is not used; the list covers the whole enum, with GetFriendlyName
        /// supplying each display text to DisplayValueItems.GetSortedList.
        /// </summary>
        public static DisplayValueItems GetList(this GenericColumnDataType value)
        {
            return DisplayValueItems.GetSortedList<GenericColumnDataType>((v) => v.GetFriendlyName());
        }

    	/// <summary>
    	/// Bool maps to the TrueFalse string. A value outside the listed cases returns an empty
    	/// string.
    	/// </summary>
    	public static String GetFriendlyName(this GenericColumnDataType value)
    	{
			switch(value)
			{
				case GenericColumnDataType.Date:
					return StringsBiz.Date;

                case GenericColumnDataType.Text:
                    return StringsBiz.Text;
                    
                case GenericColumnDataType.MultilineText:
                    return StringsBiz.MultilineText;

                case GenericColumnDataType.Url:
                    return StringsBiz.Url;
                    
                case GenericColumnDataType.ImageUrl:
                    return StringsBiz.ImageUrl;

				case GenericColumnDataType.Bool:
					return StringsBiz.TrueFalse;

                case GenericColumnDataType.BoolYesNo:
                    return StringsBiz.YesNo;

                case GenericColumnDataType.BoolOnOff:
                    return StringsBiz.OnOff;

                case GenericColumnDataType.Integer:
					return StringsBiz.Integer;

                case GenericColumnDataType.AutoInteger:
                    return StringsBiz.AutoInteger;

				case GenericColumnDataType.Decimal:
					return StringsBiz.Decimal;

                case GenericColumnDataType.Guid:
                    return StringsBiz.Guid;

                case GenericColumnDataType.DropDownList:
                    return StringsBiz.DropDownList;
			}

			return String.Empty;
    	}

    	/// <summary>
    	/// True for the four types that GenericCell stores in StringValue.
    	/// </summary>
    	public static Boolean IsString(this GenericColumnDataType value)
    	{
			switch(value)
			{
                case GenericColumnDataType.Text:
                case GenericColumnDataType.MultilineText:
                case GenericColumnDataType.Url:
                case GenericColumnDataType.ImageUrl:
                    return true;
			}

			return false;
    	}

    	/// <summary>
    	/// True for the two types stored in IntegerValue; AutoInteger counts here even though
    	/// GenericCells.CopyFrom skips those cells.
    	/// </summary>
    	public static Boolean IsInteger(this GenericColumnDataType value)
    	{
			switch(value)
			{
                case GenericColumnDataType.Integer:
                case GenericColumnDataType.AutoInteger:
                    return true;
			}

			return false;
    	}
    }
}

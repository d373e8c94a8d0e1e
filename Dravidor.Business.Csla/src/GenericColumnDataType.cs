namespace Dravidor.Business.Csla
{
  /// <summary>
  /// The explicit numbers leave gaps, so they should be kept as they are if stored or exchanged.
  /// </summary>
  public enum GenericColumnDataType
  {
    Date = 2,               // yyyy-MM-ddThh:mm:ss.000
    Text = 7,               // alpha-numeric characters only, expect <,>', ? --
    MultilineText = 9,
    Url = 12,               // plain text with external www not http://www
    ImageUrl = 13,          // plain text with external www not http://www
    Bool = 50,              // True/False
    BoolYesNo = 51,         // Yes/No
    BoolOnOff = 52,         // On/Off
    BoolFalseTrue = 53,     // False/True
    BoolNoYes = 54,         // No/Yes
    BoolOffOn = 55,         // Off/On
    BoolNoDefault = 56,
    BoolNoDefaultIsNull = 57,
    BoolNoDefaultIsTrue = 58,
    Integer = 60,           // 100
    AutoInteger = 61,       // internal only 0, 1, 2,...
    IntegerDefaultZero = 62,
    Decimal = 70,           // 0.00
    Guid = 80,
    Tag = 90,

    /// <summary>
    /// Kept well apart from the scalar types.
    /// </summary>
    DropDownList = 200,
    DropDown = 201,
  }
}

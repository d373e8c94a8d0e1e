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
    Integer = 60,           // 100
    AutoInteger = 61,       // internal only 0, 1, 2,...
    Decimal = 70,           // 0.00
    Guid = 80,

    /// <summary>
    /// Kept well apart from the scalar types.
    /// </summary>
    DropDownList = 200,
  }
}

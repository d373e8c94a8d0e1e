using Csla;
using Csla.Serialization;

namespace RalnoVel.TelriRex.Reports
{
  /// <summary>
  /// PaySheetUnitEnum (enum).
  /// </summary>
  /// <remarks>
  /// <para>0 - Tonne</para>
  /// <para>1 - ItemSquareMetre</para>
  /// <para>2 - FaceSquareMetre</para>
  /// <para>3 - Metre</para>
  /// <para>4 - Each</para>
  /// </remarks>
  public enum PaySheetUnitEnum
  {
    /// <summary>
    /// Tonne (0).
    /// </summary>
    Tonne = 0,
    /// <summary>
    /// ItemSquareMetre (1).
    /// </summary>
    ItemSquareMetre = 1,
    /// <summary>
    /// FaceSquareMetre (2).
    /// </summary>
    FaceSquareMetre = 2,
    /// <summary>
    /// Metre (3).
    /// </summary>
    Metre = 3,
    /// <summary>
    /// Each (4).
    /// </summary>
    Each = 4,
  }
}

using System;
using Csla;
using Csla.Serialization;

namespace RalnoVel.TelriRex.Reports
{
  /// <summary>
  /// ReportCreate (enum).
  /// </summary>
  [Flags]
  public enum ReportCreate
  {
    /// <summary>
    /// None (0).
    /// </summary>
    None = 0,
    /// <summary>
    /// Pdf (1).
    /// </summary>
    Pdf = 1,
    /// <summary>
    /// Csv (2).
    /// </summary>
    Csv = 2,
    /// <summary>
    /// ExpandQuantities (4).
    /// </summary>
    ExpandQuantities = 4,
  }
}

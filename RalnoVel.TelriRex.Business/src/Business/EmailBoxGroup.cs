/*
 * Bit flags selecting email box groups; All (7) equals General | Project | Company.
 */
#region Using directives

using System;

#endregion

namespace RalnoVel.TelriRex.Business
  {
  [Flags]
  public enum EmailBoxGroup
    {
    Unspecified = 0,
    General = 1,
    Project = 2,
    Company = 4,
    All = 7
    }
  }

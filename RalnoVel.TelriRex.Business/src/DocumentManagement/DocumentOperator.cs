/*
 * Bit flags for document operator roles, one bit per role; All (255) sets all eight.
 */
using System;

namespace RalnoVel.TelriRex.DocumentManagement
  {
  [Flags]
  public enum DocumentOperator
    {
    // Values specified as 2^n
    None   = 0,
    Created    = 1,
    Drawn      = 2,
    Checked    = 4,
    Approved   = 8,
    Designed   = 16,
    Verified   = 32,
    Directed   = 64,
    Authorised = 128,
    All = 255
    }
  }

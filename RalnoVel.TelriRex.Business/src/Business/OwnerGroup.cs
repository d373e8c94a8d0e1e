/*
 * Bit flags that combine; All (0x0F) is the union of the four single-bit groups.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    [Flags]
    public enum OwnerGroup
    {
        Unspecified = 0x00,
        General = 0x01,
        Project = 0x02,
        Company = 0x04,
        Contact = 0x08,
        All = 0x0F,
    }
}

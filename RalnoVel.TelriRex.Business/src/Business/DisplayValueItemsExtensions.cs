using System;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The three-argument Add the enum lists of this assembly call: with castValueToInt the item's
    /// value is the enum member's integer (for controls bound to an int column), otherwise the
    /// member itself.
    /// </summary>
    internal static class DisplayValueItemsExtensions
    {
        public static DisplayValueItem Add(this DisplayValueItems items, string display, Enum value, bool castValueToInt)
        {
            object v = castValueToInt ? (object)Convert.ToInt32(value) : value;
            return items.Add(display, v);
        }
    }
}

/*
 * Turns ScaleType enum values into display text and builds a display/value list that covers every
 * value.
 */
using Dravidor.Business;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.Business
{
    public static class ScaleTypeExtensions
    {
        #region List

        public static DisplayValueItems GetList(this ScaleType value)
        {
            var list = new DisplayValueItems();
            var values = System.Enum.GetValues(typeof(ScaleType));
            foreach (ScaleType item in values)
            {
                list.Add(new DisplayValueItem(item.GetFriendlyName(), item));
            }
            return list;
        }

        public static string GetFriendlyName(this ScaleType value)
        {
            if (value == ScaleType.ScaleToFit)
                return StringsCtb.ScaleToFit;

            // Every value except ScaleToFit drops the first eight characters of its name and
            // replaces each "To" with a colon; Substring throws ArgumentOutOfRangeException for a
            // name shorter than eight characters.
            return value.ToString().Substring(8).Replace("To", ":");
        }

        #endregion
    }
}

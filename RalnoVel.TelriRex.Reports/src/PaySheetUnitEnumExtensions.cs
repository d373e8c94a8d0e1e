/*
 * Converts PaySheetUnitEnum values to localized display names and to short abbreviations, and
 * converts an abbreviation back to a unit. It also builds a display list of the units from their
 * display names.
 */
using System;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Reports
{
    public static class PaySheetUnitEnumExtensions
    {
        /// <summary>
        /// Display names come from StringsBiz or StringsCtr. A value not listed here shows
        /// StringsBiz.NoneBrackets.
        /// </summary>
        public static string GetFriendlyName(this PaySheetUnitEnum value)
        {
            switch (value)
            {
                case PaySheetUnitEnum.Tonne:
                    return StringsBiz.Tonne;
                case PaySheetUnitEnum.ItemSquareMetre:
                    return StringsCtr.ItemSquareMetre;
                case PaySheetUnitEnum.FaceSquareMetre:
                    return StringsCtr.FaceSquareMetre;
                case PaySheetUnitEnum.Metre:
                    return StringsBiz.Metre;
                case PaySheetUnitEnum.Each:
                    return StringsBiz.Each;
                default:
                    return StringsBiz.NoneBrackets;
            }
        }

        /// <summary>
        /// A value not listed here gets an empty abbreviation.
        /// </summary>
        public static string ToAbbreviation(this PaySheetUnitEnum value)
        {
            switch (value)
            {
                case PaySheetUnitEnum.Tonne:
                    return "t";
                case PaySheetUnitEnum.ItemSquareMetre:
                    return "Item m2";
                case PaySheetUnitEnum.FaceSquareMetre:
                    return "Face m2";
                case PaySheetUnitEnum.Metre:
                    return "m";
                case PaySheetUnitEnum.Each:
                    return "ea";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Matching ignores case under the current culture, so "T" gives Tonne and "ITEM M2" gives
        /// ItemSquareMetre, while "kg" matches nothing and falls back to Tonne. A null abbreviation
        /// that is not "m2" throws a NullReferenceException at the Equals call.
        /// </summary>
        public static PaySheetUnitEnum FromAbbreviation(this string abbreviation)
        {
            foreach (PaySheetUnitEnum item in Enum.GetValues(typeof(PaySheetUnitEnum)))
            {
                // A plain "m2" is treated as item area. The check is inside the loop, so it only
                // runs when the enum has at least one value.
                if (abbreviation == "m2")
                    return PaySheetUnitEnum.ItemSquareMetre;
                else if (abbreviation.Equals(item.ToAbbreviation(), StringComparison.CurrentCultureIgnoreCase))
                    return item;
            }
            // Unknown or unmatched abbreviations fall back to tonnes.
            return PaySheetUnitEnum.Tonne;
        }

        /// <summary>
        /// Builds the list with GetFriendlyName as the display text for each value.
        /// </summary>
        public static DisplayValueItems GetList()
        {
            return DisplayValueItems.GetList<PaySheetUnitEnum>(GetFriendlyName);
        }
    }
}

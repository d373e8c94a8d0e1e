/*
 * Gives display text for MaterialScheduleItem.SourceType values. There is a plural label and a
 * short label for each member, and members without a case get the StringsBiz none text. GetList
 * builds a DisplayValueItems list that pairs every enum member with its plural label, for use in
 * selection lists.
 */
using System;
using Csla;
using System.ComponentModel.DataAnnotations;
using Dravidor.Data.Ef;
using Dravidor.Business;
using Dravidor.Geometry;
using DalEf = RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    #region SourceTypeExtensions

    public static class SourceTypeExtensions
    {
        /// <summary>
        /// One entry per enum member in Enum.GetValues order, which is ascending by underlying
        /// value; a member with no plural label shows the none text.
        /// </summary>
        public static DisplayValueItems GetList(this MaterialScheduleItem.SourceType value)
        {
            DisplayValueItems list = new DisplayValueItems();
            foreach (MaterialScheduleItem.SourceType bt in Enum.GetValues(typeof(MaterialScheduleItem.SourceType)))
                list.Add(new DisplayValueItem(bt.GetFriendlyNamePlural(), bt));

            return list;
        }

        /// <summary>
        /// Labels are fixed English text here, not resource strings.
        /// </summary>
        public static string GetFriendlyNamePlural(this MaterialScheduleItem.SourceType value)
        {
            switch (value)
            {
                case MaterialScheduleItem.SourceType.Member:
                    return "Members";

                case MaterialScheduleItem.SourceType.Connection:
                    return "Connections";

                case MaterialScheduleItem.SourceType.Haunch:
                    return "Haunches";

                case MaterialScheduleItem.SourceType.MemberConnection:
                    return "Member connections";

                case MaterialScheduleItem.SourceType.Shipping:
                    return "Shipping items";

                case MaterialScheduleItem.SourceType.Fitting:
                    return "Fittings";

                case MaterialScheduleItem.SourceType.StandardConnection:
                    return "Standard connections";

                case MaterialScheduleItem.SourceType.Proprietary:
                    return "Proprietary items";
            }

            return StringsBiz.NoneBrackets;
        }

        /// <summary>
        /// Shorter labels, e.g. MemberConnection gives "Mbr con" and StandardConnection gives "Std
        /// con".
        /// </summary>
        public static string GetFriendlyNameShort(this MaterialScheduleItem.SourceType value)
        {
            switch (value)
            {
                case MaterialScheduleItem.SourceType.Member:
                    return "Member";

                case MaterialScheduleItem.SourceType.Connection:
                    return "Connection";

                case MaterialScheduleItem.SourceType.Haunch:
                    return "Haunch";

                case MaterialScheduleItem.SourceType.MemberConnection:
                    return "Mbr con";

                case MaterialScheduleItem.SourceType.Shipping:
                    return "Shipping";

                case MaterialScheduleItem.SourceType.Fitting:
                    return "Fitting";

                case MaterialScheduleItem.SourceType.StandardConnection:
                    return "Std con";

                case MaterialScheduleItem.SourceType.Proprietary:
                    return "Proprietary";
            }

            return StringsBiz.NoneBrackets;
        }

    }

    #endregion
}

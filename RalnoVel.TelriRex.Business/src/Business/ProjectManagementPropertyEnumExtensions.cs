
/*
 * Maps each ProjectManagementPropertyEnum value to a display label, builds a display list of all
 * values from those labels, and tells which values accept a regular expression. GetList depends on
 * GetFriendlyName, so an enum value without a case here shows under the none label in that list.
 */
namespace RalnoVel.TelriRex.Business
{
    public static class ProjectManagementPropertyEnumExtensions
    {
        /// <summary>
        /// Display label for each property kind. The sequence-number labels show the zero-padded
        /// width. For example, SequenceNumber3 shows as "001".
        /// </summary>
        public static string GetFriendlyName(this ProjectManagementPropertyEnum value)
        {
            // Each label is a base string from StringsCtb with a fixed suffix appended, so the
            // digits are the same whatever text the base string holds.
            switch (value)
            {
                case ProjectManagementPropertyEnum.ProjectNumber:
                    return StringsCtb.ProjectNumber;

                // The category levels append a space and the level number. For example,
                // CategoryLevel4 gives StringsCtb.CategoryLevel + " 4".
                case ProjectManagementPropertyEnum.CategoryLevel1:
                    return StringsCtb.CategoryLevel + " 1";

                case ProjectManagementPropertyEnum.CategoryLevel2:
                    return StringsCtb.CategoryLevel + " 2";

                case ProjectManagementPropertyEnum.CategoryLevel3:
                    return StringsCtb.CategoryLevel + " 3";

                case ProjectManagementPropertyEnum.CategoryLevel4:
                    return StringsCtb.CategoryLevel + " 4";

                case ProjectManagementPropertyEnum.CategoryLevel5:
                    return StringsCtb.CategoryLevel + " 5";

                case ProjectManagementPropertyEnum.CategoryLevel6:
                    return StringsCtb.CategoryLevel + " 6";

                case ProjectManagementPropertyEnum.CategoryLevel7:
                    return StringsCtb.CategoryLevel + " 7";

                case ProjectManagementPropertyEnum.CategoryLevel8:
                    return StringsCtb.CategoryLevel + " 8";

                case ProjectManagementPropertyEnum.CategoryLevel9:
                    return StringsCtb.CategoryLevel + " 9";

                case ProjectManagementPropertyEnum.CategoryMaxLevel:
                    return StringsCtb.CategoryMaxLevel;

                // These count down from the top level. For example, CategoryMaxLevelMinus2 gives
                // StringsCtb.CategoryMaxLevel followed by " - 2".
                case ProjectManagementPropertyEnum.CategoryMaxLevelMinus1:
                    return StringsCtb.CategoryMaxLevel + " - 1";

                case ProjectManagementPropertyEnum.CategoryMaxLevelMinus2:
                    return StringsCtb.CategoryMaxLevel + " - 2";

                case ProjectManagementPropertyEnum.CategoryMaxLevelMinus3:
                    return StringsCtb.CategoryMaxLevel + " - 3";

                // A width of 1 needs no padding, so the sample here is just " 1".
                case ProjectManagementPropertyEnum.SequenceNumber1:
                    return StringsCtb.SequenceNumber + " 1";

                case ProjectManagementPropertyEnum.SequenceNumber2:
                    return StringsCtb.SequenceNumber + " 01";

                case ProjectManagementPropertyEnum.SequenceNumber3:
                    return StringsCtb.SequenceNumber + " 001";

                case ProjectManagementPropertyEnum.SequenceNumber4:
                    return StringsCtb.SequenceNumber + " 0001";

                case ProjectManagementPropertyEnum.SequenceNumber5:
                    return StringsCtb.SequenceNumber + " 00001";

                case ProjectManagementPropertyEnum.SequenceNumber6:
                    return StringsCtb.SequenceNumber + " 000001";

                case ProjectManagementPropertyEnum.SequenceNumber7:
                    return StringsCtb.SequenceNumber + " 0000001";

                case ProjectManagementPropertyEnum.SequenceNumber8:
                    return StringsCtb.SequenceNumber + " 00000001";

                case ProjectManagementPropertyEnum.SequenceNumber9:
                    return StringsCtb.SequenceNumber + " 000000001";

                // Also covers None and any value not listed.
                default:
                    return Dravidor.Business.StringsBiz.NoneBrackets;
            }
        }

        /// <summary>
        /// Passes GetFriendlyName as the label function for the values of
        /// ProjectManagementPropertyEnum, so the list text is exactly what the switch above
        /// returns.
        /// </summary>
        public static Dravidor.Business.DisplayValueItems GetList()
        {
            return Dravidor.Business.DisplayValueItems.GetList<ProjectManagementPropertyEnum>(GetFriendlyName);
        }

        /// <summary>
        /// None and all sequence numbers return false. Every other kind, including values added
        /// later, returns true unless it is listed here.
        /// </summary>
        public static bool CanHaveRegex(this ProjectManagementPropertyEnum value)
        {
            switch (value)
            {
                case ProjectManagementPropertyEnum.None:
                case ProjectManagementPropertyEnum.SequenceNumber1:
                case ProjectManagementPropertyEnum.SequenceNumber2:
                case ProjectManagementPropertyEnum.SequenceNumber3:
                case ProjectManagementPropertyEnum.SequenceNumber4:
                case ProjectManagementPropertyEnum.SequenceNumber5:
                case ProjectManagementPropertyEnum.SequenceNumber6:
                case ProjectManagementPropertyEnum.SequenceNumber7:
                case ProjectManagementPropertyEnum.SequenceNumber8:
                case ProjectManagementPropertyEnum.SequenceNumber9:
                    {
                        return false;
                    }
            }

            // ProjectNumber and every category kind reach this line.
            return true;
        }
    }
}

/*
 * Maps four revision-code enums to display strings from StringsCtb and exposes each enum as a list
 * built from those strings. Each static class pairs a GetList, which hands its own GetFriendlyName
 * to DisplayValueItems.GetList, with the switch that supplies the text, so changing a mapping
 * changes the list too. The approval and construction enums also offer IsNumbers to test for
 * numeric codes.
 */
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public static class ForTenderRevisionCodeTypeExtensions
    {
        /// <summary>
        /// Passes GetFriendlyName as the delegate, so the text for each item comes from the switch
        /// below.
        /// </summary>
        public static DisplayValueItems GetList()
        {
            return DisplayValueItems.GetList<ForTenderRevisionCodeType>(GetFriendlyName);
        }

        public static string GetFriendlyName(this ForTenderRevisionCodeType value)
        {
            switch(value)
            {
                // ForApproval and the Number codes share their strings with
                // PreliminaryRevisionCodeType; only the TNumber case is specific to this enum.
                case ForTenderRevisionCodeType.ForApproval:
                    return StringsCtb.ForApprovalRevisionCode;
                
                case ForTenderRevisionCodeType.TNumber:
                    return StringsCtb.TNumberCodes;

                case ForTenderRevisionCodeType.Number0:
                    return StringsCtb.RevisionCodeTypeNumber0;

                case ForTenderRevisionCodeType.Number00:
                    return StringsCtb.RevisionCodeTypeNumber00;

                case ForTenderRevisionCodeType.Number1:
                    return StringsCtb.RevisionCodeTypeNumber1;

                case ForTenderRevisionCodeType.Number01:
                    return StringsCtb.RevisionCodeTypeNumber01;

                // Values outside the named cases, such as an integer cast to the enum, get an
                // empty string rather than an exception.
                default:
                    return string.Empty;
            }
        }
    }

    public static class PreliminaryRevisionCodeTypeExtensions
    {
        public static DisplayValueItems GetList()
        {
            return DisplayValueItems.GetList<PreliminaryRevisionCodeType>(GetFriendlyName);
        }

        public static string GetFriendlyName(this PreliminaryRevisionCodeType value)
        {
            switch(value)
            {
                case PreliminaryRevisionCodeType.ForApproval:
                    return StringsCtb.ForApprovalRevisionCode;
                
                // PNumber is the one code whose text differs from the ForTenderRevisionCodeType
                // mapping.
                case PreliminaryRevisionCodeType.PNumber:
                    return StringsCtb.PNumberCodes;

                case PreliminaryRevisionCodeType.Number0:
                    return StringsCtb.RevisionCodeTypeNumber0;

                case PreliminaryRevisionCodeType.Number00:
                    return StringsCtb.RevisionCodeTypeNumber00;

                case PreliminaryRevisionCodeType.Number1:
                    return StringsCtb.RevisionCodeTypeNumber1;

                case PreliminaryRevisionCodeType.Number01:
                    return StringsCtb.RevisionCodeTypeNumber01;

                default:
                    return string.Empty;
            }
        }
    }

    public static class ApprovalRevisionCodeTypeExtensions
    {
        public static DisplayValueItems GetList()
        {
            return DisplayValueItems.GetList<ApprovalRevisionCodeType>(GetFriendlyName);
        }

        public static string GetFriendlyName(this ApprovalRevisionCodeType value)
        {
            // Only Letters and Numbers have text; any other value leaves the switch and falls to
            // the empty-string return.
            switch(value)
            {
                case ApprovalRevisionCodeType.Letters:
                    return StringsCtb.Letters;

                case ApprovalRevisionCodeType.Numbers:
                    return StringsCtb.Numbers;
            }
            return string.Empty;
        }

        /// <summary>
        /// True only for Numbers, so Letters and any undefined value both count as non-numeric.
        /// </summary>
        public static bool IsNumbers(this ApprovalRevisionCodeType value)
        {
            return value == ApprovalRevisionCodeType.Numbers;
        }
    }

    public static class ConstructionRevisionCodeTypeExtensions
    {
        public static DisplayValueItems GetList()
        {
            return DisplayValueItems.GetList<ConstructionRevisionCodeType>(GetFriendlyName);
        }

        /// <summary>
        /// Same mapping as ApprovalRevisionCodeType over a separate enum, so the two can be chosen
        /// independently while sharing the StringsCtb.Letters and StringsCtb.Numbers texts.
        /// </summary>
        public static string GetFriendlyName(this ConstructionRevisionCodeType value)
        {
            switch(value)
            {
                case ConstructionRevisionCodeType.Letters:
                    return StringsCtb.Letters;

                case ConstructionRevisionCodeType.Numbers:
                    return StringsCtb.Numbers;
            }
            return string.Empty;
        }

        public static bool IsNumbers(this ConstructionRevisionCodeType value)
        {
            return value == ConstructionRevisionCodeType.Numbers;
        }
    }
}

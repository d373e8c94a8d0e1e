/*
 * Maps each revision-increment value to a localized label and builds a display list of all values,
 * sorted by those labels.
 */
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public static class DocumentRevUpExtensions
    {
        public static DisplayValueItems GetList(this DocumentRevUpType revUpType)
        {
            return DisplayValueItems.GetSortedList<DocumentRevUpType>(GetFriendlyName);
        }

        public static string GetFriendlyName(this DocumentRevUpType docRevUpType)
        {
            switch (docRevUpType)
            {
                case DocumentRevUpType.Major: return StringsBiz.Major;
                case DocumentRevUpType.Minor: return StringsBiz.Minor;
                // Any value other than Major or Minor, including an undefined cast integer, falls
                // back to the bracketed none text.
                default: return StringsBiz.NoneBrackets;
            }
        }
    }
}

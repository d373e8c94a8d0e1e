/*
 * Maps each CommonStringType to the plural title shown for its list of values, using a switch of
 * fixed English strings with one fallback for every value the switch does not name.
 */
namespace RalnoVel.TelriRex.Business
{
    public static class CommonStringTypeExtensions
    {
        /// <summary>
        /// The title of the editor of the values of a type. The names are fixed English text, as
        /// for the material schedule source types.
        /// </summary>
        public static string GetFriendlyNamePlural(this CommonStringType value)
        {
            // The switch compares the enum's underlying value, so a member with the same number as
            // a listed case gets that case's title.
            switch (value)
            {
                case CommonStringType.AddressType: return "Address types";
                case CommonStringType.EmailAddressType: return "Email address types";
                case CommonStringType.PhoneNumberType: return "Phone number types";
                case CommonStringType.DrawingTag: return "Drawing tags";
                case CommonStringType.DrawingGroupCategory: return "Drawing group categories";
                case CommonStringType.DrawingRevisionStatus: return "Drawing revision statuses";
                case CommonStringType.DrawingRevisionDescription: return "Drawing revision descriptions";
                case CommonStringType.DrawingRevisionTag: return "Drawing revision tags";
                case CommonStringType.DocumentRelatedFileCode: return "Document related file codes";
                case CommonStringType.InIssueSubject: return "In issue subjects";
                case CommonStringType.OutIssueCategory: return "Out issue categories";
                case CommonStringType.OutIssueSubject: return "Out issue subjects";
                case CommonStringType.EmailTag: return "Email tags";
                case CommonStringType.ModelTag: return "Model tags";
                case CommonStringType.CompanyTag: return "Company tags";
                case CommonStringType.ContactTag: return "Contact tags";
                case CommonStringType.BookmarkTag: return "Bookmark tags";
                case CommonStringType.ProjectTag: return "Project tags";
                // Any value not named above, including an integer cast to the enum that matches no
                // member, falls through to the shared none-in-brackets text instead of throwing.
                // Callers such as CommonStrings.ToString therefore always get a string back.
                default: return Dravidor.Business.StringsBiz.NoneBrackets;
            }
        }
    }
}

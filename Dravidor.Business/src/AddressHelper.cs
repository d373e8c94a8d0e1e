/*
 * Formats and normalises Australian-style postal address text. The seven-part GetDisplay trims
 * each part and joins the non-empty ones: street lines and locality are joined with the separator,
 * and state, postcode and the upper-cased country follow after two spaces each. The IAddress
 * extension feeds that overload an address's fields, and the four-part overload keeps only the
 * street lines and locality. SanitiseCareOfPOBoxMailServiceEtc rewrites care-of, PO Box and Mail
 * Service variants into the constants declared here. ConvertStreetTypeToAbbreviation shortens a
 * trailing street type, and ToAustralianStateName expands a state code; no method keeps state
 * between calls.
 */
using System;

namespace Dravidor.Business
{

    public static class AddressHelper
    {
        public const string CARE_OF = "c/-";
        public const string CARE_OF_POST = "c/- Post";
        public const string PO_BOX = "PO Box";
        public const string MAIL_SERVICE = "Mail Service";

        /// <summary>
        /// Holds the same eight codes, in alphabetical order, that ToAustralianStateName expands.
        /// </summary>
        public static string[] AUSTRALIAN_STATE_CODES =
        {
            "ACT",
            "NSW",
            "NT",
            "QLD",
            "SA",
            "TAS",
            "VIC",
            "WA"
        };

        /// <summary>
        /// Every argument is trimmed first, so a null part throws NullReferenceException instead of
        /// being skipped, and empty parts are dropped together with their separator. Example: ("A",
        /// "", "", "B", "NSW", "2000", "au") gives "A, B  NSW  2000  AU". With multiline true, the
        /// comma becomes a line break, but state, postcode and country still follow on the locality
        /// line.
        /// </summary>
        public static string GetDisplay(string line1, string line2, string line3, string locality, string state, string postCode, string country, bool multiline = false)
        {
            var display = string.Empty;
            var separator = multiline ? Environment.NewLine : ", ";
            line1 = line1.Trim();
            line2 = line2.Trim();
            line3 = line3.Trim();
            locality = locality.Trim();
            state = state.Trim();
            country = country.Trim();
            postCode = postCode.Trim();

            // display starts empty, so each later part adds a separator only when something is
            // already there; blank early lines therefore leave no leading separator.
            if (line1 != string.Empty)
                display = line1;
            if (line2 != string.Empty)
                display = display + (display != string.Empty ? separator : string.Empty) + line2;
            if (line3 != string.Empty)
                display = display + (display != string.Empty ? separator : string.Empty) + line3;
            if (locality != string.Empty)
                display = display + (display != string.Empty ? separator : string.Empty) + locality;
            // State, postcode and country use two spaces instead of the separator, so in multiline
            // mode they stay on the same line as the locality.
            if (state != string.Empty)
                display = display + (display != string.Empty ? "  " : string.Empty) + state;
            if (postCode != string.Empty)
                display = display + (display != string.Empty ? "  " : string.Empty) + postCode;
            // Only the country is upper-cased; every other part keeps the case it was given.
            if (country != string.Empty)
                display = display + (display != string.Empty ? "  " : string.Empty) + country.ToUpper();

            return display;
        }

        /// <summary>
        /// Uses the same joining rule as the longer overload, but always with a comma and without
        /// state, postcode or country; a null part throws here too.
        /// </summary>
        public static string GetDisplay(string line1, string line2, string line3, string locality)
        {
            var display = string.Empty;
            var separator = ", ";
            line1 = line1.Trim();
            line2 = line2.Trim();
            line3 = line3.Trim();
            locality = locality.Trim();

            if (line1 != string.Empty)
                display = line1;
            if (line2 != string.Empty)
                display = display + (display != string.Empty ? separator : string.Empty) + line2;
            if (line3 != string.Empty)
                display = display + (display != string.Empty ? separator : string.Empty) + line3;
            if (locality != string.Empty)
                display = display + (display != string.Empty ? separator : string.Empty) + locality;

            return display;
        }


        /// <summary>
        /// Passes CountryCode, not a country name, as the country part, so the display ends with
        /// the code upper-cased.
        /// </summary>
        public static string GetDisplay(this IAddress address, bool multiline = false)
        {
            return GetDisplay(address.Line1, address.Line2, address.Line3, address.Locality, address.State, address.PostCode, address.CountryCode, multiline);
        }

        /// <summary>
        /// Replacements are case-sensitive, so only the exact spellings listed match. A null line
        /// passes the empty check and then throws on Replace.
        /// </summary>
        public static string SanitiseCareOfPOBoxMailServiceEtc(string line)
        {
            if (line == string.Empty)
                return line;

            // Order matters: "C/-" is rewritten to "c/-" before the "c/-Post" rule runs, so
            // "C/-Post" also ends up as "c/- Post".
            line = line
                .Replace("C -/O", CARE_OF)
                .Replace("c/o-", CARE_OF)
                .Replace("C/O", CARE_OF)
                .Replace("C/-", CARE_OF)
                .Replace("c/-Post", CARE_OF_POST)
                .Replace("CO PO ", "c/- PO ")
                .Replace("PO Pox", PO_BOX)
                .Replace("POBox", PO_BOX)
                .Replace("P O Box", PO_BOX)
                .Replace("P.O. Box", PO_BOX)
                .Replace("Mailservice", MAIL_SERVICE);

            // Finds the first "PO BOX" in any letter case and overwrites those six characters with
            // "PO Box". For example, "c/- po box 5" becomes "c/- PO Box 5"; later occurrences are
            // left as they are.
            var upperLine = line.ToUpper();
            var index = upperLine.IndexOf(PO_BOX.ToUpper());
            if (index >= 0)
                line = line.Substring(0, index) + PO_BOX + line.Substring(index + PO_BOX.Length);

            return line;
        }

        /// <summary>
        /// Only the last space-separated word is examined. After trimming, a line with no space is
        /// returned as it is.
        /// </summary>
        public static string ConvertStreetTypeToAbbreviation(string line)
        {
            line = line.Trim();
            if (line == string.Empty)
                return line;

            var startIndex = line.LastIndexOf(" ");
            if (startIndex < 1)
                return line;

            // ToTitleCase is applied before matching, so the switch compares against that form. A
            // word not in the list is written back in that form, and "Main Road" becomes "Main
            // Rd".
            var streetType = line.Substring(startIndex).Trim().ToTitleCase();
            switch (streetType)
            {
                case "Alley":
                    streetType = "Ally";
                    break;
                case "Arcade":
                    streetType = "Arc";
                    break;
                case "Avenue":
                    streetType = "Ave";
                    break;
                case "Boulevard":
                    streetType = "Bvd";
                    break;
                case "Circuit":
                    streetType = "Cct";
                    break;
                case "Close":
                    streetType = "Cl";
                    break;
                case "Court":
                    streetType = "Ct";
                    break;
                case "Cove":
                    streetType = "Cv";
                    break;
                case "Crescent":
                    streetType = "Cres";
                    break;
                case "Drive":
                    streetType = "Dr";
                    break;
                case "Esplanade":
                    streetType = "Esp";
                    break;
                case "Grove":
                    streetType = "Gv";
                    break;
                case "Highway":
                    streetType = "Hwy";
                    break;
                case "Lane":
                    streetType = "Lane";
                    break;
                case "Parade":
                    streetType = "Pde";
                    break;
                case "Place":
                    streetType = "Pl";
                    break;
                case "Road":
                    streetType = "Rd";
                    break;
                case "Square":
                    streetType = "Sq";
                    break;
                case "Street":
                    streetType = "St";
                    break;
                case "Terrace":
                    streetType = "Tce";
                    break;
            }
            // Everything before the last space is kept unchanged, and exactly one space is put
            // back before the type.
            line = line.Substring(0, startIndex) + " " + streetType;

            return line;
        }

        /// <summary>
        /// Matching is case-insensitive through ToUpper. Unknown input comes back upper-cased, not
        /// as given, so "nz" returns "NZ"; a null argument throws.
        /// </summary>
        public static string ToAustralianStateName(string stateAbbreviation)
        {
            stateAbbreviation = stateAbbreviation.ToUpper();
            switch (stateAbbreviation)
            {
                case "ACT":
                    return "Australian Capital Territory";
                case "NSW":
                    return "New South Wales";
                case "NT":
                    return "Northern Territory";
                case "QLD":
                    return "Queensland";
                case "SA":
                    return "South Australia";
                case "TAS":
                    return "Tasmania";
                case "VIC":
                    return "Victoria";
                case "WA":
                    return "Western Australia";
                default:
                    return stateAbbreviation;
            }
        }
    }
}

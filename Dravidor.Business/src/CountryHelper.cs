/*
 * Supplies a country picker list and a code-to-name lookup. GetList builds a fresh
 * DisplayValueItems of name and two-letter-code pairs on every call, starting with a blank pair.
 * GetCountryName fills a shared static dictionary from that list on first use, under a lock, and
 * answers later lookups from it. When no entry matches, it returns the code it was given.
 */
using System.Collections.Generic;

namespace Dravidor.Business
{
    public static class CountryHelper
    {
        /// <summary>
        /// Shared by every caller for the life of the process and keyed by code with the default
        /// case-sensitive comparer. It is filled only inside GetCountryName's lock and is never
        /// cleared.
        /// </summary>
        private static Dictionary<string, string> s_dictionary = new Dictionary<string, string>();

        /// <summary>
        /// A new list is built on each call, so a caller can change its result without touching the
        /// cache or another caller's list.
        /// </summary>
        public static DisplayValueItems GetList()
        {
            var list = new DisplayValueItems();
            // The blank pair comes first and gives an empty choice. In the cache it maps the empty
            // code to an empty name, so GetCountryName("") finds "" in the dictionary rather than
            // reaching the fallback.
            list.Add(string.Empty, string.Empty);
            list.Add("Afghanistan", "AF");
            // Names with accented letters, such as this one, Côte d'Ivoire, Réunion and Saint
            // Barthélemy, sit where their unaccented spelling would sort.
            list.Add("Åland Islands", "AX");
            list.Add("Albania", "AL");
            list.Add("Algeria", "DZ");
            list.Add("American Samoa", "AS");
            list.Add("Andorra", "AD");
            list.Add("Angola", "AO");
            list.Add("Anguilla", "AI");
            list.Add("Antarctica", "AQ");
            list.Add("Antigua and Barbuda", "AG");
            list.Add("Argentina", "AR");
            list.Add("Armenia", "AM");
            list.Add("Aruba", "AW");
            // GetCountryName("AU") returns "Australia", while lowercase "au" finds no key and
            // comes back unchanged.
            list.Add("Australia", "AU");
            list.Add("Austria", "AT");
            list.Add("Azerbaijan", "AZ");
            list.Add("Bahamas", "BS");
            list.Add("Bahrain", "BH");
            list.Add("Bangladesh", "BD");
            list.Add("Barbados", "BB");
            list.Add("Belarus", "BY");
            list.Add("Belgium", "BE");
            list.Add("Belize", "BZ");
            list.Add("Benin", "BJ");
            list.Add("Bermuda", "BM");
            list.Add("Bhutan", "BT");
            list.Add("Bolivia", "BO");
            list.Add("Bosnia and Herzegovina", "BA");
            list.Add("Botswana", "BW");
            list.Add("Bouvet Island", "BV");
            list.Add("Brazil", "BR");
            list.Add("British Indian Ocean Territory", "IO");
            list.Add("Brunei Darussalam", "BN");
            list.Add("Bulgaria", "BG");
            list.Add("Burkina Faso", "BF");
            list.Add("Burundi", "BI");
            list.Add("Cambodia", "KH");
            list.Add("Cameroon", "CM");
            list.Add("Canada", "CA");
            list.Add("Cape Verde", "CV");
            list.Add("Cayman Islands", "KY");
            list.Add("Central African Republic", "CF");
            list.Add("Chad", "TD");
            list.Add("Chile", "CL");
            list.Add("China", "CN");
            // CX, like CC, HM and NF further down, is a code separate from AU, so GetCountryName
            // returns this entry's own name for it rather than Australia.
            list.Add("Christmas Island", "CX");
            list.Add("Cocos (Keeling) Islands", "CC");
            list.Add("Colombia", "CO");
            list.Add("Comoros", "KM");
            // Two entries share the name Congo with different codes. Lookup by code resolves both,
            // but the text alone does not tell them apart.
            list.Add("Congo", "CG");
            list.Add("Congo", "CD");
            list.Add("Cook Islands", "CK");
            list.Add("Costa Rica", "CR");
            list.Add("Côte d'Ivoire", "CI");
            list.Add("Croatia", "HR");
            list.Add("Cuba", "CU");
            list.Add("Cyprus", "CY");
            list.Add("Czech Republic", "CZ");
            list.Add("Denmark", "DK");
            list.Add("Djibouti", "DJ");
            list.Add("Dominica", "DM");
            list.Add("Dominican Republic", "DO");
            list.Add("Ecuador", "EC");
            list.Add("Egypt", "EG");
            list.Add("El Salvador", "SV");
            list.Add("Equatorial Guinea", "GQ");
            list.Add("Eritrea", "ER");
            list.Add("Estonia", "EE");
            list.Add("Ethiopia", "ET");
            list.Add("Falkland Islands (Malvinas)", "FK");
            list.Add("Faroe Islands", "FO");
            list.Add("Fiji", "FJ");
            list.Add("Finland", "FI");
            list.Add("France", "FR");
            list.Add("French Guiana", "GF");
            list.Add("French Polynesia", "PF");
            list.Add("French Southern Territories", "TF");
            list.Add("Gabon", "GA");
            list.Add("Gambia", "GM");
            list.Add("Georgia", "GE");
            list.Add("Germany", "DE");
            list.Add("Ghana", "GH");
            list.Add("Gibraltar", "GI");
            list.Add("Greece", "GR");
            list.Add("Greenland", "GL");
            list.Add("Grenada", "GD");
            list.Add("Guadeloupe", "GP");
            list.Add("Guam", "GU");
            list.Add("Guatemala", "GT");
            list.Add("Guernsey", "GG");
            list.Add("Guinea", "GN");
            list.Add("Guinea-Bissau", "GW");
            list.Add("Guyana", "GY");
            list.Add("Haiti", "HT");
            list.Add("Heard Island and McDonald Islands", "HM");
            list.Add("Holy See (Vatican City State)", "VA");
            list.Add("Honduras", "HN");
            list.Add("Hong Kong", "HK");
            list.Add("Hungary", "HU");
            list.Add("Iceland", "IS");
            list.Add("India", "IN");
            list.Add("Indonesia", "ID");
            list.Add("Iran", "IR");
            list.Add("Iraq", "IQ");
            list.Add("Ireland", "IE");
            list.Add("Isle of Man", "IM");
            list.Add("Israel", "IL");
            list.Add("Italy", "IT");
            list.Add("Jamaica", "JM");
            list.Add("Japan", "JP");
            list.Add("Jersey", "JE");
            list.Add("Jordan", "JO");
            list.Add("Kazakhstan", "KZ");
            list.Add("Kenya", "KE");
            list.Add("Kiribati", "KI");
            // As with Congo, KP and KR both resolve to the same text "Korea".
            list.Add("Korea", "KP");
            list.Add("Korea", "KR");
            list.Add("Kuwait", "KW");
            list.Add("Kyrgyzstan", "KG");
            list.Add("Lao People's Democratic Republic", "LA");
            list.Add("Latvia", "LV");
            list.Add("Lebanon", "LB");
            list.Add("Lesotho", "LS");
            list.Add("Liberia", "LR");
            list.Add("Libyan Arab Jamahiriya", "LY");
            list.Add("Liechtenstein", "LI");
            list.Add("Lithuania", "LT");
            list.Add("Luxembourg", "LU");
            list.Add("Macao", "MO");
            list.Add("Macedonia", "MK");
            list.Add("Madagascar", "MG");
            list.Add("Malawi", "MW");
            list.Add("Malaysia", "MY");
            list.Add("Maldives", "MV");
            list.Add("Mali", "ML");
            list.Add("Malta", "MT");
            list.Add("Marshall Islands", "MH");
            list.Add("Martinique", "MQ");
            list.Add("Mauritania", "MR");
            list.Add("Mauritius", "MU");
            list.Add("Mayotte", "YT");
            list.Add("Mexico", "MX");
            list.Add("Micronesia", "FM");
            list.Add("Moldova", "MD");
            list.Add("Monaco", "MC");
            list.Add("Mongolia", "MN");
            list.Add("Montenegro", "ME");
            list.Add("Montserrat", "MS");
            list.Add("Morocco", "MA");
            list.Add("Mozambique", "MZ");
            list.Add("Myanmar", "MM");
            list.Add("Namibia", "NA");
            list.Add("Nauru", "NR");
            list.Add("Nepal", "NP");
            list.Add("Netherlands", "NL");
            list.Add("Netherlands Antilles", "AN");
            list.Add("New Caledonia", "NC");
            list.Add("New Zealand", "NZ");
            list.Add("Nicaragua", "NI");
            list.Add("Niger", "NE");
            list.Add("Nigeria", "NG");
            list.Add("Niue", "NU");
            list.Add("Norfolk Island", "NF");
            list.Add("Northern Mariana Islands", "MP");
            list.Add("Norway", "NO");
            list.Add("Oman", "OM");
            list.Add("Pakistan", "PK");
            list.Add("Palau", "PW");
            list.Add("Palestinian Territory", "PS");
            list.Add("Panama", "PA");
            list.Add("Papua New Guinea", "PG");
            list.Add("Paraguay", "PY");
            list.Add("Peru", "PE");
            list.Add("Philippines", "PH");
            list.Add("Pitcairn", "PN");
            list.Add("Poland", "PL");
            list.Add("Portugal", "PT");
            list.Add("Puerto Rico", "PR");
            list.Add("Qatar", "QA");
            list.Add("Réunion", "RE");
            list.Add("Romania", "RO");
            list.Add("Russian Federation", "RU");
            list.Add("Rwanda", "RW");
            list.Add("Saint Barthélemy", "BL");
            list.Add("Saint Helena", "SH");
            list.Add("Saint Kitts and Nevis", "KN");
            list.Add("Saint Lucia", "LC");
            list.Add("Saint Martin (French part)", "MF");
            list.Add("Saint Pierre and Miquelon", "PM");
            list.Add("Saint Vincent and the Grenadines", "VC");
            list.Add("Samoa", "WS");
            list.Add("San Marino", "SM");
            list.Add("Sao Tome and Principe", "ST");
            // SA is also one of the state codes in AddressHelper, and GetCountryName("SA") returns
            // "Saudi Arabia", not a state name.
            list.Add("Saudi Arabia", "SA");
            list.Add("Senegal", "SN");
            list.Add("Serbia", "RS");
            list.Add("Seychelles", "SC");
            list.Add("Sierra Leone", "SL");
            list.Add("Singapore", "SG");
            list.Add("Slovakia", "SK");
            list.Add("Slovenia", "SI");
            list.Add("Solomon Islands", "SB");
            list.Add("Somalia", "SO");
            list.Add("South Africa", "ZA");
            list.Add("South Georgia and the South Sandwich Islands", "GS");
            list.Add("Spain", "ES");
            list.Add("Sri Lanka", "LK");
            list.Add("Sudan", "SD");
            list.Add("Suriname", "SR");
            list.Add("Svalbard and Jan Mayen", "SJ");
            list.Add("Swaziland", "SZ");
            list.Add("Sweden", "SE");
            list.Add("Switzerland", "CH");
            list.Add("Syrian Arab Republic", "SY");
            list.Add("Taiwan", "TW");
            list.Add("Tajikistan", "TJ");
            list.Add("Tanzania", "TZ");
            list.Add("Thailand", "TH");
            list.Add("Timor-Leste", "TL");
            list.Add("Togo", "TG");
            list.Add("Tokelau", "TK");
            list.Add("Tonga", "TO");
            list.Add("Trinidad and Tobago", "TT");
            list.Add("Tunisia", "TN");
            list.Add("Turkey", "TR");
            list.Add("Turkmenistan", "TM");
            list.Add("Turks and Caicos Islands", "TC");
            list.Add("Tuvalu", "TV");
            list.Add("Uganda", "UG");
            list.Add("Ukraine", "UA");
            list.Add("United Arab Emirates", "AE");
            // The United Kingdom is listed under GB, and no entry uses "UK", so
            // GetCountryName("UK") returns "UK".
            list.Add("United Kingdom", "GB");
            list.Add("United States", "US");
            list.Add("United States Minor Outlying Islands", "UM");
            list.Add("Uruguay", "UY");
            list.Add("Uzbekistan", "UZ");
            list.Add("Vanuatu", "VU");
            list.Add("Venezuela", "VE");
            list.Add("Viet Nam", "VN");
            // VG and VI both resolve to the same text "Virgin Islands".
            list.Add("Virgin Islands", "VG");
            list.Add("Virgin Islands", "VI");
            list.Add("Wallis and Futuna", "WF");
            list.Add("Western Sahara", "EH");
            list.Add("Yemen", "YE");
            list.Add("Zambia", "ZM");
            list.Add("Zimbabwe", "ZW");
            return list;
        }

        /// <summary>
        /// A null countryCode makes TryGetValue throw ArgumentNullException. Unknown or wrong-case
        /// codes are returned unchanged instead of raising an error, so a caller can tell a miss
        /// only by comparing the result with its input.
        /// </summary>
        public static string GetCountryName(string countryCode)
        {
            // The lock covers both filling and reading. No thread reads the dictionary while
            // another is still adding to it, and two first calls cannot both build it.
            lock (s_dictionary)
            {
                // Count is zero only before the first fill, because GetList always adds at least
                // the blank pair, so the cache is built once.
                if (s_dictionary.Count == 0)
                {
                    var list = GetList();
                    // Each item's Value is turned into the key with ToString. The indexer
                    // overwrites a repeated key instead of throwing, so a code listed twice would
                    // keep its later name.
                    foreach (var item in list)
                        s_dictionary[item.Value.ToString()] = item.Display;
                }

                string countryName;
                if (s_dictionary.TryGetValue(countryCode, out countryName))
                    return countryName;
            }

            // When no entry matches, the input code itself serves as the display name.
            return countryCode;
        }
    }
}

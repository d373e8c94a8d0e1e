/*
 * Immutable phone number split into description, country code, area code, number and extension. On
 * each read, Display hands the four number parts to PhoneNumberBase.GetDisplay for formatting, and
 * DescriptionAndDisplay puts the description and one space in front.
 */
namespace RalnoVel.TelriRex.Business
{
    class PhoneNumberData
    {
        public string Description { get; private set; }
        public string CountryCode { get; private set; }
        public string AreaCode { get; private set; }
        public string Number { get; private set; }
        public string Extension { get; private set; }

        public string Display { get { return PhoneNumberBase.GetDisplay(CountryCode, AreaCode, Number, Extension); } }
        public string DescriptionAndDisplay { get { return Description + " " + Display; } }

        public PhoneNumberData(string description, string countryCode, string areaCode, string number, string extension)
        {
            Description = description;
            CountryCode = countryCode;
            AreaCode = areaCode;
            Number = number;
            Extension = extension;
        }
    }
}

using Dravidor.Business;
using Dravidor.Business.Csla;
using Csla;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// This is a stand-alone class containing phone number content typically
    /// that is intended to be marshal by value either to the parent service layer
    /// or some other non-CSLA layer.
    /// </summary>
    /// <remarks>
    /// Classes of this type are typically associated with reports or data interchange
    /// formats, e.g. CSV, MS Excel, etc.
    /// </remarks>
    public class PhoneNumberDto
    {
        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value>The Description.</value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the CountryCode.
        /// </summary>
        /// <value>The CountryCode.</value>
        public string CountryCode { get; set; }

        /// <summary>
        /// Gets or sets the AreaCode.
        /// </summary>
        /// <value>The AreaCode.</value>
        public string AreaCode { get; set; }

        /// <summary>
        /// Gets or sets the Number.
        /// </summary>
        /// <value>The Number.</value>
        public string Number { get; set; }

        /// <summary>
        /// Gets or sets the Extension.
        /// </summary>
        /// <value>The Extension.</value>
        public string Extension { get; set; }

        /// <summary>
        /// Gets the Display.
        /// </summary>
        /// <value>The Display.</value>
        public string Display 
        {
            // The parts must not be null, because GetDisplay trims each one.
            get { return PhoneNumberBase.GetDisplay(CountryCode, AreaCode, Number, Extension); }
        }

        /// <summary>
        /// Gets the title and display phone number
        /// </summary>
        public string DescriptionAndDisplay
        {
            // There is always a space between the two, even when Description is empty or null.
            get { return Description + " " + Display; }
        }
        #region Constructors
        /// <summary>
        /// This single constructor is mandatory for deserialisation
        /// </summary>
        public PhoneNumberDto(string description, string countryCode, string areaCode, string number, string extension)
        {
            Description = description;
            CountryCode = countryCode;
            AreaCode = areaCode;
            Number = number;
            Extension = extension;
        }
        #endregion
    }
}

using Dravidor.Business;
using Dravidor.Business.Csla;
using Csla;
using System;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// This is a stand-alone class containing exploded phone number object
    /// content that is intended to be marshal by value either to the parent service layer
    /// or some other non-CSLA layer.
    /// </summary>
    /// <remarks>
    /// Classes of this type are typically associated with reports or data interchange
    /// formats, e.g. CSV, MS Excel, etc.
    /// </remarks>
    public class PhoneNumberInfoDto
    {
        /// <summary>
        /// Gets and sets the phone number Id.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value>The Description.</value>
        public string Description { get; set; }

        /// <summary>
        /// A placeholder entry with an empty Guid id and the localized "not used" text; each call
        /// returns a new instance.
        /// </summary>
        public static PhoneNumberInfoDto NotUsed
        {
            get
            {
                var phoneNumberInfoDto = new PhoneNumberInfoDto { Description = StringsBiz.NotUsedBrackets };
                return phoneNumberInfoDto;
            }
        }
    }
}

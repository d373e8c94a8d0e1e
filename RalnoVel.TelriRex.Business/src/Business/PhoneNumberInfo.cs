using Dravidor.Business;
using Dravidor.Business.Csla;
using Csla;
using System;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// A read-only item that holds just the id and description of a phone number, for lists and
    /// pickers.
    /// </summary>
    [Serializable]
    public class PhoneNumberInfo : ReadOnlyBaseHasId<PhoneNumberInfo>
    {

        #region Business Properties

        /// <summary>
        /// Gets the Description.
        /// </summary>
        /// <value>The Description.</value>
        public String Description { get; private set; }

        #endregion

        #region Data Access & Factory Methods

        private void Child_Fetch(PhoneNumberInfoDto dto)
        {
            // Both values are copied from the dto with no checks.
            Id = dto.Id;
            Description = dto.Description;
        }
        #endregion

        #region Common
        #region FriendlyName

        /// <summary>
        /// Supplies the friendly name of the object in the singular form, e.g. Industry
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.PhoneNumber; }
        }

        /// <summary>
        /// Supplies the friendly name of the object in the plural form, e.g. Industries
        /// </summary>
        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.PhoneNumbers; }
        }
        #endregion
        #endregion
    }
}

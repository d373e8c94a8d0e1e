/*
 * A read-only view of a company email address, filled from a CompanyEmailAddressInfoDto by the
 * child data portal.
 */
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;


namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class CompanyEmailAddressInfo : SelectableReadOnlyBase<CompanyEmailAddressInfo>, IEmailAddressInfo
    {
        public Guid CompanyId { get; private set;}

        public string CompanyName { get; private set;}

        public string Description { get; private set; }

        public string Email { get; private set; }

        /// <summary>
        /// Shows the owning company's name rather than the address, so lists of addresses read by
        /// company.
        /// </summary>
        public string DisplayName
        {
            get { return CompanyName; }
        }

        /// <summary>
        /// Runs through DataPortal.FetchChild with one dto, and copies each field across unchanged.
        /// </summary>
        private void Child_Fetch(CompanyEmailAddressInfoDto dto)
        {
            Id = dto.Id;
            CompanyId = dto.CompanyId;
            CompanyName = dto.CompanyName;
            Description = dto.Description;
            Email = dto.Email;
        }
        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.EmailAddress; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.EmailAddresses; }
        }
    }
}

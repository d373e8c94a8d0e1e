/*
 * Read-only summary of one e-mail address, filled by one of two data-portal fetch overloads. One
 * overload takes the EF EmailAddress entity and the other takes any IEmailAddress, and both copy
 * the same five values. Only Description and Email are registered as PropertyInfo metadata with
 * display names. Id, IsWebPortalAccount and SortOrder are plain properties.
 */
using Csla;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.DalEf;
using System;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// One email address of a company or contact, as shown in their summaries.
    /// </summary>
    [Serializable]
    public class EmailAddressSummary : CoreReadOnlyBase<EmailAddressSummary>
    {
        public Guid Id { get; private set; }

        /// <summary>
        /// The registration supplies the display name only; the value itself lives in the
        /// auto-property below, not in a managed CSLA field.
        /// </summary>
        public static readonly PropertyInfo<string> DescriptionProperty =
            RP<string>(p => p.Description, Dravidor.Business.StringsBiz.Description);
        public string Description { get; private set; }

        public static readonly PropertyInfo<string> EmailProperty =
            RP<string>(p => p.Email, Dravidor.Business.StringsBiz.EmailAddress);
        public string Email { get; private set; }

        public bool IsWebPortalAccount { get; private set; }

        public int SortOrder { get; private set; }

        #region Data Access

        /// <summary>
        /// RunLocal makes the data portal run this fetch in the calling process instead of on an
        /// application server, which fits a method that only copies values from an object already
        /// in hand.
        /// </summary>
        [RunLocal]
        private void DataPortal_Fetch(EmailAddress data)
        {
            Id = data.Id;
            Description = data.Description;
            Email = data.Email;
            IsWebPortalAccount = data.IsWebPortalAccount;
            SortOrder = data.SortOrder;
        }

        /// <summary>
        /// Same copy as the entity overload, so a caller holding any IEmailAddress implementation
        /// can build the summary without an EF entity.
        /// </summary>
        [RunLocal]
        private void DataPortal_Fetch(IEmailAddress emailAddress)
        {
            Id = emailAddress.Id;
            Description = emailAddress.Description;
            Email = emailAddress.Email;
            IsWebPortalAccount = emailAddress.IsWebPortalAccount;
            SortOrder = emailAddress.SortOrder;
        }

        #endregion

        #region Properties & Methods

        protected override string FriendlyNameSingular
        {
            get { return Dravidor.Business.StringsBiz.EmailAddress; }
        }

        protected override string FriendlyNamePlural
        {
            get { return Dravidor.Business.StringsBiz.EmailAddresses; }
        }

        #endregion
    }
}

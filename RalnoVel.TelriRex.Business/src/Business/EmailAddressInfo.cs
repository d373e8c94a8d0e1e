/*
 * Read-only list item that joins one email address with its company and contact. Either the public
 * constructor fills it or CSLA child fetch does, from an EmailAddressInfoDto. Both paths normalise
 * the strings before anything is derived from them. Both then build CompanySort from the company
 * name, the display name and the email, in that order. DisplayName and FirstNameSurname are
 * computed on each read from Surname and FirstName through static helpers on ContactBase<Contact>.
 */
using Csla;
using Csla.Data;
using DalEf = RalnoVel.TelriRex.DalEf;
using System;
using Csla.Serialization;
using Dravidor.Business.Csla;
using Dravidor.Business;
using Csla.Data.EntityFrameworkCore;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class EmailAddressInfo : SelectableReadOnlyBase<EmailAddressInfo>, IEmailAddressInfo
    {
        public static readonly PropertyInfo<MultiValueSortItem> CompanySortProperty = RP<MultiValueSortItem>(p => p.CompanySort, Dravidor.Business.StringsBiz.Company);
        public static readonly PropertyInfo<string> DisplayNameProperty = RP<string>(p => p.DisplayName, Dravidor.Business.StringsBiz.Name);
        public static readonly PropertyInfo<string> EmailProperty = RP<string>(p => p.Email, Dravidor.Business.StringsBiz.Email);
        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, Dravidor.Business.StringsBiz.Description);
        public static readonly PropertyInfo<bool> IsWebPortalAccountProperty = RP<bool>(p => p.IsWebPortalAccount, StringsCtb.WebPortalAccount);

        #region Properties

        public Guid CompanyId { get; private set; }

        public string CompanyName { get; private set; }

        public MultiValueSortItem CompanySort { get; private set; }

        public Guid ContactId { get; private set; }

        public string Surname { get; private set; }

        public string FirstName { get; private set; }

        public string Email { get; private set; }

        public string Description { get; private set; }

        public bool IsWebPortalAccount { get; private set; }

        /// <summary>
        /// DisplayName is just SurnameFirstName, so changing that format changes the list display
        /// and the middle value of CompanySort alike.
        /// </summary>
        public string DisplayName
        {
            get { return this.SurnameFirstName; }
        }

        public string SurnameFirstName
        {
            get { return ContactBase<Contact>.FormatSurnameFirstName(this.Surname, this.FirstName); }
        }

        public string FirstNameSurname
        {
            get { return ContactBase<Contact>.FormatFirstNameSurname(this.FirstName, this.Surname); }
        }

        #endregion

        #region Data Access

        public EmailAddressInfo() { }

        /// <summary>
        /// Built in memory from a row that already joins the address with its company and contact
        /// (DalEfRecipientEmail); null strings become empty as in Child_Fetch.
        /// </summary>
        public EmailAddressInfo(Guid companyId, string companyName, Guid contactId, string surname, string firstName,
            Guid emailAddressId, string description, string email, bool isWebPortalAccount)
        {
            this.CompanyId = companyId;
            this.CompanyName = companyName ?? string.Empty;
            this.ContactId = contactId;
            this.Surname = surname ?? string.Empty;
            this.FirstName = firstName ?? string.Empty;
            this.Id = emailAddressId;
            this.Description = description ?? string.Empty;
            this.Email = email ?? string.Empty;
            this.IsWebPortalAccount = isWebPortalAccount;
            // Must come last: DisplayName reads Surname and FirstName, so building the sort key
            // before they are set would not reflect them.
            this.CompanySort = new MultiValueSortItem(this.CompanyName, this.DisplayName, this.Email);
        }

        private void Child_Fetch(EmailAddressInfoDto dto)
        {
            // Normalises the dto in place, so the caller's dto also has its strings reassigned
            // after this call.
            dto.SetNullStringsToEmpty();

            this.CompanyId = dto.CompanyId;
            this.CompanyName = dto.CompanyName;
            this.ContactId = dto.ContactId;
            this.Surname = dto.Surname;
            this.FirstName = dto.FirstName;
            this.Id = dto.EmailAddressId;
            this.Description = dto.Description;
            this.Email = dto.Email;
            this.IsWebPortalAccount = dto.IsWebPortalAccount;

            // Uses the same key and order as the constructor, so items from either path compare on
            // equal terms.
            this.CompanySort = new MultiValueSortItem(this.CompanyName, this.DisplayName, this.Email);
        }

        #endregion

        /// <summary>
        /// Returns the shared singular and plural resource strings for email addresses to the base
        /// class.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return Dravidor.Business.StringsBiz.EmailAddress; }
        }

        protected override string FriendlyNamePlural
        {
            get { return Dravidor.Business.StringsBiz.EmailAddresses; }
        }
    }
}

/*
 * Read-only, selectable view of one contact e-mail address. ContactEmailAddressList creates it
 * through the data portal, and Child_Fetch copies a ContactEmailAddressInfoDto into it. Its Id is
 * the e-mail address id, not the link row id. The display properties build the contact's name
 * through the ContactBase<Contact> formatting helpers.
 */
using System;
using Csla;
using Csla.Serialization;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class ContactEmailAddressInfo : SelectableReadOnlyBase<ContactEmailAddressInfo>, IEmailAddressInfo
    {
        #region Properties

        public Guid ContactId { get; private set; }

        public string Surname { get; private set; }

        public string FirstName { get; private set; }

        public string Description { get; private set; }

        public string Email { get; private set; }

        #endregion

        #region Common

        /// <summary>
        /// The name used for display is always the surname-first form.
        /// </summary>
        public string DisplayName
        {
            get { return SurnameFirstName; }
        }

        public string SurnameFirstName
        {
            get
            {
                return ContactBase<Contact>.FormatSurnameFirstName(Surname, FirstName);
            }
        }

        public string FirstNameSurname
        {
            get
            {
                return ContactBase<Contact>.FormatFirstNameSurname(FirstName, Surname);
            }
        }

        #endregion

        #region Data Access
        
        /// <summary>
        /// Id belongs to the base class and is set here along with the other fields. Nothing else
        /// assigns these properties after the fetch.
        /// </summary>
        private void Child_Fetch(ContactEmailAddressInfoDto dto)
        {
            Id = dto.Id;
            ContactId = dto.ContactId;
            Surname = dto.Surname;
            FirstName = dto.FirstName;
            Description = dto.Description;
            Email = dto.Email;
        }

        #endregion

        #region Common


        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.EmailAddress; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.EmailAddresses; }
        }

        #endregion
    }
}

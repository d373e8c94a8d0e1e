/*
 * Read-only list of one contact's e-mail addresses. GetList passes the contact id through the data
 * portal to DataPortal_Fetch. That method projects each link row, together with its e-mail address
 * and contact, into a DTO, ordered by description and then by e-mail, and fetches one info child
 * per DTO. GetEmailAddressInfo finds an entry by e-mail address id with a linear search and
 * returns null when none matches.
 */
using System;
using System.Linq;
using Csla;
using Csla.Serialization;
using System.Data.SqlClient;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class ContactEmailAddressList : SelectableReadOnlyListBase<ContactEmailAddressList, ContactEmailAddressInfo>
    {
        #region Business Methods

        public ContactEmailAddressInfo GetEmailAddressInfo(Guid emailAddressId)
        {
            foreach (var emailAddress in this)
                if (emailAddress.Id == emailAddressId)
                    return emailAddress;
            return null;
        }

        #endregion

        #region Factory Methods

        public static ContactEmailAddressList GetList(Guid contactId)
        {
            return DataPortal.Fetch<ContactEmailAddressList>(contactId);
        }

        #endregion

        #region Data Access

        private void DataPortal_Fetch(Guid contactId)
        {
            // Stops a change notification for each Add. Events are turned back on once the list is
            // complete.
            RaiseListChangedEvents = false;
            using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // The info object's Id is the e-mail address id, as in CompanyEmailAddressList.
                var query = from x in ctx.ContactEmailAddresses
                            where x.ContactId == contactId
                            let e = x.EmailAddress
                            orderby e.Description, e.Email
                            select new ContactEmailAddressInfoDto
                            {
                                Id = x.EmailAddressId,
                                ContactId = x.ContactId,
                                Surname = x.Contact.Surname,
                                FirstName = x.Contact.FirstName,
                                Description = e.Description,
                                Email = e.Email
                            };
                // Add is refused while the list is read-only, so the flag is lifted only while the
                // children are being added.
                IsReadOnly = false;
                // ToArray runs the whole query first, so the results are read in full before any
                // child fetch runs.
                foreach (var dto in query.ToArray())
                    Add(DataPortal.FetchChild<ContactEmailAddressInfo>(dto));
                IsReadOnly = true;
            }
            RaiseListChangedEvents = true;
        }

        #endregion

    }
}

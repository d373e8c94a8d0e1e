/*
 * Child business object for one e-mail address that belongs to a contact, built on
 * EmailAddressBase, which holds the address fields and writes them to the database.
 * NewContactEmailAddress creates an empty one and GetContactEmailAddress loads one from a
 * data-layer ContactEmailAddress link row; the data portal then runs Child_Create or Child_Fetch.
 * On save, Child_Insert inserts the base address details first. It then adds a link row that pairs
 * the contact with this object's Id and saves the context. Child_Update only updates the base
 * address details.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Serialization;
using Csla.Data.EntityFrameworkCore;
using Csla.Core;
using Dravidor.Business;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class ContactEmailAddress : EmailAddressBase<ContactEmailAddress>, IEmailAddress
    {
        /// <summary>
        /// Id of the owning contact. Child_Fetch sets it from the link row and Child_Insert sets it
        /// from the parent contact. Child_Create and Child_Update leave it unchanged.
        /// </summary>
        private Guid m_contactId;

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // Rules which apply to all instances of the class go here...
        }

        #endregion

        #region Factory Methods

        internal static ContactEmailAddress NewContactEmailAddress()
        {
            return DataPortal.CreateChild<ContactEmailAddress>();
        }

        internal static ContactEmailAddress GetContactEmailAddress(RalnoVel.TelriRex.DalEf.ContactEmailAddress data)
        {
            return DataPortal.FetchChild<ContactEmailAddress>(data);
        }

        /// <summary>
        /// Runs on the client without going through a server. After the base initialises the
        /// fields, the rules are checked at once, so a new object shows any broken rules before the
        /// user edits it.
        /// </summary>
        [RunLocal]
        protected override void Child_Create()
        {
            base.Create();
            BusinessRules.CheckRules();
        }

        /// <summary>
        /// Reads the address fields through the row's EmailAddress navigation, so the caller must
        /// have loaded that related entity.
        /// </summary>
        private void Child_Fetch(RalnoVel.TelriRex.DalEf.ContactEmailAddress data)
        {
            m_contactId = data.ContactId;
            base.Fetch(data.EmailAddress);
        }

        private void Child_Insert(IContactBase contact)
        {
            m_contactId = contact.Id;
            // Uses the shared context manager, so a parent save that already opened a context with
            // this connection string works in the same context.
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                EfDbContext dbContext = ctx.DbContext;

                // Insert email address details
                base.Insert(dbContext);

                // Insert contact email address detail
                RalnoVel.TelriRex.DalEf.ContactEmailAddress data = new RalnoVel.TelriRex.DalEf.ContactEmailAddress();
                // EmailAddressId takes the Id as it stands after base.Insert, so the link row
                // points at the address row that was just added.
                data.ContactId = m_contactId;
                data.EmailAddressId = Id;
                dbContext.ContactEmailAddresses.Add(data);

                // Save all changes
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Only the address details change here. The link row stays as it is, because the contact
        /// and the address id of an existing entry are fixed.
        /// </summary>
        private void Child_Update(IContactBase contact)
        {
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                EfDbContext dbContext = ctx.DbContext;

                // Update email address details
                base.Update(dbContext);

                // Not possible to change contact or email address - no records to update here
            }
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

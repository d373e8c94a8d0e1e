/*
 * Persists one phone number that belongs to a contact as a CSLA child object. The field state and
 * the PhoneNumber row handling come from PhoneNumberBase, while this class remembers the contact's
 * id and adds the ContactPhoneNumber link row. Items are made by NewContactPhoneNumber or loaded
 * by GetContactPhoneNumber, and the data portal then drives Child_Create, Child_Fetch,
 * Child_Insert and Child_Update. The parent is any IContactBase, so every kind of contact shares
 * this one link table.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Csla;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Csla.Data.EntityFrameworkCore;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class ContactPhoneNumber : PhoneNumberBase<ContactPhoneNumber>
    {
        #region Business Rules
        /// <summary>
        /// Owning contact's id. It is read from the link row on fetch, taken from the parent on
        /// insert, and stored as the link row's ContactId.
        /// </summary>
        Guid m_contactId;

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }
        #endregion
        #region Factory Methods
        internal static ContactPhoneNumber NewContactPhoneNumber()
        {
            return DataPortal.CreateChild<ContactPhoneNumber>();
        }

        internal static ContactPhoneNumber GetContactPhoneNumber(DalEf.ContactPhoneNumber data)
        {
            return DataPortal.FetchChild<ContactPhoneNumber>(data);
        }
        #endregion
        #region Data Access & Factory Methods
        /// <summary>
        /// Runs without a data portal round trip. The new Guid from Create is assigned before
        /// CheckRules, so broken rules on a blank number are visible at once.
        /// </summary>
        [RunLocal]
        protected override void Child_Create()
        {
            Create();
            BusinessRules.CheckRules();
        }
        void Child_Fetch(DalEf.ContactPhoneNumber data)
        {
            m_contactId = data.ContactId;
            Fetch(data.PhoneNumber);
        }

        /// <summary>
        /// Inserts a new object.
        /// </summary>
        /// <param name="contact">The parent object.</param>
        void Child_Insert(IContactBase contact)
        {
            m_contactId = contact.Id;
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var db = ctx.DbContext;
                // The PhoneNumber row has to exist first, since the link row added next stores its
                // Id as PhoneNumberId.
                Insert(db);
                DalEf.ContactPhoneNumber e = new DalEf.ContactPhoneNumber();
                e.ContactId = m_contactId;
                e.PhoneNumberId = Id;
                db.ContactPhoneNumbers.Add(e);
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the object.
        /// </summary>
        /// <param name="contact">The parent object.</param>
        void Child_Update(IContactBase contact)
        {
            // Updates only the PhoneNumber row; the contact link row is not touched again after
            // insert.
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                Update(ctx.DbContext);
            }
        }
        #endregion
    }
}

/*
 * Represents one link between a contact and a company, holding both ids and the company name for
 * display. It is built either from an ICompanyName, which sets only the company id and name, or
 * from a fetched ContactCompanyData row. The contact id is filled in at insert time from the
 * parent contact. Inserting writes a CompanyContact row through the Entity Framework context, and
 * deleting removes that row by the company and contact id pair.
 */
using System;
using System.ComponentModel;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

using Csla.Data.EntityFrameworkCore;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class ContactCompany : CtBusinessBase<ContactCompany>
    {
        public static readonly PropertyInfo<string> NameProperty = RP<string>( p => p.Name,
                                                                               StringsBiz.Name );

        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.Company; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Companies; }
        }

        /// <summary>
        /// Together with m_companyId this forms the link's key, and both properties are marked as
        /// primary-key fields for data binding.
        /// </summary>
        private Guid m_contactId;
        private Guid m_companyId;
        [DataObjectField( true, true )]
        public Guid ContactId
        {
            get { return m_contactId; }
        }

        [DataObjectField( true, true )]
        public Guid CompanyId
        {
            get { return m_companyId; }
        }

        public string Name { get; private set; }

        #region Overrides

        public override string ToString()
        {
            return Name;
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #endregion

        internal static ContactCompany NewContactCompany( ICompanyName companyInfo )
        {
            return DataPortal.CreateChild<ContactCompany>( companyInfo );
        }

        internal static ContactCompany GetContactCompany( ContactCompanyData data )
        {
            return DataPortal.FetchChild<ContactCompany>( data );
        }

        /// <summary>
        /// RunLocal keeps creation on the calling side without a data portal trip, because it only
        /// copies values from companyInfo.
        /// </summary>
        [RunLocal]
        private void Child_Create( ICompanyName companyInfo )
        {
            m_companyId = companyInfo.Id;
            Name = companyInfo.Name;
        }

        private void Child_Fetch( ContactCompanyData data )
        {
            m_contactId = data.ContactId;
            m_companyId = data.CompanyId;
            Name = data.Name;
        }

        private void Child_Insert( IContactBase contact )
        {
            // Taken from the parent passed in at insert time, because Child_Create leaves the
            // contact id empty.
            m_contactId = contact.Id;

            using( DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext> dbContextManager = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString) )
            {
                RalnoVel.TelriRex.DalEf.CompanyContact cc = new RalnoVel.TelriRex.DalEf.CompanyContact();
                cc.ContactId = this.m_contactId;
                cc.CompanyId = this.m_companyId;

                dbContextManager.DbContext.CompanyContacts.Add(cc);
                // Each insert commits with its own SaveChanges call.
                dbContextManager.DbContext.SaveChanges();
            }
        }

        private void Child_DeleteSelf()
        {
            using( DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext> dbContextManager = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString) )
            {
                RalnoVel.TelriRex.DalEf.EfDbContext ctx = dbContextManager.DbContext;

                // The delete is keyed on the id pair, not on any entity tracked by the context.
                ctx.CompanyContactDelete(this.m_companyId, this.m_contactId);
            }
        }
    }
}

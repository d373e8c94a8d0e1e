/*
 * A CSLA child object for one email address tied to a company. Its factory methods go through the
 * child data portal, which runs Child_Create or Child_Fetch. Child_Insert and Child_Update take
 * the parent Company and write through an Entity Framework context. m_companyId is set either from
 * the stored link row on fetch or from the parent company on insert, and insert writes the link
 * row with that value.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using System;


namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class CompanyEmailAddress : EmailAddressBase<CompanyEmailAddress>, IEmailAddress
    {
        #region Factory Methods

        internal static CompanyEmailAddress NewCompanyEmailAddress()
        {
            return DataPortal.CreateChild<CompanyEmailAddress>();
        }

        internal static CompanyEmailAddress GetCompanyEmailAddress(DalEf.CompanyEmailAddress data)
        {
            return DataPortal.FetchChild<CompanyEmailAddress>(data);
        }

        #endregion Factory Methods

        #region Data Access

        #region Business Logic

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        [RunLocal]
        protected override void Child_Create()
        {
            // Rules are checked after the base fills in the new object's defaults, so a fresh
            // address reports broken rules straight away.
            base.Create();
            BusinessRules.CheckRules();
        }

        private void Child_Fetch(DalEf.CompanyEmailAddress data)
        {
            m_companyId = data.CompanyId;
            base.Fetch(data.EmailAddress);
        }

        private void Child_Insert(Company company)
        {
            m_companyId = company.Id;

            // DbContextManager hands out a context keyed by connection string, so nested calls
            // with the same string share one context and its changes.
            using (var tx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                EfDbContext ctx = tx.DbContext;

                // The address is inserted before the link row is built, because the link row takes
                // its EmailAddressId from this.Id.
                Insert(ctx);

                DalEf.CompanyEmailAddress address = new DalEf.CompanyEmailAddress();
                address.CompanyId = m_companyId;
                address.EmailAddressId = this.Id;
                ctx.CompanyEmailAddresses.Add(address);

                // Saves the pending changes in the shared context, including the new link row.
                ctx.SaveChanges();
            }
        }

        private void Child_Update(Company company)
        {
            using (var tx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                EfDbContext ctx = tx.DbContext;
                // Only the email address itself is updated; the company link row written at insert
                // is left as it is.
                Update(ctx);
            }
        }

        private Guid m_companyId;
        #endregion Business Logic

        #endregion Data Access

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

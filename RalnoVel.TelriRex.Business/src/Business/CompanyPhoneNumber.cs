/*
 * Persists one phone number that belongs to a company as a CSLA child object. The shared phone
 * fields and their save logic come from PhoneNumberBase, while this class keeps the owning
 * company's id and writes the CompanyPhoneNumber link row. The parent collection creates items
 * through NewCompanyPhoneNumber or loads them through GetCompanyPhoneNumber, and the data portal
 * then calls Child_Create, Child_Fetch, Child_Insert or Child_Update. On insert, the PhoneNumber
 * row is added and saved before the link row that points to it, and both use the same context.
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
    public class CompanyPhoneNumber : PhoneNumberBase<CompanyPhoneNumber>
    {
        #region Business Rules
        /// <summary>
        /// Id of the owning company. It is filled from the link row on fetch and from the parent on
        /// insert, and it is written as the link row's CompanyId.
        /// </summary>
        Guid m_companyId;

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }
        #endregion
        #region Factory Methods
        internal static CompanyPhoneNumber NewCompanyPhoneNumber()
        {
            return DataPortal.CreateChild<CompanyPhoneNumber>();
        }

        internal static CompanyPhoneNumber GetCompanyPhoneNumber(DalEf.CompanyPhoneNumber data)
        {
            return DataPortal.FetchChild<CompanyPhoneNumber>(data);
        }
        #endregion
        #region Data Access & Factory Methods
        /// <summary>
        /// Runs locally. Create assigns a fresh Guid before the rules are checked, so a new, blank
        /// number shows its broken rules straight away.
        /// </summary>
        [RunLocal]
        protected override void Child_Create()
        {
            Create();
            BusinessRules.CheckRules();
        }
        void Child_Fetch(DalEf.CompanyPhoneNumber data)
        {
            m_companyId = data.CompanyId;
            Fetch(data.PhoneNumber);
        }

        /// <summary>
        /// Inserts a new object.
        /// </summary>
        /// <param name="company">The parent object.</param>
        void Child_Insert(Company company)
        {
            m_companyId = company.Id;
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var db = ctx.DbContext;
                // The phone row is saved first because the link row below stores this object's Id
                // as its PhoneNumberId.
                Insert(db);
                DalEf.CompanyPhoneNumber e = new DalEf.CompanyPhoneNumber();
                e.CompanyId = m_companyId;
                e.PhoneNumberId = Id;
                db.CompanyPhoneNumbers.Add(e);
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the object.
        /// </summary>
        /// <param name="company">The parent object.</param>
        void Child_Update(Company company)
        {
            // Only the PhoneNumber row is rewritten; the company link row stays as it was
            // inserted.
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                Update(ctx.DbContext);
            }
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Emails edited together in the multiple emails editor: those with the given ids, of one
    /// email box (EmailBoxId) or, from a search, of several (EmailBoxId empty).
    /// </summary>
    [Serializable]
    public class Emails : CoreBusinessListBase<Emails, Email>
    {
        public Guid EmailBoxId { get; private set; }

        #region Factory Methods

        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public Guid EmailBoxId { get; private set; }
            public Guid[] Ids { get; private set; }

            public Criteria(IEmailBox emailBox, Guid[] ids)
            {
                EmailBoxId = emailBox == null ? Guid.Empty : emailBox.Id;
                Ids = ids ?? new Guid[0];
            }
        }

        public static Emails GetEmails(IEmailBox emailBox, Guid[] ids)
        {
            return DataPortal.Fetch<Emails>(new Criteria(emailBox, ids));
        }

        public static async Task<Emails> GetEmailsAsync(IEmailBox emailBox, Guid[] ids)
        {
            return await DataPortal.FetchAsync<Emails>(new Criteria(emailBox, ids));
        }

        #endregion

        #region Data Access

        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;
            EmailBoxId = criteria.EmailBoxId;
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                foreach (var id in criteria.Ids)
                    Add(Email.GetEmail(Email.GetEmailDto(dbContextManager.DbContext, id)));
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// The changed emails are written in one batch; their new LastChanged values are read
        /// back so that a later save of this list is not taken for a concurrent change.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            var emailIds = new List<Guid>();
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = dbContextManager.DbContext;
                Child_Update(emailIds);
                ctx.BatchProcessor.SaveChanges();

                foreach (var ids in GuidArraySplitter.SplitIfGT2000(emailIds.ToArray()))
                {
                    var lastChanged = ctx.Emails.Where(e => ids.Contains(e.Id)).Select(e => new { e.Id, e.LastChanged }).ToDictionary(e => e.Id, e => e.LastChanged);
                    foreach (var email in this)
                        if (lastChanged.TryGetValue(email.Id, out DateTime value))
                            email.LoadLastChanged(value);
                }
            }
        }

        #endregion
    }
}

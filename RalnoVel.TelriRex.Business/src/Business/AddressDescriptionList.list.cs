/*
 * Loads the descriptions of the addresses linked to one company through the CSLA data portal.
 * GetList wraps the company id and a flag in a private Criteria object. DataPortal_Fetch then
 * queries CompanyAddresses for that company and adds one child per address, optionally after a
 * not-used entry keyed by Guid.Empty.
 */
using Csla;
using Csla.Data;
using System;
using System.Linq;
using Csla.Serialization;
using RalnoVel.TelriRex.DalEf;
using System.Data.SqlClient;
using Dravidor.Business;
using Dravidor.CslaExtensions;
using Dravidor.Data.Ef;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
	public partial class AddressDescriptionList
	{
        #region Business logic

        /// <summary>
        /// Marked serializable so it can travel through the data portal to DataPortal_Fetch.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public Guid Id { get; private set; }
            public bool IncludeNotUsed { get; private set; }
            public Criteria(Guid id, bool includeNotUsed)
            {
                Id = id;
                IncludeNotUsed = includeNotUsed;
            }
        }

        public static AddressDescriptionList GetList(Guid id)
        {
            // By default the not-used placeholder is left out.
            return GetList(id, false);
        }

        public static AddressDescriptionList GetList(Guid id, bool includeNotUsed)
        {
            return DataPortal.Fetch<AddressDescriptionList>(new Criteria(id, includeNotUsed));
        }

        #endregion

        #region DataPortal

        private void DataPortal_Fetch(Criteria criteria)
        {
            // List-changed events are switched off and IsReadOnly is cleared so that Add is
            // allowed while the list is filled. Both are restored afterwards.
            RaiseListChangedEvents = false;

            using (EfDbContext db = new EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
            {
                // The query is deferred and only runs against the database when the foreach below
                // enumerates it.
                var data = (from a in db.CompanyAddresses
                            where a.CompanyId == criteria.Id
                            select new
                            {
                                AddressId = a.AddressId,
                                Description = a.Address.Description,
                            });

                IsReadOnly = false;

                if (criteria.IncludeNotUsed)
                {
                    // The placeholder is added first, so it heads the list with Guid.Empty as its
                    // id.
                    var key = DataPortal.FetchChild<AddressDescriptionInfo>(Guid.Empty, StringsBiz.NotUsedBrackets);
                    Add(key);
                }

                foreach (var child in data)
                {
                    var key = DataPortal.FetchChild<AddressDescriptionInfo>(child.AddressId, child.Description);
                    Add(key);
                }
                IsReadOnly = true;
            }
            RaiseListChangedEvents = true;
        }

        #endregion
	}
}

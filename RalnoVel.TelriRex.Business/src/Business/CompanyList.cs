/*
 * Loads a read-only list of companies for drop-downs through the CSLA data portal, filtered by
 * archive state and optionally by a set of ids. The static GetList and GetListAsync factories wrap
 * their arguments in a Criteria object, and the portal then runs DataPortal_Fetch, which queries
 * the database. Fetch adds each company with its note and its first e-mail and phone in sort
 * order. Every method that changes items clears IsReadOnly around the change and sets it again
 * afterwards. InsertCompanyNone and ForceAdd extend an already loaded list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Csla;
using Csla.Data;
using Csla.Data.EntityFrameworkCore;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Poco;

namespace RalnoVel.TelriRex.Business
{
    //provides NameValue pair output used in DropDowns
    [Serializable]
    public class CompanyList : SelectableCategoryReadOnlyListBase<CompanyList, CompanyInfo>
    {              
                           
        // None
        public void InsertCompanyNone()
        {
            // Returns early when Guid.Empty is already in the list, so calling this repeatedly
            // leaves a single None entry.
            if (Contains(Guid.Empty))
                return;

            // Binding controls get no notification for this insert while the list is open for
            // edits.
            RaiseListChangedEvents = false;

            // A read-only CSLA list refuses Insert, so the lock is lifted only for this one
            // change.
            IsReadOnly = false;

            // The None entry uses Guid.Empty as its id, has the bracketed None text as its name
            // and empty strings elsewhere, so selecting it means no company.
            var companyInfo = new CompanyInfo(
                Guid.Empty,
                string.Empty, Dravidor.Business.StringsBiz.NoneBrackets,
                false,
                FolderTypeAF.Absolute,
                string.Empty,
                string.Empty,
                string.Empty ,
                string.Empty, string.Empty);

            // Index 0 places None ahead of the rows, which arrive sorted by name.
            Insert(0, companyInfo);

            RaiseListChangedEvents = true;
            IsReadOnly = true;            
        }

        /// <summary>
        /// Linear scan that returns the first item with a matching id, or null when no item has it.
        /// </summary>
        public CompanyInfo GetCompanyInfo(Guid companyId)
        {
            foreach (var item in this)
                if (item.Id == companyId)
                    return item;

            return null;
        }

        /// <summary>
        /// Adds the item unless its id is already listed. List-changed events stay on, so bound
        /// controls see the addition.
        /// </summary>
        public void ForceAdd(CompanyInfo item)
        {
            if (Contains(item.Id))
                return;

            IsReadOnly = false;

            Add(item);

            IsReadOnly = true;
        }

        //Constructors
        public CompanyList() 
        {}
        
        /// <summary>
        /// companyIds null loads companies regardless of id. An empty array yields a filter on
        /// Guid.Empty alone (see Criteria).
        /// </summary>
        public static CompanyList GetList(bool includeArchived, Guid[] companyIds = null)
        {
            return DataPortal.Fetch<CompanyList>(new Criteria(includeArchived, companyIds));
        }

        public static async Task<CompanyList> GetListAsync(bool includeArchived, Guid[] companyIds = null)
        {
            return await DataPortal.FetchAsync<CompanyList>(new Criteria(includeArchived, companyIds));
        }

        /// <summary>
        /// Wraps items that are already loaded, without going to the data portal. AllowEdit is left
        /// true after the list is locked.
        /// </summary>
        public static CompanyList GetList(IEnumerable<CompanyInfo> collection)
        {
            var list = new CompanyList();

            list.RaiseListChangedEvents = false;

            list.IsReadOnly = false;
            list.AddRange(collection);

            list.IsReadOnly = true;
            list.AllowEdit = true;
            list.RaiseListChangedEvents = true;

            return list;
        }

        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public bool IncludeArchived {get; private set;}
            public Guid[] CompanyIds {get; private set;}

            /// <summary>
            /// Normalises the ids: null gives an empty array, which means no id filter; an empty
            /// array gives { Guid.Empty }; any other array is kept. For example, new Guid[0]
            /// becomes a one-element filter that only a company with id Guid.Empty would match.
            /// </summary>
            public Criteria(bool includeArchived, Guid[] companyIds)
            {
                IncludeArchived = includeArchived;
                CompanyIds = companyIds;

                if (companyIds == null)
                    CompanyIds = new Guid[0];
                else
                {
                    if (companyIds.Length == 0)
                        CompanyIds = new Guid[]{ Guid.Empty};
                    else    
                        CompanyIds = companyIds;
                }
            }
        }//Criteria

        /// <summary>
        /// The companies (archived ones only when asked for, only the given ones when ids are
        /// given), each with its note and its first e-mail address and phone number.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // Events stay off for the whole load, so binding sees only the finished list.
            RaiseListChangedEvents = false;
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // An empty id array becomes a single null chunk that skips the id filter.
                // Otherwise GuidArraySplitter supplies the chunks, and each chunk is queried
                // separately with the same filters.
                var chunks = criteria.CompanyIds.Length == 0
                    ? new List<Guid[]> { null }
                    : GuidArraySplitter.SplitIfGT2000(criteria.CompanyIds);
                // Stays unlocked across all chunks, because Add is called for each of them.
                IsReadOnly = false;
                foreach (var ids in chunks)
                {
                    // The company query is rebuilt for each chunk. It is reused below as the join
                    // source for e-mails and phones, so all three queries cover the same
                    // companies.
                    var companies = ctx.Companies.AsQueryable();
                    if (!criteria.IncludeArchived)
                        companies = companies.Where(c => !c.IsArchived);
                    if (ids != null)
                        companies = companies.Where(c => ids.Contains(c.Id));

                    // Left join to the notes on the shared company id, so companies without a note
                    // are still returned. The name ordering applies within each chunk.
                    var rows = (from c in companies
                                join n in ctx.CompanyNotes on c.Id equals n.Id into ns
                                from n in ns.DefaultIfEmpty()
                                orderby c.Name
                                select new { c.Id, c.Category, c.Name, c.IsArchived, c.FolderType, c.Folder, c.ABN, c.Website, n.Tags, n.Notes }).ToArray();
                    // Ordered by SortOrder before ToLookup, which keeps that order, so
                    // FirstOrDefault below gives each company's lowest-sorted e-mail.
                    var emails = (from e in ctx.CompanyEmailAddresses
                                  join c in companies on e.CompanyId equals c.Id
                                  orderby e.EmailAddress.SortOrder
                                  select new { e.CompanyId, e.EmailAddress.Email }).ToArray()
                                 .ToLookup(e => e.CompanyId, e => e.Email);
                    // Same pattern as the e-mails, except each number is turned into display text
                    // by PhoneNumberBase.GetDisplay before grouping.
                    var phones = (from p in ctx.CompanyPhoneNumbers
                                  join c in companies on p.CompanyId equals c.Id
                                  orderby p.PhoneNumber.SortOrder
                                  select new { p.CompanyId, p.PhoneNumber.CountryCode, p.PhoneNumber.AreaCode, p.PhoneNumber.Number, p.PhoneNumber.Extension }).ToArray()
                                 .ToLookup(p => p.CompanyId, p => PhoneNumberBase.GetDisplay(p.CountryCode, p.AreaCode, p.Number, p.Extension));

                    // A missing lookup key yields an empty sequence, so a company with no e-mail
                    // or phone gets string.Empty.
                    foreach (var r in rows)
                        Add(new CompanyInfo(r.Id, r.Category, r.Name, r.IsArchived, (FolderTypeAF)r.FolderType, r.Folder,
                            r.ABN, r.Website, emails[r.Id].FirstOrDefault() ?? string.Empty, phones[r.Id].FirstOrDefault() ?? string.Empty,
                            r.Tags, r.Notes));
                }
                IsReadOnly = true;
            }
            RaiseListChangedEvents = true;
        }

    }//CompanyList
}//ns

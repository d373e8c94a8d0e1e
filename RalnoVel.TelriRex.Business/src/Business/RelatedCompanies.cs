/*
 * Keeps the companies linked to one project as child items under a Project parent, with at most
 * one item per company id when items are added through Add(CompanyInfo). Items come either from a
 * CompanyInfo via Add or from RelatedCompanyData rows loaded through GetRelatedCompanies.
 */
using Csla;
using Dravidor.Business.Csla;
using System;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class RelatedCompanies : CoreBusinessListBase<RelatedCompanies, RelatedCompany>
    {
        public Project Project
        {
            get { return Parent as Project; }
        }

        public void Add(CompanyInfo companyInfo)
        {
            // Skips a company already in the list, so adding the same company twice leaves one
            // item.
            if (!Contains(companyInfo))
            {
                RelatedCompany relatedCompany = RelatedCompany.NewProjectRelatedCompany(companyInfo);
                Add(relatedCompany);
            }
        }

        public RelatedCompany GetProjectRelatedCompany(Guid companyId)
        {
            foreach (RelatedCompany item in this)
            {
                if (item.CompanyId == companyId)
                    return item;
            }

            return null;
        }

        public Guid[] GetCompanyIds()
        {
            return this.Select(x => x.CompanyId).ToArray();
        }

        /// <summary>
        /// Scans from the end and removes only the first match it finds; an id not in the list
        /// changes nothing.
        /// </summary>
        public void Remove(Guid companyId)
        {
            for (int index = Count - 1; index >= 0; index--)
            {
                RelatedCompany relatedCompany = this[index];
                if (relatedCompany.CompanyId == companyId)
                {
                    RemoveAt(index);
                    return;
                }
            }
        }

        public bool Contains(CompanyInfo companyInfo)
        {
            return (GetProjectRelatedCompany(companyInfo.Id) != null);
        }

        #region Constructors

        public RelatedCompanies()
        {
        }

        #endregion

        #region Data Access

        internal static RelatedCompanies NewRelatedCompanies()
        {
            return DataPortal.CreateChild<RelatedCompanies>();
        }

        internal static RelatedCompanies GetRelatedCompanies(RelatedCompanyData[] data)
        {
            // The cast to object keeps the array as one criteria argument; without it, the array
            // would be expanded into separate params values.
            return DataPortal.FetchChild<RelatedCompanies>((object)data);
        }

        private void Child_Fetch(RelatedCompanyData[] data)
        {
            if (data == null)
                return;

            // List-changed events are switched off while loading and back on afterwards; a null
            // array leaves the list empty.
            RaiseListChangedEvents = false;
            foreach (RelatedCompanyData item in data)
            {
                RelatedCompany relatedCompany = RelatedCompany.GetProjectRelatedCompany(item);
                Add(relatedCompany);
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}

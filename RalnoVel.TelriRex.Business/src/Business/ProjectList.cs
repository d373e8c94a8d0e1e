using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// ProjectList CSLA object.
    /// </summary>
    [Serializable]
    public class ProjectList : SelectableReadOnlyListBase<ProjectList, ProjectInfo>
    {
        #region Methods

        /// <summary>
        /// Gets the project info.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public ProjectInfo GetProjectInfo(Guid id)
        {
            // Linear search over the loaded list; returns the first match or null when the id is
            // not loaded.
            foreach (var item in this)
            {
                if (item.Id == id)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Gets the project info from its To String value.
        /// </summary>
        /// <param name="toString">To string.</param>
        public ProjectInfo GetProjectInfo(string toString)
        {
            // Matches on display text, so if two projects render the same text, only the first one
            // is returned.
            foreach (var item in this)
            {
                if (item.ToString() == toString)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Forces the add.
        /// </summary>
        /// <param name="item">The item.</param>
        public void ForceAdd(ProjectInfo item)
        {
            // Adding an id that is already present does nothing, so calling this twice is
            // harmless.
            if (Contains(item.Id)) return;
            // The read-only list blocks Add, so the flag is lifted only for this one insert and
            // then restored.
            IsReadOnly = false;
            Add(item);
            IsReadOnly = true;
        }

        public string[] GetSortedNumbers()
        {
            // Sorted on the Number object itself, and then its Value is taken for each entry.
            var values = this.OrderBy(p => p.Number)
                .Select(p => p.Number.Value)
                .ToArray();
            return values;
        }

        #endregion

        #region Csla Commands

        /// <summary>
        /// Gets the list of ProjectList CSLA objects.
        /// </summary>
        public static ProjectList GetList(bool includeArchived)
        {
            // Guid.Empty as the company id means no company is given.
            return DataPortal.Fetch<ProjectList>(new Criteria(includeArchived, Guid.Empty));
        }

        /// <summary>
        /// Gets the list of ProjectList CSLA objects.
        /// </summary>
        public static async Task<ProjectList> GetListAsync(bool includeArchived)
        {
            return await GetListAsync(includeArchived, Guid.Empty);
        }

        public static async Task<ProjectList> GetListAsync(bool includeArchived, Guid companyId)
        {
            return await DataPortal.FetchAsync<ProjectList>(new Criteria(includeArchived, companyId));
        }

        public static async Task<ProjectList> GetListAsync(Guid[] ids)
        {
            return await DataPortal.FetchAsync<ProjectList>(new CriteriaIds(ids));
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProjectList()
        {
        }

        [Serializable]
        private class Criteria
        {
            public bool IncludeArchived { get; private set; }
            public Guid CompanyId { get; private set; }

            public Criteria(bool includeArchived, Guid companyId)
            {
                IncludeArchived = includeArchived;
                CompanyId = companyId;
            }
        }

        [Serializable]
        private class CriteriaIds
        {
            public Guid[] Ids { get; private set; }

            public CriteriaIds(Guid[] ids)
            {
                Ids = ids;
            }
        }

        #endregion

        #region Data Access

        /// <summary>
        /// The projects, archived ones only when asked for, and of the given main company when one
        /// is given.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                var projects = ctx.ProjectBases.AsQueryable();
                if (!criteria.IncludeArchived)
                    projects = projects.Where(p => !p.IsArchived);
                Guid companyId = criteria.CompanyId;
                if (companyId.IsNotEmpty())
                    projects = projects.Where(p => ctx.Projects.Any(c => c.Id == p.Id && c.CompanyId == companyId));
                Fetch(ProjectInfoDto.Load(ctx, projects));
            }
        }

        /// <summary>
        /// The projects with the given ids (ids of deleted projects are left out).
        /// </summary>
        private void DataPortal_Fetch(CriteriaIds criteria)
        {
            var dtos = new List<ProjectInfoDto>();
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                foreach (var ids in GuidArraySplitter.SplitIfGT2000(criteria.Ids))
                    dtos.AddRange(ProjectInfoDto.Load(ctx, ctx.ProjectBases.Where(p => ids.Contains(p.Id))));
            }
            Fetch(dtos);
        }

        private void Fetch(IEnumerable<ProjectInfoDto> dtos)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            // Numbers sort as SortValueItems do, e.g. "P2" before "P10".
            foreach (var item in dtos.Select(dto => DataPortal.FetchChild<ProjectInfo>(dto)).OrderBy(p => p.Number))
                Add(item);
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}

/*
 * A read-only list of project templates sorted by name, loaded synchronously or asynchronously
 * through the CSLA data portal. When includeNone is set, an item built by
 * NewProjectTemplateInfoNone comes first, ahead of the database rows.
 */
using Csla;
using RalnoVel.TelriRex.DalEf;
using Csla.Serialization;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System;
using System.Data.SqlTypes;
using System.Linq;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class ProjectTemplateList : CoreReadOnlyListBase<ProjectTemplateList, ProjectTemplateInfo>
    {
        #region DataPortal

        public static ProjectTemplateList GetList(bool includeNone = false)
        {
            return DataPortal.Fetch<ProjectTemplateList>(includeNone);
        }

        public static async Task<ProjectTemplateList> GetListAsync(bool includeNone = false)
        {
            return await DataPortal.FetchAsync<ProjectTemplateList>(includeNone);
        }

        private void DataPortal_Fetch(bool includeNone)
        {
            RaiseListChangedEvents = false;

            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // The list is unlocked so that Add works during the load, and locked again once
                // every item is in.
                IsReadOnly = false;
                // The query is deferred and runs only when the foreach enumerates it, after any
                // none item has been added, so that item stays first.
                var data = from d in ctx.ProjectTemplates
                           orderby d.Name
                           select new ProjectTemplateInfoDto()
                           {
                               Id = d.Id,
                               Name = d.Name,
                               Description = d.Description,
                           };

                if (includeNone)
                {
                    var item = ProjectTemplateInfo.NewProjectTemplateInfoNone();
                    Add(item);
                }

                foreach (var dto in data)
                {
                    // Each row's DTO becomes a child through FetchChild, which loads it as an
                    // existing object.
                    var item = DataPortal.FetchChild<ProjectTemplateInfo>(dto);
                    Add(item);
                }
                IsReadOnly = true;
            }

            RaiseListChangedEvents = true;
        }

        #endregion //DataPortal
    }
}

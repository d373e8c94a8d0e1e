/*
 * Read-only list of plot setting summaries filled from the database. GetList and GetListAsync pack
 * their flags into a Criteria object and go through the data portal to DataPortal_Fetch. That
 * method filters by the plot-to-file flag, orders by name and can put a None placeholder first.
 * Each item is built as a child from a DTO. GetPlotSettingInfo searches the loaded items by name,
 * and PlotSetting uses it for its uniqueness rule.
 */
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class PlotSettingList : SelectableReadOnlyListBase<PlotSettingList, PlotSettingInfo>
    {
        #region Business

        /// <summary>
        /// Linear scan that returns the first item whose name matches exactly (ordinal,
        /// case-sensitive). It returns null when nothing matches or the list is empty. When a None
        /// entry is loaded, passing the bracketed none text returns that placeholder.
        /// </summary>
        public PlotSettingInfo GetPlotSettingInfo(string name)
        {
            foreach (var plotSettingInfo in this)
                if (plotSettingInfo.Name == name)
                    return plotSettingInfo;

            return null;
        }

        #endregion Business

        #region Factory Methods

        /// <summary>
        /// Serializable so it can cross the data portal as the fetch argument.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public bool IncludeNoneValue { get; private set; }

            public bool IncludePlotToFile { get; private set; }

            public bool IncludePlotToReal { get; private set; }

            public Criteria(bool includeNoneValue, bool includePlotToFile, bool includePlotToReal)
            {
                this.IncludeNoneValue = includeNoneValue;
                this.IncludePlotToFile = includePlotToFile;
                this.IncludePlotToReal = includePlotToReal;
            }
        }

        /// <summary>
        /// The defaults return every stored setting with no placeholder.
        /// </summary>
        public static PlotSettingList GetList(bool includeNoneValue = false, bool includePlotToFile = true, bool includePlotToReal = true)
        {
            return DataPortal.Fetch<PlotSettingList>(new Criteria(includeNoneValue, includePlotToFile, includePlotToReal));
        }

        public static async Task<PlotSettingList> GetListAsync(bool includeNoneValue = false, bool includePlotToFile = true, bool includePlotToReal = true)
        {
            return await DataPortal.FetchAsync<PlotSettingList>(new Criteria(includeNoneValue, includePlotToFile, includePlotToReal));
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // Notifications are off while filling, so bound controls are not updated for each
            // added item.
            RaiseListChangedEvents = false;

            using (var ctx = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // A row passes if its flag matches an included kind. With includePlotToFile false
                // and includePlotToReal true, only rows with PlotToFile false remain. With both
                // false the query is empty, and the list holds at most the None entry. The query
                // runs lazily in the loop below, while the context is still open.
                var dtos = (from p in ctx.PlotSettings
                            where
                                (p.PlotToFile && criteria.IncludePlotToFile) || (!p.PlotToFile && criteria.IncludePlotToReal)
                            orderby p.Name
                            select new PlotSettingInfoDto
                            {
                                Id = p.Id,
                                Name = p.Name,
                                PlotToFile = p.PlotToFile,
                            });

                // The list stays read-only to callers and is opened only for the Adds, then closed
                // again.
                IsReadOnly = false;

                // Added before the loop so the placeholder stays first, ahead of the name-ordered
                // rows.
                if (criteria.IncludeNoneValue)
                {
                    PlotSettingInfo info = DataPortal.FetchChild<PlotSettingInfo>(PlotSettingInfoDto.None);
                    this.Add(info);
                }

                foreach (PlotSettingInfoDto dto in dtos)
                {
                    PlotSettingInfo info = DataPortal.FetchChild<PlotSettingInfo>(dto);
                    this.Add(info);
                }

                IsReadOnly = true;
            }

            RaiseListChangedEvents = true;
        }

        #endregion Factory Methods
    }
}

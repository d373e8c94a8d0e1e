/*
 * Read-only, selectable summary of a stored plot setting that holds the name and plot-to-file flag
 * besides the Id. PlotSettingList builds one per row through Child_Fetch, and ToString gives the
 * name for display.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class PlotSettingInfo : SelectableReadOnlyBase<PlotSettingInfo>
    {
        public string Name { get; private set; }

        public bool PlotToFile { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        #region Factory Methods

        /// <summary>
        /// Called by DataPortal.FetchChild. Id belongs to the base class, and for the None entry it
        /// receives Guid.Empty.
        /// </summary>
        private void Child_Fetch(PlotSettingInfoDto dto)
        {
            Id = dto.Id;
            Name = dto.Name;
            PlotToFile = dto.PlotToFile;
        }

        #endregion Factory Methods

        #region Property Names

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);

        #endregion Property Names

        #region Friendly Names

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.PlotSetting; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.PlotSettings; }
        }

        #endregion Friendly Names
    }
}

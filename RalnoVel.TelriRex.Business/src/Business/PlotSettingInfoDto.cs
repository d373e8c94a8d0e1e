/*
 * Carries one plot setting's Id, name and plot-to-file flag from the list query into
 * PlotSettingInfo.Child_Fetch.
 */
using Dravidor.Business.Csla;
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class PlotSettingInfoDto
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public bool PlotToFile { get; set; }

        /// <summary>
        /// Builds a fresh placeholder on each call, with the bracketed none text as its name,
        /// Guid.Empty as Id and PlotToFile false.
        /// </summary>
        public static PlotSettingInfoDto None
        {
            get
            {
                PlotSettingInfoDto ret = new PlotSettingInfoDto
                {
                    Name = Dravidor.Business.StringsBiz.NoneBrackets,
                };

                return ret;
            }
        }
    }
}

/*
 * Read-only summary of a border, filled by the data portal from a BorderInfoDto through
 * Child_Fetch, or refreshed in place from a saved Border through OnObjectSaved.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class BorderInfo : CoreReadOnlyBase<BorderInfo>, IHasId
    {
        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        public Guid Id { get; private set; }
        public string Name { get; private set; }
        public string LastFilePath { get; private set; }
        public string BorderPaperSize { get; private set; }

        /// <summary>
        /// Overwrites all four values, Id included, with the saved border's, so this summary then
        /// mirrors that border.
        /// </summary>
        public void OnObjectSaved(Border border)
        {
            Id = border.Id;
            Name = border.Name;
            LastFilePath = border.LastFilePath;
            BorderPaperSize = border.BorderPaperSize;
        }

        /// <summary>
        /// Shows the border's name wherever the summary is turned into text, such as in a list.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #region Data Access - Fetch Border

        private void Child_Fetch(BorderInfoDto dto)
        {
            Id = dto.Id;
            Name = dto.Name;
            LastFilePath = dto.LastFilePath;
            BorderPaperSize = dto.BorderPaperSize;
        }

        #endregion

        #region Save Overrides

		protected override string FriendlyNameSingular => StringsCtb.Border;

		protected override string FriendlyNamePlural => StringsCtb.Borders;
        #endregion
    }
}

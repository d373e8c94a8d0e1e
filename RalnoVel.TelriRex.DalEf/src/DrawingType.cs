/*
 * Maps a drawing type with its border file and plot settings: three optional PlotSetting
 * references at type level, plus per-site settings kept as DrawingTypeSitePlotSetting rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("DrawingType")]
	public class DrawingType : IdLastChangedBase
	{
		public Guid? ProjectId { get; set; }
		public virtual Project Project { get; set; }
        [NotNull]
		[StringLength(50)]
		public string Name { get; set; }
		public int SortOrder { get; set; }
		public byte BorderFileNameType { get; set; }
        [NotNull]
		[StringLength(255)]
		public string BorderFileName { get; set; }
		/// <summary>
		/// Three navigations point at the same PlotSetting entity, so each pairs with its own
		/// nullable id by matching name; a null id leaves that setting unassigned.
		/// </summary>
		public Guid? DefaultPlotSettingId { get; set; }
		public virtual PlotSetting DefaultPlotSetting { get; set; }
		public Guid? DwfPlotSettingId { get; set; }
		public virtual PlotSetting DwfPlotSetting { get; set; }
		public Guid? PdfPlotSettingId { get; set; }
		public virtual PlotSetting PdfPlotSetting { get; set; }
		public virtual ICollection<DrawingTypeSitePlotSetting> DrawingTypeSitePlotSettings { get; set; }
	}
}

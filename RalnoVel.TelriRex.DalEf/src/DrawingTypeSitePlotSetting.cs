/*
 * Links a DrawingType to one PlotSetting for a named site of up to 50 characters; both ids are
 * non-nullable Guids, so each row must reference both entities.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("DrawingTypeSitePlotSetting")]
	public class DrawingTypeSitePlotSetting : IdLastChangedBase
	{
		public Guid DrawingTypeId { get; set; }
		public virtual DrawingType DrawingType { get; set; }
        [NotNull]
		[StringLength(50)]
		public string SiteName { get; set; }
		public Guid PlotSettingId { get; set; }
		public virtual PlotSetting PlotSetting { get; set; }
	}
}

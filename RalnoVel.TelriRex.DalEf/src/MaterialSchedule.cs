/*
 * Maps a material schedule read from a drawing's layout path and numbered by an int Version, with
 * its lines held as MaterialScheduleItem rows that point back by MaterialScheduleId.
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
	[Table("MaterialSchedule")]
	public class MaterialSchedule : IdLastChangedBase
	{
		[ForeignKey("Drawing")]
		public Guid DrawingId { get; set; }
		public virtual Drawing Drawing { get; set; }
        [NotNull]
		[StringLength(255)]
		public string LayoutPath { get; set; }
		public int Version { get; set; }
		public virtual ICollection<MaterialScheduleItem> MaterialScheduleItems { get; set; }
	}
}

/*
 * Maps a named, categorised group of drawings belonging to one job to the DrawingGroup table; the
 * drawings in it are linked through DrawingGroupItem rows rather than a direct collection of
 * Drawing.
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
	[Table("DrawingGroup")]
	public class DrawingGroup : IdLastChangedBase
	{
		public Guid JobId { get; set; }
		public virtual Job Job { get; set; }
        [NotNull]
		[StringLength(100)]
		public string Category { get; set; }
        [NotNull]
		[StringLength(100)]
		public string Name { get; set; }
        [NotNull]
		public string Notes { get; set; }
		public virtual ICollection<DrawingGroupItem> DrawingGroupItems { get; set; }
	}
}

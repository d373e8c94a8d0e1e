/*
 * Join row linking one DrawingGroup to one Drawing; unlike most entities here it has no base class
 * and declares no Id, only the two id and navigation pairs.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("DrawingGroupItem")]
	public class DrawingGroupItem
	{
		[ForeignKey("DrawingGroup")]
		public Guid DrawingGroupId { get; set; }
		public virtual DrawingGroup DrawingGroup { get; set; }
		[ForeignKey("Drawing")]
		public Guid DrawingId { get; set; }
		public virtual Drawing Drawing { get; set; }
	}
}

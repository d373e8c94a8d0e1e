/*
 * Join row linking an InTransmittal to a DocumentRevision; like the other join types here it has
 * no Id or base class, just the two id and navigation pairs.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("InTransmittalDocumentRevision")]
	public class InTransmittalDocumentRevision
	{
		[ForeignKey("InTransmittal")]
		public Guid InTransmittalId { get; set; }
		public virtual InTransmittal InTransmittal { get; set; }
		[ForeignKey("DocumentRevision")]
		public Guid DocumentRevisionId { get; set; }
		public virtual DocumentRevision DocumentRevision { get; set; }
	}
}

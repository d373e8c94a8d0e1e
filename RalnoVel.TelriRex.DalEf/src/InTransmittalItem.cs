/*
 * Records one file name, up to 255 characters, received with an InTransmittal; it derives from
 * IdBase rather than IdLastChangedBase.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("InTransmittalItem")]
	public class InTransmittalItem : IdBase
	{
		[ForeignKey("InTransmittal")]
		public Guid InTransmittalId { get; set; }
		public virtual InTransmittal InTransmittal { get; set; }
        [NotNull]
		[StringLength(255)]
		public string FileName { get; set; }
	}
}

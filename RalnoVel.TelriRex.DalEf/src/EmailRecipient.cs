/*
 * Records one recipient address and name of an Email; ToCcBcc is a raw byte whose values are not
 * defined in this class, and the type derives from IdBase.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("EmailRecipient")]
	public class EmailRecipient : IdBase
	{
		[ForeignKey("Email")]
		public Guid EmailId { get; set; }
		public virtual Email Email { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Address { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Name { get; set; }
		public byte ToCcBcc { get; set; }
	}
}

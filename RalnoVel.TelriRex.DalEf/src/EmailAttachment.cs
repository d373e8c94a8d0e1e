/*
 * Records one attachment of an Email by file name and notes; the ForeignKey attribute on EmailId
 * names the Email navigation, pairing the two.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("EmailAttachment")]
	public class EmailAttachment : IdLastChangedBase
	{
		[ForeignKey("Email")]
		public Guid EmailId { get; set; }
		public virtual Email Email { get; set; }
        [NotNull]
		[StringLength(255)]
		public string FileName { get; set; }
        [NotNull]
		public String Notes { get; set; }
	}
}

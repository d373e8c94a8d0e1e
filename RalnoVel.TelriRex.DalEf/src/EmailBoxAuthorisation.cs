/*
 * Join row pairing an EmailBox with an Authorisation; it has no base class or Id, and each
 * ForeignKey attribute names the navigation its Guid belongs to.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("EmailBoxAuthorisation")]
	public class EmailBoxAuthorisation
	{
		[ForeignKey("EmailBox")]
		public Guid EmailBoxId { get; set; }
		public virtual EmailBox EmailBox { get; set; }
		[ForeignKey("Authorisation")]
		public Guid AuthorisationId { get; set; }
		public virtual Authorisation Authorisation { get; set; }
	}
}

/*
 * Join row pairing an Operator with a Role; no ForeignKey attributes are given, so each id is
 * matched to its navigation by name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("OperatorRole")]
	public class OperatorRole
	{
		public Guid OperatorId { get; set; }
		public virtual Operator Operator { get; set; }
		public Guid RoleId { get; set; }
		public virtual Role Role { get; set; }
	}
}

/*
 * Maps a login operator that shares its Id with a required Contact and holds a user name, a
 * password hash, display details and a signature, with roles linked through OperatorRole rows.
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
	[Table("Operator")]
	public class Operator : IdLastChangedBase
	{
		[Required]
		[ForeignKey("Id")]
		public virtual Contact Contact { get; set; }
		/// <summary>
		/// UserName is Required, so it cannot be null, whereas PasswordHash has no attributes and
		/// can be.
		/// </summary>
		[Required]
		[StringLength(255)]
		public string UserName { get; set; }
		public string PasswordHash { get; set; }
        [NotNull]
		[StringLength(50)]
		public string DisplayName { get; set; }
        [NotNull]
		[StringLength(20)]
		public string Initials { get; set; }
        [NotNull]
		[StringLength(50)]
		public string Certification { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Signature { get; set; }
		public virtual ICollection<OperatorRole> OperatorRoles { get; set; }
	}
}

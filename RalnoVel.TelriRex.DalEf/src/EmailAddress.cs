/*
 * Maps a described email address with a web-portal flag and a SortOrder; it has no foreign keys,
 * so entries stand alone rather than belonging to a project or contact.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("EmailAddress")]
	public class EmailAddress : IdLastChangedBase
	{
        [NotNull]
		[StringLength(255)]
		public string Description { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Email { get; set; }
		public bool IsWebPortalAccount { get; set; }
		public int SortOrder { get; set; }
	}
}

/*
 * Maps a mailbox that holds Email rows and can be tied to a project, a company and a contact, each
 * by its own nullable id; access is granted through EmailBoxAuthorisation rows.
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
	[Table("EmailBox")]
	public class EmailBox : IdLastChangedBase
	{
		[ForeignKey("Project")]
		public Guid? ProjectId { get; set; }
		public virtual Project Project { get; set; }
		[ForeignKey("Company")]
		public Guid? CompanyId { get; set; }
		public virtual Company Company { get; set; }
		[ForeignKey("Contact")]
		public Guid? ContactId { get; set; }
		public virtual Contact Contact { get; set; }
        [NotNull]
		[StringLength(50)]
		public string Owner { get; set; }
        [NotNull]
		[StringLength(50)]
		public string Name { get; set; }
		/// <summary>
		/// FolderType is a raw byte, 0 to 255, with no values defined here; Taxonomy, unlike the
		/// other strings in this class, has no StringLength.
		/// </summary>
		public byte FolderType { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Folder { get; set; }
        [NotNull]
		public string Taxonomy { get; set; }
		public virtual ICollection<EmailBoxAuthorisation> EmailBoxAuthorisations { get; set; }
		public virtual ICollection<Email> Emails { get; set; }
	}
}

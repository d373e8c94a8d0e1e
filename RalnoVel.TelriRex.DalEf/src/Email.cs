/*
 * Maps one stored email message belonging to an EmailBox, holding sender, subject, body, file name
 * and an archive flag, with attachments and recipients kept as child rows that point back by
 * EmailId.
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
	[Table("Email")]
	public class Email : IdLastChangedBase
	{
		[ForeignKey("EmailBox")]
		public Guid EmailBoxId { get; set; }
		public virtual EmailBox EmailBox { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Category { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Subject { get; set; }
        [NotNull]
		[StringLength(255)]
		public string FromAddress { get; set; }
        [NotNull]
		[StringLength(255)]
		public string FromName { get; set; }
		[ColumnDateTime20]
		public DateTime DateReceived { get; set; }
        /// <summary>
        /// Body, Tags and Notes carry no StringLength, so their length is bounded only by whatever
        /// column type the mapping gives them.
        /// </summary>
        [NotNull]
		public string Body { get; set; }
        [NotNull]
		[StringLength(255)]
		public string FileName { get; set; }
        [NotNull]
		public String Tags { get; set; }
        [NotNull]
		public String Notes { get; set; }
		public bool IsArchived { get; set; }
		public virtual ICollection<EmailAttachment> EmailAttachments { get; set; }
		public virtual ICollection<EmailRecipient> EmailRecipients { get; set; }
	}
}

/*
 * Maps one incoming transmittal under an InIssue, with its own number, receipt date and advice
 * file; received files are listed as InTransmittalItem rows and document revisions are linked
 * through InTransmittalDocumentRevision join rows.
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
	[Table("InTransmittal")]
	public class InTransmittal : IdLastChangedBase
	{
		[ForeignKey("InIssue")]
		public Guid InIssueId { get; set; }
		public virtual InIssue InIssue { get; set; }
        [NotNull]
		[StringLength(50)]
		public string Number { get; set; }
		[ColumnDateTime20]
		public DateTime DateReceived { get; set; }
        [NotNull]
		[StringLength(255)]
		public string AdviceFileName { get; set; }
		public virtual ICollection<InTransmittalItem> InTransmittalItems { get; set; }
		public virtual ICollection<InTransmittalDocumentRevision> InTransmittalDocumentRevisions { get; set; }
	}
}

/*
 * Maps an incoming issue received for a project, with sender, creation and receipt dates, subject,
 * email text and an advice memo and file; the transmittals that came with it are InTransmittal
 * rows pointing back by InIssueId.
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
	[Table("InIssue")]
	public class InIssue : IdLastChangedBase
	{
		[ForeignKey("Project")]
		public Guid ProjectId { get; set; }
		public virtual Project Project { get; set; }
        [NotNull]
		[StringLength(50)]
		public string Number { get; set; }
        [NotNull]
		[StringLength(255)]
		public string From { get; set; }
		/// <summary>
		/// DateCreated and DateReceived are separate non-nullable values, and nothing here enforces
		/// any order between them.
		/// </summary>
		[ColumnDateTime20]
		public DateTime DateCreated { get; set; }
		[ColumnDateTime20]
		public DateTime DateReceived { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Subject { get; set; }
        [NotNull]
		public string EmailMessage { get; set; }
        [NotNull]
		public string AdviceMemo { get; set; }
        [NotNull]
		[StringLength(255)]
		public string AdviceFileName { get; set; }
		public virtual ICollection<InTransmittal> InTransmittals { get; set; }
	}
}

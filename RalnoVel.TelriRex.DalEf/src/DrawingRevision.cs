/*
 * Maps one revision record of a Drawing, holding per-stage revision counters, issue sign-off
 * initials, flags and free-text fields; DrawingRevisionRelatedFile rows refer back to it by
 * DrawingRevisionId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("DrawingRevision")]
	public class DrawingRevision : IdLastChangedBase
	{
		[ForeignKey("Drawing")]
		public Guid DrawingId { get; set; }
		public virtual Drawing Drawing { get; set; }
		/// <summary>
		/// The stage counters are short, so each holds -32768 to 32767; nothing here checks that
		/// they stay non-negative or move in step.
		/// </summary>
		public short Construction { get; set; }
		public short Tender { get; set; }
		public short Approval { get; set; }
		public short Preliminary { get; set; }
		public short WorkInProgress { get; set; }
		public byte CheckPrint { get; set; }
		public bool AsBuilt { get; set; }
		public bool IsPublicIssue { get; set; }
		/// <summary>
		/// Nullable, so unlike AsBuilt and IsPublicIssue it can be left unset as well as true or
		/// false.
		/// </summary>
		public bool? IsRedundant { get; set; }
		[StringLength(20)]
		public string AlternativeCode { get; set; }
		[StringLength(50)]
		public string Status { get; set; }
		[StringLength(255)]
		public string Description { get; set; }
		[NotNull]
		[StringLength(20)]
		public string IssueDrawnBy { get; set; }
		[NotNull]
		[StringLength(20)]
		public string IssueCheckedBy { get; set; }
		[NotNull]
		[StringLength(20)]
		public string IssueApprovedBy { get; set; }
		[NotNull]
		[StringLength(20)]
		public string IssueVerifiedBy { get; set; }
		[ColumnDateTime20]
		public DateTime Date { get; set; }
		public String Tags { get; set; }
		public String Notes { get; set; }
	}
}

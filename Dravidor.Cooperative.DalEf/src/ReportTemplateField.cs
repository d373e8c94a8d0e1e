/*
 * Maps one field setting of a ReportTemplate: visibility, a header of up to 50 characters,
 * horizontal alignment and sort position.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("ReportTemplateField")]
	public class ReportTemplateField
	{
		[ForeignKey("ReportTemplate")]
		public System.Guid ReportTemplateId { get; set; }
		public virtual ReportTemplate ReportTemplate { get; set; }
		/// <summary>
		/// Field is half of the composite key and is supplied by the caller, never generated by the
		/// store.
		/// </summary>
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public int Field { get; set; }
		public bool IsVisible { get; set; }
		[NotNull]
		[StringLength(50)]
		public string Header { get; set; }
		public int AlignmentHorizontal { get; set; }
		public int SortOrder { get; set; }
	}
}

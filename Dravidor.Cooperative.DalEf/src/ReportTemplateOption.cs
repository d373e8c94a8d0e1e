/*
 * Maps one integer option value of a ReportTemplate, keyed by the template id and a
 * caller-supplied Option number, so each option appears once per template.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("ReportTemplateOption")]
	public class ReportTemplateOption
	{
		[ForeignKey("ReportTemplate")]
		public System.Guid ReportTemplateId { get; set; }
		public virtual ReportTemplate ReportTemplate { get; set; }
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public int Option { get; set; }
		public int Value { get; set; }
	}
}

/*
 * Maps a report template with type, name, title, unbounded Areas text, paper size and orientation.
 * Its fields and options are child rows keyed by template id plus a field or option number.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("ReportTemplate")]
	public class ReportTemplate : IdLastChangedBase
	{
		public int Type { get; set; }
		[NotNull]
		[StringLength(50)]
		public string Name { get; set; }
		[NotNull]
		[StringLength(100)]
		public string Title { get; set; }
		[NotNull]
		public string Areas { get; set; }
		public int PaperSize { get; set; }
		public int PageOrientation { get; set; }

		public virtual System.Collections.Generic.ICollection<ReportTemplateField> ReportTemplateFields { get; set; }
		public virtual System.Collections.Generic.ICollection<ReportTemplateOption> ReportTemplateOptions { get; set; }
	}
}

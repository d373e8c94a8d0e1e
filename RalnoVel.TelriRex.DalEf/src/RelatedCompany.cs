/*
 * Join entity linking a Project to a Company, with each ForeignKey attribute tying a key column to
 * its navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
namespace RalnoVel.TelriRex.DalEf
{
	[Serializable, Table("RelatedCompany")]
	public class RelatedCompany
	{
		// Foreign key properties

		[ForeignKey("Project")]
		public Guid ProjectId { get; set; }

		[ForeignKey("Company")]
		public Guid CompanyId { get; set; }

		// Navigation properties

		public virtual Project Project { get; set; }

		public virtual Company Company { get; set; }
	}
}

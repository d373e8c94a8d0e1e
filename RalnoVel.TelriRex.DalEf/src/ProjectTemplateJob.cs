/*
 * Maps the ProjectTemplateJob table: each job belongs to one ProjectTemplate through
 * ProjectTemplateId and carries a number, a name, an internal name and a folder.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;
namespace RalnoVel.TelriRex.DalEf
{
	[Serializable, Table("ProjectTemplateJob")]
	public class ProjectTemplateJob : IdLastChangedBase
	{
		// Foreign key properties

		public Guid ProjectTemplateId { get; set; }

		// Navigation properties

		public virtual ProjectTemplate ProjectTemplate { get; set; }

		[StringLength(20), NotNull]
		public string Number { get; set; }

		[StringLength(255), NotNull]
		public string Name { get; set; }

		[StringLength(255), NotNull]
		public string InternalName { get; set; }

		[StringLength(255), NotNull]
		public string Folder { get; set; }

		/// <summary>
		/// Displays the job by its Number, the code capped at 20 characters, rather than by its
		/// name.
		/// </summary>
		public override string ToString() { return Number; }
	}
}

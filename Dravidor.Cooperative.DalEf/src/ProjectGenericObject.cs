/*
 * Links a GenericObject to a ProjectBase; GenericObjectId is both key and foreign key, so each
 * object links to at most one project.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("ProjectGenericObject")]
	public class ProjectGenericObject
	{
		[Key]
		[ForeignKey("GenericObject")]
		public System.Guid GenericObjectId { get; set; }
		public virtual GenericObject GenericObject { get; set; }
		[ForeignKey("ProjectBase")]
		public System.Guid ProjectId { get; set; }
		public virtual ProjectBase ProjectBase { get; set; }
	}
}

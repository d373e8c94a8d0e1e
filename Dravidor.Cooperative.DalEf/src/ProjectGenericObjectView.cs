/*
 * Maps ProjectGenericObjectView with the nullable Id as its key. It has the columns of
 * GenericObjectView plus a non-nullable ProjectId, so every row names a project.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("ProjectGenericObjectView")]
	public class ProjectGenericObjectView
	{
		[Key]
		public System.Guid? Id { get; set; }
		public System.Guid ProjectId { get; set; }
		public System.Guid? ParentGenericObjectId { get; set; }
		public System.Guid? GenericClassId { get; set; }
		[StringLength(50)]
		public string GenericClassName { get; set; }
		public int? Type { get; set; }
		[StringLength(255)]
		public string Name { get; set; }
		public int? Level { get; set; }
	}
}

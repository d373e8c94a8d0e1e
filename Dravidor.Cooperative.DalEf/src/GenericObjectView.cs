/*
 * Maps GenericObjectView with the nullable Id as its key; GenericClassName and Name use the same
 * 50 and 255 limits as GenericClass.Name and GenericObject.Name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("GenericObjectView")]
	public class GenericObjectView
	{
		[Key]
		public System.Guid? Id { get; set; }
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

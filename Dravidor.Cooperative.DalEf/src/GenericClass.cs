/*
 * Maps a named class definition whose GenericClassProperty rows, reached through a lazily loaded
 * collection, describe the properties its objects can hold.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("GenericClass")]
	public class GenericClass : IdLastChangedBase
	{
		[NotNull]
		[StringLength(50)]
		public string Name { get; set; }

		// RELATIONSHIP
		public virtual System.Collections.Generic.ICollection<GenericClassProperty> GenericClassProperties { get; set; }

	}
}

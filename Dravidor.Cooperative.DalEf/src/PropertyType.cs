/*
 * Maps a named property type with a byte DataType, a required UnitType and an optional
 * CategoricalDataType; GenericClassProperty.PropertyTypeId refers to it.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("PropertyType")]
	public class PropertyType : IdLastChangedBase
	{
		[NotNull]
		[StringLength(50)]
		public string Name { get; set; }
		public byte DataType { get; set; }
		/// <summary>
		/// Nullable, so a property type need not use a categorical type.
		/// </summary>
		public System.Guid? CategoricalDataTypeId { get; set; }
		public virtual CategoricalDataType CategoricalDataType { get; set; }
		public System.Guid UnitTypeId { get; set; }
		public virtual UnitType UnitType { get; set; }
	}
}

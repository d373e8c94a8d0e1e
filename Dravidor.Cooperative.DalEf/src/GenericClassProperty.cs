/*
 * Maps one property of a GenericClass, tying it to a PropertyType and carrying integer, decimal
 * and string-length bounds, a deprecation flag and a sort position.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("GenericClassProperty")]
	public class GenericClassProperty : IdLastChangedBase
	{
		/// <summary>
		/// Both foreign keys follow EF naming convention, so no ForeignKey attribute is needed.
		/// </summary>
		public System.Guid GenericClassId { get; set; }
		public virtual GenericClass GenericClass { get; set; }
		public System.Guid PropertyTypeId { get; set; }
		public virtual PropertyType PropertyType { get; set; }
		public long MinIntegerValue { get; set; }
		public long MaxIntegerValue { get; set; }
		public double MinDecimalValue { get; set; }
		public double MaxDecimalValue { get; set; }
		public int MinStringLength { get; set; }
		public int MaxStringLength { get; set; }
		public bool IsDeprecated { get; set; }
		public int SortOrder { get; set; }
	}
}

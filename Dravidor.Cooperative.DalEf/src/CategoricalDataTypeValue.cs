/*
 * Maps one coded value of a categorical type; CategoricalDataTypeId pairs with the
 * CategoricalDataType navigation by EF naming convention, without a ForeignKey attribute.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("CategoricalDataTypeValue")]
	public class CategoricalDataTypeValue : IdLastChangedBase
	{
		public System.Guid CategoricalDataTypeId { get; set; }
		public virtual CategoricalDataType CategoricalDataType { get; set; }
		public long Code { get; set; }
		[NotNull]
		[StringLength(50)]
		public string Value { get; set; }
	}
}

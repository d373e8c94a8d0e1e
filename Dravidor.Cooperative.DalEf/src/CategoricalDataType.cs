/*
 * Maps a named categorical type with a flags marker and a lazily loaded collection of the
 * CategoricalDataTypeValue rows that point back to it.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("CategoricalDataType")]
	public class CategoricalDataType : IdLastChangedBase
	{
		[NotNull]
		[StringLength(50)]
		public string Name { get; set; }
		public bool IsFlags { get; set; }

		// RELATIONSHIP
		public virtual System.Collections.Generic.ICollection<CategoricalDataTypeValue> CategoricalDataTypeValues { get; set; }
	}
}

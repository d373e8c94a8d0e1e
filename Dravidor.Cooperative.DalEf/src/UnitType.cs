/*
 * Maps a named unit with a symbol of up to 20 characters; PropertyType.UnitTypeId refers to it.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("UnitType")]
	public class UnitType : IdLastChangedBase
	{
		[NotNull]
		[StringLength(50)]
		public string Name { get; set; }
		[NotNull]
		[StringLength(20)]
		public string Symbol { get; set; }
	}
}

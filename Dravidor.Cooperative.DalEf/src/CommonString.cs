/*
 * Maps a string row tagged by an integer Type and ordered by SortOrder, with Value capped at 255
 * characters.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("CommonString")]
	public class CommonString : IdLastChangedBase
	{
		public int Type { get; set; }
		[NotNull]
		[StringLength(255)]
		public string Value { get; set; }
		public int SortOrder { get; set; }
	}
}

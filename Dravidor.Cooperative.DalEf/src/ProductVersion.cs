/*
 * Maps a four-part version number stored under a string Name key of up to 100 characters instead
 * of an Id.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("ProductVersion")]
	public class ProductVersion : LastChangedBase
	{
		[Key]
		[StringLength(100)]
		public string Name { get; set; }
		public int Major { get; set; }
		public int Minor { get; set; }
		public int Build { get; set; }
		public int Revision { get; set; }
	}
}

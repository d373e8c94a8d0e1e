/*
 * Maps the Taxonomy table: one required Value for each integer Type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;
namespace RalnoVel.TelriRex.DalEf
{
	[Serializable, Table("Taxonomy")]
	public class Taxonomy : LastChangedBase
	{
		/// <summary>
		/// DatabaseGeneratedOption.None means the caller must supply Type, because the database
		/// will not generate it.
		/// </summary>
		[Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
		public int Type { get; set; }

		[Required]
		public string Value { get; set; }
	}
}

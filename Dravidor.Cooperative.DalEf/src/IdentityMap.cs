/*
 * Maps a (Type, OldId) pair, whose composite key is set in EfDbContext, to a Guid NewId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("IdentityMap")]
	public class IdentityMap
	{
		/// <summary>
		/// Stops EF from treating the key values as store-generated, so callers supply them.
		/// </summary>
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public System.Int16 Type { get; set; }
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public System.Int32 OldId { get; set; }
		public System.Guid NewId { get; set; }
	}
}

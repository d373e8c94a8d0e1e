/*
 * Maps a job that belongs to one ProjectBase and reaches its drawings and models through lazily
 * loaded collections. It holds bounded number, name, internal-name and folder strings, plus a byte
 * folder type.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("JobBase")]
	public class JobBase : IdLastChangedBase
	{
		/// <summary>
		/// ProjectId doesn't match the navigation name ProjectBase, so this attribute pairs them.
		/// </summary>
		[ForeignKey("ProjectBase")]
		public System.Guid ProjectId { get; set; }
		public virtual ProjectBase ProjectBase { get; set; }
		[NotNull]
		[StringLength(20)]
		public string Number { get; set; }
		[NotNull]
		[StringLength(255)]
		public string Name { get; set; }
		[NotNull]
		[StringLength(255)]
		public string InternalName { get; set; }
		public byte FolderType { get; set; }
		[NotNull]
		[StringLength(255)]
		public string Folder { get; set; }

		// RELATIONSHIP
		public virtual System.Collections.Generic.ICollection<DrawingBase> DrawingBases { get; set; }
		public virtual System.Collections.Generic.ICollection<ModelBase> ModelBases { get; set; }
	}
}

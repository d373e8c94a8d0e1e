/*
 * Maps a model that belongs to one job and that drawings refer to through DrawingBase.ModelId.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("ModelBase")]
	public class ModelBase : IdLastChangedBase
	{
		[ForeignKey("JobBase")]
		public System.Guid JobId { get; set; }
		public virtual JobBase JobBase { get; set; }
		[NotNull]
		[StringLength(255)]
		public string Category { get; set; }
		public byte FolderType { get; set; }
		[NotNull]
		[StringLength(255)]
		public string FileName { get; set; }
		/// <summary>
		/// Tags and Notes have no StringLength, so EF maps them with no maximum length, which is
		/// nvarchar(max) on SQL Server.
		/// </summary>
		[NotNull]
		public string Tags { get; set; }
		[NotNull]
		public string Notes { get; set; }

		// RELATIONSHIP
		public virtual System.Collections.Generic.ICollection<DrawingBase> DrawingBases { get; set; }
	}
}

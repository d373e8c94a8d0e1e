/*
 * Maps a drawing that must belong to a job and may belong to a model.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("DrawingBase")]
	public class DrawingBase : IdLastChangedBase
	{
		/// <summary>
		/// JobId doesn't match the navigation name JobBase, so this attribute pairs them.
		/// </summary>
		[ForeignKey("JobBase")]
		public System.Guid JobId { get; set; }
		public virtual JobBase JobBase { get; set; }
		[ForeignKey("ModelBase")]
		public System.Guid? ModelId { get; set; }
		public virtual ModelBase ModelBase { get; set; }
		[NotNull]
		[StringLength(50)]
		public string Number { get; set; }
	}
}

/*
 * Maps a reusable drawing template that presets a drawing type, four title lines, an optional
 * drawer contact, a folder and a name format; ProjectId is nullable, so a template can exist
 * without any project.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("DrawingTemplate")]
	public class DrawingTemplate : IdLastChangedBase
	{
		public Guid? ProjectId { get; set; }
		public virtual Project Project { get; set; }
        [NotNull]
		[StringLength(50)]
		public string Name { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Category { get; set; }
		public Guid DrawingTypeId { get; set; }
		public virtual DrawingType DrawingType { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Title1 { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Title2 { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Title3 { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Title4 { get; set; }
		/// <summary>
		/// Optional like ProjectId, so a null id leaves DrawnByContact empty, whereas DrawingTypeId
		/// is a plain Guid and must always point at a DrawingType.
		/// </summary>
		public Guid? DrawnByContactId { get; set; }
		public virtual Contact DrawnByContact { get; set; }
		public byte FolderType { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Folder { get; set; }
        [NotNull]
		[StringLength(255)]
		public string NameFormat { get; set; }
	}
}

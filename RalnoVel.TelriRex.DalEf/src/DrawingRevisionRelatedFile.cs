/*
 * Records a file attached to a DrawingRevision by code and file name; it derives from IdBase
 * rather than IdLastChangedBase, and OutTransmittalItem rows can refer to it through
 * OutTransmittalItems.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("DrawingRevisionRelatedFile")]
	public class DrawingRevisionRelatedFile : IdBase
	{
		[ForeignKey("DrawingRevision")]
		public Guid DrawingRevisionId { get; set; }
		public virtual DrawingRevision DrawingRevision { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Code { get; set; }
		/// <summary>
		/// A raw byte, 0 to 255, with no values defined in this class.
		/// </summary>
		public byte FolderType { get; set; }
        [NotNull]
		[StringLength(255)]
		public string FileName { get; set; }
		public virtual ICollection<OutTransmittalItem> OutTransmittalItems { get; set; }
	}
}

/*
 * Maps one entry of a title-line list, stored as text with a byte Line number and an int
 * SortOrder; a null ProjectId leaves the entry attached to no project.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("DrawingTitle")]
	public class DrawingTitle : IdLastChangedBase
	{
		public Guid? ProjectId { get; set; }
		public virtual Project Project { get; set; }
		public byte Line { get; set; }
        [NotNull]
		[StringLength(100)]
		public string Title { get; set; }
		public int SortOrder { get; set; }
	}
}

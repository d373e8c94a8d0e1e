/*
 * Maps job details stored beside a JobBase row: drive label, drawings, report and superseded
 * folders, an alternative number and a creation date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("Job")]
	public class Job : IdLastChangedBase
	{
		/// <summary>
		/// Job declares no Id, so ForeignKey("Id") uses the inherited Id as the key to JobBase, and
		/// each Job shares its id with exactly one JobBase.
		/// </summary>
		[ForeignKey("Id")]
		public virtual JobBase JobBase { get; set; }
        [NotNull]
		[StringLength(20)]
		public string AlternativeNumber { get; set; }
        [NotNull]
		[StringLength(255)]
		public string DriveLabel { get; set; }
        [NotNull]
		[StringLength(255)]
		public string DrawingsFolder { get; set; }
		public byte ReportFolderType { get; set; }
        [NotNull]
		[StringLength(255)]
		public string ReportFolder { get; set; }
		public byte SupersededFolderType { get; set; }
        [NotNull]
		[StringLength(255)]
		public string SupersededFolder { get; set; }
        [ColumnDateTime20]
		public DateTime DateCreated { get; set; }
	}
}

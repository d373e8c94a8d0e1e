/*
 * Maps one line of a MaterialSchedule: member mark, item tag, quantity, length, grade, treatment,
 * masses, areas, hole diameter, detail sheet, user fields and output file names; unlike most
 * entities here it has no base class and declares no Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("MaterialScheduleItem")]
	public class MaterialScheduleItem
	{
		[ForeignKey("MaterialSchedule")]
		public Guid MaterialScheduleId { get; set; }
		public virtual MaterialSchedule MaterialSchedule { get; set; }
		/// <summary>
		/// Line is an int position within the schedule; nothing here keeps it unique or contiguous.
		/// </summary>
		public int Line { get; set; }
        [NotNull]
		[StringLength(255)]
		public string MemberMark { get; set; }
        [NotNull]
		[StringLength(255)]
		public string ItemTag { get; set; }
		public int Quantity { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Description { get; set; }
		public double Length { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Grade { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Treatment { get; set; }
        [NotNull]
		[StringLength(255)]
		public string MemberType { get; set; }
		/// <summary>
		/// Each measure comes as an item value and a matching total, in gross and actual forms; all
		/// are stored as given, and nothing here derives a total from Quantity.
		/// </summary>
		public double GrossItemMass { get; set; }
		public double GrossMass { get; set; }
		public double ActualItemMass { get; set; }
		public double ActualMass { get; set; }
		public double GrossItemArea { get; set; }
		public double GrossArea { get; set; }
		public double ActualItemArea { get; set; }
		public double ActualArea { get; set; }
		public double GrossItemFaceArea { get; set; }
		public double GrossFaceArea { get; set; }
		public double ActualItemFaceArea { get; set; }
		public double ActualFaceArea { get; set; }
        [NotNull]
		[StringLength(255)]
		public string HoleDiameter { get; set; }
        [NotNull]
		[StringLength(255)]
		public string DetailSheet { get; set; }
        [NotNull]
		[StringLength(255)]
		public string Remark { get; set; }
        [NotNull]
		[StringLength(255)]
		public string UserDefined1 { get; set; }
        [NotNull]
		[StringLength(255)]
		public string UserDefined2 { get; set; }
        [NotNull]
		[StringLength(255)]
		public string UserDefined3 { get; set; }
        [NotNull]
		[StringLength(255)]
		public string UserDefined4 { get; set; }
        /// <summary>
        /// TypeCode is the only string limited to 3 characters; every other bounded string in this
        /// class allows 255.
        /// </summary>
        [NotNull]
		[StringLength(3)]
		public string TypeCode { get; set; }
        [NotNull]
		[StringLength(255)]
		public string NcFile { get; set; }
        [NotNull]
		[StringLength(255)]
		public string DxfFile { get; set; }
		/// <summary>
		/// Source is a plain int with no values defined in this class.
		/// </summary>
		public int Source { get; set; }
	}
}

/*
 * Maps the SiteDatum table: a named, numbered datum in a Model, with block and layer names and a
 * local frame given as an insertion point plus X and Y direction vectors.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;
namespace RalnoVel.TelriRex.DalEf
{
	[Serializable, Table("SiteDatum")]
	public class SiteDatum : IdBase
	{
		// Foreign key properties

		public Guid ModelId { get; set; }


		// Navigation properties

		[ForeignKey("ModelId")]
		public virtual Model Model { get; set; }


		[StringLength(255), NotNull]
		public string Name { get; set; }

		[StringLength(20), NotNull]
		public string Number { get; set; }

		public int NumberPadding { get; set; }

		[StringLength(255), NotNull]
		public string DatumBlock { get; set; }

		[StringLength(255), NotNull]
		public string PointBlock { get; set; }

		[StringLength(255), NotNull]
		public string Layer { get; set; }

		/// <summary>
		/// The insertion point is stored as three separate double columns, one per axis.
		/// </summary>
		public double InsertionPointX { get; set; }

		public double InsertionPointY { get; set; }

		public double InsertionPointZ { get; set; }

		/// <summary>
		/// The X and Y direction vectors are stored component by component, and nothing here forces
		/// them to be unit length or perpendicular.
		/// </summary>
		public double XDirectionX { get; set; }

		public double XDirectionY { get; set; }

		public double XDirectionZ { get; set; }

		public double YDirectionX { get; set; }

		public double YDirectionY { get; set; }

		public double YDirectionZ { get; set; }

		[NotNull]
		public string Comments { get; set; }
	}
}

/*
 * Maps the SitePoint table: an integer-numbered point tied to both a Model and a SiteDatum, with
 * an insertion point and direction vectors stored as in SiteDatum.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;
namespace RalnoVel.TelriRex.DalEf
{
	[Serializable, Table("SitePoint")]
	public class SitePoint : IdBase
	{
		// Foreign key properties

		public Guid ModelId { get; set; }

		/// <summary>
		/// The point holds separate keys for its datum and its model, and nothing here checks that
		/// the datum belongs to the same model.
		/// </summary>
		public Guid SiteDatumId { get; set; }


		// Navigation properties

		[ForeignKey("ModelId")]
		public virtual Model Model { get; set; }

		[ForeignKey("SiteDatumId")]
		public virtual SiteDatum SiteDatum { get; set; }


		public int Number { get; set; }

		public double InsertionPointX { get; set; }

		public double InsertionPointY { get; set; }

		public double InsertionPointZ { get; set; }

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

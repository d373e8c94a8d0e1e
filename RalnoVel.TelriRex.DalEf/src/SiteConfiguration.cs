/*
 * Maps the SiteConfiguration table, which holds optional address, phone, fax and email details and
 * a website flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;
using Dravidor.Cooperative.DalEf;
namespace RalnoVel.TelriRex.DalEf
{
	[Serializable, Table("SiteConfiguration")]
	public class SiteConfiguration : IdLastChangedBase
	{
		/// <summary>
		/// ForeignKey("Id") makes this row's own Id the foreign key, so the row shares its key with
		/// its SiteConfigurationBase row.
		/// </summary>
		[ForeignKey("Id")] // Not named SiteConfigurationBaseId
		public virtual SiteConfigurationBase SiteConfigurationBase { get; set; }


		// Foreign key properties

		public Guid? AddressId { get; set; }

		/// <summary>
		/// Phone and fax both point at PhoneNumber, so separate nullable keys keep the two links
		/// apart and let either be missing.
		/// </summary>
		public Guid? PhonePhoneNumberId { get; set; }

		public Guid? FaxPhoneNumberId { get; set; }

		public Guid? EmailAddressId { get; set; }


		// Navigation properties

		public virtual Address Address { get; set; }

		public virtual PhoneNumber PhonePhoneNumber { get; set; }

		public virtual PhoneNumber FaxPhoneNumber { get; set; }

		public virtual EmailAddress EmailAddress { get; set; }


		public bool IncludeWebsite { get; set; }
	}
}

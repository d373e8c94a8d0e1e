/*
 * Maps a named folder path of up to 255 characters that belongs to one site configuration.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("SiteConfigurationFolder")]
	public class SiteConfigurationFolder : IdLastChangedBase
	{
		/// <summary>
		/// SiteConfigurationId doesn't match the navigation name SiteConfigurationBase, so this
		/// attribute pairs them.
		/// </summary>
		[ForeignKey("SiteConfigurationBase")]
		public System.Guid SiteConfigurationId { get; set; }
		public virtual SiteConfigurationBase SiteConfigurationBase { get; set; }
		[NotNull]
		[StringLength(50)]
		public string Name { get; set; }
		[NotNull]
		[StringLength(255)]
		public string Folder { get; set; }
	}
}

/*
 * Maps a named site configuration that owns SiteConfigurationFolder rows through a lazily loaded
 * collection.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("SiteConfigurationBase")]
	public class SiteConfigurationBase : IdLastChangedBase
	{
		[NotNull]
		[StringLength(50)]
		public string Name { get; set; }

		public virtual System.Collections.Generic.ICollection<SiteConfigurationFolder> SiteConfigurationFolders { get; set; }
	}
}

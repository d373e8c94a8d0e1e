/*
 * Maps model data that shares its key with a ModelBase row through ForeignKey("Id"), and is
 * referenced by the SiteDatum and SitePoint rows listed in its two collections.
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
	[Table("Model")]
	public class Model : IdLastChangedBase
	{
		[ForeignKey("Id")]
		public virtual ModelBase ModelBase { get; set; }
		public virtual ICollection<SiteDatum> SiteDatums { get; set; }
		public virtual ICollection<SitePoint> SitePoints { get; set; }
	}
}

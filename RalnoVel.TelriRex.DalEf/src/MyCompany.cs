/*
 * Holds a row whose Id is also a Company's key; Required means it cannot be saved without that
 * Company.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
	[Table("MyCompany")]
	public class MyCompany : IdBase
	{
		[Required]
		[ForeignKey("Id")]
		public virtual Company Company { get; set; }
	}
}

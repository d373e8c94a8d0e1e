/*
 * Maps the Role table: a required name of at most 255 characters, plus notes with no length limit.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;
namespace RalnoVel.TelriRex.DalEf
{
	[Serializable, Table("Role")]
	public class Role : IdBase
	{
		[Required, StringLength(255)]
		public string Name { get; set; }

		[NotNull]
		public string Notes { get; set; }
	}
}

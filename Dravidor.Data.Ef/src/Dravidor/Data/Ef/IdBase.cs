using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Data.Ef
{
	/// <summary>
	/// Base of the entities keyed by a Guid column named Id; the caller sets the Id.
	/// </summary>
	[Serializable]
	public abstract class IdBase
	{
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public Guid Id { get; set; }
	}
}

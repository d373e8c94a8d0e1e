using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Data.Ef
{
	/// <summary>
	/// Base of the entities keyed by a Guid Id that carry a LastChanged concurrency token
	/// (see <see cref="LastChangedBase"/>).
	/// </summary>
	[Serializable]
	public abstract class IdLastChangedBase : LastChangedBase
	{
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public Guid Id { get; set; }
	}
}

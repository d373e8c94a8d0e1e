using System;
using System.ComponentModel.DataAnnotations;

namespace Dravidor.Data.Ef
{
	/// <summary>
	/// Base of the rows that carry a LastChanged time. The time is the optimistic-concurrency
	/// token of the row: DbContextBase.SaveChanges stamps it on every insert and update, and an
	/// update only succeeds while the stored value still equals the one the caller sends.
	/// </summary>
	[Serializable]
	public abstract class LastChangedBase
	{
		[ConcurrencyCheck]
		public DateTime LastChanged { get; set; }
	}
}

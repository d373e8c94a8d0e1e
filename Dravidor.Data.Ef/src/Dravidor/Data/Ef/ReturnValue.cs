namespace Dravidor.Data.Ef
{
	/// <summary>
	/// Keyless row of a query that returns one column named Value.
	/// </summary>
	public class ReturnValue<T>
	{
		public T Value { get; set; }
	}
}

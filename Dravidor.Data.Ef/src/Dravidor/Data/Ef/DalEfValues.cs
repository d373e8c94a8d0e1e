using System.Collections.Generic;
using System.Data.Common;

namespace Dravidor.Data.Ef
{
	/// <summary>
	/// The rows of the reader's current result set as entities of type T; reading them moves the
	/// reader on to its next result set.
	/// </summary>
	public class DalEfValues<T> where T : new()
	{
		public DalEfValues(DbDataReader reader)
		{
			Values = reader.Translate<T>();
		}

		public List<T> Values { get; private set; }
	}
}

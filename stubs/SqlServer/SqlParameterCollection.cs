// Stand-in for Microsoft.Data.SqlClient.SqlParameterCollection: the parameters of a command;
// it takes any DbParameter (EF Core hands on the ones its callers pass).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace Microsoft.Data.SqlClient
{
	public sealed class SqlParameterCollection : DbParameterCollection
	{
		readonly List<DbParameter> m_items = new List<DbParameter>();

		internal SqlParameterCollection()
		{
		}

		internal IEnumerable<DbParameter> Items { get { return m_items; } }

		public SqlParameter AddWithValue(string parameterName, object value)
		{
			var parameter = new SqlParameter(parameterName, value);
			m_items.Add(parameter);
			return parameter;
		}

		public override int Count { get { return m_items.Count; } }

		public override object SyncRoot { get { return ((ICollection)m_items).SyncRoot; } }

		public override int Add(object value)
		{
			m_items.Add((DbParameter)value);
			return m_items.Count - 1;
		}

		public override void AddRange(Array values)
		{
			foreach (var value in values)
				Add(value);
		}

		public override void Clear()
		{
			m_items.Clear();
		}

		public override bool Contains(object value)
		{
			return m_items.Contains((DbParameter)value);
		}

		public override bool Contains(string value)
		{
			return IndexOf(value) >= 0;
		}

		public override void CopyTo(Array array, int index)
		{
			((ICollection)m_items).CopyTo(array, index);
		}

		public override IEnumerator GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

		public override int IndexOf(object value)
		{
			return m_items.IndexOf((DbParameter)value);
		}

		public override int IndexOf(string parameterName)
		{
			var name = parameterName.TrimStart('@');
			return m_items.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), name, StringComparison.OrdinalIgnoreCase));
		}

		public override void Insert(int index, object value)
		{
			m_items.Insert(index, (DbParameter)value);
		}

		public override void Remove(object value)
		{
			m_items.Remove((DbParameter)value);
		}

		public override void RemoveAt(int index)
		{
			m_items.RemoveAt(index);
		}

		public override void RemoveAt(string parameterName)
		{
			// A missing name gives an index of -1, so this throws ArgumentOutOfRangeException,
			// where SqlClient throws IndexOutOfRangeException.
			m_items.RemoveAt(IndexOf(parameterName));
		}

		protected override DbParameter GetParameter(int index)
		{
			return m_items[index];
		}

		protected override DbParameter GetParameter(string parameterName)
		{
			return m_items[IndexOf(parameterName)];
		}

		protected override void SetParameter(int index, DbParameter value)
		{
			m_items[index] = value;
		}

		protected override void SetParameter(string parameterName, DbParameter value)
		{
			m_items[IndexOf(parameterName)] = value;
		}
	}
}

/*
 * Pairs a value with its own null flag and converts implicitly to and from T. Equality and hashing
 * check the flag first, so any two null wrappers are equal.
 */
using System.ComponentModel;

namespace Dravidor.Business
{
	/// <summary>
	/// Nullable struct like Nullable&lt;MyClass&gt;
	/// </summary>
    public struct NullObject<T>
    {
		/// <summary>
		/// The attribute does not change the runtime default. default(NullObject&lt;T&gt;) has
		/// m_isNull false, so Null() sets it explicitly.
		/// </summary>
		[DefaultValue(true)]
		private bool m_isNull;

		private NullObject(T item, bool isnull) : this()
		{
			m_isNull = isnull;
			Value = item;
		}

		/// <summary>
		/// For a non-nullable value type T, item == null is always false, so such a T never gets
		/// IsNull true here or through the implicit conversion.
		/// </summary>
		public NullObject(T item) : this(item, item == null)
        {

        }

		public static NullObject<T> Null()
		{
			return new NullObject<T>(default(T), true);
		}

		public T Value { get; private set; }

		public bool IsNull { get { return m_isNull; } }

		public static implicit operator T(NullObject<T> nullObject)
		{
			return nullObject.Value;
		}

		public static implicit operator NullObject<T>(T item)
		{
			return new NullObject<T>(item);

		}

		public override string ToString()
		{
			return Value != null ? Value.ToString() : "(null)";
		}

		public override bool Equals(object obj)
		{
			// A null object counts as equal only when this wrapper is null.
			if (obj == null)
				return IsNull;

			if (!(obj is NullObject<T>))
				return false;

			var no = (NullObject<T>)obj;
			if (IsNull)
				return no.IsNull;

			if (no.IsNull)
				return false;

			return Value.Equals(no.Value);
		}

		public override int GetHashCode()
		{
			if (m_isNull)
				return 0;

			int i = Value.GetHashCode();
			// A non-negative hash is raised by one so a non-null value never shares 0 with the
			// null state: 0 becomes 1, and -7 stays -7.
			if (i >= 0)
				i++;
			return i;
		}
	}
}

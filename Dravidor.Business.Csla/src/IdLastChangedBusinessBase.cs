/*
 * Adds a LastChanged value read from m_lastChanged. It is set only by derived code and stays at
 * DateTime's default until then.
 */
using System;
using Csla;

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class IdLastChangedBusinessBase<T> : IdBusinessBase<T>, IHasId where T : IdLastChangedBusinessBase<T>
	{
		protected DateTime m_lastChanged;

		public static readonly PropertyInfo<DateTime> LastChangedProperty = RP<DateTime>(p => p.LastChanged, StringsBiz.LastChanged);
		public DateTime LastChanged
		{
			get { return m_lastChanged; }
		}
	}
}

/*
 * An editable business object with a Guid identity held in m_id. Both create paths set a fresh
 * Guid before the base create runs.
 */
using System;
using System.ComponentModel;
using Csla;

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class IdBusinessBase<T> : CoreBusinessBase<T>, IHasId where T : IdBusinessBase<T>
	{
		/// <summary>
		/// This is the backing field for the private-field Id registration. Id has no setter, so
		/// only derived code can change it.
		/// </summary>
		protected Guid m_id;

		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
		[DataObjectField(true, true)]
		public Guid Id
		{
			get { return m_id; }
		}

		protected override void DataPortal_Create()
		{
			m_id = Guid.NewGuid();
			base.DataPortal_Create();
		}

		protected override void Child_Create()
		{
			m_id = Guid.NewGuid();
			base.Child_Create();
		}
	}
}

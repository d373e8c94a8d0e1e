/*
 * A read-only object with a Guid Id. GetIdValue hands that Id to the base as the object's identity
 * value.
 */
using Csla;
using System;

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class ReadOnlyBaseHasId<T> : CoreReadOnlyBase<T>, IHasId where T : ReadOnlyBaseHasId<T>
	{
		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
		public virtual Guid Id { get; protected set; }

		protected override Object GetIdValue()
		{
			return Id;
		}
	}
}

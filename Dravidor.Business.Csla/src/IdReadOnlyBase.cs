/*
 * Read-only base holding a Guid Id that subclasses load from a DTO. Through GetIdValue, the id
 * also serves as the object's identity for the framework.
 */
#region Using
using System;
using Csla;
#endregion

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class IdReadOnlyBase<T> : ReadOnlyBaseMgd<T>, IHasId
		where T : IdReadOnlyBase<T>
	{
		#region Contract

		public static readonly PropertyInfo<Guid> IdProperty =
			RegisterProperty<Guid>(p => p.Id, StringsBiz.Id);
		public virtual Guid Id
		{
			get { return GetProperty(IdProperty); }
			// LoadProperty sets the value without authorisation checks, so only loading code
			// inside subclasses fills it.
			protected set { LoadProperty(IdProperty, value); }
		}

		#endregion

		#region Framework

		protected override object GetIdValue()
		{
			return Id;
		}

		#endregion

		#region DTOs

		protected void FromIdDto(IHasId dto)
		{
			Id = dto.Id;
		}

		#endregion
	}
}

/*
 * Gives sort-ordered phone number lists a Remove that accepts the IPhoneNumber interface.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Csla;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public abstract class PhoneNumbersBase<T, C> : SortOrderListBase<T, C>
		where T : SortOrderListBase<T, C>
		where C : SortOrderBusinessBase<C>, IPhoneNumber
	{
		public bool Remove(IPhoneNumber phoneNumber)
		{
			// A null argument or one that is not of type C cannot be in the list, so the method
			// returns false without searching.
			var item = phoneNumber as C;
			if (item == null)
				return false;
			// Casting to Collection<C> calls the base Remove(C); calling Remove on this would bind
			// back to this overload and recurse.
			return ((Collection<C>)this).Remove(item);
		}

		#region Constructor

		protected PhoneNumbersBase()
            : base()
        {
        }

		#endregion
	}
}

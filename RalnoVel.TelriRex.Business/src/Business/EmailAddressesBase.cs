/*
 * Base for sortable lists of email address objects, adding a Remove that accepts the interface
 * type.
 */
using Csla;
using Dravidor.Business.Csla;
using System;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public abstract class EmailAddressesBase<T, C> : SortOrderListBase<T, C>
        where T : SortOrderListBase<T, C>
        where C : SortOrderBusinessBase<C>, IEmailAddress
    {
        public bool Remove(IEmailAddress emailAddress)
        {
            // A null argument or an IEmailAddress of another concrete type gives false without
            // touching the list. Otherwise the ICollection<C> removal returns whether the item was
            // found.
            C item = emailAddress as C;

            if (item == null)
                return false;

            return ((ICollection<C>)this).Remove(item);
        }
    }
}

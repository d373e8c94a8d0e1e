/*
 * Provides the common base for the recipient lists of an outgoing issue: the parent is read as an
 * OutIssue, and lookups by recipient Id scan the list in order. Each concrete list decides which
 * recipients RemoveUnselectedRecipients drops.
 */
using System;

using Csla;
using Csla.Data;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
	[Serializable()]
	public abstract class  RecipientsBase<T, C> : CoreBusinessListBase<T, C>, IRecipients where T : RecipientsBase<T, C> where C : IRecipient
	{
		#region Properties

        /// <summary>
        /// The cast throws if the list sits under a parent of another type.
        /// </summary>
        public OutIssue OutIssue { get { return (OutIssue)Parent; } }

        public C GetRecipient(Guid id)
        {
            foreach (var item in this)
            {
                if (item.Id == id) return item;
            }
            // No match gives the default of C, which is null for a class type.
            return default(C);
        }

        public bool Contains(IRecipient recipient)
        {
            foreach (var item in this)
            {
                // Matches by Id rather than by reference, so a different object with the same Id
                // counts as contained.
                if (item.Id == recipient.Id) return true;
            }
            return false;
        }

        public abstract void RemoveUnselectedRecipients();
		#endregion

		#region Client

		#endregion
	}
}

/*
 * Keeps the email recipients of an outgoing issue as a child list and answers questions about
 * them: whether any recipient needs a transmittal, whether any has a delivery choice or is a
 * web-portal recipient, and how many have a choice. Recipients are added from typed-in addresses
 * or address records, copied from another list, or read back from RecipientEmailDto records sorted
 * by their company sort key. RemoveUnselectedRecipients drops recipients whose choice is None.
 */
using System;
using System.Collections.Generic;

using Csla;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Geometry;
using RalnoVel.TelriRex.DalEf;


namespace RalnoVel.TelriRex.Business
{
	[Serializable()]
	public class RecipientsEmail : RecipientsBase<RecipientsEmail, RecipientEmail>
	{
        #region Properties

        public bool HasTransmittalRecipients
        {
            get
            {
                // True when at least one recipient has a delivery choice and is neither
                // advice-only nor a web-portal recipient.
                foreach (var item in this)
                {
                    if (item.EmailToCcBcc == EmailToCcBcc.None) continue;
                    if (item.IsAdviceOnly) continue; // no transmittal for advice-only recipients 
                    if (item.IsWebPortalRecipient) continue; // will use email notification
                    return true;
                }
                return false;
            }
        }

        public bool HasAdviceRecipients
        {
            get
            {
                // True when any recipient has a To, Cc or Bcc choice; advice-only and web-portal
                // recipients count too, so this matches ToCcOrBccCount > 0.
                foreach (var item in this)
                {
                    if (item.EmailToCcBcc == EmailToCcBcc.None) continue;
                    return true;
                }
                return false;
            }
        }

        public bool HasWebPortalRecipients
        {
            get
            {
                foreach (var item in this)
                {
                    if (item.IsWebPortalRecipient) return true;
                }
                return false;
            }
        }

        public int ToCcOrBccCount
        {
            get
            {
                // For example, recipients set to To, None and Bcc give 2.
                int count = 0;
                foreach (var item in this)
                {
                    if (item.EmailToCcBcc != EmailToCcBcc.None) count++;
                }
                return count;
            }
        }

        #endregion

        #region Business Methods

        public RecipientEmail AddNew(string email)
        {
            RecipientEmail item = RecipientEmail.NewRecipientEmail(email);
            Add(item);
            return item;
        }

        public RecipientEmail AddNew(EmailAddressInfo emailAddressInfo)
        {
            RecipientEmail item = RecipientEmail.NewRecipientEmail(emailAddressInfo);
            Add(item);
            return item;
        }

        /// <summary>
        /// Adds one new linked recipient per address record, in the given order, with no check for
        /// duplicates.
        /// </summary>
        public void AddRange(IEnumerable<EmailAddressInfo> emailAddressInfos)
        {
            foreach (var item in emailAddressInfos)
            {
                AddNew(item);
            }
        }

        /// <summary>
        /// Matches on the address record id, not the recipient id; Guid.Empty matches the first
        /// typed-in recipient.
        /// </summary>
        public RecipientEmail GetRecipientByEmail(Guid emailAddressId)
        {
            foreach (var item in this)
            {
                if (item.EmailAddressId == emailAddressId) return item;
            }
            return null;
        }

        public override void RemoveUnselectedRecipients()
        {
            // Walks from the end so that removals do not shift items not yet checked.
            for (int index = Count - 1; index >= 0; index--)
            {
                RecipientEmail itemToRemove = this[index];
                if (itemToRemove.EmailToCcBcc == EmailToCcBcc.None) Remove(itemToRemove);
            }
        }

        public void CopyFrom(RecipientsEmail recipientsEmail)
        {
            // A typed-in source address is added here as a new recipient, while a linked one is
            // matched to an existing recipient with the same address record and skipped if there
            // is none. Only the delivery choice is copied, and EmailToCcBcc ignores it on saved
            // recipients. For example, a source set to Cc for record X gives Cc to a new recipient
            // here for X.
            foreach (var item in recipientsEmail)
            {
                RecipientEmail recipient = null;
                if (item.EmailAddressId.IsEmpty())
                {
                    recipient = AddNew(item.Email);
                }
                else
                {
                    recipient = GetRecipientByEmail(item.EmailAddressId);
                }
                if (recipient != null) recipient.EmailToCcBcc = item.EmailToCcBcc;
            }
        }

        #endregion

        #region Client

        internal static RecipientsEmail NewRecipientsEmail()
        {
            return DataPortal.CreateChild<RecipientsEmail>();
        }

        internal static RecipientsEmail GetRecipientsEmail(RecipientEmailDto[] dtos)
        {
            return DataPortal.FetchChild<RecipientsEmail>((object)dtos);
        }

		#endregion

		#region Server

		private void Child_Fetch(RecipientEmailDto[] dtos)
		{
			// A null array leaves the list empty.
			if (dtos == null) return;

            // The SortedList orders recipients by CompanyNameSort; its Add throws if two
            // recipients give keys that compare equal.
            var sortedList = new SortedList<MultiValueSortItem, RecipientEmail>();
            foreach (var dto in dtos)
            {
                var recipientEmail = RecipientEmail.GetRecipientEmail(dto);

                sortedList.Add(recipientEmail.CompanyNameSort, recipientEmail);
            }

			// Change events are held back only while the sorted recipients are added.
			RaiseListChangedEvents = false;
            
            // add sorted recipients
            foreach (var pair in sortedList)
            {
                Add(pair.Value);
            }

            RaiseListChangedEvents = true;
		}

        #endregion


        #region Helpers


        #endregion

    }
}

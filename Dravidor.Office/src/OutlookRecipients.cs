/*
 * A list of recipient strings kept free of case-insensitive duplicates when filled through
 * AddRecipient, then added to a mail item under one recipient type and resolved.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;


namespace Dravidor.Office
{
	public class OutlookRecipients: List<string> {
		static StringComparer s_comparer = StringComparer.CurrentCultureIgnoreCase;

		public void AddRecipient(string recipient){
			// "ABC" is skipped if "abc" is already present; a plain Add bypasses this check.
			if(ContainsRecipient(recipient)) return;
			Add(recipient);
		}

		public bool ContainsRecipient(string recipient){
			foreach (string r in this)
				if(s_comparer.Equals(r, recipient))
					return true;
			return false;
		}

        public void AddToMail(MailItem mailItem, int type){
            foreach (string recipient in this)
            {
				if(String.IsNullOrEmpty(recipient))
				continue;
                Recipient rec = mailItem.Recipients.Add(recipient);
                // The type is Outlook's numeric recipient type, such as To, CC or BCC.
                rec.Type = type;
				rec.Resolve();
            }		
        }

	}
}

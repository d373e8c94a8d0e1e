/*
 * Holds file paths and attaches each file to a mail item by value, showing the file name and
 * placing it after the body text.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;



namespace Dravidor.Office
{
	public class OutlookAttachments: List<string> {
		public void AddAttachments(MailItem mailItem){
            int i = 1;
            // Position is one past the body length, so a 40-character body puts every attachment
            // at position 41.
            int j = 1;
            if (mailItem.Body != null)
                j += mailItem.Body.Length;

            foreach (string attachment in this){
                string fName = System.IO.Path.GetFileName(attachment);
                mailItem.Attachments.Add(attachment, i, j, fName);
            }		
        }
	}
}

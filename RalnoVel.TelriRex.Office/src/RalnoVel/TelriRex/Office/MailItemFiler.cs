/*
 * Pairs an Outlook mail item with the EmailToFile settings that say how to file it; the
 * one-argument constructor creates fresh settings from the item's search key.
 */
using Outlook = Microsoft.Office.Interop.Outlook;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.Office
{
    public class MailItemFiler
    {
        public Outlook.MailItem MailItem { get; private set; }
        public EmailToFile EmailToFile { get; private set; }

        public MailItemFiler(Outlook.MailItem mailItem)
        {
            MailItem = mailItem;
            EmailToFile = mailItem.NewEmailToFile();
        }

        public MailItemFiler(Outlook.MailItem mailItem, EmailToFile emailToFile)
        {
            MailItem = mailItem;
            EmailToFile = emailToFile;
        }
    }
}

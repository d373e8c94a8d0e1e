/*
 * Carries one email's EF entity, recipients, attachments and edit flag alongside the inherited
 * owned folder item data.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;

namespace RalnoVel.TelriRex.Business
{
    internal class DalEfEmailData : DalEfOwnedFolderItemData
    {

        public DalEf.Email Email { get; set; }
        public DalEfEmailRecipients Recipients { get; private set; }
        public DalEfEmailAttachments Attachments { get; private set; }
        public bool CanEdit { get; set; }

        /// <summary>
        /// Both collections start empty and only this class can replace them, so they are set from
        /// construction onward.
        /// </summary>
        public DalEfEmailData()
        {
            Recipients = new DalEfEmailRecipients();
            Attachments = new DalEfEmailAttachments();
        }
    }
}

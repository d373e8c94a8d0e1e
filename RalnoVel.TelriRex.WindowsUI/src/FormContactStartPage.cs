/*
 * Shows the start page for one contact. LoadSummaryAsync fetches the contact summary for m_id,
 * keeps it in m_contactSummary, and fills the title, tags and notes, email boxes and document
 * collections from it. Bookmark binding and the new email box and new document collection handlers
 * read that stored summary, so they do nothing until a load has set it. Later saves and deletions
 * of the same contact reload the page or close it.
 */
using System;
using System.Threading.Tasks;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Dockable start page for one contact: its tags and notes, bookmarks, email boxes and
    /// document collections.
    /// </summary>
    public class FormContactStartPage : FormOwnerStartPage
    {
        /// <summary>
        /// Set only by LoadSummaryAsync, so it stays null until the first load finishes; the
        /// handlers below check for that.
        /// </summary>
        private ContactSummary m_contactSummary;

        public FormContactStartPage(Guid contactId) : base(contactId)
        {
            btnEditOwner.Text = " Edit contact...";
            tabOwner.Text = "Contact";
            tabOwner.SetImage(imageList, Properties.Resources.Contact16);
        }

        protected override OwnerType OwnerType => OwnerType.Contact;

        protected override async Task LoadSummaryAsync()
        {
            var summary = await ContactSummary.GetContactSummaryAsync(m_id);
            m_contactSummary = summary;
            BindUITitle(summary.FirstNameSurname, summary.FolderPath, summary.IsArchived);
            ctlTagsNotes.LoadTagsNotes(summary);

            // These two calls are not awaited, so both lists start loading and the summary load
            // returns without waiting for either of them.
            _ = ctlEmailBoxList.BindUIContactAsync(summary);
            _ = ctlDocumentCollectionList.BindUIContactAsync(summary);
        }

        protected override async Task BindUIBookmarksAsync()
        {
            // Bookmarks can be requested before the summary exists, and in that case nothing is
            // bound.
            if (m_contactSummary == null) return;
            // The animator is disposed after the await, and also when the bookmark load throws.
            using (new EllipsisAnimator(tabBookmarks))
            {
                await ctlBookmarkList.BindUIContactAsync(m_contactSummary);
            }
        }

        protected override void EditOwner(object sender, EventArgs e)
        {
            FormMain.Instance.EditContact(m_id);
        }

        protected override void NewDocumentCollection(object sender, EventArgs e)
        {
            if (m_contactSummary == null || !FormMain.InstanceExists) return;
            FormMain.Instance.NewDocumentCollectionContact(m_contactSummary);
        }

        protected override void NewEmailBox(object sender, EventArgs e)
        {
            if (m_contactSummary == null || !FormMain.InstanceExists) return;
            FormMain.Instance.NewEmailBoxContact(m_contactSummary);
        }

        /// <summary>
        /// A save of this contact shows its new details.
        /// </summary>
        public override void OnObjectSaved(object obj)
        {
            // Only a save of this same contact reloads the page, and the reload is not awaited.
            if (obj is Contact contact && contact.Id == m_id)
                _ = TryLoadAsync();
        }

        public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
            if (type == typeof(Contact) && id == m_id) Close();
        }
    }
}

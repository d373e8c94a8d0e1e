/*
 * Fills the shared owner start page with one company. The constructor adds a contact info control
 * to the owner area and relabels the edit button and the tab. LoadSummaryAsync fetches the company
 * summary, keeps it and shows it in the title, contact info, tags and notes. It then starts the
 * email box and document collection lists without awaiting them. Bookmarks, new email boxes and
 * new document collections use the kept summary and do nothing until it is loaded. A save of this
 * company reloads the page, and a delete closes it.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Dockable start page for one company: its details and contacts, tags and notes, bookmarks,
    /// email boxes and document collections.
    /// </summary>
    public class FormCompanyStartPage : FormOwnerStartPage
    {
        private CompanySummary m_companySummary;
        private CtlCompanyContactInfo ctlCompany;

        public FormCompanyStartPage(Guid companyId) : base(companyId)
        {
            ctlCompany = new CtlCompanyContactInfo();
            ctlCompany.AutoScroll = true;
            ctlCompany.Dock = DockStyle.Top;
            ctlCompany.Id = companyId;
            pnlOwnerFill.Controls.Add(ctlCompany);
            ctlCompany.BringToFront();
            btnEditOwner.Text = " Edit company...";
            tabOwner.Text = "Company";
        }

        protected override OwnerType OwnerType => OwnerType.Company;

        protected override async Task LoadSummaryAsync()
        {
            var summary = await CompanySummary.GetCompanySummaryAsync(m_id);
            BindUISummary(summary);

            // Not awaited, so LoadSummaryAsync returns while the two lists fill.
            _ = ctlEmailBoxList.BindUICompanyAsync(summary);
            _ = ctlDocumentCollectionList.BindUICompanyAsync(summary);
        }

        private void BindUISummary(CompanySummary summary)
        {
            m_companySummary = summary;
            BindUITitle(summary.Name, summary.FolderPath, summary.IsArchived);
            ctlCompany.Company = summary.Name;
            _ = ctlCompany.ReloadInfoAsync();
            ctlTagsNotes.LoadTagsNotes(summary);
        }

        protected override async Task BindUIBookmarksAsync()
        {
            // m_companySummary is null until the first load has finished.
            if (m_companySummary == null) return;
            using (new EllipsisAnimator(tabBookmarks))
            {
                await ctlBookmarkList.BindUICompanyAsync(m_companySummary);
            }
        }

        protected override void EditOwner(object sender, EventArgs e)
        {
            FormMain.Instance.EditCompany(m_id);
        }

        protected override void NewDocumentCollection(object sender, EventArgs e)
        {
            // Besides the summary, FormMain must exist, since the new collection is created
            // through it.
            if (m_companySummary == null || !FormMain.InstanceExists) return;
            FormMain.Instance.NewDocumentCollectionCompany(m_companySummary);
        }

        protected override void NewEmailBox(object sender, EventArgs e)
        {
            if (m_companySummary == null || !FormMain.InstanceExists) return;
            FormMain.Instance.NewEmailBoxCompany(m_companySummary);
        }

        /// <summary>
        /// A save of this company shows its new details.
        /// </summary>
        public override void OnObjectSaved(object obj)
        {
            // Saves of other companies or other object types are ignored.
            if (obj is Company company && company.Id == m_id)
                _ = TryLoadAsync();
        }

        public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
            if (type == typeof(Company) && id == m_id) Close();
        }
    }
}

/*
 * Shows a docked list of emails for either one email box or a search option, with loading handed
 * to the embedded list control. Each public constructor stores one source and sets the title.
 * OnShown binds the control from that source, and ReloadList rebinds it. Save and delete
 * notifications about the box or its owner refresh the title or close the form.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Keyoti.RapidSpell;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormEmailList : FormDockBaseOnObjectXyz, IHasId
    {
		private IEmailBox m_emailBox;
        private EmailSearchOption m_searchOption = null;

        protected FormEmailList() 
        {
            InitializeComponent();
        }

		public FormEmailList(IEmailBox emailBox) : this()
		{
			m_emailBox = emailBox;
			SetText();
		}

		public FormEmailList(EmailSearchOption searchOption) : this()
		{
			m_searchOption = searchOption;
			SetText();
		}

		private void SetText()
        {
            // A search option takes priority over the box for the title. If neither is set, Text
            // keeps the designer value.
            if (m_searchOption is not null)
            {
                Text = StringsCtw.EmailSearchResults;
            }
            else if (m_emailBox is not null)
			{
				Text = m_emailBox.ToString();
			}
		}
		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);

            this.BeforeLoading(true);

            if (m_searchOption is not null)
            {
                await ctlEmailList.BindUIAsync(m_searchOption);
            }
            else
            {
                await ctlEmailList.BindUIAsync(m_emailBox.Id);
            }

			this.AfterLoading(true);

            ctlEmailList.OnShown();
        }

		/// <summary>
		/// Set the icon for this form
		/// </summary>
		protected override void SetIcon()
		{
			SetIcon(Resources.EmailBox16);
		}

		public override string HelpKeyword => ctlEmailList.HelpKeyword;

		public async Task ReloadList()
		{
			// A reload is skipped while the control is still loading, so loads never overlap.
			if (ctlEmailList.IsLoading)
				return;

			this.BeforeLoading(true);
			await ctlEmailList.BindUIAsync();
			this.AfterLoading(true);
		}

		public override void OnObjectSaved(object obj)
        {
			if (m_emailBox == null)
				return;

			if (obj is EmailBox saved)
            {
	            if (saved.Id == m_emailBox.Id)
	            {
		            // Only an EmailBoxInfo is refreshed from the saved box before the title is
		            // rebuilt.
		            if (m_emailBox is EmailBoxInfo ebi)
			            ebi.OnObjectSaved(saved);
		            SetText();
	            }
            }
        }

        public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
	        if (sender == this)
				return;

			if (m_emailBox == null)
				return;

			// The form closes when the box itself is deleted, or when its owning project, company
			// or contact is deleted.
			if (m_emailBox.Id == id)
				Close();

            if (type == typeof(Project) || type == typeof(Company) || type == typeof(Contact))
			{
				if (m_emailBox.OwnerId == id)
					Close();
			}
        }

		/// <summary>
		/// Forms without a box, such as search results, report Guid.Empty.
		/// </summary>
		Guid IHasId.Id => m_emailBox?.Id ?? Guid.Empty;
	}
}

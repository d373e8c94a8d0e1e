using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Csla.Core;
using Keyoti.RapidSpell;
using Dravidor.Business;
using Dravidor.Windows;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormEmailEdit : FormDockBaseEdit
    {
		private Guid m_id;

		/// <summary>
		/// No parameterless constructor.        
		/// </summary>
		protected FormEmailEdit()
        {
            InitializeComponent();
			// Subscribing here means both public constructors get the handler, since each chains
			// to this one.
			ctlEmailEdit.bindObject.CurrentItemChanged += OnCurrentItemChanged;
		}

		/// <summary>
		/// Creates a new instance of the form to edit the email with the given id
		/// </summary>
		/// <param name="emailId">Id of the email to load.</param>
		public FormEmailEdit(Guid emailId) : this()
        {
            m_id = emailId;
        }

  		/// <summary>
		/// Creates a new instance of the form to edit an existing email
		/// </summary>
		/// <param name="email"></param>
		public FormEmailEdit(Email email) : this()
		{
			BusinessObject = email;
		}

		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);

			if (DesignMode)
				return;

			ctlEmailEdit.OnShown();

			BeforeLoading();

			// Only the id constructor needs a fetch; the Email constructor has already set
			// BusinessObject.
			if (Email == null)
				await TryLoadEmailAsync();

			BindUI();

			AfterLoading();
		}

		/// <summary>
		/// Set the icon for this form
		/// </summary>
		protected override void SetIcon()
		{
			SetIcon(Resources.Email16);
		}

		public override string HelpKeyword => ctlEmailEdit.GetHelpKeyword();

		private async Task TryLoadEmailAsync()
		{
			try
			{
				var email = await Email.GetEmailAsync(m_id);
				BusinessObject = email;
			}
			catch (Exception ex)
			{
				// After a failed load BusinessObject stays null, so BindUI below binds nothing and
				// the form stays open empty.
				UIHelper.ShowLoadFailedMessage(StringsBiz.Email, ex);
			}
		}

		/// <summary>
		/// Returns the Email object
		/// </summary>
		public Email Email => BusinessObject as Email;

		/// <summary>
		/// Update the UI with values from the business object
		/// </summary>
		private void BindUI()
		{
			try
			{
				var bizObj = Email;
				if (bizObj == null)
					return;

				ctlEmailEdit.BindUI(bizObj);
			}
			catch (Exception e)
			{
				FormMessage.ShowError(e);
			}
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			var result = await ctlEmailEdit.RebindUIAsync(saveObject, rebind);
			// Only a successful save swaps in the control's email, because the saved object can be
			// a different instance from the one loaded.
			if (saveObject)
			{
			    if (result)
			    {
			        var email = ctlEmailEdit.Email;
			        BusinessObject = email;
			    }
			}

			if (rebind)
				OnCurrentItemChanged(this, null);

			AfterRebindUI(saveObject, result);

			return result;
		}

		public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
		{
			// The form ignores deletions it raised itself.
			if (sender == this)
				return;

			var email = Email;
			if (email == null)
				return;

			// A deleted mailbox is matched by EmailBoxId, and a deleted project, company or
			// contact by OwnerId.
			if (type == typeof(EmailBox))
			{
				if (email.EmailBoxId == id)
					Close();
			}
			else if (type == typeof(Project) || type == typeof(Company) || type == typeof(Contact))
			{
				if (email.OwnerId == id)
					Close();
			}
		}
	}
}

/*
 * Edit dialog for a Company business object. The form is built either from an id, fetched later,
 * or from a given object, and a null object becomes a new company. OnShown starts the country and
 * address-description loads without awaiting them, fetches the company if none was given, binds
 * the UI (which opens an edit on the company), then awaits the category and tag loads.
 * RebindUIAsync unbinds every binding source, then applies and saves the edit or cancels it, and
 * rebinds on request or when the operation did not complete. The Addresses tab keeps its buttons
 * and detail editors in step with the current row, and reorders rows through a sorted view.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Controls;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormCompanyEdit : FormDockBaseEdit
	{
		/// <summary>
		/// Id read by TryLoadCompanyAsync; it keeps the Guid default when the form is built from a
		/// Company.
		/// </summary>
		private Guid m_id;
		/// <summary>
		/// Sorted view over company.Addresses, set by BindUI. It stays null until a company is
		/// bound, and SortAndReposition refreshes it after each move.
		/// </summary>
		private ISortable m_sortedAddresses;
		
		/// <summary>
		/// Shared setup for both public constructors. InitializeComponent must run first, because
		/// the fields used below are created there.
		/// </summary>
		protected FormCompanyEdit()
		{
			InitializeComponent();
			
			gridAddresses.AddBlankFillColumn();
			
			SetUpBindings();

			ctlUrlDropTarget.MemoryStreamsDropped += OnCtlUrlDropTargetMemoryStreamsDropped;
		}

		/// <summary>
		/// Only records the id. Company stays null here, so OnShown fetches it.
		/// </summary>
		public FormCompanyEdit(Guid companyId)
			: this()
		{
			m_id = companyId;
		}
		
		public FormCompanyEdit(Company company)
			: this()
		{
			// A null argument yields a new company, so OnShown later sees IsNew and focuses the
			// name box.
			if (company == null) company = Company.NewCompany();
			BusinessObject = company;
		}

		private void SetUpBindings()
		{
			ctlCategory.Bind(bindObject, Company.CategoryProperty);
			txtName.Bind(bindObject, Company.NameProperty);

			lnkCreateCompanyFolder.BindEnabled(bindObject, Company.CanCreateFolderProperty);

			chkIsArchived.Bind(bindObject, Company.IsArchivedProperty);

			ctlLocalitySelect.BindDisplay(bindAddresses, CompanyAddress.LocalityDisplayProperty);
			ctlLocalitySelect.BindCountryCode(bindAddresses, CompanyAddress.CountryCodeProperty);

			// Item edits in all four child sources go to the same OnCurrentItemChanged handler.
			bindTagsNotes.CurrentItemChanged += OnCurrentItemChanged;
			bindPhoneNumbers.CurrentItemChanged += OnCurrentItemChanged;
			bindEmailAddresses.CurrentItemChanged += OnCurrentItemChanged;
			bindAddresses.CurrentItemChanged += OnCurrentItemChanged;
		}

		/// <summary>
		/// BindUI must follow the company fetch because it reads Company. Categories and tags are
		/// loaded only after binding, and both are awaited before AfterLoading.
		/// </summary>
		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			
			BeforeLoading();
			var loadCountries = TryLoadCountriesAsync();
			var loadAddressDescriptions = TryLoadAddressDescriptionsAsync();
			if(Company == null) await TryLoadCompanyAsync();
			
			BindUI();
			
			var loadCategories = TryLoadCategoriesAsync();
			var loadTags = ctlTagsNotesEdit.TryLoadTagsAsync(OwnerType.Company);

			await Task.WhenAll(loadCategories, loadTags);

			AfterLoading();
			// For a new company, the cursor starts in the name box.
			if (Company != null && Company.IsNew) txtName.Focus();
		}

		protected override void SetIcon()
		{
			base.SetIcon(Resources.Company16);
		}

		/// <summary>
		/// Any other tab, including Tags + notes, gives no help keyword.
		/// </summary>
		public override string HelpKeyword
		{
			get
			{
				TabPage tabPage = tabs.SelectedTab;
				
				if (tabPage == tabCompany) return "company-company";
				else if (tabPage == tabPhoneNumbers) return "phone-numbers";
				else if (tabPage == tabEmailAddresses) return "email-addresses";
				else if (tabPage == tabAddresses) return "company-addresses";
				else return null;
			}
		}

		/// <summary>
		/// On failure a message is shown and BusinessObject is left unset, so BindUI takes its null
		/// branch.
		/// </summary>
		private async Task TryLoadCompanyAsync()
		{
			try
			{
				Company instance = await Company.GetCompanyAsync(m_id);
				BusinessObject = instance;
			}
			catch (Exception ex)
			{
				UIHelper.ShowLoadFailedMessage(StringsBiz.Company, ex);
			}
		}

		public Company Company => BusinessObject as Company;

		private BindingSource bindFolder => ctlFolder.bindObject;

		private BindingSource bindTagsNotes => ctlTagsNotesEdit.bindObject;

		private BindingSource bindPhoneNumbers => ctlPhoneNumbers.bindPhoneNumbers;

		private BindingSource bindEmailAddresses => ctlEmailAddresses.bindEmailAddresses;

		/// <summary>
		/// With no company, each source is bound to a type only, so the controls keep their columns
		/// and bindings but show no data. Otherwise BeginEdit runs before binding, so that
		/// RebindUIAsync can later commit with ApplyEdit or roll back with CancelEdit.
		/// </summary>
		private void BindUI()
		{
			if (DesignMode) return;

			var company = Company;
			
			if (company == null)
			{
				bindObject.DataSource = typeof(Company);
				bindPhoneNumbers.DataSource = typeof(IPhoneNumber);
				bindEmailAddresses.DataSource = typeof(IEmailAddress);
				bindAddresses.DataSource = typeof(RalnoVel.TelriRex.Business.IAddress);
				return;
			}
			
			company.BeginEdit();
			bindObject.DataSource = company;

			ctlFolder.BindUI(company.Folder);
			ctlTagsNotesEdit.BindUI(company.TagsNotes);
			
			ctlEmailAddresses.BindUISortOrderList(company.EmailAddresses);
			ctlPhoneNumbers.BindUISortOrderList(company.PhoneNumbers);

			m_sortedAddresses = bindAddresses.BindUISortOrderList(company.Addresses);

			// The archive toggle is hidden for the user's own company.
			if (company.IsMyCompany)
			{
				lblArchived.Visible = false;
				chkIsArchived.Visible = false;
			}
		}

		private async Task TryLoadCategoriesAsync()
		{
			try
			{
				var arrays = await CompanyUsedStringValues.GetArraysAsync();
				ctlCategory.SetVirtualFolders(arrays.Categories);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// List-change events are switched off while the sources are unbound, and switched back on
		/// after any rebind. For example, if a save throws with rebind false, operationCompleted
		/// stays false, so BindUI runs again (opening a fresh edit) and ResetBindings refreshes the
		/// controls, leaving the form editable.
		/// </summary>
		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			
			bool operationCompleted = false;

			bindObject.RaiseListChangedEvents = false;
			bindFolder.RaiseListChangedEvents = false;

			bindTagsNotes.RaiseListChangedEvents = false;
			bindPhoneNumbers.RaiseListChangedEvents = false;
			bindEmailAddresses.RaiseListChangedEvents = false;

			bindAddresses.RaiseListChangedEvents = false;
			
			try
			{
				// Child sources are unbound before bindObject, the source holding the company they
				// belong to.
				bindPhoneNumbers.Unbind(saveObject);
				bindEmailAddresses.Unbind(saveObject);
				bindAddresses.Unbind(saveObject);
				bindTagsNotes.Unbind(saveObject);
				bindFolder.Unbind(saveObject);
				bindObject.Unbind(saveObject);

				var company = Company;
				
				if (saveObject)
				{
					company.ApplyEdit();
					
					try
					{
						company = await company.SaveAsync();
						// SaveAsync returns the saved instance, which replaces the form's business
						// object and is what OnObjectSaved announces.
						BusinessObject = company;
						
						ObjectEventHelper.Instance.OnObjectSaved(this, company);
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					company.CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
				// BindUI runs while events are still off, and the ResetBindings calls below push
				// the new data to the controls.
				if (rebind || !operationCompleted) BindUI();
			
				bindObject.RaiseListChangedEvents = true;
				bindFolder.RaiseListChangedEvents = true;
				
				bindTagsNotes.RaiseListChangedEvents = true;

				bindPhoneNumbers.RaiseListChangedEvents = true;
				bindEmailAddresses.RaiseListChangedEvents = true;
				
				bindAddresses.RaiseListChangedEvents = true;
				
				if (rebind || !operationCompleted)
				{
					bindObject.ResetBindings(false);
					bindFolder.ResetBindings(false);
					bindTagsNotes.ResetBindings(false);
					
					bindPhoneNumbers.ResetBindings(false);
					bindEmailAddresses.ResetBindings(false);
					
					bindAddresses.ResetBindings(false);
				}
				
				AfterRebindUI(saveObject, operationCompleted);
			}
			
			return operationCompleted;
		}

		private void CreateCompanyFolder(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Company.CreateFolder();

				CtlStatus.SetStatusAndTimeOutAndHideProgressSpinner(StringsCtw.FolderCreatedSuccessfully);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// Only dropped files ending in .url or .website are used. If none are left, a message is
		/// shown with the original drop count. Entries without a stream are skipped.
		/// </summary>
		private void OnCtlUrlDropTargetMemoryStreamsDropped(object sender, MemoryStreamsDroppedEventArgs e)
		{
			var company = Company;
			if (company == null) return;
			
			var sources = e.FileNameMemoryStreams;
			if (sources == null) return;
			
			var originalCount = sources.Length;

			sources = sources.FilterByExtension(".url", ".website");
			if (sources.Length == 0)
			{
				CtUIHelper.ShowNoUrlMessage(originalCount, 0);
				return;
			}

			try
			{
				foreach (var memoryStreamSource in sources)
				{
					if (memoryStreamSource.MemoryStream == null) continue;
					
					var title = Path.GetFileNameWithoutExtension(memoryStreamSource.FileName);
					var url = UrlHelper.GetUrl(memoryStreamSource.MemoryStream);
					// With several usable files, each non-empty URL overwrites Website, so the
					// last one wins.
					if (!String.IsNullOrEmpty(url)) company.Website = url;
				}
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		private async Task TryLoadCountriesAsync()
		{
			try
			{
				var list = await CountryList.LoadInstanceAsync();

				cboCountryCode.SuspendBindingsAndSetDataSource(bindCountry, list.Clone());
			}
			catch (Exception ex)
			{
				UIHelper.ShowLoadFailedMessage(StringsBiz.CountryList, ex);
			}
		}

		private async Task TryLoadAddressDescriptionsAsync()
		{
			try
			{
				var list = await CommonStrings.GetValuesAsync(CommonStringType.AddressType);

				cboAddressDescription.SuspendBindingsAndSetDataSource(list.Clone());
			}
			catch (Exception ex)
			{
				// A failure here is only passed to Dump and shows no message. The description
				// combo then has no list items, but its Text binding still works.
				ex.Dump();
			}
		}

		private void NewAddress(object sender, EventArgs e)
		{
			// Mono's AddNew leaves the current row where it was (Windows' makes the new one current)
			// and raises no CurrentChanged for a first row, so both are done here.
			bindAddresses.SetPosition(bindAddresses.AddNew());
			OnBindAddressesCurrentChanged(bindAddresses, EventArgs.Empty);
			cboAddressDescription.Focus();
		}

		/// <summary>
		/// Set while RemoveCurrent runs, so the CurrentChanged raised by the removal leaves the
		/// delete button alone. The finally block then sets it from the final count.
		/// </summary>
		private bool m_deletingAddress = false;
		
		private void DeleteAddress(object sender, EventArgs e)
		{
			if (bindAddresses.Count == 0) return;
			
			m_deletingAddress = true;
			
			try
			{
				bindAddresses.RemoveCurrent();
			}
			finally
			{
				m_deletingAddress = false;
				btnDeleteAddress.Enabled = bindAddresses.Count > 0;
			}
		}

		/// <summary>
		/// Detail editors are enabled only when a row exists, and moving needs at least two rows.
		/// With one address, the fields and delete are enabled but both move buttons are disabled.
		/// </summary>
		private void OnBindAddressesCurrentChanged(object sender, EventArgs e)
		{
			bool b = bindAddresses.Count > 0;

			cboAddressDescription.Enabled = b;
			cboCountryCode.Enabled = b;
			
			txtLine1.Enabled = b;
			txtLine2.Enabled = b;
			txtLine3.Enabled = b;

			txtLocality.Enabled = b;
			txtState.Enabled = b;
			txtPostCode.Enabled = b;

			if (!m_deletingAddress) btnDeleteAddress.Enabled = b;
			
			bool canMove = bindAddresses.Count > 1;
			btnMoveUpAddress.Enabled = canMove;
			btnMoveDownAddress.Enabled = canMove;
		}
		
		/// <summary>
		/// Current address row, or null if there is no current item or it is not an ISortOrder.
		/// </summary>
		private ISortOrder Address => bindAddresses.Current as ISortOrder;

		private void MoveUpAddress(object sender, EventArgs e)
		{
			var sortOrder = Address;
			if (sortOrder == null) return;
			
			Company.Addresses.MoveUp(sortOrder);
			SortAndReposition(sortOrder);
		}

		private void MoveDownAddress(object sender, EventArgs e)
		{
			var sortOrder = Address;
			if (sortOrder == null) return;
			
			Company.Addresses.MoveDown(sortOrder);
			SortAndReposition(sortOrder);
		}

		/// <summary>
		/// After MoveUp or MoveDown changes the order, refreshing the view re-sorts the rows.
		/// Re-selecting the moved item keeps the selection on it instead of on whatever now sits at
		/// the old index.
		/// </summary>
		private void SortAndReposition(ISortOrder current)
		{
			m_sortedAddresses.RefreshSort();
			bindAddresses.SetPosition(current);
		}

		/// <summary>
		/// Each change to the website text is passed straight to the email addresses control.
		/// </summary>
		private void OnWebsiteTextChanged(object sender, EventArgs e)
		{
			ctlEmailAddresses.SetCompanyWebsite(txtWebsite.Text);
		}

		private void OpenWebsite(object sender, EventArgs e)
		{
			ProcessHelper.TryOpenWebsite(Company.Website);
		}

		protected override void OnObjectSaved(object sender, ObjectSavedEventArgs e)
		{
			if (e.Object is CompanyNote note)
			{
				var company = Company;
				// A note saved elsewhere is forwarded only when its Id matches this company's
				// TagsNotes. Base handling follows in every case.
				if (company != null && company.TagsNotes.Id == note.Id) company.TagsNotes.OnObjectSaved(note);
			}
			
			base.OnObjectSaved(sender, e);
		}
	}
}

/*
 * Lets the user pick which company address, phone, fax and email appear on the letterhead, storing
 * each pick as a Guid id on a SiteConfiguration. The constructor binds the combos, the checkbox
 * and the preview label once against bindObject. BindUI then fills each combo with a fresh id list
 * headed by a Guid.Empty "not used" entry, awaits the configuration, opens an edit level, resets
 * stale ids and only then sets the configuration as the data source. UnbindUI must follow, to
 * unbind and commit that edit level with ApplyEdit. While bound, configuration changes enable Next
 * only when it is valid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;


namespace RalnoVel.TelriRex.WindowsUI.Welcome
{
	/// <summary>
	/// Wizard page choosing which company address, phone, fax and email appear on report
	/// letterheads, edited through a SiteConfiguration.
	/// </summary>
	public class Page6CompanyLetterhead : PageBase
	{
		private LblLabel lblBlurb;

		private LblLabel txtPreview;

		private LblLabel lblPreview;

		private LblLabel lblCompanyEmailAddress;

		private LblLabel lblAddress;

		private CboComboBox cboFax;

		private LblLabel lblFax;

		private CboComboBox cboAddress;

		private CboComboBox cboPhone;

		private CboComboBox cboEmail;

		private LblLabel lblPhone;

		private ChkCheckBox chkIncludeWebsite;

		private IContainer components = null;

		/// <summary>
		/// Returns null until BindUI assigns an instance, because InitializeComponent sets the data
		/// source to the type only.
		/// </summary>
		private SiteConfiguration SiteConfiguration
		{
			get
			{
				return this.bindObject.DataSource as SiteConfiguration;
			}
		}

		public Page6CompanyLetterhead()
		{
			this.InitializeComponent();
			base.Prompt = StringsCtw.SetUpYourCompanyLetterhead;
			// Bindings are made once, against the SiteConfiguration type set in
			// InitializeComponent, so each BindUI only has to swap in a loaded instance.
			this.SetUpBindings();
		}

		public override string HelpKeyword
		{
			get
			{
				return "configuration-reports";
			}
		}

		/// <summary>
		/// Rebuilt from Company.Addresses on every call, so changes made on the address page show
		/// here. Two addresses give three items: "not used" with Guid.Empty, then each description
		/// with its Id.
		/// </summary>
		private Dravidor.Business.DisplayValueItems GetCompanyAddresses()
		{
			Dravidor.Business.DisplayValueItems displayValueItems = new Dravidor.Business.DisplayValueItems();
			// Guid.Empty is the "not used" entry, so an unset id still matches an item in the
			// list.
			displayValueItems.Add(Dravidor.Business.StringsBiz.NotUsedBrackets, Guid.Empty);
			foreach (CompanyAddress address in base.Company.Addresses)
			{
				displayValueItems.Add(address.Description, address.Id);
			}
			return displayValueItems;
		}

		private Dravidor.Business.DisplayValueItems GetCompanyEmailAddresses()
		{
			Dravidor.Business.DisplayValueItems displayValueItems = new Dravidor.Business.DisplayValueItems();
			displayValueItems.Add(Dravidor.Business.StringsBiz.NotUsedBrackets, Guid.Empty);
			foreach (CompanyEmailAddress emailAddress in base.Company.EmailAddresses)
			{
				displayValueItems.Add(emailAddress.Description, emailAddress.Id);
			}
			return displayValueItems;
		}

		/// <summary>
		/// Also called for the fax list, so the phone and fax combos get equal but separate item
		/// lists.
		/// </summary>
		private Dravidor.Business.DisplayValueItems GetCompanyPhoneNumbers()
		{
			Dravidor.Business.DisplayValueItems displayValueItems = new Dravidor.Business.DisplayValueItems();
			displayValueItems.Add(Dravidor.Business.StringsBiz.NotUsedBrackets, Guid.Empty);
			foreach (CompanyPhoneNumber phoneNumber in base.Company.PhoneNumbers)
			{
				displayValueItems.Add(phoneNumber.Description, phoneNumber.Id);
			}
			return displayValueItems;
		}

		/// <summary>
		/// Being async void, this returns to the wizard at the first await, so the configuration is
		/// bound later and callers cannot wait for it.
		/// </summary>
		public override async void BindUI()
		{
			base.BindUI();
			Dravidor.Business.DisplayValueItems companyAddresses = this.GetCompanyAddresses();
			Dravidor.Business.DisplayValueItems companyPhoneNumbers = this.GetCompanyPhoneNumbers();
			// Fax gets its own list, because two combos on one data source would share a currency
			// manager and move together.
			Dravidor.Business.DisplayValueItems faxNumbers = this.GetCompanyPhoneNumbers();
			Dravidor.Business.DisplayValueItems emailAddresses = this.GetCompanyEmailAddresses();
			this.cboAddress.DataSource = companyAddresses;
			this.cboPhone.DataSource = companyPhoneNumbers;
			this.cboFax.DataSource = faxNumbers;
			this.cboEmail.DataSource = emailAddresses;
			// Lists are assigned before the await, so the combos are filled by the time the
			// configuration binds.
			SiteConfiguration siteConfiguration = await this.FormWelcomeWizard.TryLoadSiteConfigurationAsync();
			// A page left while loading was unbound without an edit level; it binds when shown again.
			if (!base.IsCurrentPage) return;
			// Opening the edit level before the stale-id resets puts those resets inside it, so
			// UnbindUI's ApplyEdit commits them together with the user's picks.
			siteConfiguration.BeginEdit();
			// An id that no longer matches a company item, such as an address deleted on the
			// previous page, falls back to "not used".
			if (siteConfiguration.AddressId.IsNotEmpty() && !companyAddresses.HasValue(siteConfiguration.AddressId))
			{
				// Guid.Empty is the value of the first "not used" item, so the combo then shows
				// that entry.
				siteConfiguration.AddressId = Guid.Empty;
			}
			if (siteConfiguration.PhonePhoneNumberId.IsNotEmpty() && !companyPhoneNumbers.HasValue(siteConfiguration.PhonePhoneNumberId))
			{
				siteConfiguration.PhonePhoneNumberId = Guid.Empty;
			}
			if (siteConfiguration.FaxPhoneNumberId.IsNotEmpty() && !faxNumbers.HasValue(siteConfiguration.FaxPhoneNumberId))
			{
				siteConfiguration.FaxPhoneNumberId = Guid.Empty;
			}
			if (siteConfiguration.EmailAddressId.IsNotEmpty() && !emailAddresses.HasValue(siteConfiguration.EmailAddressId))
			{
				siteConfiguration.EmailAddressId = Guid.Empty;
			}
			// Bound last, after the ids are cleaned, so the combos and the preview only ever see
			// ids that are in their lists.
			this.bindObject.DataSource = siteConfiguration;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblBlurb = new LblLabel();
			this.txtPreview = new LblLabel();
			this.lblPreview = new LblLabel();
			this.lblCompanyEmailAddress = new LblLabel();
			this.lblAddress = new LblLabel();
			this.cboFax = new CboComboBox();
			this.lblFax = new LblLabel();
			this.cboAddress = new CboComboBox();
			this.cboPhone = new CboComboBox();
			this.cboEmail = new CboComboBox();
			this.lblPhone = new LblLabel();
			this.chkIncludeWebsite = new ChkCheckBox();
			((System.ComponentModel.ISupportInitialize)this.bindObject).BeginInit();
			this.pnlContent.SuspendLayout();
			this.pnlBlurb.SuspendLayout();
			base.SuspendLayout();
			BindingSource bindingSource = this.bindObject;
			Type type = typeof(SiteConfiguration);
			bindingSource.DataSource = type;
			this.pnlContent.Controls.Add(this.txtPreview);
			this.pnlContent.Controls.Add(this.lblPreview);
			this.pnlContent.Controls.Add(this.lblCompanyEmailAddress);
			this.pnlContent.Controls.Add(this.lblAddress);
			this.pnlContent.Controls.Add(this.cboFax);
			this.pnlContent.Controls.Add(this.lblFax);
			this.pnlContent.Controls.Add(this.cboAddress);
			this.pnlContent.Controls.Add(this.cboPhone);
			this.pnlContent.Controls.Add(this.cboEmail);
			this.pnlContent.Controls.Add(this.lblPhone);
			this.pnlContent.Controls.Add(this.chkIncludeWebsite);
			this.pnlBlurb.Controls.Add(this.lblBlurb);
			this.lblBlurb.AutoSize = true;
			this.lblBlurb.Location = new System.Drawing.Point(9, 15);
			this.lblBlurb.Name = "lblBlurb";
			this.lblBlurb.Size = new System.Drawing.Size(355, 30);
			this.lblBlurb.TabIndex = 1;
			this.lblBlurb.Text = "Select the address, phone number, fax number and email address\r\nto display on reports and issue advice documents.";
			this.txtPreview.AutoSize = true;
			this.txtPreview.Font = new System.Drawing.Font("Segoe UI", 12f);
			this.txtPreview.Location = new System.Drawing.Point(224, 180);
			this.txtPreview.Name = "txtPreview";
			this.txtPreview.Size = new System.Drawing.Size(75, 21);
			this.txtPreview.TabIndex = 10;
			this.txtPreview.Text = "(Preview)";
			this.lblPreview.AutoSize = true;
			this.lblPreview.Font = new System.Drawing.Font("Segoe UI", 12f);
			this.lblPreview.Location = new System.Drawing.Point(9, 180);
			this.lblPreview.Name = "lblPreview";
			this.lblPreview.Size = new System.Drawing.Size(68, 21);
			this.lblPreview.TabIndex = 9;
			this.lblPreview.Text = "Preview:";
			this.lblCompanyEmailAddress.AutoSize = true;
			this.lblCompanyEmailAddress.Font = new System.Drawing.Font("Segoe UI", 12f);
			this.lblCompanyEmailAddress.Location = new System.Drawing.Point(8, 114);
			this.lblCompanyEmailAddress.Name = "lblCompanyEmailAddress";
			this.lblCompanyEmailAddress.Size = new System.Drawing.Size(57, 21);
			this.lblCompanyEmailAddress.TabIndex = 6;
			this.lblCompanyEmailAddress.Text = "Email:";
			this.lblAddress.AutoSize = true;
			this.lblAddress.Font = new System.Drawing.Font("Segoe UI", 12f);
			this.lblAddress.Location = new System.Drawing.Point(8, 9);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(69, 21);
			this.lblAddress.TabIndex = 0;
			this.lblAddress.Text = "Address:";
			this.cboFax.DisplayMember = "Display";
			this.cboFax.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboFax.Font = new System.Drawing.Font("Segoe UI", 12f);
			this.cboFax.FormattingEnabled = true;
			this.cboFax.Location = new System.Drawing.Point(228, 76);
			this.cboFax.Name = "cboFax";
			this.cboFax.Size = new System.Drawing.Size(230, 29);
			this.cboFax.TabIndex = 5;
			this.cboFax.ValueMember = "Value";
			this.lblFax.AutoSize = true;
			this.lblFax.Font = new System.Drawing.Font("Segoe UI", 12f);
			this.lblFax.Location = new System.Drawing.Point(8, 79);
			this.lblFax.Name = "lblFax";
			this.lblFax.Size = new System.Drawing.Size(36, 21);
			this.lblFax.TabIndex = 4;
			this.lblFax.Text = "Fax:";
			this.cboAddress.DisplayMember = "Display";
			this.cboAddress.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboAddress.Font = new System.Drawing.Font("Segoe UI", 12f);
			this.cboAddress.FormattingEnabled = true;
			this.cboAddress.Location = new System.Drawing.Point(228, 6);
			this.cboAddress.Name = "cboAddress";
			this.cboAddress.Size = new System.Drawing.Size(230, 29);
			this.cboAddress.TabIndex = 1;
			this.cboAddress.ValueMember = "Value";
			this.cboPhone.DisplayMember = "Display";
			this.cboPhone.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboPhone.Font = new System.Drawing.Font("Segoe UI", 12f);
			this.cboPhone.FormattingEnabled = true;
			this.cboPhone.Location = new System.Drawing.Point(228, 41);
			this.cboPhone.Name = "cboPhone";
			this.cboPhone.Size = new System.Drawing.Size(230, 29);
			this.cboPhone.TabIndex = 3;
			this.cboPhone.ValueMember = "Value";
			this.cboEmail.DisplayMember = "Display";
			this.cboEmail.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboEmail.Font = new System.Drawing.Font("Segoe UI", 12f);
			this.cboEmail.FormattingEnabled = true;
			this.cboEmail.Location = new System.Drawing.Point(228, 111);
			this.cboEmail.Name = "cboEmail";
			this.cboEmail.Size = new System.Drawing.Size(230, 29);
			this.cboEmail.TabIndex = 7;
			this.cboEmail.ValueMember = "Value";
			this.lblPhone.AutoSize = true;
			this.lblPhone.Font = new System.Drawing.Font("Segoe UI", 12f);
			this.lblPhone.Location = new System.Drawing.Point(8, 44);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Size = new System.Drawing.Size(57, 21);
			this.lblPhone.TabIndex = 2;
			this.lblPhone.Text = "Phone:";
			this.chkIncludeWebsite.AutoSize = true;
			this.chkIncludeWebsite.Font = new System.Drawing.Font("Segoe UI", 12f);
			this.chkIncludeWebsite.Location = new System.Drawing.Point(12, 146);
			this.chkIncludeWebsite.Name = "chkIncludeWebsite";
			this.chkIncludeWebsite.Size = new System.Drawing.Size(136, 25);
			this.chkIncludeWebsite.TabIndex = 8;
			this.chkIncludeWebsite.Text = "Include website";
			this.chkIncludeWebsite.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Name = "Page6CompanyContactDetails";
			((System.ComponentModel.ISupportInitialize)this.bindObject).EndInit();
			this.pnlContent.ResumeLayout(false);
			this.pnlContent.PerformLayout();
			this.pnlBlurb.ResumeLayout(false);
			this.pnlBlurb.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Only Next is driven here; Back keeps whatever state the wizard gave it.
		/// </summary>
		private void OnCurrentItemChanged(object sender, EventArgs e)
		{
			SiteConfiguration siteConfiguration = this.SiteConfiguration;
			// Nothing changes before BindUI has loaded a configuration.
			if (siteConfiguration != null)
			{
				base.Wizard.NextEnabled = siteConfiguration.IsValid;
			}
		}

		private void SetUpBindings()
		{
			this.cboAddress.Bind(this.bindObject, SiteConfiguration.AddressIdProperty);
			this.cboPhone.Bind(this.bindObject, SiteConfiguration.PhonePhoneNumberIdProperty);
			this.cboFax.Bind(this.bindObject, SiteConfiguration.FaxPhoneNumberIdProperty);
			this.cboEmail.Bind(this.bindObject, SiteConfiguration.EmailAddressIdProperty);
			this.chkIncludeWebsite.Bind(this.bindObject, SiteConfiguration.IncludeWebsiteProperty);
			this.txtPreview.Bind(this.bindObject, SiteConfiguration.ReportHeaderPreviewProperty, null);
			// Fires when the bound configuration or one of its properties changes, so each pick
			// rechecks Next.
			this.bindObject.CurrentItemChanged += this.OnCurrentItemChanged;
		}

		public override void UnbindUI()
		{
			// Read before Unbind. It is null when no instance was ever bound, and then ApplyEdit
			// is skipped.
			SiteConfiguration siteConfiguration = this.SiteConfiguration;
			// Unbinding before ApplyEdit commits the edit level opened in BindUI.
			this.bindObject.Unbind(true);
			if (siteConfiguration != null)
			{
				siteConfiguration.ApplyEdit();
			}
			base.UnbindUI();
		}
	}
}

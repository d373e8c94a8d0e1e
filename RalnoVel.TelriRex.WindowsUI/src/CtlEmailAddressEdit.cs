/*
 * Shows one email address as a description combo and an address text box, both bound through
 * bindEmailAddress to an IEmailAddress record. Picking a description rewrites the text before the
 * '@' to the lowercased description. That rewrite runs in OnDescriptionSelectedIndexChanged, which
 * is attached in OnShown. BindUI detaches it, and SetTextAndSelectNameAtDomainEmailAddress
 * detaches it while it runs, so text set in code is not overwritten.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Csla.Core;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using RalnoVel.TelriRex.WindowsUI.Properties;
using RalnoVel.TelriRex.Business;


namespace RalnoVel.TelriRex.WindowsUI
{
	public class CtlEmailAddressEdit : UserControlBase
	{
		private CboComboBox cboDescription;
		private TxtTextBox txtEmail;
		public BindingSource bindEmailAddress;
		private ErrorProvider errorProvider;
		public BtnButton btnDelete;
		private System.ComponentModel.IContainer components = null;
		private ToolTip toolTip;

		#region Constructors etc.
		public CtlEmailAddressEdit()
		{
			InitializeComponent();

			// The bindings need the controls and bindEmailAddress that InitializeComponent
			// creates, so this call must come after it.
			SetUpBindings();
		}
		
		private void SetUpBindings()
		{
			cboDescription.Bind(bindEmailAddress, CompanyEmailAddress.DescriptionProperty);
			txtEmail.Bind(bindEmailAddress, CompanyEmailAddress.EmailProperty);
		}

		public override void OnShown()
		{
			base.OnShown ();

			// The rewrite handler is only attached once the control is shown, so index changes
			// made while the data loads do not touch the address.
			cboDescription.SelectedIndexChanged += new System.EventHandler(OnDescriptionSelectedIndexChanged);
		}

		public void BindUI(IEmailAddress emailAddress)
		{
			// The handler is detached before the data source is swapped, so combo changes caused
			// by the new record leave its address alone.
			cboDescription.SelectedIndexChanged -= new System.EventHandler(OnDescriptionSelectedIndexChanged);
			bindEmailAddress.DataSource = emailAddress;
		}

		#endregion

		public void SetEmailAddressTypes(string[] emailAddressTypes)
		{
			// The combo gets its own copy of the array, so later edits to the caller's array do
			// not change the list.
			cboDescription.SuspendBindingsAndSetDataSource(emailAddressTypes.Clone());
		}

		public string SetTextAndSelectNameAtDomainEmailAddress(string companyWebsite)
		{
			// Until BindUI runs, DataSource is still the designer's Type object, so this cast
			// yields null and an empty string is returned.
			IEmailAddress emailAddress = bindEmailAddress.DataSource as IEmailAddress;

			if (emailAddress == null)
				return String.Empty;

			string companyEmailAddressDescription = null;

			// An empty description is passed to the helper as null.
			if (emailAddress.Description != String.Empty)
				companyEmailAddressDescription = emailAddress.Description;

			try
			{
				// The handler stays detached while the helper runs, and the finally block attaches
				// it again even if the helper throws.
				cboDescription.SelectedIndexChanged -= new System.EventHandler(OnDescriptionSelectedIndexChanged);
				return UIHelper.SetTextAndSelectNameAtDomainEmailAddress(txtEmail, companyWebsite, companyEmailAddressDescription);
			}
			finally
			{
				cboDescription.SelectedIndexChanged += new System.EventHandler(OnDescriptionSelectedIndexChanged);
			}
		}

		public void FocusDefaultField()
		{
			if (cboDescription.Text == String.Empty)
				cboDescription.Focus();
			else
				txtEmail.Focus();
		}

		private void OnDescriptionSelectedIndexChanged(object sender, EventArgs e)
		{
			/*
			Description				txtEmail
			=============================================
			Sales					sales@domain.com
			Enquiries				enquiries@domain.com
			Tenders					tenders@domain.com
			Despatch				despatch@domain.com
			Accounts				accounts@domain.com
			info					info@domain.com
			*/

			if (cboDescription.SelectedIndex < 0) return;				//has the user selected an email type?
			// With no text or no '@' the field is left as typed.
			if (txtEmail.Text.Trim() == String.Empty) return;			//is there any text in the email box to parse? 
			int tempIndex = txtEmail.Text.IndexOf('@');					//is there possible valid data? i.e. user presses enter with "me@domain.com" in field
			if (tempIndex < 0) return;									//there isn't an @, do not want to mess with the field, exit

			string newText = cboDescription.Text.ToLower();				//let's get the text in a usable format
			
			txtEmail.Text = newText + txtEmail.Text.Substring(tempIndex);
			txtEmail.SelectionStart = 0;								//start the selection at the left
			txtEmail.SelectionLength = newText.Length;					//length of selection is just the new text box 'account'
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cboDescription = new CboComboBox();
			this.txtEmail = new TxtTextBox();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.bindEmailAddress = new BindingSource(this.components);
			this.btnDelete = new BtnButton();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindEmailAddress)).BeginInit();
			this.SuspendLayout();
			//
			// cboDescription
			//
			this.cboDescription.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboDescription.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboDescription.DisplayMember = "Description";
			this.cboDescription.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.cboDescription.FormattingEnabled = true;
			this.cboDescription.Location = new System.Drawing.Point(3, 3);
			this.cboDescription.Margin = new System.Windows.Forms.Padding(3, 3, 13, 3);
			this.cboDescription.MaxLength = 50;
			this.cboDescription.Name = "cboDescription";
			this.cboDescription.Size = new System.Drawing.Size(200, 29);
			this.cboDescription.TabIndex = 0;
			this.cboDescription.ValueMember = "Description";
			//
			// txtEmail
			//
			this.txtEmail.Editable = true;
			this.txtEmail.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.txtEmail.Location = new System.Drawing.Point(219, 3);
			this.txtEmail.MaxLength = 255;
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(400, 29);
			this.txtEmail.TabIndex = 1;
			//
			// errorProvider
			//
			this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider.ContainerControl = this;
			this.errorProvider.DataSource = this.bindEmailAddress;
			//
			// bindEmailAddress
			//
			this.bindEmailAddress.DataSource = typeof(RalnoVel.TelriRex.Business.IEmailAddress);
			//
			// btnDelete
			//
			this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
			this.btnDelete.IsLightweight = true;
			this.btnDelete.Location = new System.Drawing.Point(635, 3);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(29, 29);
			this.btnDelete.TabIndex = 6;
			this.btnDelete.TabStop = false;
			this.toolTip.SetToolTip(this.btnDelete, "Delete email address");
			this.btnDelete.UseVisualStyleBackColor = true;
			//
			// CtlEmailAddressEdit
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.txtEmail);
			this.Controls.Add(this.cboDescription);
			this.Name = "CtlEmailAddressEdit";
			this.Size = new System.Drawing.Size(757, 35);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindEmailAddress)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
	}
}

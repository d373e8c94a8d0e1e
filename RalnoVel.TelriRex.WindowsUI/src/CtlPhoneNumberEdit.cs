/*
 * Edits one phone number in a single row of fields bound through bindPhoneNumber to any
 * IPhoneNumber. The host calls BindUI to swap in the object, SetPhoneNumberTypes to fill the
 * description choices, and handles btnDelete's click itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// One phone number (description, country, area, number, extension) in a row, with a delete
	/// button that the host wires up, as CtlEmailAddressEdit is for an email address.
	/// </summary>
	public class CtlPhoneNumberEdit : UserControlBase
	{
		private CboComboBox cboDescription;
		private TxtTextBox txtCountryCode;
		private TxtTextBox txtAreaCode;
		private TxtTextBox txtNumber;
		private TxtTextBox txtExtension;
		public BindingSource bindPhoneNumber;
		private ErrorProvider errorProvider;
		public BtnButton btnDelete;
		private ToolTip toolTip;
		private IContainer components = null;

		/// <summary>
		/// Bindings are set up once here; BindUI only swaps the data source.
		/// </summary>
		public CtlPhoneNumberEdit()
		{
			InitializeComponent();

			cboDescription.Bind(bindPhoneNumber, CompanyPhoneNumber.DescriptionProperty);
			txtCountryCode.Bind(bindPhoneNumber, CompanyPhoneNumber.CountryCodeProperty);
			txtAreaCode.Bind(bindPhoneNumber, CompanyPhoneNumber.AreaCodeProperty);
			txtNumber.Bind(bindPhoneNumber, CompanyPhoneNumber.NumberProperty);
			txtExtension.Bind(bindPhoneNumber, CompanyPhoneNumber.ExtensionProperty);
		}

		public void BindUI(IPhoneNumber phoneNumber)
		{
			// errorProvider reads from bindPhoneNumber, so it follows the newly bound object's
			// errors too.
			bindPhoneNumber.DataSource = phoneNumber;
		}

		/// <summary>
		/// A clone is passed so later changes to the caller's array do not reach the combo's list.
		/// </summary>
		public void SetPhoneNumberTypes(string[] phoneNumberTypes)
		{
			cboDescription.SuspendBindingsAndSetDataSource(phoneNumberTypes.Clone());
		}

		public void FocusDefaultField()
		{
			// An empty description gets focus first; otherwise the number field does.
			if (cboDescription.Text == String.Empty)
				cboDescription.Focus();
			else
				txtNumber.Focus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The text boxes share their font, top offset and height; only x, width and length differ.
		/// As placed: country 219 to 289, area 295 to 365, number 371 to 501, extension 507 to 577,
		/// and then the delete button at 593.
		/// </summary>
		private static TxtTextBox NewTextBox(string name, int x, int width, int maxLength, int tabIndex)
		{
			return new TxtTextBox
			{
				Editable = true,
				Font = new Font("Segoe UI", 12F),
				Location = new Point(x, 3),
				MaxLength = maxLength,
				Name = name,
				Size = new Size(width, 29),
				TabIndex = tabIndex,
			};
		}

		/// <summary>
		/// Until BindUI runs, typeof(IPhoneNumber) gives bindPhoneNumber its property schema.
		/// btnDelete has TabStop off, so tabbing moves only through the fields.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.cboDescription = new CboComboBox();
			this.txtCountryCode = NewTextBox("txtCountryCode", 219, 70, 10, 1);
			this.txtAreaCode = NewTextBox("txtAreaCode", 295, 70, 10, 2);
			this.txtNumber = NewTextBox("txtNumber", 371, 130, 50, 3);
			this.txtExtension = NewTextBox("txtExtension", 507, 70, 10, 4);
			this.errorProvider = new ErrorProvider(this.components);
			this.bindPhoneNumber = new BindingSource(this.components);
			this.btnDelete = new BtnButton();
			this.toolTip = new ToolTip(this.components);
			((ISupportInitialize)(this.errorProvider)).BeginInit();
			((ISupportInitialize)(this.bindPhoneNumber)).BeginInit();
			this.SuspendLayout();
			//
			// cboDescription
			//
			this.cboDescription.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.cboDescription.AutoCompleteSource = AutoCompleteSource.ListItems;
			this.cboDescription.Font = new Font("Segoe UI", 12F);
			this.cboDescription.FormattingEnabled = true;
			this.cboDescription.Location = new Point(3, 3);
			this.cboDescription.Margin = new Padding(3, 3, 13, 3);
			this.cboDescription.MaxLength = 50;
			this.cboDescription.Name = "cboDescription";
			this.cboDescription.Size = new Size(200, 29);
			this.cboDescription.TabIndex = 0;
			//
			// errorProvider
			//
			this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			this.errorProvider.ContainerControl = this;
			this.errorProvider.DataSource = this.bindPhoneNumber;
			//
			// bindPhoneNumber
			//
			this.bindPhoneNumber.DataSource = typeof(IPhoneNumber);
			//
			// btnDelete
			//
			this.btnDelete.Image = Resources.Delete16;
			this.btnDelete.IsLightweight = true;
			this.btnDelete.Location = new Point(593, 3);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new Size(29, 29);
			this.btnDelete.TabIndex = 6;
			this.btnDelete.TabStop = false;
			this.toolTip.SetToolTip(this.btnDelete, "Delete phone number");
			this.btnDelete.UseVisualStyleBackColor = true;
			//
			// CtlPhoneNumberEdit
			//
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.txtExtension);
			this.Controls.Add(this.txtNumber);
			this.Controls.Add(this.txtAreaCode);
			this.Controls.Add(this.txtCountryCode);
			this.Controls.Add(this.cboDescription);
			this.Name = "CtlPhoneNumberEdit";
			this.Size = new Size(757, 35);
			((ISupportInitialize)(this.errorProvider)).EndInit();
			((ISupportInitialize)(this.bindPhoneNumber)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

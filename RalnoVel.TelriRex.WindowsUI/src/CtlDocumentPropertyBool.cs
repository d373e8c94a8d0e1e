/*
 * Edits one boolean document property with a toggle bound to the edit control's document through
 * the property type's info; each click is reported to the base control, and Value reads the
 * checked state.
 */
using System;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;

// BASE:		 CtlDocumentPropertyBase
// COMPONENT: ChkToggle "chkToggle"

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class CtlDocumentPropertyBool: CtlDocumentPropertyBase
	{
		public CtlDocumentPropertyBool()
		{
			InitializeComponent();
		}

		public override void BindUI(ICtlDocumentEdit ctlDocumentEdit, RalnoVel.TelriRex.Business.DocumentClassProperty property)
		{
			base.BindUI(ctlDocumentEdit, property);

			var propertyInfo = property.Type.GetPropertyInfo();

			this.chkValue.Bind(ctlDocumentEdit.BindDocument, propertyInfo);
		}

		#region Base Overrides

		/// <summary>
		/// The toggle ends at x 225, where the copy button starts, so padding by the button width
		/// moves the error icon past the button.
		/// </summary>
		internal override void SetCopyButtonIconPadding(ErrorProvider errorProvider)
		{
			errorProvider.SetIconPadding(this.chkValue, this.btnCopy.Width);
		}

		#endregion

		#region Event Handlers

		private void OnValueClick(object sender, EventArgs e)
		{
			OnPropertyValueChanged(true);
		}

		#endregion

		#region Properties

		public Boolean Value
		{
			get { return this.chkValue.Checked; }
		}

		#endregion
	}
}

/*
 * Edits a numeric property in a TxtNumeric bound with the property's type info and format string;
 * each key release reports a change with false, and Value returns the box's Double value.
 */
using System;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;

// BASE:		 CtlDocumentPropertyBase
// COMPONENT: TxtNumeric "txtValue"

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class CtlDocumentPropertyDecimal: CtlDocumentPropertyBase
	{
		public CtlDocumentPropertyDecimal()
		{
			InitializeComponent();
		}

		public override void BindUI(ICtlDocumentEdit ctlDocumentEdit, RalnoVel.TelriRex.Business.DocumentClassProperty property)
		{
			base.BindUI(ctlDocumentEdit, property);

			this.txtValue.Bind(ctlDocumentEdit.BindDocument, property.Type.GetPropertyInfo(), property.FormatString);
		}

		#region Base Overrides

		/// <summary>
		/// The text box spans x 150 to 380 and the copy button sits at 380, so padding by the
		/// button width clears the button.
		/// </summary>
		internal override void SetCopyButtonIconPadding(ErrorProvider errorProvider)
		{
			errorProvider.SetIconPadding(this.txtValue, this.btnCopy.Width);
		}

		#endregion


		#region Event Handlers

		private void OnValueKeyUp(object sender, KeyEventArgs e)
		{
			OnPropertyValueChanged(false);
		}

		#endregion


		#region Properties

		public Double Value
		{
			get { return this.txtValue.DoubleValue; }
		}

		#endregion
	}
}

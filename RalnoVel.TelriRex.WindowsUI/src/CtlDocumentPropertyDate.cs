/*
 * Edits a date property that may be absent. A checkbox captioned with the property's display name
 * is bound to the has-date flag, and the date picker is bound to both the flag and the date.
 * Checkbox toggles and picker validation each report a change to the base control, and HasDate and
 * Date read the two controls.
 */
using System;
using System.Windows.Forms;
using Csla.Core;
using RalnoVel.TelriRex.Business;

// BASE:		 CtlDocumentPropertyBase
// COMPONENT: ChkCheckBox esp "chkHasDate"

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class CtlDocumentPropertyDate: CtlDocumentPropertyBase
	{
		public CtlDocumentPropertyDate()
		{
			InitializeComponent();

			ControlExtensions.TryCreateControl(this.ctlDate);	//	because control is declared after chkHasDate

			RemoveLabel();
		}

		public override void BindUI(ICtlDocumentEdit ctlDocumentEdit, RalnoVel.TelriRex.Business.DocumentClassProperty property)
		{
			base.BindUI(ctlDocumentEdit, property);

			// The checkbox carries the caption because RemoveLabel ran in the constructor; for
			// example, display name Due gives the caption Due:.
			this.chkHasDate.Text = property.DisplayName + ":";

			IPropertyInfo hasDatePropertyInfo = property.Type.GetHasDatePropertyInfo();
			IPropertyInfo propertyInfo = property.Type.GetPropertyInfo();

			this.chkHasDate.Bind(ctlDocumentEdit.BindDocument, hasDatePropertyInfo);
			this.ctlDate.Bind(ctlDocumentEdit.BindDocument, hasDatePropertyInfo, propertyInfo);
		}

		#region Base Overrides

		internal override void SetCopyButtonIconPadding(ErrorProvider errorProvider)
		{
			errorProvider.SetIconPadding(this.ctlDate, this.btnCopy.Width);
		}

		#endregion


		#region Event Handlers

		private void OnHasDateCheckedChanged(object sender, EventArgs e)
		{
			OnPropertyValueChanged(true);
		}

		private void OnValueValidated(object sender, EventArgs e)
		{
			this.ctlDate.Visible = false;
			this.ctlDate.Visible = true;

			OnPropertyValueChanged(true);
		}

		#endregion


		#region Properties

		public Boolean HasDate
		{
			get { return this.chkHasDate.Checked; }
		}

		public DateTime Date
		{
			get { return this.ctlDate.Value; }
		}

		#endregion
	}
}

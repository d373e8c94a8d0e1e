/*
 * Edits a string property in a spell-checked combo box bound to the document, with a fixed or
 * editable list chosen by the property's IsDropDownList setting. TryLoadListValues loads
 * suggestions separately, merging configured list values with values already used in the
 * collection. Typing reports changes with false and committed selections with true, and Value
 * reads the selected value or the typed text to match the style.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading.Tasks;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Business;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;


// BASE: CtlDocumentPropertyBase
// COMPONENT: CboRapidSpell "cboValue"

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class CtlDocumentPropertyDropDown: CtlDocumentPropertyBase
	{
		public CtlDocumentPropertyDropDown()
		{
			InitializeComponent(); 

		}

		public override void SetRapidSpellAsYouType(Keyoti.RapidSpell.RapidSpellAsYouType rapidSpellAsYouType)
		{
			rapidSpellAsYouType.AddTextComponent(this.cboValue);
		}

		public override void BindUI(ICtlDocumentEdit ctlDocumentEdit, RalnoVel.TelriRex.Business.DocumentClassProperty property)
		{
			base.BindUI(ctlDocumentEdit, property);

			this.cboValue.Bind(ctlDocumentEdit.BindDocument, property.Type.GetPropertyInfo());
			
			var propertyInfo = Business.DocumentPropertyTypeList.TryGetDocumentPropertyTypeInfo(property.Type);

			if (property.IsDropDownList)
				this.cboValue.DropDownStyle = ComboBoxStyle.DropDownList;
			else
				this.cboValue.DropDownStyle = ComboBoxStyle.DropDown;
		}

		#region Load Item Suggestions

		/// <summary>
		/// If fetching the used values throws, the error is shown and the list falls back to the
		/// configured values alone, still sorted and assigned.
		/// </summary>
		public async Task TryLoadListValues(Guid documentCollectionId, RalnoVel.TelriRex.Business.DocumentClassProperty property) 
		{
			SortValueItems sorted = new SortValueItems(true);

			sorted.AddRange(property.GetListValuesArray());

			try
			{
				var usedValues = await DocumentUsedStringValues.GetUsedStringValuesAsync(documentCollectionId, property.Type);

				sorted.AddRange(usedValues);
			}
			catch(Exception ex)
			{
				FormMessage.ShowError(ex);
			}

			sorted.Sort();

			this.cboValue.SuspendBindingsAndSetDataSource(sorted);
		}

		#endregion


		#region Base Overrides

		internal override void SetCopyButtonIconPadding(ErrorProvider errorProvider)
		{
			errorProvider.SetIconPadding(this.cboValue, this.btnCopy.Width);
		}

		#endregion


		#region Event Handlers

		private void OnDropDownKeyUp(object sender, KeyEventArgs e)
		{
			OnPropertyValueChanged(false);
		}

		private void OnDropDownSelectionChangeCommitted(object sender, EventArgs e)
		{
			// Copies the chosen value into Text before the change is reported, so the report
			// follows the new text.
			this.cboValue.CopyStringValueToText();

			OnPropertyValueChanged(true);
		}

		#endregion


		#region Properties

		public string Value
		{
			get 
			{
				// In list style SelectedValue is read, and Convert.ToString turns a null selection
				// into an empty string.
				if (this.cboValue.DropDownStyle == ComboBoxStyle.DropDownList)
					return Convert.ToString(this.cboValue.SelectedValue);
				else
				{
					return this.cboValue.Text;
				}
			}
		}

		#endregion
	}
}

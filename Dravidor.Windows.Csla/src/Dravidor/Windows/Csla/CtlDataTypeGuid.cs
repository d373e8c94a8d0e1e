/*
 * Edits a Guid cell in a masked box bound to GuidValue and reports each key release as a change;
 * the row-id setup makes it read-only and hides the copy button.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
	public partial class CtlDataTypeGuid : CtlDataTypeBase
	{
		public CtlDataTypeGuid()
		{
			InitializeComponent();
		}

		protected override void OnShowCopyButton()
		{
			SetDefaultIconPaddingForCopyButton(txtValue);
		}

		private void OnValueKeyUp(object sender, KeyEventArgs e)
		{
			OnCellValueChanged();
		}

		internal void SetUpControlsForGenericRowId()
		{
			txtValue.ReadOnly = true;
			btnCopyValue.Visible = false;
		}
	}
}

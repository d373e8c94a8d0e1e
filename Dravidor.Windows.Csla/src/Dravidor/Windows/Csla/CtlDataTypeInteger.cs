/*
 * Edits an integer cell in a numeric box bound to IntegerValue and reports each key release as a
 * change.
 */
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
	public partial class CtlDataTypeInteger : CtlDataTypeBase
	{
		public CtlDataTypeInteger()
		{
			InitializeComponent();
			// This runs after InitializeComponent, which sets this value to null, so it must stay
			// below that call.
			txtValue.CustomFormatString = "0.";
		}

		protected override void OnShowCopyButton()
		{
			SetDefaultIconPaddingForCopyButton(txtValue);
		}

		private void OnValueKeyUp(object sender, KeyEventArgs e)
		{
			OnCellValueChanged();
		}
	}
}

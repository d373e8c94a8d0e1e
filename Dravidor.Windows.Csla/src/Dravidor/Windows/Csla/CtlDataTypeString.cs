/*
 * Edits a text cell bound to StringValue and reports each key release as a change; txtValue is
 * protected so derived editors can reshape it.
 */
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
	public partial class CtlDataTypeString : CtlDataTypeBase
	{
		public CtlDataTypeString()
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
	}
}

/*
 * A string cell editor that keeps the inherited layout unchanged.
 */
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
	public partial class CtlDataTypeText : CtlDataTypeString
	{
		public CtlDataTypeText()
		{
			InitializeComponent();
		}
	}
}

/*
 * A string cell editor whose inherited value box is multiline and taller.
 */
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
	public partial class CtlDataTypeMultilineText : CtlDataTypeString
	{
		public CtlDataTypeMultilineText()
		{
			InitializeComponent();
		}
	}
}

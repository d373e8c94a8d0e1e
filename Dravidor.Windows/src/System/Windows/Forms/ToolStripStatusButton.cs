/*
 * A plain toolstrip button that the designer offers for status strips.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace System.Windows.Forms
{
	[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.StatusStrip)]
	public class ToolStripStatusButton : ToolStripButton
	{
	}
}

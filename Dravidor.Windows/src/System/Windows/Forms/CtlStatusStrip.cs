/*
 * Paints the status strip as usual, then draws a solid border around its client area in the
 * strip's own background color.
 */
using System.Windows.Forms;
using System.Drawing;

namespace System.Windows.Forms
{
	[ToolboxBitmap(typeof(StatusStrip))]
	public class CtlStatusStrip : StatusStrip
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, BackColor, ButtonBorderStyle.Solid);
		}
	}
}

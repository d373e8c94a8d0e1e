/*
 * Adds a small right-pointing arrow, filled in a 27-pixel strip at the right edge, on top of the
 * lightweight button's normal painting.
 */
using System.Drawing;

namespace System.Windows.Forms {
	[ToolboxBitmap(typeof(Button))]
	public class BtnMenu : BtnLightweight {

		private const int AREA_SECTION_WIDTH = 27;

		protected override void OnPaint(PaintEventArgs pe) {
			base.OnPaint(pe);
			var rectangle = this.ClientRectangle;
			var arrowRectangle = new Rectangle(rectangle.Right - AREA_SECTION_WIDTH, 0, AREA_SECTION_WIDTH, rectangle.Height);
			PaintArrow(pe.Graphics, arrowRectangle);
		}

		private void PaintArrow(Graphics graphics, Rectangle arrowRectangle) {
			// Odd widths round the centre to the right: for 27, 13 + 1 gives left + 14, so the
			// triangle spans X left+12 to left+16 and 4 pixels above and below the centre.
			var middleX = arrowRectangle.Left + (arrowRectangle.Width / 2) + arrowRectangle.Width % 2;
			var middleY = arrowRectangle.Top + (arrowRectangle.Height / 2);
			var middlePoint = new Point(middleX, middleY);
			var arrowPoints = new Point[] {
					new Point(middlePoint.X - 2, middlePoint.Y - 4),
					new Point(middlePoint.X - 2, middlePoint.Y + 4),
					new Point(middlePoint.X + 2, middlePoint.Y)
				};
			if (Enabled) graphics.FillPolygon(SystemBrushes.ControlText, arrowPoints);
			else graphics.FillPolygon(SystemBrushes.ButtonShadow, arrowPoints);
		}

	}

}

/*
 * A check-box column whose cells draw a greyed, disabled glyph unless Enabled is set. A disabled
 * cell paints its background, its border and a disabled glyph centred in the cell. An enabled cell
 * falls through to the stock painting.
 */
using System.Drawing;

namespace System.Windows.Forms
{
	public class DataGridViewCheckBoxDisabledColumn : DataGridViewCheckBoxColumn
	{
		public DataGridViewCheckBoxDisabledColumn()
		{
			CellTemplate = new DataGridViewCheckBoxDisabledCell();
		}
	}

	public class DataGridViewCheckBoxDisabledCell : DataGridViewCheckBoxCell
	{
		/// <summary>
		/// False by default, so every new cell paints disabled until Enabled is set.
		/// </summary>
		private bool m_enabled = false;

		public bool Enabled
		{
			get
			{
				return m_enabled;
			}
			set
			{
				m_enabled = value;
			}
		}
		
		public override object Clone()
		{
			DataGridViewCheckBoxDisabledCell cell = (DataGridViewCheckBoxDisabledCell) base.Clone();
			cell.Enabled = this.Enabled;
			return cell;
		}
		
		protected override void Paint(Graphics graphics,
			Rectangle clipBounds,
			Rectangle cellBounds,
			int rowIndex,
			DataGridViewElementStates elementState,
			object value,
			object formattedValue,
			string errorText,
			DataGridViewCellStyle cellStyle,
			DataGridViewAdvancedBorderStyle advancedBorderStyle,
			DataGridViewPaintParts paintParts)
		{
			if (!m_enabled)
			{
				if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
				{
					// Here the selection colour follows the cell's own element state.
					SolidBrush cellBackground = new SolidBrush((elementState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected ? cellStyle.SelectionBackColor : cellStyle.BackColor);
					graphics.FillRectangle(cellBackground, cellBounds);
				}
				
				if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
					PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
				
				// A CheckState is used as it is, and a true bool becomes Checked. Null or anything
				// else stays Unchecked. Indeterminate ends up drawn as UncheckedDisabled.
				CheckState cs = CheckState.Unchecked;
				if (formattedValue != null)
				{
					if (formattedValue is CheckState)
						cs = (CheckState)formattedValue;
					else if (formattedValue is bool && (bool)formattedValue == true)
						cs = CheckState.Checked;
				}
				
				Windows.Forms.VisualStyles.CheckBoxState state =
					cs == CheckState.Checked ?
					Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled :
					Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled;

				Size glyphSize = CheckBoxRenderer.GetGlyphSize(graphics, state);
				
				Point point = new Point(cellBounds.X, cellBounds.Y);
				// A 13x13 glyph in a 100x22 cell is offset by (43, 4).
				point.X += (cellBounds.Width - glyphSize.Width) / 2;
				point.Y += (cellBounds.Height - glyphSize.Height) / 2;
				
				// Keep drawing inside the cell
				if (glyphSize.Width + 4 < cellBounds.Width)
					CheckBoxRenderer.DrawCheckBox(graphics, point, state);
			}
			else
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
		}
	}
}

/*
 * A button column whose cells can hide their button. A hidden cell paints only its background and
 * border, with the row-selection colour when the row is selected.
 */
using System.Drawing;

namespace System.Windows.Forms
{
	public class DataGridViewButtonVisibleColumn : DataGridViewButtonColumn
	{
		public DataGridViewButtonVisibleColumn()
		{
			// Cells the grid creates for this column copy this template.
			CellTemplate = new DataGridViewButtonVisibleCell();
		}
	}

	public class DataGridViewButtonVisibleCell : DataGridViewButtonCell
	{
		public bool ButtonVisible { get; set; }

		/// <summary>
		/// The flag is copied explicitly so that cells cloned from the template keep it.
		/// </summary>
		public override object Clone()
		{
			var cell = (DataGridViewButtonVisibleCell) base.Clone();
			cell.ButtonVisible = ButtonVisible;
			return cell;
		}

		public DataGridViewButtonVisibleCell()
		{
			// Buttons show by default.
			ButtonVisible = true;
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
			if (!ButtonVisible)
			{
				if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
				{
					// The colour follows the row's Selected state, not the cell's state.
					var color = DataGridView.Rows[rowIndex].Selected ? cellStyle.SelectionBackColor : cellStyle.BackColor;
					using (SolidBrush cellBackground = new SolidBrush(color))
					{
						graphics.FillRectangle(cellBackground, cellBounds);
					}
				}
				
				if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
					PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
			}
			else
				base.Paint(graphics,
				           clipBounds,
				           cellBounds,
				           rowIndex,
				           elementState,
				           value,
				           formattedValue,
				           errorText,
				           cellStyle,
				           advancedBorderStyle,
				           paintParts);
		}
	}
}

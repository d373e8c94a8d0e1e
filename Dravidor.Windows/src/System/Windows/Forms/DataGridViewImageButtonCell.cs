using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    /// <summary>
    /// Derived DataGridViewButtonCell type that allows for the drawing of an image in the cell.
    /// </summary>
    public class DataGridViewImageButtonCell : DataGridViewButtonCell
    {
        #region Properties
        /// <summary>
        /// Shortcut property for obtaining the Image being displayed in this particular instance
        /// of the button cell.
        /// </summary>
        private Image Image
        {
            // The image is held by the owning column, not by the cell, so every row shows the same
            // image. It is null when the cell is not in an IDataGridViewImageColumn.
            get
            {
                var imageColumn = OwningColumn as IDataGridViewImageColumn;
                if (imageColumn == null)
                    return null;

                return imageColumn.Image;
            }
        }
        #endregion Properties

        #region Painting
        /// <summary>
        /// In addition to the standard button cell painting, we will also draw the image specified
        /// in the Image property.
        /// </summary>
        protected override void Paint(
            System.Drawing.Graphics graphics,
            System.Drawing.Rectangle clipBounds,
            System.Drawing.Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates elementState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // Let the button cell draw itself first
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            // Now draw the image
            Image image = this.Image;
            // Drawn after base.Paint so the image lies on top of the button face. It is drawn at
            // full size, not scaled to the cell.
            if (image != null)
            {
                // Find where to display the image in horizontal.  The image will be center aligned.
                int deltaWidth = (cellBounds.Width - image.Width) / 2;
                // Negative when the image is taller than the cell, which centres it and crops top
                // and bottom equally.
                int deltaHeight = (cellBounds.Height - image.Height) / 2;
                // Shifts right by one pixel on odd widths: a 25-pixel cell and a 16-pixel image
                // give 4 + 1 = 5.
                int switcher = cellBounds.Width % 2;  // To ensure true centering, we may need to move the image by one additional clipping region point.

                Point cellLocation = cellBounds.Location;
                Point pointToDrawAt = new Point(cellLocation.X + deltaWidth + switcher, cellLocation.Y + deltaHeight);

                graphics.DrawImage(image, pointToDrawAt);
            }
        }
        #endregion Painting
    }
}

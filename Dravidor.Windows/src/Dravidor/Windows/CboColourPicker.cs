/*
 * Owner-draws a fixed-height combo box that only allows picking from the list. For each item it
 * paints the background, then a filled swatch with a dark border when the item is a
 * Docking.ColourInfo, then the item text to the right, and finally the focus rectangle.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    /// <summary>
    /// A drop-down list of theme colours: a swatch of each colour with its name (ColourInfo
    /// items; the selected value is the theme).
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class CboColourPicker : ComboBox
    {
        public CboColourPicker()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when there is no item to draw, and then only the background and focus
            // rectangle are painted.
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                Rectangle bounds = e.Bounds;
                // For a 16-pixel item the swatch is 32 wide and 11 high, placed 2 pixels in from
                // the item's top left corner.
                var swatch = new Rectangle(bounds.Left + 2, bounds.Top + 2, bounds.Height * 2, bounds.Height - 5);
                if (Items[e.Index] is Docking.ColourInfo info)
                {
                    using (var brush = new SolidBrush(info.Colour)) e.Graphics.FillRectangle(brush, swatch);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
                }
                // The text starts 4 pixels after the swatch area even when no swatch was drawn.
                // Text that does not fit ends with an ellipsis.
                var textBounds = new Rectangle(swatch.Right + 4, bounds.Top, bounds.Right - swatch.Right - 4, bounds.Height);
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, textBounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}

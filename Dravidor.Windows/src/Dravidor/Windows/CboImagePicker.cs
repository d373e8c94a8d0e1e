/*
 * Owner-draws a fixed-height combo box that only allows picking from the list; its items are
 * ImageInfo objects. Each item's image is drawn 2 pixels from the left and centred vertically,
 * with the name after it. DisplayMember and ValueMember point at Display and Value, so a bound
 * list shows names and SelectedValue returns Value. ImageInfo.ToString returns Display for items
 * added directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    /// <summary>
    /// A drop-down list of images with their names (ImageInfo items; the selected value is the
    /// item's Value).
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class CboImagePicker : ComboBox
    {
        /// <summary>
        /// An image and its name; items sort by their name.
        /// </summary>
        public class ImageInfo : IComparable<ImageInfo>
        {
            public ImageInfo(Image image, string display, object value)
            {
                Image = image;
                Display = display;
                Value = value;
            }

            public Image Image { get; }

            public string Display { get; }

            public object Value { get; }

            public override string ToString() => Display;

            /// <summary>
            /// A null other compares as a null string, which string.Compare orders before any
            /// non-null name.
            /// </summary>
            public int CompareTo(ImageInfo other) => string.Compare(Display, other?.Display, StringComparison.CurrentCulture);
        }

        public CboImagePicker()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            DisplayMember = nameof(ImageInfo.Display);
            ValueMember = nameof(ImageInfo.Value);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                var info = Items[e.Index] as ImageInfo;
                Rectangle bounds = e.Bounds;
                int x = bounds.Left + 2;
                // Items that are not ImageInfo, or that have no image, get only text.
                if (info?.Image != null)
                {
                    // A 16-pixel image in a 20-pixel item is drawn (20 - 16) / 2 = 2 pixels below
                    // the item's top.
                    int y = bounds.Top + (bounds.Height - info.Image.Height) / 2;
                    e.Graphics.DrawImage(info.Image, x, y, info.Image.Width, info.Image.Height);
                    // The text moves right by the image width plus 4. With no image it starts at
                    // bounds.Left + 2.
                    x += info.Image.Width + 4;
                }
                var textBounds = new Rectangle(x, bounds.Top, bounds.Right - x, bounds.Height);
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, textBounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}

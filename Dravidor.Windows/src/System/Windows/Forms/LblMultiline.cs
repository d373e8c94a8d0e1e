using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// A label whose text wraps over as many lines as it needs within its width: it grows in
    /// height, not in width.
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class LblMultiline : LblLabel
    {
        public LblMultiline()
        {
            AutoSize = false;
            AutoEllipsis = false;
        }

        private void FitHeight()
        {
            if (Width <= 0) return;
            Size size = TextRenderer.MeasureText(Text ?? string.Empty, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
            int height = Math.Max(size.Height, Font.Height) + Padding.Vertical;
            if (Height != height) Height = height;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitHeight();
        }
    }
}

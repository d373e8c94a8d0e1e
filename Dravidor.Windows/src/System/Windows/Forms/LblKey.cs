using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms
{
    /// <summary>
    /// A key cap: a label that shows a key's name (e.g. "F3", "Ctrl") inside a rounded border
    /// drawn in its fore colour, for texts that tell which key to press.
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class LblKey : Label
    {
        public LblKey()
        {
            Padding = new Padding(2, 0, 2, 0);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        [DefaultValue(typeof(Padding), "2, 0, 2, 0")]
        public new Padding Padding
        {
            get => base.Padding;
            set => base.Padding = value;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Width < 3 || Height < 3) return;
            SmoothingMode smoothingMode = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = RoundedRectangle.Create(0, 0, Width - 1, Height - 1, 3))
            using (var pen = new Pen(ForeColor))
                e.Graphics.DrawPath(pen, path);
            e.Graphics.SmoothingMode = smoothingMode;
        }
    }
}

using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// A separator line: a label without text that paints one line across (or down, when it is
    /// taller than wide) in the control-dark colour.
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class LblLine : Label
    {
        public LblLine()
        {
            AutoSize = false;
            Height = 1;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        [DefaultValue(false)]
        public override bool AutoSize
        {
            get => base.AutoSize;
            set => base.AutoSize = value;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (var pen = new Pen(LineColour))
            {
                if (Height > Width)
                    e.Graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
                else
                    e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
            }
        }

        /// <summary>
        /// The colour of the line.
        /// </summary>
        [Category("Appearance")]
        public Color LineColour { get; set; } = SystemColors.ControlDark;
    }
}

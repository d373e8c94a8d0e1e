using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// Heading labels: the message box font, bold, at a size given by the heading level
    /// (large, medium, small, tiny).
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public abstract class LblHeadingBase : LblLabel
    {
        protected LblHeadingBase()
        {
            base.Font = new Font(SystemFonts.MessageBoxFont.FontFamily, HeadingSize, FontStyle.Bold);
        }

        /// <summary>
        /// Point size of the heading's font.
        /// </summary>
        protected abstract float HeadingSize { get; }
    }

    public class LblHeadingLrg : LblHeadingBase
    {
        protected override float HeadingSize => 14f;
    }

    public class LblHeadingMed : LblHeadingBase
    {
        protected override float HeadingSize => 11f;
    }

    public class LblHeadingSml : LblHeadingBase
    {
        protected override float HeadingSize => 9.75f;
    }

    public class LblHeadingTny : LblHeadingBase
    {
        protected override float HeadingSize => 8.25f;
    }
}

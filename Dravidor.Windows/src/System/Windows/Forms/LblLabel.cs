using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// The program's label: a plain Label that shows an ellipsis when its text is cut.
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class LblLabel : Label
    {
        public LblLabel()
        {
            AutoEllipsis = true;
        }

        [DefaultValue(true)]
        public new bool AutoEllipsis
        {
            get => base.AutoEllipsis;
            set => base.AutoEllipsis = value;
        }
    }
}

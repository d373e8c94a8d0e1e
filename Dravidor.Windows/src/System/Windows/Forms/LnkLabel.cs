using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// The program's link label: the link colours follow the system's hot-track colour and the
    /// text shows an ellipsis when it is cut.
    /// </summary>
    [ToolboxBitmap(typeof(LinkLabel))]
    public class LnkLabel : LinkLabel
    {
        public LnkLabel()
        {
            AutoEllipsis = true;
            LinkBehavior = LinkBehavior.HoverUnderline;
            LinkColor = SystemColors.HotTrack;
            ActiveLinkColor = SystemColors.Highlight;
        }
    }
}

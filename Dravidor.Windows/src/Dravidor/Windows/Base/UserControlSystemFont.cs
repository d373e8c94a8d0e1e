using System.Drawing;
using System.Windows.Forms;

namespace Dravidor.Windows.Base
{
    /// <summary>
    /// A UserControlBase in the system's message box font, whatever font its form has.
    /// </summary>
    public class UserControlSystemFont : UserControlBase
    {
        public UserControlSystemFont()
        {
            Font = SystemFonts.MessageBoxFont;
        }

        protected override void OnParentFontChanged(System.EventArgs e)
        {
            // The parent's font is not taken over.
            Font = SystemFonts.MessageBoxFont;
        }
    }
}

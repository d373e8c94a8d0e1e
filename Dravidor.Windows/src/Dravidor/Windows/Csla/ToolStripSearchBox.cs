/*
 * Wraps a SearchBox in a ToolStripControlHost so it can sit on a tool strip; the SearchBox
 * property casts the hosted Control back to SearchBox.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Dravidor.Windows.Csla
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    public class ToolStripSearchBox : ToolStripControlHost
    {
        public ToolStripSearchBox()
            : base(new SearchBox())
        {
            // Do nothing.
        }

        public SearchBox SearchBox
        {
            get { return (SearchBox)Control; }
        }
    }
}

/*
 * Keeps an ordered list of controls and scans it for the focused control or for the first usable
 * one; both return null when nothing matches.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace Dravidor.Windows
{
    public class NextControls : List<Control>
    {
        public Control GetFocusedControl()
        {
            foreach (Control ctrl in this)
            {
                if (ctrl.Focused) return ctrl;
            }
            return null;
        }

        public Control GetNextVisibleAndEnabledControl(int startIndex)
        {
            // A start index at or past Count returns null, and a negative one makes this[i] throw.
            if (startIndex >= Count) return null;
            for (int i = startIndex; i < Count; i++)
            {
                Control c = this[i];
                if (!c.Visible) continue;
                if (c.Enabled) return c;
            }
            return null;
        }
    }
}

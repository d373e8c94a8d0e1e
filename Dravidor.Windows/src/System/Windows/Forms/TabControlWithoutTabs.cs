/*
 * A tab control that, outside design mode, answers window message 0x1328 itself with a result of 1
 * instead of passing it to the base handling. It also keeps Multiline at true by ignoring the
 * property's setter.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace System.Windows.Forms
{
    public class TabControlWithoutTabs : TabControl
    {
        public TabControlWithoutTabs()
            : base()
        {
            base.Multiline = true;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x1328 && !this.DesignMode) m.Result = new IntPtr(1);
            else base.WndProc(ref m);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(true), EditorBrowsable(EditorBrowsableState.Never)]
        public new bool Multiline { get { return base.Multiline; } set { } }
    }
}

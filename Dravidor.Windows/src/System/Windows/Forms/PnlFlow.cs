/*
 * A flow layout panel that, when DrawBorderControlDark is set, paints a one-pixel solid border in
 * the system dark control colour around its client area after the normal painting.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    [ToolboxBitmap(typeof(FlowLayoutPanel))]
    public class PnlFlow : FlowLayoutPanel
    {

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(false), Category("Appearance")]
        public bool DrawBorderControlDark { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.DrawBorderControlDark) ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}

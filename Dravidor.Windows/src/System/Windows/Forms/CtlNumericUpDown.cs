using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// The program's NumericUpDown: the mouse wheel changes the value only while it has the
    /// focus, so scrolling a form past it leaves the value alone.
    /// </summary>
    [ToolboxBitmap(typeof(NumericUpDown))]
    public class CtlNumericUpDown : NumericUpDown
    {
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (!Focused && e is HandledMouseEventArgs handled)
            {
                handled.Handled = true;
                return;
            }
            base.OnMouseWheel(e);
        }
    }
}

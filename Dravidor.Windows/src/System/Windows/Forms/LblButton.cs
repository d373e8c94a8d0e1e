using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// A label that acts as a flat button: hand cursor, and its back colour shows mouse over.
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class LblButton : LblLabel
    {
        private Color m_backColour;
        private bool m_isMouseOver;

        public LblButton()
        {
            Cursor = Cursors.Hand;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (m_isMouseOver) return;
            m_isMouseOver = true;
            m_backColour = BackColor;
            BackColor = ControlExtensions.BackColorNonTransparent(this).Mix(Dravidor.Windows.ThemeHelperState.MouseOver);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!m_isMouseOver) return;
            m_isMouseOver = false;
            BackColor = m_backColour;
        }
    }
}

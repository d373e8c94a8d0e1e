/*
 * Shows one tag as a lightweight, auto-sizing button with the tag's text. A left click or right
 * click opens one context menu with Edit, Delete, a separator, Move Up and Move Down. The four
 * items are internal fields with no click handlers here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    /// <summary>
    /// A tag chip of CtlTagsEdit: the tag's text on a rounded button whose menu edits, deletes
    /// or moves the tag.
    /// </summary>
    public class CtlTag : BtnButton
    {
        internal ToolStripMenuItem menuEdit;
        internal ToolStripMenuItem menuDelete;
        internal ToolStripMenuItem menuMoveUp;
        internal ToolStripMenuItem menuMoveDown;
        private readonly ContextMenuStrip m_menu;

        public CtlTag()
        {
            AutoSize = true;
            AutoEllipsis = true;
            IsLightweight = true;
            menuEdit = new ToolStripMenuItem(StringsWin.Edit + "...");
            menuDelete = new ToolStripMenuItem(StringsWin.Delete);
            menuMoveUp = new ToolStripMenuItem(StringsWin.MoveUp);
            menuMoveDown = new ToolStripMenuItem(StringsWin.MoveDown);
            m_menu = new ContextMenuStrip();
            m_menu.Items.AddRange(new ToolStripItem[] { menuEdit, menuDelete, new ToolStripSeparator(), menuMoveUp, menuMoveDown });
            ContextMenuStrip = m_menu;
        }

        public string TagText
        {
            get => Text;
            set => Text = value;
        }

        /// <summary>
        /// Limits the chip's width; longer text shows an ellipsis.
        /// </summary>
        public void SetMaximumWidth(int width)
        {
            // A height of 0 leaves the height free. A negative width is clamped to 0, which sets
            // no width limit at all.
            MaximumSize = new Size(Math.Max(0, width), 0);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Opens the same menu that right-click opens, placed at the chip's bottom-left corner
            // (x 0, y Height).
            m_menu.Show(this, new Point(0, Height));
        }

        protected override void Dispose(bool disposing)
        {
            // The chip creates the menu, so it disposes it.
            if (disposing) m_menu.Dispose();
            base.Dispose(disposing);
        }
    }
}

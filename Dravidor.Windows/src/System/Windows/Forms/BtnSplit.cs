/*
 * Shows the context menu below the button when the right strip is clicked, and raises Click for
 * other clicks; with ShowSplit off, any left click shows the menu if there is one. OnMouseUp shows
 * the menu, and OnClick drops the matching click, so both must test the same place. ShowMenu sets
 * a flag that OnPaint reads to choose the arrow direction, and the menu's Closed handler clears
 * it.
 */
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// A lightweight button with a split section on its right that shows its ContextMenuStrip;
    /// a click elsewhere is a normal Click. Without ShowSplit the whole button shows the menu
    /// when it has one.
    /// </summary>
    [ToolboxBitmap(typeof(Button))]
    public class BtnSplit : BtnLightweight
    {
        /// <summary>
        /// Pixel width of the right strip, used for the preferred size, hit testing and painting.
        /// </summary>
        public const int SplitSectionWidth = 18;

        /// <summary>
        /// True from ShowMenu until the menu closes; only the arrow direction depends on it.
        /// </summary>
        private bool m_isMenuShowing;

        [Category("Behavior")]
        [DefaultValue(true)]
        public bool ShowSplit { get; set; } = true;

        /// <summary>
        /// The split arrow points right until the menu shows, then down.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool HorizontalArrowWhenNotShowingMenu { get; set; }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            if (ShowSplit) size.Width += SplitSectionWidth;
            return size;
        }

        /// <summary>
        /// Shows the ContextMenuStrip under the button.
        /// </summary>
        public void ShowMenu()
        {
            if (ContextMenuStrip == null) return;
            m_isMenuShowing = true;
            Invalidate();
            // Removing before adding keeps a single subscription when the menu is shown
            // repeatedly.
            ContextMenuStrip.Closed -= OnMenuClosed;
            ContextMenuStrip.Closed += OnMenuClosed;
            ContextMenuStrip.Show(this, new Point(0, Height), ToolStripDropDownDirection.BelowRight);
        }

        private void OnMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            m_isMenuShowing = false;
            Invalidate();
        }

        /// <summary>
        /// On a 100-pixel-wide button, X from 82 upward is in the strip.
        /// </summary>
        private bool IsInSplitSection(Point point) =>
            ShowSplit && point.X >= Width - SplitSectionWidth;

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left && ContextMenuStrip != null && (IsInSplitSection(mevent.Location) || !ShowSplit))
            {
                ShowMenu();
                return;
            }
            base.OnMouseUp(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            // Must use the same test as OnMouseUp, or a press that showed the menu would also
            // raise Click.
            if (e is MouseEventArgs mouse && ContextMenuStrip != null && (IsInSplitSection(mouse.Location) || !ShowSplit))
                return;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (!ShowSplit) return;
            var area = new Rectangle(Width - SplitSectionWidth, 0, SplitSectionWidth, Height);
            // The arrow is centred in the strip: width 100 and height 24 give x 91 and y 12, so
            // the down arrow is (87,10), (95,10), (91,14).
            int x = area.Left + area.Width / 2, y = area.Top + area.Height / 2;
            Point[] arrow = (HorizontalArrowWhenNotShowingMenu && !m_isMenuShowing)
                ? new[] { new Point(x - 2, y - 4), new Point(x - 2, y + 4), new Point(x + 2, y) }
                : new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) };
            pevent.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.ButtonShadow, arrow);
        }
    }
}

/*
 * A split container with four extra behaviours. It can attach a CmpSplitContainer to itself
 * through UseSettingsSplitContainer. With FixedPanel.Panel2, it gives Panel2 back the size it had
 * before Panel1 was collapsed. At runtime, it widens the splitter from 4 to 6 on client size
 * changes until DisableAutoSizeSplitterWidth is called. It shades the splitter strip while the
 * mouse is over the container's own surface. IsDesignMode keeps the splitter widening out of the
 * designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    [ToolboxBitmap(typeof(SplitContainer))]
    public class SpltContainer : SplitContainer
    {
        #region Constructor

        public SpltContainer()
            : base()
        {
        }

        #endregion

        #region Settings SplitContainer

        /// <summary>
        /// The property's value is simply whether this field is set, so a component exists only
        /// while UseSettingsSplitContainer is true.
        /// </summary>
        private Dravidor.Windows.CmpSplitContainer cmpSplitterDistance = null;

        [DefaultValue(false)]
        public bool UseSettingsSplitContainer
        {
            get
            {
                return (cmpSplitterDistance != null);
            }

            set
            {
                // Assigning the current state is a no-op, so setting true twice does not replace
                // the existing component.
                if (value == (cmpSplitterDistance != null))
                    return;

                if (value)
                {
                    cmpSplitterDistance = new Dravidor.Windows.CmpSplitContainer();
                    cmpSplitterDistance.SplitContainer = this;
                }
                else
                {
                    // The component is unlinked from this container before the reference is
                    // dropped.
                    cmpSplitterDistance.SplitContainer = null;
                    cmpSplitterDistance = null;
                }
            }
        }

        #endregion

        #region Collapsed panels

        /// <summary>
        /// Last collapsed state seen by OnLayout, so the restore logic runs only on an actual
        /// change, not on every layout pass.
        /// </summary>
        private bool m_panel1Collapsed;
        private int m_panel2Size;

        /// <summary>
        /// Mono gives Panel2 the whole size while Panel1 is collapsed and, with FixedPanel.Panel2, keeps that
        /// size when Panel1 shows again, which then gets only its minimum size (the documents editor's grid).
        /// Windows keeps the fixed panel's size: Panel2 takes the size it had before again (setting
        /// SplitterWidth lays the panels out from the splitter distance: Mono's UpdateSplitter).
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            // Only a switch of Panel1Collapsed while Panel2 is the fixed panel triggers the save
            // or restore.
            if (FixedPanel == FixedPanel.Panel2 && Panel1Collapsed != m_panel1Collapsed)
            {
                bool horizontal = Orientation == Orientation.Horizontal;
                m_panel1Collapsed = Panel1Collapsed;
                // On collapse, Panel2's extent along the split axis is remembered: its height for
                // horizontal orientation, otherwise its width.
                if (Panel1Collapsed)
                    m_panel2Size = horizontal ? Panel2.Height : Panel2.Width;
                else
                {
                    // Example: a horizontal container 400 high with splitter 6 and a saved Panel2
                    // of 150 gets distance 400-6-150 = 244. A result below Panel1MinSize is raised
                    // to that minimum, and Panel2 then gets less than its old size.
                    SplitterDistance = Math.Max((horizontal ? Height : Width) - SplitterWidth - m_panel2Size, Panel1MinSize);
                    // Must come after the SplitterDistance assignment so the re-layout uses the
                    // new distance.
                    SplitterWidth = SplitterWidth;
                }
            }
            base.OnLayout(e);
        }

        #endregion

        #region SplitterWidth

        private bool m_autoSizeSplitterWidth = true;

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            if (!m_autoSizeSplitterWidth) return;
            if (IsDesignMode) return;
            // Only the exact width 4 is changed, so any other width that was set explicitly stays.
            // The check repeats on every client size change until DisableAutoSizeSplitterWidth is
            // called.
            if (this.SplitterWidth == 4) this.SplitterWidth = 6;
        }

        /// <summary>
        /// After this call, OnClientSizeChanged no longer touches SplitterWidth.
        /// </summary>
        public void DisableAutoSizeSplitterWidth()
        {
            m_autoSizeSplitterWidth = false;
        }

        #endregion

        #region Splitter Colours

        protected bool IsMouseEntered { get; set; }

        /// <summary>
        /// While the mouse is over the container, the splitter rectangle is filled with a darker
        /// variant of the non-transparent back colour.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.IsMouseEntered)
            {
                Color baseColour = this.BackColorNonTransparent();
                Color colour = baseColour.Darken(6);
                using (var brush = new SolidBrush(colour))
                {
                    e.Graphics.FillRectangle(brush, this.SplitterRectangle);
                }
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.IsMouseEntered = true;
            // Forces a repaint so the shading appears right away. The leave handler does the same
            // to remove it.
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.IsMouseEntered = false;
            this.Invalidate();
        }

        #endregion

        #region DesignMode
        /// <summary>
        /// True when any of three checks holds: the control's own DesignMode, the license manager's
        /// design-time mode, or a design-mode site on this control or any parent.
        /// </summary>
        protected bool IsDesignMode
        {
            get
            {
                if (this.DesignMode) return true;
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return true;
                if (this.IsDesignerHosted) return true;
                return false;
            }
        }

        /// <summary>
        /// Walks up the parent chain, so a control nested inside a designed form is detected even
        /// when its own DesignMode is false.
        /// </summary>
        protected bool IsDesignerHosted
        {
            get
            {
                for (Control c = this; c != null; c = c.Parent)
                {
                    if (c.Site != null && c.Site.DesignMode) return true;
                }
                return false;
            }
        }
        #endregion
    }

}

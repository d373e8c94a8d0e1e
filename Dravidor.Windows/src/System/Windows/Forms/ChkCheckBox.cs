/*
 * A flat check box that draws its own one-pixel border and derives its hover, checked and pressed
 * colours from its back colour by mixing it with theme states. SetColours computes the colours
 * whenever the back colour changes, and SetFlatStyleMouseOverBackColour picks the hover colour
 * whenever the checked state, the flat style or the checked-hover colour changes. OnPaint adds the
 * border after the base paint, picking its colour from the enabled, hover and checked state. The
 * colour work is skipped in design mode. An optional click behaviour moves focus to the next
 * control after a short delay.
 */
using System;
using System.Drawing;
using Dravidor.Windows;
using System.ComponentModel;

namespace System.Windows.Forms
{
    public class ChkCheckBox : CheckBox
    {
        /// <summary>
        /// Hover colour for the unchecked state, and m_colourCheckedMouseOver for the checked
        /// state; both are copied into FlatAppearance.MouseOverBackColor by
        /// SetFlatStyleMouseOverBackColour.
        /// </summary>
        private Color m_colourMouseOver;
        private Color m_colourChecked;
        private Color m_colourCheckedMouseOver;
        /// <summary>
        /// Set by OnMouseEnter and OnMouseLeave; it controls the border colour and whether a
        /// lightweight button shows its border.
        /// </summary>
        private bool m_isMouseEntered = false;

        public ChkCheckBox()
        {
            // Sets the base border size to zero so that the only border is the one PaintBorder
            // draws.
            this.FlatAppearance.BorderSize = 0;
            SetColours();
        }

        #region Flat style lightweight
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(bool), "false")]
        [Category("Appearance")]
        public virtual bool IsLightweight
        { get; set; }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(bool), "false")]
        [Category("Appearance")]
        public virtual bool IsBorderDashStyle
        { get; set; }

        #region Colours
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            // FlatAppearance holds one hover colour, so it has to be swapped to the checked or
            // unchecked variant whenever the state flips.
            SetFlatStyleMouseOverBackColour();
        }


        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            // Every derived colour depends on the back colour, so all of them are recomputed.
            SetColours();
        }


        protected virtual bool IsCheckedBackColourTransparent
        {
            get { return false; }
        }


        private void SetColours()
        {
            if(IsDesignMode)
                return;

            m_colourMouseOver = ControlExtensions.BackColorNonTransparent(this).Mix(ThemeHelperState.MouseOver);
            m_colourCheckedMouseOver = ControlExtensions.BackColorNonTransparent(this).Mix(ThemeHelperState.CheckedMouseOver);

            if(IsCheckedBackColourTransparent)
                m_colourChecked = Color.FromArgb(0, 0, 0, 0);
            else
                m_colourChecked = ControlExtensions.BackColorNonTransparent(this).Mix(ThemeHelperState.Checked);

            // MouseDownBackColor is set only here, so it changes only when the back colour
            // changes.
            FlatAppearance.CheckedBackColor = m_colourChecked;
            FlatAppearance.MouseOverBackColor = m_colourMouseOver;
            FlatAppearance.MouseDownBackColor = ControlExtensions.BackColorNonTransparent(this).Mix(ThemeHelperState.MouseDown);

            // Writes the state-specific hover colour over the plain one set just above when the
            // style is Flat.
            SetFlatStyleMouseOverBackColour();
        }


        private void SetFlatStyleMouseOverBackColour()
        {
            if (IsDesignMode)
                return;

            if (FlatStyle == FlatStyle.Flat)
            {
                if (Checked)
                    this.FlatAppearance.MouseOverBackColor = m_colourCheckedMouseOver;
                else
                    this.FlatAppearance.MouseOverBackColor = m_colourMouseOver;
            }
        }


        public void SetColourCheckedMouseOver(Color colour)
        {
            m_colourCheckedMouseOver = colour;
            SetFlatStyleMouseOverBackColour();
        }


        /// <summary>
        /// Hides the base property, so the hover colour is only refreshed when this property is set
        /// through a ChkCheckBox-typed reference.
        /// </summary>
        new public FlatStyle FlatStyle
        {
            get { return base.FlatStyle; }
            set
            {
                base.FlatStyle = value;
                SetFlatStyleMouseOverBackColour();
            }
        }
        #endregion


        #region Border
        protected bool IsMouseEntered
        {
            get { return m_isMouseEntered; }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            m_isMouseEntered = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_isMouseEntered = false;
        }

        private Color BorderColour
        {
            get
            {
                if (!Enabled)
                    return SystemColors.ControlLight;
                else if (m_isMouseEntered || Checked)
                    return SystemColors.Highlight;
                else
                    return SystemColors.ControlDark;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            PaintBorder(pe.Graphics);
        }

        protected void PaintBorder(Drawing.Graphics g)
        {
            if (FlatStyle != FlatStyle.Flat)
                return;

            if (Appearance != Appearance.Button)
                return;

            // Skips the border for a lightweight button that is not hovered, unless it is checked
            // and the checked border is not hidden. For example, a lightweight, unhovered, checked
            // box with HideCheckedBorder false still draws it.
            if ((IsLightweight && !m_isMouseEntered) && !(Checked && !HideCheckedBorder))
                return;

            var s = Size;
            // DrawRectangle covers width + 1 by height + 1 pixels, so one is subtracted to keep
            // the right and bottom edges inside the control.
            Rectangle rect = new Rectangle(0, 0, s.Width - 1, s.Height - 1);
            using (Pen pen = new Pen(BorderColour, 1.0f))
            {
                // Only the unchecked border is dashed; a checked box always gets a solid line.
                if (IsBorderDashStyle && !Checked)
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                g.DrawRectangle(pen, rect);
            }
        }


        protected virtual bool HideCheckedBorder
        {
            get { return false; }
        }
        #endregion
        #endregion


        #region SelectNextControlOnClick
        [DefaultValue(typeof(bool), "false")]
        public bool SelectNextControlOnClick
        { get; set; }

        protected override async void OnClick(EventArgs e)
        {
            base.OnClick(e);

            if (SelectNextControlOnClick)
            {
                if (Parent != null)
                {
                    await System.Threading.Tasks.Task.Delay(100); // give the code tim to jump to the next line first
                    // The control can be disposed or removed from its parent during the await, so
                    // both are checked again before moving focus.
                    if (!IsDisposed && Parent != null)
                        Parent.SelectNextControl(this, true, true, true, false);
                }
            }
        }
        #endregion


        #region Helper for design mode
        protected bool IsDesignMode
        {
            get
            {
                // DesignMode is false until a site is assigned, as in the constructor, so the
                // license usage mode and the parent chain are also checked.
                if (DesignMode)
                    return true;
                else if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                    return true;
                else if (IsDesignerHosted)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns true if the control is hosted in a designer who's UI elements you can drop controls onto
        /// </summary>
        protected bool IsDesignerHosted
        {
            get
            {
                // Walks up through the parents because a control placed inside a designed
                // container may have no site of its own.
                for (Control c = this; c != null; c = c.Parent)
                {
                    if (c.Site != null && c.Site.DesignMode)
                        return true;
                }

                return false;
            }
        }
        #endregion
    }
}

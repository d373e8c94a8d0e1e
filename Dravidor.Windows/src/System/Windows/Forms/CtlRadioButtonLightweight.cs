/*
 * A radio button drawn as a flat, borderless button whose background shades for hover, checked,
 * checked-and-hovered and pressed are derived from its own non-transparent back colour. SetColours
 * computes these shades and writes them into FlatAppearance, and it runs again whenever the back
 * colour changes. Each change of Checked swaps the hover shade between the plain and checked
 * variants. m_isMouseEntered follows mouse enter and leave, and OnPaint uses it with Checked and
 * the appearance flags to decide whether to draw a one-pixel border and in which colour.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dravidor.Windows;

namespace System.Windows.Forms
{
    [ToolboxBitmap(typeof(RadioButton))]
    public class CtlRadioButtonLightweight : CtlRadioButton
    {

        public CtlRadioButtonLightweight()
            : base()
        {
            // Setting IsLightweight to true here matches its DefaultValue(true), so a new instance
            // starts at the designer's default.
            IsLightweight = true;
            Appearance = System.Windows.Forms.Appearance.Button;
            FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            // Runs after FlatStyle is set to Flat, so SetFlatStyleMouseOverBackColour inside it
            // applies the hover shade that matches the checked state.
            SetColours();
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(true), Category("Appearance")]
        public bool IsLightweight { get; set; }
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(false), Category("Appearance")]
        public bool HideUncheckedBorder { get; set; }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(FlatStyle.Flat), Category("Appearance")]
        public new FlatStyle FlatStyle { get { return base.FlatStyle; } set { base.FlatStyle = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new FlatButtonAppearance FlatAppearance { get { return base.FlatAppearance; } }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            // The hover shade depends on Checked, so it has to be chosen again on every change.
            SetFlatStyleMouseOverBackColour();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            // All the shades are derived from the back colour, so a new back colour needs all of
            // them recomputed.
            SetColours();
        }

        #region Lightweight

        private void SetColours()
        {
            m_colourMouseOver = this.BackColorNonTransparent().Mix(ThemeHelperState.MouseOver);
            m_colourChecked = this.BackColorNonTransparent().Mix(ThemeHelperState.Checked);
            m_colourCheckedMouseOver = this.BackColorNonTransparent().Mix(ThemeHelperState.CheckedMouseOver);
            // MouseOverBackColor set on the next line is replaced at once by
            // SetFlatStyleMouseOverBackColour when the button is checked.
            FlatAppearance.CheckedBackColor = m_colourChecked;
            FlatAppearance.MouseOverBackColor = m_colourMouseOver;
            FlatAppearance.MouseDownBackColor = this.BackColorNonTransparent().Mix(ThemeHelperState.MouseDown);
            SetFlatStyleMouseOverBackColour();
        }

        /// <summary>
        /// Only applies in Flat style. A checked button gets the checked-hover shade and an
        /// unchecked one gets the plain hover shade.
        /// </summary>
        private void SetFlatStyleMouseOverBackColour()
        {
            if (this.FlatStyle == System.Windows.Forms.FlatStyle.Flat)
            {
                if (this.Checked)
                    FlatAppearance.MouseOverBackColor = m_colourCheckedMouseOver;
                else
                    FlatAppearance.MouseOverBackColor = m_colourMouseOver;
            }
        }

        private bool m_isMouseEntered = false;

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

        /// <summary>
        /// Hover or checked takes priority over the disabled colour. A checked but disabled button
        /// still gets the highlight colour.
        /// </summary>
        private Color BorderColour
        {
            get
            {
                if (m_isMouseEntered || Checked) return SystemColors.Highlight;
                else if (!Enabled) return SystemColors.ControlLight;
                else return SystemColors.ControlDark;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            PaintBorder(pe.Graphics);
        }

        /// <summary>
        /// The border is skipped outside Flat style, for unchecked buttons when HideUncheckedBorder
        /// is set, and, when IsLightweight is set, while the button is neither hovered nor checked.
        /// The rectangle is one pixel smaller than the control because DrawRectangle covers width+1
        /// by height+1 pixels. An 80x24 button gets (0,0,79,23), whose edges land on pixels 0..79
        /// and 0..23.
        /// </summary>
        protected void PaintBorder(Graphics g)
        {
            if (this.FlatStyle != FlatStyle.Flat) return;
            if (HideUncheckedBorder && !Checked) return;
            if (IsLightweight && !m_isMouseEntered && !Checked) return;
            Size size = this.Size;
            Rectangle rectangle = new Rectangle(0, 0, size.Width - 1, size.Height - 1);
            using (Pen pen = new Pen(BorderColour, 1.0f))
            {
                g.DrawRectangle(pen, rectangle);
            }
        }

        private Color m_colourMouseOver;
        private Color m_colourChecked;
        private Color m_colourCheckedMouseOver;

        #endregion
    }

}

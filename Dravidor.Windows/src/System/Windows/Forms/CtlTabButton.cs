/*
 * Turns a radio button into a flat tab. It uses button appearance with no flat border. Its hover
 * and press colours are mixed from the back colour, and checked buttons get fixed highlight
 * colours. A one-pixel border can be drawn on request. OnBackColorChanged recomputes all the
 * colours. OnCheckedChanged swaps the text colour, and both handlers finish in
 * SetFlatStyleMouseOverBackColour, so the hover colour always matches the checked state. Mouse
 * enter and leave keep the hover flag that the border logic reads. The re-declared properties give
 * the designer defaults that match the constructor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Dravidor.Windows;

namespace System.Windows.Forms
{
    /// <summary>
    /// Flat, auto-sized radio button used as a tab by TabControlPageSelector. The text turns
    /// highlight-coloured when checked.
    /// </summary>
    public class CtlTabButton : RadioButton  
    {

        #region Constructors

        /// <summary>
        /// Minimum width for every tab button. Constructors only vary the height.
        /// </summary>
        public const int MINIMUM_WIDTH = 75;

        public CtlTabButton()
            : base()
        {
            // As a RadioButton with button appearance, a checked tab stays pressed. Checking one
            // tab unchecks its siblings in the same container.
            Appearance = System.Windows.Forms.Appearance.Button;
            AutoEllipsis = true;
            AutoSize = true;
            FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            // With IsLightweight set, PaintBorder draws only while the button is hovered or
            // checked.
            IsLightweight = true;
            MinimumSize = new Size(MINIMUM_WIDTH, 27);
            ImageAlign = ContentAlignment.MiddleLeft;
            TextAlign = ContentAlignment.MiddleLeft;
            TextImageRelation = TextImageRelation.ImageBeforeText;
            // By this point the colour fields already hold their initialiser values, so SetColours
            // can apply them.
            SetColours();
        }

        public CtlTabButton(int minimumHeight)
            : this()
        {
            // Replaces the 27-pixel minimum height set by the parameterless constructor.
            MinimumSize = new Size(MINIMUM_WIDTH, minimumHeight);
        }

        public static CtlTabButton NewHorizontalTabButton(Color parentBackColour)
        {
            CtlTabButton result = new CtlTabButton(23);
            // Horizontal buttons are 23 pixels high and three steps darker than the selector's
            // back colour.
            result.BackColor = parentBackColour.Darken(3);
            return result;
        }

        public static CtlTabButton NewVerticalTabButton()
        {
            // A vertical tab keeps the 27-pixel minimum height and its default back colour.
            return new CtlTabButton();
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            // Foreground switches with the checked state, because the checked background is the
            // highlight colour.
            if (Checked)
                this.ForeColor = SystemColors.HighlightText;
            else
                this.ForeColor = SystemColors.ControlText;
            // Without this call, a checked button would hover in the unchecked colour, and the
            // reverse.
            SetFlatStyleMouseOverBackColour();
        }

        #endregion

        #region Pass-through Properties

        /// <summary>
        /// These pass-through properties exist to carry DefaultValue attributes that match the
        /// constructor. The designer then does not serialise values left at their defaults.
        /// </summary>
        [DefaultValue(true)]
        public new bool AutoEllipsis
        {
            get { return base.AutoEllipsis; }
            set { base.AutoEllipsis = value; }
        }

        [DefaultValue(Appearance.Button)]
        public new Appearance Appearance
        {
            get { return base.Appearance; }
            set { base.Appearance = value; }
        }

        #endregion

        #region Flat Highlight

        /// <summary>
        /// These three flags are read only by PaintBorder, and the default of true matches the
        /// constructor.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(true), Category("Appearance")]
        public bool IsLightweight { get; set; }
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(false), Category("Appearance")]
        public bool HideUncheckedBorder { get; set; }
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(false), Category("Appearance")]
        public bool ShowBorder { get; set; }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(FlatStyle.Flat), Category("Appearance")]
        public new FlatStyle FlatStyle { get { return base.FlatStyle; } set { base.FlatStyle = value; } }

        /// <summary>
        /// FlatAppearance is hidden from the designer and not serialised, because SetColours
        /// rewrites its colours whenever the back colour changes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new FlatButtonAppearance FlatAppearance { get { return base.FlatAppearance; } }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            SetColours();
        }

        private void SetColours()
        {
            // The unchecked hover colour is kept in a field, so it can be restored when the button
            // is unchecked.
            m_colourMouseOver = this.BackColorNonTransparent().Mix(ThemeHelperState.MouseOver);
            // m_colourChecked and m_colourCheckedMouseOver come from field initialisers, which run
            // before this constructor call, so they are set here. Unlike the back-colour-based
            // mixes, they stay fixed.
            FlatAppearance.CheckedBackColor = m_colourChecked;
            FlatAppearance.MouseOverBackColor = m_colourMouseOver;
            FlatAppearance.MouseDownBackColor = this.BackColorNonTransparent().Mix(ThemeHelperState.MouseDown);
            // For a flat checked button, this replaces the hover colour set two lines above with
            // the checked one.
            SetFlatStyleMouseOverBackColour();
        }

        private void SetFlatStyleMouseOverBackColour()
        {
            // Styles other than Flat keep whatever hover colour FlatAppearance already has.
            if (this.FlatStyle == System.Windows.Forms.FlatStyle.Flat)
            {
                if (this.Checked)
                    FlatAppearance.MouseOverBackColor = m_colourCheckedMouseOver;
                else
                    FlatAppearance.MouseOverBackColor = m_colourMouseOver;
            }
        }

        #endregion
        
        #region New Properties

        [DefaultValue(ContentAlignment.MiddleLeft)]
        public new ContentAlignment ImageAlign
        {
            get { return base.ImageAlign; }
            set { base.ImageAlign = value; }
        }

        [DefaultValue(ContentAlignment.MiddleLeft)]
        public new ContentAlignment TextAlign
        {
            get { return base.TextAlign; }
            set { base.TextAlign = value; }
        }

        [DefaultValue(TextImageRelation.ImageBeforeText)]
        public new TextImageRelation TextImageRelation
        {
            get { return base.TextImageRelation; }
            set { base.TextImageRelation = value; }
        }

        #endregion

        #region Border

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

        private Color BorderColour
        {
            get
            {
                // Hover or checked takes priority over disabled, so a checked disabled tab still
                // shows the highlight border.
                if (m_isMouseEntered || Checked) return SystemColors.Highlight;
                else if (!Enabled) return SystemColors.ControlLight;
                else return SystemColors.ControlDark;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // The border is opt-in here. PaintBorder then applies the same filters as the
            // lightweight radio button.
            if (this.ShowBorder) PaintBorder(pe.Graphics);
        }

        protected void PaintBorder(Graphics g)
        {
            // Each filter can skip the border. For example, a lightweight tab that is neither
            // hovered nor checked draws none. With HideUncheckedBorder set, only checked tabs draw
            // one.
            if (this.FlatStyle != FlatStyle.Flat) return;
            if (HideUncheckedBorder && !Checked) return;
            if (IsLightweight && !m_isMouseEntered && !Checked) return;
            Size size = this.Size;
            // Width and height minus one keep the right and bottom edges inside the control.
            Rectangle rectangle = new Rectangle(0, 0, size.Width - 1, size.Height - 1);
            using (Pen pen = new Pen(BorderColour, 1.0f))
            {
                g.DrawRectangle(pen, rectangle);
            }
        }

        #endregion

        #region Private Fields

        private Color m_colourMouseOver;
        private Color m_colourChecked = SystemColors.Highlight;
        /// <summary>
        /// Both checked colours are computed once per instance and do not follow later changes to
        /// the system colours.
        /// </summary>
        private Color m_colourCheckedMouseOver = SystemColors.Highlight.Lighten(6.25);

        #endregion
    }

}

using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace System.Windows.Forms
{
    /// <summary>
    /// Same as a flat button but can be displayed as flat by enabling the IsLightweight property.
    /// The lightweight behaviour is similar to SpecialButton and is used on forms/user controls where there is no parent colour and you wish to have the same colouring functionality on the border and mouse events.
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.Button))]
    public class BtnButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// Stores the fore colour when on mouse enter, used if UseControlTextForeColorOnMouseEnterIfLightweight is enabled.
        /// </summary>
        private System.Drawing.Color m_foreColour;

        /// <summary>
        /// Whether the mouse has entered the button.
        /// </summary>
        protected bool IsMouseEntered { get; set; }
        /// <summary>
        /// Whether the mouse is down and has entered the button.
        /// </summary>
        protected bool IsMouseDown { get; set; }

        /// <summary>
        /// Stores the text format flags calculated to use in text drawing.
        /// </summary>
        private TextFormatFlags m_textFormatFlags = TextFormatFlags.Default;

        /// <summary>
        /// Sets up some defaults for a lightweight button.
        /// </summary>
        public BtnButton()
        {
            // The border is drawn by PaintBorder, so the built-in flat border is removed and given
            // a fully transparent colour.
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            UseControlTextForeColorOnMouseEnterIfLightweight = true;
            UseVisualStyleBackColor = true;
            // The hover and pressed colours are derived from the back colour, so they are
            // recalculated here and again whenever that colour changes.
            SetMouseBackColors();
        }

        /// <summary>
        /// Whether to draw the item flat, means flat style and no display border on mouse leave.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(false), Category("Appearance")]
        public bool IsLightweight { get; set; }

        /// <summary>
        /// Whether to only draw the border, no text or image.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(false), Category("Appearance")]
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Whether to make the border the fore colour of the item.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(false), Category("Appearance")]
        public bool UseForeColorForBorder { get; set; }

        /// <summary>
        /// Whether to make the text fore colour use ControlText on mouse enter if IsLightweight is enabled.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(true), Category("Appearance")]
        public virtual bool UseControlTextForeColorOnMouseEnterIfLightweight { get; set; }

        /// <summary>
        /// Redeclared so the designer treats Flat as the default.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(FlatStyle.Flat), Category("Appearance")]
        public new FlatStyle FlatStyle
        {
            get { return base.FlatStyle; }
            set { base.FlatStyle = value; }
        }

        /// <summary>
        /// Redeclared so the designer treats true as the default.
        /// </summary>
        [DefaultValue(true), Category("Appearance")]
        public new bool UseVisualStyleBackColor
        {
            get { return base.UseVisualStyleBackColor; }
            set { base.UseVisualStyleBackColor = value; }
        }

        /// <summary>
        /// Hide as this button does not support the flat button settings.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new FlatButtonAppearance FlatAppearance
        {
            get { return base.FlatAppearance; }
        }

        /// <summary>
        /// When the back colour is changed update the mouse colours.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnParentBackColorChanged(EventArgs e)
        {
            base.OnParentBackColorChanged(e);
            SetMouseBackColors();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            SetMouseBackColors();
        }

        /// <summary>
        /// Set the mouse colours based on the current back colour.
        /// </summary>
        protected virtual void SetMouseBackColors()
        {
            // BackColorNonTransparent is used so a transparent back colour is not mixed directly
            // into the hover and pressed shades.
            this.FlatAppearance.MouseOverBackColor = this.BackColorNonTransparent().Mix(Dravidor.Windows.ThemeHelperState.MouseOver);
            this.FlatAppearance.MouseDownBackColor = this.BackColorNonTransparent().Mix(Dravidor.Windows.ThemeHelperState.MouseDown);
        }

        /// <summary>
        /// Process onto entering the mouse.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.IsMouseEntered = true;
            if (this.IsLightweight && UseControlTextForeColorOnMouseEnterIfLightweight)
            {
                // The current fore colour is saved on enter so OnMouseLeave can put it back; leave
                // restores whatever was captured here.
                m_foreColour = this.ForeColor;
                this.ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Process the person leaving the mouse from the button.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.IsMouseEntered = false;
            // The same two conditions as in OnMouseEnter must hold, otherwise m_foreColour may
            // still hold its default value.
            if (this.IsLightweight && UseControlTextForeColorOnMouseEnterIfLightweight) this.ForeColor = m_foreColour;
            this.Invalidate();
        }

        /// <summary>
        /// Process the person clicking on the button.
        /// </summary>
        /// <param name="mevent"></param>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            this.IsMouseDown = true;
        }

        /// <summary>
        /// Process the person unclicking off the button.
        /// </summary>
        /// <param name="mevent"></param>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            this.IsMouseDown = false;
            this.Invalidate();
        }

        /// <summary>
        /// Calculate the current button border colour based on the state of the button.
        /// </summary>
        protected Color BorderColor
        {
            get
            {
                // The fore colour setting takes priority over every state, including disabled.
                if (this.UseForeColorForBorder) return this.ForeColor;
                else if (!this.Enabled) return SystemColors.ControlLight;
                else if (this.IsDefault) return SystemColors.Highlight;
                else if (this.IsMouseEntered) return SystemColors.Highlight;
                else return SystemColors.ControlDark;
            }
        }

        /// <summary>
        /// Process the background paint process, do the mouse high lighter as we can't really support the default mouse highlighter like most.
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaintBackground(PaintEventArgs pe)
        {
            base.OnPaintBackground(pe);
            if (this.FlatStyle == FlatStyle.Flat)
            {
                var rectangle = this.ClientRectangle;
                var brushColor = this.BackColor;

                //are we pressing and have we entered the button with our mouse (as we may have pressed and moved away)?
                if (this.IsMouseDown && this.IsMouseEntered && this.ClientRectangle.Contains(this.PointToClient(Cursor.Position))) brushColor = this.FlatAppearance.MouseDownBackColor;
                else if (this.IsMouseEntered) brushColor = this.FlatAppearance.MouseOverBackColor;

                //paint the overlay/mouse effect :)
                using (var brush = new SolidBrush(brushColor))
                {
                    pe.Graphics.FillRectangle(brush, rectangle);
                }
            }
        }

        /// <summary>
        /// Process the drawing of the normal text and images and border.
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            //treat the background painting
            OnPaintBackground(pe);

            //get measures
            var graphics = pe.Graphics;
            // Only the left and top padding move the origin; right and bottom padding are
            // subtracted from the full size rather than from the shifted area.
            var bounds = this.ClientRectangle;
            var padding = this.Padding;
            var left = bounds.Location.X + padding.Left;
            var top = bounds.Location.Y + padding.Top;
            var width = bounds.Width - padding.Right;
            var height = bounds.Height - padding.Bottom;
            bounds = new Rectangle(left, top, width, height);

            //paint text and image
            PaintTextAndImage(graphics, bounds);

            //paint border
            PaintBorder(graphics);
        }

        /// <summary>
        /// Paint the border of the button if at the right state.
        /// </summary>
        /// <param name="g"></param>
        protected void PaintBorder(Graphics g)
        {
            //don't draw a border unless flat style and (lightweight and not hover or we are forcing borders)
            if (this.FlatStyle != FlatStyle.Flat) return;
            // The border is drawn unless the button is lightweight and not hovered, or when
            // ForcePaintBorder is true.
            if (!(this.IsLightweight && !this.IsMouseEntered) || this.ForcePaintBorder)
            {
                var size = this.Size;
                // One pixel is taken off the width and height because DrawRectangle with a 1-pixel
                // pen paints one pixel beyond the given width and height.
                var bounds = new Rectangle(0, 0, size.Width - 1, size.Height - 1);
                var c = BorderColor;
                if (!this.Enabled) c = this.DisabledColour;
                using (var p = new Pen(c, 1))
                {
                    g.DrawRectangle(p, bounds);
                }
            }
        }

        /// <summary>
        /// Whether to force painting of the border regardless of flat or lightweight settings.
        /// </summary>
        protected virtual bool ForcePaintBorder
        {
            get { return false; }
        }

        /// <summary>
        /// Calculate a disabled colour for painting based on the backcolor.
        /// </summary>
        private Color DisabledColour
        {
            get
            {
                var c = this.BackColor;
                Color returnValue;
                //calculate for dark color or light
                var cnum = c.R + c.G + c.B;
                // 576 is 192 * 3, so light colours whose channels average above 192 are darkened
                // and all others are lightened by 15 percent luminance.
                if (cnum > 576)
                {
                    returnValue = c.Darken(15);
                }
                else
                {
                    returnValue = c.Lighten(15);
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Paint the text and an image if it is there.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="bounds"></param>
        protected virtual void PaintTextAndImage(Graphics graphics, Rectangle bounds)
        {
            // The flags are rebuilt on every paint because CalculateButtonTextAndImageLayout
            // measures the text with this field.
            m_textFormatFlags = TextFormatFlags.Default;
            switch (this.TextAlign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    m_textFormatFlags |= TextFormatFlags.Default;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    m_textFormatFlags |= TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    m_textFormatFlags |= TextFormatFlags.Right;
                    break;
            }

            Rectangle textRectangle, imageRectangle;
            CalculateButtonTextAndImageLayout(ref bounds, out textRectangle, out imageRectangle);

            //paint the image first as the text may use it for positioning      
            if (this.Image != null)
            {
                if (this.Enabled) graphics.DrawImage(this.Image, imageRectangle.X, imageRectangle.Y, this.Image.Width, this.Image.Height);
                else ControlPaint.DrawImageDisabled(graphics, this.Image, imageRectangle.X, imageRectangle.Y, this.BackColor);
            }

            //paint text
            if (!this.UseMnemonic) m_textFormatFlags |= TextFormatFlags.NoPrefix;
            if (this.ShowKeyboardCues) m_textFormatFlags &= ~TextFormatFlags.HidePrefix; else m_textFormatFlags |= TextFormatFlags.HidePrefix;
            if (!string.IsNullOrEmpty(this.Text))
            {
                var textColor = this.ForeColor;
                // A read-only disabled button keeps its normal fore colour for the text.
                if (!this.Enabled && !this.ReadOnly) textColor = this.DisabledColour;
                TextRenderer.DrawText(graphics, this.Text, this.Font, textRectangle, textColor, m_textFormatFlags);
            }
        }

        /// <summary>
        /// Automatic text and image layour calculations copied from the System.Windows.Forms.Button object.
        /// </summary>
        /// <param name="contentRectangle"></param>
        /// <param name="textRectangle"></param>
        /// <param name="imageRectangle"></param>
        protected void CalculateButtonTextAndImageLayout(ref Rectangle contentRectangle, out Rectangle textRectangle, out Rectangle imageRectangle)
        {
            CalculateButtonTextAndImageLayout(ref contentRectangle, out textRectangle, out imageRectangle, this.Text, this.Font);
        }

        /// <summary>
        /// Automatic text and image layour calculations copied from the System.Windows.Forms.Button object.
        /// </summary>
        /// <param name="contentRectangle"></param>
        /// <param name="textRectangle"></param>
        /// <param name="imageRectangle"></param>
        protected void CalculateButtonTextAndImageLayout(ref Rectangle contentRectangle, out Rectangle textRectangle, out Rectangle imageRectangle, String text, Font font)
        {
            // get sizes
            var textSize = TextRenderer.MeasureText(text, font, contentRectangle.Size, m_textFormatFlags);
            var imageSize = this.Image == null ? Size.Empty : this.Image.Size;

            // init rects
            textRectangle = Rectangle.Empty;
            imageRectangle = Rectangle.Empty;
            var imageAndTextRelation = this.TextImageRelation;
            // With no image there is nothing to lay out beside the text, so the text is simply
            // overlaid.
            if (imageSize == System.Drawing.Size.Empty) imageAndTextRelation = TextImageRelation.Overlay;

            // position rects
            switch (imageAndTextRelation)
            {
                case TextImageRelation.Overlay:
                    textRectangle = DrawingHelper.OverlayObjectRect(ref contentRectangle, ref textSize, this.TextAlign);
                    if (this.Image != null) imageRectangle = DrawingHelper.OverlayObjectRect(ref contentRectangle, ref imageSize, this.ImageAlign);
                    break;
                case TextImageRelation.ImageAboveText:
                    // Every layout except Overlay shrinks the area by 4 pixels on each side, which
                    // matches the fixed inset that OverlayObjectRect applies itself.
                    contentRectangle.Inflate(-4, -4);
                    LayoutTextAboveOrBelowImage(contentRectangle, false, textSize, imageSize, out textRectangle, out imageRectangle);
                    break;
                case TextImageRelation.TextAboveImage:
                    contentRectangle.Inflate(-4, -4);
                    LayoutTextAboveOrBelowImage(contentRectangle, true, textSize, imageSize, out textRectangle, out imageRectangle);
                    break;
                case TextImageRelation.ImageBeforeText:
                    contentRectangle.Inflate(-4, -4);
                    LayoutTextBeforeOrAfterImage(contentRectangle, false, textSize, imageSize, out textRectangle, out imageRectangle);
                    break;
                case TextImageRelation.TextBeforeImage:
                    contentRectangle.Inflate(-4, -4);
                    LayoutTextBeforeOrAfterImage(contentRectangle, true, textSize, imageSize, out textRectangle, out imageRectangle);
                    break;
            }
        }

        /// <summary>
        /// Layout the text and image before each other.
        /// </summary>
        /// <param name="totalArea"></param>
        /// <param name="textFirst"></param>
        /// <param name="textSize"></param>
        /// <param name="imageSize"></param>
        /// <param name="textBounds"></param>
        /// <param name="imageBounds"></param>
        protected void LayoutTextBeforeOrAfterImage(Rectangle totalArea, bool textFirst, Size textSize, Size imageSize, out Rectangle textBounds, out Rectangle imageBounds)
        {
            // we always align the text and images middle
            var gap = 0;
            var total = textSize.Width + gap + imageSize.Width;
            // The total is computed before the gap is set, so the 2-pixel gap is never counted
            // when checking whether everything fits.
            if (!textFirst) gap += 2; // I think this is purely asthetics
            if (total > totalArea.Width)
            {
                // When the content is too wide, only the text is narrowed so the image keeps its
                // full width.
                textSize.Width = totalArea.Width - gap - imageSize.Width; // shrink the text if it won't fit
                total = totalArea.Width;
            }
            var excessWidth = totalArea.Width - total;
            var x = 0;

            var textAlign = DrawingHelper.GetHorizontalAlignment(this.TextAlign);
            var imageAlign = DrawingHelper.GetHorizontalAlignment(this.ImageAlign);

            // The excess width is split in thirds, e.g. 90 spare pixels gives an offset of 30 for
            // a centred image and left or centred text, and 60 otherwise.
            if (imageAlign == HorizontalAlignment.Left) x = 0; // image then the text we shift the middle to the left
            else if (imageAlign == HorizontalAlignment.Right && textAlign == HorizontalAlignment.Right) x = excessWidth;
            else if (imageAlign == HorizontalAlignment.Center && (textAlign == HorizontalAlignment.Left || textAlign == HorizontalAlignment.Center)) x += excessWidth / 3;
            else x += 2 * (excessWidth / 3);

            // position the text and the image
            Rectangle textRect, imageRect;
            if (textFirst)
            {
                textRect = new Rectangle(totalArea.Left + x, DrawingHelper.AlignInRectangle(totalArea, textSize, this.TextAlign).Top, textSize.Width, textSize.Height);
                imageRect = new Rectangle(textRect.Right + gap, DrawingHelper.AlignInRectangle(totalArea, imageSize, this.ImageAlign).Top, imageSize.Width, imageSize.Height);
            }
            else
            {
                imageRect = new Rectangle(totalArea.Left + x, DrawingHelper.AlignInRectangle(totalArea, imageSize, this.ImageAlign).Top, imageSize.Width, imageSize.Height);
                textRect = new Rectangle(imageRect.Right + gap, DrawingHelper.AlignInRectangle(totalArea, textSize, this.TextAlign).Top, textSize.Width, textSize.Height);
            }

            textBounds = textRect;
            imageBounds = imageRect;
        }

        /// <summary>
        /// Layout the text and image above each other.
        /// </summary>
        /// <param name="totalArea"></param>
        /// <param name="textFirst"></param>
        /// <param name="textSize"></param>
        /// <param name="imageSize"></param>
        /// <param name="textBounds"></param>
        /// <param name="imageBounds"></param>
        protected void LayoutTextAboveOrBelowImage(Rectangle totalArea, bool textFirst, Size textSize, Size imageSize, out Rectangle textBounds, out Rectangle imageBounds)
        {
            // we always align the text and images middle
            var gap = 0;
            var total = textSize.Height + gap + imageSize.Height;
            if (textFirst) gap += 2;
            if (textSize.Width > totalArea.Width) textSize.Width = totalArea.Width;
            // When text comes first and there is not enough height, the image is dropped entirely
            // by setting its size to empty.
            if (total > totalArea.Height && textFirst)
            {
                imageSize = Size.Empty;
                total = totalArea.Height;
            }
            var excessHeight = totalArea.Height - total;
            var y = 0;

            var textAlign = DrawingHelper.GetVerticalAlignment(this.TextAlign);
            var imageAlign = DrawingHelper.GetVerticalAlignment(this.ImageAlign);
            if (imageAlign == System.Windows.Forms.VisualStyles.VerticalAlignment.Top) y = 0; // image then the text we shift the middle to the top
            else if (imageAlign == System.Windows.Forms.VisualStyles.VerticalAlignment.Bottom && textAlign == System.Windows.Forms.VisualStyles.VerticalAlignment.Bottom) y = excessHeight;
            else if (imageAlign == System.Windows.Forms.VisualStyles.VerticalAlignment.Center && (textAlign == System.Windows.Forms.VisualStyles.VerticalAlignment.Top || textAlign == System.Windows.Forms.VisualStyles.VerticalAlignment.Center)) y += excessHeight / 3;
            else y += 2 * (excessHeight / 3);

            // position the text and the image
            Rectangle textRect, imageRect;
            if (textFirst)
            {
                // The vertical position comes from the offset, while the horizontal position comes
                // from each item's own alignment within the area.
                textRect = new Rectangle(DrawingHelper.AlignInRectangle(totalArea, textSize, this.TextAlign).Left, totalArea.Top + y, textSize.Width, textSize.Height);
                imageRect = new Rectangle(DrawingHelper.AlignInRectangle(totalArea, imageSize, this.ImageAlign).Left, textRect.Bottom + gap, imageSize.Width, imageSize.Height);
            }
            else
            {
                imageRect = new Rectangle(DrawingHelper.AlignInRectangle(totalArea, imageSize, this.ImageAlign).Left, totalArea.Top + y, imageSize.Width, imageSize.Height);
                textRect = new Rectangle(DrawingHelper.AlignInRectangle(totalArea, textSize, this.TextAlign).Left, imageRect.Bottom + gap, textSize.Width, textSize.Height);
            }

            textBounds = textRect;
            imageBounds = imageRect;
        }
    }
}

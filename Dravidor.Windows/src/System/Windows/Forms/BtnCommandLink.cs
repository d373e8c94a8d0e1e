/*
 * Draws a button with a large caption and an optional smaller instruction line painted beneath it.
 * The constructor sets the caption font, colours and left alignment. When InstructionText goes
 * from empty to non-empty, or back, the setter adjusts the bottom padding and recomputes the
 * height through AutoSizeAndRestoreValues. OnPaint lets the base draw first, then lays out the
 * instruction text with the base layout routine and draws it just below that laid-out position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace System.Windows.Forms {
	[ToolboxBitmap(typeof(Button))]
	public class BtnCommandLink : BtnButton {

		/// <summary>
		/// Bottom padding reserved for the instruction line; GetPreferredSize also adds it to every
		/// preferred height.
		/// </summary>
		private const int PADDING_BOTTOM_WITH_INSTRUCTION = 12;

		private Color m_instructionColour = SystemColors.GrayText;
		/// <summary>
		/// Same family as the 12-point caption font from the constructor, but at 9 points.
		/// </summary>
		private Font m_instructionFont = new Font(SystemFonts.MessageBoxFont.FontFamily, 9);
		private string m_instructionText = string.Empty;

		public BtnCommandLink() {
			ForeColor = SystemColors.HotTrack;
			Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 12);
			ImageAlign = ContentAlignment.MiddleLeft;
			TextAlign = ContentAlignment.MiddleLeft;
			TextImageRelation = TextImageRelation.ImageBeforeText;
			UseControlTextForeColorOnMouseEnterIfLightweight = false;
		}

		[DefaultValue(typeof(Color), "GrayText")]
		public Color InstructionColour {
			get { return m_instructionColour; }
			set {
				m_instructionColour = value;
				Invalidate();
			}
		}

		[DefaultValue("")]
		[Category("Appearance")]
		[Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
		public string InstructionText {
			get { return m_instructionText; }
			set {
				// The old emptiness is captured before overwriting, so padding and size are only
				// recomputed when the text crosses between empty and non-empty; changing "a" to
				// "b" only invalidates.
				var textIsEmpty = string.IsNullOrEmpty(m_instructionText);
				m_instructionText = value;
				if (string.IsNullOrEmpty(value)) {
					if (!textIsEmpty) {
						var padding = Padding;
						if (padding.Bottom == PADDING_BOTTOM_WITH_INSTRUCTION) Padding = new Padding(padding.Left, padding.Top, padding.Right, padding.Bottom); ;
						AutoSizeAndRestoreValues();
					}
				}
				else {
					if (textIsEmpty) {
						var padding = Padding;
						// Only the bottom side changes; left, top and right padding are kept.
						if (padding.Bottom != PADDING_BOTTOM_WITH_INSTRUCTION) Padding = new Padding(padding.Left, padding.Top, padding.Right, PADDING_BOTTOM_WITH_INSTRUCTION);
						AutoSizeAndRestoreValues();
					}
				}
				Invalidate();
			}
		}

		/// <summary>
		/// Switches on GrowAndShrink autosizing to read the height the control wants, then restores
		/// AutoSize, AutoSizeMode and the old width, so only the height changes. The mode is set
		/// before AutoSize so the temporary pass can shrink as well as grow.
		/// </summary>
		private void AutoSizeAndRestoreValues() {
			var autosize = AutoSize;
			var autosizeMode = AutoSizeMode;
			var width = Width;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			AutoSize = true;
			var height = Height;
			AutoSize = autosize;
			AutoSizeMode = autosizeMode;
			Size = new Size(width, height);
		}

		/// <summary>
		/// Adds 12 to the base height whether or not instruction text is set; a base height of 40
		/// gives 52.
		/// </summary>
		public override Size GetPreferredSize(Size proposedSize) {
			var baseSize = base.GetPreferredSize(proposedSize);
			return new Size(baseSize.Width, baseSize.Height + PADDING_BOTTOM_WITH_INSTRUCTION);
		}

		#region Hidden properties

		/// <summary>
		/// Hidden from the property grid and from designer serialization, so the font set in the
		/// constructor is not written into designer code.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Font Font {
			get { return base.Font; }
			set { base.Font = value; }
		}

		/// <summary>
		/// These DefaultValue attributes match the constructor's settings, so the designer persists
		/// the properties only when they differ.
		/// </summary>
		[DefaultValue(typeof(Color), "HotTrack")]
		public override Color ForeColor {
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(false)]
		[Category("Appearance")]
		public override bool UseControlTextForeColorOnMouseEnterIfLightweight {
			get { return base.UseControlTextForeColorOnMouseEnterIfLightweight; }
			set { base.UseControlTextForeColorOnMouseEnterIfLightweight = value; }
		}

		[DefaultValue(ContentAlignment.MiddleLeft)]
		public new ContentAlignment ImageAlign {
			get { return base.ImageAlign; }
			set { base.ImageAlign = value; }
		}

		[DefaultValue(ContentAlignment.MiddleLeft)]
		public override ContentAlignment TextAlign {
			get { return base.TextAlign; }
			set { base.TextAlign = value; }
		}

		[DefaultValue(TextImageRelation.ImageBeforeText)]
		public new TextImageRelation TextImageRelation {
			get { return base.TextImageRelation; }
			set { base.TextImageRelation = value; }
		}

		#endregion

		protected override void OnPaint(PaintEventArgs pe) {
			base.OnPaint(pe);
			// Null or empty instruction text draws nothing beyond the base button.
			if (string.IsNullOrEmpty(m_instructionText)) return;
			var g = pe.Graphics;
			var rectangle = GetInstructionTextRectangle(this.ClientRectangle);
			// A disabled button draws the instruction with ControlPaint.DrawStringDisabled against
			// BackColor, ignoring InstructionColour.
			if (Enabled)
				TextRenderer.DrawText(g, InstructionText, m_instructionFont, rectangle, m_instructionColour);
			else
				ControlPaint.DrawStringDisabled(g, InstructionText, m_instructionFont, BackColor, rectangle, TextFormatFlags.Default);
		}

		private Rectangle GetInstructionTextRectangle(Rectangle contentRectangle) {
			Rectangle textRectangle, imageRectangle;
			// Lays out the instruction text as if it were the button text, so it gets the same
			// horizontal placement relative to any image.
			CalculateButtonTextAndImageLayout(ref contentRectangle, out textRectangle, out imageRectangle, InstructionText, m_instructionFont);
			// Moves the rectangle's top 3 pixels below its own laid-out bottom; a rectangle at Y
			// 10 with height 16 ends up at Y 29.
			textRectangle.Y = textRectangle.Bottom + 3;
			return textRectangle;
		}

	}

}

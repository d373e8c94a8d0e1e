/*
 * Shows an attached ToolStripDropDown when the button is clicked, and tracks a ComboBoxState that
 * drives hot, pressed and disabled painting. OnClick first notifies the IHasBtnDropDown callback,
 * then ShowDropDownMenu subscribes to the menu's Closed event, marks the button as dropped down
 * and shows the menu; closing clears the flag and records the time. OnMouseDown records its own
 * time, and a mouse-down that comes right after a close is treated as the press that closed the
 * menu, so that click does not reopen it. Mouse and key handlers recompute State, which repaints
 * only when it changes. The preferred width reserves room for an optional arrow drawn at the right
 * edge.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.VisualStyles;

namespace System.Windows.Forms {

	[ToolboxBitmap(typeof(Button))]
	public class BtnDropDown : BtnButton {

		private bool m_isDroppedDown = false;
		private ComboBoxState m_state = ComboBoxState.Normal;
		/// <summary>
		/// Tick timestamps of the last menu close and the last mouse-down; 0 means not yet
		/// recorded.
		/// </summary>
		private long m_onDropDownMenuClosedTicks;
		private long m_onMouseDownTicks;

		public BtnDropDown() {
			IsDropDownButtonSimple = true;
			IsDropDownButtonVisible = false;
			TextImageRelation = TextImageRelation.ImageBeforeText;
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IHasBtnDropDown IHasBtnDropDown { get; set; }

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(true)]
		[Category("Appearance")]
		public bool IsDropDownButtonSimple { get; set; }

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(false)]
		[Category("Appearance")]
		public bool IsDropDownButtonVisible { get; set; }

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDroppedDown {
			get { return m_isDroppedDown; }
			set {
				m_isDroppedDown = value;
				SetState();
			}
		}

		[DefaultValue(TextImageRelation.ImageBeforeText)]
		public new TextImageRelation TextImageRelation {
			get { return base.TextImageRelation; }
			set { base.TextImageRelation = value; }
		}

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(null)]
		[Category("Behavior")]
		public ToolStripDropDown DropDownMenu { get; set; }

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(false)]
		[Category("Behavior")]
		public bool DropDownMenuAlignRight { get; set; }

		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
			// The callback runs before the null check, so a menu it assigns is shown on this same
			// click.
			if (IHasBtnDropDown != null) IHasBtnDropDown.BeforeShowDropDownMenu(this);
			if (DropDownMenu == null) return;
			ShowDropDownMenu(true);
		}

		/// <summary>
		/// Skips the close-on-mouse-down check; DropDownMenu must be non-null, because it is
		/// dereferenced without a check.
		/// </summary>
		public void ShowDropDownMenu() {
			ShowDropDownMenu(false);
		}

		private void ShowDropDownMenu(bool checkWasClosedOnMouseDown) {
			if (checkWasClosedOnMouseDown && WasClosedOnMouseDown) return;
			// Removing before adding keeps exactly one Closed handler, however many times the menu
			// is shown.
			DropDownMenu.Closed -= OnDropDownMenuClosed;
			DropDownMenu.Closed += OnDropDownMenuClosed;
			// Set before Show, so the pressed state and forced border are in place while the menu
			// is open.
			IsDroppedDown = true;
			DropDownMenu.Show(this, DropDownMenuAlignRight);
		}

		private void OnDropDownMenuClosed(object sender, ToolStripDropDownClosedEventArgs e) {
			IsDroppedDown = false;
			m_onDropDownMenuClosedTicks = DateTime.Now.Ticks;
		}

		private bool WasClosedOnMouseDown {
			get {
				if (m_onMouseDownTicks == 0) return false;
				if (m_onDropDownMenuClosedTicks == 0) return false;
				// 500000 ticks is 50 ms. A close at T followed by a mouse-down at T plus 200000
				// ticks (20 ms) counts as the same press.
				return m_onMouseDownTicks - m_onDropDownMenuClosedTicks < 500000;
			}
		}

		/// <summary>
		/// Order of precedence: Disabled, then Pressed while the menu is open, then Hot under the
		/// mouse, otherwise Normal.
		/// </summary>
		private void SetState() {
			if (!Enabled) {
				State = ComboBoxState.Disabled;
			}
			else if (IsDroppedDown) State = ComboBoxState.Pressed;
			else {
				if (IsMouseEntered) State = ComboBoxState.Hot;
				else State = ComboBoxState.Normal;
			}
		}

		private ComboBoxState State {
			get { return m_state; }
			set {
				// Avoids a repaint when repeated mouse events compute the same state.
				if (m_state == value) return;
				m_state = value;
				Invalidate();
			}
		}

		protected override void OnMouseEnter(EventArgs e) {
			base.OnMouseEnter(e);
			SetState();
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			SetState();
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			State = ComboBoxState.Pressed;
			// The mouse-down time is only recorded when a menu is attached, because only
			// WasClosedOnMouseDown reads it.
			if (DropDownMenu != null) m_onMouseDownTicks = DateTime.Now.Ticks;
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			SetState();
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			switch (e.KeyCode) {
				case Keys.Space:
					// Space without modifiers shows the pressed look; Shift+Space and similar
					// combinations are ignored.
					if (e.Modifiers == Keys.None) State = ComboBoxState.Pressed;
					break;
			}
		}

		public override Size GetPreferredSize(Size proposedSize) {
			var size = base.GetPreferredSize(proposedSize);
			// Adds the arrow width even when the arrow is hidden; 80 plus a 17-pixel scroll bar
			// width gives 97.
			return new Size(size.Width + DropDownArrowWidth, size.Height);
		}

		private int DropDownArrowWidth {
			get { return SystemInformation.VerticalScrollBarWidth; }
		}

		/// <summary>
		/// base.OnPaint is not called; background, fill, text and image, arrow and border are all
		/// painted here.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe) {
			OnPaintBackground(pe);

			var graphics = pe.Graphics;
			var graphicsRectangle = ClientRectangle;
			var padding = Padding;
			var x = graphicsRectangle.Location.X + padding.Left;
			var y = graphicsRectangle.Location.Y + padding.Top;
			var width = graphicsRectangle.Width - padding.Right;
			var height = graphicsRectangle.Height - padding.Bottom;
			graphicsRectangle = new Rectangle(x, y, width, height);
			var dropDownRectangleWidth = DropDownArrowWidth;
			// Clamps the arrow strip to the control width, so a very narrow button gives the whole
			// width to the arrow.
			if (dropDownRectangleWidth > Width) dropDownRectangleWidth = Width;
			var dropDownRect = new Rectangle(graphicsRectangle.X + Width - dropDownRectangleWidth, graphicsRectangle.Y, dropDownRectangleWidth, Height);
			var textHeight = Font.Height;
			// Multi-line text is measured so that centring uses its full height; single-line text
			// uses Font.Height.
			if (Text.Contains('\r') || Text.Contains('\n'))	textHeight = TextRenderer.MeasureText(Text, Font, graphicsRectangle.Size).Height;
			x = graphicsRectangle.X;
			y = graphicsRectangle.Y + (graphicsRectangle.Height - textHeight) / 2;
			var location = new Point(x, y);
			var color=BackColor;
			var textColor=ForeColor;
			if (IsMouseEntered) color = FlatAppearance.MouseOverBackColor;
			// The pressed colour overrides the hover colour when both apply.
			if (m_state == ComboBoxState.Pressed) color = FlatAppearance.MouseDownBackColor;
			if (!Enabled) textColor=SystemColors.GrayText;
			//--- Paint graphics
			graphics.FillRectangle(new SolidBrush(color), ClientRectangle);
			PaintTextAndImage(graphics, graphicsRectangle);
			if (IsDropDownButtonVisible) {
				if (IsDropDownButtonSimple)
					PaintArrow(graphics, dropDownRect);
				else {
					// Uses the visual-styles renderer when available; otherwise draws a classic
					// combo button, mapping Disabled to Inactive, Pressed to Pushed and every
					// other state to Normal.
					if (ComboBoxRenderer.IsSupported)
						ComboBoxRenderer.DrawDropDownButton(graphics, dropDownRect, State);
					else {
						var state = ButtonState.Normal;
						switch (m_state) {
							case ComboBoxState.Disabled: state = ButtonState.Inactive; break;
							case ComboBoxState.Pressed: state = ButtonState.Pushed; break;
						}
						ControlPaint.DrawComboButton(pe.Graphics, dropDownRect, state);
					}
				}
			}
			PaintBorder(graphics);
		}

		/// <summary>
		/// Keeps the border drawn for as long as the menu is open.
		/// </summary>
		protected override bool ForcePaintBorder {
			get {
				if (IsDroppedDown) return true;
				return base.ForcePaintBorder;
			}
		}

		/// <summary>
		/// Fills a downward triangle 7 pixels wide and 4 tall around the strip's centre; for a
		/// 17-wide strip at left 80, the centre X is 88.
		/// </summary>
		private void PaintArrow(Graphics graphics, Rectangle dropDownRect) {
			var middleX = dropDownRect.Left + (dropDownRect.Width / 2);
			var middleY = dropDownRect.Top + (dropDownRect.Height / 2);
			var middlePoint = new Point(middleX, middleY);
			var dropDownArrowPoints = new Point[] {
					new Point(middlePoint.X - 3, middlePoint.Y - 1),
					new Point(middlePoint.X + 4, middlePoint.Y - 1),
					new Point(middlePoint.X, middlePoint.Y + 3)
				};
			if (Enabled) graphics.FillPolygon(SystemBrushes.ControlDarkDark, dropDownArrowPoints);
			else graphics.FillPolygon(SystemBrushes.ButtonShadow, dropDownArrowPoints);
		}

	}

}

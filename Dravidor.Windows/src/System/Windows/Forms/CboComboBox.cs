/*
 * A ComboBox that changes several stock behaviours. When it is unfocused and editable, it clears
 * the text selection on a visibility change. When an item is picked from the list, it sets Text
 * and raises TextChanged itself. A DropDownList is switched to fixed owner-draw and draws its own
 * item text. Editable boxes get case-change shortcuts and an F8 character picker. The box closes
 * its autocomplete list on typing and ignores the mouse wheel when not focused.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms.Design;
using Dravidor.Windows;

namespace System.Windows.Forms
{
	[ToolboxBitmap(typeof(ComboBox))]
	public class CboComboBox : ComboBox
	{
		/// <summary>
		/// Set on the first pass through SetOwnerDrawProperties so later calls return at once.
		/// </summary>
		private bool m_isSettingOwnerDrawProperties = false;
		/// <summary>
		/// Text as of the latest TextChanged. OnSelectedIndexChanged compares the picked item's
		/// text with it to avoid raising the event twice.
		/// </summary>
		private string m_textReported;

		public CboComboBox()
		{
		}
		
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// The clear applies only to unfocused editable boxes. Any exception from setting
			// SelectionLength is swallowed, so a visibility change never fails here.
			if (Focused)
				return;
			if (DropDownStyle == ComboBoxStyle.DropDownList)
				return;
			try
			{
				SelectionLength = 0;
			}
			catch
			{
			}
		}
		
		protected override void OnTextChanged(EventArgs e)
		{
			// Stored before the base raises the event.
			m_textReported = Text;
			base.OnTextChanged(e);
		}
		
		/// <summary>
		/// An item picked from the list raises TextChanged, which a Text binding follows, as Windows'
		/// combo does. Mono's raises it only when the item's text differs from the text it last kept
		/// itself, which a text not in the list (typed, or a row's) leaves as it was, and it leaves the
		/// text as it is when the item picked is the one still selected.
		/// </summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			// A DropDownList or an index of -1 leaves the text as the base set it.
			if (DropDownStyle == ComboBoxStyle.DropDownList || SelectedIndex < 0)
				return;
			string text = GetItemText(SelectedItem);
			// If typed "abc" was already reported and the picked item is "abc", both checks fail
			// and no event is raised. Picking "def" sets Text. If that assignment already raised
			// TextChanged, m_textReported is "def" and the second check does nothing.
			if (Text != text)
				Text = text;
			if (m_textReported != text)
				OnTextChanged(EventArgs.Empty);
		}
		
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// Runs once the control is created, so Height and ItemHeight are real values.
			SetOwnerDrawProperties();
		}
		
		/// <summary>
		/// Switching DrawMode can change Height, so the height that was lost is added to
		/// ItemHeight. Example: ItemHeight 15 and Height 23 beforehand, with Height 21 after the
		/// switch, gives 15 + 23 - 21 = 17.
		/// </summary>
		private void SetOwnerDrawProperties()
		{
			if (DesignMode)
				return;
			if (m_isSettingOwnerDrawProperties)
				return;
			if (DropDownStyle != ComboBoxStyle.DropDownList)
				return;
			if (DrawMode == DrawMode.OwnerDrawFixed)
				return;
			
			try
			{
				m_isSettingOwnerDrawProperties = true;
				
				int itemHeight = ItemHeight;
				int height = Height;
				DrawMode = DrawMode.OwnerDrawFixed;
				ItemHeight = itemHeight;
				ItemHeight = ItemHeight + height - Height;
			}
			finally
			{
			}
		}
		
		/// <summary>
		/// Any exception from GetItemText is passed to Dump and becomes an empty string, so one bad
		/// item cannot stop the list from painting.
		/// </summary>
		private string TryGetItemText(object item)
		{
			string result;
			try
			{
				result = GetItemText(item);
			}
			catch (Exception e)
			{
				e.Dump();
				result = string.Empty;
			}
			return result;
		}
		
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// Index -1 is the edit area with nothing selected.
			if (DrawMode != DrawMode.OwnerDrawFixed || e.Index < 0)
			{
				base.OnDrawItem(e);
			}
			else
			{
				e.DrawBackground();
				Graphics g = e.Graphics;
				
				Color foreColor;
				// Selected rows use the highlight text colour over the highlight background from
				// DrawBackground.
				if (e.State.HasFlag(DrawItemState.Selected))
					foreColor = SystemColors.HighlightText;
				else if (Enabled)
					foreColor = SystemColors.WindowText;
				else
					foreColor = SystemColors.GrayText;
				
				Rectangle r = e.Bounds;
				
				object item = Items[e.Index];
				string text = TryGetItemText(item);
				int x = 0;
				// Text starts at x 0 and is centred vertically. Bounds Y 20, height 17 and font
				// height 13 give y = 20 + 2 = 22.
				int y = r.Y + (r.Height - Font.Height) / 2;
				Point p = new Point(x, y);
				
				TextRenderer.DrawText(g, text, Font, p, foreColor);
			}
		}
		
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (!Enabled)
				return;
			// SuppressKeyPress keeps the shortcut key from also being typed into the text.
			if (DropDownStyle == ComboBoxStyle.DropDownList)
				return;
			if (e.IsChangeCaseLowerShortcut())
			{
				this.ChangeCase(ChangeCaseEnum.Lower_case);
				e.SuppressKeyPress = true;
			}
			else if (e.IsChangeCaseUpperShortcut())
			{
				this.ChangeCase(ChangeCaseEnum.UPPER_CASE);
				e.SuppressKeyPress = true;
			}
			else if (e.IsChangeCaseSentenceShortcut())
			{
				this.ChangeCase(ChangeCaseEnum.Sentence_case);
				e.SuppressKeyPress = true;
			}
			else if (e.IsChangeCaseTitleShortcut())
			{
				this.ChangeCase(ChangeCaseEnum.Title_Case);
				e.SuppressKeyPress = true;
			}
		}
		
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			
			if (DropDownStyle == ComboBoxStyle.DropDownList)
				return;
			
			if (Enabled)
			{
				if (e.KeyCode == Keys.F8)
				{
					FormCommonCharacters form = new FormCommonCharacters();
					// The picker opens just below the control.
					form.Location = PointToScreen(new Point(0, Height));
					string text = SelectedText;
					// The selection is saved before the modal dialog and restored afterwards, so
					// the chosen character replaces what was selected when F8 was released.
					int start = SelectionStart;
					int length = SelectionLength;
					form.ShowDialog();
					SelectionStart = start;
					SelectionLength = length;
					if (form.DialogResult == DialogResult.OK)
						SelectedText = form.Character;
				}
			}
		}
		
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (DropDownStyle == ComboBoxStyle.DropDown)
			{
				// This applies only to an editable box whose list is open while autocomplete is
				// on.
				if (DroppedDown)
				{
					if (AutoCompleteMode != AutoCompleteMode.None)
					{
						DroppedDown = false;
					}
				}
			}
		}
		
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (DropDownStyle == ComboBoxStyle.DropDown || DropDownStyle == ComboBoxStyle.DropDownList)
			{
				// An unfocused box marks the wheel event handled and skips the base, so its
				// selection does not change. Other argument types still reach the base.
				if (!Focused)
				{
					HandledMouseEventArgs h = e as HandledMouseEventArgs;
					if (h != null)
					{
						h.Handled = true;
						return;
					}
				}
			}
			base.OnMouseWheel(e);
		}
	}
}

/*
 * A spell-checking combo box that raises TextChanged when the user picks an item from the list,
 * changes the case of its text with keyboard shortcuts, and opens a character picker on F8. It
 * also closes an open list while the user types with autocomplete on, and ignores the mouse wheel
 * while it lacks focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	[System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.ComboBox))]
	public class CboRapidSpell : Keyoti.RapidSpell.AYTComboBox
	{
		/// <summary>
		/// The text at the last OnTextChanged call, so OnSelectedIndexChanged can tell whether a
		/// notice for the picked text has already been sent.
		/// </summary>
		private string m_textReported;

		protected override void OnTextChanged(EventArgs e)
		{
			m_textReported = this.Text;
			base.OnTextChanged(e);
		}

		/// <summary>
		/// An item picked from the list raises TextChanged, which a Text binding follows, as Windows'
		/// combo does; Mono's does not always (see CboComboBox.OnSelectedIndexChanged).
		/// </summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if(this.DropDownStyle == ComboBoxStyle.DropDownList || this.SelectedIndex < 0) return;
			string text = this.GetItemText(this.SelectedItem);
			// Setting Text may raise TextChanged itself; if it does, m_textReported already equals
			// the picked text and no second notice follows.
			if(this.Text != text) this.Text = text;
			if(m_textReported != text) this.OnTextChanged(EventArgs.Empty);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if(!this.Enabled) return;
			if(this.DropDownStyle == ComboBoxStyle.DropDownList) return; //No way to change the text if the style is DropDownList

			// A matched shortcut's key press is suppressed so the shortcut does not also type a
			// character.
			if(e.IsChangeCaseLowerShortcut())
			{
				this.ChangeCase(ChangeCaseEnum.Lower);
				e.SuppressKeyPress = true;
			}
			else if(e.IsChangeCaseUpperShortcut())
			{
				this.ChangeCase(ChangeCaseEnum.Upper);
				e.SuppressKeyPress = true;
			}
			else if(e.IsChangeCaseSentenceShortcut())
			{
				this.ChangeCase(ChangeCaseEnum.Sentence);
				e.SuppressKeyPress = true;
			}
			else if(e.IsChangeCaseTitleShortcut())
			{
				this.ChangeCase(ChangeCaseEnum.Title);
				e.SuppressKeyPress = true;
			}
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);

			if(this.DropDownStyle == ComboBoxStyle.DropDownList) return; //No way to change the text if the style is DropDownList

			if(this.Enabled && e.KeyCode == Keys.F8)
			{
				FormCommonCharacters f = new FormCommonCharacters();
				// Places the picker just below the combo's lower-left corner, in screen
				// coordinates.
				f.Location = this.PointToScreen(new Point(0, this.Height));

				string selectedText = this.SelectedText;
				int selectionStart = this.SelectionStart; 
				int selectionLength = this.SelectionLength;
				f.ShowDialog();
				// The selection is restored after the modal dialog closes, so the chosen character
				// replaces whatever was selected when F8 was pressed.
				this.SelectionStart = selectionStart;
				this.SelectionLength = selectionLength;
                if (f.DialogResult == DialogResult.OK) this.SelectedText = f.Character;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			if(this.DropDownStyle == ComboBoxStyle.DropDown)
				if(this.DroppedDown)
					if(this.AutoCompleteMode != AutoCompleteMode.None) this.DroppedDown = false;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if(this.DropDownStyle == ComboBoxStyle.DropDown || this.DropDownStyle == ComboBoxStyle.DropDownList)
			{
				if(!this.Focused)
				{
					// Marking the wheel event handled and skipping the base call means scrolling
					// over an unfocused combo does not reach the base control.
					System.Windows.Forms.HandledMouseEventArgs e2 = e as System.Windows.Forms.HandledMouseEventArgs ;
					if(e2 != null) 
					{
						e2.Handled = true ;
						return;
					}
				}
			}
			base.OnMouseWheel(e) ;
		}
	}
}

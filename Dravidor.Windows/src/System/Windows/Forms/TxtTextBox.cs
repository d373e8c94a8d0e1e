using System.Windows.Forms;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using Dravidor.Windows;

namespace System.Windows.Forms
{
	/// <summary>
	/// Base text box adding case-change shortcuts, the F8 special-character picker, Enter
	/// suppression and automatic vertical scroll bars.
	/// </summary>
	[ToolboxBitmap(typeof(TextBox))]
	public class TxtTextBox : TextBox
	{
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Editable
		{
			get => !ReadOnly;

			set => ReadOnly = !value;
		}

		/// <summary>
		/// Suppresses any raw enters that are typed in. The enter key will instead be sent to the
		/// parent form
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(false)]
		public bool SuppressNewLine { get; set; }

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			// A disabled box ignores every shortcut, and a read-only box still allows Ctrl+A but
			// nothing that changes text.
			if (Enabled == false)
				return;

			// Copied from base class for consistency across all controls
			if (Multiline)
			{
				// check for Ctrl+A and handle it from here
				if (e.IsSelectAllShortcut())
				{
					SelectAll();
					e.SuppressKeyPress = true;
				}
			}

			if (ReadOnly)
				return;

			if (e.IsChangeCaseLowerShortcut())
			{
				this.ChangeCase(ChangeCaseEnum.Lower);
				e.SuppressKeyPress = true; //Suppress further processing of key press
			}
			else if (e.IsChangeCaseUpperShortcut())
			{
				this.ChangeCase(ChangeCaseEnum.Upper);
				e.SuppressKeyPress = true; //Suppress further processing of key press
			}
			else if (e.IsChangeCaseSentenceShortcut())
			{
				this.ChangeCase(ChangeCaseEnum.Sentence);
				e.SuppressKeyPress = true; //Suppress further processing of key press
			}
			else if (e.IsChangeCaseTitleShortcut())
			{
				this.ChangeCase(ChangeCaseEnum.Title);
				e.SuppressKeyPress = true; //Suppress further processing of key press
			}
			// The Enter key press is dropped here so no line break goes in; the parent form
			// handles Enter instead.
			if (SuppressNewLine && e.KeyCode == Keys.Enter)
				e.SuppressKeyPress = true;
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);

			if (Enabled == false)
				return;

			if (ReadOnly)
				return;

			if (e.KeyCode == Keys.F8 && AllowCommonCharacters)
			{
				//Show common characters form
				FormCommonCharacters frm = new FormCommonCharacters();
				frm.Location = PointToScreen(new Point(0, 0));

				// The picker takes focus, so the selection is saved and put back before the chosen
				// character replaces it.
				string saved = SelectedText;
				int selectionStart = SelectionStart;
				int selectionLength = SelectionLength;

				frm.ShowDialog();

				SelectionStart = selectionStart;
				SelectionLength = selectionLength;
				if (frm.DialogResult == DialogResult.OK)
					SelectedText = frm.Character;
			}
			else if (e.IsChangeCaseLowerShortcut())
			{
				e.SuppressKeyPress = true; //Suppress further processing of key press
			}
			else if (e.IsChangeCaseUpperShortcut())
			{
				e.SuppressKeyPress = true; //Suppress further processing of key press
			}
			else if (e.IsChangeCaseSentenceShortcut())
			{
				e.SuppressKeyPress = true; //Suppress further processing of key press
			}
			else if (e.IsChangeCaseTitleShortcut())
			{
				e.SuppressKeyPress = true; //Suppress further processing of key press
			}
		}

		protected virtual bool AllowCommonCharacters => true;

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			this.PreventAnnoyingBeeps(e);
		}
		Timer m_timerResize = new Timer();

		public void AutoScrollVertically(bool recalculateOnResize = false)
		{
			SuspendLayout();
			if (recalculateOnResize)
			{
				Resize -= OnResize;
				Resize += OnResize;
			}

			float totalHeight = 0;
			BorderStyle borderStyle = BorderStyle;
			// The border is removed while measuring so its thickness does not change
			// PreferredHeight, then put back in finally.
			BorderStyle = BorderStyle.None;

			int fontHeight = PreferredHeight;

			try
			{
				using (Graphics g = CreateGraphics())
				{
					foreach (string s in Lines)
					{
						SizeF textSize = g.MeasureString(s, Font);
						if (textSize.Width < Width)
						{
							totalHeight += fontHeight;
						}
						else
						{
							// Lines wider than the box wrap: a line 250 px wide in a 100 px box
							// counts as three lines of height.
							float requiredLines = (float)(Math.Ceiling(textSize.Width / Width));
							totalHeight += fontHeight * requiredLines;
						}
					}
				}

				// The scroll bar is shown only when the wrapped text is taller than the box.
				if (totalHeight > Height) ScrollBars = ScrollBars.Vertical;
				else ScrollBars = ScrollBars.None;
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex);
			}
			finally
			{
				BorderStyle = borderStyle;
				ResumeLayout();
			}
		}

		private void OnResize(object sender, EventArgs e)
		{
			// Restarting the timer on each resize means the measurement runs once, 475 ms after
			// resizing stops.
			m_timerResize.Stop();
			m_timerResize.Tick -= OnDelayedResize;
			m_timerResize.Tick += OnDelayedResize;
			m_timerResize.Interval = 475;
			m_timerResize.Start();
		}

		private void OnDelayedResize(object sender, EventArgs e)
		{
			m_timerResize.Stop();

			// The handler is unhooked while measuring so that changing the scroll bars cannot
			// start another round of resizes.
			Resize -= OnResize;
			AutoScrollVertically(recalculateOnResize: false);
			Resize += OnResize;
		}
	}
}

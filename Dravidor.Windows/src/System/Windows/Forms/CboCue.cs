/*
 * A combo box that shows a grey cue text while it is empty and unfocused. The cue is kept in
 * base.Text while Text reports empty. Gaining focus clears the cue. Losing focus, or a parent
 * change, with empty text puts it back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace System.Windows.Forms
{
	[ToolboxBitmap(typeof(ComboBox))]
	public class CboCue : CboComboBox
	{
		/// <summary>
		/// The cue is shown only when it is not empty.
		/// </summary>
		string m_cue = "Cue";
		bool m_useCue = false;
		
		public CboCue()
		{
			Font = SystemFonts.MessageBoxFont;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (this.UseCue)
			{
				this.UseCue = false;
				Text = string.Empty;
			}
		}

		protected override void OnLostFocus(EventArgs e)
		{
			if (Text.Length == 0)
			{
				this.UseCue = true;
				this.Text = string.Empty;
			}
			base.OnLostFocus(e);
		}

		[Editor(typeof(MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string Cue
		{
			get
			{
				return m_cue;
			}
			set
			{
				m_cue = value;
				if (UseCue)
				{
					if (!string.IsNullOrEmpty(value))
						base.Text = value;
				}
			}
		}
		
		/// <summary>
		/// Both branches rebuild a regular-style font from the current name and size. Only the
		/// colour differs, grey while the cue shows.
		/// </summary>
		protected virtual bool UseCue
		{
			get
			{
				return m_useCue;
			}
			set
			{
				m_useCue = value;
				Font f = Font;
				
				if (m_useCue)
				{
					Font = new Font(f.Name, f.Size, FontStyle.Regular);
					ForeColor = SystemColors.GrayText;
				}
				else
				{
					Font = new Font(f.Name, f.Size, FontStyle.Regular);
					ForeColor = SystemColors.WindowText;
				}
			}
		}
		
		protected override void OnParentChanged(EventArgs e)
		{
			if (string.IsNullOrEmpty(Text))
			{
				UseCue = true;
				Text = string.Empty;
			}
			
			base.OnParentChanged(e);
		}

		public override string Text
		{
			get
			{
				return UseCue ? string.Empty : base.Text;
			}
			set
			{
				// A non-empty value leaves cue mode. An empty value while unfocused with a cue
				// enters cue mode and writes the cue to base.Text.
				if (UseCue && !string.IsNullOrEmpty(value))
					UseCue = false;

				bool useCue = string.IsNullOrEmpty(value);
				if (useCue && !Focused && !string.IsNullOrEmpty(m_cue))
				{
					UseCue = true;
					// Assigning an unchanged Text raises no TextChanged, so the event is raised
					// here by hand.
					if (base.Text == m_cue)
						this.OnTextChanged(EventArgs.Empty);
					base.Text = m_cue;
				}
				else
				{
					// Setting "Cue" while the cue "Cue" is showing changes the visible Text from
					// empty, but the base sees no change.
					if (base.Text == m_cue && value == base.Text)
						this.OnTextChanged(EventArgs.Empty);
					base.Text = value;
				}
			}
		}

		public bool IsShowingCue
		{
			get
			{
				// True only while base.Text holds the cue and Text reports empty.
				return Text != base.Text && base.Text == m_cue;
			}
		}
	}
}

/*
 * A text box that shows a gray placeholder, the Cue text, when it is empty and unfocused, while
 * reporting empty text to callers. The cue is stored in the base Text, and a flag tells the Text
 * override to hide it. Gaining focus clears it. Losing focus, becoming visible or changing parent
 * brings it back if nothing was typed. IsShowingCue compares the reported text with the base text
 * to tell the two apart.
 */
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace System.Windows.Forms
{
	[ToolboxBitmap(typeof(TextBox))]
	public class TxtCue : TxtTextBox
	{
		private String m_cue = "Cue";
		private Boolean m_useCue = false;

		public TxtCue()
		{
			Font = SystemFonts.MessageBoxFont;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			if (UseCue)
			{
				UseCue = false;
				Text = String.Empty;
			}
		}

		protected override void OnLostFocus(EventArgs e)
		{
			ShowCue();
			base.OnLostFocus(e);
		}

		protected override void OnParentChanged(EventArgs e)
		{
			if (!Focused)  ShowCue();
			base.OnParentChanged(e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!Focused)  ShowCue();
		}

		[Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
		public String Cue
		{
			get  { return m_cue; }
			set
			{
				m_cue = value;
				// A visible placeholder is replaced at once; while real text shows, only the
				// stored cue changes.
				if (UseCue && !String.IsNullOrEmpty(value)) base.Text = value;
			}
		}

		protected virtual Boolean UseCue
		{
			get  { return m_useCue; }
			set
			{
				m_useCue = value;

				var font = Font;
				if(m_useCue)
				{
					Font = new Font(font.Name, font.Size, FontStyle.Regular);
					ForeColor = SystemColors.GrayText;
				}
				else
				{
					Font = new Font(font.Name, font.Size, FontStyle.Regular);
					ForeColor = SystemColors.WindowText;
				}
			}
		}

		private void ShowCue()
		{
			if (TextLength == 0)
			{
				UseCue = true;
				Text = String.Empty;
			}
		}

		public override String Text
		{
			get  { return UseCue ? String.Empty : base.Text; }
			set
			{
				if (UseCue && !String.IsNullOrEmpty(value))
					UseCue = false;

				Boolean isEmpty = String.IsNullOrEmpty(value);
				if (isEmpty && !Focused && !String.IsNullOrEmpty(m_cue))
				{
					UseCue = true;

					// Assigning an unchanged base text raises no change event, so one is raised by
					// hand for the switch to the cue.
					if (base.Text == m_cue)
						OnTextChanged(EventArgs.Empty);

					base.Text = m_cue;
				}
				else
				{
					// When the typed text equals the cue, the base text does not change, so the
					// event is raised here too.
					if (base.Text == m_cue && value == base.Text)
						OnTextChanged(EventArgs.Empty);

					base.Text = value;
				}
			}
		}

		public override Int32 TextLength
		{
			// Measures the reported text, so this is 0 while the cue shows; ShowCue depends on
			// that.
			get  { return Text.Length; }
		}

		public Boolean IsShowingCue
		{
			get  { return  Text != base.Text && base.Text == m_cue; }
		}

		#region  Designer generated code 

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}

/*
 * A DateTimePicker that raises ValueOrCheckedChanged for each reflected DTN_DATETIMECHANGE
 * notification. With HasValue false it turns on user paint and draws a "no date" text on a plain
 * background instead of the date.
 */
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms.VisualStyles;
using Dravidor.Windows;

namespace System.Windows.Forms
{
	public class CtlDateTimePicker : DateTimePicker
	{
		public CtlDateTimePicker()
		{
		}
		
		[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (!DesignMode)
			{
				switch (m.Msg)
				{
					// The parent reflects WM_NOTIFY back as WM_REFLECT plus WM_NOTIFY. The
					// header's code field names the notification.
					case 78 + WM_REFLECT /*WM_NOTIFY*/: //0x204E
						var nmhdr = (NMHDR)m.GetLParam(typeof(NMHDR));
						if (nmhdr.code == DTN_DATETIMECHANGE)
							OnValueOrCheckedChanged();
						break;
				}
			}
		}

		#region Nested type: NMHDR
		
		/// <summary>
		/// Field order and types must match the Win32 NMHDR header so that GetLParam marshals it
		/// correctly.
		/// </summary>
		struct NMHDR
		{
			public IntPtr hwndFrom;
			public IntPtr idFrom;
			public uint code;
		}
		
		#endregion
		
		#region Defines
		
		const int
			WM_REFLECT = 0x2000;
		
		const int
			WM_NOTIFY = 0x004E;

		const uint
			DTN_DATETIMECHANGE = 0xFFFFFD09U;
		
		#endregion

		public event EventHandler ValueOrCheckedChanged;

		protected virtual void OnValueOrCheckedChanged()
		{
			if (ValueOrCheckedChanged != null)
			{
				ValueOrCheckedChanged(this, EventArgs.Empty);
			}
		}

		bool m_hasValue = true;
		
		/// <summary>
		/// Runs only with UserPaint on, which SetStyle sets when HasValue is false. It covers the
		/// base output with a fill, a border and text aligned middle-left.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			
			Graphics g = e.Graphics;
			Rectangle r = ClientRectangle;
			
			Font f = Font;
			string text = StringsWin.NoDate;
			Size s = TextRenderer.MeasureText(text, f);
			Rectangle r2 = DrawingHelper.AlignInRectangle(r, s, System.Drawing.ContentAlignment.MiddleLeft);
			
			g.FillRectangle(new SolidBrush(SystemColors.Control), ClientRectangle);
			ControlPaint.DrawBorder(g, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			TextRenderer.DrawText(g, text, f, r2, GetTextColour());
		}
		
		Color GetTextColour()
		{
			if (Enabled)
				return ForeColor;
			return SystemColors.GrayText;
		}
		
		[Category("Behavior")]
		[Bindable(true)]
		[DefaultValue(true)]
		public bool HasValue
		{
			get
			{
				return m_hasValue;
			}
			set
			{
				if (m_hasValue == value)
					return;
				m_hasValue = value;
				SetStyle();
			}
		}
		
		/// <summary>
		/// UserPaint is always the inverse of HasValue. It returns early if the style already
		/// matches, and repaints after a change.
		/// </summary>
		public void SetStyle()
		{
			if (DesignMode)
				return;
			bool b = !m_hasValue;
			if (GetStyle(ControlStyles.UserPaint) == b)
				return;
			SetStyle(ControlStyles.UserPaint, b);
			Invalidate();
		}
		
	}
}

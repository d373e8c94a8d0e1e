/*
 * A drop-down the user can resize by dragging its bottom edge or bottom-right corner, with its
 * items stretched to fill its width. Hit-test messages over a four-pixel strip at the bottom
 * report sizing borders, and the minimum and maximum sizes are handed to the system while the user
 * drags. Whenever it opens or changes size, every item is set to the full inner width and a height
 * of at least 23, and ItemToDockFill takes whatever height is left. A size grip is painted in the
 * bottom-right corner after the normal paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms.VisualStyles;

namespace System.Windows.Forms
{
	public class ResizableToolStripDropDown : ToolStripDropDown
	{
		#region NativeMethods

		internal class NativeMethods
		{
			internal const int WM_NCHITTEST = 0x84;
			internal const int HTBOTTOM = 15;
			internal const int HTBOTTOMRIGHT = 17;
			internal const int WM_GETMINMAXINFO = 0x24;

			internal struct MINMAXINFO
			{
				public Point reserved;
				public Size maxSize;
				public Point maxPosition;
				public Size minTrackSize;
				public Size maxTrackSize;
			};
		}
		#endregion

		private VisualStyleRenderer m_sizeGripRenderer;

		public ToolStripItem ItemToDockFill { get; set; }

		public ResizableToolStripDropDown() : base()
		{

		}

		public void SetPropertiesForResizing(ToolStripItem item)
		{
			item.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			item.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			SetItemSize(item);
		}
		
		/// <summary>
		/// The item auto-sizes once to find its natural height; the larger of that and its current
		/// height is kept, with a floor of 23. Width example: a drop-down 200 wide with padding 2
		/// and item margin 1 on each side gives 200-1-1-2-2 = 194.
		/// </summary>
		private void SetItemSize(ToolStripItem item)
		{
			var padding = Padding;
			int height = item.Height;

			item.AutoSize = true;
			if (height < item.Height)
				height = item.Height;
			if (height < 23)
				height = 23;

			item.AutoSize = false;
			item.Height = height;

			Padding p = item.Margin;
			item.Width = Width - p.Left - p.Right - padding.Left - padding.Right;
		}
		private void SetAllItemSizes()
		{
			var padding = Padding;
			// Counts vertical padding, every item's margins and the heights of all but the
			// dock-fill item, so the remainder of the drop-down height goes to that item.
			int height = padding.Top + padding.Bottom;

			foreach (ToolStripItem item in Items)
			{
				SetItemSize(item);

				Padding m = item.Margin;
				height += m.Top + m.Bottom;

				if (item != ItemToDockFill)
					height += item.Height;
			}

			if(ItemToDockFill != null)
				ItemToDockFill.Height = Height - height;
		}

		protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
		{
			SetAllItemSizes();
			base.OnOpening(e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			SetAllItemSizes();
			base.OnSizeChanged(e);
		}

		private Rectangle BottomGripBounds
		{
			get
			{
				Rectangle bounds = ClientRectangle;
				// The bottom four pixels of the client area.
				bounds.Y = bounds.Bottom - 4;
				bounds.Height = 4;
				return bounds;
			}
		}

		private Rectangle BottomRightGripBounds
		{
			get
			{
				Rectangle bounds = BottomGripBounds;
				// BottomGripBounds starts at X 0, so its width puts X at the last four pixels on
				// the right.
				bounds.X = bounds.Width - 4;
				bounds.Width = 4;
				return bounds;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			PaintSizeGrip(e);
		}

		/// <summary>
		/// Captures PointerId using WM_NCHITTEST when mouse
		/// hovers over the grip region
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == NativeMethods.WM_NCHITTEST)
			{
				// LParam packs screen coordinates. The corner is tested first because it lies
				// inside the bottom strip.
				Point pos = new Point(m.LParam.ToInt32());
				Point clientPos = PointToClient(pos);
				if (BottomRightGripBounds.Contains(clientPos))
				{
					m.Result = (IntPtr)NativeMethods.HTBOTTOMRIGHT;
					return;
				}
				if (BottomGripBounds.Contains(clientPos))
				{
					m.Result = (IntPtr)NativeMethods.HTBOTTOM;
					return;
				}
			}
			if (m.Msg == NativeMethods.WM_GETMINMAXINFO)
			{
				// This message is not passed to the base window procedure; the structure edited in
				// place is the reply.
				GetMinMaxInfo(ref m);
			}
			else
				base.WndProc(ref m);
		}

		private void GetMinMaxInfo(ref Message m)
		{
			NativeMethods.MINMAXINFO mmi = (NativeMethods.MINMAXINFO)Marshal.PtrToStructure(m.LParam, typeof(NativeMethods.MINMAXINFO));

			// An empty MaximumSize leaves the system's maximum track size as it came.
			if (!MaximumSize.IsEmpty)
				mmi.maxTrackSize = MaximumSize;

			mmi.minTrackSize = MinimumSize;

			Marshal.StructureToPtr(mmi, m.LParam, false);
		}

		public void PaintSizeGrip(PaintEventArgs e)
		{
			if (e == null || e.Graphics == null)
				return;

			Size size = ClientSize;
			// The grip is drawn into a 16 by 16 bitmap and copied with the transform reset, so it
			// lands in the client area's bottom-right corner whatever transform the paint graphics
			// carries.
			using (var bmp = new Bitmap(16, 16))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					if (Application.RenderWithVisualStyles)
					{
						// Created on first use and reused on later paints.
						if (m_sizeGripRenderer == null)
							m_sizeGripRenderer = new VisualStyleRenderer(VisualStyleElement.Status.Gripper.Normal);

						m_sizeGripRenderer.DrawBackground(g, new Rectangle(0, 0, 16, 16));
					}
					else
					{
						ControlPaint.DrawSizeGrip(g, BackColor, 0, 0, 16, 16);
					}
				}

				var state = e.Graphics.Save();
				e.Graphics.ResetTransform();

				e.Graphics.DrawImage(bmp, size.Width - 16, size.Height - 16, 16, 16);
				e.Graphics.Restore(state);
			}
		}
	}
}

/*
 * Places content of a given size inside a rectangle for each of the nine ContentAlignment values,
 * and splits such an alignment into its horizontal or vertical part. AlignInRectangle works in the
 * container's own coordinates and clips the size to it. OverlayObjectRect measures from the
 * container's top-left corner with a 4-pixel inset and no clipping. The two Get methods let
 * callers test one axis of an alignment at a time.
 */
using System;
using System.Windows.Forms;

namespace System.Drawing
{
	/// <summary>
	/// Provides very basic drawing functions to aid with positioning and sizing objects.
	/// </summary>
	public static class DrawingHelper
	{
		/// <summary>
		/// Positions an object's rectangle within a container's rectangle, keeping consistent with the alignment given.
		/// </summary>
		/// <param name="outer">The container's rectangle.</param>
		/// <param name="inner">The rectangle of the object being aligned.</param>
		/// <param name="alignment">The location to align the object.</param>
		public static Rectangle AlignInRectangle(Rectangle outer, Size inner, ContentAlignment alignment)
		{
			// Both stay 0 when alignment is not one of the nine defined values, which places the
			// result at the origin rather than inside outer.
			var x = (Int32)0;
			var y = (Int32)0;

            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    x = outer.X;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    // Halving truncates toward zero, and Math.Max stops a wider inner from
                    // starting left of outer: outer X 10, width 30, inner width 50 gives 10 +
                    // (-10) = 0, then max(0, 10) = 10.
                    x = Math.Max(outer.X + (outer.Width - inner.Width) / 2, outer.Left);
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    x = outer.Right - inner.Width;
                    break;
				default:
					break;
            }

            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    y = outer.Y;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    // Unlike the horizontal centre this is not clamped, so a taller inner gets a y
                    // above outer.Y.
                    y = outer.Y + (outer.Height - inner.Height) / 2;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    y = outer.Bottom - inner.Height;
                    break;
				default:
					break;
            }

			// Size is clipped to outer but position is not moved; outer (10, 20, 100, 50), inner
			// 40x10, MiddleCenter gives x = 40, y = 20 + 20 = 40, result (40, 40, 40, 10).
			return new Rectangle(x, y, Math.Min(inner.Width, outer.Width), Math.Min(inner.Height, outer.Height));
		}

		/// <summary>
		/// Converts the alignment given to the appropriate horizontal alignment.
		/// </summary>
		public static System.Windows.Forms.HorizontalAlignment GetHorizontalAlignment(ContentAlignment alignment)
		{
			switch (alignment)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					return HorizontalAlignment.Left;
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					return HorizontalAlignment.Center;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					return HorizontalAlignment.Right;
			}
			// Reached only for values outside the nine named alignments.
			return HorizontalAlignment.Left;
		}

		/// <summary>
		/// Converts the alignment given to the appropriate vertical alignment.
		/// </summary>
		public static System.Windows.Forms.VisualStyles.VerticalAlignment GetVerticalAlignment(ContentAlignment alignment)
		{
			switch (alignment)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					return System.Windows.Forms.VisualStyles.VerticalAlignment.Top;
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
                    return System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					return System.Windows.Forms.VisualStyles.VerticalAlignment.Bottom;
			}
			// Values outside the nine named alignments fall back to Top, as the horizontal method
			// falls back to Left.
			return System.Windows.Forms.VisualStyles.VerticalAlignment.Top;
		}

		/// <summary>
		/// Sets the position and size of an object's rectangle to overlay a container's rectangle, with alignment.
		/// </summary>
		public static Rectangle OverlayObjectRect(ref Rectangle container, ref Size sizeOfObject, ContentAlignment alignment)
		{
			// Only the container's Width and Height are read, so the position is relative to its
			// top-left corner, not offset by container.X or container.Y.
			var x = 0;
			var y = 0;

			switch (alignment)
			{
				case ContentAlignment.TopLeft:
					x = 4;
					y = 4;
					break;

				case ContentAlignment.TopCenter:
					// Adding 1 before halving rounds an odd remainder up: container width 100,
					// object width 41 gives (100 - 41 + 1) / 2 = 30.
					x = (container.Width - sizeOfObject.Width + 1) / 2;
					y = 4;
					break;

				case ContentAlignment.TopRight:
					// Edge alignments keep a 4-pixel inset; an object wider than the container
					// gets a negative x.
					x = container.Width - sizeOfObject.Width - 4;
					y = 4;
					break;

				case ContentAlignment.MiddleLeft:
					x = 4;
					y = (container.Height - sizeOfObject.Height + 1) / 2;
					break;

				case ContentAlignment.MiddleCenter:
					x = (container.Width - sizeOfObject.Width + 1) / 2;
					y = (container.Height - sizeOfObject.Height + 1) / 2;
					break;

				case ContentAlignment.MiddleRight:
					x = container.Width - sizeOfObject.Width - 4;
					y = (container.Height - sizeOfObject.Height + 1) / 2;
					break;

				case ContentAlignment.BottomLeft:
					x = 4;
					y = container.Height - sizeOfObject.Height - 4;
					break;

				case ContentAlignment.BottomCenter:
					x = (container.Width - sizeOfObject.Width + 1) / 2;
					y = container.Height - sizeOfObject.Height - 4;
					break;

				case ContentAlignment.BottomRight:
					x = container.Width - sizeOfObject.Width - 4;
					y = container.Height - sizeOfObject.Height - 4;
					break;

				default:
					x = 4;
					y = 4;
					break;
			}

			// The object's size is returned unchanged, so it may extend past the container.
			return new Rectangle(x, y, sizeOfObject.Width, sizeOfObject.Height);
		}
	}
}

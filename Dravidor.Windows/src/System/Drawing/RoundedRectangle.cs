using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Drawing
{
    /// <summary>
    /// Provides the ability to create a rounded rectangle in Drawing2D of any size and rounded edges on any details.
    /// </summary>
    public static class RoundedRectangle
    {
        /// <summary>
        /// Create the graphics path of a rounded rectangle at a position, of a size, with a border radius, and with any of the corners rounded.
        /// </summary>
        /// <param name="x">Left co-ordinate of the rectangle.</param>
        /// <param name="y">Top co-ordinate of the rectangle.</param>
        /// <param name="width">Width dimensions of the rectangle.</param>
        /// <param name="height">Height dimensions of the rectangle.</param>
        /// <param name="radius">Border radius to use on any rounded corners.</param>
        /// <param name="corners">Any number of corners to round.</param>
        public static GraphicsPath Create(int x, int y, int width, int height, int radius, RectangleCorners corners)
        {
            int xw = x + width;
            int yh = y + height;
            int xwr = xw - radius;
            int yhr = yh - radius;
            int xr = x + radius;
            int yr = y + radius;
            // The arcs are drawn in boxes twice the radius across, so width and height should be
            // at least 2 * radius or the arcs overlap.
            int r2 = radius * 2;
            int xwr2 = xw - r2;
            int yhr2 = yh - r2;

            GraphicsPath p = new GraphicsPath();
            p.StartFigure();

            //Top Left Corner
            if ((RectangleCorners.TopLeft & corners) == RectangleCorners.TopLeft)
            {
                // Each arc spans 90 degrees and starts where the previous edge ended, so the
                // figure runs clockwise from the top-left corner.
                p.AddArc(x, y, r2, r2, 180, 90);
            }
            else
            {
                // A square corner is built from two lines meeting at the corner point, so the path
                // reaches the same endpoints it would have with an arc.
                p.AddLine(x, yr, x, y);
                p.AddLine(x, y, xr, y);
            }

            //Top Edge
            p.AddLine(xr, y, xwr, y);

            //Top Right Corner
            if ((RectangleCorners.TopRight & corners) == RectangleCorners.TopRight)
            {
                p.AddArc(xwr2, y, r2, r2, 270, 90);
            }
            else
            {
                p.AddLine(xwr, y, xw, y);
                p.AddLine(xw, y, xw, yr);
            }

            //Right Edge
            p.AddLine(xw, yr, xw, yhr);

            //Bottom Right Corner
            if ((RectangleCorners.BottomRight & corners) == RectangleCorners.BottomRight)
            {
                p.AddArc(xwr2, yhr2, r2, r2, 0, 90);
            }
            else
            {
                p.AddLine(xw, yhr, xw, yh);
                p.AddLine(xw, yh, xwr, yh);
            }

            //Bottom Edge
            p.AddLine(xwr, yh, xr, yh);

            //Bottom Left Corner
            if ((RectangleCorners.BottomLeft & corners) == RectangleCorners.BottomLeft)
            {
                p.AddArc(x, yhr2, r2, r2, 90, 90);
            }
            else
            {
                p.AddLine(xr, yh, x, yh);
                p.AddLine(x, yh, x, yhr);
            }

            //Left Edge
            p.AddLine(x, yhr, x, yr);

            // The caller owns the returned GraphicsPath and must dispose it.
            p.CloseFigure();
            return p;
        }

        /// <summary>
        /// Create the graphics path of a rounded rectangle at a size, with a border radius, and with any of the corners rounded.
        /// </summary>
        /// <param name="rectangle">The rectangle you wish to rounded.</param>
        /// <param name="radius">Border radius to use on any rounded corners.</param>
        /// <param name="corners">Any number of corners to round.</param>
        public static GraphicsPath Create(Rectangle rectangle, int radius, RectangleCorners corners)
        {
            return RoundedRectangle.Create(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, radius, corners);
        }

        /// <summary>
        /// Create the graphics path of a rounded rectangle at a position, of a size, with a border radius, and with all corners rounded.
        /// </summary>
        /// <param name="x">Left co-ordinate of the rectangle.</param>
        /// <param name="y">Top co-ordinate of the rectangle.</param>
        /// <param name="width">Width dimensions of the rectangle.</param>
        /// <param name="height">Height dimensions of the rectangle.</param>
        /// <param name="radius">Border radius to use on any rounded corners.</param>
        public static GraphicsPath Create(int x, int y, int width, int height, int radius)
        {
            return RoundedRectangle.Create(x, y, width, height, radius, RectangleCorners.All);
        }

        /// <summary>
        /// Create the graphics path of a rounded rectangle at a size, with a border radius, and with all corners rounded.
        /// </summary>
        /// <param name="rectangle">The rectangle you wish to rounded.</param>
        /// <param name="radius">Border radius to use on any rounded corners.</param>
        public static GraphicsPath Create(Rectangle rectangle, int radius)
        {
            return RoundedRectangle.Create(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, radius);
        }

        /// <summary>
        /// Create the graphics path of a rounded rectangle at a position, of a size, with a border radius (radius of 4), and with all corners rounded.
        /// </summary>
        /// <param name="x">Left co-ordinate of the rectangle.</param>
        /// <param name="y">Top co-ordinate of the rectangle.</param>
        /// <param name="width">Width dimensions of the rectangle.</param>
        /// <param name="height">Height dimensions of the rectangle.</param>
        public static GraphicsPath Create(int x, int y, int width, int height)
        {
            return RoundedRectangle.Create(x, y, width, height, 4);
        }

        /// <summary>
        /// Create the graphics path of a rounded rectangle at a size, with a border radius (radius of 4), and with all corners rounded.
        /// </summary>
        /// <param name="rectangle">The rectangle you wish to rounded.</param>
        public static GraphicsPath Create(Rectangle rectangle)
        {
            return RoundedRectangle.Create(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        /// <summary>
        /// Corners to round in a rectangle, these can be added together as in a flag.
        /// </summary>
        public enum RectangleCorners
        {
            /// <summary>
            /// No corners rounded, same as a normal rectangle.
            /// </summary>
            None = 0,
            /// <summary>
            /// Round the top left corner of the rectangle when creating the graphics path.
            /// </summary>
            TopLeft = 1,
            /// <summary>
            /// Round the top right corner of the rectangle when creating the graphics path.
            /// </summary>
            TopRight = 2,
            /// <summary>
            /// Round the bottom left corner of the rectangle when creating the graphics path.
            /// </summary>
            BottomLeft = 4,
            /// <summary>
            /// Round the bottom right corner of the rectangle when creating the graphics path.
            /// </summary>
            BottomRight = 8,
            /// <summary>
            /// Round all corners of the rectangle when creating the graphics path.
            /// </summary>
            All = 15
        }
    }
}

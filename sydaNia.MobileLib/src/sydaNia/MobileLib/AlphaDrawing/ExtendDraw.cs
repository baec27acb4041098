using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace sydaNia.MobileLib.AlphaDrawing
{
    /// <summary>
    /// Drawing the plain Graphics lacks on the device: translucent fills, rounded rectangles,
    /// images with a transparent colour and wrapped text measurement.
    /// </summary>
    public static class ExtendDraw
    {
        /// <summary>Corner flags for FillRoundedRectangle.</summary>
        private const int TopLeft = 1, TopRight = 2, BottomLeft = 4, BottomRight = 8;

        /// <summary>
        /// Blends colour over the rectangle by the colour's alpha (e.g. alpha 160 black dims).
        /// </summary>
        public static void BlendRect(this Graphics g, Rectangle r, Color color)
        {
            using (SolidBrush brush = new SolidBrush(color))
                g.FillRectangle(brush, r);
        }

        /// <summary>
        /// Fills r with rounded corners of the given radius; corners is a mask of 1 top left,
        /// 2 top right, 4 bottom left, 8 bottom right (unset corners stay square).
        /// </summary>
        public static void FillRoundedRectangle(Graphics g, Brush brush, Rectangle r, int radius, int corners)
        {
            int d = Math.Min(2 * radius, Math.Min(r.Width, r.Height));
            if (d <= 0)
            {
                g.FillRectangle(brush, r);
                return;
            }
            using (GraphicsPath path = new GraphicsPath())
            {
                if ((corners & TopLeft) != 0)
                    path.AddArc(r.Left, r.Top, d, d, 180, 90);
                else
                    path.AddLine(r.Left, r.Top, r.Left, r.Top);
                if ((corners & TopRight) != 0)
                    path.AddArc(r.Right - d, r.Top, d, d, 270, 90);
                else
                    path.AddLine(r.Right, r.Top, r.Right, r.Top);
                if ((corners & BottomRight) != 0)
                    path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
                else
                    path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
                if ((corners & BottomLeft) != 0)
                    path.AddArc(r.Left, r.Bottom - d, d, d, 90, 90);
                else
                    path.AddLine(r.Left, r.Bottom, r.Left, r.Bottom);
                path.CloseFigure();
                g.FillPath(brush, path);
            }
        }

        /// <summary>
        /// Draws the image at (x, y) leaving out the pixels of the transparent colour.
        /// </summary>
        public static void DrawImage(Graphics g, Image image, int x, int y, Color transparent)
        {
            using (ImageAttributes attr = new ImageAttributes())
            {
                attr.SetColorKey(transparent, transparent);
                g.DrawImage(image, new Rectangle(x, y, image.Width, image.Height),
                    0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attr);
            }
        }

        /// <summary>
        /// Size of text wrapped at width, rounded up.
        /// </summary>
        public static Size MeasureString(Graphics g, string text, Font font, int width)
        {
            SizeF size = g.MeasureString(text, font, width);
            return new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
        }
    }
}

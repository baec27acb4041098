using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace sydaNia.MobileLib
{
    /// <summary>
    /// Whole-bitmap pixel operations through LockBits instead of GetPixel/SetPixel.
    /// </summary>
    public static class FastBitmap
    {
        /// <summary>
        /// Grey copy of the image (0.3 R + 0.59 G + 0.11 B), keeping the alpha channel.
        /// </summary>
        public static Image ConvertToGrayscale(Bitmap source)
        {
            Bitmap bm = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bm))
                g.DrawImage(source, new Rectangle(0, 0, bm.Width, bm.Height));
            Rectangle rect = new Rectangle(0, 0, bm.Width, bm.Height);
            BitmapData data = bm.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            try
            {
                byte[] px = new byte[data.Stride * data.Height];
                Marshal.Copy(data.Scan0, px, 0, px.Length);
                // Bytes per pixel: B, G, R, A.
                for (int y = 0; y < data.Height; y++)
                {
                    for (int i = y * data.Stride, end = i + 4 * data.Width; i < end; i += 4)
                    {
                        byte gray = (byte)(px[i + 2] * 0.3 + px[i + 1] * 0.59 + px[i] * 0.11);
                        px[i] = px[i + 1] = px[i + 2] = gray;
                    }
                }
                Marshal.Copy(px, 0, data.Scan0, px.Length);
            }
            finally
            {
                bm.UnlockBits(data);
            }
            return bm;
        }
    }
}

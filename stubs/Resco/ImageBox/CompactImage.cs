// Stand-in for Resco.Controls.ImageBox.CompactImage, ImageFormat, Rotation and LoadOptions
// (Resco ImageBox library), written from the callers in this repo: loads, scales, rotates and
// saves real image files through System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Resco.Controls.ImageBox
{
    /// <summary>
    /// Image formats: Jpeg, Png and BMP are file formats; Format24bppPArgb loads/saves without
    /// loss (kept as 32-bit premultiplied ARGB, saved as PNG).
    /// </summary>
    public enum ImageFormat
    {
        Format24bppPArgb,
        Jpeg,
        Png,
        BMP
    }

    /// <summary>Clockwise rotation.</summary>
    public enum Rotation
    {
        Rotate90degrees,
        Rotate180degrees,
        Rotate270degrees
    }

    /// <summary>How Load scales to the requested size.</summary>
    [Flags]
    public enum LoadOptions
    {
        /// <summary>Scale with the high-quality filter.</summary>
        Details = 1,
        /// <summary>Fit inside the size keeping the proportions (else stretch to it).</summary>
        KeepAspectRatio = 2
    }

    /// <summary>An image in memory (a Bitmap) with load/scale/rotate/save.</summary>
    public class CompactImage : IDisposable
    {
        private Bitmap m_bitmap;

        public Size Size
        {
            get { return m_bitmap == null ? Size.Empty : m_bitmap.Size; }
        }

        /// <summary>Bits per pixel.</summary>
        public int Depth
        {
            get { return m_bitmap == null ? 0 : Image.GetPixelFormatSize(m_bitmap.PixelFormat); }
        }

        /// <summary>Loads a file scaled to <paramref name="size"/> (empty keeps its size); transparent parts get <paramref name="background"/>.</summary>
        public void Load(string fileName, Color background, LoadOptions options, Size size)
        {
            using (Bitmap source = Decode(File.ReadAllBytes(fileName)))
            {
                Size target = size.Width > 0 && size.Height > 0 ? size : source.Size;
                if ((options & LoadOptions.KeepAspectRatio) != 0)
                {
                    double scale = Math.Min((double)target.Width / source.Width, (double)target.Height / source.Height);
                    target = new Size(Math.Max(1, (int)Math.Round(source.Width * scale)), Math.Max(1, (int)Math.Round(source.Height * scale)));
                }
                var result = new Bitmap(target.Width, target.Height, PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(result))
                {
                    if (background.A != 0)
                        g.Clear(background);
                    g.InterpolationMode = (options & LoadOptions.Details) != 0 ? InterpolationMode.HighQualityBicubic : InterpolationMode.Bilinear;
                    g.PixelOffsetMode = PixelOffsetMode.Half;
                    g.DrawImage(source, new Rectangle(Point.Empty, target));
                }
                Replace(result);
            }
        }

        /// <summary>Loads an image from a stream (the format is read from the data).</summary>
        public void Load(Stream stream, ImageFormat format)
        {
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            using (Bitmap source = Decode(copy.ToArray()))
            {
                PixelFormat pixels = format == ImageFormat.Format24bppPArgb ? PixelFormat.Format32bppPArgb : PixelFormat.Format32bppArgb;
                var result = new Bitmap(source.Width, source.Height, pixels);
                using (Graphics g = Graphics.FromImage(result))
                    g.DrawImage(source, new Rectangle(Point.Empty, source.Size));
                Replace(result);
            }
        }

        /// <summary>Writes the image; <paramref name="quality"/> (0-100) applies to Jpeg.</summary>
        public void Save(Stream stream, ImageFormat format, int quality)
        {
            if (format == ImageFormat.Jpeg)
            {
                ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == System.Drawing.Imaging.ImageFormat.Jpeg.Guid);
                using (var parameters = new EncoderParameters(1))
                {
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)Math.Max(0, Math.Min(100, quality)));
                    m_bitmap.Save(stream, codec, parameters);
                }
                return;
            }
            m_bitmap.Save(stream, format == ImageFormat.BMP ? System.Drawing.Imaging.ImageFormat.Bmp : System.Drawing.Imaging.ImageFormat.Png);
        }

        public void Rotate(Rotation rotation)
        {
            m_bitmap.RotateFlip(rotation == Rotation.Rotate90degrees ? RotateFlipType.Rotate90FlipNone
                              : rotation == Rotation.Rotate180degrees ? RotateFlipType.Rotate180FlipNone
                              : RotateFlipType.Rotate270FlipNone);
        }

        public void Dispose()
        {
            Replace(null);
        }

        private static Bitmap Decode(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            using (Image image = Image.FromStream(stream))
                return new Bitmap(image);
        }

        private void Replace(Bitmap bitmap)
        {
            if (m_bitmap != null)
                m_bitmap.Dispose();
            m_bitmap = bitmap;
        }
    }
}

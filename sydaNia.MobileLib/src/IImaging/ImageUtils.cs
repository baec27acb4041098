/*
 * Renders an image from a file path or a stream into a new Bitmap of the requested size, using a
 * COM imaging factory that is created on first use and kept in a static field shared by both
 * methods. Each method opens a device context on the target bitmap, loads the image through the
 * factory, asks it for a thumbnail of the target size and draws that thumbnail into the full
 * rectangle. It then releases both COM images and the device context, and the caller owns the
 * returned Bitmap.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IImaging
{
    public class ImageUtils
    {
        /// <summary>
        /// Shared by both methods; once set it is reused for every later call.
        /// </summary>
        static IImagingFactory factory;

        public static Bitmap FromFileNative(string aImagePath, int width, int height)
        {
            if (factory == null)
            {
                factory = (IImagingFactory)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("327ABDA8-072B-11D3-9D7B-0000F81EF32E")));
            }
            IImage imageNormal;
            IImage imageThumbnail;

            Rectangle rect = new Rectangle(0, 0, width, height);

            Bitmap bmResult = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bmResult);
            // The Graphics stays locked to this handle until ReleaseHdc, so all drawing goes
            // through the handle and ReleaseHdc must come before Dispose.
            IntPtr hdc = g.GetHdc();

            factory.CreateImageFromFile(aImagePath, out imageNormal);
            imageNormal.GetThumbnail((uint)(width), (uint)(height), out imageThumbnail);

            // Only the thumbnail is drawn, so the full-size image can be released as soon as the
            // thumbnail exists.
            Marshal.ReleaseComObject(imageNormal);
            imageThumbnail.Draw(hdc, ref rect, (IntPtr)0);

            Marshal.ReleaseComObject(imageThumbnail);
            g.ReleaseHdc(hdc);
            g.Dispose();
            g = null;

            return bmResult;
        }

        public static Bitmap FromStreamNative(Stream aImageStream, int width, int height)
        {
            if (factory == null)
            {
                factory = (IImagingFactory)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("327ABDA8-072B-11D3-9D7B-0000F81EF32E")));
            }
            IImage imageNormal;
            IImage imageThumbnail;

            Rectangle rect = new Rectangle(0, 0, width, height);

            Bitmap bmResult = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bmResult);
            IntPtr hdc = g.GetHdc();

            // StreamOnFile adapts the managed Stream so the factory can read the image from it.
            factory.CreateImageFromStream(new OpenNETCF.Drawing.Imaging.StreamOnFile(aImageStream), out imageNormal);
            imageNormal.GetThumbnail((uint)(width), (uint)(height), out imageThumbnail);
            
            Marshal.ReleaseComObject(imageNormal);
            imageThumbnail.Draw(hdc, ref rect, (IntPtr)0);

            Marshal.ReleaseComObject(imageThumbnail);
            g.ReleaseHdc(hdc);
            g.Dispose();
            g = null;

            return bmResult;
        }
    }
}

/*
 * Loads images, icons and raw streams from resources embedded in this assembly. Every resource
 * name is resolved relative to the namespace of ImageFactory, under an "Images" folder. GetImage
 * is the cached entry point: it tries the folder that matches the current resolution first, then
 * the other folder, and rescales whatever it finds there. The LoadImage overload with flags
 * decides between the VGA, HVGA and plain variants. A missing resource comes back as null, not as
 * an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using Resco.Controls.ImageBox;

namespace sydaNia.Mobile
{
    /// <summary>
    /// This class provides loading of resource images of the project, 
    /// and provides methods for checking the existance of the images.
    /// </summary>
    public static class ImageFactory
    {
        /// <summary>
        /// Assembly whose manifest resources every loader here reads; the typeof(ImageFactory)
        /// argument adds that type's namespace as the name prefix.
        /// </summary>
        private static System.Reflection.Assembly ass =
                        System.Reflection.Assembly.GetExecutingAssembly();
        /// <summary>
        /// Cache keyed by image name only, not by resolution or the HVGA flag, so the first request
        /// for a name decides what later callers receive. Callers share the cached Bitmap instance.
        /// Null results are cached too, so a missing image is not searched for again.
        /// </summary>
        private static readonly Dictionary<string, Bitmap> m_list = new Dictionary<string, Bitmap>();

        /// <summary>
        /// Loads image from embedded resources.
        /// </summary>
        /// <param name="imageName">Name of image in "Images" folder.</param>
        /// <param name="checkAndLoadHVGA">Allows to load scaled versions of images inside "Images/VGA" folder on HVGA screens.</param>
        public static Bitmap GetImage(string imageName, bool checkAndLoadHVGA)
        {
            Bitmap image = null;
            if (!m_list.TryGetValue(imageName, out image))
            {
                bool isHiRes = App.HiResMode;
                image = LoadImage(isHiRes, checkAndLoadHVGA, imageName);
                if (image == null)
                {
                    // The image is missing in the preferred resolution, so the other resolution's
                    // version is loaded and then rescaled below.
                    image = LoadImage(!isHiRes, checkAndLoadHVGA, imageName);

                    if (image != null)
                    {
                        Rectangle srcSize = new Rectangle(
                                0,
                                0,
                                image.Width,
                                image.Height);

                        Rectangle destSize = new Rectangle();
                        // In hi-res the fallback is a low-res image, which is doubled (k=4 gives
                        // 16x16 to 32x32). Otherwise it is a VGA image, which is halved (k=1 gives
                        // 32x32 to 16x16; 15 pixels becomes 7 through integer division).
                        int k = isHiRes ? 4 : 1;
                        destSize.X = destSize.Y = 0;
                        destSize.Width = srcSize.Width * k / 2;
                        destSize.Height = srcSize.Height * k / 2;

                        // Create new destination bitmap
                        Bitmap dest = new Bitmap(destSize.Size.Width, destSize.Size.Height);
                        try
                        {
                            // Resize source image to destination image
                            using (Graphics gDest = Graphics.FromImage(dest))
                            {
                                // Passing different destination and source rectangles makes
                                // DrawImage scale the pixels into the new bitmap.
                                gDest.DrawImage(image, destSize, srcSize, GraphicsUnit.Pixel);
                            }
                            image.Dispose();
                            image = dest;
                        }
                        catch
                        {
                            if (dest != null)
                                dest.Dispose();
                            image.Dispose();
                        }
                    }
                }
                // Reached only after TryGetValue missed, so Add never meets a duplicate key. A
                // null image is stored as well.
                m_list.Add(imageName, image);
            }

            return image;
        }

        private static Bitmap LoadImage(string imageName)
        {
            Bitmap newImage = null;
            try
            {   
                // Looks up "Images.<name>". GetManifestResourceStream returns null for an unknown
                // name, and newImage then stays null.
                using (Stream stream = 
                        ass.GetManifestResourceStream(typeof(ImageFactory),
                        string.Format("Images.{0}", imageName)))
                {
                    if (stream != null)
                        newImage = new Bitmap(stream);
                }
                                    
                return newImage;
            }
            catch (NullReferenceException) { }

            return newImage;
        }

        /// <summary>
        /// Loads image from embedded resources.
        /// </summary>
        public static Bitmap LoadImage(bool hiRes, bool loadHVGA, string imageName)
        {
            // Hi-res maps to "Images.VGA.<name>". Low-res with loadHVGA on a 128 DPI screen takes
            // the downscaled VGA path; every other case uses plain "Images.<name>".
            if (hiRes)
            {
                imageName = "VGA." + imageName;
            }
            else
                if (loadHVGA)
                    if (MobileLib.Static.DpiX == 128)
                        return LoadHVGAImage(imageName);

            return LoadImage(imageName);
        }

        /// <summary>
        /// Loads image from embedded resources folder Images/VGA at 2/3 size.
        /// </summary>
        public static Bitmap LoadHVGAImage(string imageName)
        {
            try
            {
                // On HVGA the VGA version is preferred. If it is absent, the normal image is
                // returned at its own size, unscaled.
                Stream stream =
                        ass.GetManifestResourceStream(typeof(ImageFactory),
                        string.Format("{0}.{1}", "Images.VGA", imageName));
                if (stream == null)
                    return LoadImage(imageName);

                // CompactImage is used here only to read the dimensions, and the stream is assumed
                // to hold BMP data.
                CompactImage image = new CompactImage();
                image.Load(stream, ImageFormat.BMP);
                // The stream was consumed by the dimension read, so it is rewound before the
                // thumbnail reads it again.
                stream.Position = 0;
                // Target is about two thirds of VGA size: 48x48 times 0.667 gives 32.016, which
                // truncates to 32x32.
                return MobileLib.Utility.GetThumbnail_Native(stream,
                        new Size((int)(image.Size.Width * 0.667f), (int)(image.Size.Height * 0.667f)));
            }
            catch (NullReferenceException) { }

            return null;
        }

        public static Bitmap LoadImageRotated(bool hiRes, 
                    string imageName, 
                    ImageFormat aImageFormat, 
                    Rotation aRotation)
        {

            try
            {
                CompactImage image = new CompactImage();

                image.Load(ass.GetManifestResourceStream(typeof(ImageFactory),
                    string.Format("{0}.{1}", hiRes ? "Images.VGA" : "Images", imageName)), 
                    aImageFormat);        

                image.Rotate(aRotation);
                // Initial capacity is the raw pixel byte count, for example 32x32 at 24 bits gives
                // 3072 bytes. MemoryStream grows past it if the encoded data is larger.
                MemoryStream mstream = new MemoryStream(image.Size.Width * image.Size.Height * image.Depth / 8);

                image.Save(mstream, aImageFormat, 100);
                // Rewound so the Bitmap constructor reads the rotated image from the beginning.
                mstream.Position = 0;
                return new Bitmap(mstream);
            }
            catch (NullReferenceException) { }

            return null;
        }

        /// <summary>
        /// Loads icon from embedded resources.
        /// </summary>
        private static Icon LoadIcon(bool hiRes, string iconName)
        {
            try
            {
                // Both branches read the same "Images.Icons" resource; only the requested icon
                // size differs, 32x32 in hi-res and 16x16 otherwise.
                if (hiRes)
                    return new Icon(ass.GetManifestResourceStream(typeof(ImageFactory),
                                string.Format("{0}.{1}", "Images.Icons", iconName)), 32, 32);
                else
                    return new Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(ImageFactory),
                                string.Format("{0}.{1}", "Images.Icons", iconName)), 16, 16);
            }
            catch (NullReferenceException) { }

            return null;
        }

        /// <summary>
        /// Loads icon from embedded resources with width and height specified.
        /// </summary>
        private static Icon LoadIcon(int iconWidth, int iconHeight, string iconName)
        {
            try
            {
                // The caller's size is passed to the Icon constructor so the matching image in the
                // icon resource is used.
                return new Icon(ass.GetManifestResourceStream(typeof(ImageFactory),
                            string.Format("{0}.{1}", "Images.Icons", iconName)),
                            iconWidth,
                            iconHeight);
            }
            catch (NullReferenceException) { }

            return null;
        }

        /// <summary>
        /// Gets given image name as stream from embedded resoureces folder.
        /// </summary>
        public static Stream GetImageResourceStream(string imageName)
        {
            try
            {
                // Returns null when no "Images.<name>" resource exists. The caller owns and must
                // dispose the returned stream.
                return ass.GetManifestResourceStream(typeof(ImageFactory),
                            string.Format("Images.{0}", imageName));
            }
            catch (NullReferenceException) { }

            return null;
        }

        /// <summary>
        /// Gets given image name as stream from embedded resoureces folder.
        /// </summary>
        public static Stream GetImageResourceStream(bool hiRes, string imageName)
        {
            if (hiRes)
            {
                imageName = "VGA." + imageName;
            }
            return GetImageResourceStream(imageName);
        }

        /// <summary>
        /// Gets given resource name as stream from embedded resoureces folder.
        /// </summary>
        public static Stream GetResourceStream(String resName)
        {
            try
            {
                // resName is used as given, without the "Images." prefix, but still relative to
                // ImageFactory's namespace.
                return ass.GetManifestResourceStream(typeof(ImageFactory),
                            resName);
            }
            catch (NullReferenceException) { }

            return null;
        }
    }
}

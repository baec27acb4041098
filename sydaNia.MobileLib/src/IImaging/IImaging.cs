using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace IImaging
{
    /// <summary>
    /// The Windows CE imaging factory (imaging.h), as far as ImageUtils calls it.
    /// </summary>
    [ComImport, Guid("327ABDA7-072B-11D3-9D7B-0000F81EF32E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IImagingFactory
    {
        void CreateImageFromStream(IStream stream, out IImage image);
        void CreateImageFromFile([MarshalAs(UnmanagedType.LPWStr)] string filename, out IImage image);
    }

    /// <summary>
    /// A decoded image of the imaging library; the first three slots are not called here.
    /// </summary>
    [ComImport, Guid("327ABDA9-072B-11D3-9D7B-0000F81EF32E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IImage
    {
        void GetPhysicalDimension(out Size size);
        void GetImageInfo(IntPtr info);
        void SetImageFlags(uint flags);
        void Draw(IntPtr hdc, ref Rectangle dstRect, IntPtr srcRect);
        void PushIntoSink(IntPtr sink);
        void GetThumbnail(uint thumbWidth, uint thumbHeight, out IImage thumbImage);
    }
}

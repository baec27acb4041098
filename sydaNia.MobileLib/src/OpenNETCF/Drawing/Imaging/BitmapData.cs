using System;

namespace OpenNETCF.Drawing.Imaging
{
	/// <summary>
	/// Structure used for locking/unlocking a Bitmap
	/// </summary>
	public class BitmapData
	{
		/// <summary>
		/// Plain holder: setters store values as given without any checks. Scan0 is only a pointer,
		/// and this class neither allocates nor frees the memory behind it.
		/// </summary>
		private	int			width;
		private	int			height;
		private	int			stride;
		private	IntPtr		scan0;
		private	PixelFormat	pixelFormat;

		public BitmapData()
		{
		}

		/// <summary>
		/// Pixel format of the Bitmap
		/// </summary>
		public PixelFormat PixelFormat
		{
			get
			{
				return this.pixelFormat;
			}
			set
			{
				this.pixelFormat = value;
			}
		}

		/// <summary>
		/// Scan0 mapped address of the Bitmap
		/// </summary>
		public IntPtr Scan0
		{
			get
			{
				return this.scan0;
			}
			set
			{
				this.scan0 = value;
			}
		}

		/// <summary>
		/// Stride of the Bitmap
		/// </summary>
		public Int32 Stride
		{
			get
			{
				return this.stride;
			}
			set
			{
				this.stride = value;
			}
		}

		/// <summary>
		/// Width of the Bitmap
		/// </summary>
		public Int32 Width
		{
			get
			{
				return this.width;
			}
			set
			{
				this.width = value;
			}
		}

		/// <summary>
		/// Height of the Bitmap
		/// </summary>
		public Int32 Height
		{
			get
			{
				return this.height;
			}
			set
			{
				this.height = value;
			}
		}
	}
}

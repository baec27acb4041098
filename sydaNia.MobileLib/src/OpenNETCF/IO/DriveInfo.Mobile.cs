using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

using sydaNia.MobileLib.Win32;

namespace OpenNETCF.IO
{
	/// <summary>
	/// The DriveInfo class holds information about the free spaces of all drives volume.
	/// </summary>
	public class DriveInfo
	{
		#region Private Field Members
		private long available;
		private string root;
		private string folder;
		private long size;
		private long total;
		string m_description;

		#endregion

		#region Constructors
		/// <summary>
		/// Constructs a DriveInfo instance from a volume using the specified path.
		/// </summary>
		/// <param name="driveName">The path name of a driectory in the volume to retrive free space.</param>
		public DriveInfo(string driveName)
		{
			// Both null and empty names are rejected with the same exception type.
			if (string.IsNullOrEmpty(driveName))
				throw new ArgumentNullException("driveName");

			// The path is stored before the query, so ToString and RootDirectory work even if the
			// size query fails.
			this.root = driveName;
			// The device's file system is the folder Storage.DeviceRoot: a storage name "\" or
			// "\<card>" is its folder there, and a folder there is known by its storage name.
			string deviceRoot = sydaNia.MobileLib.Storage.DeviceRoot.TrimEnd(Path.DirectorySeparatorChar);
			if (driveName.StartsWith("\\"))
				this.folder = Path.Combine(deviceRoot, driveName.TrimStart('\\'));
			else
			{
				this.folder = driveName;
				if ((driveName + Path.DirectorySeparatorChar).StartsWith(deviceRoot + Path.DirectorySeparatorChar))
					this.root = "\\" + driveName.Substring(deviceRoot.Length).Trim(Path.DirectorySeparatorChar);
			}

			try
			{
				// On failure the Win32Exception is swallowed below, leaving available, size and
				// total at zero.
				if (!PInvoke.GetDiskFreeSpaceEx(this.folder, ref available, ref size, ref total))
					throw new Win32Exception(Marshal.GetLastWin32Error(), "Error retrieving free disk space");
			}
			catch (Win32Exception) { }
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Retrieves an array of System.IO.DriveInfo objects that represent all of the drives on a mobile 
		/// device.
		/// </summary>
		/// <returns>An array of type DriveInfo.</returns>
		public static DriveInfo[] GetDrives()
		{
			// Storage cards are root folders that carry both the Directory and Temporary
			// attributes; both bits must be set.
			FileAttributes dirAttrMask = FileAttributes.Directory | FileAttributes.Temporary;
			ArrayList drives = new ArrayList();

			// The device root is always the first entry, so the array is never empty.
			drives.Add(new DriveInfo("\\"));
			DirectoryInfo rootFolder = new DirectoryInfo("\\");
			foreach (var di in rootFolder.GetDirectories())
			{
				if ((di.Attributes & dirAttrMask) == dirAttrMask)
				{
					// Paths are built as "\\" plus the folder name, e.g. "\Storage Card".
					drives.Add(new DriveInfo("\\" + di.Name));
				}
			}

			return (DriveInfo[])drives.ToArray(typeof(DriveInfo));
		}

		/// <summary>
		/// Returns bare folder names without a leading backslash; an empty array when no card is
		/// mounted.
		/// </summary>
		public static string[] GetStorageCardNames()
		{
			FileAttributes dirAttrMask = FileAttributes.Directory | FileAttributes.Temporary;
			ArrayList sCardNames = new ArrayList();

			DirectoryInfo rootFolder = new DirectoryInfo("\\");
			foreach (var di in rootFolder.GetDirectories())
			{
				if ((di.Attributes & dirAttrMask) == dirAttrMask)
				{
					sCardNames.Add(di.Name);
				}
			}

			return (string[])sCardNames.ToArray(typeof(string));
		}

		public static DirectoryInfo[] GetStorageCards()
		{
			FileAttributes dirAttrMask = FileAttributes.Directory | FileAttributes.Temporary;
			ArrayList sCards = new ArrayList();

			DirectoryInfo rootFolder = new DirectoryInfo("\\");
			foreach (var di in rootFolder.GetDirectories())
			{
				if ((di.Attributes & dirAttrMask) == dirAttrMask)
				{
					sCards.Add(di);
				}
			}

			// Same filter as GetDrives, but returns the folder objects without querying free
			// space.
			return (DirectoryInfo[])sCards.ToArray(Type.GetType("System.IO.DirectoryInfo"));
		}
		#endregion

		/// <returns>A volume name.</returns>
		public override string ToString()
		{
			try
			{
				// Falls back to the path minus leading backslashes, e.g. "\SD Card" gives "SD
				// Card"; the device root gives "".
				return (string.IsNullOrEmpty(m_description)
					? root.TrimStart(new char[] { '\\' }) : m_description);

			}
			catch { }
			return "";
		}
		#region Properties
		/// <summary>
		/// Retrieves free space this volume in bytes.
		/// </summary>
		public long AvailableFreeSpace
		{
			get { return this.available; }
		}

		/// <summary>
		/// Root Directory of the drives.
		/// </summary>
		public DirectoryInfo RootDirectory
		{
			// A new DirectoryInfo is created on every access.
			get { return new DirectoryInfo(folder); }
		}

		/// <summary>
		/// Retrieves free space this volume in bytes.
		/// </summary>
		public long TotalFreeSpace
		{
			// Filled by the third GetDiskFreeSpaceEx output, so it may differ from
			// AvailableFreeSpace when quotas apply.
			get { return this.total; }
		}

		/// <summary>
		/// Retrieves the actual size of this volume in bytes.
		/// </summary>
		public long TotalSize
		{
			get { return this.size; }
		}

		/// <summary>
		/// Gets or sets a device description e.g. (volume label)
		/// on the particular device
		/// </summary>
		public string Description
		{
			set { this.m_description = value; }
			get { return m_description; }
		}

		#endregion
	}
}

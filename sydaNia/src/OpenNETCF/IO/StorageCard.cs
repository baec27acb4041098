/*
 * Finds storage cards by scanning the root directory for subdirectories that carry both the
 * Directory and Temporary attributes, returning either their names or their DirectoryInfo objects.
 * It also wraps two native calls: one fills a struct with the free and total byte counts, throwing
 * Win32Exception when the call fails, and one reads the autorun path into a fixed character
 * buffer. All members are static, and the private constructor prevents instances.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections;
using System.IO;

namespace OpenNETCF.IO
{
	/// <summary>
	/// Summary description for StorageCard.
	/// </summary>
	public class StorageCard
	{
		/// <summary>
		/// A subdirectory qualifies only when both flags are set, since Directory alone matches
		/// every folder.
		/// </summary>
		const FileAttributes attrStorageCard = FileAttributes.Directory | FileAttributes.Temporary;

		private StorageCard()
		{}

		public static string[] GetStorageCardNames()
		{
			ArrayList retVal = new ArrayList();

			DirectoryInfo di = new DirectoryInfo(@"\");
			foreach(DirectoryInfo subdir in di.GetDirectories())
			{
				if((subdir.Attributes & attrStorageCard) == attrStorageCard)
				{
					retVal.Add(subdir.Name);
				}
			}
			return (string[])retVal.ToArray(typeof(string));
		}

		public static DirectoryInfo[] GetStorageCards()
		{
			ArrayList retVal = new ArrayList();

			DirectoryInfo di = new DirectoryInfo(@"\");
			foreach(DirectoryInfo subdir in di.GetDirectories())
			{
				if((subdir.Attributes & attrStorageCard) == attrStorageCard)
				{
					retVal.Add(subdir);
				}
			}
			return (DirectoryInfo[])retVal.ToArray(System.Type.GetType("System.IO.DirectoryInfo"));
		}

		public struct DiskFreeSpace
		{
			public long FreeBytesAvailable;
			public long TotalBytes;
			public long TotalFreeBytes;
		}

		[DllImport("coredll")]
		static extern bool GetDiskFreeSpaceEx(string directoryName,
			ref long freeBytesAvailable,
			ref long totalBytes,
			ref long totalFreeBytes);

		public static DiskFreeSpace GetDiskFreeSpace(string directoryName)
		{
			DiskFreeSpace retVal = new DiskFreeSpace();

			// The native call writes straight into the struct's three fields through ref, so
			// retVal holds the results once the call returns true.
			bool done = GetDiskFreeSpaceEx(
				directoryName,
				ref retVal.FreeBytesAvailable,
				ref retVal.TotalBytes,
				ref retVal.TotalFreeBytes);
			if(!done)
			{
				throw new Win32Exception(Marshal.GetLastWin32Error(), "Error retrieving free disk space");
			}

			return retVal;
		}

		[DllImport("aygshell.dll", SetLastError=true)]
		private extern static bool SHGetAutoRunPath(char[] pAutoRunPath);

		public static string AutoRunPath
		{
			get
			{
				char[] buff = new char[256];
				SHGetAutoRunPath(buff);
				string retVal = new string(buff);
				// The unused tail of the 256-character buffer stays as NUL characters; new char[1]
				// is a single '\0', so TrimEnd strips that padding.
				return retVal.TrimEnd(new char[1]);
			}
		}
	}
}

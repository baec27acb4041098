using System;

namespace OpenNETCF.Win32
{
	/// <summary>
	/// Key state flags
	/// </summary>
	[Flags]
	public enum MK
	{
		/// <summary>
		/// Left mouse button is down.
		/// </summary>
		LBUTTON = 0x0001,

		/// <summary>
		/// Right mouse button is down.
		/// </summary>
		RBUTTON = 0x0002,

		/// <summary>
		/// Shift key is down.
		/// </summary>
		SHIFT   = 0x0004,

		/// <summary>
		/// CTRL key is down.
		/// </summary>
		CONTROL = 0x0008,

		/// <summary>
		/// Middle mouse button is down (Windows XP+).
		/// </summary>
		MBUTTON = 0x0010
	}
}

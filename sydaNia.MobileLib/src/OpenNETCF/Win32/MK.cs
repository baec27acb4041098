using System;

namespace OpenNETCF.Win32
{
	/// <summary>
	/// Virtual keys (http://msdn.microsoft.com/library/en-us/winui/winui/windowsuserinterface/userinput/virtualkeycodes.asp)
	/// </summary>
	[Flags]
	public enum MK : int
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
    /// SHIFT key is down.
    /// </summary>
    SHIFT = 0x0004,
    /// <summary>
    /// CONTROL key is down.
    /// </summary>
    CONTROL = 0x0008,
    /// <summary>
    /// Middle mouse button is down.
    /// </summary>
		MBUTTON = 0x0010,
	}
}

/*
 * Public window procedure signature taking a window handle, a message and two parameters, and
 * returning an integer.
 */
using System;

namespace sydaNia.MobileLib.Win32
{
	public delegate int WndProc(IntPtr hwnd, uint msg, uint wParam, int lParam);
}

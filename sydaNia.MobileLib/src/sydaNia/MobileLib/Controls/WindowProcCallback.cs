/*
 * Internal window procedure signature taking a handle, a message and two parameters, and returning
 * an integer.
 */
using System;

namespace sydaNia.MobileLib.Controls
{
	internal delegate int WindowProcCallback(IntPtr hwnd, uint msg, uint wParam, int lParam);
}
